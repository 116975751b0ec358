using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace WelleRex.Tests
{
    // 리더기/CAT 스탠드인(stubs/devices)을 pty 에 띄우고 EncMSRManager / EncCatManager 로 통신한다.
    // Mono 에서 pty 를 SerialPort 로 열려면 LD_PRELOAD=<repo>/build/native/libptyserial.so 가 필요하다.
    public class SerialDeviceTests
    {
        /// <summary>
        /// Runs a stub device script on a pty link. The constructor fails with setup instructions
        /// unless libptyserial is mapped into this process. Without it, SerialPort cannot open the
        /// pty under Mono.
        /// </summary>
        internal sealed class StandIn : IDisposable
        {
            readonly Process _p;
            public readonly string Port;

            public StandIn(string script, string port, string args)
            {
                Assert.True(File.ReadAllText("/proc/self/maps").Contains("libptyserial"),
                    "run the tests with LD_PRELOAD=<repo>/build/native/libptyserial.so (scripts/setup.sh builds it)");
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the test binaries to the first folder that holds stubs/devices.
                while (!Directory.Exists(Path.Combine(dir, "stubs", "devices")))
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                Port = port;
                _p = Process.Start(new ProcessStartInfo("python3",
                    Path.Combine(dir, "stubs", "devices", script) + " --link " + port + " " + args)
                    { UseShellExecute = false, RedirectStandardError = false });
                // Waits up to 100 × 50 ms = 5 s for the script to create the link.
                for (int i = 0; i < 100 && !File.Exists(port); i++) System.Threading.Thread.Sleep(50);
                Assert.True(File.Exists(port), script + " did not create " + port);
            }

            public void Dispose()
            {
                // SIGTERM lets the script exit on its own. It is killed only if it is still
                // running after 3 s.
                Process.Start("kill", "-TERM " + _p.Id).WaitForExit();
                if (!_p.WaitForExit(3000)) _p.Kill();
            }
        }

        static EncMSREventArgs ReadCard(string readerArgs)
        {
            using (var dev = new StandIn("card_reader.py", "/dev/ttyUSB60", readerArgs))
            {
                // The timeout goes on the shared config before the manager is created.
                SelmelorConfig.Instance.ReaderTimeout = "20";
                var emsr = new EncMSRManager(dev.Port, 38400);
                // Reader events arrive on another thread. The collection hands them to the test,
                // which waits up to 10 s.
                var events = new BlockingCollection<EncMSREventArgs>();
                emsr.OnEncMSREvent += (s, e) => events.Add(e);
                try
                {
                    string[] info;
                    Assert.True(emsr.Initialize("26", "3", out info), emsr.ErrorMessage);
                    Assert.Equal("######KSR-011100", info[0]);
                    Assert.Equal("DEL", info[7]);

                    Assert.True(emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), 1004));
                    EncMSREventArgs e;
                    Assert.True(events.TryTake(out e, 10000), "no reader event");
                    return e;
                }
                finally
                {
                    emsr.Dispose();
                }
            }
        }

        [Fact]
        public void ReaderInitializeReadsModelAndCardRequestYieldsTheCard()
        {
            var card = ReadCard("--card IC:9410851234567890:2812");

            Assert.Equal(EncMSREventType.Success, card.Type);
            Assert.Equal(EncMSRCardType.IC, card.CardType);
            // The card number comes back masked, with the first six and last four digits kept.
            Assert.Equal("941085******7890", card.CardNo);
            Assert.Equal("I", card.EntryMode);
            Assert.Equal("######KSR-011100", card.Reader);
        }

        [Fact]
        public void ReaderTimeoutCodeBecomesErrorEvent()
        {
            var e = ReadCard("--error 40");

            Assert.Equal(EncMSREventType.Error, e.Type);
            Assert.Equal("40", e.ErrCode);
        }

        [Fact]
        public void CatAnswersEnqWithAckAndCtRequestWithItsReply()
        {
            using (var dev = new StandIn("cat_terminal.py", "/dev/ttyUSB61", "--delay 0.3 --approval-no 12345678"))
            {
                var cfg = SelmelorConfig.Instance;
                cfg.CatVersion = "V4";
                cfg.CatBaudrate = "38400";
                cfg.CatUseAdsl = "0";

                // V4 A1 요청: type inst cash cancel total tax free tip orgDate orgApprNo12 telNo filler100 ETX
                string body = "A1" + "00" + "0" + "0" + "000001004" + "000000091" + "000000000" + "000000000"
                    + new string(' ', 6) + new string(' ', 12) + "0001" + new string(' ', 100) + "\u0003";
                // Unlike the POS telegrams, STX comes before the length here. The body is 165
                // characters, so the telegram is STX + "0165" + body = 170 B.
                byte[] ct = Encoding.ASCII.GetBytes("\u0002" + body.Length.ToString("0000") + body);
                TelegramChecker.Instance.ReqeustTelegram = ct;

                var cat = new EncCatManager(dev.Port, 38400);
                var events = new BlockingCollection<EncCatEventType>();
                cat.OnEncCatEvent += (s, e) => events.Add(e.Type);
                try
                {
                    string[] r;
                    EncCatEventType t;
                    Assert.True(cat.Initialize(out r));
                    Assert.True(events.TryTake(out t, 5000), "no ACK");
                    Assert.Equal(EncCatEventType.ACK, t);

                    Assert.True(cat.RequestAmount(ct));
                    Assert.True(events.TryTake(out t, 10000), "no reply");
                    Assert.Equal(EncCatEventType.Success, t);

                    // The reply is read from the shared view model. Offset 5 skips STX and the
                    // length, 11 is the total amount, and 60 is the approval number.
                    string res = Encoding.ASCII.GetString(TransactionViewModel.GetInstance().ResByteTelegram);
                    Assert.Equal("A1", res.Substring(5, 2));
                    Assert.Equal("000001004", res.Substring(11, 9));
                    Assert.Equal("12345678", res.Substring(60, 8));
                }
                finally
                {
                    cat.Dispose(true);
                }
            }
        }
    }
}
