/*
 * Models one fixed-width NI request telegram. DefineFields gives the wire layout in order, and
 * most fields name the property that holds their value. Instances are filled from a raw byte frame
 * (two layouts: SetTelegramField_Byte and SetQBTelegramField_Byte) or from a JSON object. They are
 * then either laid out by the base Telegram class or mapped onto the AP, CP or NEW telegram types.
 * Which optional fields take part is decided as values are assigned: the setters of TransType,
 * TransType4, PosEntryMode, Reserved, UniqueNo and SignType turn fields on or off through
 * ChangeEnable, so the enabled set always reflects the latest of those assignments.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text;

namespace WelleRex
{
    public class Telegram_NI : Telegram
    {
        private byte[] _encryptInfo;
        private string _workingKey;
        private byte[] _password;
        private string _orgApprNo;
        private string _orgApprDate;
        private string _userInfo;
        private string _memberId;
        private string _memberField;
        private string _dongleType;
        private string _medium;
        private string _commAgency;
        private string _creditType;
        private string _filler;
        private string _dccData;
        private string _uniqueNo;
        private string _cardNo;
        private string _encrypt;
        private string _software;
        private string _reader;
        private byte[] _transFormData;
        private string _signData;
        private byte[] _trackII;
        private string _signType;
        private string _signVersion;
        private string _norverixReserved;
        private string _vanFiller;
        private string _posEntryMode;
        private string _merchant;
        private string _terminalNo;
        private string _transType;
        private string _transType2;
        private string _transType3;
        private string _transType4;
        private string _reserved;
        private int _telegramNo;
        /// <summary>
        /// Amounts are held as doubles. The byte parsers read each one from a 12-digit text field
        /// through SafeParseDouble, and DefineFields emits them with the Number2 field type.
        /// </summary>
        private double _totalAmount;
        private double _tips;
        private double _tax;
        private double _supplyAmount;
        private double _taxFree;
        private int _installment;
        private int _signWorkingKey;

        /// <summary>
        /// SetFieldEnable checks this flag before anything else; while it is true, the form-data
        /// length and data fields stay disabled whatever the transaction type is.
        /// </summary>
        private bool _isCat = false;

        public bool IsCat
        {
            get { return this._isCat; }
            // Unlike TransType and the other triggering setters, this setter does not rerun
            // SetFieldEnable, so IsCat must be set before those properties for it to affect the
            // enabled fields.
            set { this._isCat = value; }
        }

        private string _extraAdmissionType = "";

        public string ExtraAdmissionType
        {
            get { return _extraAdmissionType; }
            set { _extraAdmissionType = value; }
        }

        protected override TelegramType DefineType() { return TelegramType.Request; }

        protected override TelegramSort DefineFormat() { return TelegramSort.NI; }

        /// <summary>
        /// Entries appear in wire order. The frame opens with a 4-digit length of the whole
        /// telegram and an STX byte, an FS byte separates the card block from the amounts, and ETX
        /// then CR close it. Length-typed entries name the variable field they measure. The byte
        /// parsers' offsets follow this order: for example, 4 length digits plus 1 STX byte put
        /// TransType at zero-based index 5.
        /// </summary>
        protected override List<TelegramField> DefineFields()
        {
            return new List<TelegramField>()
            {
                new TelegramField((int)NITelegram.길이전문, "", TelegramFieldType.Length_All, new TelegramFieldLength(4), 0),
                new TelegramField((int)NITelegram.전문시작구분, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0002'),
                new TelegramField((int)NITelegram.거래구분, "TransType", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                new TelegramField((int)NITelegram.거래구분2, "TransType2", TelegramFieldType.Charactor, new TelegramFieldLength(2), "01"),
                new TelegramField((int)NITelegram.전문구분, "TransType3", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""),
                new TelegramField((int)NITelegram.거래구분3, "TransType4", TelegramFieldType.Charactor, new TelegramFieldLength(1), "N"),
                new TelegramField((int)NITelegram.단말기번호, "TerminalNo", TelegramFieldType.Charactor, new TelegramFieldLength(10), ""),
                new TelegramField((int)NITelegram.가맹점정보, "Merchant", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""),
                new TelegramField((int)NITelegram.업체전송번호, "TelegramNo", TelegramFieldType.Number, new TelegramFieldLength(12), 0),
                new TelegramField((int)NITelegram.입력방법, "PosEntryMode", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                new TelegramField((int)NITelegram.거래고유번호, "UniqueNo", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""),
                new TelegramField((int)NITelegram.카드번호전문세팅, "CardNo", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""),
                new TelegramField((int)NITelegram.암호화구분, "Encrypt", TelegramFieldType.Charactor, new TelegramFieldLength(1), "9"),
                new TelegramField((int)NITelegram.S_W모델번호, "Software", TelegramFieldType.Charactor, new TelegramFieldLength(16), AppDefine.Software),
                new TelegramField((int)NITelegram.H_W모델번호, "Reader", TelegramFieldType.Charactor, new TelegramFieldLength(16), "0000000000000000"),
                new TelegramField((int)NITelegram.암호화정보부, "EncryptInfo", TelegramFieldType.Byte64, new TelegramFieldLength(40), null),
                new TelegramField((int)NITelegram.MSTRACK2, "TrackII", TelegramFieldType.Byte64, new TelegramFieldLength(37), null),
                new TelegramField((int)NITelegram.데이터구분, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u001C'),
                new TelegramField((int)NITelegram.할부개월, "Installment", TelegramFieldType.Number, new TelegramFieldLength(2), 0),
                new TelegramField((int)NITelegram.거래금액, "TotalAmount", TelegramFieldType.Number2, new TelegramFieldLength(12), 0),
                new TelegramField((int)NITelegram.봉사료, "Tips", TelegramFieldType.Number2, new TelegramFieldLength(12), 0),
                new TelegramField((int)NITelegram.부가세, "Tax", TelegramFieldType.Number2, new TelegramFieldLength(12), 0),
                new TelegramField((int)NITelegram.공급가액, "SupplyAmount", TelegramFieldType.Number2, new TelegramFieldLength(12), 0),
                new TelegramField((int)NITelegram.면세금액, "TaxFree", TelegramFieldType.Number2, new TelegramFieldLength(12), 0),
                new TelegramField((int)NITelegram.WORKINGKEY인덱스, "WorkingKey", TelegramFieldType.Charactor, new TelegramFieldLength(2), "AA"),
                new TelegramField((int)NITelegram.PWD, "Password", TelegramFieldType.Byte64, new TelegramFieldLength(16), null),
                new TelegramField((int)NITelegram.원거래승인번호, "OrgApprNo", TelegramFieldType.Charactor, new TelegramFieldLength(12), ""),
                new TelegramField((int)NITelegram.원거래승인일자, "OrgApprDate", TelegramFieldType.Charactor, new TelegramFieldLength(6), ""),
                new TelegramField((int)NITelegram.사용자정보, "UserInfo", TelegramFieldType.Charactor, new TelegramFieldLength(13), ""),
                new TelegramField((int)NITelegram.가맹점구분번호, "MemberId", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                new TelegramField((int)NITelegram.가맹점전용필드, "MemberField", TelegramFieldType.Charactor, new TelegramFieldLength(30), ""),
                new TelegramField((int)NITelegram.예비필드, "Reserved", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""),
                new TelegramField((int)NITelegram.KSNET사용필드, "NorverixReserved", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""),
                new TelegramField((int)NITelegram.동글타입, "DongleType", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                new TelegramField((int)NITelegram.매체종류, "Medium", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                new TelegramField((int)NITelegram.이통사, "CommAgency", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                new TelegramField((int)NITelegram.카드종류, "CreditType", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                new TelegramField((int)NITelegram.FILLER, "Filler", TelegramFieldType.Charactor, new TelegramFieldLength(30), ""),
                new TelegramField((int)NITelegram.DCCDATA, "DccData", TelegramFieldType.Charactor, new TelegramFieldLength(60), ""),
                new TelegramField((int)NITelegram.VAN전용필드, "VanFiller", TelegramFieldType.Charactor, new TelegramFieldLength(100), ""),
                new TelegramField((int)NITelegram.추가거래데이터길이, "TransFormDataLen", TelegramFieldType.Length, new TelegramFieldLength(4), 0, new string[]{"TransFormData"}),
                new TelegramField((int)NITelegram.추가거래옵션, "TransFormData", TelegramFieldType.Byte64, new TelegramFieldLength(646, true), null),
                new TelegramField((int)NITelegram.SIGNFLAG, "SignType", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                new TelegramField((int)NITelegram.PC결제용, "SignWorkingKey", TelegramFieldType.Number, new TelegramFieldLength(2), null),
                new TelegramField(44, "SignVersion", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""),
                new TelegramField((int)NITelegram.PC결제용_SignDataLen, "SignDataLen", TelegramFieldType.Length, new TelegramFieldLength(4), 0, new string[]{"SignData"}),
                new TelegramField((int)NITelegram.PC결제용_SignData, "SignData", TelegramFieldType.Charactor, new TelegramFieldLength(1600, true), ""),
                new TelegramField(47, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0003'),
                new TelegramField((int)NITelegram.전문블럭지시자, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\r')
            };
        }

        #region ## Get, Set 메소드 ##

        public string OrgApprDate { get { return _orgApprDate; } set { _orgApprDate = value; } }

        public string OrgApprNo { get { return _orgApprNo; } set { _orgApprNo = value; } }

        public byte[] Password { get { return _password; } set { _password = value; } }

        public string WorkingKey { get { return _workingKey; } set { _workingKey = value; } }

        public byte[] TrackII { get { return _trackII; } set { _trackII = value; } }

        public string PosEntryMode
        {
            get { return _posEntryMode; }
            // Assigning this reruns SetFieldEnable, because PosEntryMode "C" or "R" with TransType
            // "PC" enables the form-data fields.
            set { _posEntryMode = value; SetFieldEnable(); }
        }

        public string Merchant { get { return _merchant; } set { _merchant = value; } }

        public string TerminalNo { get { return _terminalNo; } set { _terminalNo = value; } }

        public string TransType
        {
            get { return _transType; }
            // Every assignment reruns SetFieldEnable, since most of its branches key on the
            // transaction type.
            set { _transType = value; SetFieldEnable(); }
        }

        public string TransType2 { get { return _transType2; } set { _transType2 = value; } }

        public string TransType3 { get { return _transType3; } set { _transType3 = value; } }

        public string TransType4
        {
            get { return _transType4; }
            // TransType4 "T" selects the branch that sends TransFormData without its length
            // prefix, at a fixed 150 characters.
            set { _transType4 = value; SetFieldEnable(); }
        }

        public string CreditType { get { return _creditType; } set { _creditType = value; } }

        public string CommAgency { get { return _commAgency; } set { _commAgency = value; } }

        public string Medium { get { return _medium; } set { _medium = value; } }

        public string DongleType { get { return _dongleType; } set { _dongleType = value; } }

        public string NorverixReserved { get { return _norverixReserved; } set { _norverixReserved = value; } }

        public string Reserved
        {
            get { return _reserved; }
            // Reserved "LPAY" with TransType "PC" or "MS" enables the form-data fields, so
            // SetFieldEnable runs again here.
            set { _reserved = value; SetFieldEnable(); }
        }

        public string MemberField { get { return _memberField; } set { _memberField = value; } }

        public string MemberId { get { return _memberId; } set { _memberId = value; } }

        public string UserInfo { get { return _userInfo; } set { _userInfo = value; } }
        public string SignData { get { return _signData; } set { _signData = value; } }
        public string SignVersion { get { return _signVersion; } set { _signVersion = value; } }
        public string SignType
        {
            get
            {
                return _signType;
            }
            set
            {
                // The value is stored before the toggle, and only the exact string "S" enables the
                // four signature fields; null, empty or any other value disables them.
                _signType = value;

                // These four names match the signature entries in DefineFields; the key, version,
                // length prefix and data are switched on or off together.
                var names = new string[] { "SignWorkingKey", "SignVersion", "SignDataLen", "SignData" };

                if (_signType == "S")
                {
                    ChangeEnable(names, true);
                }
                else
                {
                    ChangeEnable(names, false);
                }
            }
        }
        public byte[] TransFormData { get { return _transFormData; } set { _transFormData = value; } }
        public int SignWorkingKey { get { return _signWorkingKey; } set { _signWorkingKey = value; } }

        public double SupplyAmount { get { return _supplyAmount; } set { _supplyAmount = value; } }

        public double Tax { get { return _tax; } set { _tax = value; } }

        public double Tips { get { return _tips; } set { _tips = value; } }

        public double TotalAmount { get { return _totalAmount; } set { _totalAmount = value; } }

        public int Installment { get { return _installment; } set { _installment = value; } }

        public int TelegramNo { get { return _telegramNo; } set { _telegramNo = value; } }

        public byte[] EncryptInfo { get { return _encryptInfo; } set { _encryptInfo = value; } }

        public string Reader { get { return _reader; } set { _reader = value; } }

        public string Software { get { return _software; } set { _software = value; } }

        public string Encrypt { get { return _encrypt; } set { _encrypt = value; } }

        public string CardNo { get { return _cardNo; } set { _cardNo = value; } }

        /// <summary>
        /// For terminal numbers beginning "BK" or "BT", and only when AppDefine.PosKey is
        /// non-empty, the getter ignores the stored value and returns twelve spaces followed by
        /// "KS" and the PosKey. Every other case, including a null or one-character TerminalNo,
        /// returns the stored value.
        /// </summary>
        public string UniqueNo { get { if (this.TerminalNo != null && this.TerminalNo.Length > 1 && AppDefine.PosKey != "") { if (this.TerminalNo.Substring(0, 2) == "BK" || this.TerminalNo.Substring(0, 2) == "BT") { return string.Format("            KS{0}", AppDefine.PosKey); } else { return _uniqueNo; } } else { return _uniqueNo; } }
            // SetFieldEnable reads the private _uniqueNo, not this getter, so the "DSCAN" check
            // for VanFiller always sees the raw assigned value and never the PosKey substitute.
            set { _uniqueNo = value; SetFieldEnable(); }
        }

        public string DccData { get { return _dccData; } set { _dccData = value; } }

        public string Filler { get { return _filler; } set { _filler = value; } }

        public string VanFiller { get { return _vanFiller; } set { _vanFiller = value; } }

        public double TaxFree { get { return _taxFree; } set { _taxFree = value; } }

        #endregion ## __ ##

        /// <summary>
        /// Parses the standard byte layout by fixed 1-based positions, written as position minus 1.
        /// It reads the common block through DccData, optionally recomputes the VAT split from
        /// configuration, then picks one of four layouts for the tail that follows DccData.
        /// Signature payload fields are left empty in every case.
        /// </summary>
        public static Telegram_NI SetTelegramField_Byte(byte[] _arrTelegram)
        {
            Telegram_NI tg = new Telegram_NI();
            CalculateTax ct = new CalculateTax();

            // The setters called here for TransType, TransType4, PosEntryMode, UniqueNo and
            // Reserved each rerun SetFieldEnable on a partly filled object. Only the call made
            // when Reserved is assigned, the last of them, sees all the values.
            tg.TransType = Util.GetStringPosData(tg.TransType, _arrTelegram, 6 - 1, 2);
            tg.TransType2 = Util.GetStringPosData(tg.TransType2, _arrTelegram, 8 - 1, 2);
            tg.TransType3 = Util.GetStringPosData(tg.TransType3, _arrTelegram, 10 - 1, 4);
            tg.TransType4 = Util.GetStringPosData(tg.TransType4, _arrTelegram, 14 - 1, 1);
            tg.TerminalNo = Util.GetStringPosData(tg.TerminalNo, _arrTelegram, 15 - 1, 10);
            tg.Merchant = Util.GetStringPosData(tg.Merchant, _arrTelegram, 25 - 1, 4);
            tg.TelegramNo = Util.SafeParseInt(_arrTelegram, 29 - 1, 12);
            tg.PosEntryMode = Util.GetStringPosData(tg.PosEntryMode, _arrTelegram, 41 - 1, 1);
            tg.UniqueNo = Util.GetStringPosData(tg.UniqueNo, _arrTelegram, 42 - 1, 20);
            tg.CardNo = Util.GetStringPosData(tg.CardNo, _arrTelegram, 62 - 1, 20);
            tg.Encrypt = Util.GetStringPosData(tg.Encrypt, _arrTelegram, 82 - 1, 1);
            tg.Software = Util.GetStringPosData(tg.Software, _arrTelegram, 83 - 1, 16);
            tg.Reader = Util.GetStringPosData(tg.Reader, _arrTelegram, 99 - 1, 16);
            // EncryptInfo occupies zero-based 114–153 and TrackII 154–190. Index 191 holds the FS
            // separator, so it is skipped and Installment starts at 192.
            tg.EncryptInfo = Util.ByteArrayToSubByteEncoding(_arrTelegram, 115 - 1, 40);
            tg.TrackII = Util.ByteArrayToSubByteEncoding(_arrTelegram, 155 - 1, 37);
            tg.Installment = Util.SafeParseInt(_arrTelegram, 193 - 1, 2);
            tg.TotalAmount = Util.SafeParseDouble(_arrTelegram, 195 - 1, 12);
            tg.Tips = Util.SafeParseDouble(_arrTelegram, 207 - 1, 12);
            tg.Tax = Util.SafeParseDouble(_arrTelegram, 219 - 1, 12);
            tg.SupplyAmount = Util.SafeParseDouble(_arrTelegram, 231 - 1, 12);
            tg.TaxFree = Util.SafeParseDouble(_arrTelegram, 243 - 1, 12);
            // When automatic VAT is configured, the VAT, supply and tax-free amounts read from the
            // frame are overwritten and derived from TotalAmount.
            if (SelmelorConfig.Instance.VanAutoVat == AppDefine.USE)
            {
                if (SelmelorConfig.Instance.VanVatType == "2")
                {
                    tg.Tax = 0;
                    // VAT type "2" treats the whole sale as tax-free: a total of 11000 gives Tax
                    // 0, with SupplyAmount and TaxFree both 11000.
                    tg.SupplyAmount = tg.TaxFree = tg.TotalAmount;
                }
                else
                {
                    tg.Tax = UtilApp.CalcTax(tg.TotalAmount, SelmelorConfig.Instance.VanVatType);
                    // Supply is the remainder after tax: if CalcTax returns 1000 for a total of
                    // 11000, SupplyAmount becomes 10000. TaxFree keeps the frame value in this
                    // branch.
                    tg.SupplyAmount = tg.TotalAmount - tg.Tax;
                }
            }
            // TaxFree ends at zero-based 253, so WorkingKey starts at 254 and the 16 password
            // bytes follow at 256.
            tg.WorkingKey = Util.GetStringPosData(tg.WorkingKey, _arrTelegram, 255 - 1, 2);
            tg.Password = Util.ByteArrayToSubByte(_arrTelegram, 257 - 1, 16);
            tg.OrgApprNo = Util.GetStringPosData(tg.OrgApprNo, _arrTelegram, 273 - 1, 12);
            tg.OrgApprDate = Util.GetStringPosData(tg.OrgApprDate, _arrTelegram, 285 - 1, 6);
            tg.UserInfo = Util.GetStringPosData(tg.UserInfo, _arrTelegram, 291 - 1, 13);
            tg.MemberId = Util.GetStringPosData(tg.MemberId, _arrTelegram, 304 - 1, 2);
            tg.MemberField = Util.GetStringPosData(tg.MemberField, _arrTelegram, 306 - 1, 30);
            // This is the last assignment that reruns SetFieldEnable, so the enabled-field state
            // seen by the tail parsing below is final here.
            tg.Reserved = Util.GetStringPosData(tg.Reserved, _arrTelegram, 336 - 1, 4);         // 'LPAY'면 tgTransFormData 에 길이 있음
            tg.NorverixReserved = Util.GetStringPosData(tg.NorverixReserved, _arrTelegram, 340 - 1, 20);
            tg.DongleType = Util.GetStringPosData(tg.DongleType, _arrTelegram, 360 - 1, 1);
            tg.Medium = Util.GetStringPosData(tg.Medium, _arrTelegram, 361 - 1, 1);
            tg.CommAgency = Util.GetStringPosData(tg.CommAgency, _arrTelegram, 362 - 1, 1);
            tg.CreditType = Util.GetStringPosData(tg.CreditType, _arrTelegram, 363 - 1, 1);
            tg.Filler = Util.GetStringPosData(tg.Filler, _arrTelegram, 364 - 1, 30);
            tg.DccData = Util.GetStringPosData(tg.DccData, _arrTelegram, 394 - 1, 60);
            tg.VanFiller = Util.GetStringPosData(tg.VanFiller, _arrTelegram, 454 - 1, 0);

            // Zero-based index 453 is the first byte after DccData (1-based 394 + 60 = 454). What
            // comes next depends on the transaction. PC with TransType4 "T" carries 150 unprefixed
            // characters and then the sign flag. LPAY and MI carry a 4-digit length first. All
            // other frames carry only the sign flag at 453.
            if (tg.TransType == "PC" && tg.TransType4 == "T")
            {
                // The 150 characters are base64 text turned into bytes, which puts the sign flag
                // at 603, straight after them.
                tg.TransFormData = Util.GetBase64Bytes(Util.BytesToSubString(_arrTelegram, 453, 150));
                tg.SignType = Util.GetStringPosData(tg.SignType, _arrTelegram, (453 + 150), 1);
            }
            else if (tg.Reserved == "LPAY")
            {
                // Only frames longer than 497 bytes are treated as carrying LPAY form data. The 4
                // length digits at 453–456 are followed by the data at 457, and the sign flag
                // comes right after the data.
                if (_arrTelegram.Length > (453 + 44))
                {
                    int _nLen = GetTransFormDataLength(_arrTelegram, 453, 457);
                    tg.TransFormData = Util.GetBase64Bytes(Util.BytesToSubString(_arrTelegram, 457, _nLen));
                    tg.SignType = Util.GetStringPosData(tg.SignType, _arrTelegram, 457 + _nLen, 1);
                }
                else if (_arrTelegram.Length == (453 + 3))
                {
                    // A frame of exactly 456 bytes has no form data, and the sign flag sits at
                    // 453. An LPAY frame of any other length of 497 or less leaves both
                    // TransFormData and SignType unset.
                    tg.TransFormData = null;
                    tg.SignType = Util.GetStringPosData(tg.SignType, _arrTelegram, 453, 1);
                }
            }
            else if (tg.TransType == "MI")
            {
                // The MI layout is shifted by one byte: the sign flag stays at 453, the 4 length
                // digits are read at 454 and the data starts at 458.
                int _nLen = GetTransFormDataLength(_arrTelegram, 454, 458);
                tg.TransFormData = Util.GetBase64Bytes(Util.BytesToSubString(_arrTelegram, 458, _nLen));
                tg.SignType = Util.GetStringPosData(tg.SignType, _arrTelegram, 453, 1);
            }
            else
            {
                // The default frame has no form data; only the one-character sign flag at 453 is
                // read.
                tg.TransFormData = null;
                tg.SignType = Util.GetStringPosData(tg.SignType, _arrTelegram, 453, 1);
            }

            // SignType above may have enabled the signature fields through its setter. These
            // resets leave them enabled but empty, with a key index of 0.
            tg.SignData = "";
            tg.SignWorkingKey = 0;
            tg.SignVersion = "";

            return tg;
        }

        /// <summary>
        /// Parses the QB byte layout. It matches SetTelegramField_Byte through Password, but
        /// OrgApprNo is 30 wide instead of 12, which shifts every later field by 18 bytes. The tail
        /// is a fixed block with no length prefix and no type-dependent branching.
        /// </summary>
        public static Telegram_NI SetQBTelegramField_Byte(byte[] _arrTelegram)
        {
            Telegram_NI tg = new Telegram_NI();
            CalculateTax ct = new CalculateTax();

            tg.TransType = Util.GetStringPosData(tg.TransType, _arrTelegram, 6 - 1, 2);
            tg.TransType2 = Util.GetStringPosData(tg.TransType2, _arrTelegram, 8 - 1, 2);
            tg.TransType3 = Util.GetStringPosData(tg.TransType3, _arrTelegram, 10 - 1, 4);
            tg.TransType4 = Util.GetStringPosData(tg.TransType4, _arrTelegram, 14 - 1, 1);
            tg.TerminalNo = Util.GetStringPosData(tg.TerminalNo, _arrTelegram, 15 - 1, 10);
            tg.Merchant = Util.GetStringPosData(tg.Merchant, _arrTelegram, 25 - 1, 4);
            tg.TelegramNo = Util.SafeParseInt(_arrTelegram, 29 - 1, 12);
            tg.PosEntryMode = Util.GetStringPosData(tg.PosEntryMode, _arrTelegram, 41 - 1, 1);
            tg.UniqueNo = Util.GetStringPosData(tg.UniqueNo, _arrTelegram, 42 - 1, 20);
            tg.CardNo = Util.GetStringPosData(tg.CardNo, _arrTelegram, 62 - 1, 20);
            tg.Encrypt = Util.GetStringPosData(tg.Encrypt, _arrTelegram, 82 - 1, 1);
            tg.Software = Util.GetStringPosData(tg.Software, _arrTelegram, 83 - 1, 16);
            tg.Reader = Util.GetStringPosData(tg.Reader, _arrTelegram, 99 - 1, 16);
            tg.EncryptInfo = Util.ByteArrayToSubByteEncoding(_arrTelegram, 115 - 1, 40);
            tg.TrackII = Util.ByteArrayToSubByteEncoding(_arrTelegram, 155 - 1, 37);
            tg.Installment = Util.SafeParseInt(_arrTelegram, 193 - 1, 2);
            tg.TotalAmount = Util.SafeParseDouble(_arrTelegram, 195 - 1, 12);
            tg.Tips = Util.SafeParseDouble(_arrTelegram, 207 - 1, 12);
            tg.Tax = Util.SafeParseDouble(_arrTelegram, 219 - 1, 12);
            tg.SupplyAmount = Util.SafeParseDouble(_arrTelegram, 231 - 1, 12);
            tg.TaxFree = Util.SafeParseDouble(_arrTelegram, 243 - 1, 12);
            if (SelmelorConfig.Instance.VanAutoVat == AppDefine.USE)
            {
                if (SelmelorConfig.Instance.VanVatType == "2")
                {
                    tg.Tax = 0;
                    tg.SupplyAmount = tg.TaxFree = tg.TotalAmount;
                }
                else
                {
                    tg.Tax = UtilApp.CalcTax(tg.TotalAmount, SelmelorConfig.Instance.VanVatType);
                    tg.SupplyAmount = tg.TotalAmount - tg.Tax;
                }
            }
            tg.WorkingKey = Util.GetStringPosData(tg.WorkingKey, _arrTelegram, 255 - 1, 2);
            tg.Password = Util.ByteArrayToSubByte(_arrTelegram, 257 - 1, 16);
            // The 30-byte approval number ends at 1-based 302, so OrgApprDate starts at 303,
            // compared with 285 in the standard layout.
            tg.OrgApprNo = Util.GetStringPosData(tg.OrgApprNo, _arrTelegram, 273 - 1, 30);
            tg.OrgApprDate = Util.GetStringPosData(tg.OrgApprDate, _arrTelegram, 303 - 1, 6);
            tg.UserInfo = Util.GetStringPosData(tg.UserInfo, _arrTelegram, 309 - 1, 13);
            tg.MemberId = Util.GetStringPosData(tg.MemberId, _arrTelegram, 322 - 1, 2);
            tg.MemberField = Util.GetStringPosData(tg.MemberField, _arrTelegram, 324 - 1, 30);
            tg.Reserved = Util.GetStringPosData(tg.Reserved, _arrTelegram, 354 - 1, 4);         // 'LPAY'면 tgTransFormData 에 길이 있음
            tg.NorverixReserved = Util.GetStringPosData(tg.NorverixReserved, _arrTelegram, 358 - 1, 20);
            tg.DongleType = Util.GetStringPosData(tg.DongleType, _arrTelegram, 378 - 1, 1);
            tg.Medium = Util.GetStringPosData(tg.Medium, _arrTelegram, 379 - 1, 1);
            tg.CommAgency = Util.GetStringPosData(tg.CommAgency, _arrTelegram, 380 - 1, 1);
            tg.CreditType = Util.GetStringPosData(tg.CreditType, _arrTelegram, 381 - 1, 1);
            tg.Filler = Util.GetStringPosData(tg.Filler, _arrTelegram, 382 - 1, 30);
            tg.DccData = Util.GetStringPosData(tg.DccData, _arrTelegram, 412 - 1, 60);

            // TransFormData is always taken as 650 raw bytes from zero-based 471, not as base64
            // text with a length prefix. That puts the sign flag at 1121 (471 + 650).
            tg.TransFormData = Util.ByteArrayToSubByte(_arrTelegram, 472 - 1, 650);

            tg.SignType = Util.GetStringPosData(tg.SignType, _arrTelegram, 1122 - 1, 1);

            tg.SignData = "";
            tg.SignWorkingKey = 0;
            tg.SignVersion = "";

            return tg;
        }

        /// <summary>
        /// Builds an AP telegram that always has TransType "AP" and copies only the routing,
        /// identity, amount and original-approval values. Card data, SupplyAmount, Installment,
        /// keys and signature are not carried over.
        /// </summary>
        public Telegram_AP ConvertAPTelegramFormat()
        {
            Telegram_AP tg = new Telegram_AP();
            tg.TransType = "AP";
            tg.TransType2 = this.TransType2;
            tg.TransType3 = this.TransType3;
            tg.TransType4 = this.TransType4;
            tg.TerminalNo = this.TerminalNo;
            tg.Merchant = this.Merchant;
            tg.TelegramNo = this.TelegramNo;
            tg.PosEntryMode = this.PosEntryMode;
            // The public getter is read here, so terminals beginning "BK" or "BT" pass on the
            // PosKey-based substitute rather than the stored value.
            tg.UniqueNo = this.UniqueNo;
            tg.TotalAmount = this.TotalAmount;
            tg.Tips = this.Tips;
            tg.Tax = this.Tax;
            tg.TaxFree = this.TaxFree;
            tg.OrgApprNo = this.OrgApprNo;
            tg.OrgApprDate = this.OrgApprDate;
            tg.Filler = this.Filler;
            return tg;
        }

        /// <summary>
        /// Builds a CP telegram whose TransType depends on the message code. In the "BG" case, a
        /// non-blank UniqueNo also replaces the merchant code and supplies a synthetic TrackII.
        /// </summary>
        public Telegram_CP ConvertCPTelegramFormat()
        {
            Telegram_CP tg = new Telegram_CP();

            // Only message code "0200" maps to "BE"; every other code, including null, maps to
            // "BG".
            if (this.TransType3 == "0200")
                tg.TransType = "BE";
            else
                tg.TransType = "BG";

            tg.TerminalNo = this.TerminalNo;
            // UniqueNo goes through the getter, so the BK/BT PosKey substitute counts as non-blank
            // here.
            if (this.UniqueNo.Trim() != "" && tg.TransType == "BG")
            {
                tg.Merchant = "VNTR";
                // UniqueNo is padded or cut to exactly 12 characters and placed after the fixed
                // prefix. The result is base64-encoded, and the base64 text is stored as UTF-8
                // bytes. For example, "123" becomes "123" followed by nine spaces before encoding.
                tg.TrackII = Encoding.UTF8.GetBytes(Util.Base64EncodingToString(Encoding.ASCII.GetBytes("KSVTR" + this.UniqueNo.PadRight(12).Substring(0, 12))));
            }
            else
            {
                tg.Merchant = this.Merchant;
            }
            tg.TelegramNo = this.TelegramNo;
            tg.PosEntryMode = this.PosEntryMode;
            tg.TotalAmount = this.TotalAmount;
            tg.Tips = this.Tips;
            tg.Tax = this.Tax;
            tg.OrgApprNo = this.OrgApprNo;
            tg.OrgApprDate = this.OrgApprDate;

            return tg;
        }

        /// <summary>
        /// Fills an NI telegram from a flat JSON object whose property names differ from the field
        /// names. Each property is optional, but its JSON type must match the accessor: those read
        /// with GetString and then parsed (MONTHS, AMT, VAT, SUPPLYAMT, SIGNKEYINDEX) must be digit
        /// strings, and those read with GetInt32 or GetDouble must be JSON numbers, otherwise
        /// System.Text.Json throws.
        /// </summary>
        public static Telegram_NI SetTelegramField_Json(JsonDocument doc)
        {
            // These receive CalcTax's out values and serve as the SupplyAmount fallback; they stay
            // 0 when VAT is present in the JSON.
            double tmp_vat = 0, tmp_supply = 0; ;
            Telegram_NI tg = new Telegram_NI();

            var root = doc.RootElement;
            JsonElement prop;
            if (root.TryGetProperty("TRADEFLAG", out prop))
                tg.TransType = prop.GetString();
            if (root.TryGetProperty("CLASSFLAG", out prop))
                tg.TransType2 = prop.GetString();
            if (root.TryGetProperty("TELEGRAMFLAG", out prop))
                tg.TransType3 = prop.GetString();
            if (root.TryGetProperty("TRADETYPE", out prop))
                tg.TransType4 = prop.GetString();
            if (root.TryGetProperty("TERMID", out prop))
                tg.TerminalNo = prop.GetString();
            if (root.TryGetProperty("COMPANYINFO", out prop))
                tg.Merchant = prop.GetString();
            // GetInt32 requires a JSON number that fits in an int; a quoted string throws
            // InvalidOperationException.
            if (root.TryGetProperty("TELEGRAMNO", out prop))
                tg.TelegramNo = prop.GetInt32();
            if (root.TryGetProperty("POSENTRYMODE", out prop))
                tg.PosEntryMode = prop.GetString();
            if (root.TryGetProperty("TRADEUNIQUENO", out prop))
                tg.UniqueNo = prop.GetString();
            if (root.TryGetProperty("NOENCCARD", out prop))
                tg.CardNo = prop.GetString();
            if (root.TryGetProperty("ENCFLAG", out prop))
                tg.Encrypt = prop.GetString();
            if (root.TryGetProperty("SWMODELNO", out prop))
                tg.Software = prop.GetString();
            if (root.TryGetProperty("HWMODELNO", out prop))
                tg.Reader = prop.GetString();
            if (root.TryGetProperty("ENCINFO", out prop))
                tg.EncryptInfo = Util.GetBase64Bytes(prop.GetString());
            if (root.TryGetProperty("TRACK2", out prop))
                tg.TrackII = Util.GetBase64Bytes(prop.GetString());
            // These values arrive as strings and are parsed with the current culture; an empty or
            // non-numeric string throws FormatException.
            if (root.TryGetProperty("MONTHS", out prop))
                tg.Installment = int.Parse(prop.GetString());
            if (root.TryGetProperty("AMT", out prop))
                tg.TotalAmount = double.Parse(prop.GetString());
            if (root.TryGetProperty("SERVICEAMT", out prop))
                tg.Tips = prop.GetDouble();
            // When VAT is absent, it is computed from AMT, so AMT must come before this point for
            // the computation to see a nonzero total.
            if (root.TryGetProperty("VAT", out prop))
            {
                tg.Tax = double.Parse(prop.GetString());
            }
            else
            {
                // CalcTax returns the tax and fills the out values. When the computed tax is 0,
                // tmp_vat is set to the whole total, so a tax-free sale gets SupplyAmount equal to
                // TotalAmount unless SUPPLYAMT overrides it.
                tg.Tax = UtilApp.CalcTax(tg.TotalAmount, SelmelorConfig.Instance.VanVatType, out tmp_vat, out tmp_supply);
                if (tg.Tax == 0)
                {
                    tmp_vat = tg.TotalAmount;
                }
            }
            // Without SUPPLYAMT, SupplyAmount takes tmp_vat. That is 0 when VAT was supplied, and
            // otherwise whatever the CalcTax branch above left in it.
            if (root.TryGetProperty("SUPPLYAMT", out prop))
                tg.SupplyAmount = double.Parse(prop.GetString());
            else
                tg.SupplyAmount = tmp_vat;
            if (root.TryGetProperty("TAXFREEAMT", out prop))
                tg.TaxFree = prop.GetDouble();
            if (root.TryGetProperty("WORKINGKEYINDEX", out prop))
                tg.WorkingKey = prop.GetString();
            // PWD and TRANSOPTIONDATA are converted to bytes with the shared Telegram.KsEnc
            // encoding, not decoded as base64 like ENCINFO and TRACK2.
            if (root.TryGetProperty("PWD", out prop))
                tg.Password = Telegram.KsEnc.GetBytes(prop.GetString());
            if (root.TryGetProperty("APPROVALNO", out prop))
                tg.OrgApprNo = prop.GetString();
            if (root.TryGetProperty("TRADETIME", out prop))
                tg.OrgApprDate = prop.GetString();
            if (root.TryGetProperty("USERINFO", out prop))
                tg.UserInfo = prop.GetString();
            if (root.TryGetProperty("MERCHANTID", out prop))
                tg.MemberId = prop.GetString();
            if (root.TryGetProperty("MERCHANTFILLER", out prop))
                tg.MemberField = prop.GetString();
            if (root.TryGetProperty("RESERVED", out prop))
                tg.Reserved = prop.GetString();
            if (root.TryGetProperty("KSNETRESERVED", out prop))
                tg.NorverixReserved = prop.GetString();
            if (root.TryGetProperty("DONGLETYPE", out prop))
                tg.DongleType = prop.GetString();
            if (root.TryGetProperty("MOBILETYPE", out prop))
                tg.Medium = prop.GetString();
            if (root.TryGetProperty("MOBILEISSUER", out prop))
                tg.CommAgency = prop.GetString();
            if (root.TryGetProperty("CARDTYPE", out prop))
                tg.CreditType = prop.GetString();
            if (root.TryGetProperty("FILLER", out prop))
                tg.Filler = prop.GetString();
            if (root.TryGetProperty("DCCDATA", out prop))
                tg.DccData = prop.GetString();
            if (root.TryGetProperty("TRANSOPTIONDATA", out prop))
                tg.TransFormData = Telegram.KsEnc.GetBytes(prop.GetString());
            // The SignType setter enables the four signature fields when the flag is "S", and that
            // stays in effect even though the values are cleared below.
            if (root.TryGetProperty("SIGNFLAG", out prop))
                tg.SignType = prop.GetString();
            if (root.TryGetProperty("SIGNKEYINDEX", out prop))
                tg.SignWorkingKey = int.Parse(prop.GetString());
            if (root.TryGetProperty("CODEVER", out prop))
                tg.SignVersion = prop.GetString();
            if (root.TryGetProperty("SIGNDATA", out prop))
                tg.SignData = prop.GetString();

            // Whatever the JSON held, the returned telegram carries no form data, an empty
            // signature and a signature key index of 0.
            tg.TransFormData = null;
            tg.SignData = "";
            tg.SignWorkingKey = 0;
            tg.SignVersion = "";

            return tg;
        }

        /// <summary>
        /// Copies this telegram into an existing NEW-format telegram passed by reference. It fills
        /// fixed constants for fields that have no NI counterpart, takes the fallback code and IC
        /// track from the card-reader event args, rewraps track data with a type tag and length,
        /// and nulls the fields specific to the NEW format.
        /// </summary>
        public void ConvertNewTelegramFormat(ref Telegram_NEW newTg, EncMSREventArgs args)
        {
            newTg.TransType = this.TransType;
            newTg.TransType3 = this.TransType3;
            newTg.TransType2 = this.TransType2;
            newTg.Reserved = this.Reserved;
            // These fixed values fill fields the NI layout lacks: TransType4 becomes a single
            // space, TradeCode "A", and Terminal six spaces.
            newTg.TransType4 = " ";
            newTg.Merchant = this.Merchant;
            newTg.TradeCode = "A";
            newTg.TerminalNo = this.TerminalNo;
            newTg.Terminal = "      ";
            newTg.TelegramNo = this.TelegramNo;
            newTg.UniqueNo = this.UniqueNo;
            newTg.TotalAmount = this.TotalAmount;
            newTg.Tips = this.Tips;
            newTg.Tax = this.Tax;
            newTg.SupplyAmount = this.SupplyAmount;
            newTg.TaxFree = this.TaxFree;
            newTg.Installment = this.Installment;
            newTg.OrgApprDate = this.OrgApprDate;
            newTg.OrgApprNo = this.OrgApprNo;
            newTg.VANTR = "";
            newTg.PosEntryMode = this.PosEntryMode;
            // The fallback code comes from the reader event, not from this telegram.
            newTg.FallbackCode = args.ErrCode;
            newTg.CardNo = this.CardNo;
            newTg.Encrypt = this.Encrypt;
            newTg.Software = this.Software;
            newTg.Reader = this.Reader;
            // EncryptInfo is base64-decoded with KsEnc. Only a result longer than 10 bytes is
            // copied, as the 10 bytes after the first one; for shorter results, newTg.EncryptInfo
            // is left as it was.
            if (Util.Base64Decoding(this.EncryptInfo, Telegram.KsEnc).Length > 10)
            {
                newTg.EncryptInfo = Util.ByteArrayToSubByte(Util.Base64Decoding(this.EncryptInfo, Telegram.KsEnc), 1, 10);
            }
            // Track data is tagged as two letters, then a 4-digit length of the base64 text, then
            // the base64 text itself. For example, a 30-byte PanTrack encodes to 40 characters and
            // gives "IC0040" followed by that text. Transaction types other than IC, MS and FB
            // leave TrackII unchanged.
            if (newTg.TransType == "IC")
            {
                newTg.TrackII = "IC" + Convert.ToBase64String(args.PanTrack).Length.ToString("D4") + (Convert.ToBase64String(args.PanTrack));
            }
            else if (newTg.TransType == "MS" || newTg.TransType == "FB")
            {
                // MS and FB share the "MS" tag and use this telegram's own TrackII bytes rather
                // than the event's PanTrack.
                newTg.TrackII = "MS" + Convert.ToBase64String(this.TrackII).Length.ToString("D4") + Convert.ToBase64String(this.TrackII);
            }
            // A null or empty TransFormData leaves newTg.TransFormData unchanged; otherwise it is
            // base64-decoded with KsEnc.
            if (this.TransFormData != null && this.TransFormData.Length != 0)
            {
                newTg.TransFormData = Util.Base64Decoding(this.TransFormData, Telegram.KsEnc);
            }
            newTg.WorkingKey = this.WorkingKey;
            newTg.Password = this.Password;
            newTg.SignType = this.SignType;
            newTg.SignWorkingKey = this.SignWorkingKey;
            newTg.SignData = this.SignData;
            // None of these NEW-format fields has a source in the NI telegram, so each one is
            // reset to null on every conversion.
            newTg.RenewalKeyDate = null;
            newTg.RenewalEmvDate = null;
            newTg.TelePhone1 = null;
            newTg.TelePhone2 = null;
            newTg.OilField = null;
            newTg.DutyFreeType = null;
            newTg.OnCreditDate = null;
            newTg.Flux = null;
            newTg.UnitPrice = null;

            newTg.OilCode = null;

            newTg.CashType = null;
            newTg.CashCancelType = null;
        }

        #region ## Functions ##

        /// <summary>
        /// Reads the 4-digit length at lenOffset and clamps it to the bytes that actually follow
        /// dataOffset, so the following substring read stays inside the frame. Non-digit text makes
        /// int.Parse throw.
        /// </summary>
        private static int GetTransFormDataLength(byte[] _arrTelegram, int lenOffset, int dataOffset)
        {
            int _nLen = int.Parse(Util.ByteArrayToSubByteEucKr(_arrTelegram, lenOffset, 4));
            // For example, a declared length of 0300 with only 200 bytes after dataOffset gives
            // 200, and a negative declared value gives 0.
            return Math.Max(0, Math.Min(_nLen, _arrTelegram.Length - dataOffset));
        }

        /// <summary>
        /// Recomputes which optional fields are serialized from the current transaction state. It
        /// is called from several setters, so it reads only private fields and tolerates values
        /// that have not been set yet. The first block chooses how TransFormData and its length
        /// prefix are sent; the second decides VanFiller from the unique number.
        /// </summary>
        private void SetFieldEnable()
        {
            var names = new string[] { "TransFormDataLen", "TransFormData" };

            // The branches are checked in order, so IsCat overrides every transaction-type rule
            // below it.
            if (_isCat)
            {
                ChangeEnable(names, false);
            }
            else if (_transType == "IC" ||
                _transType == "IP" ||
                _transType == "MI")
            {
                // IC, IP and MI always send the form data with its 4-digit length prefix.
                ChangeEnable(names, true);
            }
            else if ((_transType == "PC" && (_posEntryMode == "C" || _posEntryMode == "R")) ||
                ((_transType == "PC" || _transType == "MS") && _reserved == "LPAY"))
            {
                // PC with entry mode C or R, or PC/MS with Reserved "LPAY", also sends the
                // prefixed form data.
                ChangeEnable(names, true);
            }
            else if (_transType4 == "T")
            {
                // For TransType4 "T", the length prefix is dropped and TransFormData is fixed at
                // 150 characters, matching the 150-character read in SetTelegramField_Byte.
                ChangeEnable(new string[] { "TransFormDataLen" }, false);

                ChangeEnable(new string[] { "TransFormData" }, true);
                ChangeLength("TransFormData", new TelegramFieldLength(150));
            }
            else
            {
                // Every other combination omits both the length and the data.
                ChangeEnable(names, false);
            }

            names = new string[] { "VanFiller" };

            // Normalizing null to "" here also changes what the UniqueNo getter returns afterwards
            // for a unique number that was never set.
            if (_uniqueNo == null)
                _uniqueNo = "";

            // TrimEnd(null) strips trailing whitespace, so space padding does not count toward the
            // length test below.
            var tmpForm = _uniqueNo.TrimEnd(null);
            var onCredit = false;
            // VanFiller is enabled only when the trimmed number is at least 17 characters and
            // holds "DSCAN" at indexes 12–16. For example, twelve characters followed by "DSCAN"
            // qualifies, while "DSCAN" starting at index 0 does not.
            if (tmpForm.Length > 16 &&
                tmpForm.Substring(12, 5) == "DSCAN")
            {
                onCredit = true;
            }
            // Each call sets VanFiller explicitly, so changing UniqueNo later can switch it back
            // off.
            ChangeEnable(names, onCredit);
        }

        #endregion ## __ ##
    }
}
