/*
 * Generic handler type taking the sender and dequeue event data typed by T.
 */
namespace WelleRex
{
    public delegate void DidDequeueEventHandler<T>(object sender, DidDequeueEventArgs<T> e);
}
