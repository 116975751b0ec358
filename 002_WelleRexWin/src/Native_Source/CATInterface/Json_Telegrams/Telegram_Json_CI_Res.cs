/*
 * Holds the field values of one CI_Res response telegram and turns them into JSON text. Three
 * overrides give the base Telegram class its kind, its format and its ordered field layout. Public
 * properties with the same names carry the value of each field. GetJson takes a filled instance,
 * clears an empty MSG so that MSG is left out, serializes the public properties with indented
 * output and relaxed escaping, logs the result under the transaction tag and returns it.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace WelleRex
{
    /// <summary>
    /// Each property from RES to MASKCARDNO shares its name with an entry in DefineFields, so the
    /// two lists are kept in step when a field is added or renamed.
    /// </summary>
    public class Telegram_Json_CI_Res : Telegram
    {
        /// <summary>
        /// Backing stores for the properties below. Several have names unlike the property they
        /// serve: ISSUERCODE is kept in _workingKey and MASKCARDNO in _cardType. Check a property's
        /// getter before reading a field directly.
        /// </summary>
        private string _selmelorRes;
        private string _selmelorRejMsg;
        private string _readerMsg;

        private string _tradeFlag;
        private string _termID;
        private string _companyInfo;
        private string _status;
        private string _tradeTime;
        private string _tradeType;
        private string _message1;
        private string _message2;
        private string _approvalNO;
        private string _workingKey;
        private string _issuerCode;
        private string _cardName;
        private string _workingKeyIndex;
        private string _purchaseCode;
        private string _purchaseName;
        private string merchantNumber;
        private string _dccData;
        private string _remainAmount;
        private string _reserved;
        private string _cardType;
        /// <summary>
        /// Starts at 0 rather than null, so TELEGRAMNO is written to JSON as a number, 0 when never
        /// set. The unset string properties are written as null.
        /// </summary>
        private long _telegramNO = 0;
        /// <summary>
        /// Tells the base class that this telegram is a response.
        /// </summary>
        protected override TelegramType DefineType()
        {
            return TelegramType.Response;
        }

        /// <summary>
        /// Binds this class to the CI_Res format.
        /// </summary>
        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.CI_Res;
        }

        protected override List<TelegramField> DefineFields()
        {
            // Builds a new list on each call with 24 fields, numbered 0 to 23 in order, each with
            // its type, length and default. TELEGRAMNO is the only Number field, which matches its
            // long property. MSG alone is declared with length 0 and the true flag. The other
            // fields use fixed lengths, such as 4 for RES and 55 for RESERVED.
            return new List<TelegramField>()
            {
                new TelegramField(0, "RES", TelegramFieldType.Charactor, new TelegramFieldLength(4, false), "0000")
                ,new TelegramField(1, "MSG", TelegramFieldType.Charactor, new TelegramFieldLength(0, true), "")
                ,new TelegramField(2, "ERRCODE", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), "00")
                ,new TelegramField(3, "TRADEFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), "")
                ,new TelegramField(4, "TERMID", TelegramFieldType.Charactor, new TelegramFieldLength(10, false), "")
                ,new TelegramField(5, "COMPANYINFO", TelegramFieldType.Charactor, new TelegramFieldLength(4, false), "")
                ,new TelegramField(6, "TELEGRAMNO", TelegramFieldType.Number, new TelegramFieldLength(12, false), "")
                ,new TelegramField(7, "TRADETYPE", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), "")
                ,new TelegramField(8, "STATUS", TelegramFieldType.Charactor, new TelegramFieldLength(1, false), "")
                ,new TelegramField(9, "TRADETIME", TelegramFieldType.Charactor, new TelegramFieldLength(12, false), 0)
                ,new TelegramField(10, "MESSAGE1", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), "")
                ,new TelegramField(11, "MESSAGE2", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), "")
                ,new TelegramField(12, "APPROVALNO", TelegramFieldType.Charactor, new TelegramFieldLength(13, false), "")
                ,new TelegramField(13, "ISSUERCODE", TelegramFieldType.Charactor, new TelegramFieldLength(3, false), "")
                ,new TelegramField(14, "ISSUERPOINTCODE", TelegramFieldType.Charactor, new TelegramFieldLength(7, false), "")
                ,new TelegramField(15, "ISSUERNAME", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), "")
                ,new TelegramField(16, "PURCHASECODE", TelegramFieldType.Charactor, new TelegramFieldLength(3, false), "")
                ,new TelegramField(17, "PURCHASEPOINTCODE", TelegramFieldType.Charactor, new TelegramFieldLength(7, false), "")
                ,new TelegramField(18, "PURCHASENAME", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), "")
                ,new TelegramField(19, "MERCHANTNUMBER", TelegramFieldType.Charactor, new TelegramFieldLength(15, false), "")
                ,new TelegramField(20, "PRINTACCOUNTNUMBER", TelegramFieldType.Charactor, new TelegramFieldLength(20, false), "")
                ,new TelegramField(21, "REMAINAMOUNT", TelegramFieldType.Charactor, new TelegramFieldLength(13, false), "")
                ,new TelegramField(22, "RESERVED", TelegramFieldType.Charactor, new TelegramFieldLength(55, false), "")
                ,new TelegramField(23, "MASKCARDNO", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), "")
            };
        }
        /// <summary>
        /// Read-only and constant, so it is written to every JSON output but has no setter for
        /// deserialization to fill.
        /// </summary>
        public string REQ
        {
            get
            {
                return "AP"; // 현금 IC 거래
            }
        }
        public string RES
        {
            get { return _selmelorRes; }
            set { _selmelorRes = value; }
        }
        /// <summary>
        /// GetJson turns an empty MSG into null, so together with this condition MSG is left out of
        /// the JSON when there is no message. Other null properties are still written as null.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
        public string MSG
        {
            get { return _selmelorRejMsg; }
            set { _selmelorRejMsg = value; }
        }
        public string ERRCODE
        {
            get { return _readerMsg; }
            set { _readerMsg = value; }
        }
        public string TRADEFLAG
        {
            get { return _tradeFlag; }
            set { _tradeFlag = value; }
        }
        public string TERMID
        {
            get { return _termID; }
            set { _termID = value; }
        }
        public string COMPANYINFO
        {
            get { return _companyInfo; }
            set { _companyInfo = value; }
        }
        public long TELEGRAMNO
        {
            get { return _telegramNO; }
            set { _telegramNO = value; }
        }
        public string TRADETYPE
        {
            get { return _tradeType; }
            set { _tradeType = value; }
        }
        public string STATUS
        {
            get { return _status; }
            set { _status = value; }
        }
        public string TRADETIME
        {
            get { return _tradeTime; }
            set { _tradeTime = value; }
        }
        public string MESSAGE1
        {
            get { return _message1; }
            set { _message1 = value; }
        }
        public string MESSAGE2
        {
            get { return _message2; }
            set { _message2 = value; }
        }
        public string APPROVALNO
        {
            get { return _approvalNO; }
            set { _approvalNO = value; }
        }
        public string ISSUERCODE
        {
            get { return _workingKey; }
            set { _workingKey = value; }
        }
        public string ISSUERPOINTCODE
        {
            get { return _issuerCode; }
            set { _issuerCode = value; }
        }
        public string ISSUERNAME
        {
            get { return _cardName; }
            set { _cardName = value; }
        }
        public string PURCHASECODE
        {
            get { return _workingKeyIndex; }
            set { _workingKeyIndex = value; }
        }
        public string PURCHASEPOINTCODE
        {
            get { return _purchaseCode; }
            set { _purchaseCode = value; }
        }
        public string PURCHASENAME
        {
            get { return _purchaseName; }
            set { _purchaseName = value; }
        }
        public string MERCHANTNUMBER
        {
            get { return merchantNumber; }
            set { merchantNumber = value; }
        }
        public string PRINTACCOUNTNUMBER
        {
            get { return _dccData; }
            set { _dccData = value; }
        }
        public string REMAINAMOUNT
        {
            get { return _remainAmount; }
            set { _remainAmount = value; }
        }
        public string RESERVED
        {
            get { return _reserved; }
            set { _reserved = value; }
        }
        public string MASKCARDNO
        {
            get { return _cardType; }
            set { _cardType = value; }
        }

        /* 카드사별 VCAT 응답 전문 확인 후 결과값 없는 필드 방어코드 추가 */
        public string GetJson(Telegram_Json_CI_Res res_tg)
        {
            // Acts on the passed instance, which need not be this one, and changes it in place:
            // after the call an empty MSG on res_tg stays null.
            if(string.IsNullOrEmpty(res_tg.MSG))
            {
                res_tg.MSG = null;
            }
            string responseJSON = JsonSerializer.Serialize(res_tg, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
            // Writes the whole JSON, card and account fields included, to the transaction log
            // before returning it.
            UtilApp.selmelorLog(LogTag.TRANSACTION, "Json 응답데이터 체크\n " + responseJSON);

            return responseJSON;
        }
    }
}
