using System;
using Xunit;

namespace WelleRex.Tests
{
    /// <summary>
    /// 키 없는 리더기의 NI 승인: VAN "카드 복호화오류" -> KeyInjectForkHandler (키서버 MSAU/MSIK, libksnetenc, 리더기 C0/CA/CB)
    /// -> 재거래 승인 (issue 18). 포트 27515/27598/10063, tty 93
    /// </summary>
    public class KeyInjectionTests
    {
        static byte[] Ni(long amount)
        {
            return new Telegram_NI
            {
                TransType = "IC", TransType3 = "0200", TerminalNo = "DPT0TEST03", Merchant = "0001", TelegramNo = 1,
                TotalAmount = amount, Tax = amount / 11, SupplyAmount = amount - amount / 11
            }.GetData();
        }

        static Telegram_NI_Res Res(byte[] raw)
        {
            Assert.NotNull(raw);
            var buf = new byte[2048];
            Buffer.BlockCopy(raw, 0, buf, 0, raw.Length);
            var res = new Telegram_NI_Res();
            Assert.True(res.SetData(buf));
            return res;
        }

        [Fact]
        public void KeylessKnfReaderIsInjectedAndTheApprovalGoesThrough()
        {
            using (var pos = new PosFixture(27515, 27598, 10063, "/dev/ttyUSB93", "--delay 0.3 --model KNF-F2 --no-key"))
            {
                Assert.Equal("O", Res(pos.Send(Ni(1004), 90000)).Status);
                // 리더기가 키서버가 발급한 키를 가졌다: 다음 승인은 주입 없이 바로 승인
                Assert.Equal("O", Res(pos.Send(Ni(2008))).Status);
            }
        }

        [Fact]
        public void KeylessReaderOfAnotherMakerGetsTheRefusalWithoutInjection()
        {
            using (var pos = new PosFixture(27515, 27598, 10063, "/dev/ttyUSB93", "--delay 0.3 --model KSR-01 --no-key"))
            {
                var res = Res(pos.Send(Ni(1004)));
                Assert.Equal("X", res.Status);
                Assert.Equal("카드 복호화오류", res.Message1.Trim());
            }
        }
    }
}
