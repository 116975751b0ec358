/*
 * Defines the fixed-width CQ request telegram: its record layout for the Telegram base class and
 * its typed properties. The static SetTelegramField_Byte parser reads the raw bytes back into
 * those properties. The parser uses hard-coded byte offsets that must stay in step with the widths
 * declared in DefineFields. CQAdmissionHandler reads an instance of this class from
 * TelegramChecker.Instance.PosTg to build its query and QR requests.
 */
using System.Collections.Generic;
using WelleRex.Model.Com.ApprovalHelper;

namespace WelleRex
{
    /// <summary>
    /// Declared as a Request telegram of sort CQ; the layout defaults supply "CQ", "0200", "96",
    /// "KRW", "NONE" and 180 when no value is set.
    /// </summary>
    public class Telegram_CQ : Telegram
    {
        private string _transType; 
        private string _termID; 
        private string _approvalNo; 
        private string _platformCode; 
        private string _currencyType; 
        /// <summary>
        /// The three amounts are doubles here but are sent as seven-digit zero-padded strings. The
        /// handler derives the taxable amount as this total minus _taxFreeAmount.
        /// </summary>
        private double _totalAmount; 
        private double _tax; 
        private double _taxFreeAmount; 
        private string _merchantOrderNo; 
        private string _goodsName; 
        private string _notifyType; 
        private string _notifyAddress; 
        /// <summary>
        /// Zero or negative values are replaced by 180 when the QR request is built.
        /// </summary>
        private int _validTime; 
        private string _reserved; 

        protected override TelegramType DefineType() 
        { 
            return TelegramType.Request;
        }

        protected override TelegramSort DefineFormat() 
        {
            return TelegramSort.CQ;
        }

        /// <summary>
        /// The field widths add up to 197 bytes: a 4-byte length, STX, 191 bytes of data fields,
        /// then ETX and a carriage return. Each field's start offset is the sum of the widths
        /// before it, which is where the parser's offsets come from.
        /// </summary>
        protected override List<TelegramField> DefineFields() 
        { 
            return new List<TelegramField>() {
                new TelegramField(0, "", TelegramFieldType.Length_All, new TelegramFieldLength(4), 0),
                new TelegramField(1, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0002'),
                new TelegramField(2, "TradeFlag", TelegramFieldType.Charactor, new TelegramFieldLength(2), "CQ"),
                new TelegramField(3, "TransType", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0200"),
                new TelegramField(4, "TermID", TelegramFieldType.Charactor, new TelegramFieldLength(10), ""),
                new TelegramField(5, "ApprovalNo", TelegramFieldType.Charactor, new TelegramFieldLength(22), ""),
                new TelegramField(6, "PlatformCode", TelegramFieldType.Charactor, new TelegramFieldLength(2), "96"),
                new TelegramField(7, "CurrencyType", TelegramFieldType.Charactor, new TelegramFieldLength(3), "KRW"),
                new TelegramField(8, "TotalAmount", TelegramFieldType.Number2, new TelegramFieldLength(7), 0),
                new TelegramField(9, "Tax", TelegramFieldType.Number2, new TelegramFieldLength(7), 0),
                new TelegramField(10, "TaxFreeAmount", TelegramFieldType.Number2, new TelegramFieldLength(7), 0),
                new TelegramField(11, "MerchantOrderNo", TelegramFieldType.Charactor, new TelegramFieldLength(30), ""),
                new TelegramField(12, "GoodsName", TelegramFieldType.Charactor, new TelegramFieldLength(30), ""),
                new TelegramField(13, "NotifyType", TelegramFieldType.Charactor, new TelegramFieldLength(10), "NONE"),
                new TelegramField(14, "NotifyAddress", TelegramFieldType.Charactor, new TelegramFieldLength(50), ""),
                new TelegramField(15, "ValidTime", TelegramFieldType.Number, new TelegramFieldLength(3), 180),
                new TelegramField(16, "Reserved", TelegramFieldType.Charactor, new TelegramFieldLength(3), ""),
                new TelegramField(17, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0003'),
                new TelegramField(18, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\r')
            };
        }
        public string TransType { get => _transType; set => _transType = value; }
        public string TermID { get => _termID; set => _termID = value; }
        public string ApprovalNo { get => _approvalNo; set => _approvalNo = value; }
        public string PlatformCode { get => _platformCode; set => _platformCode = value; }
        public string CurrencyType { get => _currencyType; set => _currencyType = value; }
        public double TotalAmount { get => _totalAmount; set => _totalAmount = value; }
        public double Tax { get => _tax; set => _tax = value; }
        public double TaxFreeAmount { get => _taxFreeAmount; set => _taxFreeAmount = value; }
        public string MerchantOrderNo { get => _merchantOrderNo; set => _merchantOrderNo = value; }
        public string GoodsName { get => _goodsName; set => _goodsName = value; }
        public string NotifyType { get => _notifyType; set => _notifyType = value; }
        public string NotifyAddress { get => _notifyAddress; set => _notifyAddress = value; }
        public int ValidTime { get => _validTime; set => _validTime = value; }
        public string Reserved { get => _reserved; set => _reserved = value; }

        /// <summary>
        /// Reads the data fields by absolute offset. It skips the length, the STX byte and the
        /// 2-byte TradeFlag, so parsing starts at TransType on offset 7 (4 + 1 + 2). The input is
        /// assumed to have the layout above; no length check is made here.
        /// </summary>
        public static Telegram_CQ SetTelegramField_Byte(byte[] _arrTelegram)
        {
            Telegram_CQ tgTelegram = new Telegram_CQ();
            tgTelegram.TransType = Util.GetStringPosData(tgTelegram.TransType, _arrTelegram, 7, 4);
            tgTelegram.TermID = Util.GetStringPosData(tgTelegram.TermID, _arrTelegram, 11, 10);
            // ApprovalNo starts at 21 (TermID 11 plus its width of 10) and spans 22 bytes, which
            // puts PlatformCode at 43.
            tgTelegram.ApprovalNo = Util.GetStringPosData(tgTelegram.ApprovalNo, _arrTelegram, 21, 22);
            tgTelegram.PlatformCode = Util.GetStringPosData(tgTelegram.PlatformCode, _arrTelegram, 43, 2);
            tgTelegram.CurrencyType = Util.GetStringPosData(tgTelegram.CurrencyType, _arrTelegram, 45, 3);
            // Each amount takes seven bytes in sequence: total at 48, tax at 55 and tax-free at
            // 62, so MerchantOrderNo begins at 69.
            tgTelegram.TotalAmount = Util.SafeParseDouble(_arrTelegram, 48, 7);
            tgTelegram.Tax = Util.SafeParseDouble(_arrTelegram, 55, 7);
            tgTelegram.TaxFreeAmount = Util.SafeParseDouble(_arrTelegram, 62, 7);
            tgTelegram.MerchantOrderNo = Util.GetStringPosData(tgTelegram.MerchantOrderNo, _arrTelegram, 69, 30);
            tgTelegram.GoodsName = Util.GetStringPosData(tgTelegram.GoodsName, _arrTelegram, 99, 30);
            tgTelegram.NotifyType = Util.GetStringPosData(tgTelegram.NotifyType, _arrTelegram, 129, 10);
            tgTelegram.NotifyAddress = Util.GetStringPosData(tgTelegram.NotifyAddress, _arrTelegram, 139, 50);
            // ValidTime at 189 follows the 50-byte NotifyAddress that starts at 139. Reserved then
            // ends at 195, just before the ETX byte.
            tgTelegram.ValidTime = Util.SafeParseInt(_arrTelegram, 189, 3);
            tgTelegram.Reserved = Util.GetStringPosData(tgTelegram.Reserved, _arrTelegram, 192, 3);
            return tgTelegram;
        }
    }
}
