namespace WelleRex
{
    /// <summary>
    /// Values 86 to 88 match the DeviceCategoryEnum members of the same names.
    /// </summary>
    public enum TCDeviceEnum
    {
        NC1_KSN_MP250001 = 86,      // in2  - 네이버 다날 통합단말기
        TS_KN_RA0002 = 87,       // in2  - 토스 단말기(NorveRix Device)
        TS_RA0001 = 88,       // in2  - 토스 단말기(Non-NorveRix Device)
    }
}
