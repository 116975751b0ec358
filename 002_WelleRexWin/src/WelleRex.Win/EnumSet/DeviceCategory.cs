namespace WelleRex
{        
    /// <summary>
    /// Other device enums in this namespace reuse these numbers, so changing a number here breaks
    /// the match with them. QRMultiPadEnum gives 61 and 62 different names.
    /// </summary>
    public enum DeviceCategoryEnum
    {
        /// <summary>
        /// Because NONE is -1, default(DeviceCategoryEnum) is KSR_01 at 0, so an unset field names
        /// a real device.
        /// </summary>
        NONE            = -1,

        KSR_01          = 0,        // in, out
        KSR_02          = 1,        // in, out
        KSR_02A         = 2,        // in, out
        KSP_S5          = 3,        // in, out (Blackbox)
        KSP_S6          = 4,        // in, out (Blackbox)
        KSP_S7          = 5,        // in, out (Blackbox)
        KSP_S8          = 6,        // in, out (Blackbox)
        KSP_S1          = 7,        // in
        KSP_S2          = 8,        // in
        KSP_S3          = 9,        // in
        KSR_06          = 10,       // in
        KSP_S8A         = 11,       // in, out (Blackbox)
        KSP_6000        = 30,       // in, out
        KSP_6000S       = 31,       // in, out
        SPAY_8800       = 32,       // in, out
        SPD_800KS       = 33,       // in, out (keypadpro, s9)
        KSR_501SM       = 40,       // in2
        KSR_HSMS100     = 41,       // in2
        KSR_PP311SM     = 42,       // in2
        KSR_SMIMU       = 43,       // in2
        QSM_S500TWKN    = 44,       // in2
        KSR_TTM210S     = 50,       // out2
        KSR_TDR210T     = 60,       // in2
        KSR_TCP_11      = 61,       // out2
        KSR_TCP_21      = 62,       // in2 ToTech_RBA (TGR-12)
        SPAY_600KS      = 80,       // in, out (Signpad)
        SPAY_9000KS     = 81,       // in, out (S9 Signpad Special version)
        KSR_633D        = 82,       // in2
        KSR_633R        = 83,       // in2
        KSR_633C        = 84,       // in2
        KSR_633S        = 85,       // in2
        NC1_KSN_MP250001 = 86,      // in2  - 네이버 다날 통합단말기
        TS_KN_RA0002    = 87,       // in2  - 토스 단말기(NorveRix Device)
        TS_RA0001       = 88,       // in2  - 토스 단말기(Non-NorveRix Device)
        KNF_F2          = 90,       // in2  - 단말사 : 에프솔루션, 토스(NorveRix Device)
    }
}
