/*
 * Handler type whose sender is typed as EncCatManager rather than a plain object.
 */
namespace WelleRex
{
    public delegate void EncCatEventHandler(EncCatManager sender, EncCatEventArgs args);
}
