/*
 * Describes the request message for a card transaction as a fixed-width layout and builds
 * instances of it from either raw bytes or JSON. The Define overrides give the base class the
 * message direction, kind and ordered field list with widths and defaults, while the backing
 * fields and properties hold the values. SetTelegramField_Byte cuts each value out of a byte
 * buffer at hard-coded offsets that follow those widths, and can replace the VAT with one computed
 * from configuration. SetTelegramField_Json reads the same values from upper-case JSON keys and
 * leaves any absent key at its default. Neither factory reads DefineFields, so a width change
 * there must be repeated by hand in the byte offsets.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text;

namespace WelleRex
{
    /// <summary>
    /// Request-side message whose properties are plain value holders; setters do no checking, so a
    /// value longer than its layout width is stored as given.
    /// </summary>
    public class Telegram_CI : Telegram
    {
        /// <summary>
        /// String values for the Charactor entries of the layout; their widths are set in
        /// DefineFields (for example TradeTime 6, MerchantFiller 50), not here.
        /// </summary>
        private string _tradeFlag;      //거래구분
        private string _termID;         //단말기번호 10Byte
        private string _companyInfo;    //VAN코드
        private string _tradeType;      //거래코드
        private string _posEntryMode;   //POSEntryMode
        private string _workingKey;     //WorkingKey
        private string _issuerCode;     //발급사코드 7Byte
        private string _approvalNO;     //승인번호 13Byte
        private string _tradeTime;      //거래시간
        private string _reserved;       //예약 30Byte
        private string _merchantID;     //결제처 2Byte
        private string _merchantFiller; //결제처별미리정 50Byte

        /// <summary>
        /// Twelve digits held as a number, so leading zeros are not kept: long.Parse turns
        /// "000000000012" into 12, and any 12-digit value fits well inside a long.
        /// </summary>
        private long _telegramNO;        //전문일련번호(일자(8)+일련번호(4))
        /// <summary>
        /// Amounts come from 9-character numeric fields; a double holds every whole number of that
        /// size exactly.
        /// </summary>
        private double _amt;            //거래금액
        private double _serviceAmt;     //봉사료
        private double _vat;            //부가세

        /// <summary>
        /// Kept as raw bytes rather than text; the byte factory copies them out of the buffer, the
        /// JSON factory converts incoming strings with Telegram.KsEnc.
        /// </summary>
        private byte[] _encInfo;        //암호화정보
        private byte[] _track2;         //Track2
        private byte[] _noEncCard;       //Masking정보

        /// <summary>
        /// Marks the layout as one that is sent out; the response class returns Response here.
        /// </summary>
        protected override TelegramType DefineType() //전문형태
        {
            return TelegramType.Request;
        }

        protected override TelegramSort DefineFormat() //전문종류
        {
            return TelegramSort.CI;
        }

        /// <summary>
        /// Entries run in wire order with index, property name, type, width and default; entries
        /// with an empty name are framing, a 4-character total length and STX up front, ETX and a
        /// carriage return at the end. TradeFlag defaults to "CI" and PosEntryMode to "S".
        /// </summary>
        protected override List<TelegramField> DefineFields() //전문구성
        {
            // Worked sum of the widths: 4 + 1 header bytes, 347 bytes of named fields from
            // TradeFlag to MerchantFiller, then 2 trailer bytes, 354 bytes in all.
            return new List<TelegramField>()
            {
                new TelegramField(0, "", TelegramFieldType.Length_All, new TelegramFieldLength(4, false), 0),
                new TelegramField(1, "", TelegramFieldType.Protocol, new TelegramFieldLength(1, false), '\u0002'),
                new TelegramField(2, "TradeFlag", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), "CI"),
                new TelegramField(3, "TermID", TelegramFieldType.Charactor, new TelegramFieldLength(10, false), ""),
                new TelegramField(4, "CompanyInfo", TelegramFieldType.Charactor, new TelegramFieldLength(4, false), ""),
                new TelegramField(5, "TelegramNO", TelegramFieldType.Number, new TelegramFieldLength(12, false), ""),
                new TelegramField(6, "TradeType", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), ""),
                new TelegramField(7, "EncInfo", TelegramFieldType.Byte64, new TelegramFieldLength(132, false), null),
                new TelegramField(8, "PosEntryMode", TelegramFieldType.Charactor, new TelegramFieldLength(1, false), "S"),
                new TelegramField(9, "Track2", TelegramFieldType.Byte64, new TelegramFieldLength(30, false), null),
                new TelegramField(10, "NoEncCard", TelegramFieldType.Byte64, new TelegramFieldLength(16, false), null),
                new TelegramField(11, "WorkingKey", TelegramFieldType.Charactor, new TelegramFieldLength(3, false), ""),
                new TelegramField(12, "IssuerCode", TelegramFieldType.Charactor, new TelegramFieldLength(7, false), ""),
                new TelegramField(13, "Amt", TelegramFieldType.Number2, new TelegramFieldLength(9, false), 0),
                new TelegramField(14, "ServiceAmt", TelegramFieldType.Number2, new TelegramFieldLength(9, false), 0),
                new TelegramField(15, "Vat", TelegramFieldType.Number2, new TelegramFieldLength(9, false), 0),
                new TelegramField(16, "ApprovalNO", TelegramFieldType.Charactor, new TelegramFieldLength(13, false), ""),
                new TelegramField(17, "TradeTime", TelegramFieldType.Charactor, new TelegramFieldLength(6, false), ""),
                new TelegramField(18, "Reserved", TelegramFieldType.Charactor, new TelegramFieldLength(30, false), ""),
                new TelegramField(19, "MerchantID", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), ""),
                new TelegramField(20, "MerchantFiller", TelegramFieldType.Charactor, new TelegramFieldLength(50, false), ""),
                new TelegramField(21, "", TelegramFieldType.Protocol, new TelegramFieldLength(1, false), '\u0003'),
                new TelegramField(22, "", TelegramFieldType.Protocol, new TelegramFieldLength(1, false), '\r')
            };
        }
        #region 전문필드

        public string TradeFlag
        {
            get { return _tradeFlag; }
            set { _tradeFlag = value; }
        }
        public string TermID
        {
            get { return _termID; }
            set { _termID = value; }
        }
        public string CompanyInfo
        {
            get { return _companyInfo; }
            set { _companyInfo = value; }
        }

        /// <summary>
        /// Filled through Util.ToInt64 from the byte path and long.Parse from the JSON path.
        /// </summary>
        public long TelegramNO
        {
            get { return _telegramNO; }
            set { _telegramNO = value; }
        }
        public string TradeType
        {
            get { return _tradeType; }
            set { _tradeType = value; }
        }

        /// <summary>
        /// 132 bytes in the layout, read from offset 35 by the byte factory with a different Util
        /// helper from the one used for Track2 and NoEncCard.
        /// </summary>
        public byte[] EncInfo
        {
            get { return _encInfo;}
            set { _encInfo = value; }

        }

        public string PosEntryMode
        {
            get { return _posEntryMode; }
            set {_posEntryMode = value; }
        }

        public byte[] Track2
        {
            get { return _track2; }
            set { _track2 = value; }
        }

        public byte[] NoEncCard
        {
            get { return _noEncCard; }
            set { _noEncCard = value; }
        }

        public string WorkingKey
        {
            get { return _workingKey; }
            set { _workingKey = value; }

        }

        public string IssuerCode
        {
            get { return _issuerCode; }
            set { _issuerCode = value; }
        }


        /// <summary>
        /// Read from the 9 bytes at offset 224 in the byte path.
        /// </summary>
        public double Amt
        {
            get { return _amt; }
            set { _amt = value; }
        }
        public double ServiceAmt
        {
            get { return _serviceAmt; }
            set { _serviceAmt = value; }
        }
        /// <summary>
        /// The byte factory may overwrite the value read from the buffer when automatic VAT is
        /// configured.
        /// </summary>
        public double Vat
        {
            get { return _vat; }
            set { _vat = value; }
        }

        public string ApprovalNo
        {
            get { return _approvalNO; }
            set { _approvalNO = value; }
        }

        public string TradeTime
        {
            get { return _tradeTime; }
            set { _tradeTime = value; }
        }

        public string Reserved
        {
            get { return _reserved; }
            set { _reserved = value; }
        }

        public string MerchantID
        {
            get { return _merchantID; }
            set { _merchantID = value; }
        }

        public string MerchantFiller
        {
            get { return _merchantFiller; }
            set { _merchantFiller = value; }
        }


        #endregion
        /// <summary>
        /// Each offset is the running sum of the widths in DefineFields, starting at 5 after the
        /// 4-byte length and the STX byte: TradeFlag at 5 for 2, TermID at 7 for 10, CompanyInfo at
        /// 17, TelegramNO at 21, TradeType at 33, EncInfo at 35, and so on to MerchantFiller at 302
        /// for 50, ending at 352. The buffer therefore needs at least 352 bytes to reach the last
        /// field, and the framing bytes themselves are not read or checked.
        /// </summary>
        public static Telegram_CI SetTelegramField_Byte(byte[] _arrTelegram)
        {
            Telegram_CI _format = new Telegram_CI();

            CalculateTax Calc = new CalculateTax();

            //거래구분
            _format.TradeFlag = Util.GetStringPosData(_format.TradeFlag, _arrTelegram,
                5, 2);

            //단말기번호 10Byte
            _format.TermID = Util.GetStringPosData(_format.TermID, _arrTelegram,
                7, 10);
            //VAN코드
            _format.CompanyInfo = Util.GetStringPosData(_format.CompanyInfo, _arrTelegram,
                17, 4);

            //전문일련번호(일자(8)+일련번호(4))
            _format.TelegramNO = Util.ToInt64(Util.BytesToSubString(_arrTelegram, 21, 12));

            //거래구분
            _format.TradeType = Util.GetStringPosData(_format.TradeType, _arrTelegram, 33, 2);

            //암호화 정보
            _format.EncInfo = Util.ByteArrayToSubByteEncoding(_arrTelegram, 35, 132);

            //PosEntryMode
            _format.PosEntryMode = Util.GetStringPosData(_format.PosEntryMode, _arrTelegram, 167, 1);

            //Track2
            _format.Track2 = Util.ByteArrayToSubByte(_arrTelegram, 168, 30);

            //Masking card
            _format.NoEncCard = Util.ByteArrayToSubByte(_arrTelegram, 198, 16);

            //workingKey
            _format.WorkingKey = Util.GetStringPosData(_format.WorkingKey, _arrTelegram, 214, 3);

            //발급사코드 7Byte
            _format.IssuerCode = Util.GetStringPosData(_format.IssuerCode, _arrTelegram, 217, 7);

            //거래금액
            _format.Amt = Util.SafeParseDouble(_arrTelegram, 224, 9);

            //봉사료
            _format.ServiceAmt = Util.SafeParseDouble(_arrTelegram, 233, 9);

            //부가세
            _format.Vat = Util.SafeParseDouble(_arrTelegram, 242, 9);

            //자동부가세 설정시 부가세 계산하여 적용
            if (SelmelorConfig.Instance.VanAutoVat == AppDefine.USE)
            {
                // Must stay after Amt is parsed, because the tax is derived from it; with
                // automatic VAT on, the Vat just read from offset 242 is discarded and replaced by
                // CalcTax of Amt under the configured VAT type. ServiceAmt takes no part in this
                // figure.
                _format.Vat = UtilApp.CalcTax(_format.Amt, SelmelorConfig.Instance.VanVatType);
            }
            

            //승인번호 13Byte
            _format.ApprovalNo = Util.GetStringPosData(_format.ApprovalNo, _arrTelegram, 251, 13);

            //거래시간
            _format.TradeTime = Util.GetStringPosData(_format.TradeTime, _arrTelegram, 264, 6);

            //예약 30Byte
            _format.Reserved = Util.GetStringPosData(_format.Reserved, _arrTelegram, 270, 30);

            //결제처 Byte
            _format.MerchantID = Util.GetStringPosData(_format.MerchantID, _arrTelegram, 300, 2);

            //결제처별미리정 Byte
            _format.MerchantFiller = Util.GetStringPosData(_format.MerchantFiller, _arrTelegram, 302, 50);

            return _format;
        }

        /// <summary>
        /// Keys are the property names in upper case and TryGetProperty matches them
        /// case-sensitively; a missing key leaves the field at its default, null for strings and
        /// byte arrays, 0 for TelegramNO and the amounts. Unlike the byte path, VAT is taken as
        /// sent, with no automatic recalculation.
        /// </summary>
        public static Telegram_CI SetTelegramField_Json(JsonDocument doc)
        {
            Telegram_CI _format = new Telegram_CI();
            // TELEGRAMNO, AMT, SERVICEAMT and VAT must be JSON strings holding numbers, as in
            // "AMT": "10000"; a JSON number there makes GetString throw InvalidOperationException,
            // a JSON null reaches Parse as null and throws ArgumentNullException, and unparsable
            // text throws FormatException. double.Parse follows the current culture's number
            // format. The root must be an object, or TryGetProperty throws.
            JsonElement root = doc.RootElement;//json 문서
            //거래구분
            if (root.TryGetProperty("TRADEFLAG", out JsonElement ele_tradeFlag))
                _format.TradeFlag = ele_tradeFlag.GetString();
            //단말기번호 10Byte
            if (root.TryGetProperty("TERMID", out JsonElement ele_termId))
                _format.TermID = ele_termId.GetString();
            //VAN코드
            if (root.TryGetProperty("COMPANYINFO", out JsonElement ele_companyInfo))
                _format.CompanyInfo = ele_companyInfo.GetString();
            //전문일련번호(일자(8)+일련번호(4))
            if (root.TryGetProperty("TELEGRAMNO", out JsonElement ele_telegramNo))
                _format.TelegramNO = long.Parse(ele_telegramNo.GetString());
            //거래구분
            if (root.TryGetProperty("TRADETYPE", out JsonElement ele_tradeType))
                _format.TradeType = ele_tradeType.GetString();
            //암호화 정보
            if (root.TryGetProperty("ENCINFO", out JsonElement ele_encInfo))
                _format.EncInfo = Telegram.KsEnc.GetBytes(ele_encInfo.GetString());
            //POSEnytryMode
            if (root.TryGetProperty("POSENTRYMODE", out JsonElement ele_posEntryMode))
                _format.PosEntryMode = ele_posEntryMode.GetString();
            //트랙2
            if (root.TryGetProperty("TRACK2", out JsonElement ele_track2))
                _format.Track2 = Telegram.KsEnc.GetBytes(ele_track2.GetString());
            //마스킹카드
            if (root.TryGetProperty("NOENCCARD", out JsonElement ele_noCard))
                _format.NoEncCard = Telegram.KsEnc.GetBytes(ele_noCard.GetString());
            //WorkingKey
            if (root.TryGetProperty("WORKINGKEY", out JsonElement ele_workingKey))
                _format.WorkingKey = ele_workingKey.GetString();
            //발급사코드 7Byte
            if (root.TryGetProperty("ISSUERCODE", out JsonElement ele_issuerCode))
                _format.IssuerCode = ele_issuerCode.GetString();
            //거래금액
            if (root.TryGetProperty("AMT", out JsonElement ele_amt))
                _format.Amt = double.Parse(ele_amt.GetString());
            //봉사료
            if (root.TryGetProperty("SERVICEAMT", out JsonElement ele_serviceAmt))
                _format.ServiceAmt = double.Parse(ele_serviceAmt.GetString());
            //부가세
            if (root.TryGetProperty("VAT", out JsonElement ele_vat))
                _format.Vat = double.Parse(ele_vat.GetString());
            //승인번호 13Byte
            if (root.TryGetProperty("APPROVALNO", out JsonElement ele_approvalNo))
                _format.ApprovalNo = ele_approvalNo.GetString();
            //거래시간
            if (root.TryGetProperty("TRADETIME", out JsonElement ele_tradeTime))
                _format.TradeTime = ele_tradeTime.GetString();
            //예약 30Byte
            if (root.TryGetProperty("RESERVED", out JsonElement ele_reserved))
                _format.Reserved = ele_reserved.GetString();
            //결제처코드
            if (root.TryGetProperty("MERCHANTID", out JsonElement ele_merchantId))
                _format.MerchantID = ele_merchantId.GetString();
            //결제처별 비사용
            if (root.TryGetProperty("MERCHANTFILLER", out JsonElement ele_merchantFiller))
                _format.MerchantFiller = ele_merchantFiller.GetString();
            // No field is checked against its layout width, so over-long or short values pass
            // through unchanged.
            return _format;
        }

    }
}
