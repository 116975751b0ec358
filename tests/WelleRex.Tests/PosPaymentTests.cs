using System;
using System.Linq;
using Xunit;

namespace WelleRex.Tests
{
    /// <summary>POS 결제 요청 -> 전문 판별 -> 리더기(C2->D2) -> VAN -> POS 회신. 포트 27115/27198/9663, tty 80/81/82</summary>
    public class PosPaymentTests
    {
        const string RefusedCard = "9410999999990009";

        static PosFixture Pos(string card = "IC:9410851234567890:2812", string readerArgs = "", string vanArgs = "")
        {
            return new PosFixture(27115, 27198, 9663, "/dev/ttyUSB80", "--delay 0.3 --card " + card + " " + readerArgs, vanArgs);
        }

        /// <summary>
        /// Tax is total/11 by integer division and supply the rest: 1004 gives 91 and 913, 60000
        /// gives 5454 and 54546.
        /// </summary>
        internal static byte[] Ni(string type3, long amount, string orgApprNo = "", string orgDate = "")
        {
            return new Telegram_NI
            {
                TransType = "IC", TransType3 = type3, TerminalNo = "DPT0TEST03", Merchant = "0001", TelegramNo = 1,
                TotalAmount = amount, Tax = amount / 11, SupplyAmount = amount - amount / 11, OrgApprNo = orgApprNo, OrgApprDate = orgDate
            }.GetData();
        }

        internal static Telegram_NI_Res Res(byte[] raw)
        {
            Assert.NotNull(raw);
            // SetData parses a 2048-byte buffer, so the reply is copied into one of that size.
            var buf = new byte[2048];
            Buffer.BlockCopy(raw, 0, buf, 0, raw.Length);
            var res = new Telegram_NI_Res();
            Assert.True(res.SetData(buf));
            return res;
        }

        [Fact]
        public void NiApprovalReadsTheCardAndReturnsTheVanApprovalThenItsCancelIsApproved()
        {
            using (var pos = Pos())
            {
                var ok = Res(pos.Send(Ni("0200", 1004)));
                Assert.Equal("O", ok.Status);
                Assert.Equal("0210", ok.TransType3);
                Assert.Matches(@"^\d{8}$", ok.ApprNo.Trim());

                // The cancel carries the original approval number and the first six characters of
                // its approval date-time.
                var cancel = Res(pos.Send(Ni("0420", 1004, ok.ApprNo.Trim(), ok.ApprDateTime.Substring(0, 6))));
                Assert.Equal("O", cancel.Status);
                Assert.Equal("0430", cancel.TransType3);

                // A cancel naming an approval number that was never issued must come back X.
                var unknown = Res(pos.Send(Ni("0420", 1004, "99999999", ok.ApprDateTime.Substring(0, 6))));
                Assert.Equal("X", unknown.Status);
            }
        }

        [Fact]
        public void RefusedCardComesBackXWithTheVanMessage()
        {
            using (var pos = Pos("IC:" + RefusedCard + ":2812", "", "--refuse-card " + RefusedCard))
            {
                var res = Res(pos.Send(Ni("0200", 1004)));
                Assert.Equal("X", res.Status);
                Assert.NotEqual("", res.Message1.Trim());
                Assert.Equal("", res.ApprNo.Trim());
            }
        }

        [Fact]
        public void JsonOverHttpGetsTheJsonpReply()
        {
            using (var pos = Pos(readerArgs: "--delay 3"))
            {
                const string req = "{\"TRADEFLAG\":\"IC\",\"TELEGRAMFLAG\":\"0200\",\"TERMID\":\"DPT0TEST03\",\"AMT\":\"1004\",\"MONTHS\":\"00\"}";
                // PosClient returns an empty string here because the callback name is refused.
                Assert.Equal("", PosClient.Http(pos.WebPort, req, "alert(1)//"));   // 함수 이름이 아닌 callback 은 거절
                // The first request runs on a pool thread; the 1 s pause lets it reach the
                // reader's 3 s delay before the second one arrives.
                var first = System.Threading.Tasks.Task.Run(() => PosClient.Http(pos.WebPort, req, "cb"));
                System.Threading.Thread.Sleep(1000);
                string busy = PosClient.Http(pos.WebPort, req, "cb2", 5000);   // 거래 중인 두 번째 요청
                Assert.StartsWith("cb2(", busy);
                // Strips "cb2(" (4 characters) and ");" (2) to leave the JSON body.
                Assert.Equal("1003", (string)Newtonsoft.Json.Linq.JObject.Parse(busy.Substring(4, busy.Length - 6))["RES"]);
                string r = first.Result;
                Assert.StartsWith("cb(", r);
                Assert.EndsWith(");", r);
                // Same stripping for "cb(" (3) and ");" (2).
                var json = Newtonsoft.Json.Linq.JObject.Parse(r.Substring(3, r.Length - 5));
                Assert.Equal("O", (string)json["STATUS"]);
                Assert.Matches(@"^\d{8}", (string)json["APPROVALNO"]);
            }
        }

        [Fact]
        public void SecondRequestWhileBusyGets1003AndTheFirstGoesOn()
        {
            using (var pos = Pos(readerArgs: "--delay 3"))
            {
                var first = System.Threading.Tasks.Task.Run(() => pos.Send(Ni("0200", 1004)));
                System.Threading.Thread.Sleep(1000);
                // A second POS that keeps its connection open while the first transaction is still
                // running.
                using (var held = new System.Net.Sockets.TcpClient("127.0.0.1", pos.PosPort))   // 회신 뒤에도 연결을 두는 두 번째 POS
                {
                    byte[] req = Ni("0200", 2000), buf = new byte[2048];
                    var s = held.GetStream();
                    s.Write(req, 0, req.Length);
                    s.ReadTimeout = 5000;
                    // One Read with a 5 s timeout; only the bytes actually received are parsed.
                    var busy = Res(buf.Take(s.Read(buf, 0, buf.Length)).ToArray());
                    Assert.Equal("F", busy.Status);
                    Assert.Equal("1003", busy.ResCode);
                    Assert.Equal("O", Res(first.Result).Status);
                }
            }
        }

        [Fact]
        public void AboveStartAmtWithoutPadTheScreenSignatureGoesIntoTheTelegram()
        {
            // [signpad] control=1 startamt=50000, 사인패드 없음(signpadTty null), 60000원: 화면 서명창(SignpadDlg)에 그리고 확인 -> sign.bmp -> NI 서명 필드 -> VAN 승인
            string control = SelmelorConfig.Instance.SignpadControl;
            // Forces the screen-signature path on; the finally block restores the previous
            // setting.
            SelmelorConfig.Instance.SignpadControl = AppDefine.USE;
            try
            {
            // Its own ports and tty, so this fixture does not collide with the one from Pos.
            using (var pos = new PosFixture(27815, 27898, 10263, "/dev/ttyUSB73", "--delay 0.3 --card IC:9410851234567890:2812"))
            {
                var reply = System.Threading.Tasks.Task.Run(() => pos.Send(Ni("0200", 60000)));
                ShadowForm f = null;
                // Polls up to 150 times 100 ms apart, about 15 s, for the visible sign window.
                for (int i = 0; i < 150 && f == null; i++, System.Threading.Thread.Sleep(100))
                    f = System.Windows.Forms.Application.OpenForms.OfType<ShadowForm>().FirstOrDefault(x => x.Text == "signpad" && x.Visible);
                Assert.NotNull(f);
                // Takes the telegram object now, so its signature fields can be checked after the
                // reply.
                var tg = (Telegram_NI)TelegramChecker.Instance.PosTg;
                // The sign window lives on another thread, so its controls are driven through
                // Invoke.
                f.Invoke((Action)(() =>
                {
                    var dlg = f.Controls.OfType<SignpadDlg>().Single();
                    var sign = dlg.Controls.OfType<SignUser>().Single();
                    // A press at (20,20) and a drag to (230,100) draw one stroke, so the signature
                    // is not blank.
                    sign.pictureBox1_MouseDown(sign.pictureBox1, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 20, 20, 0));
                    sign.pictureBox1_MouseMove(sign.pictureBox1, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 230, 100, 0));
                    dlg.Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Text == "확인").PerformClick();
                }));
                Assert.Equal("O", Res(reply.Result).Status);
                Assert.True(System.IO.File.Exists(AppDefine.PathSignBmp));
                Assert.Equal("S", tg.SignType);
                Assert.NotEqual("", tg.SignData.Trim());
            }
            }
            finally { SelmelorConfig.Instance.SignpadControl = control; }
        }

        [Fact]
        public void MalformedTelegramGets1001AndTheNextRequestIsServed()
        {
            using (var pos = Pos())
            {
                // A short telegram with a bad body; the server must reply F with 1001 and still
                // serve the next request.
                var bad = Res(pos.Send(Telegram.KsEnc.GetBytes("0010\u0002XX0200\u0003\r")));
                Assert.Equal("F", bad.Status);
                Assert.Equal("1001", bad.ResCode);
                Assert.Equal("O", Res(pos.Send(Ni("0200", 1004))).Status);
            }
        }
    }
}
