/*
 * Maps the fixed-width S3 reply into a Telegram_Json_S3_Res. DefineFields gives the frame layout
 * and the properties hold the decoded values. ConvertResTelegramS3ToJson copies them into the JSON
 * reply, folding DeviceType and Filler into one FILLER value.
 */
using System.Collections.Generic;

namespace WelleRex
{
    public class Telegram_S3_Res : Telegram
    {
        int length;
        string _commandID;
        string _errorCode;
        string _deviceType;
        string _filler;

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
            // Fields are listed in frame order from STX to the closing ETX and CR. The Length
            // default of 18 equals the widths after it: 2 + 4 + 1 + 9, plus 1 each for ETX and CR.
            return new List<TelegramField>()
            {
                new TelegramField(0, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.STX),
                new TelegramField(1, "Length", TelegramFieldType.Number, new TelegramFieldLength(4), 18),
                new TelegramField(2, "CommandID", TelegramFieldType.Charactor, new TelegramFieldLength(2), "S3"),
                new TelegramField(3, "ErrorCode", TelegramFieldType.Charactor, new TelegramFieldLength(4), ReaderDefine.R_SUCCESS),
                new TelegramField(4, "DeviceType", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                new TelegramField(5, "Filler", TelegramFieldType.Charactor, new TelegramFieldLength(9), ""),
                new TelegramField(6, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.ETX),
                new TelegramField(7, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.CR),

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

        public string ErrorCode
        {
            get => _errorCode;
            set
            {
                _errorCode = value;
            }
        }

        public string DeviceType
        {
            get => _deviceType;
            set
            {
                _deviceType = value;
            }
        }

        public string Filler
        {
            get => _filler;
            set => _filler = value;
        }

        /// <summary>
        /// Reads from orgTelegram rather than from this instance, and copies no ErrorCode.
        /// DeviceType and Filler are joined, then padded with spaces on the right to 10, the width
        /// of the JSON FILLER field: "1" and "AB" give "1AB" plus 7 spaces. A null part counts as
        /// empty in the concatenation, and PadRight never shortens a joined value that is already
        /// longer than 10 characters.
        /// </summary>
        public Telegram_Json_S3_Res ConvertResTelegramS3ToJson(Telegram_S3_Res orgTelegram)
        {
            Telegram_Json_S3_Res resTelegramJson = new Telegram_Json_S3_Res();

            resTelegramJson.TRADEFLAG = orgTelegram.CommandID;
            resTelegramJson.FILLER = (orgTelegram.DeviceType + orgTelegram.Filler).PadRight(10);

            return resTelegramJson;
        }
    }
}
