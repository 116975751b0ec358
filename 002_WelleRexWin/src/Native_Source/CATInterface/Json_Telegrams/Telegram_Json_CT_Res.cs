/*
 * Holds the fields of a CC response telegram as string properties and serializes them to indented
 * JSON in GetJson. DefineFields gives the Telegram base 25 fixed layout entries plus a tail chosen
 * by SelmelorConfig.Instance.CatVersion. The JSON comes straight from the public properties,
 * though, so whether BIZNUM and RESERVEDFIELD appear depends on their values, not on CatVersion.
 * APPROVALTIME is the only property that reshapes its value on read. GetJson drops three
 * properties when they are empty before serializing and logging.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace WelleRex
{
    public class Telegram_Json_CT_Res : Telegram
    {
        private string _selmelorReq;
        private string _selmelorRes;
        private string _selmelorRejMsg;
        private string _readerMsg;

        private string _transType;
        private string _apprNo;
        private string _apprDate;
        private string _cashConsumer;
        private string _cashCancelType;
        private string _installment;
        private string _memberNo;
        private string _issuerCode;
        private string _cardName;
        private string _acquirerCode;
        private string _acquirerName;
        private string _message1;
        private string _message2;
        private string _notice1;
        private string _notice2;
        private string _helpDesk;
        private string _cardno;
        private string _telegramNo;
        private string _reserved;
        private string _totalAmount;
        private string _tips;
        private string _tax;
        private string _free;
        private string _bizNum;
        /// <summary>
        /// The getter returns the constant "CC", the same value as the default of layout entry 0,
        /// so every JSON output carries "REQ": "CC".
        /// </summary>
        public string REQ
        {
            get { return "CC"; }
            set { _selmelorReq = value; }
        }
        public string RES
        {
            get { return _selmelorRes; }
            set { _selmelorRes = value; }
        }
        /// <summary>
        /// WhenWritingNull omits MSG when it is null. GetJson turns an empty MSG into null first,
        /// so an empty message is omitted too.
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
        /// <summary>
        /// Several properties from here store into fields with other names: TELEGRAMFLAG in
        /// _transType, CASHCUSTFLAG in _cashConsumer, VATAMOUNT in _tax, TAXFREEAMOUNT in _free,
        /// SERVICEAMOUNT in _tips, APPROVALTIME in _apprDate and MERCHANTNUMBER in _memberNo. The
        /// JSON key is always the property name.
        /// </summary>
        public string TELEGRAMFLAG
        {
            get { return _transType; }
            set { _transType = value; }
        }
        public string INSTALLMENT
        {
            get { return _installment; }
            set { _installment = value; }
        }
        public string CASHCUSTFLAG
        {
            get { return _cashConsumer; }
            set { _cashConsumer = value; }
        }
        public string CASHCANCELFLAG
        {
            get { return _cashCancelType; }
            set { _cashCancelType = value; }
        }
        /// <summary>
        /// Amounts are kept as strings, so the JSON writes them as quoted text exactly as they were
        /// set, even though their layout entries default to the integer 0.
        /// </summary>
        public string TOTAMOUNT
        {
            get { return _totalAmount; }
            set { _totalAmount = value; }
        }
        public string VATAMOUNT
        {
            get { return _tax; }
            set { _tax = value; }
        }
        public string TAXFREEAMOUNT
        {
            get { return _free; }
            set { _free = value; }
        }
        public string SERVICEAMOUNT
        {
            get { return _tips; }
            set { _tips = value; }
        }
        public string APPROVALTIME
        {
            get
            {
                // A null or empty value gives a fixed run of spaces, so the JSON shows blanks
                // instead of null or an empty string.
                if(String.IsNullOrEmpty(_apprDate))
                {
                    return "             ";
                }

                // Otherwise the last character is dropped: a stored "ABCDEFGHIJKLM" reads back as
                // "ABCDEFGHIJKL", and a one-character value reads back as empty. The stored value
                // is left unchanged, and this trimmed form is what the serializer writes.
                return _apprDate.Substring(0, _apprDate.Length - 1);
            }
            set { _apprDate = value; }
        }
        public string APPROVALNO
        {
            get { return _apprNo; }
            set { _apprNo = value; }
        }
        public string MERCHANTNUMBER
        {
            get { return _memberNo; }
            set { _memberNo = value; }
        }
        public string ISSUERCODE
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
            get { return _acquirerCode; }
            set { _acquirerCode = value; }
        }
        public string PURCHASENAME
        {
            get { return _acquirerName; }
            set { _acquirerName = value; }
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
        public string NOTICE1
        {
            get { return _notice1; }
            set { _notice1 = value; }
        }
        public string NOTICE2
        {
            get { return _notice2; }
            set { _notice2 = value; }
        }
        public string HELPDESK
        {
            get { return _helpDesk; }
            set { _helpDesk = value; }
        }
        /// <summary>
        /// A string here, so it is written in quotes and keeps any leading zeros, for example
        /// "0007".
        /// </summary>
        public string TELEGRAMNO
        {
            get { return _telegramNo; }
            set { _telegramNo = value; }
        }

        /// <summary>
        /// BIZNUM and RESERVEDFIELD are in the layout only for MP and V4, but as properties they
        /// always exist. WhenWritingNull, together with the empty-to-null step in GetJson, keeps
        /// them out of the JSON unless they hold text.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
        public string BIZNUM
        {
            get { return _bizNum; }
            set { _bizNum = value; }
        }

        [System.Text.Json.Serialization.JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
        public string RESERVEDFIELD
        {
            get { return _reserved; }
            set { _reserved = value; }
        }

        /// <summary>
        /// No ignore condition, so an unset card number is written as JSON null.
        /// </summary>
        public string CARDNO
        {
            get { return _cardno; }
            set { _cardno = value; }
        }


        protected override TelegramType DefineType()
        {
            return TelegramType.Response;
        }

        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.TERM;
        }

        protected override List<TelegramField> DefineFields()
        {
            // A new list is built on each call, so the tail follows whatever CatVersion holds at
            // that moment.
            List<TelegramField> objFields = new List<TelegramField>();
            //reqCode
            objFields.Add(new TelegramField(0, "REQ", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), "CC"));
            objFields.Add(new TelegramField(1, "RES", TelegramFieldType.Charactor, new TelegramFieldLength(4, false), "0000"));
            objFields.Add(new TelegramField(2, "MSG", TelegramFieldType.Charactor, new TelegramFieldLength(0, true), ""));
            objFields.Add(new TelegramField(3, "ERRCODE", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), "00"));
            objFields.Add(new TelegramField(4, "TELEGRAMFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), ""));
            objFields.Add(new TelegramField(5, "INSTALLMENT", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), ""));
            objFields.Add(new TelegramField(6, "CASHCUSTFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(1, false), ""));
            objFields.Add(new TelegramField(7, "CASHCANCELFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(1, false), ""));
            // The four amount entries default to the integer 0. The message and notice entries
            // below default to a single space, and the rest default to empty strings or fixed
            // codes.
            objFields.Add(new TelegramField(8, "TOTAMOUNT", TelegramFieldType.Charactor, new TelegramFieldLength(9, false), 0));
            objFields.Add(new TelegramField(9, "VATAMOUNT", TelegramFieldType.Charactor, new TelegramFieldLength(9, false), 0));
            objFields.Add(new TelegramField(10, "TAXFREEAMOUNT", TelegramFieldType.Charactor, new TelegramFieldLength(9, false), 0));
            objFields.Add(new TelegramField(11, "SERVICEAMOUNT", TelegramFieldType.Charactor, new TelegramFieldLength(9, false), 0));
            objFields.Add(new TelegramField(12, "APPROVALTIME", TelegramFieldType.Charactor, new TelegramFieldLength(13, false), ""));
            objFields.Add(new TelegramField(13, "APPROVALNO", TelegramFieldType.Charactor, new TelegramFieldLength(12, false), ""));
            objFields.Add(new TelegramField(14, "MERCHANTNUMBER", TelegramFieldType.Charactor, new TelegramFieldLength(20, false), ""));
            objFields.Add(new TelegramField(15, "ISSUERCODE", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), ""));
            objFields.Add(new TelegramField(16, "ISSUERNAME", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), ""));
            objFields.Add(new TelegramField(17, "PURCHASECODE", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), ""));
            objFields.Add(new TelegramField(18, "PURCHASENAME", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), ""));
            objFields.Add(new TelegramField(19, "MESSAGE1", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), " "));
            objFields.Add(new TelegramField(20, "MESSAGE2", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), " "));
            objFields.Add(new TelegramField(21, "NOTICE1", TelegramFieldType.Charactor, new TelegramFieldLength(40, false), " "));
            objFields.Add(new TelegramField(22, "NOTICE2", TelegramFieldType.Charactor, new TelegramFieldLength(40, false), " "));
            objFields.Add(new TelegramField(23, "HELPDESK", TelegramFieldType.Charactor, new TelegramFieldLength(20, false), ""));
            objFields.Add(new TelegramField(24, "TELEGRAMNO", TelegramFieldType.Charactor, new TelegramFieldLength(4, false), 0));

            // These are exact, case-sensitive string comparisons. V1 adds CARDNO at 25; V4 adds
            // RESERVEDFIELD (length 100) at 25 and CARDNO at 26; MP adds BIZNUM at 25 and CARDNO
            // at 26. Any other value, including null, ends the list at TELEGRAMNO with 25 entries.
            if (SelmelorConfig.Instance.CatVersion == "V1")
            {
                objFields.Add(new TelegramField(25, "CARDNO", TelegramFieldType.Charactor, new TelegramFieldLength(19, true), ""));
            }
            else if (SelmelorConfig.Instance.CatVersion == "V4")
            {
                objFields.Add(new TelegramField(25, "RESERVEDFIELD", TelegramFieldType.Charactor, new TelegramFieldLength(100, false), ""));
                objFields.Add(new TelegramField(26, "CARDNO", TelegramFieldType.Charactor, new TelegramFieldLength(19, true), ""));
            }
            else if (SelmelorConfig.Instance.CatVersion == "MP")
            {
                objFields.Add(new TelegramField(25, "BIZNUM", TelegramFieldType.Charactor, new TelegramFieldLength(10, true), ""));
                objFields.Add(new TelegramField(26, "CARDNO", TelegramFieldType.Charactor, new TelegramFieldLength(19, true), ""));
            }

            return objFields;
        }

        public string GetJson(Telegram_Json_CT_Res res_tg)
        {
            // Changes the object passed in: after the call, an empty MSG, RESERVEDFIELD or BIZNUM
            // reads back as null. These are the three properties marked WhenWritingNull, so
            // nulling them removes their keys from the JSON.
            if (string.IsNullOrEmpty(res_tg.MSG))
            {
                res_tg.MSG = null;
            }

            if (string.IsNullOrEmpty(res_tg.RESERVEDFIELD))
            {
                res_tg.RESERVEDFIELD = null;
            }

            if (string.IsNullOrEmpty(res_tg.BIZNUM))
            {
                res_tg.BIZNUM = null;
            }

            // Serializing calls every getter, so APPROVALTIME appears trimmed or as spaces. The
            // relaxed encoder leaves Korean text and HTML-sensitive characters unescaped, and the
            // indented form adds line breaks.
            string responseJSON = JsonSerializer.Serialize(res_tg, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
            // The whole JSON text is written to the transaction log before it is returned to the
            // caller.
            UtilApp.selmelorLog(LogTag.TRANSACTION, "Json 응답데이터 체크\n " + responseJSON);

            return responseJSON;
        }
    }
}
