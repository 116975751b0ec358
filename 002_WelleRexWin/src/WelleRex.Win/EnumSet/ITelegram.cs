using System;

namespace WelleRex
{
    public interface ITelegram
    {
        TelegramType Type { get; }

        /// <summary>
        /// Telegram Format
        /// </summary>
        TelegramSort Format { get; }

        void Initialize();

        /// <summary>
        /// Telegram Length
        /// </summary>
        int GetLength();

        byte[] GetData();


        /// <summary>
        /// The New get and set pair sits beside the original pair, and implementations must provide
        /// both.
        /// </summary>
        byte[] GetDataNew();

        string GetStrData();

        /// <summary>
        /// SetData of Telegram
        /// </summary>
        bool SetData(byte[] data);


        bool SetDataNew(byte[] data);

    }
}
