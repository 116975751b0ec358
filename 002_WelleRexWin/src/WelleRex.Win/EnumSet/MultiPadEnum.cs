namespace WelleRex
{
    /// <summary>
    /// Numbers match the DeviceCategoryEnum members of the same names. Members are listed out of
    /// numeric order, so check by value before adding one.
    /// </summary>
    public enum MultiPadEnum
    {
        SPAY_600KS      = 80,       // in, out (Signpad)
        SPAY_8800       = 32,       // in, out
        SPAY_9000KS     = 81,       // in, out (S9 Signpad Special version)
        SPD_800KS       = 33,       // in, out (keypadpro, s9)
        KSP_6000        = 30,
        KSP_S5          = 3,        // in, out (Blackbox)
        KSP_S6          = 4,        // in, out (Blackbox)
        KSP_S7          = 5,        // in, out (Blackbox)
        KSP_S8          = 6,        // in, out (Blackbox)
        KSP_S8A         = 11,       // in, out (Blackbox)
        KSP_6000S       = 31,       // in, out
        TS_KN_RA0002    = 87,       // in2  - 토스 단말기(NorveRix Device)
        TS_RA0001       = 88,       // in2  - 토스 단말기(Non-NorveRix Device)
        NC1_KSN_MP250001 = 86,      // in2  - 네이버 다날 통합단말기
    }
}
