/*
 * Firmware maker types with implicit values, so KNF is 6, after UNSUPPORTED at 5.
 */
namespace WelleRex
{
    public enum ManufactureFirmType
    {
        NORVERIX,
        SCSPRO,
        SCSPRO_KSR,
        TITENG_TTM,
        TITENG_TDR,
        UNSUPPORTED,
        KNF,
    }
}
