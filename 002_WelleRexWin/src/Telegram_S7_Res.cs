/*
 * Holds a decoded S7 reply carrying a reader name and maps it into Telegram_Json_S7_Res.
 * DefineFields gives the frame layout, the properties keep the parsed values, and
 * ConvertResTelegramS7ToJson copies CommandID and ReaderName across.
 */
using System.Collections.Generic;

namespace WelleRex
{
    public class Telegram_S7_Res : Telegram
    {
        int length;
        string _commandID;
        string _errorCode;
        string _readerName;

        protected override TelegramType DefineType()
        {
            return TelegramType.Response;
        }

        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.OW_Res;
        }
        protected override List<TelegramField> DefineFields()
        {
            // The Length default of 24 covers CommandID 2, ErrorCode 4 and ReaderName 16, plus 1
            // each for ETX and CR. ReaderName is a fixed 16-character slot that defaults to empty.
            return new List<TelegramField>()
            {
                new TelegramField(0, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.STX),
                new TelegramField(1, "Length", TelegramFieldType.Number, new TelegramFieldLength(4), 24),
                new TelegramField(2, "CommandID", TelegramFieldType.Charactor, new TelegramFieldLength(2), "S7"),
                new TelegramField(3, "ErrorCode", TelegramFieldType.Charactor, new TelegramFieldLength(4), ReaderDefine.R_SUCCESS),
                new TelegramField(4, "ReaderName", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""),
                new TelegramField(5, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.ETX),
                new TelegramField(6, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.CR),

            };
        }

        public int Length { get => length; set => length = value; }
        public string CommandID
        {
            get => _commandID;
            set
            {
                _commandID = value;
            }
        }

        /// <summary>
        /// Plain storage: unlike the ErrorCode setter in Telegram_S8_Res, assigning this enables no
        /// fields.
        /// </summary>
        public string ErrorCode
        {
            get => _errorCode;
            set
            {
                _errorCode = value;
            }
        }

        public string ReaderName
        {
            get => _readerName;
            set
            {
                _readerName = value;
            }
        }

        /// <summary>
        /// Reads orgTelegram rather than this instance. ReaderName goes over exactly as stored,
        /// with no trimming here, and ErrorCode is not copied.
        /// </summary>
        public Telegram_Json_S7_Res ConvertResTelegramS7ToJson(Telegram_S7_Res orgTelegram)
        {
            Telegram_Json_S7_Res resTelegramJson = new Telegram_Json_S7_Res();

            resTelegramJson.TRADEFLAG = orgTelegram.CommandID;
            resTelegramJson.READERNAME = orgTelegram.ReaderName;

            return resTelegramJson;
        }
    }
}
