/*
 * Defines fixed-width layouts for three telegram kinds: a card-transaction response, and a
 * request/response pair whose type codes default to "OW" and "OX". It also holds the program entry
 * point. Each telegram class overrides DefineType, DefineFormat and DefineFields of Telegram,
 * returning a request or response kind, a format tag and an ordered field list that opens with a
 * 4-character length field and STX and closes with ETX and a carriage return. The response class
 * copies its values from a Telegram_NEW_Res, into a Telegram_QB_Res or a Telegram_Json_Res, or
 * into indented JSON text. It re-evaluates its trailing data fields whenever TransType, TransType4
 * or Reserved is set. Main logs unhandled errors, exits when another instance holds the named
 * mutex, loads agent configuration and runs the MainHome form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Management;
using System.Text;
using System.Text.Json;
using System.Timers;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// Response telegram whose properties carry the same names as the named entries of
    /// DefineFields, such as "TransType" or "Point1". The one exception is the length entry
    /// TransFormDataLen, which has no property.
    /// </summary>
    public class Telegram_NI_Res : Telegram
    {
        string _transType = null;
        string _terminalNo = null;
        string _merchant = null;
        string _status = null;
        string _apprDateTime = null;
        string _cardType = null;
        string _message1 = null;
        string _message2 = null;
        string _apprNo = null;
        string _memberNo = null;
        string _issuerCode = null;
        string _cardName = null;
        string _acquirerCode = null;
        string _acquirerName = null;
        string _workingKeyIndex = null;
        string _workingKey = null;
        string _notice1 = null;
        string _notice2 = null;
        string _reserved = null;
        string _norverixReserved = null;
        string _uniqueNo = null;
        string _transType2 = null;
        string _transType3 = null;
        string _transType4 = null;
        string _filler = null;
        string _dccData = null;

        string _resCode = null;
        string _resCode2 = null;

        /// <summary>
        /// Held as an int although its telegram field is 12 digits wide, so only values up to
        /// 2147483647 (ten digits) fit here.
        /// </summary>
        int _telegramNo = 0;

        /// <summary>
        /// The three points are doubles backing the Number2 fields. The conversion methods below
        /// turn them back into zero-padded 9-character strings.
        /// </summary>
        double _point1 = 0;
        double _point2 = 0;
        double _point3 = 0;

        string _balance = null;
        string _transFormData = null;

        #region DefineType, DefineFormat, DefineFields(반드시 구현)
        protected override TelegramType DefineType()
        {
            return TelegramType.Response;
        }
        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.NI_Res;
        }
        /// <summary>
        /// Entries run by ascending index from 0 to 38. Leaving out TransFormData, the widths add
        /// up to 462 characters, counting the 4-character overall length, the 4-character
        /// TransFormDataLen and the three protocol characters.
        /// </summary>
        protected override List<TelegramField> DefineFields()
        {
            List<TelegramField> fields = new List<TelegramField>();

            // Index 0 is the overall length and index 1 the STX character. Their closing
            // counterparts, ETX and carriage return, are indexes 37 and 38.
            fields.Add(new TelegramField(0, "", TelegramFieldType.Length_All, new TelegramFieldLength(4), 0));
            fields.Add(new TelegramField(1, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0002'));
            fields.Add(new TelegramField(2, "TransType", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
            fields.Add(new TelegramField(3, "TransType2", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
            fields.Add(new TelegramField(4, "TransType3", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""));
            fields.Add(new TelegramField(5, "TransType4", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""));
            fields.Add(new TelegramField(6, "TerminalNo", TelegramFieldType.Charactor, new TelegramFieldLength(10), ""));
            fields.Add(new TelegramField(7, "Merchant", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""));
            // TelegramNo is the only Number field in this layout, 12 wide with a numeric default
            // of 0, while most other fields are Charactor with an empty-string default.
            fields.Add(new TelegramField(8, "TelegramNo", TelegramFieldType.Number, new TelegramFieldLength(12), 0));
            fields.Add(new TelegramField(9, "Status", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""));
            fields.Add(new TelegramField(10, "ResCode", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""));
            fields.Add(new TelegramField(11, "ResCode2", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""));
            fields.Add(new TelegramField(12, "ApprDateTime", TelegramFieldType.Charactor, new TelegramFieldLength(12), ""));
            fields.Add(new TelegramField(13, "CardType", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""));
            fields.Add(new TelegramField(14, "Message1", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""));
            fields.Add(new TelegramField(15, "Message2", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""));
            fields.Add(new TelegramField(16, "ApprNo", TelegramFieldType.Charactor, new TelegramFieldLength(12), ""));
            fields.Add(new TelegramField(17, "UniqueNo", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""));
            fields.Add(new TelegramField(18, "MemberNo", TelegramFieldType.Charactor, new TelegramFieldLength(15), ""));
            fields.Add(new TelegramField(19, "IssuerCode", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
            fields.Add(new TelegramField(20, "CardName", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""));
            fields.Add(new TelegramField(21, "AcquirerCode", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
            fields.Add(new TelegramField(22, "AcquirerName", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""));
            fields.Add(new TelegramField(23, "WorkingKeyIndex", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
            fields.Add(new TelegramField(24, "WorkingKey", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""));
            fields.Add(new TelegramField(25, "Balance", TelegramFieldType.Charactor, new TelegramFieldLength(9), ""));
            // The points use Number2 with width 9 and a numeric default. Balance, just above, has
            // the same width but is a Charactor field and stays a string property.
            fields.Add(new TelegramField(26, "Point1", TelegramFieldType.Number2, new TelegramFieldLength(9), 0));
            fields.Add(new TelegramField(27, "Point2", TelegramFieldType.Number2, new TelegramFieldLength(9), 0));
            fields.Add(new TelegramField(28, "Point3", TelegramFieldType.Number2, new TelegramFieldLength(9), 0));
            fields.Add(new TelegramField(29, "Notice1", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""));
            fields.Add(new TelegramField(30, "Notice2", TelegramFieldType.Charactor, new TelegramFieldLength(40), ""));
            fields.Add(new TelegramField(31, "Reserved", TelegramFieldType.Charactor, new TelegramFieldLength(5), ""));
            fields.Add(new TelegramField(32, "NorverixReserved", TelegramFieldType.Charactor, new TelegramFieldLength(40), ""));
            fields.Add(new TelegramField(33, "Filler", TelegramFieldType.Charactor, new TelegramFieldLength(30), ""));
            fields.Add(new TelegramField(34, "DccData", TelegramFieldType.Charactor, new TelegramFieldLength(90), ""));
            // This Length-type entry names TransFormData as its last argument, pairing the two.
            // SetFieldEnable switches both through one array, and in the "T" case treats each
            // separately.
            fields.Add(new TelegramField(35, "TransFormDataLen", TelegramFieldType.Length, new TelegramFieldLength(4), 0, "TransFormData"));
            // TransFormData is the only entry with a second true argument to TelegramFieldLength
            // and a null default. SetFieldEnable swaps this length for a plain 32 when TransType4
            // is "T".
            fields.Add(new TelegramField(36, "TransFormData", TelegramFieldType.Charactor, new TelegramFieldLength(646, true), null));
            fields.Add(new TelegramField(37, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0003'));
            fields.Add(new TelegramField(38, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\r'));
            return fields;
        }
        #endregion

        /// <summary>
        /// Reads every value from the orgTelegram argument rather than from this instance, so any
        /// Telegram_NI_Res can call it for another. It builds a fresh Telegram_Json_Res whose
        /// differently named properties receive the NI values. The numeric fields are turned into
        /// zero-padded strings, and the others are copied as they are, nulls included.
        /// </summary>
        public Telegram_Json_Res ConvertResTelegramNIToJson(Telegram_NI_Res orgTelegram)
        {
            Telegram_Json_Res Res_Telegram = new Telegram_Json_Res();
            Res_Telegram.TRADEFLAG = orgTelegram.TransType;
            Res_Telegram.CLASSFLAG = orgTelegram.TransType2;
            Res_Telegram.TELEGRAMFLAG = orgTelegram.TransType3;
            Res_Telegram.TRADETYPE = orgTelegram.TransType4;
            Res_Telegram.TERMID = orgTelegram.TerminalNo;
            Res_Telegram.COMPANYINFO = orgTelegram.Merchant;
            // A TelegramNo of 42 becomes "000000000042". A number already 12 digits long is left
            // unchanged, because PadLeft never truncates.
            Res_Telegram.TELEGRAMNO = orgTelegram.TelegramNo.ToString().PadLeft(12, '0');
            Res_Telegram.STATUS = orgTelegram.Status;
            Res_Telegram.RESPCODE = orgTelegram.ResCode;
            Res_Telegram.CORPRESPCODE = orgTelegram.ResCode2;
            Res_Telegram.TRADETIME = orgTelegram.ApprDateTime;
            Res_Telegram.CARDTYPE = orgTelegram.CardType;
            Res_Telegram.MESSAGE1 = orgTelegram.Message1;
            Res_Telegram.MESSAGE2 = orgTelegram.Message2;
            Res_Telegram.APPROVALNO = orgTelegram.ApprNo;
            Res_Telegram.TRADEUNIQUENO = orgTelegram.UniqueNo;
            Res_Telegram.MERCHANTNUMBER = orgTelegram.MemberNo;
            Res_Telegram.ISSUERCODE = orgTelegram.IssuerCode;
            Res_Telegram.CARDNAME = orgTelegram.CardName;
            Res_Telegram.PURCHASECODE = orgTelegram.AcquirerCode;
            Res_Telegram.PURCHASENAME = orgTelegram.AcquirerName;
            Res_Telegram.WORKINGKEYINDEX = orgTelegram.WorkingKeyIndex;
            Res_Telegram.WORKINGKEY = orgTelegram.WorkingKey;
            Res_Telegram.REMAINAMOUNT = orgTelegram.Balance;
            // A point of 150 becomes "000000150". A fractional point keeps its decimal text, so
            // 1.5 becomes "0000001.5", and the separator follows the current culture's
            // double.ToString.
            Res_Telegram.POINT1 = orgTelegram.Point1.ToString().PadLeft(9, '0');
            Res_Telegram.POINT2 = orgTelegram.Point2.ToString().PadLeft(9, '0');
            Res_Telegram.POINT3 = orgTelegram.Point3.ToString().PadLeft(9, '0');
            Res_Telegram.NOTICE1 = orgTelegram.Notice1;
            Res_Telegram.NOTICE2 = orgTelegram.Notice2;
            Res_Telegram.RESERVED = orgTelegram.Reserved;
            Res_Telegram.KSNETRESERVED = orgTelegram.NorverixReserved;
            Res_Telegram.FILLER = orgTelegram.Filler;
            Res_Telegram.DCCDATA = orgTelegram.DccData;
            Res_Telegram.TRANSOPTIONDATA = orgTelegram.TransFormData;

            return Res_Telegram;
        }
        /// <summary>
        /// Serializes a snapshot of the telegram's properties through an anonymous object.
        /// System.Text.Json therefore writes the property names exactly as declared here, in
        /// PascalCase. Unlike ConvertResTelegramNIToJson, TelegramNo and the points are written as
        /// JSON numbers without padding, and null strings become JSON null.
        /// </summary>
        public static string ResTelegramToJson(Telegram_NI_Res res_tg)
        {
            var list = new
            {
                TransType = res_tg.TransType,
                TransType2 = res_tg.TransType2,
                TransType3 = res_tg.TransType3,
                TransType4 = res_tg.TransType4,
                TerminalNo = res_tg.TerminalNo,
                Merchant = res_tg.Merchant,
                TelegramNo = res_tg.TelegramNo,
                Status = res_tg.Status,
                ResCode = res_tg.ResCode,
                ResCode2 = res_tg.ResCode2,
                ApprDateTime = res_tg.ApprDateTime,
                CardType = res_tg.CardType,
                Message1 = res_tg.Message1,
                Message2 = res_tg.Message2,
                ApprNo = res_tg.ApprNo,
                UniqueNo = res_tg.UniqueNo,
                MemberNo = res_tg.MemberNo,
                IssuerCode = res_tg.IssuerCode,
                CardName = res_tg.CardName,
                AcquirerCode = res_tg.AcquirerCode,
                AcquirerName = res_tg.AcquirerName,
                WorkingKeyIndex = res_tg.WorkingKeyIndex,
                WorkingKey = res_tg.WorkingKey,
                Balance = res_tg.Balance,
                Point1 = res_tg.Point1,
                Point2 = res_tg.Point2,
                Point3 = res_tg.Point3,
                Notice1 = res_tg.Notice1,
                Notice2 = res_tg.Notice2,
                Reserved = res_tg.Reserved,
                NorverixReserved = res_tg.NorverixReserved,
                Filler = res_tg.Filler,
                DccData = res_tg.DccData,
                TransFormData = res_tg.TransFormData,
            };

            // Indented output puts each property on its own line. No naming policy is set, so
            // names are not camel-cased.
            var option = new JsonSerializerOptions
            {
                WriteIndented = true,
            };
            string jsonString = JsonSerializer.Serialize(list, option);

            return jsonString;
        }
        public string ResCode { get => _resCode; set => _resCode = value; }
        public string ResCode2 { get => _resCode2; set => _resCode2 = value; }
        public string Message1 { get => _message1; set => _message1 = value; }
        public string Message2 { get => _message2; set => _message2 = value; }
        public string CardType { get => _cardType; set => _cardType = value; }
        public string ApprDateTime { get => _apprDateTime; set => _apprDateTime = value; }
        public string Status { get => _status; set => _status = value; }
        public string Merchant { get => _merchant; set => _merchant = value; }
        public string TerminalNo { get => _terminalNo; set => _terminalNo = value; }
        /// <summary>
        /// Setting TransType reruns SetFieldEnable. That method reads the current TransType,
        /// TransType4 and Reserved together, so which layout applies depends on the combination of
        /// all three at that moment.
        /// </summary>
        public string TransType { get => _transType; set { _transType = value; SetFieldEnable(); } }
        public string TransType2 { get => _transType2; set => _transType2 = value; }
        public string TransType3 { get => _transType3; set => _transType3 = value; }
        /// <summary>
        /// Setting TransType4 to "T" switches TransFormData to a 32-character field without its
        /// length entry, unless the TransType or Reserved rule in SetFieldEnable matches first.
        /// </summary>
        public string TransType4 { get => _transType4; set { _transType4 = value; SetFieldEnable(); } }
        public string WorkingKeyIndex { get => _workingKeyIndex; set => _workingKeyIndex = value; }
        public string AcquirerName { get => _acquirerName; set => _acquirerName = value; }
        public string AcquirerCode { get => _acquirerCode; set => _acquirerCode = value; }
        public string CardName { get => _cardName; set => _cardName = value; }
        public string IssuerCode { get => _issuerCode; set => _issuerCode = value; }
        public string MemberNo { get => _memberNo; set => _memberNo = value; }
        public string ApprNo { get => _apprNo; set => _apprNo = value; }
        public string NorverixReserved { get => _norverixReserved; set => _norverixReserved = value; }
        /// <summary>
        /// Reserved also triggers SetFieldEnable. Only the exact five-character value "LPAY " with
        /// its trailing space matches there; "LPAY" alone does not.
        /// </summary>
        public string Reserved { get => _reserved; set { _reserved = value; SetFieldEnable(); } }
        public string TransFormData { get => _transFormData; set => _transFormData = value; }
        public string Notice1 { get => _notice1; set => _notice1 = value; }
        public string Notice2 { get => _notice2; set => _notice2 = value; }
        public string WorkingKey { get => _workingKey; set => _workingKey = value; }
        public double Point1 { get => _point1; set => _point1 = value; }
        public double Point2 { get => _point2; set => _point2 = value; }
        public double Point3 { get => _point3; set => _point3 = value; }
        public string Balance { get => _balance; set => _balance = value; }
        public int TelegramNo { get => _telegramNo; set => _telegramNo = value; }
        public string UniqueNo { get => _uniqueNo; set => _uniqueNo = value; }
        public string DccData { get => _dccData; set => _dccData = value; }
        public string Filler { get => _filler; set => _filler = value; }

        /// <summary>
        /// Copies a Telegram_NEW_Res into an existing Telegram_NI_Res, writing through newTg's
        /// setters; newTg itself is never replaced. Several fields change shape on the way: the
        /// second and third type codes swap, numeric strings are parsed, and Reserved also feeds
        /// TransType4. Because TransType, TransType4 and Reserved all have setters that call
        /// SetFieldEnable, that method runs four times here, and the last run sees the final
        /// combination.
        /// </summary>
        public void ConvertNewTelegramFormat(ref Telegram_NI_Res newTg, Telegram_NEW_Res orgTg)
        {
            newTg.TransType = orgTg.TransType;
            // The positions are crossed on purpose in this mapping: NI TransType2 takes the
            // source's TransType3, and NI TransType3 takes the source's TransType2.
            newTg.TransType2 = orgTg.TransType3;
            newTg.TransType3 = orgTg.TransType2;
            // TransType4 is filled from the source's Reserved. A Reserved of "T" therefore also
            // selects the 32-character TransFormData layout in SetFieldEnable.
            newTg.TransType4 = orgTg.Reserved;
            newTg.TerminalNo = orgTg.TerminalNo;
            newTg.Merchant = orgTg.Merchant;
            // A null telegram number becomes 0. An empty or non-numeric string makes int.Parse
            // throw FormatException, and a value above 2147483647 such as "999999999999" throws
            // OverflowException.
            newTg.TelegramNo = int.Parse(orgTg.TelegramNo == null ? "0" : orgTg.TelegramNo);
            newTg.Status = orgTg.Status;
            // Only ResCode is copied, so newTg.ResCode2 keeps whatever value it held before this
            // call.
            newTg.ResCode = orgTg.ResCode;
            newTg.Reserved = orgTg.Reserved;
            newTg.ApprDateTime = orgTg.ApprDateTime;
            newTg.CardType = orgTg.CardType;
            newTg.Message1 = orgTg.Message1;
            newTg.Message2 = orgTg.Message2;
            newTg.ApprNo = orgTg.ApprNo;
            newTg.UniqueNo = orgTg.UniqueNo;
            newTg.MemberNo = orgTg.MemberNo;
            newTg.IssuerCode = orgTg.IssuerCode;
            newTg.CardName = orgTg.CardName;
            newTg.AcquirerCode = orgTg.AcquirerCode;
            newTg.AcquirerName = orgTg.AcquirerName;
            newTg.WorkingKeyIndex = orgTg.WorkingKeyIndex;
            newTg.WorkingKey = orgTg.WorkingKey;
            newTg.Balance = orgTg.Balance;
            // Null points become 0. Otherwise double.Parse reads the text using the current
            // culture and throws FormatException on empty or non-numeric input.
            newTg.Point1 = double.Parse(orgTg.Point1 == null ? "0" : orgTg.Point1);
            newTg.Point2 = double.Parse(orgTg.Point2 == null ? "0" : orgTg.Point2);
            newTg.Point3 = double.Parse(orgTg.Point3 == null ? "0" : orgTg.Point3);
            newTg.Notice1 = orgTg.Notice1;
            newTg.Notice2 = orgTg.Notice2;
            newTg.Reserved = orgTg.Reserved;
            newTg.NorverixReserved = orgTg.NorverixReserved;
            newTg.Filler = orgTg.Filler;
            newTg.DccData = orgTg.DccData;
            // Writes the backing field directly. The TransFormData setter has no side effect, so
            // this matches assigning the property.
            newTg._transFormData = orgTg.TransFormData;
        }
        /// <summary>
        /// Builds a new Telegram_QB_Res from this instance's current values, keeping TransType2 to
        /// TransType4 in the same positions. Only TransType is replaced, by a code chosen from
        /// shared checker state. TelegramNo becomes a 12-digit zero-padded string. TransFormData
        /// becomes a byte array in the "euc-kr" encoding; Encoding.GetBytes throws
        /// ArgumentNullException if it is still null.
        /// </summary>
        public Telegram ConvertQBTelegramFormat()
        {
            Telegram newTg = new Telegram_QB_Res();

            // TelegramChecker.Instance is shared state. Its IsQBTelegram flag at call time decides
            // between "QB" and "TC", so the result depends on what last set that flag.
            if (TelegramChecker.Instance.IsQBTelegram) { ((Telegram_QB_Res)newTg).TransType = "QB"; }
            else { ((Telegram_QB_Res)newTg).TransType = "TC"; }

            ((Telegram_QB_Res)newTg).TransType2 = TransType2;
            ((Telegram_QB_Res)newTg).TransType3 = TransType3;
            ((Telegram_QB_Res)newTg).TransType4 = TransType4;
            ((Telegram_QB_Res)newTg).TerminalNo = TerminalNo;
            ((Telegram_QB_Res)newTg).Merchant = Merchant;
            ((Telegram_QB_Res)newTg).TelegramNo = TelegramNo.ToString().PadLeft(12, '0');
            ((Telegram_QB_Res)newTg).Status = Status;
            ((Telegram_QB_Res)newTg).ResCode = ResCode;
            ((Telegram_QB_Res)newTg).ResCode2 = ResCode2;
            ((Telegram_QB_Res)newTg).ApprDateTime = ApprDateTime;
            ((Telegram_QB_Res)newTg).CardType = CardType;
            ((Telegram_QB_Res)newTg).Message1 = Message1;
            ((Telegram_QB_Res)newTg).Message2 = Message2;
            ((Telegram_QB_Res)newTg).ApprNo = ApprNo;
            ((Telegram_QB_Res)newTg).UniqueNo = UniqueNo;
            ((Telegram_QB_Res)newTg).MemberNo = MemberNo;
            ((Telegram_QB_Res)newTg).IssuerCode = IssuerCode;
            ((Telegram_QB_Res)newTg).CardName = CardName;
            ((Telegram_QB_Res)newTg).AcquirerCode = AcquirerCode;
            ((Telegram_QB_Res)newTg).AcquirerName = AcquirerName;
            ((Telegram_QB_Res)newTg).WorkingKeyIndex = WorkingKeyIndex;
            ((Telegram_QB_Res)newTg).WorkingKey = WorkingKey;
            ((Telegram_QB_Res)newTg).Balance = Balance;
            ((Telegram_QB_Res)newTg).Point1 = Point1;
            ((Telegram_QB_Res)newTg).Point2 = Point2;
            ((Telegram_QB_Res)newTg).Point3 = Point3;
            ((Telegram_QB_Res)newTg).Notice1 = Notice1;
            ((Telegram_QB_Res)newTg).Notice2 = Notice2;
            ((Telegram_QB_Res)newTg).Reserved = Reserved;
            ((Telegram_QB_Res)newTg).NorverixReserved = NorverixReserved;
            ((Telegram_QB_Res)newTg).Filler = Filler;
            ((Telegram_QB_Res)newTg).DccData = DccData;
            ((Telegram_QB_Res)newTg).TransFormData = Encoding.GetEncoding("euc-kr").GetBytes(TransFormData); ;

            // Returned as the Telegram base type, so callers need a cast to reach the
            // Telegram_QB_Res properties.
            return newTg;
        }

        /// <summary>
        /// Chooses how TransFormDataLen and TransFormData take part in the layout from the current
        /// TransType, TransType4 and Reserved, checking three cases in order. TransType "IC" or
        /// "IP", or Reserved "LPAY ", passes true for both fields. TransType4 "T" passes false for
        /// the length field and true for the data field, and sets the data length to 32. Any other
        /// combination passes false for both. The checks are ordinal and case-sensitive, and null
        /// fields match nothing.
        /// </summary>
        private void SetFieldEnable()
        {
            // Holds both field names so the first and last cases can switch them with one call
            // each.
            string[] disableFields =
            {
                "TransFormDataLen",
                "TransFormData",
            };

            //무서명 거래 항목 제어
            if (_transType == "IC" || _transType == "IP" || _reserved == "LPAY ")
            {
                // This case takes precedence: TransType "IC" with TransType4 "T" still lands here.
                // This branch does not touch the length, so a 32 set by an earlier "T" call stays
                // in place.
                ChangeEnable(disableFields, true);
                // Returning here keeps the default call at the end from overriding this case.
                return;
            }

            //JCB선불카드 거래 항목 제어
            if (_transType4 == "T")
            {
                // In the "T" case the two fields are switched separately: the length entry gets
                // false and the data entry true.
                ChangeEnable(new string[] { "TransFormDataLen" }, false);
                ChangeEnable(new string[] { "TransFormData" }, true);
                // Replaces the 646-character definition with a plain TelegramFieldLength(32),
                // without the second true argument.
                ChangeLength("TransFormData", new TelegramFieldLength(32));
                return;
            }

            // Reached for every combination the two earlier checks did not match, for example
            // TransType "XX" with TransType4 "N".
            ChangeEnable(disableFields, false);
        }
    }
    /// <summary>
    /// Request telegram with a fixed layout and no side effects in its setters. Several fields
    /// carry defaults in DefineFields, while the backing fields start as null or 0.
    /// </summary>
    public class Telegram_OW : Telegram
    {
        string _transType = null;
        string _terminalNo = null;
        string _merchant = null;
        string _bizNo = null;
        string _software = null;
        string _reader = null;
        string _downloadDate = null;
        string _reserved = null;

        int _telegramNo = 0;

        #region DefineType, DefineFormat, DefineFields(반드시 구현)
        protected override TelegramType DefineType()
        {
            return TelegramType.Request;
        }
        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.OW;
        }
        /// <summary>
        /// Every width here is fixed, and the total is 105 characters including the length prefix
        /// and the three protocol characters.
        /// </summary>
        protected override List<TelegramField> DefineFields()
        {
            List<TelegramField> fields = new List<TelegramField>();

            fields.Add(new TelegramField(0, "", TelegramFieldType.Length_All, new TelegramFieldLength(4), 0));
            fields.Add(new TelegramField(1, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0002'));
            // The layout's default type code is "OW", which matches the DefineFormat tag, while
            // _transType itself starts as null.
            fields.Add(new TelegramField(2, "TransType", TelegramFieldType.Charactor, new TelegramFieldLength(2), "OW"));
            fields.Add(new TelegramField(3, "TerminalNo", TelegramFieldType.Charactor, new TelegramFieldLength(10), ""));
            fields.Add(new TelegramField(4, "Merchant", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""));
            fields.Add(new TelegramField(5, "TelegramNo", TelegramFieldType.Number, new TelegramFieldLength(12), 0));
            fields.Add(new TelegramField(6, "BizNo", TelegramFieldType.Charactor, new TelegramFieldLength(10), ""));
            // Software defaults to AppDefine.Software, read each time DefineFields builds the
            // list.
            fields.Add(new TelegramField(7, "Software", TelegramFieldType.Charactor, new TelegramFieldLength(16), AppDefine.Software));
            // Reader defaults to 16 '#' characters, filling its 16-character width exactly.
            fields.Add(new TelegramField(8, "Reader", TelegramFieldType.Charactor, new TelegramFieldLength(16), "################"));
            fields.Add(new TelegramField(9, "DownloadDate", TelegramFieldType.Charactor, new TelegramFieldLength(8), ""));
            fields.Add(new TelegramField(10, "Reserved", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""));
            fields.Add(new TelegramField(11, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0003'));
            fields.Add(new TelegramField(12, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\r'));

            return fields;
        }
        #endregion
        public string TransType { get => _transType; set => _transType = value; }
        public string TerminalNo { get => _terminalNo; set => _terminalNo = value; }
        public string Merchant { get => _merchant; set => _merchant = value; }
        public int TelegramNo { get => _telegramNo; set => _telegramNo = value; }
        public string BizNo { get => _bizNo; set => _bizNo = value; }
        public string Software { get => _software; set => _software = value; }
        public string Reader { get => _reader; set => _reader = value; }
        public string DownloadDate { get => _downloadDate; set => _downloadDate = value; }
        public string Reserved { get => _reserved; set => _reserved = value; }
    }
    /// <summary>
    /// Response telegram paired with Telegram_OW, with the same header fields followed by status,
    /// date, messages and store details. Every setter is a plain assignment.
    /// </summary>
    public class Telegram_OW_Res : Telegram
    {
        string _transType = null;
        string _terminalNo = null;
        string _merchant = null;
        string _status = null;
        string _transDateTime = null;
        string _bizNo = null;
        string _posSerialNo = null;
        string _reserved = null;

        int _telegramNo = 0;

        string _message1 = null;
        string _message2 = null;
        string _boss = null;
        string _name = null;
        string _address = null;
        string _phone = null;

        #region DefineType, DefineFormat, DefineFields(반드시 구현)
        protected override TelegramType DefineType()
        {
            return TelegramType.Response;
        }
        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.OW_Res;
        }
        /// <summary>
        /// All widths are fixed, and they total 250 characters including the length prefix and the
        /// three protocol characters; Name and Address take 50 each.
        /// </summary>
        protected override List<TelegramField> DefineFields()
        {
            List<TelegramField> fields = new List<TelegramField>();

            fields.Add(new TelegramField(0, "", TelegramFieldType.Length_All, new TelegramFieldLength(4), 0));
            fields.Add(new TelegramField(1, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0002'));
            // The default type code in the layout is "OX", not the "OW" of the request.
            fields.Add(new TelegramField(2, "TransType", TelegramFieldType.Charactor, new TelegramFieldLength(2), "OX"));
            fields.Add(new TelegramField(3, "TerminalNo", TelegramFieldType.Charactor, new TelegramFieldLength(10), ""));
            fields.Add(new TelegramField(4, "Merchant", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""));
            fields.Add(new TelegramField(5, "TelegramNo", TelegramFieldType.Number, new TelegramFieldLength(12), 0));
            fields.Add(new TelegramField(6, "Status", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""));
            fields.Add(new TelegramField(7, "TransDateTime", TelegramFieldType.Charactor, new TelegramFieldLength(12), ""));
            fields.Add(new TelegramField(8, "Message1", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""));
            fields.Add(new TelegramField(9, "Message2", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""));
            fields.Add(new TelegramField(10, "BizNo", TelegramFieldType.Charactor, new TelegramFieldLength(10), ""));
            fields.Add(new TelegramField(11, "PosSerialNo", TelegramFieldType.Charactor, new TelegramFieldLength(15), ""));
            fields.Add(new TelegramField(12, "Boss", TelegramFieldType.Charactor, new TelegramFieldLength(10), ""));
            fields.Add(new TelegramField(13, "Name", TelegramFieldType.Charactor, new TelegramFieldLength(50), ""));
            fields.Add(new TelegramField(14, "Address", TelegramFieldType.Charactor, new TelegramFieldLength(50), ""));
            fields.Add(new TelegramField(15, "Phone", TelegramFieldType.Charactor, new TelegramFieldLength(15), ""));
            fields.Add(new TelegramField(16, "Reserved", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""));
            fields.Add(new TelegramField(17, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0003'));
            fields.Add(new TelegramField(18, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\r'));

            return fields;
        }
        #endregion
        public string TransType { get => _transType; set => _transType = value; }
        public string TerminalNo { get => _terminalNo; set => _terminalNo = value; }
        public string Merchant { get => _merchant; set => _merchant = value; }
        public int TelegramNo { get => _telegramNo; set => _telegramNo = value; }
        public string Status { get => _status; set => _status = value; }
        public string TransDateTime { get => _transDateTime; set => _transDateTime = value; }
        public string BizNo { get => _bizNo; set => _bizNo = value; }
        public string PosSerialNo { get => _posSerialNo; set => _posSerialNo = value; }
        public string Message1 { get => _message1; set => _message1 = value; }
        public string Message2 { get => _message2; set => _message2 = value; }
        public string Reserved { get => _reserved; set => _reserved = value; }
        public string Boss { get => _boss; set => _boss = value; }
        public string Name { get => _name; set => _name = value; }
        public string Address { get => _address; set => _address = value; }
        public string Phone { get => _phone; set => _phone = value; }
    }
    /// <summary>
    /// Holds the entry point and the single-instance mutex.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Kept in a static field so the mutex object stays referenced while Application.Run
        /// blocks. That keeps the name held for the life of the process, not only until Main's
        /// locals are no longer used.
        /// </summary>
        private static System.Threading.Mutex mutex;

        /// <summary>
        /// 해당 애플리케이션의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // With a ThreadException handler attached, WinForms does not show its default error
            // dialog for UI-thread exceptions. Only the message is logged, and the application
            // keeps running.
            Application.ThreadException += (s, e) =>
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "UI 예외(ThreadException) :: " + e.Exception.Message);
            };
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                // ExceptionObject is typed as object and need not be an Exception. The as-cast
                // plus ?. logs an empty message instead of throwing inside the handler.
                var ex = e.ExceptionObject as Exception;
                UtilApp.selmelorLog(LogTag.ERROR1, "크래시로 인한 종료(UnhandledException) :: " + ex?.Message);
            };
            // Registered before the mutex check, so even a second instance that returns early
            // writes this exit entry.
            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
            {
                // Captures the call stack at the moment ProcessExit runs, giving the logged entry
                // the exit-time stack.
                var stackTrace = Environment.StackTrace;
                UtilApp.selmelorLog(LogTag.ERROR1, "프로그램 종료(ProcessExit) 호출됨. 종료 시점 스택: " + stackTrace);
            };
            //중복실행 방지 코드
            mutex = new System.Threading.Mutex(true, "WelleRex_UNIQUE_MUTEX", out bool isNew);
            // isNew is false when another process already created the named mutex. This instance
            // then shows a warning and returns without loading configuration or opening a form.
            if (!isNew)
            {
                MessageBox.Show("이미 실행 중입니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Configuration is loaded before any form exists, so MainHome's constructor can rely
            // on it.
            AppDefine.LoadAgentBaseConfig();
            Application.EnableVisualStyles();
            // SetCompatibleTextRenderingDefault must run before the first window is created,
            // otherwise WinForms throws InvalidOperationException; it therefore precedes
            // constructing MainHome.
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the message loop on this STA thread and blocks until MainHome closes. Main then
            // returns, which triggers the ProcessExit log.
            Application.Run(new MainHome());
        }
    }
}
