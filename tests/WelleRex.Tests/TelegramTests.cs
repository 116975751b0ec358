/*
 * Checks the byte layout of NI request telegrams, parsing of NI and CI responses, and how the
 * TelegramChecker and TelegramTempChecker singletons classify input as NI, CI, Sub or NONE.
 * Telegrams are built and read as text through Telegram.KsEnc, so string offsets match byte
 * offsets.
 */
using System;
using System.Linq;
using Xunit;

namespace WelleRex.Tests
{
    public class TelegramTests
    {
        /// <summary>
        /// Pads a field to its fixed width on the right, as fixed-width fields are laid out.
        /// </summary>
        static string P(string s, int n) { return s.PadRight(n); }

        static Telegram_NI MsRequest()
        {
            return new Telegram_NI
            {
                TransType = "MS", TransType3 = "0200", TerminalNo = "DPT0TEST03", Merchant = "0001",
                TelegramNo = 1, TotalAmount = 1004, Tax = 91, SupplyAmount = 913
            };
        }

        [Fact]
        public void NiRequestHasHostOffsetsAndNiResponseParses()
        {
            byte[] req = MsRequest().GetData();
            string s = Telegram.KsEnc.GetString(req);
            // 456 bytes is the 4-digit count 0452 plus the 452 bytes that follow it.
            Assert.Equal(456, req.Length);
            Assert.Equal("0452", s.Substring(0, 4));            // 뒤따르는 바이트 수
            Assert.Equal(0x02, req[4]);
            Assert.Equal("MS010200N", s.Substring(5, 9));       // TransType(5) TransType2 TransType3 TransType4
            Assert.Equal(0x1C, req[191]);
            // The total amount is zero-filled to 12 digits.
            Assert.Equal("000000001004", s.Substring(194, 12));
            Assert.Equal(new byte[] { 0x03, 0x0D }, req.Skip(req.Length - 2).ToArray());

            string body = "MS010210N" + "DPT0TEST03" + "0001" + "000000000001" + "O" + "0000" + "0000"
                + "250101120000" + "1" + P("APPROVED", 16) + P("", 16) + P("30012345", 12)
                + new string(' ', 89) + "000000000" + new string('0', 27) + new string(' ', 225);
            // 458 characters: the 4-digit count plus the 454 that follow it.
            string res = "0454\u0002" + body + "\u0003\r";
            Assert.Equal(458, res.Length);
            byte[] buf = new byte[2048];                         // 승인 응답 버퍼(MaxBufferSize)
            byte[] raw = Telegram.KsEnc.GetBytes(res);
            Buffer.BlockCopy(raw, 0, buf, 0, raw.Length);

            var tg = new Telegram_NI_Res();
            Assert.True(tg.SetData(buf));
            Assert.Equal("O", tg.Status);
            // Fields come back with their padding: 12 characters for the approval number, 16 for
            // the message.
            Assert.Equal("30012345    ", tg.ApprNo);
            Assert.Equal("APPROVED        ", tg.Message1);
        }

        [Fact]
        public void CheckerClassifiesNiCiSubAndRejectsTruncatedNi()
        {
            TelegramChecker ck = TelegramChecker.Instance;
            string ni = Telegram.KsEnc.GetString(MsRequest().GetData());

            ck.InitTelegram(ni);
            Assert.Equal(TelegramBranch.NI, ck.SetTelegramDetail());
            Assert.Equal(TelegramDistribution.Normal, ck.GetDistribution);

            // 4 + 1 + 2 + 345 + 2 gives the 354 bytes of a cash IC telegram.
            ck.InitTelegram("0350\u0002CI" + new string(' ', 345) + "\u0003\r");   // 현금IC 354 B, [270] != 'N'
            Assert.Equal(TelegramBranch.CI, ck.SetTelegramDetail());
            Assert.Equal(TelegramDistribution.Normal, ck.GetDistribution);

            ck.InitTelegram("0350\u0002CI" + new string(' ', 345) + "\u0003 ");   // CR 자리만 틀린 현금IC
            Assert.Equal(TelegramBranch.NONE, ck.SetTelegramDetail());
            // 1 + 169 gives 170 bytes.
            ck.InitTelegram("\u0002" + new string('A', 169));   // 170 B, [169] 가 ETX 가 아닌 CAT 전문
            Assert.Equal(TelegramBranch.NONE, ck.SetTelegramDetail());

            // S2R is classified as a Sub telegram for the reader.
            ck.InitTelegram("\u00020003S2R\u0003\r");
            Assert.Equal(TelegramBranch.Sub, ck.SetTelegramDetail());
            Assert.Equal(TelegramDistribution.Sub_S2, ck.GetDistribution);
            Assert.Equal(SubDeviceType.READER, ck.SubDeviceType);

            // Cut to 300 bytes plus ETX and CR, the NI check fails and nothing else accepts it.
            ck.InitTelegram(ni.Substring(0, 300) + "\u0003\r");
            Assert.Equal(TelegramCheckResponse.NONE, ck.IsTelegram_NI());
            Assert.Equal(TelegramBranch.NONE, ck.SetTelegramDetail());

            TelegramTempChecker tk = TelegramTempChecker.Instance;   // 거래 중 받은 JSONP NI: CQ 가 아니면 그대로 NI 검사로
            tk.InitTelegram("AP" + ni);
            Assert.Equal(TelegramCheckResponse.NONE, tk.IsTelegram_JsonP_CQ());
            Assert.Equal(TelegramCheckResponse.OK, tk.IsTelegram_JsonP_NI());
        }

        [Fact]
        public void CiKeepsItsTwelveDigitTelegramNumberToTheVanAndBack()
        {
            // 전문일련번호 = 일자(8)+일련번호(4)
            var ci = Telegram_CI.SetTelegramField_Byte(Telegram.KsEnc.GetBytes("0350\u0002CIDPT0TEST030001202612170001" + "01" + new string(' ', 317) + "\u0003\r"));
            // Offset 21 is after the count (4), STX (1), CI (2), terminal number (10) and merchant
            // (4).
            Assert.Equal("202612170001", Telegram.KsEnc.GetString(ci.GetData()).Substring(21, 12));
            var res = new Telegram_CI_Res();
            Assert.True(res.SetData(Telegram.KsEnc.GetBytes("0262\u0002CIDPT0TEST030001202612170001" + "01O" + new string(' ', 228) + "\u0003\r")));
            // TELEGRAMNO must keep all twelve digits through the JSON conversion and its ToString.
            Assert.Equal("202612170001", res.ConvertResTelegramCIToJson(res).TELEGRAMNO.ToString());
        }
    }
}
