using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace WelleRex.Tests
{
    /// <summary>제로페이(AP), 위챗/알리(CP), QR 결제(QB), 크립토 QR(CQ). 포트 27715/27798, VAN 10163, 크립토 REST 8543, tty 66</summary>
    public class QrPaymentTests
    {
        /// <summary>
        /// Telegrams are encoded with code page 949 so that Hangul fields such as the card name
        /// survive the round trip. The four-digit length prefixes count characters, which matches
        /// the byte count only while the body is ASCII.
        /// </summary>
        static readonly Encoding Ks = Encoding.GetEncoding(949);

        static PosFixture Pos(string readerArgs = "")
        {
            // The ports and tty match the class summary. The delay always comes first, and any
            // extra reader arguments are appended after it.
            return new PosFixture(27715, 27798, 10163, "/dev/ttyUSB66", "--delay 0.3 " + readerArgs, "");
        }

        /// <summary>
        /// SetData is handed a 2048-byte buffer, the same size as the approval response buffer. A
        /// response longer than that makes BlockCopy throw before any assert runs.
        /// </summary>
        static T Res<T>(byte[] raw) where T : Telegram, new()
        {
            Assert.NotNull(raw);
            var buf = new byte[2048];
            Buffer.BlockCopy(raw, 0, buf, 0, raw.Length);
            var res = new T();
            Assert.True(res.SetData(buf));
            return res;
        }

        // POS 의 QB 요청: NI 모양 + OrgApprNo 30 + TransFormData 650 ("nnnn"+QR) + SignType (1124 B)
        static byte[] Qb(string qr)
        {
            // The TransFormData field is the QR length as four digits followed by the QR, padded
            // to 650. For the 18-digit ZeroPay code it starts "0018800088…". PadRight never
            // truncates, so a QR longer than 646 characters would lengthen the whole telegram.
            string b = "\u0002QB010200 DPT0TEST030001000000000003B" + new string(' ', 40) + "9" + new string(' ', 109) + "\u001c00"
                + "000000001500" + "000000000000" + "000000000136" + "000000001364" + "000000000000" + new string(' ', 217)
                + (qr.Length.ToString("0000") + qr).PadRight(650) + "X\u0003\r";
            return Ks.GetBytes(b.Length.ToString("0000") + b);
        }

        // POS 의 CQ 요청 (244 B): 구분 TermID 승인번호22 플랫폼 통화 금액7 세금7 면세7 주문번호 상품명 알림 유효시간
        static byte[] Cq(string type3, string apprNo = "")
        {
            // The approval number is padded to 22. It is empty for an approval and holds the
            // earlier approval number for a refund.
            string b = "\u0002CQ" + type3 + "DPT0TEST03" + apprNo.PadRight(22) + "96KRW" + "0005000" + "0000454" + "0000000"
                + "ORDER-CQ-0001".PadRight(30) + "COFFEE".PadRight(30) + "NONE".PadRight(10) + new string(' ', 50) + "180" + new string(' ', 50) + "\x03\r";
            return Ks.GetBytes(b.Length.ToString("0000") + b);
        }

        [Fact]
        public void ZeroPayApTelegramIsApprovedByTheVan()
        {
            using (var pos = Pos())
            {
                byte[] req = new Telegram_AP { TransType = "AP", TransType2 = "01", TransType3 = "0200", TerminalNo = "DPT0TEST03",
                    Merchant = "0001", TelegramNo = 1, PayToken = "800088123456789012", TotalAmount = 1004, Tax = 91 }.GetData();
                var res = Res<Telegram_AP_Res>(pos.Send(req));
                Assert.Equal("O", res.Status);
                Assert.Equal("0210", res.TransType3);
                Assert.Equal("ZP", res.PaymentType);
                Assert.Matches(@"^\d{8}$", res.ApprNo.Trim());
            }
        }

        [Fact]
        public void WechatCpTelegramIsApprovedByTheVan()
        {
            using (var pos = Pos())
            {
                byte[] req = new Telegram_CP { TransType = "BE", TerminalNo = "DPT0TEST03", Merchant = "0001", TelegramNo = 2,
                    PosEntryMode = "K", TotalAmount = 1200, Tax = 109, SupplyAmount = 1091, PointCategory = "WXUS" }.GetData();
                var res = Res<Telegram_CP_Res>(pos.Send(req));
                Assert.Equal("BF", res.TransType);
                Assert.Equal("O", res.Status);
                Assert.Equal("위챗페이", res.CardName.Trim());
            }
        }

        [Fact]
        public void QbZeroPayQrGoesAsApAndComesBackAsQb()
        {
            using (var pos = Pos())
            {
                var res = Res<Telegram_QB_Res>(pos.Send(Qb("800088123456789012")));
                Assert.Equal("QB", res.TransType);
                Assert.Equal("O", res.Status);
                Assert.Equal("ZP", res.Reserved.Trim());
                Assert.Equal("제로페이", res.CardName.Trim());
            }
        }

        [Fact]
        public void QbWithAnUnknownQrEndsWith2403()
        {
            using (var pos = Pos())
            {
                // Substring(5) skips the four-digit length and the STX, so the response type is
                // checked at its own offset.
                string r = Ks.GetString(pos.Send(Qb("ZZ-UNKNOWN-QR")));
                Assert.StartsWith("QB", r.Substring(5));
                Assert.Contains("F2403", r);
            }
        }

        [Fact]
        public void CqQrShownOnTheMultipadIsApprovedThenRefundedAndThePadsCancelGives1000()
        {
            // The crypto stub must be killed in every case, so it is started before the try, and
            // the finally kills it.
            var crypto = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(PosFixture.Root, "stubs", "servers", "crypto_server.py")
                + "\" --port 8543 --paid-after 2") { UseShellExecute = false });
            // Waits up to 50 × 100 ms = 5 s for the stub to accept connections. If it never does,
            // the loop ends silently and the first request fails instead.
            for (int i = 0; i < 50; i++)
            {
                try { using (new System.Net.Sockets.TcpClient("127.0.0.1", 8543)) break; }
                catch (System.Net.Sockets.SocketException) { Thread.Sleep(100); }
            }
            // QrCryptoUrl lives on a shared singleton, so it is saved here and restored in the
            // finally for the other tests.
            string url = SelmelorConfig.Instance.QrCryptoUrl;
            try
            {
                SelmelorConfig.Instance.QrCryptoUrl = "http://127.0.0.1:8543";
                using (var pos = Pos("--model KSP-S8"))
                {
                    // Set after the fixture is created, because the fixture puts the value back
                    // when it is disposed. That is also why the second fixture sets it again.
                    SelmelorConfig.Instance.ReaderVersion = "######KSP-S81100";   // 픽스처가 끝에 되돌린다
                    var ok = Res<Telegram_CQ_Res>(pos.Send(Cq("0200")));
                    Assert.Equal("0210", ok.TransType);
                    Assert.Equal("O", ok.Status);
                    Assert.Equal("0005000", ok.TotalPayAmount);

                    // The approval number comes back padded, so it is trimmed before Cq pads it to
                    // 22 again.
                    var refund = Res<Telegram_CQ_Res>(pos.Send(Cq("0420", ok.ApprovalNo.Trim())));
                    Assert.Equal("0430", refund.TransType);
                    Assert.Equal("0000", refund.ResCode);
                }
                // This uses a fresh fixture whose pad cancels the QR after 0.5 s, so the same
                // approval request now ends in F1000.
                using (var pos = Pos("--model KSP-S8 --qr-cancel 0.5"))
                {
                    SelmelorConfig.Instance.ReaderVersion = "######KSP-S81100";
                    Assert.Contains("F1000", Ks.GetString(pos.Send(Cq("0200"))));
                }
            }
            finally
            {
                SelmelorConfig.Instance.QrCryptoUrl = url;
                crypto.Kill();
            }
        }
    }
}
