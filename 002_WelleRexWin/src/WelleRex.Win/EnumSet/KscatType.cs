/*
 * Distinguishes the Standard and KIOSK operating types, with Standard as default 0.
 */
using System.Windows.Forms;


namespace WelleRex
{
    public enum KscatType
    {
        Standard,
        KIOSK
    }
}
