/*
 * Generic handler type taking the sender and enqueue event data typed by T.
 */
namespace WelleRex
{
    public delegate void DidEnqueueEventHandler<T>(object sender, DidEnqueueEventArgs<T> e);
}
