using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace WelleRex.Tests
{
    /// <summary>
    /// POS 요청을 프로그램이 받는 그대로 처리한다: MainHome 이 잇는 대로 KsService(+KsWebServer) -> TelegramChecker
    /// -> PaymentDlg / TransactionViewModel -> OnTransactionEnd -> POS 회신. 리더기(card_reader.py)와 VAN(van_server.py)
    /// 스탠드인은 주어진 tty/포트에 프로세스로 띄운다. 다른 테스트와 겹치지 않게 포트/tty 는 호출자가 정한다.
    /// 사용: using (var pos = new PosFixture(27115, 27198, 9663, "/dev/ttyUSB80")) { byte[] r = pos.Send(req); }
    /// </summary>
    public sealed class PosFixture : IDisposable
    {
        public readonly int PosPort, WebPort, VanPort;
        readonly Process _reader, _van, _pad, _cat;
        EncCatManager _adsl;
        readonly string _iniBackup;
        /// <summary>
        /// Holds the value each property had before Set. Every name is set only once per
        /// constructor, so Dispose restores the originals.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, string> _cfg = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// One permit: parsing of the current request is serialized.
        /// </summary>
        readonly SemaphoreSlim _tradingLock = new SemaphoreSlim(1, 1);
        KsService _ks;
        KsWebServer _web;

        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs", "devices"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        /// <param name="readerArgs">card_reader.py 옵션 (예: "--card IC:9410851234567890:2812", "--error 40")</param>
        /// <param name="vanArgs">van_server.py 옵션 (예: "--refuse-card 9410999999990009"); null 이면 VAN 을 띄우지 않는다 (VAN 다운)</param>
        /// <param name="signpadTty">사인패드 스탠드인 tty; null 이면 패드 없음</param>
        /// <param name="catTty">CAT 단말기 스탠드인(cat_terminal.py, 옵션 catArgs) tty; adsl 이면 같은 포트를 ADSL 로 연다</param>
        public PosFixture(int posPort, int webPort, int vanPort, string readerTty, string readerArgs = "",
            string vanArgs = "", string signpadTty = null, string signpadStartAmt = "50000",
            string catTty = null, string catArgs = "", bool adsl = false)
        {
            PosPort = posPort; WebPort = webPort; VanPort = vanPort;
            // The ini file is restored in Dispose only if it existed here.
            if (File.Exists(AppDefine.IniFilePath)) _iniBackup = File.ReadAllText(AppDefine.IniFilePath);
            Set("DaemonPort", posPort.ToString()); Set("DaemonWebPort", webPort.ToString()); Set("DaemonWebMode", "1");
            Set("VanIP", "127.0.0.1"); Set("VanPort", vanPort.ToString()); Set("VanFlag", "0"); Set("VanCount", "0");
            Set("Vantermid", "DPT0TEST03"); Set("ReaderPort", readerTty); Set("ReaderBaudrate", "38400");
            Set("ReaderVersion", "######KSR-011100"); Set("ReaderTimeout", "20"); Set("ReaderPort2", "");
            Set("SignpadPort", signpadTty ?? ""); Set("SignpadBaudrate", "38400"); Set("SignpadStartAmt", signpadStartAmt);
            Set("CatPort", catTty ?? ""); Set("CatBaudrate", "38400"); Set("CatVersion", catTty == null ? "" : "V4/V1");   // 단말기 검색(SearchTerminal)이 스탠드인에서 찾는 값
            Set("CatUseAdsl", adsl ? "1" : "0"); Set("CatUseAdslPort", adsl ? catTty : ""); Set("CatUseAdslBaudrate", "38400");
            if (catTty != null) _cat = StartDevice("cat_terminal.py", catTty, catArgs);

            _reader = StartDevice("card_reader.py", readerTty, readerArgs);
            if (signpadTty != null) _pad = StartDevice("sign_pad.py", signpadTty, "");
            if (vanArgs != null) _van = StartVan(vanArgs);

            // Clears any trade left by an earlier test before the handlers are wired.
            TransactionViewModel.GetInstance().Dispose();
            TransactionViewModel.GetInstance().IsPreveTrading = false;
            // MainHome.ServiceSetting / StartService 와 같이 잇는다
            KsService.Instance.Dispose();
            _ks = KsService.Instance;
            _ks.OnPOSDataReceived += OnPOSDataReceived;
            TransactionViewModel.OnTransactionEnd += OnTransactionEnd;
            // Fails the fixture if the POS port cannot be opened.
            Assert.True(_ks.Start(), "POS socket " + posPort);
            // MainHome.KsService_OnConnected: ADSL 이면 CAT 포트를 열어 둔다
            if (adsl) TransactionViewModel.GetInstance()._ecsr = _adsl = new EncCatManager(catTty, 38400);
            _web = KsWebServer.Instance;
            _web.OnPOSDataReceived += OnPOSDataReceived;
            _web.Start();
        }

        void Set(string name, string value)
        {
            // The name must be a public string property of SelmelorConfig. Otherwise p is null and
            // this throws.
            var p = typeof(SelmelorConfig).GetProperty(name);
            _cfg[name] = (string)p.GetValue(SelmelorConfig.Instance);
            p.SetValue(SelmelorConfig.Instance, value);
        }

        static Process Start(string file, string args)
        {
            return Process.Start(new ProcessStartInfo("python3", "\"" + file + "\" " + args) { UseShellExecute = false });
        }

        static Process StartDevice(string script, string tty, string args)
        {
            var p = Start(Path.Combine(Root, "stubs", "devices", script), "--link " + tty + " " + args);
            for (int i = 0; i < 100 && !File.Exists(tty); i++) Thread.Sleep(50);
            Assert.True(File.Exists(tty), script + " did not create " + tty);
            return p;
        }

        Process StartVan(string args)
        {
            var p = Start(Path.Combine(Root, "stubs", "van", "van_server.py"), "--port " + VanPort + " " + args);
            // Up to 50 × 100 ms = 5 s. If the VAN never accepts a connection, the fixture throws.
            for (int i = 0; i < 50; i++)
            {
                try { using (new TcpClient("127.0.0.1", VanPort)) return p; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new Exception("VAN stand-in did not start");
        }

        // MainHome.KsService_OnPOSDataReceived 와 같은 흐름
        async void OnPOSDataReceived(object sender, string posReceivedData)
        {
            // A request arriving during a trade is parsed by TelegramTempChecker, so the current
            // trade's telegram in TelegramChecker stays intact. Unless it is a stop request, it is
            // answered with 1003.
            if (TransactionViewModel.GetInstance().IsPreveTrading)
            {
                TelegramTempChecker.Instance.InitTelegram(posReceivedData);
                TelegramTempChecker.Instance.SetTelegramDetail();
                if (!TelegramTempChecker.Instance.IsTransactionStop)
                {
                    var t = TelegramTempChecker.Instance;
                    Reply(new ErrorTelegram(t.PosTg, 1003, t.CommType, t.Branch, t.DataType).GetTelegram(), t.CommType, t.DataType);
                }
                else await TransactionViewModel.GetInstance().InitApproval();
                return;
            }
            // Set before waiting on the lock, so a request that arrives meanwhile already takes
            // the busy branch.
            TransactionViewModel.GetInstance().IsPreveTrading = true;
            await _tradingLock.WaitAsync();
            try
            {
                TelegramChecker.Instance.InitTelegram(posReceivedData);
                TelegramChecker.Instance.SetTelegramDetail();
                var r = TelegramChecker.Instance.CheckResponse;
                // IGNORE clears Branch before 1001 is reported; ERROR keeps it.
                if (r == TelegramCheckResponse.IGNORE || r == TelegramCheckResponse.ERROR)
                {
                    if (r == TelegramCheckResponse.IGNORE) TelegramChecker.Instance.Branch = TelegramBranch.NONE;
                    // The return leaves through finally, so the lock is released and the next
                    // request can be served.
                    PaymentDlg.GetInstance().Transactioning(1001);
                    return;
                }
                PaymentDlg.GetInstance().Transactioning(1373);
            }
            finally { _tradingLock.Release(); }
            // MainHome 에서는 결제창이 UI 스레드에 만들어져 이 스레드에 WinForms 동기화 컨텍스트가 없다 (여기서 만들어졌으면 지운다: 펌프 없는 스레드로 await 가 돌아가지 않게)
            SynchronizationContext.SetSynchronizationContext(null);
            // Approval runs outside the lock, so a second request can reach the busy branch while
            // it runs.
            await TransactionViewModel.GetInstance().InitApproval();
        }

        // MainHome.OnTransactionEnd 와 같은 흐름: 회신 후 거래 데이터를 지운다
        void OnTransactionEnd(object sender, Telegram res)
        {
            // Cleared first so the next request is served even when there is no reply (res null).
            TransactionViewModel.GetInstance().IsPreveTrading = false;
            if (res == null) return;
            var ck = TelegramChecker.Instance;
            // Channel and data type are captured before the view model is disposed, so the reply
            // goes out the way the request came in.
            TelegramCommType comm = ck.CommType;
            TelegramDataType data = ck.DataType;
            // When the current request was a stop request, the trade data is kept.
            if (!TelegramTempChecker.Instance.IsTransactionStop) TransactionViewModel.GetInstance().Dispose();
            Reply(res, comm, data);
        }

        async void Reply(Telegram res, TelegramCommType comm, TelegramDataType data)
        {
            // HTTP replies go through the web server as JSON, and JsonP over the socket as UTF-8
            // JSON. Otherwise a copy of the telegram bytes is sent.
            if (comm == TelegramCommType.Http) _web.Send((string)((dynamic)res).GetJson((dynamic)res));
            else if (data == TelegramDataType.JsonP) await _ks.Send(Encoding.UTF8.GetBytes((string)((dynamic)res).GetJson((dynamic)res)));
            else await _ks.Send((byte[])res.GetData().Clone());
        }

        /// <summary>POS 소켓에 요청을 보내고 회신을 읽는다 (회신이 없으면 null)</summary>
        public byte[] Send(byte[] req, int timeoutMs = 30000) { return PosClient.Exchange(PosPort, req, timeoutMs); }

        public void Dispose()
        {
            // 스탠드인을 먼저 끝낸다 (뒤에서 예외가 나도 남지 않게)
            foreach (var p in new[] { _reader, _van, _pad, _cat })
            {
                if (p == null) continue;
                // SIGTERM first. Kill is used only if the process has not exited within 3 s.
                Process.Start("kill", "-TERM " + p.Id).WaitForExit();
                if (!p.WaitForExit(3000)) p.Kill();
            }
            // Handlers are detached before the services stop, so no late request starts a trade
            // during teardown.
            TransactionViewModel.OnTransactionEnd -= OnTransactionEnd;
            _ks.OnPOSDataReceived -= OnPOSDataReceived;
            _web.OnPOSDataReceived -= OnPOSDataReceived;
            _ks.Stop(); _ks.Dispose(); _web.Dispose();
            if (_adsl != null) { TransactionViewModel.GetInstance()._ecsr = null; _adsl.Dispose(true); }   // MainHome.ReleaseAdslCatManager
            TransactionViewModel.GetInstance().Dispose();
            TransactionViewModel.GetInstance().IsPreveTrading = false;
            // Resets the channel so the next fixture or test starts with none.
            TelegramChecker.Instance.CommType = TelegramCommType.None;
            TelegramTempChecker.Instance.CommType = TelegramCommType.None;
            foreach (var kv in _cfg) typeof(SelmelorConfig).GetProperty(kv.Key).SetValue(SelmelorConfig.Instance, kv.Value);
            // When no ini file existed at start, any file written during the test is left in
            // place.
            if (_iniBackup != null) File.WriteAllText(AppDefine.IniFilePath, _iniBackup);
        }
    }

    /// <summary>작은 POS 클라이언트: 127.0.0.1:port 에 보내고 회신을 읽는다</summary>
    public static class PosClient
    {
        public static byte[] Exchange(int port, byte[] req, int timeoutMs = 30000)
        {
            using (var c = new TcpClient("127.0.0.1", port))
            {
                var s = c.GetStream();
                s.Write(req, 0, req.Length);
                // A single Read returns whatever has arrived first, at most 8192 bytes. A timeout
                // gives null; a close without data gives an empty array.
                s.ReadTimeout = timeoutMs;
                var buf = new byte[8192];
                try
                {
                    int n = s.Read(buf, 0, buf.Length);
                    var r = new byte[n];
                    Array.Copy(buf, r, n);
                    return r;
                }
                catch (IOException) { return null; }
            }
        }

        /// <summary>HTTP POST REQ=..&amp;callback=.. 를 보내고 callback({...}); 회신을 돌려준다</summary>
        public static string Http(int port, string req, string callback = "cb", int timeoutMs = 30000)
        {
            using (var h = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromMilliseconds(timeoutMs) })
            {
                var body = new System.Net.Http.FormUrlEncodedContent(new[] {
                    new System.Collections.Generic.KeyValuePair<string, string>("REQ", req),
                    new System.Collections.Generic.KeyValuePair<string, string>("callback", callback) });
                // Blocks on the result. A timeout surfaces as an exception, not as null.
                return h.PostAsync("http://127.0.0.1:" + port + "/", body).Result.Content.ReadAsStringAsync().Result;
            }
        }
    }
}
