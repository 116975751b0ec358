namespace WelleRex
{
    /// <summary>
    /// 은련(UnionPay) AID 카드를 서명패드 PIN 입력으로 처리하는 리더기 (DeviceCategoryEnum 부분집합)
    /// PIN 입력부가 없는 NorveRix 단독 리더기
    /// </summary>
    public enum UnionAIDDeviceEnum
    {
        KSR_01          = 0,        // in, out
        KSR_02          = 1,        // in, out
        KSR_02A         = 2,        // in, out
    }
}
