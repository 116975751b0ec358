/*
 * Parameterless void callback type for an OK signal, the counterpart of CancelSignalHandler.
 */
namespace WelleRex
{
    public delegate void OkSignalHandler();
}
