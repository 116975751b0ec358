/*
 * Parameterless void callback type for a cancel signal; handlers receive no data.
 */
namespace WelleRex
{
    public delegate void CancelSignalHandler();
}
