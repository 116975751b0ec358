/*
 * Declares socket event kinds, from accept and receive to disconnect, and an error-source enum
 * with None, WinSock and KsSock.
 */
using System.Net.Sockets;

namespace WelleRex
{
    public enum KsSockEventType
    {
        Error,
        Accept,
        Receive,
        Send,
        Dispose,
        Listener,
        Disconnect,
    }

    public enum KsSockErrorType
    {
        None,
        WinSock,
        KsSock,
    }
}
