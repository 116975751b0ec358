/*
 * Shows a borderless modal message dialog with four GlassButton slots and returns the DialogResult
 * that the closing button's handler stored in KSReturnButton. Each static Show overload builds a
 * new form, truncates the message and calls ShowMessageBox. ShowMessageBox resets the slots, fills
 * them from a fixed KSButtons layout or from pipe-separated caption and key strings, sets the
 * icon, then blocks in ShowDialog. Enter and Escape reach the handlers held in _curOKDelegate and
 * _curCancelDelegate, which find their button by the names "gbBtnOK" and "gbBtnCancelOrNO". A key
 * acts on KeyUp only after its KeyDown reached this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelleRex.View.KSUserControl;
using WelleRex.Properties;

namespace WelleRex
{
    /// <summary>
    ///     초기 Default MessageBox가 마음에 들지 않아서 직접만든 MessageBox
    /// </summary>
    public class KSMessageBox : Form
    {
        /// <summary>
        /// Has the EventHandler shape so button click handlers can be stored and later invoked from
        /// the key handlers with the button as sender.
        /// </summary>
        public delegate void BtnEventDelegate(object sender, EventArgs e);

        /// <summary>
        /// Created on first read of Instance, guarded by _syncRoot.
        /// </summary>
        private static KSMessageBox _instance;

        private static readonly object _syncRoot = new object();

        /// <summary>
        /// The result ShowMessageBox returns. A field defaults to DialogResult.None, so if no
        /// handler assigns it, None is returned.
        /// </summary>
        private DialogResult KSReturnButton;

        /// <summary>
        /// Set by KeyDown and cleared by Instance. While false, KeyUp ignores keys, so releasing a
        /// key that was pressed before this form had focus does nothing.
        /// </summary>
        private bool _isKeyDown;
        /// <summary>
        /// Stays null when the layout has no OK or Yes button, so Enter then does nothing.
        /// </summary>
        private BtnEventDelegate _curOKDelegate;
        /// <summary>
        /// Set by ShowCancelButton or ShowNoButton; null leaves Escape inactive.
        /// </summary>
        private BtnEventDelegate _curCancelDelegate;

        /// <summary>
        /// CS_DROPSHADOW is a Win32 class style that draws a shadow around the borderless window.
        /// WS_EX_COMPOSITED paints the window and its children double-buffered, bottom to top.
        /// </summary>
        private const int CS_DROPSHADOW = 0x20000;
        private const int WS_EX_COMPOSITED = 0x02000000;

        /// <summary>
        ///     폼 생성시 잔상 생기지 않게하는 폼에 부착되는 플래그 제어 CreatePara
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // ORs the flags onto the base parameters so that every other style the form needs
                // is kept.
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CS_DROPSHADOW;
                cp.ExStyle |= WS_EX_COMPOSITED;

                return cp;
            }
        }

        /// <summary>
        /// Private, so instances come only from the Show overloads or Instance.
        /// </summary>
        private KSMessageBox()
        {
            InitializeComponent();

            // Manual is required for the assigned Location to take effect; otherwise ShowDialog
            // would place the form itself.
            StartPosition = FormStartPosition.Manual;
            Location = UIUtils.GetPOSLocation(UIUtils.GetLocCenter(Size));
            FormBorderStyle = FormBorderStyle.None;
        }

        public Point GetLocCenter()
        {
            // Centres the form on the point (512, 384) shifted by AppDefine's offsets. For the
            // designer width 489, 489/2 is 244, so startX = 268 + PosLeft; for height 274, startY
            // = 384 - 137 + PosTop = 247 + PosTop.
            int startX = 512 - (int)(Width / 2) + AppDefine.PosLeft;
            int startY = 384 - (int)(Height / 2) + AppDefine.PosTop;
            return new Point(startX, startY);
        }

        public static KSMessageBox Instance
        {
            get
            {
                // Double-checked lock: the outer test skips the lock once the instance exists, and
                // the inner test stops two threads that both passed the outer test from each
                // creating one.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new KSMessageBox();
                        }
                    }
                }

                // The OK, Cancel, Yes and No handlers set Opacity to 0 before closing, so every
                // read restores full opacity and clears stale key state.
                _instance.Opacity = 1;
                _instance._isKeyDown = false;
                return _instance;
            }
        }

        /// <summary>
        /// 알림 팝업창을 띄움    
        /// </summary>
        /// <param name="message"></param> - 보여질 문구
        /// <param name="title"></param> - 알림 제목
        /// <param name="buttons"></param> - 버튼 (ok, cancel 등)
        /// <param name="icon"></param> - 알림 아이콘
        /// <returns></returns>
        public static DialogResult Show(string message, string title, KSButtons buttons, KSIcon icon)
        {
            KSMessageBox kMsgBox = new KSMessageBox();
            // Longer messages are cut to 100 characters plus "...", giving 103 characters. A null
            // message throws here.
            if (message.Length > 100)
            {
                message = message.Substring(0, 100) + "...";
            }

            return kMsgBox.ShowMessageBox(message, title, buttons, icon, "", "");
        }

        public static DialogResult Show(string message, string title, KSButtons buttons, KSIcon icon,int limitLength)
        {
            KSMessageBox kMsgBox = new KSMessageBox();
            // A limit of zero or less turns truncation off. With limitLength 20, a 25-character
            // message becomes its first 20 characters plus "...".
            if (limitLength <= 0 || message.Length <= limitLength)
            {
                return kMsgBox.ShowMessageBox(message, title, buttons, icon, "", "");
            }

            message = message.Substring(0, limitLength) + "...";
            return kMsgBox.ShowMessageBox(message, title, buttons, icon, "", "");
        }

        public static DialogResult Show(string message, string title, KSButtons buttons, KSIcon icon,
            string buttonTitleSet,
            string buttonKeySet)
        {
            KSMessageBox kMsgBox = new KSMessageBox();
            // Same 100-character rule. The two set strings are read only when buttons is
            // UserDefine.
            if (message.Length > 100)
            {
                message = message.Substring(0, 100) + "...";
            }

            return kMsgBox.ShowMessageBox(message, title, buttons, icon, buttonTitleSet, buttonKeySet);
        }

        private DialogResult ShowMessageBox(string message, string title, KSButtons buttons, KSIcon icon,
            string buttonTitleSet, string buttonKeySet)
        {
            // On a thread other than the form's, the whole call is re-run on the UI thread. Invoke
            // waits until that run's ShowDialog returns, so KSReturnButton already holds the
            // result here.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { ShowMessageBox(message, title, buttons, icon, buttonTitleSet, buttonKeySet); }));
                return KSReturnButton;
            }

            Text = title;
            gbContentBox.Text1 = message;
            userSmallTitleBar1.Text2 = title;

            // Names are reset because the Show helpers rename slots to "gbBtnOK" or
            // "gbBtnCancelOrNO"; only buttons renamed during this call should match Controls.Find.
            gbButton1.Name = "gbBtn1";
            gbButton2.Name = "gbBtn2";
            gbButton3.Name = "gbBtn3";
            gbButton4.Name = "gbBtn4";

            // All four slots start hidden; only the ones filled below are made visible.
            gbButton1.Visible = false;
            gbButton2.Visible = false;
            gbButton3.Visible = false;
            gbButton4.Visible = false;

            SetStyleButtonClick(false, gbButton1);
            SetStyleButtonClick(false, gbButton2);
            SetStyleButtonClick(false, gbButton3);
            SetStyleButtonClick(false, gbButton4);

            if (buttons == KSButtons.UserDefine)
            {
                // Result by slot for user-defined captions: slot 1 gives Abort, 2 gives Ignore, 3
                // gives Retry and 4 gives None.
                DialogResult[] btnSet = new DialogResult[]
                {
                    DialogResult.Abort, DialogResult.Ignore, DialogResult.Retry, DialogResult.None
                };

                // Caption i goes to slot i+1. More than four captions, or fewer key entries than
                // captions, index past the arrays and throw. An empty caption leaves its slot
                // hidden.
                string[] btns = buttonTitleSet.Split('|');
                string[] btnKey = buttonKeySet.Split('|');
                for (int i = 0; i < btns.Length; ++i)
                {
                    if (btns[i] == "")
                    {
                        continue;
                    }

                    GlassButton gbBtn = GetButton(i + 1);
                    gbBtn.Visible = true;
                    gbBtn.Text = btns[i];
                    // UserDefine_Click reads this Tag back as the result.
                    gbBtn.Tag = btnSet[i];
                    gbBtn.Click += UserDefine_Click;

                    // Only a button keyed "cancel" keeps an image.
                    if (btnKey[i] != "cancel")
                    {
                        gbBtn.Image = null;
                    }

                    // Only the last caption is special: keyed "cancel", it also gets
                    // btnCancel_Click and the Escape binding. Otherwise it turns Gold, and every
                    // earlier button is DodgerBlue. Example: titles "A|B|C" with keys "||cancel".
                    // A returns Abort and B returns Ignore. C runs UserDefine_Click (Retry) and
                    // then btnCancel_Click, so the result is Cancel.
                    if (btns.Length == i + 1)
                    {
                        if (btnKey[i] == "cancel")
                        {
                            ShowCancelButton(i + 1);
                        }
                        else
                        {
                            gbBtn.BackColor = Color.Gold;
                        }
                    }
                    else
                    {
                        gbBtn.BackColor = Color.DodgerBlue;
                    }
                }
            }
            else
            {
                // Fixed layouts are laid out in ButtonStatements.
                ButtonStatements(buttons);
            }

            // Runs after the buttons, so it replaces the check image that ShowOKButton put in
            // pictureBox3.
            IconStatements(icon);

            TopMost = true;

            // ShowDialog blocks until a handler calls Close. An exception is caught and discarded,
            // and whatever KSReturnButton holds at that point is returned.
            try
            {
                ShowDialog();
            }
            catch (Exception)
            {
                
            }

            return KSReturnButton;
        }

        private void IconStatements(KSIcon icon)
        {
            // Stays Information for any value the switch does not list.
            BUTTON_ICON_TYPE img = BUTTON_ICON_TYPE.MSG48_INFORMATION;

            switch (icon)
            {
                case KSIcon.Error:
                    img = BUTTON_ICON_TYPE.MSG48_DELETE;
                    break;
                case KSIcon.Information:
                case KSIcon.Custom:
                    img = BUTTON_ICON_TYPE.MSG48_INFORMATION;
                    break;
                case KSIcon.Question:
                    img = BUTTON_ICON_TYPE.MSG48_HELP;
                    break;
                case KSIcon.Stop:
                    img = BUTTON_ICON_TYPE.MSG48_CANCEL;
                    break;
                case KSIcon.Warning:
                    img = BUTTON_ICON_TYPE.MSG48_ALERT;
                    break;
            }

            pictureBox3.Image = UtilUserControl.GetButtonIcon(img);
        }

        private GlassButton GetButton(int idx)
        {
            // idx is 1-based from 1 to 4; any other value throws IndexOutOfRangeException.
            GlassButton[] gbButtons = new GlassButton[] {gbButton1, gbButton2, gbButton3, gbButton4};
            return gbButtons[idx - 1];
        }

        private void ShowOKButton(int idx)
        {
            GlassButton gb = GetButton(idx);
            // This name is what the Enter handlers search for.
            gb.Name = "gbBtnOK";
            gb.Visible = true;
            gb.Text = "확인";
            gb.Text2 = "Enter";
            gb.Click += btnOK_Click;

            // Matters only for the default OK in slot 3, which takes slot 2's colour; for slot 2
            // it assigns the button its own colour.
            gb.BackColor = gbButton2.BackColor;

            _curOKDelegate = new BtnEventDelegate(btnOK_Click);
            pictureBox3.Image = Resources.check;
        }

        private void ShowCancelButton(int idx)
        {
            GlassButton gb = GetButton(idx);
            gb.Visible = true;
            gb.Name = "gbBtnCancelOrNO";
            gb.Text = "취소";
            gb.Text2 = "Esc";
            gb.Click += btnCancel_Click;

            // The last call wins, so in YesNoCancel this replaces the No handler set just before
            // it, and Escape returns Cancel.
            _curCancelDelegate = new BtnEventDelegate(btnCancel_Click);

            // Slot 4 is used only by YesNoCancel. There the Esc hint that ShowNoButton put on slot
            // 3 is cleared, because Escape now means Cancel.
            if (idx == 4)
            {
                UtilUserControl.SetGBoxImage(gb, Resources.ajax_loader, new Point(0, 0));
                gb.BackColor = Color.DodgerBlue;

                gb = GetButton(3);
                gb.Text2 = "";
            }
            else
            {
                UtilUserControl.SetGBoxImage(gb, Resources.x_circle, new Point(0, 0));
            }
        }

        private void ShowYesButton(int idx)
        {
            GlassButton gb = GetButton(idx);
            gb.Visible = true;
            gb.Name = "gbBtnOK";
            gb.Text = "예";
            gb.Text2 = "Enter";
            gb.Click += btnYes_Click;

            _curOKDelegate = new BtnEventDelegate(btnYes_Click);
            UtilUserControl.SetGBoxImage(gb, Resources.check, new Point(0, 0));
        }

        private void ShowNoButton(int idx)
        {
            GlassButton gb = GetButton(idx);
            gb.Visible = true;
            gb.Name = "gbBtnCancelOrNO";
            gb.Text = "아니오";
            gb.Text2 = "Esc";
            gb.Click += btnNo_Click;

            _curCancelDelegate = new BtnEventDelegate(btnNo_Click);
            UtilUserControl.SetGBoxImage(gb, Resources.x_circle, new Point(0, 0));
        }

        /// <summary>
        /// Abort, Retry and Ignore set no name and no delegate, so Enter and Escape never trigger
        /// them.
        /// </summary>
        private void ShowAbortButton(int idx)
        {
            GlassButton gb = GetButton(idx);
            gb.Visible = true;
            gb.Text = "중지";
            gb.Click += btnAbort_Click;
            UtilUserControl.SetGBoxImage(gb, Resources.x_circle, new Point(0, 0));
        }

        private void ShowRetryButton(int idx)
        {
            GlassButton gb = GetButton(idx);
            gb.Visible = true;
            gb.Text = "재시도";
            gb.Click += btnRetry_Click;
            UtilUserControl.SetGBoxImage(gb, Resources.redo_white, new Point(0, 0));
        }

        private void ShowIgnoreButton(int idx)
        {
            GlassButton gb = GetButton(idx);
            gb.Visible = true;
            gb.Text = "무시";
            gb.Click += btnIgnore_Click;
            UtilUserControl.SetGBoxImage(gb, Resources.notice, new Point(0, 0));
        }


        /// <summary>
        /// Two-button layouts use slots 2 and 3, AbortRetryIgnore uses 1 to 3, YesNoCancel uses 2
        /// to 4, and OK or any unlisted value puts a single OK in slot 3. UserDefine is handled
        /// entirely in ShowMessageBox.
        /// </summary>
        private void ButtonStatements(KSButtons kButtons)
        {
            switch (kButtons)
            {
                case KSButtons.AbortRetryIgnore:
                    ShowAbortButton(1);
                    ShowRetryButton(2);
                    ShowIgnoreButton(3);
                    break;
                case KSButtons.OKCancel:
                    ShowOKButton(2);
                    ShowCancelButton(3);
                    break;
                case KSButtons.RetryCancel:
                    ShowRetryButton(2);
                    ShowCancelButton(3);
                    break;
                case KSButtons.YesNo:
                    ShowYesButton(2);
                    ShowNoButton(3);
                    break;
                case KSButtons.YesNoCancel:
                    ShowYesButton(2);
                    ShowNoButton(3);
                    ShowCancelButton(4);
                    break;
                case KSButtons.UserDefine:
                    break;
                default:
                    ShowOKButton(3);
                    break;
            }
        }

        #region Buttons Click Events

        /// <summary>
        /// The OK, Cancel, Yes and No handlers zero Opacity before Close so the window vanishes at
        /// once; Abort, Retry and Ignore close without this.
        /// </summary>
        private void btnNo_Click(object sender, EventArgs e)
        {
            KSReturnButton = DialogResult.No;
            Opacity = 0;
            Close();
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            KSReturnButton = DialogResult.Yes;
            Opacity = 0;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            KSReturnButton = DialogResult.Cancel;
            Opacity = 0;
            Close();
        }

        private void btnIgnore_Click(object sender, EventArgs e)
        {
            KSReturnButton = DialogResult.Ignore;
            Close();
        }

        private void btnRetry_Click(object sender, EventArgs e)
        {
            KSReturnButton = DialogResult.Retry;
            Close();
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            KSReturnButton = DialogResult.Abort;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            KSReturnButton = DialogResult.OK;
            Opacity = 0;
            Close();
        }

        private void UserDefine_Click(object sender, EventArgs e)
        {
            // Only user-defined buttons get this handler, and only after their Tag is set to a
            // DialogResult, so the cast holds for them.
            KSReturnButton = (DialogResult) ((Control) sender).Tag;
            Close();
        }

        #endregion End of Buttons Click Events

        private void KSMessageBox_Paint(object sender, PaintEventArgs e)
        {
            using (Brush borderBrush = new SolidBrush(Color.Gray))
            {
                // Shrinking by one pixel keeps the one-pixel border inside the form: for 489×274
                // the border runs from 0 to 488 and from 0 to 273.
                Rectangle drawRect = new Rectangle(new Point(0, 0), new Size(Width - 1, Height - 1));
                UtilDraw.DrawBorder(e.Graphics, drawRect, borderBrush, 1, 0, ShapesEnum.Rectangle);
            }
        }

        private void KSMessageBox_Load(object sender, EventArgs e)
        {
            // Attached on Load, so keys are handled only once the form is shown. KeyPreview, set
            // in InitializeComponent, delivers keys to the form before its buttons.
            KeyDown += _frmParent_KeyDown;
            KeyUp += KSMessageBox_KeyUp;
        }

        private void KSMessageBox_KeyUp(object sender, KeyEventArgs e)

        {
            // Acts only after a KeyDown on this form, so a key released on its way up from the
            // caller does not close the box.
            if (!_isKeyDown)
            {
                return;
            }

            switch (e.KeyCode)
            {
                    
                case Keys.Return:
                    if (_curOKDelegate == null)
                    {
                        break;
                    }

                    {
                        // Searches all nested controls for the button the Show helpers named; the
                        // first match is passed to the handler as sender.
                        Control[] controls = Controls.Find("gbBtnOK", true);
                        if (controls.Length == 0)
                        {
                            break;
                        }

                        GlassButton gb = (GlassButton)controls[0];
                        _curOKDelegate(gb, new EventArgs());
                        break;
                    }
                case Keys.Escape:
                    if (_curCancelDelegate != null)
                    {
                        Control[] controls = Controls.Find("gbBtnCancelOrNO", true);
                        if (controls.Length != 0)
                        {
                            GlassButton gb = (GlassButton)controls[0];
                            _curCancelDelegate(gb, new EventArgs());
                        }
                    }

                    break;
            }
        }

        private void _frmParent_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown only records the press and restyles the button; the dialog closes on KeyUp.
            _isKeyDown = true;

            switch (e.KeyCode)
            {
                case Keys.Return:
                    if (_curOKDelegate == null)
                    {
                        break;
                    }

                    {
                        Control[] controls = Controls.Find("gbBtnOK", true);
                        if (controls.Length == 0)
                        {
                            break;
                        }

                        GlassButton gb = (GlassButton)controls[0];
                        SetStyleButtonClick(true, gb);
                        break;
                    }
                case Keys.Escape:

                    if (_curCancelDelegate != null)
                    {
                        Control[] controls = Controls.Find("gbBtnCancelOrNO", true);
                        if (controls.Length != 0)
                        {
                            GlassButton gb = (GlassButton)controls[0];
                            SetStyleButtonClick(true, gb);
                        }
                    }

                    break;
            }
        }

        private void SetStyleButtonClick(bool isPress, GlassButton gb)
        {
           
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components;

        private GlassPanel userSmallTitleBar1;
        /// <summary>
        /// GetButton addresses these slots as 1 to 4. The designer places slot 4 leftmost at x 7
        /// and slots 1, 2 and 3 at x 226, 313 and 400, so slot 3 is rightmost.
        /// </summary>
        private GlassButton gbButton3;
        private GlassButton gbButton2;
        private GlassButton gbButton1;
        private GlassButton gbButton4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private GlassPanel gbContentBox;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only when disposing is true, not during
            // finalisation.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It also sets TopMost and KeyPreview and wires Load, which attaches the
        /// key handlers, and Paint, which draws the border.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(KSMessageBox));
            this.TopMost = true;
            this.BringToFront();
            this.gbButton4 = new GlassButton();
            this.gbButton1 = new GlassButton();
            this.gbButton2 = new GlassButton();
            this.gbButton3 = new GlassButton();
            this.userSmallTitleBar1 = new GlassPanel();
            this.gbContentBox = new GlassPanel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.gbContentBox.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // gbButton4
            // 
            this.gbButton4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(94)))), ((int)(((byte)(146)))));
            this.gbButton4.Font = new System.Drawing.Font("나눔고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.gbButton4.Glowable = true;
            this.gbButton4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.gbButton4.InnerBorderColor = System.Drawing.Color.Transparent;
            this.gbButton4.Location = new System.Drawing.Point(7, 206);
            this.gbButton4.Margin = new System.Windows.Forms.Padding(0);
            this.gbButton4.Name = "gbButton4";
            this.gbButton4.OuterBorderColor = System.Drawing.Color.Transparent;
            this.gbButton4.OuterBorderWidth = 0;
            this.gbButton4.Radius = 10;
            this.gbButton4.RadiusStyle = System.Windows.Forms.DockStyle.Fill;
            this.gbButton4.Size = new System.Drawing.Size(82, 60);
            this.gbButton4.TabIndex = 634;
            this.gbButton4.TabStop = false;
            this.gbButton4.Tag = "reorder";
            this.gbButton4.Text = "버튼4";
            this.gbButton4.Text2Align = System.Drawing.ContentAlignment.TopLeft;
            this.gbButton4.Text2Color = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.gbButton4.Text2Font = new System.Drawing.Font("나눔고딕", 9F, System.Drawing.FontStyle.Bold);
            this.gbButton4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.gbButton4.ToggleOnColor = System.Drawing.Color.Empty;
            // 
            // gbButton1
            // 
            this.gbButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(94)))), ((int)(((byte)(146)))));
            this.gbButton1.Font = new System.Drawing.Font("나눔고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.gbButton1.Glowable = true;
            this.gbButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.gbButton1.InnerBorderColor = System.Drawing.Color.Transparent;
            this.gbButton1.Location = new System.Drawing.Point(226, 206);
            this.gbButton1.Margin = new System.Windows.Forms.Padding(0);
            this.gbButton1.Name = "gbButton1";
            this.gbButton1.OuterBorderColor = System.Drawing.Color.Transparent;
            this.gbButton1.OuterBorderWidth = 0;
            this.gbButton1.Radius = 10;
            this.gbButton1.RadiusStyle = System.Windows.Forms.DockStyle.Fill;
            this.gbButton1.Size = new System.Drawing.Size(82, 60);
            this.gbButton1.TabIndex = 633;
            this.gbButton1.TabStop = false;
            this.gbButton1.Tag = "reorder";
            this.gbButton1.Text = "버튼1";
            this.gbButton1.Text2Align = System.Drawing.ContentAlignment.TopLeft;
            this.gbButton1.Text2Color = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.gbButton1.Text2Font = new System.Drawing.Font("나눔고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.gbButton1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.gbButton1.ToggleOnColor = System.Drawing.Color.Empty;
            // 
            // gbButton2
            // 
            this.gbButton2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(180)))), ((int)(((byte)(143)))));
            this.gbButton2.Font = new System.Drawing.Font("나눔고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.gbButton2.Glowable = true;
            this.gbButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.gbButton2.InnerBorderColor = System.Drawing.Color.Transparent;
            this.gbButton2.Location = new System.Drawing.Point(313, 206);
            this.gbButton2.Margin = new System.Windows.Forms.Padding(0);
            this.gbButton2.Name = "gbButton2";
            this.gbButton2.OuterBorderColor = System.Drawing.Color.Transparent;
            this.gbButton2.OuterBorderWidth = 0;
            this.gbButton2.Radius = 10;
            this.gbButton2.RadiusStyle = System.Windows.Forms.DockStyle.Fill;
            this.gbButton2.Size = new System.Drawing.Size(82, 60);
            this.gbButton2.TabIndex = 632;
            this.gbButton2.TabStop = false;
            this.gbButton2.Text = "버튼2";
            this.gbButton2.Text2 = null;
            this.gbButton2.Text2Align = System.Drawing.ContentAlignment.TopLeft;
            this.gbButton2.Text2Color = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.gbButton2.Text2Font = new System.Drawing.Font("나눔고딕", 9F, System.Drawing.FontStyle.Bold);
            this.gbButton2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.gbButton2.ToggleOnColor = System.Drawing.Color.Empty;
            // 
            // gbButton3
            // 
            this.gbButton3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.gbButton3.Font = new System.Drawing.Font("나눔고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.gbButton3.Glowable = true;
            this.gbButton3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.gbButton3.InnerBorderColor = System.Drawing.Color.Transparent;
            this.gbButton3.Location = new System.Drawing.Point(400, 206);
            this.gbButton3.Margin = new System.Windows.Forms.Padding(0);
            this.gbButton3.Name = "gbButton3";
            this.gbButton3.OuterBorderColor = System.Drawing.Color.Transparent;
            this.gbButton3.OuterBorderWidth = 0;
            this.gbButton3.Radius = 10;
            this.gbButton3.RadiusStyle = System.Windows.Forms.DockStyle.Fill;
            this.gbButton3.Size = new System.Drawing.Size(82, 60);
            this.gbButton3.TabIndex = 631;
            this.gbButton3.TabStop = false;
            this.gbButton3.Text = "버튼3";
            this.gbButton3.Text2 = null;
            this.gbButton3.Text2Align = System.Drawing.ContentAlignment.TopLeft;
            this.gbButton3.Text2Color = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.gbButton3.Text2Font = new System.Drawing.Font("나눔고딕", 9F, System.Drawing.FontStyle.Bold);
            this.gbButton3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.gbButton3.ToggleOnColor = System.Drawing.Color.Empty;
            // 
            // userSmallTitleBar1
            // 
            this.userSmallTitleBar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.userSmallTitleBar1.Clickable = false;
            this.userSmallTitleBar1.Font = new System.Drawing.Font("나눔고딕", 9.75F, System.Drawing.FontStyle.Bold);
            this.userSmallTitleBar1.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.userSmallTitleBar1.InnerBorderColor = System.Drawing.Color.Transparent;
            this.userSmallTitleBar1.Location = new System.Drawing.Point(1, 1);
            this.userSmallTitleBar1.Margin = new System.Windows.Forms.Padding(0);
            this.userSmallTitleBar1.Name = "userSmallTitleBar1";
            this.userSmallTitleBar1.OuterBorderColor = System.Drawing.Color.Transparent;
            this.userSmallTitleBar1.OuterBorderWidth = 0;
            this.userSmallTitleBar1.Padding = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.userSmallTitleBar1.Radius = 10;
            this.userSmallTitleBar1.RadiusStyle = System.Windows.Forms.DockStyle.Bottom;
            this.userSmallTitleBar1.Size = new System.Drawing.Size(486, 41);
            this.userSmallTitleBar1.TabIndex = 507;
            this.userSmallTitleBar1.Text2 = "메시지 타이틀";
            this.userSmallTitleBar1.Text2Align = System.Drawing.ContentAlignment.MiddleLeft;
            this.userSmallTitleBar1.Text2Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.userSmallTitleBar1.Text2Font = new System.Drawing.Font("나눔고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userSmallTitleBar1.Text2Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.userSmallTitleBar1.ToggleOnColor = System.Drawing.Color.Empty;
            // 
            // gbContentBox
            // 
            this.gbContentBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.gbContentBox.Clickable = false;
            this.gbContentBox.Controls.Add(this.pictureBox3);
            this.gbContentBox.Font = new System.Drawing.Font("나눔고딕", 12F, System.Drawing.FontStyle.Bold);
            this.gbContentBox.ForeColor = System.Drawing.Color.Black;
            this.gbContentBox.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.gbContentBox.InnerBorderColor = System.Drawing.Color.Transparent;
            this.gbContentBox.Location = new System.Drawing.Point(8, 49);
            this.gbContentBox.Margin = new System.Windows.Forms.Padding(0);
            this.gbContentBox.Name = "gbContentBox";
            this.gbContentBox.OuterBorderColor = System.Drawing.Color.Silver;
            this.gbContentBox.Padding = new System.Windows.Forms.Padding(38, 5, 5, 0);
            this.gbContentBox.Radius = 10;
            this.gbContentBox.RadiusStyle = System.Windows.Forms.DockStyle.Fill;
            this.gbContentBox.Size = new System.Drawing.Size(474, 150);
            this.gbContentBox.TabIndex = 636;
            this.gbContentBox.Text1 = "메시지1 메시지1 메시지1 메시지1 메시지1 메시지1 메시지1 메시지1 메시지1\r\n";
            this.gbContentBox.Text2Align = System.Drawing.ContentAlignment.TopLeft;
            this.gbContentBox.Text2Color = System.Drawing.Color.Black;
            this.gbContentBox.Text2Font = new System.Drawing.Font("나눔고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.gbContentBox.Text2Padding = new System.Windows.Forms.Padding(38, 5, 5, 0);
            this.gbContentBox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.gbContentBox.ToggleOnColor = System.Drawing.Color.Empty;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox3.Enabled = false;
            this.pictureBox3.Location = new System.Drawing.Point(13, 16);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(52, 49);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox3.TabIndex = 489;
            this.pictureBox3.TabStop = false;
            // 
            // KSMessageBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(489, 274);
            this.Controls.Add(this.gbButton4);
            this.Controls.Add(this.gbButton1);
            this.Controls.Add(this.gbButton2);
            this.Controls.Add(this.gbButton3);
            this.Controls.Add(this.userSmallTitleBar1);
            this.Controls.Add(this.gbContentBox);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "KSMessageBox";
            this.ShowInTaskbar = false;
            this.Tag = "489, 274";
            this.Text = "알림";
            this.Load += new System.EventHandler(this.KSMessageBox_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.KSMessageBox_Paint);
            this.gbContentBox.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        #region Result Enums

        /// <summary>
        ///     표시할 버튼
        /// </summary>
        public enum KSButtons
        {
            /// <summary>
            ///     중지,
            ///     재시도,
            ///     무시
            /// </summary>
            AbortRetryIgnore,

            /// <summary>
            /// 확인
            /// </summary>
            OK,

            /// <summary>
            /// 확인, 취소
            /// </summary>
            OKCancel,

            /// <summary>
            /// 재시도, 취소
            /// </summary>
            RetryCancel,

            /// <summary>
            /// 예, 아니오
            /// </summary>
            YesNo,

            /// <summary>
            /// 예, 아니오, 취소
            /// </summary>
            YesNoCancel,
            /// <summary>
            ///     사용자 정의 버튼갯수 최대 4개
            /// </summary>
            UserDefine
        }
        /// <summary>
        ///     메시지 아이콘
        /// </summary>
        public enum KSIcon
        {
            /// <summary>
            /// 체크문양
            /// </summary>
            Information,

            /// <summary>
            /// 경고 문양
            /// </summary>
            Warning,

            /// <summary>
            /// 에러
            /// </summary>
            Error,
            /// <summary>
            /// 물음표
            /// </summary>
            Question,

            /// <summary>
            /// 정지
            /// </summary>
            Stop,
            /// <summary>
            /// 사용자 정의
            /// </summary>
            Custom
        }

        #endregion Result Enums
    }
}
