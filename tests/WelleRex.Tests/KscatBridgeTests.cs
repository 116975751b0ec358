using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace WelleRex.Tests
{
    public class KscatBridgeTests
    {
        /// <summary>
        /// UTF-8 decoding keeps Korean text in replies readable; a non-success status makes
        /// DownloadString throw a WebException.
        /// </summary>
        static string Get(string url)
        {
            using (var wc = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                return wc.DownloadString(url);
        }

        [Fact]
        public void BridgeProcessAnswersPingAndMissingReq()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KscatBridge.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var p = Process.Start(psi))
            {
                try
                {
                    string ping = null;
                    // Up to 50 tries 200 ms apart, about 10 s, while the bridge starts listening;
                    // if ping stays null the assertion below fails.
                    for (int i = 0; i < 50 && ping == null; i++)
                    {
                        try { ping = Get("http://127.0.0.1:27099/?callback=cb&REQ=PING"); }
                        catch (WebException) { Thread.Sleep(200); }
                    }
                    Assert.Equal("cb({\"RES\":\"0000\",\"STATUS\":\"O\",\"MSG\":\"bridge alive\",\"BRIDGE\":\"1\"});", ping);
                    string noReq = Get("http://127.0.0.1:27099/?callback=cb");
                    Assert.Contains("\"STATUS\":\"X\"", noReq);
                    Assert.Contains("\"MSG\":\"no REQ\"", noReq);
                    // WebClient throws on the 400 reply, so the status code is read from the
                    // exception's response.
                    var bad = Assert.Throws<WebException>(() => Get("http://127.0.0.1:27099/?callback=alert(1)//&REQ=PING"));   // 함수 이름이 아닌 callback
                    Assert.Equal(HttpStatusCode.BadRequest, ((HttpWebResponse)bad.Response).StatusCode);
                }
                finally { p.Kill(); }
            }
        }

        static string Approve(long amount)
        {
            // Integer division splits the total: 1004 gives tax 91 and supply 913.
            string t = Telegram.KsEnc.GetString(new Telegram_NI { TransType = "IC", TransType3 = "0200", TerminalNo = "DPT0TEST03",
                Merchant = "0001", TelegramNo = 1, TotalAmount = amount, Tax = amount / 11, SupplyAmount = amount - amount / 11 }.GetData());
            // The telegram holds STX, ETX and CR bytes, so it is URL-escaped after REQ=AP.
            return Get("http://127.0.0.1:27099/?callback=cb&REQ=AP" + Uri.EscapeDataString(t));
        }

        static void Sh(string args, string env = null)
        {
            var psi = new ProcessStartInfo("bash", args) { UseShellExecute = false };
            if (env != null) psi.EnvironmentVariables["READER_ARGS"] = env;
            Process.Start(psi).WaitForExit();
        }

        /// <summary>브리지 -> ksnetcomm 스탠드인 -> WelleRex(start-wellerex.sh, 27015) -> 리더기/VAN 스탠드인</summary>
        [Fact]
        public void BridgeApprovesThroughWelleRexRefusesAStoppedCardAndGivesTheDllCodeWhenWelleRexIsDown()
        {
            string root = PosFixture.Root, script = "\"" + root + "/scripts/start-wellerex.sh\"";
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KscatBridge.exe") + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            // Points the bridge at the native libraries in build/native.
            psi.EnvironmentVariables["LD_LIBRARY_PATH"] = root + "/build/native";
            using (var app = Process.Start(new ProcessStartInfo("bash", script) { UseShellExecute = false }))
            using (var bridge = Process.Start(psi))
            {
                try
                {
                    // Up to 120 checks 500 ms apart, about 60 s, for WelleRex's POS socket.
                    for (int i = 0; i < 120 && !PosSocketUp(); i++) Thread.Sleep(500);
                    string ok = Approve(1004);
                    Assert.Contains("\"RES\":\"0000\",\"STATUS\":\"O\",\"TELEGRAMFLAG\":\"0210\"", ok);
                    Assert.Matches("\"TRADETIME\":\"\\d{12}\",\"CARDNO\":\"941085\\*+\"", ok);
                    Assert.Matches("\"RAW\":\"\\d{4} IC010210.*정상승인", ok);

                    Sh("\"" + root + "/stubs/devices/start-devices.sh\" start", "--version 1101 --card IC:9410999999990009:2812");
                    string refused = Approve(1004);
                    Assert.Contains("\"RES\":\"9999\",\"STATUS\":\"X\"", refused);
                    Assert.True(refused.Contains("거래정지카드"), refused);   // VAN 의 거절 사유는 RAW 에

                    // Sends a 9-byte EX telegram to WelleRex's POS port; the test then requires
                    // the process to exit within 60 s.
                    using (var pos = new System.Net.Sockets.TcpClient("127.0.0.1", 27015))
                        pos.GetStream().Write(System.Text.Encoding.ASCII.GetBytes("\x02" + "0004EX\x03\r"), 0, 9);
                    Assert.True(app.WaitForExit(60000));
                    Assert.Contains("\"DLLRC\":\"-3\"", Approve(1004));   // 연결 실패
                }
                finally
                {
                    bridge.Kill();
                    if (!app.HasExited) app.Kill();
                    Sh(script + " stop");
                }
            }
        }

        /// <summary>
        /// Connects and closes at once; only whether the connect succeeds matters.
        /// </summary>
        static bool PosSocketUp()
        {
            try { using (new System.Net.Sockets.TcpClient("127.0.0.1", 27015)) return true; }
            catch (System.Net.Sockets.SocketException) { return false; }
        }
    }
}
