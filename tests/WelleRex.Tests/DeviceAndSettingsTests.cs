using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using StandIn = WelleRex.Tests.SerialDeviceTests.StandIn;

namespace WelleRex.Tests
{
    // 디바이스 검색, 펌웨어 업데이트, 설정 화면 저장, 멀티밴, SELMELOR.ini 이관.
    // 스탠드인 포트 /dev/ttyUSB90(리더기) 91(CAT) 92(사인패드). 화면은 메시지 루프가 도는 STA 스레드에서 다룬다.
    [Collection("WelleRex.ini")]
    public class DeviceAndSettingsTests : IClassFixture<LocalServers>
    {
        /// <summary>
        /// Instance members of any visibility, so Call and Field reach private click handlers and
        /// designer fields; static members are not found.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly LocalServers _srv;
        public DeviceAndSettingsTests(LocalServers srv) { _srv = srv; }

        // 화면 스레드(테스트 내내 하나, 화면 싱글턴이 그 스레드에 묶이므로)에서 body 실행;
        // 뜨는 AlarmDlg 는 확인(OK)으로 답하고, 끝나면 WelleRex.ini 와 설정을 되돌린다
        static Form _host;
        /// <summary>
        /// The first call builds the host form; up.WaitOne blocks until its Shown handler has
        /// stored _host, so the BeginInvoke below never sees a null host.
        /// </summary>
        static void OnUi(Func<Task> body)
        {
            if (_host == null)
            {
                var up = new ManualResetEvent(false);
                var t = new Thread(() =>
                {
                    var host = new Form();
                    var ok = new System.Windows.Forms.Timer { Interval = 300 };
                    // Ticks every 300 ms and answers each open AlarmDlg with OK, so an alarm
                    // raised by the code under test closes instead of stalling the loop; ToList
                    // copies OpenForms first because closing a dialog changes that collection.
                    ok.Tick += (s, e) => { foreach (var d in Application.OpenForms.OfType<AlarmDlg>().ToList()) d.DialogResult = DialogResult.OK; };
                    // _host is published only after Shown, when the window handle exists and
                    // BeginInvoke can post to it.
                    host.Shown += (s, e) => { ok.Start(); _host = host; up.Set(); };
                    Application.Run(host);
                }) { IsBackground = true };
                // WinForms needs a single-threaded apartment; IsBackground above lets the test
                // process exit while the loop still runs.
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
                up.WaitOne();
            }
            // A null snapshot means the file did not exist, so the finally block deletes whatever
            // the body created instead of writing it back.
            string ini = AppDefine.IniFilePath, saved = File.Exists(ini) ? File.ReadAllText(ini) : null;
            Exception err = null;
            var done = new ManualResetEvent(false);
            // The async lambda runs as an Action on the UI thread, so awaits inside body resume
            // there; done is set whether body completed or threw.
            _host.BeginInvoke(new Action(async () => { try { await body(); } catch (Exception ex) { err = ex; } done.Set(); }));
            Assert.True(done.WaitOne(120000), "UI thread hung");
            // Rethrows wrapped, keeping the original as the inner exception, so the test output
            // still shows where the body failed.
            try { if (err != null) throw new Exception(err.Message, err); }
            finally { if (saved == null) File.Delete(ini); else File.WriteAllText(ini, saved); AppDefine.LoadAgentBaseConfig(); }
        }

        /// <summary>
        /// Looks up by name alone; Invoke wraps anything the target throws in a
        /// TargetInvocationException.
        /// </summary>
        static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any).Invoke(o, args);
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        [Fact]
        public void DeviceSearchFindsTheStandInsUnderPortNamesThatOpen()
        {
            using (new StandIn("card_reader.py", "/dev/ttyUSB90", ""))
            using (new StandIn("cat_terminal.py", "/dev/ttyUSB91", ""))
            using (new StandIn("sign_pad.py", "/dev/ttyUSB92", ""))
            using (var auto = new DeviceAutoConfig())
            {
                OnUi(async () =>
                {   // 프로그램처럼 진행 창을 화면 스레드에서 먼저 띄운다
                    KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Loading, "디바이스 자동검색 중...");
                    await auto.SetDeviceAuto();
                    SerialHelper.Instance.ReleaseAll();   // 검색이 열어 둔 포트 (다음 테스트의 같은 이름 pty 용)
                });
                // Entry 1 of ConfigResult is skipped; the reader entry carries port plus version,
                // the CAT entry port plus version, the sign pad entry only its port.
                Assert.Equal("/dev/ttyUSB90 ######KSR-011100|/dev/ttyUSB91 V4/V1|/dev/ttyUSB92", string.Join("|", auto.ConfigResult.Where((r, i) => i != 1)));
                string[] info;   // 저장되는 포트 이름(공백 앞)으로 다시 열린다
                // Opening at 38400 after ReleaseAll freed the port proves the stored name is one
                // that opens again.
                using (var emsr = new EncMSRManager(auto.ConfigResult[0].Split(' ')[0], 38400))
                    Assert.True(emsr.Initialize("26", out info), emsr.ErrorMessage);
            }
        }

        [Fact]
        public void FirmwareUpdateThroughTheReaderSavesTheNewVersion()
        {
            using (new StandIn("card_reader.py", "/dev/ttyUSB90", ""))
            {
                string saved = null;
                OnUi(async () =>
                {
                    // The update is fetched from the fixture's FTP server; the reader port and
                    // current version are set so the dialog's Load selects this reader.
                    SelmelorConfig.Instance.DaemonFtpServer = _srv.Ftp;
                    SelmelorConfig.Instance.ReaderPort = "/dev/ttyUSB90";
                    SelmelorConfig.Instance.ReaderVersion = "######KSR-011100";
                    var dlg = new ConfigDevices(new Form());
                    dlg.Show();   // Load: 선택 포트 = ReaderPort
                    // StartDeviceUpdate is private and returns a Task, so it is invoked by
                    // reflection and awaited on the UI thread.
                    await (Task)Call(dlg, "StartDeviceUpdate", "######KSR-011100");
                    // Reads a fresh IniFile rather than the config singleton, so the check covers
                    // what was written to disk.
                    saved = new IniFile(AppDefine.IniFilePath).ReadValue("reader", "version", "");
                    dlg.Close();
                });
                Assert.Equal("######KSR-011101", saved);
                string[] info;   // 리더기도 새 펌웨어 버전을 알린다
                // Reopened after the dialog closed; info?[0] serves as the failure message when
                // Initialize left info null.
                using (var emsr = new EncMSRManager("/dev/ttyUSB90", 38400))
                    Assert.True(emsr.Initialize("26", out info) && info[0] == "######KSR-011101", info?[0]);
            }
        }

        [Fact]
        public void AppAndApprovalSettingsSavesAreWhatTheConfigHoldsAfterReload()
        {
            string port = null, web = null, ip = null, devMode = null;
            OnUi(() =>
            {
                var app = new ConfigWelleRex(new Form());
                Field<NorverixTextBox>(app, "txtPortNO").Text = "27416";
                Field<NorverixTextBox>(app, "txtWebPort").Text = "27499";
                // Handlers are invoked directly with a null sender, as a button click would after
                // the text boxes were filled.
                Call(app, "btnInterFaceSave_Click", null, EventArgs.Empty);
                var appr = new ConfigApproval(new Form());
                Field<NorverixTextBox>(appr, "txtIPAddress").Text = "127.0.0.9";
                Field<NorverixTextBox>(appr, "txtPortAddress").Text = "9964";
                Call(appr, "btnServerSave_Click", null, EventArgs.Empty);
                Field<NorverixTextBox>(appr, "txtIPAddress").Text = "127.0.0.999";   // 잘못된 IP: 경고 뒤 부가세 저장에 실려 가지 않는다
                Field<NorverixTextBox>(appr, "txtPortAddress").Text = "1";
                Call(appr, "btnServerSave_Click", null, EventArgs.Empty);
                Call(appr, "btnTaxSave_Click", null, EventArgs.Empty);
                // Blanking these in memory makes the reload the only way they can return, so stale
                // values cannot pass the assertion.
                SelmelorConfig.Instance.DaemonPort = SelmelorConfig.Instance.VanIP = "";
                AppDefine.LoadAgentBaseConfig();
                var c = SelmelorConfig.Instance;
                port = c.DaemonPort; web = c.DaemonWebPort; ip = c.VanIP + ":" + c.VanPort; devMode = c.DaemonDevMode;
                return Task.CompletedTask;
            });
            // DaemonDevMode is not edited here; its expected value is whatever the reload yields.
            Assert.Equal(new[] { "27416", "27499", "127.0.0.9:9964", "2" }, new[] { port, web, ip, devMode });
        }

        [Fact]
        public void MultiVanListRoundTripsThroughMultiVanSection()
        {
            string row = null;
            OnUi(() =>
            {
                var dlg = new MultiVanDialog(null);
                dlg.Show();
                Field<WelleRexComboBox>(dlg, "cboVanCodeList").SelectedItem = "KIC";
                Field<NorverixTextBox>(dlg, "txtVanRate").Text = "30";
                // Register adds the KIC row with rate 30 to the list; OK writes the list to the
                // multi_van section.
                Call(dlg, "btnInfoRegist_Click", null, EventArgs.Empty);
                Call(dlg, "btnOK_Click", null, EventArgs.Empty);
                var again = new MultiVanDialog(null);
                again.Show();
                // A fresh dialog loads the list from the ini; Single requires exactly one row to
                // have been saved.
                row = Field<Panel>(again, "pnlMultiVanInfo").Controls.OfType<NorverixTextBox>().Single().Text;
                again.Close();
                return Task.CompletedTask;
            });
            Assert.Matches(@"^\s*KIC\s+203\.233\.72\.21\s+7300\s+30\s+인터넷\s+사용\s+0$", row);
        }

        [Fact]
        public void HistoryWindowFromThePinDialogLeavesNoModalWindowBehindWhenClosed()
        {
            // Mono 는 모달 창을 XplatUIX11.ModalWindows 에 쌓고, 남은 창이 있으면 다른 창의 클릭을 버린다
            int before = -1, after = -1;
            OnUi(() =>
            {
                // Mono's internal stack of open modal windows, read by reflection so its depth can
                // be compared before and after.
                var modal = (System.Collections.Stack)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11")
                    .GetField("ModalWindows", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                SelmelorConfig.Instance.DaemonAgentID = "TEST0001";
                before = modal.Count;
                var pin = new PasswordDlg(_host);
                System.Windows.Forms.Timer check = new System.Windows.Forms.Timer { Interval = 300 }, close = new System.Windows.Forms.Timer { Interval = 300 };
                // Polls until the history window opens, then presses its close button once.
                close.Tick += (s, e) =>
                {
                    var history = Application.OpenForms.OfType<TransactionHistory>().FirstOrDefault();
                    if (history != null) { close.Stop(); Call(history, "btnClose_Click", history, EventArgs.Empty); }
                };
                // Timers tick inside ShowDialog's nested loop, so this fires after the PIN dialog
                // is up, enters the PIN, confirms it and starts polling for the history window.
                check.Tick += (s, e) => { check.Stop(); close.Start(); Field<Control>(pin, "txtNum").Text = "0001"; Call(pin, "btnCheck_Click", pin, EventArgs.Empty); };
                check.Start();
                // Blocks in a nested modal loop until the PIN dialog closes; the stack depth is
                // then read again.
                pin.ShowDialog();
                after = modal.Count;
                return Task.CompletedTask;
            });
            Assert.Equal(before, after);
        }

        [Fact]
        public void MigrationCopiesSelmelorIniKeysAsItsCodeSays()
        {
            string selmelor = AppDefine.PathSelmelorIni, text = null;
            OnUi(() =>
            {
                // The current ini has its own daemon and cat values; the legacy file differs in
                // each key and adds a KIS section.
                File.WriteAllText(AppDefine.IniFilePath, "[daemon]\nport=27415\nversion=2.0.1\n[cat]\nport=/dev/ttyUSB91\nbaudrate=38400\n");
                File.WriteAllText(selmelor, "[daemon]\nport=30000\nversion=1.0\n[cat]\nport=COM9\nbaudrate=9600\n" +
                    "[KIS]\nip=10.0.0.1\nport=60109\noption=0\nrate=50\nusefg=1\ncount=0\n");
                // Creates MainHome without running its constructor, so no screen is built and only
                // the migration method runs.
                var home = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainHome));
                Call(home, "SelmelorTransferProcess");
                text = File.ReadAllText(AppDefine.IniFilePath);
                File.Delete(selmelor);
                return Task.CompletedTask;
            });
            // Contains checks the whole file text, so this confirms the values exist but not the
            // section each one sits in.
            foreach (string line in new[] { "port=30000", "version=2.0.1", "port=/dev/ttyUSB91", "baudrate=9600", "[multi_van]", "idxcnt=1", "code=KIS", "rate=50" })
                Assert.Contains(line, text);
        }
    }
}
