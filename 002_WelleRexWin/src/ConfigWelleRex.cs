/*
 * Builds a settings window where each section's toggles and fields are first held in private flags
 * or controls, and are only copied into the shared SelmelorConfig singleton when that section's
 * save button is pressed. Each save handler writes its fields, persists them through
 * IniFile.SelmelorConfigSave and shows the save confirmation from KSProgressBar. The
 * payment-dialog section also writes colors into Properties.Settings and then reopens the
 * PaymentDlg singleton so the new look is visible at once. The watchdog section starts or stops an
 * external process through WatchdogHelper whenever its interval combo box changes. The form load
 * step fills the interval and font-size combo boxes and restores the hide flag from the stored
 * dialog position.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Linq;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;
using System.Text.Json;
using System.IO;

namespace WelleRex
{
    public partial class ConfigWelleRex : Form
    {
        #region Private Variables

        /// <summary>
        /// Unscaled images taken from the project resources in LoadImages; the resized copies below
        /// are the ones actually placed on buttons.
        /// </summary>
        private Image imgSave;
        private Image imgOptionLock;
        private Image imgOptionUnLock;
        private Image originImage;
        private Image imgResetGray;
        private Image imgSearch;
        private Image imgCheck;
        private Image imgReset;

        /// <summary>
        /// Scaled bitmaps created in LoadImages from the images above, sized per button (for
        /// example 14x14 for every save button, 30x35 for the lock button).
        /// </summary>
        private Image resizedImgSave;
        private Image resizedImgOptionLock;
        private Image resizedImgReset;
        private Image resizedImgSearch;
        private Image resizedImgOptionUnLock;
        private Image resizedImgResetGray;

        private Dictionary<Control, Point> _origLoc;
        AlarmDlg notification = null;

        /// <summary>
        /// Toggle states that mirror the on/off switches; each one reaches SelmelorConfig only when
        /// its own section's save button copies it as AppDefine.USE or AppDefine.NONE_USE.
        /// </summary>
        private bool _isLogServerUse = true;
        private bool _isCardUIUse = false;
        private bool _isNoPIN = false;
        private bool _isWatchdogUse = false;
        private bool _isAutoUpdate = true;
        private bool _isAutoUpdateControl;
        private bool _isPopUse = false;
        private bool _isServiceStart = true;

        // 마우스 이벤트 재활용
        MouseEventArgs mouseEventArgs = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);

        // ini
        IniFile ini = new IniFile(AppDefine.IniFilePath);

        /// <summary>
        /// Default payment-dialog colors, assigned in the constructor and applied to the color
        /// panels by btnOriginSetting_Click.
        /// </summary>
        private Color originBackColor;
        private Color originTitleColor;
        private Color originInfoColor;

        private Color preBackColor;
        private Color preTitleColor;
        private Color preInfoColor;

        private int spacePadding = 16;

        #region AgentConfig
        /// <summary>
        /// True from construction until the first cboWatchDog SelectedIndexChanged event, which it
        /// swallows so that the initial selection does not start or stop the watchdog process.
        /// </summary>
        private bool _isInitialized = false;
        private bool _isDlgHide = false;
        /// <summary>
        /// Font-rate choices shown in cmbPaymentDlgSize, filled once in ConfigWelleRex_Load.
        /// </summary>
        private List<string> sizeList = new List<string>();
        /// <summary>
        /// Last font-rate text picked in cmbPaymentDlgSize; btnDialogSave_Click stores it as
        /// DaemonFontRate, and before any selection change it is still null.
        /// </summary>
        string selectedSize;
        #endregion

        #region watchDogConfig
        /// <summary>
        /// Watchdog interval choices ("5" through "30"); btnWatchDogSave_Click uses index 1 as the
        /// fallback interval.
        /// </summary>
        private List<string> watchDogList = new List<string>();
        private readonly string _exePath;
        /// <summary>
        /// Executable file name joined with the application base directory to form _exePath in the
        /// constructor.
        /// </summary>
        private readonly string _targetExe = "WellerexWatchdog.exe";
        private readonly string _targetName = "WellerexWatchdog";

        /// <summary>
        /// Starts, stops and probes the watchdog process for the watchdog toggle and combo box
        /// handlers.
        /// </summary>
        WatchdogHelper watchdogHelper = new WatchdogHelper();
        #endregion

        #endregion

        #region Constructor and FormLoad
        public ConfigWelleRex(Form parentForm)
        {
            // Set before InitializeComponent so the flag is already true when the first watchdog
            // selection event arrives.
            _isInitialized = true;
            InitializeComponent();
            LoadImages();
            SetFromDisplay();

            // Opens the window one pixel to the right of the parent's top-left corner and makes
            // the parent its owner.
            Location = new Point(parentForm.Location.X + 1, parentForm.Location.Y);
            this.Owner = parentForm;

            // Wheel scrolling closes any open combo box drop-down (see ConfigWelleRex_MouseWheel).
            this.MouseWheel += ConfigWelleRex_MouseWheel;

            originBackColor = ColorManager.ConfigBlack1();
            originTitleColor = ColorManager.Silver();
            originInfoColor = ColorManager.White();

            cmbPaymentDlgSize.SelectedIndexChanged += cmbPaymentDlgSize_SelectedIndexChanged;
            cboWatchDog.SelectedIndexChanged += cboWatchDog_SelectedIndexChanged;
            // Restores the stored watchdog interval as the combo box selection.
            cboWatchDog.SelectedItem = SelmelorConfig.Instance.DaemonWatchdogTime;
            _exePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _targetExe);
        }

        private void ConfigWelleRex_Load(object sender, EventArgs e)
        {
            // Steps 5, 10, 15, 20, 25, 30; the "#" format turns each double into an integer string
            // such as "10".
            for (double i = 5; i <= 30; i += 5)
            {
                watchDogList.Add(i.ToString("#"));
            }
            cboWatchDog.SetItems(watchDogList.ToArray());

            // Steps 0.75, 1.0, 1.25, 1.5, which are exact in binary, so the loop gives four
            // entries; "0.0#" formats them as "0.75", "1.0", "1.25", "1.5".
            for(double i = 0.75; i <= 1.5; i += 0.25)
            {
                sizeList.Add(i.ToString("0.0#"));
            }
            cmbPaymentDlgSize.SetItems(sizeList.ToArray());

            // An x position of "-5000" is the marker that btnDialogSave_Click writes when the
            // payment dialog is hidden, so reading it back restores the hide toggle state.
            if(SelmelorConfig.Instance.DaemonPos_x == "-5000")
            {
                _isDlgHide = true;
            }
            else
            {
                _isDlgHide = false;
            }
        }
        #endregion

        #region Button Event

        #region Cover
        private void btnLock_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnLock 인터페이스 및 웹 포트 Lock 버튼 클릭");

            LockToggleChanged();
        }
        #endregion

        #region Interface /Web Port
        private void rdoWebPort_MouseClick(object sender, MouseEventArgs e)
        {
            // Flips the web-port mode straight in SelmelorConfig on each click, using the stored
            // mode rather than the radio button's own state to decide the direction.
            if (SelmelorConfig.Instance.DaemonWebMode == AppDefine.USE)
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : rdoWebPort 웹포트 미사용 버튼 클릭");
                rdoWebPort.Checked = false;
                SelmelorConfig.Instance.DaemonWebMode = AppDefine.NONE_USE;
                // Turning the web port off clears the text box, so a later interface save stores
                // an empty DaemonWebPort.
                txtWebPort.Text = "";
            }
            else
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : rdoWebPort 웹포트 사용 버튼 클릭");
                rdoWebPort.Checked = true;
                SelmelorConfig.Instance.DaemonWebMode = AppDefine.USE;
                if (!string.IsNullOrEmpty(SelmelorConfig.Instance.DaemonWebPort))
                {
                    txtWebPort.Text = SelmelorConfig.Instance.DaemonWebPort;
                }
                else
                {
                    // When no port has been stored, the box is filled with 27098 as the default
                    // web port.
                    txtWebPort.Text = "27098";
                }
            }
        }

        private void btnInterFaceSave_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnInterFaceSave 인터페이스 및 웹 포트 설정 저장 버튼 클릭");

            SelmelorConfig.Instance.DaemonPort = txtPortNO.Text;
            SelmelorConfig.Instance.DaemonWebPort = txtWebPort.Text;

            // The mode is written again from the radio button so the saved value matches what the
            // user sees, whatever the click handler set before.
            if (rdoWebPort.Checked == true)
            {
                SelmelorConfig.Instance.DaemonWebMode = AppDefine.USE;
            }
            else
            {
                SelmelorConfig.Instance.DaemonWebMode = AppDefine.NONE_USE;
            }

            ini.SelmelorConfigSave();

            KSProgressBar.GetInstance().ShowSaveDlg();
        }
        #endregion

        #region CardUI
        private void btnToggleCardUI_Button1MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnToggleCardUI CardUI 사용 버튼 클릭");

            // The flag and UI are refreshed only when the state actually changes, so pressing the
            // already-active side does nothing.
            if (!_isCardUIUse)
            {
                _isCardUIUse = true;
                CardUIUseStateChange();
                CardUIChange();
            }
        }

        private void btnToggleCardUI_Button2MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnToggleCardUI CardUI 미사용 버튼 클릭");

            if (_isCardUIUse)
            {
                _isCardUIUse = false;
                CardUIUseStateChange();
                CardUIChange();
            }
        }
        #endregion

        #region Position
        private void btnPayPosition_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnPayPosition 결제 창 위치 설정 버튼 클릭");

            using (DummyPaymentDlg paymentForm = new DummyPaymentDlg())
            {
                paymentForm.ShowDialog();
            }
        }

        private void btnSignPosition_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnSignPosition 서명 창 위치 설정 버튼 클릭");

            using (DummySignpad signPad = new DummySignpad())
            {
                signPad.ShowDialog();
            }  
        }

        private void btnPINPosition_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnPINPosition 키패드 창 위치 설정 버튼 클릭");

            using (DummyPinpad pinPad = new DummyPinpad())
            {
                pinPad.ShowDialog();
            }
        }
        #endregion

        #region Setting preview
        private void btnPreview_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnPreview 결제창 창 미리보기 버튼 클릭");

            PaymentDlg.GetInstance().Transactioning(1325);
        }

        public void btnOriginSetting_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnOriginSetting 결제창 창 기본 값 세팅 버튼 클릭");

            // 카드 UI 미사용으로
            btnToggleCardUI_Button2MouseClick(sender, mouseEventArgs);
            // The handler call updates the flag and card UI; the PerformButton2Click call drives
            // the toggle control itself to its second button.
            btnToggleCardUI.PerformButton2Click();

            // 결제창 숨기기 미사용으로
            btnToggleDlgHide.PerformButton2Click();
            
            // Colors are only put on the preview panels here; they reach Properties.Settings when
            // btnDialogSave_Click runs.
            pnlBackColor.BackColor = originBackColor;
            pnlTitleForeColor.BackColor = originTitleColor;
            pnlInfoForeColor.BackColor = originInfoColor;

            #region 결제창
            // 현재 모니터의 작업 영역 (창이 이동 가능한 영역) 정보 가져오기
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;

            // Centers each dialog in the primary screen's working area, e.g. 1920x1040 area and a
            // 400x300 dialog gives (1920-400)/2 = 760 and (1040-300)/2 = 370; integer division
            // drops any half pixel.
            using (DummyPaymentDlg paymentForm = new DummyPaymentDlg())
            {
                // 창의 위치 설정 (중앙에 위치)
                int screenCenterX = (workingArea.Width - paymentForm.Width) / 2;
                int screenCenterY = (workingArea.Height - paymentForm.Height) / 2;

                string positionX = Convert.ToString(screenCenterX);
                string positionY = Convert.ToString(screenCenterY);

                // These defaults go into SelmelorConfig and Settings in memory only; this handler
                // calls neither ini.SelmelorConfigSave nor Settings.Save.
                SelmelorConfig.Instance.DaemonPos_x = positionX;
                SelmelorConfig.Instance.DaemonPos_y = positionY;
            }
            #endregion

            #region 비밀번호 키패드
            using (DummyPinpad pinPad = new DummyPinpad())
            {
                // 창의 위치 설정 (중앙에 위치)
                int screenCenterX = (workingArea.Width - pinPad.Width) / 2;
                int screenCenterY = (workingArea.Height - pinPad.Height) / 2;
                
                // The PIN pad and sign pad positions are kept as integers in Properties.Settings,
                // unlike the payment dialog, whose position is stored as strings in
                // SelmelorConfig.
                Properties.Settings.Default.PIN_X = screenCenterX;
                Properties.Settings.Default.PIN_Y = screenCenterY;
            }
            #endregion

            #region 서명패드
            using (DummySignpad signPad = new DummySignpad())
            {
                // 창의 위치 설정 (중앙에 위치)
                int screenCenterX = (workingArea.Width - signPad.Width) / 2;
                int screenCenterY = (workingArea.Height - signPad.Height) / 2;

                Properties.Settings.Default.Sign_X = screenCenterX;
                Properties.Settings.Default.Sign_Y = screenCenterY;
            }
            #endregion

        }

        private void cmbPaymentDlgSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedSize = cmbPaymentDlgSize.SelectedItem;
        }

        #endregion

        #region Payment Dialog Save
        /// <summary>
        /// The hide toggle only sets the flag; btnDialogSave_Click turns it into the off-screen
        /// position.
        /// </summary>
        private void btnToggleDlgHide_Button1MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnPaymentDlgHide 결제 창 숨기기 사용 버튼 클릭");
            _isDlgHide = true;
        }

        private void btnToggleDlgHide_Button2MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnPaymentDlgHide 결제 창 숨기기 미사용 버튼 클릭");
            _isDlgHide = false;
        }

        private void btnDialogSave_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnDialogSave 결제 창 설정 저장 버튼 클릭");

            // The card UI flag is copied into config on save, regardless of whether the toggle
            // changed this session.
            if (_isCardUIUse == true)
            {
                SelmelorConfig.Instance.DaemonCardUi = AppDefine.USE;  
            }
            else
            {
                SelmelorConfig.Instance.DaemonCardUi = AppDefine.NONE_USE;
            }

            #region 결제창
            if (_isDlgHide == true)
            {
                // Hiding is done by storing the off-screen coordinates (-5000, 5000) as the
                // payment dialog position; ConfigWelleRex_Load later recognizes "-5000" to restore
                // the hide toggle.
                SelmelorConfig.Instance.DaemonPos_x = "-5000";
                SelmelorConfig.Instance.DaemonPos_y = "5000";
            }
            else
            {
                // 현재 모니터의 작업 영역 (창이 이동 가능한 영역) 정보 가져오기
                using (DummyPaymentDlg paymentForm = new DummyPaymentDlg())
                {
                    // When not hidden, the stored position is recomputed as the centered position
                    // for the working area, replacing any earlier stored x and y.
                    Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;

                    // 창의 위치 설정 (중앙에 위치)
                    int screenCenterX = (workingArea.Width - paymentForm.Width) / 2;
                    int screenCenterY = (workingArea.Height - paymentForm.Height) / 2;

                    string positionX = Convert.ToString(screenCenterX);
                    string positionY = Convert.ToString(screenCenterY);

                    SelmelorConfig.Instance.DaemonPos_x = positionX;
                    SelmelorConfig.Instance.DaemonPos_y = positionY;
                }
            }

            // The panel BackColor values are stored as the payment dialog's background, title and
            // info text colors.
            Properties.Settings.Default.Payment_Form_BackColor = pnlBackColor.BackColor;
            Properties.Settings.Default.Payment_Form_TitleForeColor = pnlTitleForeColor.BackColor;
            Properties.Settings.Default.Payment_Form_InfoForeColor = pnlInfoForeColor.BackColor;
            SelmelorConfig.Instance.DaemonFontRate = selectedSize;

            // The ini save comes first, then Settings.Save, so both stores are written before the
            // confirmation shows and the dialog is reopened.
            ini.SelmelorConfigSave();
            #endregion

            #region 상단에 설정 확인용 다이얼로그 & 설정 저장
            Properties.Settings.Default.Save();

            KSProgressBar.GetInstance().ShowSaveDlg();
            #endregion

            #region 바로 결제창에 띄우기

            // The current payment dialog is closed so that the following GetInstance call and
            // preview use the new settings.
            var oldDlg = PaymentDlg.GetInstance();
            if(oldDlg != null && !oldDlg.IsDisposed)
            {
                // UI 스레드 검사 (폼 컨트롤의 핸들이 생성되었는지 확인)
                if (oldDlg.InvokeRequired)
                {
                    // BeginInvoke queues the close on the dialog's UI thread when the caller is on
                    // another thread, and returns without waiting for it.
                    oldDlg.BeginInvoke((Action)(() =>
                    {
                        oldDlg.Close();
                    }));
                }
                else
                {
                    oldDlg.Close();
                }
            }

            // GetInstance is called again after the close, so the preview runs on whatever
            // instance it returns now.
            var newDlg = PaymentDlg.GetInstance();

            // UI 스레드 검사 (폼 컨트롤의 핸들이 생성되었는지 확인)
            if (newDlg.InvokeRequired)
            {
                newDlg.BeginInvoke((Action)(() =>
                {
                    newDlg.Transactioning(1400);
                }));
            }
            else
            {
                newDlg.Transactioning(1400);
            }
            #endregion
        }
        #endregion

        #region CashIC Save
        private void btnToggleNoPIN_Button1MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnToggleNoPIN 5만원 이하 NOPIN 미사용 버튼 클릭");
            // In this toggle the first button means "not used" and the second means "used", the
            // reverse of the other toggles on this form.
            _isNoPIN = false;
        }

        private void btnToggleNoPIN_Button2MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnToggleNoPIN 5만원 이하 NOPIN 사용 버튼 클릭");
            _isNoPIN = true;
        }

        private void btnCashICSave_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnCashICSave 현금IC 설정 저장 버튼 클릭");

            if (_isNoPIN == true)
            {
                SelmelorConfig.Instance.SignpadCashicNoPin = AppDefine.USE;
            }
            else
            {
                SelmelorConfig.Instance.SignpadCashicNoPin = AppDefine.NONE_USE;
            }

            // Each radio choice sets three config values together: rdoNoneUse turns all three off,
            // rdoAutoCheck sets CheckSel off with IcFirst and IC on, rdoSelectAll sets CheckSel
            // and IC on with IcFirst off, and rdoSelectCheck turns all three on; with no radio
            // checked, the previous values stay.
            if (rdoNoneUse.Checked == true)
            {
                SelmelorConfig.Instance.CreditCashCheckSel = AppDefine.NONE_USE;        // 항상 IC팝업 체크창 자동 확인 기능 사용 여부
                SelmelorConfig.Instance.CreditCashIcFirst = AppDefine.NONE_USE;        // 현금영수증 발급 미사용
                SelmelorConfig.Instance.CreditCashIC = AppDefine.NONE_USE;           // 현금IC 기능 미사용
            }
            else if (rdoAutoCheck.Checked == true)
            {
                SelmelorConfig.Instance.CreditCashCheckSel = AppDefine.NONE_USE;        // 항상 IC팝업 체크창 자동 확인 기능 사용 여부                
                SelmelorConfig.Instance.CreditCashIcFirst = AppDefine.USE;             // 현금영수증 발급 사용
                SelmelorConfig.Instance.CreditCashIC = AppDefine.USE;                  // 현금IC 기능 사용
            }
            else if (rdoSelectAll.Checked == true)
            {
                SelmelorConfig.Instance.CreditCashCheckSel = AppDefine.USE;            // 항상 IC팝업 체크창 자동 확인 기능 사용 여부                
                SelmelorConfig.Instance.CreditCashIcFirst = AppDefine.NONE_USE;        // 현금영수증 발급 사용 X
                SelmelorConfig.Instance.CreditCashIC = AppDefine.USE;                  // 현금IC 기능 사용
            }
            else if (rdoSelectCheck.Checked == true)
            {
                SelmelorConfig.Instance.CreditCashCheckSel = AppDefine.USE;            // 항상 IC팝업 체크창 자동 확인 기능 사용 여부                                
                SelmelorConfig.Instance.CreditCashIcFirst = AppDefine.USE;             // 현금영수증 발급 사용
                SelmelorConfig.Instance.CreditCashIC = AppDefine.USE;                  // 현금IC 기능 사용
            }

            
            // The business number is checked only when IcFirst ended up on; it is accepted if it
            // is exactly 10 characters or blank after trimming, e.g. "1234567890" passes and
            // "123-45-67890" (12 characters) is rejected.
            if (SelmelorConfig.Instance.CreditCashIcFirst == AppDefine.USE)
            {
                //사업자번호 입력한 경우  
                if (txtBizNum.Text.Length == 10 || txtBizNum.Text.Trim() == "")
                {
                    SelmelorConfig.Instance.CreditBiznum = txtBizNum.Text;
                }
                else
                {
                    // On rejection a modal error is shown and the method returns before the ini
                    // save, although the SelmelorConfig fields above have already been changed in
                    // memory.
                    using (notification = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "저장 오류!!\n정보 확인 요망!!"))
                    {
                        notification.ShowDialog();
                    }
                    return;
                }
            }

            ini.SelmelorConfigSave();

            KSProgressBar.GetInstance().ShowSaveDlg();
        }
        #endregion

        #region Update Save
        private void btnToggleAutoUpdate_Button1MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnToggleAutoUpdate 자동업데이트 사용 버튼 클릭");
            
            _isAutoUpdate = true;
        }

        private void btnToggleAutoUpdate_Button2MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnToggleAutoUpdate 자동업데이트 미사용 버튼 클릭");

            _isAutoUpdate = false;
        }

        private void btnUpdateSave_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnTogglePopUp 자동업데이트 저장 버튼 클릭");

            // Only the in-memory flag from the toggle is stored; the toggle clicks themselves
            // never touch config.
            if (_isAutoUpdate == true)
            {
                SelmelorConfig.Instance.DaemonAutoUpdate = AppDefine.USE;
            }
            else
            {
                SelmelorConfig.Instance.DaemonAutoUpdate = AppDefine.NONE_USE;
            }
            ini.SelmelorConfigSave();

            KSProgressBar.GetInstance().ShowSaveDlg();
        }
        #endregion

        #region WatchDog Save
        private void btnToggleWatchDog_Button1MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnToggleWatchDog 워치독 사용 버튼 클릭");
            _isWatchdogUse = true;
            // WatchDogUI refreshes the watchdog section after the flag changes.
            WatchDogUI();
        }

        private void btnToggleWatchDog_Button2MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnToggleWatchDog 워치독 미사용 버튼 클릭");
            _isWatchdogUse = false;

            // The process is stopped only if it is running; the interval is cleared in config and
            // in the combo box only when the close succeeds, followed by a three-second notice.
            if (watchdogHelper.IsWatchdogAlive())
            {
                if (watchdogHelper.WatchdogClose())
                {
                    SelmelorConfig.Instance.DaemonWatchdogTime = "";
                    cboWatchDog.SelectedItem = SelmelorConfig.Instance.DaemonWatchdogTime;
                    KSProgressBar.GetInstance().ShowSaveDlg(Properties.Resources.check, "워치독이 종료되었습니다", 3000);
                }
            }
            WatchDogUI();
        }
        
        private void cboWatchDog_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first selection event after construction is skipped once and clears the flag, so
            // later changes go on to the process check.
            if(_isInitialized)
            {
                _isInitialized = false;
                return;
            }

            // An empty selection, such as the one set after the watchdog is stopped, leaves the
            // process untouched.
            if(cboWatchDog.SelectedItem == "")
            {
                return;
            }

            try
            {
                // 프로세스 실행여부 확인 후 종료 처리
                if (!watchdogHelper.IsWatchdogAlive())
                {
                    if (watchdogHelper.WatchdogStart()) { }
                }
                else
                {
                    watchdogHelper.WatchdogClose();
                }
            }
            catch (Exception ex)
            {
                // Start or stop failures show a two-second error notice and are logged instead of
                // being passed on to the caller.
                KSProgressBar.GetInstance().ShowSaveDlg(Properties.Resources.img_Cancel, "오류발생", 2000);
                UtilApp.selmelorLog(LogTag.ERROR1, "워치독 시작 중 오류발생 ::  " + ex.Message);
            }
        }

        private void btnWatchDogSave_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnWatchDogSave 워치독 설정 저장 버튼 클릭");

            if (_isWatchdogUse == true)
            {
                SelmelorConfig.Instance.DaemonWatchdog = AppDefine.USE;
                
                // Enabling the watchdog with no interval chosen selects watchDogList[1], which is
                // "10" after the load loop.
                if (cboWatchDog.SelectedItem == "")
                {
                    cboWatchDog.SelectedItem = watchDogList[1];
                }
            }
            else
            {
                SelmelorConfig.Instance.DaemonWatchdog = AppDefine.NONE_USE;
            }

            // cboWatchDog
            SelmelorConfig.Instance.DaemonWatchdogTime = cboWatchDog.SelectedItem;
            ini.SelmelorConfigSave();

            KSProgressBar.GetInstance().ShowSaveDlg();
        }
        #endregion

        #region LogServerSave
        private void btnToggleLogServer_Button1MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnToggleLogServer 로그서버 저장 사용 버튼 클릭");
            _isLogServerUse = true;
        }

        private void btnToggleLogServer_Button2MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnToggleLogServer 로그서버 저장 미사용 버튼 클릭");

            // Turning the log server off asks for confirmation; only OK clears the flag.
            using (AlarmDlg notification = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Dual, "로그 서버 저장 기능을\r\n비활성화 하시겠습니까?"))
            {
                if (notification.ShowDialog() == DialogResult.OK)
                {
                    _isLogServerUse = false;
                }
                else
                {
                    // On cancel the toggle is driven back to its first button so the control shows
                    // the enabled state again, and the flag keeps its earlier value.
                    btnToggleLogServer.PerformButton1Click();
                }
            }
        }

        private void btnLogServerSave_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnLogServerSave 로그서버 사용 설정 저장 버튼 클릭");

            if (_isLogServerUse == true)
            {
                SelmelorConfig.Instance.LogServer = AppDefine.USE;
            }
            else
            {
                SelmelorConfig.Instance.LogServer = AppDefine.NONE_USE;
            }
            
            ini.SelmelorConfigSave();

            KSProgressBar.GetInstance().ShowSaveDlg();
        }
        #endregion

        #region ServiceStartSave

        private void btnToggleServiceStart_Button1MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnToggleServiceStart 부팅 시 서비스 자동 시작 사용 버튼 클릭");
            _isServiceStart = true;
        }

        private void btnToggleServiceStart_Button2MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnToggleServiceStart 부팅 시 서비스 자동 시작 미사용 버튼 클릭");
            _isServiceStart = false;
        }

        private void btnServiceStartSave_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : btnServiceStartSave 서비스 시작 설정 저장 버튼 클릭");

            if (_isServiceStart == true)
            {
                SelmelorConfig.Instance.DaemonServiceStart = AppDefine.USE;
            }
            else
            {
                SelmelorConfig.Instance.DaemonServiceStart = AppDefine.NONE_USE;
            }

            ini.SelmelorConfigSave();

            KSProgressBar.GetInstance().ShowSaveDlg();
        }
        #endregion

        #endregion
        #region Method

        private void ConfigWelleRex_MouseWheel(object sender, MouseEventArgs e)
        {

            // Only controls placed directly on the form are checked; combo boxes nested inside
            // panels are not visited.
            foreach (Control control in this.Controls)
            {
                if(control is WelleRexComboBox comboBox)
                {
                    if (comboBox.IsDropDownOpen)
                    {
                        comboBox.CloseDropDown();
                    }
                }
            }
        }

        private DateTime lastScrollTime = DateTime.MinValue;

        private void ConfigWelleRex_Resize(object sender, EventArgs e)
        {
            // Minimizing makes the window fully transparent by setting Opacity to 0.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Opacity = 0;
            }
        }

        private void ConfigWelleRex_Shown(object sender, EventArgs e)
        {
            // Resets the scroll position to the top once the form is first displayed.
            this.AutoScrollPosition = new Point(0, 0);
        }

        private void LoadImages()
        {
            imgSave = Properties.Resources.img_Save;
            imgSearch = Properties.Resources.img_False_Search;
            imgOptionLock = Properties.Resources.img_Option_Lock;
            imgOptionUnLock = Properties.Resources.img_Option_Unlock;
            imgCheck = Properties.Resources.check;
            imgReset = Properties.Resources.img_Reset;
            imgResetGray = Properties.Resources.img_False_Reset;

            // Each resized bitmap is a new Bitmap scaled from the resource image to the given
            // size.
            resizedImgSave = new Bitmap(imgSave, new Size(14, 14));
            resizedImgOptionLock = new Bitmap(imgOptionLock, new Size(30, 35));
            resizedImgSearch = new Bitmap(imgSearch, new Size(13, 13));
            resizedImgOptionUnLock = new Bitmap(imgOptionUnLock, new Size(30, 35));
            resizedImgReset = new Bitmap(imgReset, new Size(16, 16));
            resizedImgResetGray = new Bitmap(imgResetGray, new Size(13, 13));

            // A single scaled bitmap instance is shared by all seven save buttons.
            btnDialogSave.Image = btnCashICSave.Image = btnInterFaceSave.Image =
                btnWatchDogSave.Image = btnLogServerSave.Image = btnUpdateSave.Image = btnServiceStartSave.Image = resizedImgSave;

            btnPreview.Image = resizedImgSearch;
            // originImage keeps a reference to the resized lock image that the lock button shows
            // at start.
            btnLock.Image = originImage = resizedImgOptionLock;
            btnOriginSetting.Image = resizedImgResetGray;
        }

        #endregion
    }
}
