using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace WelleRex.Tests
{
    /// <summary>CAT 단말기 연동(CT, CATPRINT, ADSL)과 POS 부가 명령(Sub_xx). 포트 27215/27298/9763, tty 83/84</summary>
    public class CatAndSubCommandTests
    {
        /// <summary>
        /// Code page 949 is the Korean code page. Replies are decoded with it so that Korean text
        /// such as 거절 or 출력 정상 can be compared, and the CATPRINT body is encoded with it.
        /// </summary>
        static readonly Encoding Ks = Encoding.GetEncoding(949);

        static PosFixture Pos(string readerArgs = "", string catArgs = "", bool adsl = false)
        {
            return new PosFixture(27215, 27298, 9763, "/dev/ttyUSB83", "--delay 0.3 " + readerArgs, "",
                catTty: "/dev/ttyUSB84", catArgs: "--delay 0.3 " + catArgs, adsl: adsl);
        }

        // POS 가 만드는 CT 요청: STX LLLL 구분2 할부2 현금1 취소1 금액9x4 원거래일6 원승인번호(V1/MP 9, V4 12) 전문번호4 [V4 A1: 채움100 | MP: 24] ETX
        static byte[] Ct(string version)
        {
            // Body lengths including the ETX: V1 2+2+1+1+9+9+18+6+9+4+0+1 = 62, V4 (12-digit
            // approval number, 100 fill) = 165, MP (24 fill) = 86. The 9+9+18 digits are the four
            // 9-digit amount fields.
            string b = "A1" + "00" + "0" + "0" + "000001004" + "000000091" + new string('0', 18) + new string(' ', 6)
                + new string(' ', version == "V4" ? 12 : 9) + "0001" + new string(' ', version == "V4" ? 100 : version == "MP" ? 24 : 0) + "\x03";
            // LLLL counts the body through the ETX but not the STX or the length digits, so V1
            // gives "0062".
            return Encoding.ASCII.GetBytes("\x02" + b.Length.ToString("0000") + b);
        }

        static byte[] Sub(string code, string data = "")
        {
            // The +2 covers the ETX and CR trailers. For Sub("S2", "R"), 2 + 1 + 2 = 5 gives
            // "\x02" "0005" "S2R" "\x03\r", 10 bytes in all.
            return Encoding.ASCII.GetBytes("\x02" + (code.Length + data.Length + 2).ToString("0000") + code + data + "\x03\r");
        }

        static string Send(PosFixture pos, byte[] req)
        {
            byte[] r = pos.Send(req);
            // A null reply fails the test here rather than as a NullReferenceException inside the
            // decoding.
            Assert.NotNull(r);
            return Ks.GetString(r);
        }

        static string WaitForFile(string path)
        {
            // Polls for at most 100 × 200 ms = 20 s. The extra 300 ms gives the writer time to
            // finish, and a file that never appears makes ReadAllText throw.
            for (int i = 0; i < 100 && !File.Exists(path); i++) Thread.Sleep(200);
            Thread.Sleep(300);
            return File.ReadAllText(path);
        }

        [Fact]
        public void CtV1V4AndMpGoThroughTheTerminalAndTheReplyComesBackUnchanged()
        {
            using (var pos = Pos("", "--approval-no 12345678"))
            {
                foreach (var v in new[] { "V1", "V4", "MP" })
                {
                    byte[] raw = pos.Send(Ct(v));
                    string r = Ks.GetString(raw);
                    Assert.Equal(v, SelmelorConfig.Instance.CatVersion);
                    // The reply is STX + 4 length digits + LLLL bytes, so its length is LLLL + 5,
                    // with nothing after the ETX.
                    Assert.Equal(int.Parse(r.Substring(1, 4)) + 5, raw.Length);   // STX LLLL ... ETX (LRC 제외)
                    Assert.StartsWith("\x02", r);
                    // Offset 5 skips the STX and the four length digits.
                    Assert.Equal("A10000000001004", r.Substring(5, 15));   // 구분 할부 현금 취소 금액
                    Assert.Equal("12345678", r.Substring(60, 12).Trim());
                    Assert.EndsWith("941085******7890\x03", r);
                }
            }
        }

        [Fact]
        public void CtRefusalNeComesBackAsTheTerminalSentIt()
        {
            using (var pos = Pos("", "--refuse"))
            {
                string r = Send(pos, Ct("V1"));
                Assert.Equal("NE", r.Substring(5, 2));
                Assert.Equal("", r.Substring(60, 12).Trim());
                Assert.Contains("거절", r);
            }
        }

        [Fact]
        public void CtNakEndsAs2207AndQuitAs1000()
        {
            foreach (var end in new[] { "nak", "quit" })
                using (var pos = Pos("", "--end " + end))
                {
                    string r = Send(pos, Ct("V4"));
                    Assert.Equal("KC", r.Substring(5, 2));
                    Assert.Equal(end == "nak" ? "2207" : "1000", r.Substring(128, 4));   // Message1 = 코드
                }
        }

        [Fact]
        public void CatPrintSendsEucKrTextTheSignRasterAndACutAndAnswersPrintedOk()
        {
            string sign = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sign.bmp");
            string receipts = Path.Combine(Path.GetTempPath(), "cat-receipts-" + Guid.NewGuid().ToString("N") + ".txt");
            // 16x4 1bpp BMP (팔레트 0 검정, 1 흰색), 모두 검정
            var bmp = new byte[62 + 16];
            // This is a 62-byte header: a 14-byte file header, a 40-byte info header and two
            // 4-byte palette entries. Width is 16, height 4, 1 bit per pixel and 2 colours. The
            // file size of 78 fits in byte 2. Each 16-pixel row is 2 bytes padded to 4, so 4 rows
            // make the 16 data bytes.
            bmp[0] = (byte)'B'; bmp[1] = (byte)'M'; bmp[2] = (byte)bmp.Length; bmp[10] = 62;
            bmp[14] = 40; bmp[18] = 16; bmp[22] = 4; bmp[26] = 1; bmp[28] = 1; bmp[46] = 2;
            // Palette entry 1 becomes white, and entry 0 stays all zero, i.e. black. The zero
            // pixel data therefore indexes entry 0, so every pixel is black.
            bmp[58] = bmp[59] = bmp[60] = 255;
            File.WriteAllBytes(sign, bmp);
            try
            {
                using (var pos = Pos("", "--print-out " + receipts))
                {
                    // CATPRINT is sent as bare EUC-KR text, without the STX/LLLL framing. %Sign%
                    // marks where the sign raster goes.
                    string r = Send(pos, Ks.GetBytes("CATPRINT0000영수증 1,004원\n%Sign%\n감사합니다\n"));
                    Assert.Contains("CAT단말기", r);
                    Assert.Contains("출력 정상", r);
                    Assert.Equal("영수증 1,004원\n[sign 32x8]\n감사합니다\n\n----- cut -----\n", WaitForFile(receipts));
                }
            }
            finally { File.Delete(sign); File.Delete(receipts); }
        }

        [Fact]
        public void AdslTelegramFromTheTerminalIsForwardedToTheVanAndTheReplyGoesBack()
        {
            string outFile = Path.Combine(Path.GetTempPath(), "cat-adsl-" + Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                using (Pos("", "--adsl 127.0.0.1:9763 --adsl-start 3 --adsl-out " + outFile, adsl: true))
                {
                    string[] line = WaitForFile(outFile).Trim().Split(' ');
                    Assert.Equal("EOT", line[1]);
                    string reply = Encoding.ASCII.GetString(Hex(line[0]));
                    Assert.StartsWith("\x02", reply);
                    Assert.Equal("NADSLICDPT0TEST03O0000", reply.Substring(5, 22));   // VAN 승인
                }
            }
            finally { File.Delete(outFile); }
        }

        /// <summary>
        /// Two hex digits make each byte; a trailing odd digit is dropped by the integer division.
        /// </summary>
        static byte[] Hex(string hex)
        {
            var b = new byte[hex.Length / 2];
            for (int i = 0; i < b.Length; i++) b[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return b;
        }

        [Fact]
        public void S2ReportsTheConfiguredPortAndBaudOr2001WithoutDevice()
        {
            using (var pos = Pos())
            {
                string r = Send(pos, Sub("S2", "R"));
                // ReaderPort must be at least 5 characters long, and the reply carries its two
                // characters from index 3.
                Assert.Equal("S20000R" + SelmelorConfig.Instance.ReaderPort.Substring(3, 2) + " 38400\x03\r", r.Substring(5));
                Assert.Equal("S22001", Send(pos, Sub("S2", "M")).Substring(5, 6));   // 멀티패드 포트 없음
            }
        }

        [Fact]
        public void S3InitialisesTheReader()
        {
            using (var pos = Pos())
                Assert.Equal("S30000R", Send(pos, Sub("S3", "R")).Substring(5, 7));
        }

        [Fact]
        public void S4ReportsTheCardSlotState()
        {
            using (var pos = Pos("--inserted"))
                Assert.Equal("S40000INS\x03\r", Send(pos, Sub("S4")).Substring(5));
        }

        [Fact]
        public void S7ReturnsTheReaderName()
        {
            using (var pos = Pos())
                Assert.Equal("S70000######KSR-011100\x03\r", Send(pos, Sub("S7")).Substring(5));
        }

        [Fact]
        public void S8ReturnsTheInstallPath()
        {
            using (var pos = Pos())
            {
                string path = AppDefine.ApplicationPath;
                Assert.Equal("S80000" + Ks.GetByteCount(path).ToString("0000") + path + "\x03\r", Send(pos, Sub("S8")).Substring(5));
            }
        }

        [Fact]
        public void LtReturnsTheLastApprovalOr9999()
        {
            using (var pos = Pos())
            {
                // LastTelegram is static and survives across tests in the process, so the 9999
                // answer can only be expected before any approval.
                if (TransactionViewModel.LastTelegram == null)   // 이 프로세스에서 아직 승인이 없을 때만
                    Assert.Equal("LT9999", Send(pos, Sub("LT")).Substring(5, 6));
                var ni = new Telegram_NI
                {
                    TransType = "IC", TransType3 = "0200", TerminalNo = "DPT0TEST03", Merchant = "0001", TelegramNo = 1,
                    TotalAmount = 1004, Tax = 91, SupplyAmount = 913
                }.GetData();
                string approval = Send(pos, ni);
                Assert.Equal("O", approval.Substring(40, 1));
                // LT returns the last approval reply byte for byte.
                Assert.Equal(approval, Send(pos, Sub("LT")));
            }
        }

        [Fact]
        public void BnReadsACardFor1004AndReturnsItsBin()
        {
            using (var pos = Pos())
                Assert.Equal("BN0000941085\x03\r", Send(pos, Sub("BN")).Substring(5));
        }

        [Fact]
        public void StStopsTheRunningTradeOrAnswers9999WhenIdle()
        {
            // A 4 s reader delay keeps BN busy long enough for the second ST, sent 1.5 s later, to
            // find a running trade.
            using (var pos = Pos("--delay 4"))
            {
                Assert.Equal("ST9999", Send(pos, Sub("ST")).Substring(5, 6));
                var bn = Task.Run(() => pos.Send(Sub("BN")));
                Thread.Sleep(1500);
                Assert.Equal("ST0000", Send(pos, Sub("ST")).Substring(5, 6));
                // The interrupted BN still gets a reply, with code 1000.
                Assert.Equal("BN1000", Ks.GetString(bn.Result).Substring(5, 6));
                Assert.Equal("S80000", Send(pos, Sub("S8")).Substring(5, 6));   // 중지 뒤 다음 요청은 평소대로
            }
        }
    }
}
