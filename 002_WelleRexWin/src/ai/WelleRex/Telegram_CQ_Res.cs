/*
 * Defines the fixed-width CQ response telegram, with all values held as strings. In
 * CQAdmissionHandler a successful query fills one of these with pre-padded amounts, and an
 * exception fills one with only a status, code and message. ConvertResTelegramCQToJson copies such
 * a telegram into a Telegram_Json_CQ_Res: it sets a fixed result code and error code and replaces
 * null fields with empty strings. The field list gives the byte layout that the Telegram base
 * class works with.
 */
using System.Collections.Generic;

namespace WelleRex
{
    /// <summary>
    /// Declared as a Response telegram of sort CQ_Res; the layout's only non-empty defaults are
    /// "CQ" and "0210".
    /// </summary>
    public class Telegram_CQ_Res : Telegram
    {
        /// <summary>
        /// Nothing in the handler sets this, so the JSON conversion's fallback to "CQ" applies to
        /// responses built there.
        /// </summary>
        private string _tradeFlag; 
        private string _transType; 
        private string _status; 
        private string _resCode; 
        private string _message1; 
        private string _approvalNo; 
        private string _tradeDate; 
        private string _tradeTime; 
        private string _goveCode; 
        private string _currencyType; 
        /// <summary>
        /// Held as text, unlike the doubles in the request telegram, so the code that fills it must
        /// pad it itself; the handler uses seven zero-padded digits.
        /// </summary>
        private string _totalPayAmount; 
        private string _taxableAmount; 
        private string _taxAmount; 
        private string _taxFreeAmount; 
        private string _printCount; 

        protected override TelegramType DefineType() 
        { 
            return TelegramType.Response;
        }

        protected override TelegramSort DefineFormat() 
        {
            return TelegramSort.CQ_Res;
        }

        /// <summary>
        /// Data fields start at offset 7, as in the request: TransType 7, Status 11, ResCode 12 and
        /// Message1 16 (100 wide). After that come ApprovalNo 116, TradeDate 138, TradeTime 144 (8
        /// wide), GoveCode 152, CurrencyType 154, then the four amounts at 157, 164, 171 and 178,
        /// and PrintCount 185. Including ETX and CR the layout is 189 bytes.
        /// </summary>
        protected override List<TelegramField> DefineFields() 
        { 
            return new List<TelegramField>() {
                new TelegramField(0, "", TelegramFieldType.Length_All, new TelegramFieldLength(4), 0),
                new TelegramField(1, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0002'),
                new TelegramField(2, "TradeFlag", TelegramFieldType.Charactor, new TelegramFieldLength(2), "CQ"),
                new TelegramField(3, "TransType", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0210"),
                new TelegramField(4, "Status", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                new TelegramField(5, "ResCode", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""),
                new TelegramField(6, "Message1", TelegramFieldType.Charactor, new TelegramFieldLength(100), ""),
                new TelegramField(7, "ApprovalNo", TelegramFieldType.Charactor, new TelegramFieldLength(22), ""),
                new TelegramField(8, "TradeDate", TelegramFieldType.Charactor, new TelegramFieldLength(6), ""),
                new TelegramField(9, "TradeTime", TelegramFieldType.Charactor, new TelegramFieldLength(8), ""),
                new TelegramField(10, "GoveCode", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                new TelegramField(11, "CurrencyType", TelegramFieldType.Charactor, new TelegramFieldLength(3), ""),
                new TelegramField(12, "TotalPayAmount", TelegramFieldType.Charactor, new TelegramFieldLength(7), ""),
                new TelegramField(13, "TaxableAmount", TelegramFieldType.Charactor, new TelegramFieldLength(7), ""),
                new TelegramField(14, "TaxAmount", TelegramFieldType.Charactor, new TelegramFieldLength(7), ""),
                new TelegramField(15, "TaxFreeAmount", TelegramFieldType.Charactor, new TelegramFieldLength(7), ""),
                new TelegramField(16, "PrintCount", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                new TelegramField(17, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0003'),
                new TelegramField(18, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\r')
            };
        }
        public string TradeFlag { get => _tradeFlag; set => _tradeFlag = value; }
        public string TransType { get => _transType; set => _transType = value; }
        public string Status { get => _status; set => _status = value; }
        public string ResCode { get => _resCode; set => _resCode = value; }
        public string Message1 { get => _message1; set => _message1 = value; }
        public string ApprovalNo { get => _approvalNo; set => _approvalNo = value; }
        public string TradeDate { get => _tradeDate; set => _tradeDate = value; }
        public string TradeTime { get => _tradeTime; set => _tradeTime = value; }
        public string GoveCode { get => _goveCode; set => _goveCode = value; }
        public string CurrencyType { get => _currencyType; set => _currencyType = value; }
        public string TotalPayAmount { get => _totalPayAmount; set => _totalPayAmount = value; }
        public string TaxableAmount { get => _taxableAmount; set => _taxableAmount = value; }
        public string TaxAmount { get => _taxAmount; set => _taxAmount = value; }
        public string TaxFreeAmount { get => _taxFreeAmount; set => _taxFreeAmount = value; }
        public string PrintCount { get => _printCount; set => _printCount = value; }

        /// <summary>
        /// Reads only the orgTelegram argument and none of this instance's own fields, so it can be
        /// called on any instance.
        /// </summary>
        public Telegram_Json_CQ_Res ConvertResTelegramCQToJson(Telegram_CQ_Res orgTelegram)
        {
            Telegram_Json_CQ_Res jsonTg = new Telegram_Json_CQ_Res();
            // RES and ERRCODE are fixed success values even when the source telegram carries
            // Status "X" and ResCode "1000". Callers must look at STATUS and RESPCODE to tell the
            // outcome.
            jsonTg.RES = "0000";
            jsonTg.MSG = null;
            jsonTg.ERRCODE = "00";
            jsonTg.TRADEFLAG = orgTelegram.TradeFlag ?? "CQ";
            // The JSON names differ from the telegram's names: TransType becomes TELEGRAMFLAG and
            // ResCode becomes RESPCODE.
            jsonTg.TELEGRAMFLAG = orgTelegram.TransType ?? "";
            jsonTg.STATUS = orgTelegram.Status ?? "";
            jsonTg.RESPCODE = orgTelegram.ResCode ?? "";
            jsonTg.MESSAGE1 = orgTelegram.Message1 ?? "";
            jsonTg.APPROVALNO = orgTelegram.ApprovalNo ?? "";
            jsonTg.TRADEDATE = orgTelegram.TradeDate ?? "";
            jsonTg.TRADETIME = orgTelegram.TradeTime ?? "";
            jsonTg.GOVECODE = orgTelegram.GoveCode ?? "";
            jsonTg.CURRENCYCODE = orgTelegram.CurrencyType ?? "";
            // The amounts are copied as strings without reformatting, so the seven-digit padding
            // applied by the handler carries into AMT, TAXATION, VAT and TAXFREEAMT.
            jsonTg.AMT = orgTelegram.TotalPayAmount ?? "";
            jsonTg.TAXATION = orgTelegram.TaxableAmount ?? "";
            jsonTg.VAT = orgTelegram.TaxAmount ?? "";
            jsonTg.TAXFREEAMT = orgTelegram.TaxFreeAmount ?? "";
            jsonTg.PRINTCNT = orgTelegram.PrintCount ?? "";
            return jsonTg;
        }
    }
}
