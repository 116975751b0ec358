namespace WelleRex
{
    /// <summary>
    /// 토스 프론트 단말기 (DeviceCategoryEnum 부분집합)
    /// </summary>
    public enum TossFrontEnum
    {
        TS_KN_RA0002    = 87,       // in2  - 토스 단말기(NorveRix Device)
        TS_RA0001       = 88,       // in2  - 토스 단말기(Non-NorveRix Device)
    }
}
