/*
 * Key-in pad models, reusing device codes 9 and 31 from DeviceCategoryEnum.
 */
namespace WelleRex
{
    public enum KeyInPadEnum
    {
        KSP_S3 = 9,
        KSP_6000S = 31,
    }
}
