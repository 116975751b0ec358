/*
 * Conventional sender-plus-arguments handler type carrying KsSockEventArgs.
 */
namespace WelleRex
{
    public delegate void KsSockEventHandler(object sender, KsSockEventArgs args);
}
