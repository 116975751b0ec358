/*
 * Holds a decoded LT reply, which carries only a command identifier and a 4-character result code.
 * ConvertResTelegramLTToJson turns it into a Telegram_Json_LT_Res.
 */
using System.Collections.Generic;

namespace WelleRex
{
    public class Telegram_LT_Res : Telegram
    {
        int length;
        string _commandID; 
        string _resCode;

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
            // The Length default of 8 covers the 2-character CommandID, the 4-character ResCode,
            // and one byte each for ETX and CR.
            return new List<TelegramField>()
            {
                new TelegramField(0, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.STX),
                new TelegramField(1, "Length", TelegramFieldType.Number, new TelegramFieldLength(4), 8),
                new TelegramField(2, "CommandID", TelegramFieldType.Charactor, new TelegramFieldLength(2), "ST"),
                new TelegramField(3, "ResCode", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0000"),
                new TelegramField(4, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.ETX),
                new TelegramField(5, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.CR),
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

        public string ResCode
        {
            get => _resCode;
            set
            {
                _resCode = value;
            }
        }

        /// <summary>
        /// Reads orgTelegram, not this instance. CommandID goes to TRADEFLAG and ResCode to
        /// RESPCODE, so a code such as "9999" reaches RESPCODE unchanged.
        /// </summary>
        public Telegram_Json_LT_Res ConvertResTelegramLTToJson(Telegram_LT_Res orgTelegram)
        {
            Telegram_Json_LT_Res resTelegramJson = new Telegram_Json_LT_Res();
            resTelegramJson.TRADEFLAG = orgTelegram.CommandID;
            resTelegramJson.RESPCODE = orgTelegram.ResCode;

            if (orgTelegram.ResCode == "9999")
            {
                resTelegramJson.RESPCODE = "9999";
            }

            return resTelegramJson;
        }
    }
}
