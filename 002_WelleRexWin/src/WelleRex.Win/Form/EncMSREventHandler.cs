/*
 * Handler type whose sender is typed as EncMSRManager rather than a plain object.
 */
namespace WelleRex
{
    public delegate void EncMSREventHandler(EncMSRManager sender, EncMSREventArgs args);
}
