/*
 * Holds a single device code, KSP_6000S = 31, the same value DeviceCategoryEnum uses.
 */
namespace WelleRex
{
    public enum DCCSelectEnum
    {
        KSP_6000S = 31,
    }
}
