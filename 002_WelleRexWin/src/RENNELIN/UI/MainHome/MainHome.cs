/*
 * Main window of the agent: it wires tray, port-combo and transaction events at construction,
 * hides itself on Load and becomes visible only after the startup checks in Shown have run. Shown
 * checks for updates, verifies and may firmware-update the registered card readers, refreshes the
 * card BIN list and watchdog, migrates an older INI file, then auto-starts the service when a
 * device port is configured. At run time, POS requests arrive through KsService_OnPOSDataReceived,
 * which parses them into the shared TelegramChecker and starts approval. OnTransactionEnd
 * serializes the response to bytes or JSON and returns it over the socket or HTTP server. The
 * IsPreveTrading flag on the TransactionViewModel singleton links the two halves: it is set when a
 * request starts and cleared when the response is sent.
 */
using WelleRex.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace WelleRex
{
    public partial class MainHome : Form
    {
        #region Member Variables
        private ContextMenuStrip trayMenu;

        private bool isServiceConnect = false;
        private bool isWindowMoving = false;
        /// <summary>
        /// Set in MainHome_Shown to whether both the older SELMELOR INI file and the current INI
        /// file existed when the migration check ran.
        /// </summary>
        private bool isIniTransConfirm = false;

        /// <summary>
        /// Socket channel used by OnTransactionEnd when the telegram's comm type is Socket; the
        /// HTTP channel below is used for Http, and a null channel is only logged.
        /// </summary>
        private KsService _ksService;
        private KsWebServer _ksWebserver;
        private AlarmDlg alarmDlg;
        private EncCatManager _adslCatManager;

        private string[] ports;

        private MainPayment mainPayment;
        private ConfigBar configBar;
        private ShadowBackground shadowBackground;
        private MainCategoryBarUI categoryBarUI;

        public Timer slideTimer = new Timer();
        private int MINIMIZE_TIMEOUT = 3;
        private bool isBtnServiceClick = false;
        /// <summary>
        /// Bound to AppDefine.IniFilePath when the form is created; MainHome_Load writes the loaded
        /// configuration back through it.
        /// </summary>
        private IniFile Ini = new IniFile(AppDefine.IniFilePath);

        /// <summary>
        /// Binary semaphore (initial and maximum count 1), so only one POS request is parsed and
        /// dispatched at a time.
        /// </summary>
        private readonly System.Threading.SemaphoreSlim _tradingLock = new System.Threading.SemaphoreSlim(1, 1);
        #endregion

        #region Controls
        private IContainer components;
        private Panel pnlMenuStrip;
        private Label lblLine;
        private C1.Win.C1Input.C1Button btnClose;
        private C1.Win.C1Input.C1Button btnMinimized;
        private C1.Win.C1Input.C1Button btnHelp;
        private Label label4;
        private Label label5;
        private C1.Win.C1Input.C1PictureBox pboLogo;
        private Label label7;
        private C1.Win.C1Input.C1PictureBox pboServiceStatus;
        private C1.Win.C1Input.C1Label lblDeviceStatus;
        private C1.Win.C1Input.C1Label lblServiceStatus;
        private NORVERIXButton btnServiceControl;
        private Label label1;
        private Panel pnlFlowText;
        private C1.Win.C1Input.C1Label lblFlowText;
        private Timer flowTimer;
        private NORVERIXButton btnDeviceControl;
        public NotifyIcon icnWelleRex;
        private Panel pnlOption;
        private NORVERIXButton btnStateWindow;
        private Label lblSeperateLine3;
        private NORVERIXButton btnSignPadConnect;
        private Label lblSeperateLine2;
        private NORVERIXButton btnReaderConnect;
        private NORVERIXButton btnCATConnect;
        private Label lblSeperateLine;
        private NORVERIXButton btnResetCAT;
        private NORVERIXButton btnResetSign;
        private NORVERIXButton btnResetReader;
        private C1.Win.C1Input.C1Label lblSignPad;
        private WelleRexComboBox cmbCATBaudRate;
        private C1.Win.C1Input.C1Label lblCAT;
        private C1.Win.C1Input.C1Label lblReader;
        private C1.Win.C1Input.C1Label lblCATBaudRate;
        private WelleRexComboBox cmbSignPadPort;
        private C1.Win.C1Input.C1Label lblCATPort;
        private C1.Win.C1Input.C1Label lblReaderPort;
        private WelleRexComboBox cmbReaderPort;
        private WelleRexComboBox cmbCATPort;
        private C1.Win.C1Input.C1Label lblSignPadBaudRate;
        private C1.Win.C1Input.C1Label lblReaderBaudRate;
        private WelleRexComboBox cmbReaderBaudRate;
        private WelleRexComboBox cmbSignPadBaudRate;
        private C1.Win.C1Input.C1Label lblSignPadPort;
        private Label lblBckSeperate;
        private C1.Win.C1Input.C1Label lblArrow;
        private Panel pnlConnectState;
        private RoundLabel deviceOutLine;
        private RoundLabel signPadOutLine;
        private RoundLabel approveOutLine;
        private RoundLabel lblPaymentDevice;
        private RoundLabel lblSignPadDevice;
        private RoundLabel lblApproveEnv;
        private WelleRexLabel lblDevStatus;
        private WelleRexLabel lblDevStatus1;
        private WelleRexLabel lblDevStatus1_Sub1;
        private WelleRexLabel lblDevStatus1_Sub2;
        private WelleRexLabel lblDevStatus2_1;
        private WelleRexLabel lblDevStatus2_1_Sub1;
        private WelleRexLabel lblDevStatus2_1_Sub2;
        private WelleRexLabel lblDevStatus2_2;
        private WelleRexLabel lblDevStatus2_2_Sub1;
        private WelleRexLabel lblDevStatus2_2_Sub2;
        private WelleRexLabel lblDevStatus3_1;
        private WelleRexLabel lblDevStatus3_1_Sub1;
        private WelleRexLabel lblDevStatus3_1_Sub2;
        private WelleRexLabel lblDevStatus3_2;
        private WelleRexLabel lblDevStatus3_2_Sub1;
        private WelleRexLabel lblDevStatus3_2_Sub2;
        private WelleRexLabel lblDevStatus3_3;
        private WelleRexLabel lblDevStatus3_3_Sub1;
        private WelleRexLabel lblDevStatus3_3_Sub2;
        private C1.Win.C1Input.C1Label lblServerStatus;
        private C1.Win.C1Input.C1Label lblSignStatus;
        private Panel pnlMainHome;
        private Panel pnlInfoText;
        private Panel pnlMenuBar;
        private C1.Win.C1Input.C1Label lblConnect_Info2;
        private C1.Win.C1Input.C1Label lblConnect_Info1;
        private C1.Win.C1Input.C1Label lblAgentID;
        private C1.Win.C1Input.C1Label lblSELMELORVersion;
        private HomeButton btnMainHome;
        private C1.Win.C1Input.C1Button btnMainOption;
        private C1.Win.C1Input.C1Button btnMainPay;
        private Label lblInfo_Seperate;
        #endregion

        #region Properties
        /// <summary>
        /// Helper that owns image loading and the service and display state of this form; created
        /// in the constructor right after InitializeComponent.
        /// </summary>
        public MainHomeUI UIHelper;
        public Timer SlideTimer { get => slideTimer; }
        public NotifyIcon IconWelleRex { get => icnWelleRex; }
        public bool IsServiceConnected { get => isServiceConnect; }
        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent must run first, because the UI helpers, the combo-box handlers and
        /// the tray icon all use controls it creates.
        /// </summary>
        public MainHome()
        {
            InitializeComponent();

            UIHelper = new MainHomeUI(this);
            categoryBarUI = new MainCategoryBarUI(this);

            // Static subscription: every transaction the view model finishes comes back here, so
            // the response is sent to the POS from this form.
            TransactionViewModel.OnTransactionEnd += OnTransactionEnd;

            Shown += new EventHandler(MainHome_Shown);

            cmbReaderPort.MouseClicked += new EventHandler(CmbReaderPort_OnClicked);
            cmbSignPadPort.MouseClicked += new EventHandler(CmbSignpadPort_OnClicked);
            cmbCATPort.MouseClicked += new EventHandler(CmbCatPort_OnClicked);

            // Tray menu with open and exit items, attached to the notify icon so the app stays
            // reachable after btnMinimized_Click sends it to the tray.
            trayMenu = new ContextMenuStrip();
            trayMenu.Items.Add("열기", null, this.OnOpenClicked);
            trayMenu.Items.Add("종료", null, this.OnExitClicked);
            IconWelleRex.ContextMenuStrip = trayMenu;
            IconWelleRex.Visible = true;

            // Reader registration events from ConfigDevices are handled by Main_OnReaderRegist on
            // this form.
            ConfigDevices.OnReaderRegist += Main_OnReaderRegist;
        }
        #endregion
        #region Event
        /// <summary>
        /// MainHome Load시 실행
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainHome_Load(object sender, EventArgs e)
        {
            // Fully transparent until MainHome_Shown finishes the update, reader and watchdog
            // checks and sets Opacity again.
            this.Opacity = 0;

            UtilApp.selmelorLog(LogTag.BOOT, "부팅시 운영정보 출력");
            // The trade counter is reset to "1" on every boot; the request handler writes this
            // value to the START log.
            SelmelorConfig.Instance.DaemonTradeCnt = "1";

            categoryBarUI.LoadImages();
            categoryBarUI.SetBottomInfo();
            categoryBarUI.InitializeConnectImage();

            // Calls the home button handler directly, so the form opens on the home panel as if
            // the user had clicked it.
            btnMainHome_Click(sender, e);

            UIHelper.LoadImages();

            this.SetSerialSettings();
            UIHelper.LoadDefaultDisplay();
            UIHelper.SetFormDisplay();
            // The service is shown as stopped at load; MainHome_Shown may start it later.
            UIHelper.SetServiceState(false);
            // Saves the current configuration to the INI file at each load.
            this.Ini.SelmelorConfigSave();
            this.BringToFront();
        }

        /// <summary>
        /// Main Home 보여지고난 후
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void MainHome_Shown(object sender, EventArgs e)
        {
            // Signals the payment dialog with status code 1400 before any startup check runs.
            PaymentDlg.GetInstance().Transactioning(1400);

            UtilApp.selmelorLog(LogTag.DIALOG_SHOWN, "메인 홈");

            // 업데이트 요청
            var updateManager = new UpdateManager();
            // One watchdog helper serves both the stop before an update and the restart check near
            // the end of this method.
            var watchdogHelper = new WatchdogHelper();

            // Three async checks in sequence: an update exists, whether it is forced, and whether
            // it can be applied here. A forced update runs even when auto-update is turned off in
            // the configuration.
            if (await updateManager.CheckForUpdateAsync())
            {
                bool isUpdateForce = await updateManager.CheckForForceUpdateAsync();

                if (await updateManager.CheckForUpdateApplicableAsync())
                {
                    // 강제 업데이트 요건일 경우거나 업데이트 옵션일 경우
                    if (isUpdateForce || !AppDefine.IsNoneUse(SelmelorConfig.Instance.DaemonAutoUpdate))
                    {
                        // A running watchdog is stopped before the updater starts; the result is
                        // only logged and the update goes ahead either way.
                        if (watchdogHelper.IsWatchdogAlive())
                        {
                            if (watchdogHelper.WatchdogKill())
                            {
                                UtilApp.selmelorLog(LogTag.AGENT_MSG, "업데이트 전 - 워치독 프로그램 종료");
                            }
                            else
                            {
                                UtilApp.selmelorLog(LogTag.AGENT_MSG, "업데이트 전 - 워치독 프로그램 종료 실패");
                            }
                        }

                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "강제 업데이트 요건 확인 - 업데이트 로직 진행 중");
                        await updateManager.StarUpdaterAsync();


                    }
                    else
                    {
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "업데이트 미처리");
                    }
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "업데이트 미처리");
                }
            }

            // The reader checks run only when at least one reader port is set. With neither set,
            // only the "no registered reader" message is logged and startup goes on.
            if (string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort) == false || string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2) == false)
            {
                EncMSRManager emsr = null;
                EncMSRManager emsr2 = null;

                string comport = SelmelorConfig.Instance.ReaderPort;
                string baudrate = SelmelorConfig.Instance.ReaderBaudrate;
                string readerName = SelmelorConfig.Instance.ReaderVersion;

                string comport2 = SelmelorConfig.Instance.ReaderPort2;
                string baudrate2 = SelmelorConfig.Instance.ReaderBaudrate2;
                string readerName2 = SelmelorConfig.Instance.ReaderVersion2;
                string[] readerResult;

                if (string.IsNullOrEmpty(comport) == false || string.IsNullOrEmpty(comport2) == false)
                {
                    // The integrity check uses reader 1 when its port is set, otherwise reader 2.
                    // The baud rate is chosen the same way and passed through int.Parse, so a
                    // non-numeric setting throws. The check may leave an open manager in emsr and
                    // the reader's identity in readerResult.
                    bool checkIntegrity = TransCommon.IntegrityEmsr(
                        TransactionViewModel.GetInstance(), string.IsNullOrEmpty(comport) ? comport2 : comport, int.Parse(string.IsNullOrEmpty(comport) ? baudrate2 : baudrate), true, ref emsr, out string readerSn, out bool isSupported, out readerResult);

                    // An empty first result slot means the reader did not answer. The user is
                    // told, and the integrity and firmware steps are skipped for both readers.
                    if (readerResult[0] == null)
                    {
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "리더기가 등록되어있지만 연결에 실패하였습니다");

                        AlarmDlg connectDlg = this.alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "리더기 연결에 실패하였습니다.\n포트연결 상태를 다시 확인 바랍니다");
                        using (connectDlg)
                        {
                            this.alarmDlg.ShowDialog();
                        }
                    }
                    else
                    {
                        // 리더기 무결성 체크
                        Sub_Integrity sub_Integrity = new Sub_Integrity(this, Sub_Integrity.IntegrityType.READER, Sub_Integrity.CheckType.BOOT, readerResult);

                        // A failed integrity check exits the application once the user confirms
                        // the alarm with OK.
                        if (!checkIntegrity)
                        {
                            AlarmDlg dlg = this.alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "리더기 무결성 실패\n프로그램이 종료됩니다");
                            using (dlg)
                            {
                                // Only the OK result ends the program here.
                                if (this.alarmDlg.ShowDialog() == DialogResult.OK)
                                {
                                    Application.Exit();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            int newVersion = 0, newVersion2 = 0;
                            int f2NewVersion = 0, f2NewVersion2 = 0;

                            string f2Version = "";
                            UtilApp.selmelorLog(LogTag.AGENT_MSG, "리더기가 무결성 점검에 성공하였습니다.");

                            // Firmware updates run only when reader firmware use is enabled. Each
                            // configured reader is handled in turn: it is re-initialised to read
                            // its model, the model is compared with the registered one, the main
                            // firmware is downloaded and applied, then the F2 module firmware.
                            if (SelmelorConfig.Instance.ReaderFwuse == AppDefine.USE)
                            {
                                // Reader Firmware Download and Update
                                if (string.IsNullOrEmpty(comport) == false)
                                {
                                    // The manager left by the integrity check is released first,
                                    // because a new manager on the same port is opened below.
                                    if (emsr != null)
                                    {
                                        emsr.Dispose();
                                    }

                                    // Initialize is given the two-digit year and puts the
                                    // connected reader's model in readerResult[0]; the manager is
                                    // disposed at once so the port is free for StartDeviceUpdate.
                                    emsr = new EncMSRManager(comport, int.Parse(baudrate));
                                    emsr.Initialize(DateTime.Now.ToString("yy"), out readerResult);
                                    emsr.Dispose();

                                    // Updates are skipped when the payment terminal shares this
                                    // reader's port.
                                    if (string.IsNullOrEmpty(SelmelorConfig.Instance.CatPort) == false &&
                                        SelmelorConfig.Instance.CatPort == SelmelorConfig.Instance.ReaderPort)
                                    {
                                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "단말기와 리더기 포트가 동일하여 업데이트 로직을 건너뜁니다.");
                                    }
                                    else
                                    {
                                        // Firmware is fetched only when the connected model equals
                                        // the registered name. DownloadFirmwareAsync returns the
                                        // new version number, and a value of 0 or less means
                                        // nothing to install, so newVersion stays 0 on a model
                                        // mismatch.
                                        if (readerResult[0] == readerName)
                                        {
                                            newVersion = await DeviceUpdateHelper.DownloadFirmwareAsync(readerName, true);
                                        }
                                        else
                                        {
                                            UtilApp.selmelorLog(LogTag.AGENT_MSG, $"등록된 리더기1하고 연결된 리더기1의 모델이 다릅니다");
                                        }

                                        if (newVersion > 0)
                                        {
                                            StartDeviceUpdate(comport, int.Parse(baudrate), readerName, newVersion);
                                        }

                                        // For KSP_S8 and KSP_S8A readers, CheckKNFF2Load reads the
                                        // F2 module version. It is left-padded with '#' to 16
                                        // characters to form the firmware name, so "1234" becomes
                                        // twelve '#' followed by "1234"; a null version becomes
                                        // sixteen '#'.
                                        if (readerResult[0] == readerName && CheckKNFF2Load(readerName, comport, out f2Version))
                                        {
                                            f2NewVersion = await DeviceUpdateHelper.DownloadFirmwareAsync((f2Version ?? "").PadLeft(16, '#'), true);
                                        }

                                        if (f2NewVersion > 0)
                                        {
                                            StartDeviceUpdate(comport, int.Parse(baudrate), (f2Version ?? "").PadLeft(16, '#'), f2NewVersion);
                                        }
                                    }
                                }

                                if (string.IsNullOrEmpty(comport2) == false)
                                {
                                    // When only reader 2 is configured, the manager from the
                                    // integrity check (which used reader 2's port) is released
                                    // before the port is reopened here.
                                    if (string.IsNullOrEmpty(comport) && emsr != null)
                                    {
                                        emsr.Dispose();
                                    }

                                    // Reader 2 follows the same sequence as reader 1, using the *2
                                    // settings and newVersion2 and f2NewVersion2.
                                    emsr2 = new EncMSRManager(comport2, int.Parse(baudrate2));
                                    emsr2.Initialize(DateTime.Now.ToString("yy"), out readerResult);
                                    emsr2.Dispose();

                                    if (string.IsNullOrEmpty(SelmelorConfig.Instance.CatPort) == false &&
                                        SelmelorConfig.Instance.CatPort == SelmelorConfig.Instance.ReaderPort2)
                                    {
                                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "단말기와 리더기 포트가 동일하여 업데이트 로직을 건너뜁니다.");
                                    }
                                    else
                                    {
                                        // readerResult now holds reader 2's answer, because the
                                        // Initialize call above overwrote it.
                                        if (readerResult[0] == readerName2)
                                        {
                                            newVersion2 = await DeviceUpdateHelper.DownloadFirmwareAsync(readerName2, true);
                                        }
                                        else
                                        {
                                            UtilApp.selmelorLog(LogTag.AGENT_MSG, $"등록된 리더기2하고 연결된 리더기2의 모델이 다릅니다");
                                        }

                                        if (newVersion2 > 0)
                                        {
                                            StartDeviceUpdate(comport2, int.Parse(baudrate2), readerName2, newVersion2);
                                        }

                                        if (readerResult[0] == readerName2 && CheckKNFF2Load(readerName2, comport2, out f2Version))
                                        {
                                            f2NewVersion2 = await DeviceUpdateHelper.DownloadFirmwareAsync((f2Version ?? "").PadLeft(16, '#'), true);
                                        }

                                        if (f2NewVersion2 > 0)
                                        {
                                            StartDeviceUpdate(comport2, int.Parse(baudrate2), (f2Version ?? "").PadLeft(16, '#'), f2NewVersion2);
                                        }
                                    }
                                }
                            }

                            // Both versions also stay 0 when firmware updates are disabled, so
                            // this "latest version" message is logged in that case as well.
                            if (newVersion <= 0 && newVersion2 <= 0)
                            {
                                UtilApp.selmelorLog(LogTag.AGENT_MSG, $"{readerName} 리더기 최신버전을 사용중입니다");
                            }
                        }
                    }

                    // Releases whichever manager emsr still refers to before the method moves on.
                    emsr?.Dispose();
                }
            }
            else
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "등록된 리더기가 없어 서비스를 실행시킬 수 없습니다.");
            // Card BIN list refresh runs regardless of reader state; 0 means saved, and any other
            // value is logged as the error code.
            CardBinRequester cardBinRequester = new CardBinRequester();
            int cardBinResult = cardBinRequester.RequestAndSaveBinList();
            if (cardBinResult == 0)
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "체크카드 BIN 리스트 저장 완료");
            }
            else
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, $"체크카드 BIN 리스트 저장 중 오류발생. 오류코드: {cardBinResult}");
            }
            // The watchdog is started only when the setting is exactly "1" and no watchdog process
            // is already alive; this also restarts one stopped before an update.
            if (SelmelorConfig.Instance.DaemonWatchdog == "1")
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "워치독 사용 설정됨");

                if (!watchdogHelper.IsWatchdogAlive())
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "현재 워치독 프로세스 구동을 시작했습니다");
                    watchdogHelper.WatchdogStart();
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "이미 워치독 프로세스가 구동중입니다");
                }
            }
            else
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "워치독 미사용 설정됨");
            }

            // Makes the form visible again after the Load handler hid it with opacity 0.
            this.Opacity = 100;

            UtilApp.DeleteOldDataFiles();
            UtilApp.ClearOldLogs();
            // 이전 에이전트 설정(SELMELOR.ini) 이관: 두 INI 가 모두 있을 때 한 번 (가져온 파일은 .bak), 이후 디바이스 재검색
            if (isIniTransConfirm = System.IO.File.Exists(AppDefine.PathSelmelorIni) && System.IO.File.Exists(AppDefine.IniFilePath))
            {
                // Settings are carried over from the older INI file, that file is copied to ".bak"
                // (overwriting an earlier copy) and deleted, so the migration runs only once. The
                // base configuration is then reloaded so later steps use the carried-over values.
                SelmelorTransferProcess();
                System.IO.File.Copy(AppDefine.PathSelmelorIni, AppDefine.PathSelmelorIni + ".bak", true);
                System.IO.File.Delete(AppDefine.PathSelmelorIni);
                AppDefine.LoadAgentBaseConfig();
            }
            // Runs after the migration so device registration works on the carried-over settings.
            CheckDeviceRegistStart();

            // An empty service-start setting counts as enabled, just like any value IsNoneUse
            // rejects.
            if (!AppDefine.IsNoneUse(SelmelorConfig.Instance.DaemonServiceStart)
                || SelmelorConfig.Instance.DaemonServiceStart == "")
            {
                // Auto-start needs at least one device port: either reader, the CAT port or the
                // ADSL CAT port.
                if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort) || !string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2)
                    || !string.IsNullOrEmpty(SelmelorConfig.Instance.CatPort) || !string.IsNullOrEmpty(SelmelorConfig.Instance.CatUseAdslPort))
                {
                    // The flag is true only during this StartService call, so the start is handled
                    // as if the service button had been clicked.
                    this.isBtnServiceClick = true;
                    StartService();
                    this.isBtnServiceClick = false;
                }
            }

            // Notice text is fetched last, after the service start attempt.
            GetFlowTextNotice();
        }

        /// <summary>
        /// Returns true only for KSP_S8 and KSP_S8A readers and then puts the F2 module version in
        /// F2Version; for other models it returns false and F2Version is "". The return value does
        /// not depend on whether the reader answered, so F2Version may still be null with true
        /// returned.
        /// </summary>
        private bool CheckKNFF2Load(string readerVersion, string portName, out string F2Version)
        {
            DeviceCategoryEnum deviceCategory = DeviceCategory.GetDeviceCategory(readerVersion);
            string[] readerResult;
            bool checkF2Update = false;
            F2Version = "";
            if (deviceCategory == DeviceCategoryEnum.KSP_S8 ||
                deviceCategory == DeviceCategoryEnum.KSP_S8A)
            {
                // The default 38400 is always replaced below. Reader 1's baud rate is used when
                // the model string matches reader 1's registered model, otherwise reader 2's, so
                // two readers of the same model both get reader 1's rate.
                int baudrate = 38400;
                if (readerVersion == SelmelorConfig.Instance.ReaderVersion)
                {
                    baudrate = int.Parse(SelmelorConfig.Instance.ReaderBaudrate);
                }
                else
                {
                    baudrate = int.Parse(SelmelorConfig.Instance.ReaderBaudrate2);
                }

                // S8, S8A 동기화 함수 호출로 처리한다
                byte[] recv = new byte[0];
                int recvLen = 0;
                EncMSRManager emsr = new EncMSRManager(portName, baudrate);
                // The share-key exchange uses the current time as yyMMddHHmmss and an empty third
                // argument. Its output is not used here; it only runs before the F2 query on a
                // separate manager.
                emsr.GetShareKey(readerVersion, DateTime.Now.ToString("yyMMddHHmmss"), "", out recv, out recvLen);
                emsr.Dispose();

                EncMSRManager emsr2 = new EncMSRManager(portName, baudrate);
                // A fresh manager on the same port queries the F2 module; the first result slot
                // holds its version string.
                emsr2.InitializeWithS8ToF2(out readerResult);

                F2Version = readerResult[0];
                emsr2.Dispose();

                checkF2Update = true;
            }

            return checkF2Update;
        }
        /// <summary>
        /// 프로세스 완료에 따른 POS Send 호출
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="resTelegram"></param>
        private async void OnTransactionEnd(object sender, Telegram resTelegram)
        {
            // Clearing this flag lets KsService_OnPOSDataReceived accept the next POS request
            // normally.
            TransactionViewModel.GetInstance().IsPreveTrading = false;
            // With a null response nothing is sent to the POS; the transaction is only marked
            // incomplete.
            if (resTelegram == null)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "POS Sended Data : null");
                TransactionViewModel.GetInstance().IsCompleteTransact = false;
                return;
            }

            // 본문 안담길을 때를 대비해 통체 null 변경
            byte[] dataTCP = null;
            // Both payloads start as null, so a telegram that matches no serialization branch
            // below is sent as null.
            String dataHTTP = null;

            // The comm type is read before ClearTransactionData runs, and the send step after it
            // branches on this copy.
            TelegramCommType CommType = TelegramChecker.Instance.CommType;

            //POS로 보낼 송신데이터 Log 작성
            UtilApp.selmelorLog(LogTag.TRANSACTION, "POS Sended Data\n" + Util.ByteArrayToHexStringLog(resTelegram.GetData()));
            UtilApp.selmelorLog(LogTag.TRANSACTION, "POS Sended Data String Ver\n" + Util.ByteArrayToSubByteEucKr(resTelegram.GetData(), 0, resTelegram.GetData().Length));

            // Socket responses are raw telegram bytes for ByteArray requests, or the UTF-8 bytes
            // of the JSON text for JsonP requests.
            if (TelegramChecker.Instance.CommType == TelegramCommType.Socket)
            {
                if (TelegramChecker.Instance.DataType == TelegramDataType.ByteArray)
                {
                    // Sends a copy so later changes to the telegram buffer do not affect the bytes
                    // handed to the socket.
                    dataTCP = (byte[])resTelegram.GetData().Clone();
                }
                else if (TelegramChecker.Instance.DataType == TelegramDataType.JsonP)
                {
                    dataTCP = (byte[])Encoding.UTF8.GetBytes(((Telegram_Json_Res)resTelegram).GetJson((Telegram_Json_Res)resTelegram)).Clone();
                }
            }
            else if (TelegramChecker.Instance.CommType == TelegramCommType.Http)
            {
                // The first matching flag picks the response class used for the cast: stop
                // requests first, then QB/TC, CAT, CI, the CP, AP and CQ branches, then the
                // sub-distributions, and plain JSON last. An InvalidCastException from a wrong
                // class is caught below.
                try
                {
                    if (TelegramTempChecker.Instance.IsTransactionStop || TelegramChecker.Instance.IsTransactionStop)
                    {
                        dataHTTP = ((Telegram_Json_ST_Res)resTelegram).GetJson((Telegram_Json_ST_Res)resTelegram);
                    }
                    else if (TelegramChecker.Instance.IsQBTelegram || TelegramChecker.Instance.IsTcTelegram)
                    {
                        dataHTTP = ((Telegram_Json_QB_Res)resTelegram).GetJson((Telegram_Json_QB_Res)resTelegram);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.CAT)
                    {
                        dataHTTP = ((Telegram_Json_CT_Res)resTelegram).GetJson((Telegram_Json_CT_Res)resTelegram); //독립 BASE로 처리되므로 CAT만 SEND하는 경우 double SEND가 되지 않고 SENDJSON_CT로 처리됨
                    }
                    else if (TelegramChecker.Instance.IsCITelegram)
                    {
                        dataHTTP = ((Telegram_Json_CI_Res)resTelegram).GetJson((Telegram_Json_CI_Res)resTelegram);
                    }
                    else if (TelegramChecker.Instance.Branch == TelegramBranch.CP)
                    {
                        dataHTTP = ((Telegram_Json_CP_Res)resTelegram).GetJson((Telegram_Json_CP_Res)resTelegram);
                    }
                    else if (TelegramChecker.Instance.Branch == TelegramBranch.AP)
                    {
                        dataHTTP = ((Telegram_Json_AP_Res)resTelegram).GetJson((Telegram_Json_AP_Res)resTelegram);
                    }
                    else if (TelegramChecker.Instance.Branch == TelegramBranch.CQ)
                    {
                        dataHTTP = ((Telegram_Json_CQ_Res)resTelegram).GetJson((Telegram_Json_CQ_Res)resTelegram);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_BQ)
                    {
                        dataHTTP = ((Telegram_Json_BQ_Res)resTelegram).GetJson((Telegram_Json_BQ_Res)resTelegram);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_S2)
                    {
                        dataHTTP = ((Telegram_Json_S2_Res)resTelegram).GetJson((Telegram_Json_S2_Res)resTelegram);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_S3)
                    {
                        dataHTTP = ((Telegram_Json_S3_Res)resTelegram).GetJson((Telegram_Json_S3_Res)resTelegram);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_S4)
                    {
                        dataHTTP = ((Telegram_Json_S4_Res)resTelegram).GetJson((Telegram_Json_S4_Res)resTelegram);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_S7)
                    {
                        dataHTTP = ((Telegram_Json_S7_Res)resTelegram).GetJson((Telegram_Json_S7_Res)resTelegram);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_S8)
                    {
                        dataHTTP = ((Telegram_Json_S8_Res)resTelegram).GetJson((Telegram_Json_S8_Res)resTelegram);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_LT)
                    {
                        dataHTTP = ((Telegram_Json_LT_Res)resTelegram).GetJson((Telegram_Json_LT_Res)resTelegram);
                    }
                    else if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_BN)
                    {
                        dataHTTP = ((Telegram_Json_BN_Res)resTelegram).GetJson((Telegram_Json_BN_Res)resTelegram);
                    }
                    else if (TelegramTempChecker.Instance.IsTransactionStop)
                    {
                        dataHTTP = ((Telegram_Json_ST_Res)resTelegram).GetJson((Telegram_Json_ST_Res)resTelegram);
                    }
                    else
                    {
                        dataHTTP = ((Telegram_Json_Res)resTelegram).GetJson((Telegram_Json_Res)resTelegram);
                    }
                }
                catch (Exception ex)
                {
                    // On a failed cast, the transaction data is cleared and the web log reset and
                    // text log stopped, then the method returns without sending anything to the
                    // POS.
                    UtilApp.selmelorLog(LogTag.ERROR1, "형 변환 실패 : " + ex.Message);
                    ClearTransactionData();
                    try
                    {
                        // 웹로그 리셋
                        if (WebLogManager.Instance != null)
                        {
                            await WebLogManager.Instance.Reset();
                        }
                    }
                    catch
                    {
                        // ignored
                    }

                    LogText.Instance.Stop();
                    return;
                }
            }

//*POS 형변환 이슈로 데이터 받아냈을시 그제서야 리셋 처리*/
            if (!TelegramTempChecker.Instance.IsTransactionStop)
            {
                // During a stop request the data of the running transaction is kept, so the stop
                // reply does not wipe it.
                ClearTransactionData();
            }
            // Send errors are logged and not rethrown, so the web-log reset and log stop below
            // still run.
            try
            {
                if (CommType == TelegramCommType.Socket)
                {
                    if (this._ksService != null)
                    {
                        await this._ksService.Send(dataTCP);
                    }
                    else
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "_ksService is null");
                    }

                }
                else if (CommType == TelegramCommType.Http)
                {
                    if (this._ksWebserver != null)
                    {
                        this._ksWebserver.Send(dataHTTP);
                    }
                    else
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "_ksWebserver is null");
                    }
                }
            }
            catch
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "POS send Error Occurredd!!!!");
            }
            // Logged after every send attempt, including when the channel was null or the send
            // failed.
            UtilApp.selmelorLog(LogTag.TRANSACTION, "KsService_OnPOSData Send Complete");

            // Web log reset failures are ignored so LogText.Instance.Stop still runs at the end of
            // each transaction.
            try
            {
                // 웹로그 리셋
                if (WebLogManager.Instance != null)
                {
                    await WebLogManager.Instance.Reset();
                }
            }
            catch
            {
                // ignored
            }

            LogText.Instance.Stop();
        }

        /// <summary>
        /// POS Send Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="posReceivedData"></param>
        private async void KsService_OnPOSDataReceived(object sender, string posReceivedData)
        {
            // A normal-state window is sent to the tray before processing, so the payment dialogs
            // are not covered by the main form.
            if (this.WindowState == FormWindowState.Normal)
            {
                // 트레이로 화면을 내린다
                btnMinimized_Click(this, null);
            }

            // While a transaction is running, the new request is parsed into the separate
            // TelegramTempChecker so the main checker's state stays intact. A stop request starts
            // approval again; any other request is answered at once with an error telegram
            // carrying code 1003.
            if (TransactionViewModel.GetInstance().IsPreveTrading)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "이전거래 처리중..");

                TelegramTempChecker.Instance.InitTelegram(posReceivedData);
                TelegramTempChecker.Instance.SetTelegramDetail();

                if (!TelegramTempChecker.Instance.IsTransactionStop)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "이전거래 도입 : " + TelegramTempChecker.Instance.PosTg);
                    ErrorTelegram errTg = new ErrorTelegram(TelegramTempChecker.Instance.PosTg, 1003, TelegramTempChecker.Instance.CommType, TelegramTempChecker.Instance.Branch, TelegramTempChecker.Instance.DataType);
                    OnTransactionEnd(this, errTg.GetTelegram(), false);

                    UtilApp.selmelorLog(LogTag.TRANSACTION, "이전거래 알림 리턴 완료");
                }
                else
                {
                    TransacionStart();
                }

                return;
            }

            TransactionViewModel.GetInstance().IsPreveTrading = true;

            // The flag is set before waiting for the lock, so a request that arrives while this
            // one waits takes the branch above.
            await _tradingLock.WaitAsync();

            try
            {
                UtilApp.selmelorLog(LogTag.START, SelmelorConfig.Instance.DaemonTradeCnt);
                UtilApp.selmelorLog(LogTag.TRANSACTION, "::: POS ReceivedData :::\n " + Util.ByteArrayToHexStringLog(Telegram.KsEnc.GetBytes(posReceivedData)));
                UtilApp.selmelorLog(LogTag.TRANSACTION, "::: POS ReceivedData String Ver :::\n " + posReceivedData);

                // Parsing into the shared TelegramChecker sets the comm type, data type, branch
                // and distribution that OnTransactionEnd reads later to build the response.
                TelegramChecker.Instance.InitTelegram(posReceivedData);
                TelegramChecker.Instance.SetTelegramDetail();
                // Ignored requests also clear the branch. Both ignored and error requests show
                // status 1001 and return before approval starts; the finally block still releases
                // the lock.
                if (TelegramChecker.Instance.CheckResponse == TelegramCheckResponse.IGNORE)
                {
                    TelegramChecker.Instance.Branch = TelegramBranch.NONE;
                    PaymentDlg.GetInstance().Transactioning(1001);
                    return;
                }
                else if (TelegramChecker.Instance.CheckResponse == TelegramCheckResponse.ERROR)
                {
                    PaymentDlg.GetInstance().Transactioning(1001);
                    return;
                }
                else
                {
                    // Shows status 1373, then starts approval.
                    PaymentDlg.GetInstance().Transactioning(1373);
                    TransacionStart();
                }
            }
            finally
            {
                // TransacionStart is async void and is not awaited, so the lock is released once
                // approval has been started; overlap during approval is blocked by IsPreveTrading.
                _tradingLock.Release();
                UtilApp.selmelorLog(LogTag.TRANSACTION, "Transaction Finally Done");
            }
        }

        /// <summary>
        /// Starts the view model's approval flow; exceptions from InitApproval surface on the UI
        /// synchronization context rather than returning to the caller.
        /// </summary>
        private async void TransacionStart()
        {
            await TransactionViewModel.GetInstance().InitApproval();
        }
        #endregion
    }
}
