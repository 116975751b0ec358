/*
 * Holds a decoded BN reply carrying a 6-character CardBin and turns it into a
 * Telegram_Json_BN_Res. DefineFields lays out the frame from STX to CR, the properties keep the
 * parsed values, and ConvertResTelegramBNToJson copies them across.
 */
using System.Collections.Generic;

namespace WelleRex
{
    public class Telegram_BN_Res : Telegram
    {
        int length;
        string _commandID;
        string _resCode;
        string _cardBin;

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
            // Index order is frame order. ResCode defaults to ReaderDefine.R_SUCCESS and the
            // 6-wide CardBin defaults to empty.
            return new List<TelegramField>()
            {
                new TelegramField(0, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.STX),
                new TelegramField(1, "Length", TelegramFieldType.Number, new TelegramFieldLength(4), 11),
                new TelegramField(2, "CommandID", TelegramFieldType.Charactor, new TelegramFieldLength(2), "BN"),
                new TelegramField(3, "ResCode", TelegramFieldType.Charactor, new TelegramFieldLength(4), ReaderDefine.R_SUCCESS),
                new TelegramField(4, "CardBin", TelegramFieldType.Charactor, new TelegramFieldLength(6), ""),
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

        public string ResCode
        {
            get => _resCode;
            set
            {
                _resCode = value;
            }
        }

        /// <summary>
        /// The property is spelled CardBIN while the frame field is named CardBin; the JSON mapping
        /// below reads this property.
        /// </summary>
        public string CardBIN
        {
            get => _cardBin;
            set
            {
                _cardBin = value;
            }
        }

        /// <summary>
        /// Works on orgTelegram, not on this instance. CommandID becomes TRADEFLAG, CardBIN becomes
        /// CARDBIN, and ResCode is passed through unchanged as RESPCODE, so a failure code reaches
        /// the JSON reply as it is.
        /// </summary>
        public Telegram_Json_BN_Res ConvertResTelegramBNToJson(Telegram_BN_Res orgTelegram)
        {
            Telegram_Json_BN_Res resTelegramJson = new Telegram_Json_BN_Res();

            resTelegramJson.TRADEFLAG = orgTelegram.CommandID;
            resTelegramJson.CARDBIN = orgTelegram.CardBIN;
            resTelegramJson.RESPCODE = orgTelegram.ResCode;

            return resTelegramJson;
        }
    }
}
