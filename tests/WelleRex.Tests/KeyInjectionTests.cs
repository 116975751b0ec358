using Xunit;

namespace WelleRex.Tests
{
    /// <summary>
    /// 키 없는 리더기의 NI 승인: VAN "카드 복호화오류" -> KeyInjectForkHandler (키서버 MSAU/MSIK, libksnetenc, 리더기 C0/CA/CB)
    /// -> 재거래 승인. 포트 27515/27598/10063, tty 93
    /// </summary>
    public class KeyInjectionTests
    {
        [Fact]
        public void KeylessKnfReaderIsInjectedAndTheApprovalGoesThrough()
        {
            // A KNF-F2 reader started without a key is the case that is injected; the KSR-01 test
            // below is not.
            using (var pos = new PosFixture(27515, 27598, 10063, "/dev/ttyUSB93", "--delay 0.3 --model KNF-F2 --no-key"))
            {
                // The 90 s timeout covers the key server round trip and the reader injection
                // before the retried approval.
                Assert.Equal("O", PosPaymentTests.Res(pos.Send(PosPaymentTests.Ni("0200", 1004), 90000)).Status);
                // 리더기가 키서버가 발급한 키를 가졌다: 다음 승인은 주입 없이 바로 승인
                Assert.Equal("O", PosPaymentTests.Res(pos.Send(PosPaymentTests.Ni("0200", 2008))).Status);
            }
        }

        [Fact]
        public void KeylessReaderOfAnotherMakerGetsTheRefusalWithoutInjection()
        {
            // Both tests share ports and tty 93; xUnit runs the tests of one class one after
            // another.
            using (var pos = new PosFixture(27515, 27598, 10063, "/dev/ttyUSB93", "--delay 0.3 --model KSR-01 --no-key"))
            {
                var res = PosPaymentTests.Res(pos.Send(PosPaymentTests.Ni("0200", 1004)));
                Assert.Equal("X", res.Status);
                Assert.Equal("카드 복호화오류", res.Message1.Trim());
            }
        }
    }
}
