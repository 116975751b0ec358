using System;

namespace WelleRex
{
    /// <summary>
    /// XModem Abstraction
    /// </summary>
    internal interface IXModem : IDisposable
    {
        /// <summary>
        /// IXModem is IDisposable, so whoever creates one must dispose it.
        /// </summary>
        event Action<bool> OnComplete;

        event Action<int,int> OnSent;

        /// <summary>
        /// Send data
        /// </summary>
        void Send(byte[] data, string readerVersion);
    }
}
