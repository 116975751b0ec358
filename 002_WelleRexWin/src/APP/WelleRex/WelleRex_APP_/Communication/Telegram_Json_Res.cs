/*
 * Holds a response telegram as a flat set of string properties and turns it into indented JSON.
 * DefineFields gives the base telegram a fixed field layout. The setters of TRADEFLAG, TRADETYPE
 * and RESERVED re-run SetFieldEnable so the two option entries in that layout follow the current
 * values. GetJson first sets empty option data and an empty message to null so that their
 * WhenWritingDefault attributes drop them. It then serializes the object with relaxed escaping and
 * logs the result.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Encodings.Web;
using System.Timers;

namespace WelleRex
{
    /// <summary>
    /// Its JSON form is the object itself serialized, so each public readable property, including
    /// read-only REQ and any public ones inherited from Telegram, becomes a member named after the
    /// property.
    /// </summary>
    public class Telegram_Json_Res : Telegram
    {
        #region Field Variables
        /// <summary>
        /// Backing fields all start null, so a property that is never set is written as JSON null
        /// unless its attribute omits it.
        /// </summary>
        private string _selmelorRes = null;
        private string _selmelorRejMsg = null;
        private string _readerMsg = null;
        private string _transType = null;
        private string _terminalNo = null;
        private string _merchant = null;
        private string _status = null;
        private string _apprDateTime = null;
        private string _cardType = null;
        private string _message1 = null;
        private string _message2 = null;
        private string _apprNo = null;
        private string _memberNo = null;
        private string _issuerCode = null;
        private string _cardName = null;
        private string _acquirerCode = null;
        private string _acquirerName = null;
        private string _workingKeyIndex = null;
        private string _workingKey = null;
        private string _notice1 = null;
        private string _notice2 = null;
        private string _reserved = null;
        private string _norverixReserved = null;
        private string _uniqueNo = null;
        private string _transType2 = null;
        private string _transType3 = null;
        private string _transType4 = null;
        private string _filler = null;
        private string _dccData = null;
        private string _resCode = null;
        private string _resCode2 = null;
        private string _telegramNo = null;
        private string _point1 = null;
        private string _point2 = null;
        private string _point3 = null;
        private string _balance = null;
        private string _transOptionData = null;
        #endregion

        /// <summary>
        /// Fixed answers: the type is always Response and the format, below, always NI_Res,
        /// whatever the property values.
        /// </summary>
        protected override WelleRex.TelegramType DefineType()
        {
            return TelegramType.Response;
        }
        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.NI_Res;
        }
        /// <summary>
        /// Layout by index, name, field type, length and default. MSG is the only entry built with
        /// length 0 and the flag true; every other entry uses false. SetFieldEnable looks entries
        /// up by name, and TRANSOPTIONLENGTH and TRANSOPTIONDATA are the two it switches, so
        /// renaming either entry here breaks that lookup.
        /// </summary>
        protected override List<TelegramField> DefineFields()
        {
            return new List<TelegramField>()
            {
                #region HttpJsonTg Fields Definition
                new TelegramField(0, "RES", TelegramFieldType.Charactor, new TelegramFieldLength(4, false), "0000"),
                new TelegramField(1, "MSG", TelegramFieldType.Charactor, new TelegramFieldLength(0, true), ""),
                new TelegramField(2, "ERRCODE", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), "00"),
                new TelegramField(3, "TRADEFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), ""),
                new TelegramField(4, "CLASSFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), ""),
                new TelegramField(5, "TELEGRAMFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(4, false), ""),
                new TelegramField(6, "TRADETYPE", TelegramFieldType.Charactor, new TelegramFieldLength(1, false), ""),
                new TelegramField(7, "TERMID", TelegramFieldType.Charactor, new TelegramFieldLength(10, false), ""),
                new TelegramField(8, "COMPANYINFO", TelegramFieldType.Charactor, new TelegramFieldLength(4, false), ""),
                new TelegramField(9, "TELEGRAMNO", TelegramFieldType.Charactor, new TelegramFieldLength(12, false), 0),
                new TelegramField(10, "STATUS", TelegramFieldType.Charactor, new TelegramFieldLength(1, false), ""),
                new TelegramField(11, "RESPCODE", TelegramFieldType.Charactor, new TelegramFieldLength(4, false), ""),
                new TelegramField(12, "CORPRESPCODE", TelegramFieldType.Charactor, new TelegramFieldLength(4, false), ""),
                new TelegramField(13, "TRADETIME", TelegramFieldType.Charactor, new TelegramFieldLength(12, false), ""),
                new TelegramField(14, "CARDTYPE", TelegramFieldType.Charactor, new TelegramFieldLength(1, false), ""),
                new TelegramField(15, "MESSAGE1", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), ""),
                new TelegramField(16, "MESSAGE2", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), ""),
                new TelegramField(17, "APPROVALNO", TelegramFieldType.Charactor, new TelegramFieldLength(12, false), ""),
                new TelegramField(18, "TRADEUNIQUENO", TelegramFieldType.Charactor, new TelegramFieldLength(20, false), ""),
                new TelegramField(19, "MERCHANTNUMBER", TelegramFieldType.Charactor, new TelegramFieldLength(15, false), ""),
                new TelegramField(20, "ISSUERCODE", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), ""),
                new TelegramField(21, "CARDNAME", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), ""),
                new TelegramField(22, "PURCHASECODE", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), ""),
                new TelegramField(23, "PURCHASENAME", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), ""),
                new TelegramField(24, "WORKINGKEYINDEX", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), ""),
                new TelegramField(25, "WORKINGKEY", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), ""),
                new TelegramField(26, "REMAINAMOUNT", TelegramFieldType.Charactor, new TelegramFieldLength(9, false), ""),
                new TelegramField(27, "POINT1", TelegramFieldType.Charactor, new TelegramFieldLength(9, false), 0),
                new TelegramField(28, "POINT2", TelegramFieldType.Charactor, new TelegramFieldLength(9, false), 0),
                new TelegramField(29, "POINT3", TelegramFieldType.Charactor, new TelegramFieldLength(9, false), 0),
                new TelegramField(30, "NOTICE1", TelegramFieldType.Charactor, new TelegramFieldLength(20, false), ""),
                new TelegramField(31, "NOTICE2", TelegramFieldType.Charactor, new TelegramFieldLength(40, false), ""),
                new TelegramField(32, "RESERVED", TelegramFieldType.Charactor, new TelegramFieldLength(5, false), ""),
                new TelegramField(33, "KSNETRESERVED", TelegramFieldType.Charactor, new TelegramFieldLength(40, false), ""),
                new TelegramField(34, "FILLER", TelegramFieldType.Charactor, new TelegramFieldLength(30, false), ""),
                new TelegramField(35, "DCCDATA", TelegramFieldType.Charactor, new TelegramFieldLength(90, false), ""),
                new TelegramField(36, "TRANSOPTIONLENGTH", TelegramFieldType.Charactor, new TelegramFieldLength(4, false), ""),
                new TelegramField(37, "TRANSOPTIONDATA", TelegramFieldType.Charactor, new TelegramFieldLength(650, false), "")
                #endregion HttpJsonTg Fields Definition
            };
        }
        /// <summary>
        /// Serializes the argument, not this instance, and changes it first: afterwards an empty
        /// TRANSOPTIONDATA or MSG on the argument reads as null.
        /// </summary>
        public string GetJson(Telegram_Json_Res res_tg)
        {
            // With the data null, both the data and the derived length read as null, and
            // WhenWritingDefault omits both keys. An empty string would otherwise be written as ""
            // because only null counts as the default for a string.
            if (string.IsNullOrEmpty(res_tg.TRANSOPTIONDATA))
            {
                res_tg.TRANSOPTIONDATALENGTH = null;
                res_tg.TRANSOPTIONDATA = null;
            }

            // For the same reason, an empty message is turned into null so that the MSG key is
            // dropped rather than written as "".
            if (string.IsNullOrEmpty(res_tg.MSG)) res_tg.MSG = null;

            var options = new JsonSerializerOptions
            {
                WriteIndented = true,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
            };
            // The getters run during serialization, so computed values such as REQ and
            // TRANSOPTIONDATALENGTH are evaluated at this moment.
            string jsonResponse = JsonSerializer.Serialize(res_tg, options);

            // The complete JSON text goes to the transaction log before it is returned.
            UtilApp.selmelorLog(LogTag.TRANSACTION, "Json 응답데이터 체크\n " + jsonResponse);
            return jsonResponse;
        }

        /// <summary>
        /// Computed and read-only but still serialized. It is "BP" only when RESERVED is exactly
        /// "LPAY " with a trailing space, and "AP" for any other value, null included.
        /// </summary>
        public string REQ
        {
            get
            {
                if (RESERVED == "LPAY ") return "BP";
                else return "AP";
            }
        }

        public string RES
        {
            get { return _selmelorRes; }
            set { _selmelorRes = value; }
        }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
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
            get { return _transType; }
            // TRADEFLAG, TRADETYPE and RESERVED each call SetFieldEnable on assignment. The
            // option-field state therefore matches the latest values of all three, whatever order
            // they are set in.
            set { _transType = value; SetFieldEnable(); }
        }
        public string CLASSFLAG
        {
            get { return _transType2; }
            set { _transType2 = value; }
        }
        public string TELEGRAMFLAG
        {
            get { return _transType3; }
            set { _transType3 = value; }
        }
        public string TRADETYPE
        {
            get { return _transType4; }
            set { _transType4 = value; SetFieldEnable(); }
        }
        public string TERMID
        {
            get { return _terminalNo; }
            set { _terminalNo = value; }
        }
        public string COMPANYINFO
        {
            get { return _merchant; }
            set { _merchant = value; }
        }
        public string TELEGRAMNO
        {
            get { return _telegramNo; }
            set { _telegramNo = value; }
        }
        public string STATUS
        {
            get { return _status; }
            set { _status = value; }
        }
        public string RESPCODE
        {
            get { return _resCode; }
            set { _resCode = value; }
        }
        public string CORPRESPCODE
        {
            get { return _resCode2; }
            set { _resCode2 = value; }
        }
        public string TRADETIME
        {
            get { return _apprDateTime; }
            set { _apprDateTime = value; }
        }
        public string CARDTYPE
        {
            get { return _cardType; }
            set { _cardType = value; }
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
            get { return _apprNo; }
            set { _apprNo = value; }
        }
        public string TRADEUNIQUENO
        {
            get { return _uniqueNo; }
            set { _uniqueNo = value; }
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
        public string CARDNAME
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
        public string WORKINGKEYINDEX
        {
            get { return _workingKeyIndex; }
            set { _workingKeyIndex = value; }
        }
        public string WORKINGKEY
        {
            get { return _workingKey; }
            set { _workingKey = value; }
        }
        public string REMAINAMOUNT
        {
            get { return _balance; }
            set { _balance = value; }
        }
        public string POINT1
        {
            get { return _point1; }
            set { _point1 = value; }
        }
        public string POINT2
        {
            get { return _point2; }
            set { _point2 = value; }
        }
        public string POINT3
        {
            get { return _point3; }
            set { _point3 = value; }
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
        public string RESERVED
        {
            get { return _reserved; }
            // RESERVED feeds both REQ, which compares it with "LPAY " including the space, and
            // SetFieldEnable, which compares it with "LPAY" without one.
            set { _reserved = value; SetFieldEnable(); }
        }
        public string KSNETRESERVED
        {
            get { return _norverixReserved; }
            set { _norverixReserved = value; }
        }
        public string FILLER
        {
            get { return _filler; }
            set { _filler = value; }
        }
        public string DCCDATA
        {
            get { return _dccData; }
            set { _dccData = value; }
        }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public string TRANSOPTIONDATALENGTH
        {
            // Derived, never stored. It is the byte count of TRANSOPTIONDATA in the code page
            // 51949 encoding, zero-padded to four digits, so 10 bytes gives "0010". For non-ASCII
            // text the byte count can differ from the character count. PadLeft never truncates, so
            // more than 9999 bytes yields five or more digits.
            get
            {
                if (string.IsNullOrEmpty(TRANSOPTIONDATA)) return null;
                else return Encoding.GetEncoding(51949).GetByteCount(TRANSOPTIONDATA).ToString().PadLeft(4, '0');

            }
            // Assignments are discarded; the value always comes from TRANSOPTIONDATA.
            set { }
        }

        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public string TRANSOPTIONDATA
        {
            get { return _transOptionData; }
            set { _transOptionData = value; }
        }

        /// <summary>
        /// The first branch wins: TRADEFLAG "IC" or "IP", or RESERVED exactly "LPAY", enables both
        /// option entries. Otherwise TRADETYPE "T" disables the length entry, enables the data
        /// entry and gives it length 32. Any other combination disables both. For example,
        /// TRADEFLAG "IC" with TRADETYPE "T" takes the first branch, so both entries stay enabled
        /// and ChangeLength is not called.
        /// </summary>
        private void SetFieldEnable()
        {
            string[] itemController = { "TRANSOPTIONLENGTH", "TRANSOPTIONDATA" };
            if (_transType == "IC" || _transType == "IP" || _reserved == "LPAY")
            {
                ChangeEnable(itemController, true);
            }
            else if (_transType4 == "T")
            {
                // In this case only the data entry is active, with a fixed length of 32 and no
                // separate length entry.
                ChangeEnable(new[] { "TRANSOPTIONLENGTH" }, false);
                ChangeEnable(new[] { "TRANSOPTIONDATA" }, true);
                ChangeLength("TRANSOPTIONDATA", new TelegramFieldLength(32, false));
            }
            else
            {
                ChangeEnable(itemController, false);
            }
        }
    }

 }
