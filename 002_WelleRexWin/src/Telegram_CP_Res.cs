/*
 * Describes several fixed-layout message types, each a subclass of Telegram that supplies three
 * things: its direction through DefineType, its sort through DefineFormat, and its ordered field
 * list through DefineFields, while the public properties hold the field values. Telegram_CP_Res is
 * the largest. It can copy its values into a Telegram_QB_Res, with transaction-type codes chosen
 * from the shared TelegramChecker singleton and from its own TransType, or into a
 * Telegram_Json_CP_Res with numbers rendered as zero-padded text. The four Online key classes
 * describe key request and response layouts that mix character fields with raw byte arrays and end
 * in a CRC entry. Telegram_BQ_Res holds a variable-length Data4 payload and copies it into a JSON
 * response object.
 */
using System;
using System.Collections.Generic;

using WelleRex;


namespace WelleRex
{
    /// <summary>
    ///  
    /// </summary>
    public class Telegram_CP_Res : Telegram
    {
        #region -  Local Field -
        /// <summary>
        /// The string fields back the character-type entries of DefineFields. _telegramNo is an int
        /// and the four point fields are doubles, and both conversion methods turn these numbers
        /// into text themselves rather than storing text.
        /// </summary>
        private string _transType;
        private string _terminalNo;
        private string _merchant;
        private string _status;
        private string _apprDateTime;
        
        private string _cardType;
        private string _message1;
        private string _message2;
        private string _apprNo;
        private string _memberNo;
    
        private string _issuerCode;
        private string _cardName;
        private string _acquirerCode;
        private string _acquirerName;
        private string _workingKeyIndex;

        private string _workingKey;
        private string _notice1;
        private string _notice2;
        private string _reserved;
        private string _norverixReserved;

        /// <summary>
        /// UniqueNo has no entry in DefineFields. ConvertQBTelegramFormat also never reads this
        /// field; it derives the outgoing UniqueNo from NorverixReserved instead.
        /// </summary>
        private string _uniqueNo;
        private string _tradeType;
        private int    _telegramNo;

        /// <summary>
        /// Points are held as doubles, so a fractional value survives into the converted text. For
        /// example, 12.5 becomes "0000012.5" in the JSON conversion, where the dot takes one of the
        /// nine characters.
        /// </summary>
        private double _point1;
        private double _point2;
        private double _point3;
        private double _resPoint;
        #endregion

        protected override TelegramType DefineType()
        {
            // Marks this layout as a response, so the base Telegram can tell it apart from the
            // Request classes below.
            return TelegramType.Response;
        }

        protected override TelegramSort DefineFormat()
        {
            // The CP response reports the Wechat_Res sort, which is not a sort named after CP
            // itself.
            return TelegramSort.Wechat_Res;
        }

        protected override System.Collections.Generic.List<TelegramField> DefineFields()
        {
            // Entries are listed in index order from 0 to 29. Their declared widths add up to 304:
            // a 4-character Length_All field, 297 characters of named data, and three
            // single-character Protocol fields. Entry names are spelled exactly like the
            // properties below. TradeType alone defaults to "N"; the other text fields default to
            // empty strings and the numbers to 0.
            return new List<TelegramField>()
            {
                    new TelegramField(0, @"", TelegramFieldType.Length_All, new TelegramFieldLength(4), 0),
                    new TelegramField(1, @"", TelegramFieldType.Protocol, new TelegramFieldLength(1), (char)0x02),
                    new TelegramField(2, @"TransType", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                    new TelegramField(3, @"TerminalNo", TelegramFieldType.Charactor, new TelegramFieldLength(10), ""),
                    new TelegramField(4, @"Merchant", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""),
                    new TelegramField(5, @"TelegramNo", TelegramFieldType.Number, new TelegramFieldLength(12), 0),
                    new TelegramField(6, @"Status", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                    
                    new TelegramField(7, @"ApprDateTime", TelegramFieldType.Charactor, new TelegramFieldLength(12), ""),
                    new TelegramField(8, @"CardType", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),                    
                    new TelegramField(9, @"Message1", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""),
                    new TelegramField(10, @"Message2", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""),
                    new TelegramField(11, @"ApprNo", TelegramFieldType.Charactor, new TelegramFieldLength(12), ""),
                    new TelegramField(12, @"MemberNo", TelegramFieldType.Charactor, new TelegramFieldLength(15), ""),
                    new TelegramField(13, @"IssuerCode", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                    new TelegramField(14, @"CardName", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""),
                    new TelegramField(15, @"AcquirerCode", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                    new TelegramField(16, @"AcquirerName", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""),
                    new TelegramField(17, @"WorkingKeyIndex", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                    new TelegramField(18, @"WorkingKey", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""),
                    new TelegramField(19, @"ResPoint", TelegramFieldType.Number2, new TelegramFieldLength(9), 0),
                    new TelegramField(20, @"Point1", TelegramFieldType.Number2, new TelegramFieldLength(9), 0),
                    new TelegramField(21, @"Point2", TelegramFieldType.Number2, new TelegramFieldLength(9), 0),
                    new TelegramField(22, @"Point3", TelegramFieldType.Number2, new TelegramFieldLength(9), 0),
                    new TelegramField(23, @"Notice1", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""),
                    new TelegramField(24, @"Notice2", TelegramFieldType.Charactor, new TelegramFieldLength(40), ""),
                    new TelegramField(25, @"TradeType", TelegramFieldType.Charactor, new TelegramFieldLength(1), "N"),
                    new TelegramField(26, @"Reserved", TelegramFieldType.Charactor, new TelegramFieldLength(5), ""),
                    new TelegramField(27, @"NorverixReserved", TelegramFieldType.Charactor, new TelegramFieldLength(40), ""),
                    new TelegramField(28, @"", TelegramFieldType.Protocol, new TelegramFieldLength(1), (char)0x03),
                    new TelegramField(29, @"", TelegramFieldType.Protocol, new TelegramFieldLength(1), (char)0x0D),
            };
        }

        /// <summary>
        /// 새로운 전문으로 변경
        /// </summary>
        /// <returns></returns>
        public Telegram ConvertQBTelegramFormat()
        {
            // Builds a new QB response from this instance's current values and returns it as the
            // base Telegram type, so callers must cast it to reach the QB-specific members. This
            // instance is not modified.
            Telegram_QB_Res telegram = new Telegram_QB_Res();

            // The first code depends on the process-wide TelegramChecker state at the moment of
            // the call, so the same CP response can convert differently if that flag changes
            // between calls.
            if (TelegramChecker.Instance.IsQBTelegram)
            {
                telegram.TransType = "QB";
            }
            else
            {
                telegram.TransType = "TC";
            }
                
            // TransType2 and TransType4 are constants and do not depend on any input.
            telegram.TransType2 = "01";

            // The comparison is exact and case-sensitive. Only the literal "BF" selects "0210";
            // any other value, including null, empty or lowercase "bf", falls to "0430".
            if(TransType == "BF")
                telegram.TransType3 = "0210";
            else
                telegram.TransType3 = "0430";


            telegram.TransType4 = "N";
            telegram.TerminalNo = TerminalNo;
            telegram.Merchant = Merchant;
            // An int never has more than 10 digits, so padding to 12 always gives exactly 12
            // characters; for example, 42 becomes "000000000042".
            telegram.TelegramNo = TelegramNo.ToString().PadLeft(12, '0');
            telegram.Status = Status;
            telegram.ApprDateTime = ApprDateTime;
            telegram.CardType = CardType;
            telegram.Message1 = Message1;
            telegram.Message2 = Message2;
            telegram.ApprNo = ApprNo;
            telegram.MemberNo = MemberNo;
            telegram.IssuerCode = IssuerCode;
            telegram.CardName = CardName;
            telegram.AcquirerCode = AcquirerCode;
            telegram.AcquirerName = AcquirerName;
            telegram.WorkingKeyIndex = WorkingKeyIndex;
            telegram.WorkingKey = WorkingKey;
            // The value is rendered with the default double ToString and no padding, unlike
            // RESERVEDPOINT in the JSON conversion. For example, 1500 becomes "1500" here but
            // "000001500" there.
            telegram.Balance = ResPoint.ToString();
            // Unlike Balance, the three points are assigned as they are, with no conversion to
            // text here.
            telegram.Point1= Point1;
            telegram.Point2 = Point2;
            telegram.Point3 = Point3;
            telegram.Notice1 = Notice1;
            telegram.Notice2 = Notice2;
            telegram.Reserved = Reserved;
            // UniqueNo is the 12 characters at offsets 5 to 16 of NorverixReserved. The length
            // check of at least 17 keeps Substring from throwing. For example,
            // "ABCDE123456789012XYZ" yields "123456789012", while a 16-character value yields an
            // empty string.
            telegram.UniqueNo = (!string.IsNullOrEmpty(NorverixReserved) && NorverixReserved.Length >= 17)
                ? NorverixReserved.Substring(5, 12) : string.Empty;
            // A missing value is replaced by exactly 40 spaces, which matches the declared width
            // of the field. A non-empty value is passed through at whatever length it has.
            if (!string.IsNullOrEmpty(NorverixReserved))
            {
                telegram.NorverixReserved = NorverixReserved;
            }
            else
            {
                telegram.NorverixReserved = "".PadRight( 40, ' ');
            }
            
            return telegram;
        }

        /// <summary>
        /// 카드명
        /// </summary>
        public string Message1
        {
            get { return _message1; }
            set { _message1 = value; }
        }

        /// <summary>
        /// 발급사명
        /// </summary>
        public string Message2
        {
            get { return _message2; }
            set { _message2 = value; }
        }

        public string CardType
        {
            get { return _cardType; }
            set { _cardType = value; }
        }

        public string ApprDateTime
        {
            get { return _apprDateTime; }
            set { _apprDateTime = value; }
        }



        /// <summary>
        /// TradeType has the only non-empty default in the field list, "N".
        /// ConvertResTelegramCPToJson copies it, but ConvertQBTelegramFormat does not.
        /// </summary>
        public string TradeType
        {
            get { return _tradeType; }
            set { _tradeType = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string Merchant
        {
            get { return _merchant; }
            set { _merchant = value; }
        }

        public string TerminalNo
        {
            get { return _terminalNo; }
            set { _terminalNo = value; }
        }

        public string TransType
        {
            get { return _transType; }
            set { _transType = value; }
        }

        public string WorkingKeyIndex
        {
            get { return _workingKeyIndex; }
            set { _workingKeyIndex = value; }
        }

        public string AcquirerName
        {
            get { return _acquirerName; }
            set { _acquirerName = value; }
        }

        public string AcquirerCode
        {
            get { return _acquirerCode; }
            set { _acquirerCode = value; }
        }

        public string CardName
        {
            get { return _cardName; }
            set { _cardName = value; }
        }

        public string IssuerCode
        {
            get { return _issuerCode; }
            set { _issuerCode = value; }
        }

        public string MemberNo
        {
            get { return _memberNo; }
            set { _memberNo = value; }
        }

        public string ApprNo
        {
            get { return _apprNo; }
            set { _apprNo = value; }
        }

        /// <summary>
        /// This single value drives three outputs: the UniqueNo substring and the NorverixReserved
        /// copy in the QB conversion, and the last reserved JSON property in
        /// ConvertResTelegramCPToJson.
        /// </summary>
        public string NorverixReserved
        {
            get { return _norverixReserved; }
            set { _norverixReserved = value; }
        }

        public string Reserved
        {
            get { return _reserved; }
            set { _reserved = value; }
        }

        public string Notice1
        {
            get { return _notice1; }
            set { _notice1 = value; }
        }

        public string Notice2
        {
            get { return _notice2; }
            set { _notice2 = value; }
        }

        public string WorkingKey
        {
            get { return _workingKey; }
            set { _workingKey = value; }
        }

        /// <summary>
        /// Declared in the field list as a 9-wide Number2 entry, and copied out as Balance in the
        /// QB conversion and as RESERVEDPOINT in the JSON conversion.
        /// </summary>
        public double ResPoint
        {
            get { return _resPoint; }
            set { _resPoint = value; }
        }

        public double Point1
        {
            get { return _point1; }
            set { _point1 = value; }
        }

        public double Point2
        {
            get { return _point2; }
            set { _point2 = value; }
        }

        public double Point3
        {
            get { return _point3; }
            set { _point3 = value; }
        }

        /// <summary>
        /// Kept as an int here, though the field list declares it as a 12-wide Number entry. Both
        /// conversions pad it to 12 digits themselves.
        /// </summary>
        public int TelegramNo
        {
            get { return _telegramNo; }
            set { _telegramNo = value; }
        }

        /// <summary>
        /// No code in this class reads or writes this property; the QB conversion computes its own
        /// UniqueNo instead.
        /// </summary>
        public string UniqueNo
        {
            get { return _uniqueNo; }
            set { _uniqueNo = value; }
        }

        /// <summary>
        /// TID1 간편결제 18정부 전문 표준
        /// </summary>
        /// <param name="orgTelegram"></param>
        /// <returns></returns>
        public Telegram_Json_CP_Res ConvertResTelegramCPToJson( Telegram_CP_Res orgTelegram)
        {
            // Every value is read from the orgTelegram argument, never from this instance, so a
            // caller may pass a different CP response than the one the method is called on. A null
            // argument throws at the first property read.
            Telegram_Json_CP_Res telegram = new Telegram_Json_CP_Res();
            telegram.TRADEFLAG = orgTelegram.TransType;
            telegram.TERMID = orgTelegram.TerminalNo;
            telegram.COMPANYINFO = orgTelegram.Merchant;
            // TELEGRAMNO uses the same 12-digit padding as the QB conversion, so the two outputs
            // carry identical numbers.
            telegram.TELEGRAMNO = orgTelegram.TelegramNo.ToString().PadLeft(12, '0');
            telegram.STATUS = orgTelegram.Status;
            telegram.TRADETIME = orgTelegram.ApprDateTime;
            telegram.CARDTYPE = orgTelegram.CardType;
            telegram.MESSAGE1 = orgTelegram.Message1;
            telegram.MESSAGE2 = orgTelegram.Message2;
            telegram.APPROVALNO = orgTelegram.ApprNo;
            telegram.MERCHANTNUMBER = orgTelegram.MemberNo; 
            telegram.ISSUERCODE = orgTelegram.IssuerCode;
            telegram.CARDNAME = orgTelegram.CardName;
            telegram.PURCHASECODE = orgTelegram.AcquirerCode;
            telegram.PURCHASENAME = orgTelegram.AcquirerName;
            telegram.WORKINGKEYINDEX = orgTelegram.WorkingKeyIndex;
            telegram.WORKINGKEY = orgTelegram.WorkingKey;
            // Each point is padded to 9 characters to match its declared Number2 width. For
            // example, 1500 becomes "000001500"; PadLeft never truncates, so a value that renders
            // longer than 9 characters passes through at full length.
            telegram.RESERVEDPOINT = orgTelegram.ResPoint.ToString().PadLeft(9, '0');
            telegram.POINT1 = orgTelegram.Point1.ToString().PadLeft(9, '0');
            telegram.POINT2 = orgTelegram.Point2.ToString().PadLeft(9, '0');
            telegram.POINT3 = orgTelegram.Point3.ToString().PadLeft(9, '0');
            telegram.NOTICE1 = orgTelegram.Notice1;
            telegram.NOTICE2 = orgTelegram.Notice2;
            telegram.TRADETYPE = orgTelegram.TradeType;
            telegram.RESERVED = orgTelegram.Reserved;
            // NorverixReserved is copied without the 40-space fallback that the QB conversion
            // applies, so a null value stays null here.
            telegram.KSNETRESERVED = orgTelegram.NorverixReserved;
            
            return telegram;
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class Telegram_Online_Key : Telegram
    {
        #region -  Local Field -
        /// <summary>
        /// These fields back the named request entries. Their properties are never assigned in this
        /// class, so values come only from outside code or from the field defaults.
        /// </summary>
        string _telegramLength;
        string _requestType;
        string _transactionType;
        string _terminalSerialNo;
        string _publicKeyType;
        #endregion

        protected override TelegramType DefineType()
        {
            // Request direction, paired with the KeyDown sort; Telegram_Online_Key_Res is the
            // matching response and carries the same "MSAU" transaction default.
            return TelegramType.Request;
        }

        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.KeyDown;
        }

        protected override System.Collections.Generic.List<TelegramField> DefineFields()
        {
            // Every named entry has a fixed default, so a telegram built without setting any
            // property still carries complete text: "0018", "N", "MSAU", "C199999999" and "K2".
            // The final CRC entry has a null default and a width of 2.
            return new List<TelegramField>()
            {
                new TelegramField(0, @"", TelegramFieldType.Protocol, new TelegramFieldLength(1), (char)0x02),
                new TelegramField(1, @"TelegramLength", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0018"),
                new TelegramField(2, @"RequestType", TelegramFieldType.Charactor, new TelegramFieldLength(1), "N"),
                new TelegramField(3, @"TransactionType", TelegramFieldType.Charactor, new TelegramFieldLength(4), "MSAU"),
                new TelegramField(4, @"TerminalSerialNo", TelegramFieldType.Charactor, new TelegramFieldLength(10), "C199999999"),
                new TelegramField(5, @"PublicKeyType", TelegramFieldType.Charactor, new TelegramFieldLength(2), "K2"),
                new TelegramField(6, @"", TelegramFieldType.Protocol, new TelegramFieldLength(1), (char)0x03),
                new TelegramField(7, @"", TelegramFieldType.CRC, new TelegramFieldLength(2), null),
            };
        }

        /// <summary>
        /// Stored as text to match its 4-character Charactor entry; it is not recomputed from the
        /// other fields in this class.
        /// </summary>
        public string TelegramLength
        {
            get { return _telegramLength; }
            set { _telegramLength = value; }
        }

        public string RequestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }

        public string TransactionType
        {
            get { return _transactionType; }
            set { _transactionType = value; }
        }

        public string TerminalSerialNo
        {
            get { return _terminalSerialNo; }
            set { _terminalSerialNo = value; }
        }

        public string PublicKeyType
        {
            get { return _publicKeyType; }
            set { _publicKeyType = value; }
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class Telegram_Online_IPEK : Telegram
    {
        #region -  Local Field -
        /// <summary>
        /// Ksn10 and EncryptData256 are raw byte arrays that back Byte-type entries; the remaining
        /// fields are text.
        /// </summary>
        string _telegramLength;
        string _requestType;
        string _transactionType;
        string _publicKeyType;
        byte[] _ksn10;
        byte[] _encryptData256;
        string _reserved10;
        #endregion

        protected override TelegramType DefineType()
        {
            return TelegramType.Request;
        }

        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.KeyIPEK;
        }

        protected override System.Collections.Generic.List<TelegramField> DefineFields()
        {
            // The Byte entries default to zero-filled arrays of exactly their declared widths, 10
            // and 256. Reserved10 defaults to ten spaces rather than an empty string.
            // TransactionType defaults to "MSIK", which Telegram_Online_IPEK_Res also uses.
            return new List<TelegramField>()
            {
                new TelegramField(0, @"", TelegramFieldType.Protocol, new TelegramFieldLength(1), (char)0x02),
                new TelegramField(1, @"TelegramLength", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0284"),
                new TelegramField(2, @"RequestType", TelegramFieldType.Charactor, new TelegramFieldLength(1), "N"),
                new TelegramField(3, @"TransactionType", TelegramFieldType.Charactor, new TelegramFieldLength(4), "MSIK"),
                new TelegramField(4, @"PublicKeyType", TelegramFieldType.Charactor, new TelegramFieldLength(2), "K2"),
                new TelegramField(5, @"Ksn10", TelegramFieldType.Byte, new TelegramFieldLength(10), new Byte[10]),
                new TelegramField(6, @"EncryptData256", TelegramFieldType.Byte, new TelegramFieldLength(256), new Byte[256]),
                new TelegramField(7, @"Reserved10", TelegramFieldType.Charactor, new TelegramFieldLength(10), "          "),
                new TelegramField(8, @"", TelegramFieldType.Protocol, new TelegramFieldLength(1), (char)0x03),
                new TelegramField(9, @"", TelegramFieldType.CRC, new TelegramFieldLength(2), null),
            };
        }

        public string TelegramLength
        {
            get { return _telegramLength; }
            set { _telegramLength = value; }
        }

        public string RequestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }

        public string TransactionType
        {
            get { return _transactionType; }
            set { _transactionType = value; }
        }

        public string PublicKeyType
        {
            get { return _publicKeyType; }
            set { _publicKeyType = value; }
        }

        /// <summary>
        /// The setter accepts an array of any length or null; the 10-byte width exists only in the
        /// field list.
        /// </summary>
        public Byte[] Ksn10
        {
            get { return _ksn10; }
            set { _ksn10 = value; }
        }

        /// <summary>
        /// Like Ksn10, nothing here enforces the 256-byte width declared for this entry.
        /// </summary>
        public Byte[] EncryptData256
        {
            get { return _encryptData256; }
            set { _encryptData256 = value; }
        }

        public string Reserved10
        {
            get { return _reserved10; }
            set { _reserved10 = value; }
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class Telegram_Online_Key_Res : Telegram
    {
        #region -  Local Field -

        /// <summary>
        /// Unlike the request classes, these response classes keep the CRC as a named byte-array
        /// field, so a received checksum can be held in the Crc property.
        /// </summary>
        string _telegramLength;
        string _requestType;
        string _transactionType;
        string _resultCode;
        string _publicKeyType;
        string _responseDateTime;
        byte[] _randomValue;
        byte[] _hashValue;
        byte[] _signValue;
        string _reserved10;
        byte[] _crc;

        #endregion

        protected override TelegramType DefineType()
        {
            // Response partner of Telegram_Online_Key; DefineFormat reports the KeyDown_Res sort.
            return TelegramType.Response;
        }

        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.KeyDown_Res;
        }

        protected override System.Collections.Generic.List<TelegramField> DefineFields()
        {
            // Most text entries default to empty strings because their values come from the
            // received message. TransactionType still defaults to "MSAU", as in the request. The
            // byte entries are 32, 32 and 256 wide, and the trailing CRC entry is named "Crc" with
            // a 2-byte zero default.
            return new List<TelegramField>()
            {
                new TelegramField(0, @"", TelegramFieldType.Protocol, new TelegramFieldLength(1), (char)0x02),
                new TelegramField(1, @"TelegramLength", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""),
                new TelegramField(2, @"RequestType", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                new TelegramField(3, @"TransactionType", TelegramFieldType.Charactor, new TelegramFieldLength(4), "MSAU"),
                new TelegramField(4, @"ResultCode", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                new TelegramField(5, @"PublicKeyType", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                new TelegramField(6, @"ResponseDateTime", TelegramFieldType.Charactor, new TelegramFieldLength(14), ""),
                new TelegramField(7, @"RandomValue", TelegramFieldType.Byte, new TelegramFieldLength(32), new Byte[32]),
                new TelegramField(8, @"HashValue", TelegramFieldType.Byte, new TelegramFieldLength(32), new Byte[32]),
                new TelegramField(9, @"SignValue", TelegramFieldType.Byte, new TelegramFieldLength(256), new Byte[256]),
                new TelegramField(10, @"Reserved10", TelegramFieldType.Charactor, new TelegramFieldLength(10), ""),
                new TelegramField(11, @"", TelegramFieldType.Protocol, new TelegramFieldLength(1), (char)0x03),
                new TelegramField(12, @"Crc", TelegramFieldType.CRC, new TelegramFieldLength(2), new Byte[2]),
            };
        }

        public string TelegramLength
        {
            get { return _telegramLength; }
            set { _telegramLength = value; }
        }

        public string RequestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }

        public string TransactionType
        {
            get { return _transactionType; }
            set { _transactionType = value; }
        }

        public string ResultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        public string PublicKeyType
        {
            get { return _publicKeyType; }
            set { _publicKeyType = value; }
        }

        public string ResponseDateTime
        {
            get { return _responseDateTime; }
            set { _responseDateTime = value; }
        }

        /// <summary>
        /// RandomValue, HashValue and SignValue are separate raw byte arrays of 32, 32 and 256
        /// bytes in the layout; this class does not check their lengths or contents.
        /// </summary>
        public byte[] RandomValue
        {
            get { return _randomValue; }
            set { _randomValue = value; }
        }

        public byte[] HashValue
        {
            get { return _hashValue; }
            set { _hashValue = value; }
        }

        public byte[] SignValue
        {
            get { return _signValue; }
            set { _signValue = value; }
        }

        public string Reserved10
        {
            get { return _reserved10; }
            set { _reserved10 = value; }
        }

        /// <summary>
        /// Holds the 2-byte checksum entry as raw bytes; nothing in this class computes or checks
        /// it.
        /// </summary>
        public byte[] Crc
        {
            get { return _crc; }
            set { _crc = value; }
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class Telegram_Online_IPEK_Res : Telegram
    {
        #region -  Local Field -

        /// <summary>
        /// Same framing as Telegram_Online_Key_Res, but a single encrypted byte block takes the
        /// place of the random, hash and sign values.
        /// </summary>
        string _telegramLength;
        string _requestType;
        string _transactionType;
        string _resultCode;
        string _publicKeyType;
        string _responseDateTime;
        byte[] _encryptedIpekData;
        string _reserved10;
        byte[] _crc;

        #endregion

        protected override TelegramType DefineType()
        {
            return TelegramType.Response;
        }

        protected override TelegramSort DefineFormat()
        {
            // Response partner of Telegram_Online_IPEK, sharing its "MSIK" transaction default.
            return TelegramSort.KeyIPEK_Res;
        }

        protected override System.Collections.Generic.List<TelegramField> DefineFields()
        {
            // The layout matches Telegram_Online_Key_Res up to ResponseDateTime, then a single
            // 72-byte EncryptedIpekData entry follows before Reserved10, the closing protocol byte
            // and the 2-byte Crc.
            return new List<TelegramField>()
            {
                new TelegramField(0, @"", TelegramFieldType.Protocol, new TelegramFieldLength(1), (char)0x02),
                new TelegramField(1, @"TelegramLength", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""),
                new TelegramField(2, @"RequestType", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                new TelegramField(3, @"TransactionType", TelegramFieldType.Charactor, new TelegramFieldLength(4), "MSIK"),
                new TelegramField(4, @"ResultCode", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                new TelegramField(5, @"PublicKeyType", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                new TelegramField(6, @"ResponseDateTime", TelegramFieldType.Charactor, new TelegramFieldLength(14), ""),
                new TelegramField(7, @"EncryptedIpekData", TelegramFieldType.Byte, new TelegramFieldLength(72), new Byte[72]),
                new TelegramField(8, @"Reserved10", TelegramFieldType.Charactor, new TelegramFieldLength(10), ""),
                new TelegramField(9, @"", TelegramFieldType.Protocol, new TelegramFieldLength(1), (char)0x03),
                new TelegramField(10, @"Crc", TelegramFieldType.CRC, new TelegramFieldLength(2), new Byte[2]),
            };
        }

        public string TelegramLength
        {
            get { return _telegramLength; }
            set { _telegramLength = value; }
        }

        public string RequestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }

        public string TransactionType
        {
            get { return _transactionType; }
            set { _transactionType = value; }
        }

        public string ResultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        public string PublicKeyType
        {
            get { return _publicKeyType; }
            set { _publicKeyType = value; }
        }

        public string ResponseDateTime
        {
            get { return _responseDateTime; }
            set { _responseDateTime = value; }
        }

        /// <summary>
        /// Raw bytes whose 72-byte width is declared only in the field list; the setter takes any
        /// array or null.
        /// </summary>
        public byte[] EncryptedIpekData
        {
            get { return _encryptedIpekData; }
            set { _encryptedIpekData = value; }
        }

        public string Reserved10
        {
            get { return _reserved10; }
            set { _reserved10 = value; }
        }

        public byte[] Crc
        {
            get { return _crc; }
            set { _crc = value; }
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class Telegram_BQ_Res : Telegram
    {
        #region -  Local Field -
        /// <summary>
        /// All five values are strings, including Data3, even though Data3 is declared as a
        /// Length-type entry with a numeric default of 0.
        /// </summary>
        string _data1;
        string _data2;
        string _data3;
        string _data4;
        string _commandID;
        #endregion

        protected override TelegramType DefineType()
        {
            return TelegramType.Response;
        }

        protected override TelegramSort DefineFormat()
        {
            // Reports the OW_Res sort, though the CommandID default is "BQ".
            return TelegramSort.OW_Res;
        }

        protected override System.Collections.Generic.List<TelegramField> DefineFields()
        {
            // Data3 is a 4-wide Length entry that names "Data4" as an extra argument. Data4 is
            // declared with a width of 650 and a second argument of true. CommandID defaults to
            // "BQ" and Data1 to "0000". Index values are not strictly increasing here: two entries
            // use index 2, two use index 4, and the closing protocol bytes use 17 and 18.
            return new List<TelegramField>()
            {
                    new TelegramField(0, @"", TelegramFieldType.Protocol, new TelegramFieldLength(1), (char)(0x02)),
                    new TelegramField(1, @"", TelegramFieldType.Length_All, new TelegramFieldLength(4), (int) 0),
                    new TelegramField(2, @"CommandID", TelegramFieldType.Charactor, new TelegramFieldLength(2), "BQ"),
                    new TelegramField(2, @"Data1", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0000"),
                    new TelegramField(3, @"Data2", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                    new TelegramField(4, @"Data3", TelegramFieldType.Length, new TelegramFieldLength(4), 0, "Data4"),
                    new TelegramField(4, @"Data4", TelegramFieldType.Charactor, new TelegramFieldLength(650, true), ""),
                    new TelegramField(17, @"", TelegramFieldType.Protocol, new TelegramFieldLength(1), (char)(0x03)),
                    new TelegramField(18, @"", TelegramFieldType.Protocol, new TelegramFieldLength(1), (char)(0x0D))
            };
        }

        public string CommandID
        {
            get { return _commandID; }
            set { _commandID = value; }
        }

        public string Data1
        {
            get { return _data1; }
            set { _data1 = value; }
        }

        public string Data2
        {
            get { return _data2; }
            set { _data2 = value; }
        }

        /// <summary>
        /// Even if Data3 was filled in from a received message, ConvertResTelegramBQToJson does not
        /// use it for the JSON length; it measures Data4 directly.
        /// </summary>
        public string Data3
        {
            get { return _data3; }
            set { _data3 = value; }
        }

        public string Data4
        {
            get { return _data4; }
            set { _data4 = value; }
        }

        public Telegram_Json_BQ_Res ConvertResTelegramBQToJson(Telegram_BQ_Res orgTelegram)
        {
            // Like the CP conversion, this method reads only from the orgTelegram argument, not
            // from this instance. Data1 and Data3 are not copied.
            Telegram_Json_BQ_Res telegram = new Telegram_Json_BQ_Res();
            telegram.TRADEFLAG = orgTelegram.CommandID;
            telegram.FLAG = orgTelegram.Data2;
            // The length is recomputed from Data4 and padded to 4 digits; for example, a
            // 120-character Data4 gives "0120". Data4 must not be null, because reading Length on
            // null throws a NullReferenceException before any value is returned.
            telegram.CODEDATALEN = orgTelegram.Data4.Length.ToString().PadLeft(4, '0');
            telegram.CODEDATA = orgTelegram.Data4;
            return telegram;
        }
    }
}
