/*
 * Holds a decoded S2 reply carrying a device type, COM port and baud rate, and maps it into
 * Telegram_Json_S2_Res. DefineFields fixes the frame layout, the properties keep the parsed
 * values, and ConvertResTelegramS2ToJson copies them field for field.
 */
using System.Collections.Generic;

namespace WelleRex
{
    public class Telegram_S2_Res : Telegram
    {
        int length;
        string _commandID;
        string _errorCode;
        string _deviceType;
        string _comport;
        string _baudRate;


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
            // The Length default of 17 is the sum of the widths after it: CommandID 2, ErrorCode
            // 4, DeviceType 1, ComPort 2 and BaudRate 6, plus 1 each for ETX and CR. A six-digit
            // rate such as 115200 exactly fills the BaudRate slot.
            return new List<TelegramField>()
            {
                new TelegramField(0, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.STX),
                new TelegramField(1, "Length", TelegramFieldType.Number, new TelegramFieldLength(4), 17),
                new TelegramField(2, "CommandID", TelegramFieldType.Charactor, new TelegramFieldLength(2), "S2"),
                new TelegramField(3, "ErrorCode", TelegramFieldType.Charactor, new TelegramFieldLength(4), ReaderDefine.R_SUCCESS),
                new TelegramField(4, "DeviceType", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                new TelegramField(5, "ComPort", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                new TelegramField(6, "BaudRate", TelegramFieldType.Charactor, new TelegramFieldLength(6), ""),
                new TelegramField(7, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.ETX),
                new TelegramField(8, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.CR),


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

        /// <summary>
        /// The property is named Comport while the frame field is named ComPort; the conversion
        /// below reads this property.
        /// </summary>
        public string Comport
        {
            get => _comport;
            set => _comport = value;
        }

        public string BaudRate
        {
            get => _baudRate;
            set => _baudRate = value;
        }

        /// <summary>
        /// Works on orgTelegram, not this instance. CommandID is copied to TRADEFLAG, and the three
        /// device values are copied unchanged. ErrorCode is not copied, so RESPCODE is not set
        /// here.
        /// </summary>
        public Telegram_Json_S2_Res ConvertResTelegramS2ToJson(Telegram_S2_Res orgTelegram)
        {
            Telegram_Json_S2_Res resTelegramJson = new Telegram_Json_S2_Res();

            resTelegramJson.TRADEFLAG = orgTelegram.CommandID;
            resTelegramJson.DEVICETYPE = orgTelegram.DeviceType;
            resTelegramJson.COMPORT = orgTelegram.Comport;
            resTelegramJson.BAUDRATE= orgTelegram.BaudRate;

            return resTelegramJson;
        }
    }
}
