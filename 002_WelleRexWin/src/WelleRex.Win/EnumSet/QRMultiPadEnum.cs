namespace WelleRex
{
    public enum QRMultiPadEnum
    {
        SPAY_600KS      = 80,       // in, out (Signpad)
        SPAY_9000KS     = 81,       // in, out (S9 Signpad Special version)
        SPD_800KS       = 33,       // in, out (keypadpro, s9)
        KSP_S5          = 3,        // in, out (Blackbox)
        KSP_S7          = 5,        // in, out (Blackbox)
        KSP_S8          = 6,        // in, out (Blackbox)
        KSP_S8A         = 11,       // in, out (Blackbox)
        /// <summary>
        /// 61 and 62 are KSR_TCP_11 and KSR_TCP_21 in DeviceCategoryEnum; the rest match by name.
        /// </summary>
        TDR_11          = 61,       // in2  - 스캔방식 QR리더기
        TDR_21          = 62,       // in2  - ToTech_RBA (TGR-12)
        TS_KN_RA0002    = 87,       // in2  - 토스 단말기(NorveRix Device)
        TS_RA0001       = 88,       // in2  - 토스 단말기(Non-NorveRix Device)
        NC1_KSN_MP250001 = 86,      // in2  - 네이버 다날 통합단말기
    }
}
