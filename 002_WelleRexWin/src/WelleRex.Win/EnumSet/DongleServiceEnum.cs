/*
 * Dongle service kinds with explicit values 0 through 4, starting with Signpad.
 */
namespace WelleRex
{
    public enum DongleServiceEnum
    {
        Signpad = 0,
        Pinpad = 1,
        Unionpay = 2,
        Password = 3,
        NoCVM = 4
    }
}
