namespace WelleRex
{
    /// <summary>
    /// This includes KSR_TCP_11 and KSR_TCP_21, which QRMultiPadEnum names TDR_11 and TDR_21 for
    /// the same numbers.
    /// </summary>
    public enum NFCReaderEnum
    {
        KSP_6000 = 30,
        KSP_6000S = 31,
        SPAY_8800 = 32,
        SPD_800KS = 33,
        SPAY_600KS = 80,
        SPAY_9000KS     = 81,       // in, out (S9 Signpad Special version)
        KSP_S7 = 5,
        KSP_S8 = 6,
        KSP_S8A = 11,
        KSR_TCP_11 = 61,
        KSR_TCP_21 = 62,
        TS_KN_RA0002    = 87,       // in2  - 토스 단말기(NorveRix Device)
        TS_RA0001       = 88,       // in2  - 토스 단말기(Non-NorveRix Device)
        KNF_F2          = 90,       // in2  - 단말사 : 에프솔루션, 토스(NorveRix Device)
        NC1_KSN_MP250001 = 86,      // in2  - 네이버 다날 통합단말기
    }
}
