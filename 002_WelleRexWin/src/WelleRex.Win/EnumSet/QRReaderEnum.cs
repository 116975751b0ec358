/*
 * Single QR reader model, KSR_06, carrying the device-category code 10.
 */
namespace WelleRex
{
    public enum QRReaderEnum
    {
        KSR_06 = 10,       // in
    }
}
