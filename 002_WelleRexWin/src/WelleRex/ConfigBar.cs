/*
 * Shows a borderless settings menu whose panel slides in from the left, paired with a
 * ShadowBackground form whose visibility and opacity follow this form. The menu buttons open child
 * settings windows and hide the bar and shadow together by setting their opacity to zero. The
 * transaction-history button closes the bar and then shows a password dialog. While the slide
 * timer runs, handlers on the shadow's Activated and GotFocus events are attached, and they close
 * the bar when the shadow's opacity is 0.5. On close the shadow is closed, and if the owner is
 * MainHome, one of its button handlers is called depending on whether a form named "MainPayment"
 * is open.
 */
using WelleRex.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelleRex
{
    public class ConfigBar : System.Windows.Forms.Form
    {
        public ConfigBarUI UIHelper;
        /// <summary>
        /// The child-window fields hold the last window opened by each button so OnFormClosing can
        /// dispose them; each click replaces the reference with a new window.
        /// </summary>
        ConfigApproval ConfigApproval;
        ConfigDevices ConfigDevices;
        ConfigWelleRex ConfigKsagent;
        /// <summary>
        /// The shadow form's lifetime is tied to this one: its visibility mirrors this form and it
        /// is closed from ConfigBar_FormClosed.
        /// </summary>
        private ShadowBackground _shadowBackground;

        private readonly Timer slideTimer;
        /// <summary>
        /// Same point the designer gives pnlConfigBar, so the panel ends the slide where the layout
        /// expects it.
        /// </summary>
        private readonly Point slideEndPoint = new Point(20, 184);
        private Point slideStartPoint;
        /// <summary>
        /// At the 12 ms timer interval, 10 steps gives a slide of roughly 120 ms.
        /// </summary>
        private int slideSteps = 10; // 총 이동 단계
        private int currentSlideStep;
        private bool isSliding;


        public ConfigBar(Form parentForm, ShadowBackground shadowBackground)
        {
            InitializeComponent();

            this.Owner = parentForm;
            // Places the form 150 px right and 36 px down from the parent's top-left corner;
            // StartPosition is Manual, so this location is used.
            this.Location = new System.Drawing.Point(parentForm.Location.X + 150, parentForm.Location.Y + 36);
            UIHelper = new ConfigBarUI(this);

            // 타이머 초기화
            slideTimer = new Timer();
            slideTimer.Interval = 12;  // ms, 슬라이딩 속도 조정
            // The timer is only created here; it starts in StartPanelAnimation, which runs from
            // Load.
            slideTimer.Tick += SlideTimer_Tick;

            _shadowBackground = shadowBackground;

            // Makes the three menu buttons children of the sliding panel so they move with it
            // during the animation.
            btnDeviceSetting.Parent = pnlConfigBar;
            btnAppSetting.Parent = pnlConfigBar;
            btnPayOption.Parent = pnlConfigBar;
            // Runs after the reparenting so the helper's colours apply to the buttons in their
            // final parent.
            UIHelper.ComponetBackColor();
            UIHelper.ComponetBorderColor();
        }

        private void ConfigBar_Load(object sender, EventArgs e)
        {
            // The chained assignment gives all three buttons one shared Font instance.
            btnAppSetting.Font = btnDeviceSetting.Font = btnPayOption.Font = new System.Drawing.Font(FontManager.NotoSanKR(), 12F, FontStyle.Bold);
            // Removes any earlier subscriptions before the slide starts; SlideTimer_Tick adds them
            // back.
            _shadowBackground.Activated -= ShadowBackground_Activated;
            _shadowBackground.GotFocus -= ShadowBackground_GotFocus;
            StartPanelAnimation();
        }

        private void ConfigBar_Shown(object sender, EventArgs e)
        {

        }

        // 슬라이딩 시작
        private void StartPanelAnimation()
        {
            if (pnlConfigBar == null) return;

            // 시작 위치 설정 (화면 왼쪽 바깥에서 시작)
            slideStartPoint = new Point(-pnlConfigBar.Width, slideEndPoint.Y);
            // With the designer width of 220, the slide starts at x = -220, so the panel is fully
            // off the left edge.
            currentSlideStep = 0;
            isSliding = true;

            pnlConfigBar.Location = slideStartPoint;
            slideTimer.Start();
        }

        // 슬라이딩 처리
        private void SlideTimer_Tick(object sender, EventArgs e)
        {
            if (!isSliding || pnlConfigBar == null) return;

            // 한 스텝씩 이동
            int stepX = (slideEndPoint.X - slideStartPoint.X) / slideSteps;
            // Moves from the current location, not from start + step * n, so each tick adds one
            // step.
            int newX = pnlConfigBar.Location.X + stepX;

            currentSlideStep++;
            // On the tenth tick the panel snaps to the end point: stepX = (20 - (-220)) / 10 = 24,
            // and nine steps reach x = -4 before the snap to 20, so any rounding from integer
            // division is absorbed here.
            if (currentSlideStep >= slideSteps)
            {
                // 최종 위치 정확히 설정
                pnlConfigBar.Location = slideEndPoint;
                StopPanelAnimation();
            }
            else
            {
                pnlConfigBar.Location = new Point(newX, pnlConfigBar.Location.Y);
            }
            // From this point, activating or focusing the shadow can close the bar through the
            // handlers below.
            _shadowBackground.Activated += ShadowBackground_Activated;
            _shadowBackground.GotFocus += ShadowBackground_GotFocus;
        }

        // 슬라이딩 중지
        private void StopPanelAnimation()
        {
            // Clearing the flag makes any tick still queued after Stop return early.
            isSliding = false;
            slideTimer.Stop();
        }

        private void pnlConfigBar_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = (Panel)sender;

            // 그라데이션 색상 설정
            Color brownDarkColor = Color.FromArgb(60, 60, 60); // 짙은 회색
            Color brownLightColor = Color.FromArgb(140, 140, 140); // 연한 회색

            // Draws a diagonal dark-to-light gray gradient over the whole client area; the brush
            // is disposed after each paint.
            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(panel.ClientRectangle, brownDarkColor, brownLightColor, LinearGradientMode.ForwardDiagonal))
            {
                e.Graphics.FillRectangle(gradientBrush, panel.ClientRectangle);
            }
            // The border colours are set to the gradient's end colours on every paint.
            pnlConfigBar.borderColor = brownDarkColor;
            pnlConfigBar.borderColor2 = brownLightColor;

        }

        /// <summary>
        /// Each hover handler passes its own button to UIHelper, which decides the hover look.
        /// </summary>
        private void btnAppSetting_MouseEnter(object sender, EventArgs e)
        {
            UIHelper.MouseEnter(btnAppSetting);
        }

        private void btnAppSetting_MouseLeave(object sender, EventArgs e)
        {
            UIHelper.MouseLeave(btnAppSetting);
        }

        private void btnPayOption_MouseEnter(object sender, EventArgs e)
        {
            UIHelper.MouseEnter(btnPayOption);
        }

        private void btnPayOption_MouseLeave(object sender, EventArgs e)
        {
            UIHelper.MouseLeave(btnPayOption);
        }

        private void btnDeviceSetting_MouseEnter(object sender, EventArgs e)
        {
            UIHelper.MouseEnter(btnDeviceSetting);
        }

        private void btnDeviceSetting_MouseLeave(object sender, EventArgs e)
        {
            UIHelper.MouseLeave(btnDeviceSetting);
        }

        private void btnTransactionHistory_MouseEnter(object sender, EventArgs e)
        {
            UIHelper.MouseEnter(btnTransactionHistory);
        }

        private void btnTransactionHistory_MouseLeave(object sender, EventArgs e)
        {
            UIHelper.MouseLeave(btnTransactionHistory);
        }
        private void btnClose_MouseEnter(object sender, EventArgs e)
        {
            UIHelper.MouseEnter(btnClose);
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            UIHelper.MouseLeave(btnClose);
        }

        private void btnPayOption_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigBar : btnPayOption 승인환경 설정 버튼 클릭");

            // A new approval window is created on every click, and this form is passed to it.
            ConfigApproval = new ConfigApproval(this);
            ConfigApproval.Show();
            // Hides the bar and its shadow without closing them, so this form and its child
            // references stay alive while the child window is open.
            SetOpacity(0.0);
        }

        private void btnDeviceSetting_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigBar : btnDeviceSetting 디바이스 설정 버튼 클릭");

            ConfigDevices = new ConfigDevices(this);
            ConfigDevices.Show();
            SetOpacity(0.0);
        }

        private void btnAppSetting_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigBar : btnAppSetting 앱 설정 버튼 클릭");

            ConfigKsagent = new ConfigWelleRex(this);
            ConfigKsagent.Show();
            SetOpacity(0.0);
        }

        private void btnTransactionHistory_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigBar : btnTransactionHistory 거래내역 조회 버튼 클릭");

            // Close runs first, so FormClosing and FormClosed (shadow closed, MainHome handler
            // called) happen before the password dialog opens with ShowDialog.
            Close(); // 비밀번호창이 핸들에 막혀 열리지 않음
            var passdlg = new PasswordDlg(this);
            passdlg.ShowDialog();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigBar : btnClose 종료 버튼 클릭");

            this.Close();
        }

        private void ConfigBar_Deactivate(object sender, EventArgs e)
        {
            // 하위창에 포커스를 뺏겼을 때 포커스 반환 중지 (상위창으로 포커스가 이동되는 문제로 인해 추가)
            ActiveControl = null;
        }

        private void ConfigBar_VisibleChanged(object sender, EventArgs e)
        {
            // Skips a shadow that has already been disposed; otherwise the shadow is shown or
            // hidden together with this form.
            if (_shadowBackground != null && !_shadowBackground.IsDisposed)
            {
                _shadowBackground.Visible = Visible;
            }
        }
        private void ConfigBar_Resize(object sender, EventArgs e)
        {
            // 창이 최소화될 때 처리
            if (_shadowBackground != null && !_shadowBackground.IsDisposed &&this.WindowState == FormWindowState.Minimized)
            {
                // When minimized with a live shadow, the bar becomes fully transparent; nothing in
                // this form restores the opacity.
                this.Opacity = 0;
            }
        }

        private void ConfigBar_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Also checks Disposing so Close is not called on a shadow that is being torn down.
            if (_shadowBackground != null && !_shadowBackground.IsDisposed && !_shadowBackground.Disposing)
            {
                _shadowBackground.Close();
            }

            if (Owner is MainHome parentForm) // MainHome 확인
            {
                // A synthetic single left click at (0,0) so the MainHome click handlers can be
                // called directly.
                MouseEventArgs mouseEventArgs = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                // 폼 객체 가져오기
                MainPayment existParentForm = Application.OpenForms["MainPayment"] as MainPayment;
                // Looks up an open form by the name "MainPayment"; if it is open and not disposed,
                // the payment handler runs, otherwise the home handler runs.
                if (existParentForm != null && !existParentForm.IsDisposed)
                    parentForm.btnMainPay_Click(parentForm, mouseEventArgs);
                else
                    parentForm.btnMainHome_Click(parentForm, mouseEventArgs);
            }

        }
        private void SafeClose()
        {
            // When called off the UI thread, Invoke runs Close on the form's thread and waits for
            // it to finish.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.Close()));
            }
            else
            {
                this.Close();
            }
        }
        /// <summary>
        /// Closes only while the shadow's opacity is exactly 0.5, so activating a shadow hidden by
        /// SetOpacity(0.0) does not close the bar.
        /// </summary>
        private void ShadowBackground_Activated(object sender, EventArgs e)
        {
            // ShadowBackground가 활성화되면 ConfigBar를 닫음
            if (!this.IsDisposed && _shadowBackground != null && _shadowBackground.Opacity == 0.5)
            {
                SafeClose();
            }
        }

        private void ShadowBackground_GotFocus(object sender, EventArgs e)
        {
            // ShadowBackground가 포커스를 받으면 ConfigBar를 닫음
            if (!this.IsDisposed && _shadowBackground != null && _shadowBackground.Opacity == 0.5)
            {
                SafeClose();
            }
        }

        /// <summary>
        /// Sets this form and its live shadow to the same opacity; 0.0 hides both while they stay
        /// open.
        /// </summary>
        public void SetOpacity(double value)
        {
            this.Opacity = value;

            // 그림자도 동일하게 투명도 조정
            if (_shadowBackground != null && !_shadowBackground.IsDisposed)
            {
                _shadowBackground.Opacity = value;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {

            // The timer is unsubscribed, stopped and disposed before the children are, so no tick
            // can move the panel during teardown.
            if (slideTimer != null)
            {
                slideTimer.Tick -= SlideTimer_Tick;
                slideTimer.Stop();
                slideTimer.Dispose();
            }

            // Dispose 자식 창들
            if (ConfigApproval != null)
            {
                // Each child window is disposed and its field cleared, so a second closing pass
                // skips it.
                ConfigApproval.Dispose();
                ConfigApproval = null;
            }

            if (ConfigDevices != null)
            {
                ConfigDevices.Dispose();
                ConfigDevices = null;
            }

            if (ConfigKsagent != null)
            {
                ConfigKsagent.Dispose();
                ConfigKsagent = null;
            }

            // The base call comes last and raises the FormClosing event after this cleanup.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Attached to pnlLblSetting; both gradient ends are the same gray, so the fill is uniform.
        /// </summary>
        private void roundPanel1_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = (Panel)sender;

            // 그라데이션 색상 설정
            Color brownDarkColor = Color.FromArgb(60, 60, 60); // 짙은 회색
            Color brownLightColor = Color.FromArgb(60, 60, 60); // 짙은 회색

            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(panel.ClientRectangle, brownDarkColor, brownLightColor, LinearGradientMode.ForwardDiagonal))
            {
                e.Graphics.FillRectangle(gradientBrush, panel.ClientRectangle);
            }
            // This sets pnlConfigBar's border colours, not those of the panel being painted, so
            // whichever paint handler runs last decides them.
            pnlConfigBar.borderColor = brownDarkColor;
            pnlConfigBar.borderColor2 = brownLightColor;
        }
        
        /// <summary>
        /// Releases the designer components, detaches this form's event handlers and clears Owner
        /// before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // 이벤트 핸들러 해제
            this.Deactivate -= ConfigBar_Deactivate;
            if (_shadowBackground != null)
            {
                _shadowBackground.Activated -= ShadowBackground_Activated;
                _shadowBackground.GotFocus -= ShadowBackground_GotFocus;
            }
            this.FormClosed -= ConfigBar_FormClosed;
            this.VisibleChanged -= ConfigBar_VisibleChanged;
            this.Resize -= ConfigBar_Resize;

            // 부모 폼 참조 해제 (순환 참조 방지 - 선택적)
            if (this.Owner != null)
            {
                this.Owner = null;
            }

            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// panel1's back colour equals the form's TransparencyKey, so its area is see-through and
        /// only the rounded panel shows.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private C1.Win.C1Input.C1Label lblServerSetting;
        private WelleRex.ConfigButton btnPayOption;
        private WelleRex.ConfigButton btnAppSetting;
        private WelleRex.ConfigButton btnDeviceSetting;
        /// <summary>
        /// pnlConfigBar holds every menu control, so moving it during the slide moves the whole
        /// menu.
        /// </summary>
        private WelleRex.RoundPanel pnlConfigBar;
        private System.Windows.Forms.Label label1;
        private WelleRex.NORVERIXButton btnClose;
        private WelleRex.RoundPanel pnlLblSetting;
        private WelleRex.NORVERIXButton btnTransactionHistory;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlConfigBar = new WelleRex.RoundPanel();
            this.btnTransactionHistory = new WelleRex.NORVERIXButton();
            this.btnClose = new WelleRex.NORVERIXButton();
            this.lblServerSetting = new C1.Win.C1Input.C1Label();
            this.pnlLblSetting = new WelleRex.RoundPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAppSetting = new WelleRex.ConfigButton();
            this.btnDeviceSetting = new WelleRex.ConfigButton();
            this.btnPayOption = new WelleRex.ConfigButton();
            this.panel1.SuspendLayout();
            this.pnlConfigBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblServerSetting)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.panel1.Controls.Add(this.pnlConfigBar);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(752, 655);
            this.panel1.TabIndex = 0;
            // 
            // pnlConfigBar
            // 
            this.pnlConfigBar.BackColor = System.Drawing.Color.White;
            this.pnlConfigBar.BorderColor = System.Drawing.Color.Silver;
            this.pnlConfigBar.BorderColor2 = System.Drawing.Color.Silver;
            this.pnlConfigBar.BorderSize = 0;
            this.pnlConfigBar.Controls.Add(this.btnTransactionHistory);
            this.pnlConfigBar.Controls.Add(this.btnClose);
            this.pnlConfigBar.Controls.Add(this.lblServerSetting);
            this.pnlConfigBar.Controls.Add(this.pnlLblSetting);
            this.pnlConfigBar.Controls.Add(this.label1);
            this.pnlConfigBar.Controls.Add(this.btnAppSetting);
            this.pnlConfigBar.Controls.Add(this.btnDeviceSetting);
            this.pnlConfigBar.Controls.Add(this.btnPayOption);
            this.pnlConfigBar.CornerRadius = 5;
            this.pnlConfigBar.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.pnlConfigBar.GradientAngle = 50F;
            this.pnlConfigBar.IsFillLeftBottom = false;
            this.pnlConfigBar.IsFillLeftTop = false;
            this.pnlConfigBar.IsFillRightBtm = false;
            this.pnlConfigBar.IsFillRightTop = false;
            this.pnlConfigBar.Location = new System.Drawing.Point(20, 184);
            this.pnlConfigBar.Name = "pnlConfigBar";
            this.pnlConfigBar.ShadowBlur = 10;
            this.pnlConfigBar.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pnlConfigBar.ShadowOffsetX = 5;
            this.pnlConfigBar.ShadowOffsetY = 5;
            this.pnlConfigBar.Size = new System.Drawing.Size(220, 406);
            this.pnlConfigBar.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlConfigBar.TabIndex = 1;
            this.pnlConfigBar.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlConfigBar_Paint);
            // 
            // btnTransactionHistory
            // 
            this.btnTransactionHistory.BackColor = System.Drawing.Color.Transparent;
            this.btnTransactionHistory.BackgroundColor = System.Drawing.Color.Transparent;
            this.btnTransactionHistory.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnTransactionHistory.BorderColor = System.Drawing.Color.Black;
            this.btnTransactionHistory.BorderColor2 = System.Drawing.Color.Black;
            this.btnTransactionHistory.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnTransactionHistory.BorderRadius = 0;
            this.btnTransactionHistory.BorderSize = 1;
            this.btnTransactionHistory.FlatAppearance.BorderSize = 0;
            this.btnTransactionHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransactionHistory.ForeColor = System.Drawing.Color.White;
            this.btnTransactionHistory.GradientAngle = 50F;
            this.btnTransactionHistory.Location = new System.Drawing.Point(115, 368);
            this.btnTransactionHistory.Name = "btnTransactionHistory";
            this.btnTransactionHistory.Size = new System.Drawing.Size(100, 33);
            this.btnTransactionHistory.TabIndex = 16;
            this.btnTransactionHistory.Text = "거래내역 조회";
            this.btnTransactionHistory.TextColor = System.Drawing.Color.White;
            this.btnTransactionHistory.UnderlinedStyle = true;
            this.btnTransactionHistory.UseVisualStyleBackColor = false;
            this.btnTransactionHistory.Click += new System.EventHandler(this.btnTransactionHistory_Click);
            this.btnTransactionHistory.MouseEnter += new System.EventHandler(this.btnTransactionHistory_MouseEnter);
            this.btnTransactionHistory.MouseLeave += new System.EventHandler(this.btnTransactionHistory_MouseLeave);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.DarkGray;
            this.btnClose.BackgroundColor = System.Drawing.Color.DarkGray;
            this.btnClose.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnClose.BorderColor = System.Drawing.Color.Silver;
            this.btnClose.BorderColor2 = System.Drawing.Color.SteelBlue;
            this.btnClose.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnClose.BorderRadius = 0;
            this.btnClose.BorderSize = 0;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.btnClose.GradientAngle = 50F;
            this.btnClose.Location = new System.Drawing.Point(183, 18);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(25, 26);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "X";
            this.btnClose.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.btnClose.UnderlinedStyle = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseEnter += new System.EventHandler(this.btnClose_MouseEnter);
            this.btnClose.MouseLeave += new System.EventHandler(this.btnClose_MouseLeave);
            // 
            // lblServerSetting
            // 
            this.lblServerSetting.AutoSize = true;
            this.lblServerSetting.BackColor = System.Drawing.Color.Transparent;
            this.lblServerSetting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblServerSetting.Font = new System.Drawing.Font("Noto Sans KR", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServerSetting.ForeColor = System.Drawing.Color.White;
            this.lblServerSetting.Location = new System.Drawing.Point(15, 15);
            this.lblServerSetting.Name = "lblServerSetting";
            this.lblServerSetting.Size = new System.Drawing.Size(51, 30);
            this.lblServerSetting.TabIndex = 7;
            this.lblServerSetting.Tag = null;
            this.lblServerSetting.Text = "설정";
            this.lblServerSetting.TextDetached = true;
            this.lblServerSetting.Value = "승인서버설정";
            // 
            // pnlLblSetting
            // 
            this.pnlLblSetting.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlLblSetting.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlLblSetting.BorderSize = 0;
            this.pnlLblSetting.CornerRadius = 5;
            this.pnlLblSetting.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlLblSetting.GradientAngle = 50F;
            this.pnlLblSetting.IsFillLeftBottom = true;
            this.pnlLblSetting.IsFillLeftTop = false;
            this.pnlLblSetting.IsFillRightBtm = true;
            this.pnlLblSetting.IsFillRightTop = false;
            this.pnlLblSetting.Location = new System.Drawing.Point(0, 0);
            this.pnlLblSetting.Name = "pnlLblSetting";
            this.pnlLblSetting.ShadowBlur = 10;
            this.pnlLblSetting.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pnlLblSetting.ShadowOffsetX = 5;
            this.pnlLblSetting.ShadowOffsetY = 5;
            this.pnlLblSetting.Size = new System.Drawing.Size(220, 58);
            this.pnlLblSetting.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlLblSetting.TabIndex = 15;
            this.pnlLblSetting.Paint += new System.Windows.Forms.PaintEventHandler(this.roundPanel1_Paint);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(0, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 2);
            this.label1.TabIndex = 1;
            // 
            // btnAppSetting
            // 
            this.btnAppSetting.BackColor = System.Drawing.Color.Transparent;
            this.btnAppSetting.BackgroundColor = System.Drawing.Color.Transparent;
            this.btnAppSetting.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnAppSetting.BorderColor = System.Drawing.Color.Black;
            this.btnAppSetting.BorderColor2 = System.Drawing.Color.Black;
            this.btnAppSetting.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnAppSetting.BorderRadius = 5;
            this.btnAppSetting.BorderSize = 1;
            this.btnAppSetting.CornerImage = global::WelleRex.Properties.Resources.imgGrayPointer;
            this.btnAppSetting.CornerImageSize = new System.Drawing.Size(10, 13);
            this.btnAppSetting.FlatAppearance.BorderSize = 0;
            this.btnAppSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAppSetting.Font = new System.Drawing.Font("Noto Sans KR Medium", 12F, System.Drawing.FontStyle.Bold);
            this.btnAppSetting.ForeColor = System.Drawing.Color.White;
            this.btnAppSetting.GradientAngle = 0F;
            this.btnAppSetting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAppSetting.Location = new System.Drawing.Point(4, 194);
            this.btnAppSetting.Name = "btnAppSetting";
            this.btnAppSetting.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnAppSetting.Size = new System.Drawing.Size(211, 50);
            this.btnAppSetting.TabIndex = 13;
            this.btnAppSetting.Text = "앱 설정";
            this.btnAppSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAppSetting.TextColor = System.Drawing.Color.White;
            this.btnAppSetting.UnderlinedStyle = false;
            this.btnAppSetting.UseVisualStyleBackColor = false;
            this.btnAppSetting.Click += new System.EventHandler(this.btnAppSetting_Click);
            this.btnAppSetting.MouseEnter += new System.EventHandler(this.btnAppSetting_MouseEnter);
            this.btnAppSetting.MouseLeave += new System.EventHandler(this.btnAppSetting_MouseLeave);
            // 
            // btnDeviceSetting
            // 
            this.btnDeviceSetting.BackColor = System.Drawing.Color.Transparent;
            this.btnDeviceSetting.BackgroundColor = System.Drawing.Color.Transparent;
            this.btnDeviceSetting.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnDeviceSetting.BorderColor = System.Drawing.Color.Black;
            this.btnDeviceSetting.BorderColor2 = System.Drawing.Color.Black;
            this.btnDeviceSetting.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnDeviceSetting.BorderRadius = 5;
            this.btnDeviceSetting.BorderSize = 1;
            this.btnDeviceSetting.CornerImage = global::WelleRex.Properties.Resources.imgGrayPointer;
            this.btnDeviceSetting.CornerImageSize = new System.Drawing.Size(10, 13);
            this.btnDeviceSetting.FlatAppearance.BorderSize = 0;
            this.btnDeviceSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeviceSetting.Font = new System.Drawing.Font("Noto Sans KR Medium", 12F, System.Drawing.FontStyle.Bold);
            this.btnDeviceSetting.ForeColor = System.Drawing.Color.White;
            this.btnDeviceSetting.GradientAngle = 50F;
            this.btnDeviceSetting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeviceSetting.Location = new System.Drawing.Point(4, 138);
            this.btnDeviceSetting.Name = "btnDeviceSetting";
            this.btnDeviceSetting.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnDeviceSetting.Size = new System.Drawing.Size(211, 50);
            this.btnDeviceSetting.TabIndex = 12;
            this.btnDeviceSetting.Text = "디바이스 설정";
            this.btnDeviceSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeviceSetting.TextColor = System.Drawing.Color.White;
            this.btnDeviceSetting.UnderlinedStyle = false;
            this.btnDeviceSetting.UseVisualStyleBackColor = false;
            this.btnDeviceSetting.Click += new System.EventHandler(this.btnDeviceSetting_Click);
            this.btnDeviceSetting.MouseEnter += new System.EventHandler(this.btnDeviceSetting_MouseEnter);
            this.btnDeviceSetting.MouseLeave += new System.EventHandler(this.btnDeviceSetting_MouseLeave);
            // 
            // btnPayOption
            // 
            this.btnPayOption.BackColor = System.Drawing.Color.Transparent;
            this.btnPayOption.BackgroundColor = System.Drawing.Color.Transparent;
            this.btnPayOption.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnPayOption.BorderColor = System.Drawing.Color.Black;
            this.btnPayOption.BorderColor2 = System.Drawing.Color.Black;
            this.btnPayOption.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnPayOption.BorderRadius = 5;
            this.btnPayOption.BorderSize = 1;
            this.btnPayOption.CornerImage = global::WelleRex.Properties.Resources.imgGrayPointer;
            this.btnPayOption.CornerImageSize = new System.Drawing.Size(10, 13);
            this.btnPayOption.FlatAppearance.BorderSize = 0;
            this.btnPayOption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPayOption.Font = new System.Drawing.Font("Noto Sans KR Medium", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnPayOption.ForeColor = System.Drawing.Color.White;
            this.btnPayOption.GradientAngle = 50F;
            this.btnPayOption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPayOption.Location = new System.Drawing.Point(4, 84);
            this.btnPayOption.Name = "btnPayOption";
            this.btnPayOption.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnPayOption.Size = new System.Drawing.Size(211, 50);
            this.btnPayOption.TabIndex = 11;
            this.btnPayOption.Text = "승인환경 설정";
            this.btnPayOption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPayOption.TextColor = System.Drawing.Color.White;
            this.btnPayOption.UnderlinedStyle = false;
            this.btnPayOption.UseVisualStyleBackColor = false;
            this.btnPayOption.Click += new System.EventHandler(this.btnPayOption_Click);
            this.btnPayOption.MouseEnter += new System.EventHandler(this.btnPayOption_MouseEnter);
            this.btnPayOption.MouseLeave += new System.EventHandler(this.btnPayOption_MouseLeave);
            // 
            // ConfigBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(751, 652);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ConfigBar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ConfigBar";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.Deactivate += new System.EventHandler(this.ConfigBar_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfigBar_FormClosed);
            this.Load += new System.EventHandler(this.ConfigBar_Load);
            this.Shown += new System.EventHandler(this.ConfigBar_Shown);
            this.VisibleChanged += new System.EventHandler(this.ConfigBar_VisibleChanged);
            this.Resize += new System.EventHandler(this.ConfigBar_Resize);
            this.panel1.ResumeLayout(false);
            this.pnlConfigBar.ResumeLayout(false);
            this.pnlConfigBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblServerSetting)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
