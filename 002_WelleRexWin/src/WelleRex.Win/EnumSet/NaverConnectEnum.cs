namespace WelleRex
{
    /// <summary>
    /// Value 86 matches DeviceCategoryEnum.NC1_KSN_MP250001.
    /// </summary>
    public enum NaverConnectEnum
    {
        NC1_KSN_MP250001 = 86,      // in2  - 네이버 다날 통합단말기
    }
}
