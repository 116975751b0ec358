/*
 * Describes one fixed-layout request telegram, in the NI format, for the base Telegram class, and
 * holds a property for each of its named fields. DefineFields gives the wire order and widths, and
 * the properties carry the values. SetTelegramField_Byte does the reverse: it reads a received
 * byte array at fixed offsets into a new instance, and can recompute tax and supply amounts from
 * configuration. Several setters call SetFieldEnable, or switch the signature fields directly, to
 * turn optional fields on or off. As a result, the enabled set depends on which values were
 * assigned and in what order.
 */
using System;
using System.Collections.Generic;

namespace WelleRex
{
    public class Telegram_QB : Telegram
    {
        string _transType, _terminalNo, _merchant, _posEntryMode;
        string _workingKey, _orgApprNo, _orgApprDate;
        string _userInfo, _memberId, _memberField, _reserved;
        string _norverixReserved, _dongleType, _medium, _commAgency;
        string _creditType, _signType, _signVersion, _signData;
        string _transType2, _transType3, _transType4;
        string _filler, _vanFiller, _dccData, _uniqueNo;
        string _cardNo, _encrypt, _software, _reader;
        int _telegramNo, _installment, _signWorkingKey;
        double _totalAmount, _tips, _tax, _supplyAmount, _taxFree;
        byte[] _encryptInfo, _trackII, _password, _barcodeData;
        /// <summary>
        /// Picks the first branch of SetFieldEnable. The IsCat setter does not re-run that method,
        /// so set it before TransType, PosEntryMode, TransType4, Reserved or UniqueNo for it to
        /// take effect.
        /// </summary>
        bool _isCat;
        string _extraAdmissionType = "";

        public bool IsCat { get => _isCat; set => _isCat = value; }
        public string ExtraAdmissionType { get => _extraAdmissionType; set => _extraAdmissionType = value; }

        /// <summary>
        /// Marks this telegram as a request for the base class.
        /// </summary>
        protected override TelegramType DefineType()
        {
            return TelegramType.Request;
        }

        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.NI;
        }

        /// <summary>
        /// List order is wire order, and each field starts where the previous one ends. Example:
        /// the 4-character total length plus the 1-byte STX place TransType at offset 5, which is
        /// the offset SetTelegramField_Byte reads. The last argument of each entry is the default
        /// value used when the property is not set.
        /// </summary>
        protected override List<TelegramField> DefineFields()
        {
            // The STX, FS, ETX and CR protocol bytes frame the message. SignDataLen is tied by
            // name to SignData so that it can carry that field's length. SignData is the only
            // entry built with the second TelegramFieldLength argument set to true.
            return new List<TelegramField> {
                new TelegramField(0,  "",                   TelegramFieldType.Length_All, new TelegramFieldLength(4, false), 0),
                new TelegramField(1,  "",                   TelegramFieldType.Protocol,   new TelegramFieldLength(1, false), '\u0002'),
                new TelegramField(2,  "TransType",          TelegramFieldType.Charactor,  new TelegramFieldLength(2, false), ""),
                new TelegramField(3,  "TransType2",         TelegramFieldType.Charactor,  new TelegramFieldLength(2, false), ""),
                new TelegramField(4,  "TransType3",         TelegramFieldType.Charactor,  new TelegramFieldLength(4, false), ""),
                new TelegramField(5,  "TransType4",         TelegramFieldType.Charactor,  new TelegramFieldLength(1, false), ""),
                new TelegramField(6,  "TerminalNo",         TelegramFieldType.Charactor,  new TelegramFieldLength(10, false), ""),
                new TelegramField(7,  "Merchant",           TelegramFieldType.Charactor,  new TelegramFieldLength(4, false), ""),
                new TelegramField(8,  "TelegramNo",         TelegramFieldType.Number,     new TelegramFieldLength(12, false), 0),
                new TelegramField(9,  "PosEntryMode",       TelegramFieldType.Charactor,  new TelegramFieldLength(1, false), "S"),
                new TelegramField(10, "UniqueNo",           TelegramFieldType.Charactor,  new TelegramFieldLength(20, false), ""),
                new TelegramField(11, "CardNo",             TelegramFieldType.Charactor,  new TelegramFieldLength(20, false), ""),
                new TelegramField(12, "Encrypt",            TelegramFieldType.Charactor,  new TelegramFieldLength(1, false), "9"),
                new TelegramField(13, "Software",           TelegramFieldType.Charactor,  new TelegramFieldLength(16, false), AppDefine.Software),
                new TelegramField(14, "Reader",             TelegramFieldType.Charactor,  new TelegramFieldLength(16, false), "0000000000000000"),
                new TelegramField(15, "EncryptInfo",        TelegramFieldType.Byte64,     new TelegramFieldLength(40, false), null),
                new TelegramField(16, "TrackII",            TelegramFieldType.Byte64,     new TelegramFieldLength(37, false), null),
                new TelegramField(17, "",                   TelegramFieldType.Protocol,   new TelegramFieldLength(1, false), '\u001C'),
                new TelegramField(18, "Installment",        TelegramFieldType.Number,     new TelegramFieldLength(2, false), 0),
                new TelegramField(19, "TotalAmount",        TelegramFieldType.Number2,    new TelegramFieldLength(12, false), 0),
                new TelegramField(20, "Tips",               TelegramFieldType.Number2,    new TelegramFieldLength(12, false), 0),
                new TelegramField(21, "Tax",                TelegramFieldType.Number2,    new TelegramFieldLength(12, false), 0),
                new TelegramField(22, "SupplyAmount",       TelegramFieldType.Number2,    new TelegramFieldLength(12, false), 0),
                new TelegramField(23, "TaxFree",            TelegramFieldType.Number2,    new TelegramFieldLength(12, false), 0),
                new TelegramField(24, "WorkingKey",         TelegramFieldType.Charactor,  new TelegramFieldLength(2, false), "AA"),
                new TelegramField(25, "Password",           TelegramFieldType.Byte64,     new TelegramFieldLength(16, false), null),
                new TelegramField(26, "OrgApprNo",          TelegramFieldType.Charactor,  new TelegramFieldLength(30, false), ""),
                new TelegramField(27, "OrgApprDate",        TelegramFieldType.Charactor,  new TelegramFieldLength(6, false), ""),
                new TelegramField(28, "UserInfo",           TelegramFieldType.Charactor,  new TelegramFieldLength(13, false), ""),
                new TelegramField(29, "MemberId",           TelegramFieldType.Charactor,  new TelegramFieldLength(2, false), ""),
                new TelegramField(30, "MemberField",        TelegramFieldType.Charactor,  new TelegramFieldLength(30, false), ""),
                new TelegramField(31, "Reserved",           TelegramFieldType.Charactor,  new TelegramFieldLength(4, false), ""),
                new TelegramField(32, "NorverixReserved",      TelegramFieldType.Charactor,  new TelegramFieldLength(20, false), ""),
                new TelegramField(33, "DongleType",         TelegramFieldType.Charactor,  new TelegramFieldLength(1, false), "N"),
                new TelegramField(34, "Medium",             TelegramFieldType.Charactor,  new TelegramFieldLength(1, false), ""),
                new TelegramField(35, "CommAgency",         TelegramFieldType.Charactor,  new TelegramFieldLength(1, false), ""),
                new TelegramField(36, "CreditType",         TelegramFieldType.Charactor,  new TelegramFieldLength(1, false), ""),
                new TelegramField(37, "Filler",             TelegramFieldType.Charactor,  new TelegramFieldLength(30, false), ""),
                new TelegramField(38, "DccData",            TelegramFieldType.Charactor,  new TelegramFieldLength(60, false), ""),
                new TelegramField(39, "BarcodeData",        TelegramFieldType.Byte64,     new TelegramFieldLength(650, false), null),
                new TelegramField(40, "SignType",           TelegramFieldType.Charactor,  new TelegramFieldLength(1, false), "N"),
                new TelegramField(41, "SignWorkingKey",     TelegramFieldType.Number,     new TelegramFieldLength(2, false), 0),
                new TelegramField(42, "SignVersion",        TelegramFieldType.Charactor,  new TelegramFieldLength(16, false), ""),
                new TelegramField(43, "SignDataLen",        TelegramFieldType.Length,     new TelegramFieldLength(4, false), 0, "SignData"),
                new TelegramField(44, "SignData",           TelegramFieldType.Charactor,  new TelegramFieldLength(1600, true), ""),
                new TelegramField(45, "",                   TelegramFieldType.Protocol,   new TelegramFieldLength(1, false), '\u0003'),
                new TelegramField(46, "",                   TelegramFieldType.Protocol,   new TelegramFieldLength(1, false), '\r'),
            };
        }

        public string OrgApprDate { get => _orgApprDate; set => _orgApprDate = value; }
        public string OrgApprNo { get => _orgApprNo; set => _orgApprNo = value; }
        public byte[] Password { get => _password; set => _password = value; }
        public string WorkingKey { get => _workingKey; set => _workingKey = value; }
        public byte[] TrackII { get => _trackII; set => _trackII = value; }

        /// <summary>
        /// Changing the entry mode can switch the TransFormData fields, because SetFieldEnable
        /// tests it together with TransType "PC".
        /// </summary>
        public string PosEntryMode
        {
            get => _posEntryMode;
            set
            {
                _posEntryMode = value;
                SetFieldEnable();
            }
        }

        public string Merchant { get => _merchant; set => _merchant = value; }
        public string TerminalNo { get => _terminalNo; set => _terminalNo = value; }

        /// <summary>
        /// Every assignment re-runs SetFieldEnable, so TransType "IC" or "IP" enables
        /// TransFormDataLen and TransFormData whatever the other values are, unless IsCat is set.
        /// </summary>
        public string TransType
        {
            get => _transType;
            set
            {
                _transType = value;
                SetFieldEnable();
            }
        }

        public string TransType2 { get => _transType2; set => _transType2 = value; }
        public string TransType3 { get => _transType3; set => _transType3 = value; }

        /// <summary>
        /// A value of "T" makes SetFieldEnable keep only TransFormData, with a fixed width of 150,
        /// when no earlier TransType rule matched.
        /// </summary>
        public string TransType4
        {
            get => _transType4;
            set
            {
                _transType4 = value;
                SetFieldEnable();
            }
        }

        public string CreditType { get => _creditType; set => _creditType = value; }
        public string CommAgency { get => _commAgency; set => _commAgency = value; }
        public string Medium { get => _medium; set => _medium = value; }
        public string DongleType { get => _dongleType; set => _dongleType = value; }
        public string NorverixReserved { get => _norverixReserved; set => _norverixReserved = value; }

        /// <summary>
        /// "LPAY" combined with TransType "PC" or "MS" enables the TransFormData fields in
        /// SetFieldEnable.
        /// </summary>
        public string Reserved
        {
            get => _reserved;
            set
            {
                _reserved = value;
                SetFieldEnable();
            }
        }

        public string MemberField { get => _memberField; set => _memberField = value; }
        public string MemberId { get => _memberId; set => _memberId = value; }
        public string UserInfo { get => _userInfo; set => _userInfo = value; }
        public string SignData { get => _signData; set => _signData = value; }
        public string SignVersion { get => _signVersion; set => _signVersion = value; }

        /// <summary>
        /// Only "S" enables the four signature fields. Any other value, including null, disables
        /// them, so the signature block is left out of the enabled set unless a signature is
        /// flagged.
        /// </summary>
        public string SignType
        {
            get => _signType;
            set
            {
                _signType = value;
                string[] fields = new string[] { "SignWorkingKey", "SignVersion", "SignDataLen", "SignData" };
                if (_signType == "S")
                {
                    this.ChangeEnable(fields, true);
                }
                else
                {
                    this.ChangeEnable(fields, false);
                }
            }
        }
        public byte[] BarcodeData { get => _barcodeData; set => _barcodeData = value; }
        public int SignWorkingKey { get => _signWorkingKey; set => _signWorkingKey = value; }
        public double SupplyAmount { get => _supplyAmount; set => _supplyAmount = value; }
        public double Tax { get => _tax; set => _tax = value; }
        public double Tips { get => _tips; set => _tips = value; }
        public double TotalAmount { get => _totalAmount; set => _totalAmount = value; }
        public int Installment { get => _installment; set => _installment = value; }
        public int TelegramNo { get => _telegramNo; set => _telegramNo = value; }
        public byte[] EncryptInfo { get => _encryptInfo; set => _encryptInfo = value; }
        public string Reader { get => _reader; set => _reader = value; }
        public string Software { get => _software; set => _software = value; }
        public string Encrypt { get => _encrypt; set => _encrypt = value; }
        public string CardNo { get => _cardNo; set => _cardNo = value; }

        /// <summary>
        /// The getter can return a value other than the one stored. SetFieldEnable reads the stored
        /// field, so the substituted value never affects the VanFiller decision.
        /// </summary>
        public string UniqueNo
        {
            get
            {
                // The length check guards Substring(0, 2). Example: TerminalNo "BK12345678" with a
                // non-empty PosKey returns twelve spaces, "KS", then the PosKey, instead of the
                // stored number.
                if (this.TerminalNo.Length > 1 && AppDefine.PosKey != "" && ( this.TerminalNo.Substring(0, 2) == "BK" || this.TerminalNo.Substring(0, 2) == "BT" ))
                {
                    return "            KS" + AppDefine.PosKey;
                }
                return _uniqueNo;
            }
            set
            {
                // Stores the raw value and re-evaluates VanFiller, which depends on the text at
                // positions 12 to 16 of this value.
                _uniqueNo = value;
                SetFieldEnable();
            }
        }
        
        public string DccData { get => _dccData; set => _dccData = value; }
        public string Filler { get => _filler; set => _filler = value; }
        public string VanFiller { get => _vanFiller; set => _vanFiller = value; }
        public double TaxFree { get => _taxFree; set => _taxFree = value; }

        /// <summary>
        /// Builds a new instance from a received telegram. Offsets follow the DefineFields layout:
        /// the 4-character length and the STX byte come first, so data starts at offset 5. Offset
        /// 191 is skipped because it holds the FS separator between TrackII and Installment. The
        /// fresh instance has IsCat false, so SetFieldEnable always takes its non-CAT branches
        /// here.
        /// </summary>
        public static Telegram_QB SetTelegramField_Byte(byte[] _arrTelegram)
        {
            Telegram_QB _tgmQB = new Telegram_QB();
            CalculateTax _calc = new CalculateTax();

            // These assignments pass through the setters, so each one that calls SetFieldEnable
            // re-evaluates the optional fields. The final state reflects all five triggering
            // values once Reserved is assigned further down.
            _tgmQB.TransType = Util.GetStringPosData(_tgmQB.TransType, _arrTelegram, 5, 2);
            _tgmQB.TransType2 = Util.GetStringPosData(_tgmQB.TransType2, _arrTelegram, 7, 2);
            _tgmQB.TransType3 = Util.GetStringPosData(_tgmQB.TransType3, _arrTelegram, 9, 4);
            _tgmQB.TransType4 = Util.GetStringPosData(_tgmQB.TransType4, _arrTelegram, 13, 1);
            _tgmQB.TerminalNo = Util.GetStringPosData(_tgmQB.TerminalNo, _arrTelegram, 14, 10);
            _tgmQB.Merchant = Util.GetStringPosData(_tgmQB.Merchant, _arrTelegram, 24, 4);
            // The number fields are parsed directly from the bytes, while text fields go through
            // GetStringPosData together with the instance's current property value.
            _tgmQB.TelegramNo = Util.SafeParseInt(_arrTelegram, 28, 12);
            _tgmQB.PosEntryMode = Util.GetStringPosData(_tgmQB.PosEntryMode, _arrTelegram, 40, 1);
            _tgmQB.UniqueNo = Util.GetStringPosData(_tgmQB.UniqueNo, _arrTelegram, 41, 20);
            _tgmQB.CardNo = Util.GetStringPosData(_tgmQB.CardNo, _arrTelegram, 61, 20);
            _tgmQB.Encrypt = Util.GetStringPosData(_tgmQB.Encrypt, _arrTelegram, 81, 1);
            _tgmQB.Software = Util.GetStringPosData(_tgmQB.Software, _arrTelegram, 82, 16);
            _tgmQB.Reader = Util.GetStringPosData(_tgmQB.Reader, _arrTelegram, 98, 16);
            // EncryptInfo and TrackII are read with different helpers. TrackII ends at offset 190,
            // just before the FS byte.
            _tgmQB.EncryptInfo = Util.ByteArrayToSubByteEncoding(_arrTelegram, 114, 40);
            _tgmQB.TrackII = Util.ByteArrayToSubByte(_arrTelegram, 154, 37);
            _tgmQB.Installment = Util.SafeParseInt(_arrTelegram, 192, 2);
            // The five amounts are consecutive 12-character fields from offset 194 to 253, read in
            // the layout order TotalAmount, Tips, Tax, SupplyAmount, TaxFree.
            _tgmQB.TotalAmount = Util.SafeParseDouble(_arrTelegram, 194, 12);
            _tgmQB.Tips = Util.SafeParseDouble(_arrTelegram, 206, 12);
            _tgmQB.Tax = Util.SafeParseDouble(_arrTelegram, 218, 12);
            _tgmQB.SupplyAmount = Util.SafeParseDouble(_arrTelegram, 230, 12);
            _tgmQB.TaxFree = Util.SafeParseDouble(_arrTelegram, 242, 12);
            // With automatic VAT switched on in configuration, the Tax and SupplyAmount values
            // just parsed are replaced. Tips are never changed.
            if (SelmelorConfig.Instance.VanAutoVat == AppDefine.USE)
            {
                // VAT type "2" treats the whole total as tax-free. Example: a total of 11000 gives
                // Tax 0, and SupplyAmount and TaxFree both 11000.
                if (SelmelorConfig.Instance.VanVatType == "2")
                {
                    _tgmQB.Tax = 0;
                    _tgmQB.SupplyAmount = _tgmQB.TaxFree = _tgmQB.TotalAmount;
                }
                else
                {
                    // Other VAT types derive the supply amount from the total. If CalcTax returns
                    // 1000 for a total of 11000, SupplyAmount becomes 10000. TaxFree keeps its
                    // parsed value on this path.
                    _tgmQB.Tax = UtilApp.CalcTax(_tgmQB.TotalAmount, SelmelorConfig.Instance.VanVatType);
                    _tgmQB.SupplyAmount = _tgmQB.TotalAmount - _tgmQB.Tax;
                }
            }
            _tgmQB.WorkingKey = Util.GetStringPosData(_tgmQB.WorkingKey, _arrTelegram, 254, 2);
            // The password bytes sit right after the 2-character WorkingKey at offset 254, so they
            // span offsets 256 to 271.
            _tgmQB.Password = Util.ByteArrayToSubByte(_arrTelegram, 256, 16);
            _tgmQB.OrgApprNo = Util.GetStringPosData(_tgmQB.OrgApprNo, _arrTelegram, 272, 30);
            _tgmQB.OrgApprDate = Util.GetStringPosData(_tgmQB.OrgApprDate, _arrTelegram, 302, 6);
            _tgmQB.UserInfo = Util.GetStringPosData(_tgmQB.UserInfo, _arrTelegram, 308, 13);
            _tgmQB.MemberId = Util.GetStringPosData(_tgmQB.MemberId, _arrTelegram, 321, 2);
            _tgmQB.MemberField = Util.GetStringPosData(_tgmQB.MemberField, _arrTelegram, 323, 30);
            // This is the last assignment that triggers SetFieldEnable. By now TransType,
            // PosEntryMode, TransType4 and UniqueNo are all set, so the enabled TransFormData and
            // VanFiller state is final after this line.
            _tgmQB.Reserved = Util.GetStringPosData(_tgmQB.Reserved, _arrTelegram, 353, 4);
            _tgmQB.NorverixReserved = Util.GetStringPosData(_tgmQB.NorverixReserved, _arrTelegram, 357, 20);
            
            _tgmQB.DongleType = Util.GetStringPosData(_tgmQB.DongleType, _arrTelegram, 377, 1);
            _tgmQB.Medium = Util.GetStringPosData(_tgmQB.Medium, _arrTelegram, 378, 1);
            _tgmQB.CommAgency = Util.GetStringPosData(_tgmQB.CommAgency, _arrTelegram, 379, 1);
            _tgmQB.CreditType = Util.GetStringPosData(_tgmQB.CreditType, _arrTelegram, 380, 1);
            _tgmQB.Filler = Util.GetStringPosData(_tgmQB.Filler, _arrTelegram, 381, 30);
            _tgmQB.DccData = Util.GetStringPosData(_tgmQB.DccData, _arrTelegram, 411, 60);
            // BarcodeData is the widest fixed field, at 650 bytes. It ends at offset 1120, so
            // SignType is the next byte.
            _tgmQB.BarcodeData = Util.ByteArrayToSubByte(_arrTelegram, 471, 650);
            // Parsing stops at SignType. The setter enables or disables the signature fields from
            // this single byte.
            _tgmQB.SignType = Util.GetStringPosData(_tgmQB.SignType, _arrTelegram, 1121, 1);
            // The received bytes are not read for the signature values, so they are reset. Any
            // signature fields enabled by SignType "S" are left empty or zero.
            _tgmQB.SignData = "";
            _tgmQB.SignWorkingKey = 0;
            _tgmQB.SignVersion = "";
            return _tgmQB;
        }

        /// <summary>
        /// Recomputes which optional fields take part in the telegram, from the current backing
        /// fields. The setters call it after each change, so a later setter call can undo an
        /// earlier result.
        /// </summary>
        void SetFieldEnable()
        {
            string[] fields;
            // For a CAT instance the TransFormData fields are always disabled, whatever the
            // transaction type.
            if (_isCat)
            {
                fields = new string[] { "TransFormDataLen", "TransFormData" };
                ChangeEnable(fields, false);
            }
            else
            {
                // TransType is tested before TransType4. For example, "IC" with TransType4 "T"
                // enables both fields and leaves the TransFormData width unchanged.
                if (_transType == "IC" || _transType == "IP")
                {
                    fields = new string[] { "TransFormDataLen", "TransFormData" };
                    this.ChangeEnable(fields, true);
                }
                else if (_transType == "PC" && (_posEntryMode == "C" || _posEntryMode == "R") ||
                    (_transType == "PC" || _transType == "MS") && _reserved == "LPAY")
                {
                    // The enclosing condition is true for PC with entry mode C or R, or for PC or
                    // MS with Reserved "LPAY", because && binds tighter than ||.
                    fields = new string[] { "TransFormDataLen", "TransFormData" };
                    this.ChangeEnable(fields, true);
                }
                else if (_transType4 == "T")
                {
                    // For TransType4 "T" the length prefix is dropped, and TransFormData is
                    // enabled at a fixed width of 150.
                    fields = new string[] { "TransFormDataLen" };
                    this.ChangeEnable(fields, false);
                    fields = new string[] { "TransFormData" };
                    this.ChangeEnable(fields, true);
                    this.ChangeLength("TransFormData", new TelegramFieldLength(150, false));
                }
                else
                {
                    // No rule matched, so both fields are left out.
                    fields = new string[] { "TransFormDataLen", "TransFormData" };
                    this.ChangeEnable(fields, false);
                }
            }
            // VanFiller is decided on its own, after the TransFormData branches, and it applies to
            // CAT instances as well.
            fields = new string[] { "VanFiller" };
            // A null stored number is replaced by an empty string so that TrimEnd and Length work.
            // This also changes the stored value.
            if (_uniqueNo == null) _uniqueNo = "";
            string cleanptr = _uniqueNo.TrimEnd();
            bool result = false;
            // Only trailing spaces are trimmed, so the leading positions still count. Example:
            // twelve characters followed by "DSCAN1234" trims to length 21, which is over 16, and
            // positions 12 to 16 read "DSCAN", so VanFiller is enabled.
            if (cleanptr.Length > 16 && cleanptr.Substring(12, 5) == "DSCAN")
            {
                result = true;
            }
            this.ChangeEnable(fields, result);
        }
    }
}
