/*
 * Describes the response message for a card transaction as a fixed-width layout and carries its
 * decoded values. The Define overrides give the base class the message direction, kind and the
 * ordered field list. The backing fields and properties hold the values, and
 * ConvertResTelegramCIToJson copies them into a Telegram_Json_CI_Res object under its own key
 * names. Every value except TelegramNO is a string, the remaining amount included, so nothing is
 * converted during the copy.
 */
using System;
using System.Collections.Generic;


namespace WelleRex
{
    /// <summary>
    /// The first seven layout entries (length, STX, TradeFlag, TermID, CompanyInfo, TelegramNO,
    /// TradeType) match the request in order and width, so both messages share their offsets up to
    /// 35.
    /// </summary>
    public class Telegram_CI_Res : Telegram
    {
        //수신전문 - 신용

        private string _tradeFlag;      //거래구분
        private string _termID;         //단말기번호 10Byte
        private string _companyInfo;    //회사정보 (카드사코드 2+밴사코드 2)
        private string _status;         //성공/실패 여부
        private string _tradeTime;      //거래시간
        private String _tradeType;      //거래코드 
        private string _message1;       //오류메세지
        private string _message2;
        private string _approvalNO;     //승인번호
        private string _workingKey;      //발급사코드
        private string _issuerCode;      //발급사사
        private string _cardName;         //카드명
        private string _workingKeyIndex;   //매입사코드
        private string _purchaseCode;      //매입사사
        private string _purchaseName;      //매입사명

        /// <summary>
        /// Backs MerchantNumber, a 15-character field starting at offset 145.
        /// </summary>
        private string merchantNumber;  //가맹점번호
        private string _dccData;     //결제처별미리정
        private string _remainAmount;     //잔액

        private string _reserved;       //예약 
        private string _cardType;       
        /// <summary>
        /// Twelve digits in the layout, held as a number, so leading zeros are not kept.
        /// </summary>
        private long _telegramNO;      //전문일련번호(일자(8)+일련번호(4))

        /// <summary>
        /// Marks the layout as an incoming reply; the request class returns Request here.
        /// </summary>
        protected override TelegramType DefineType() //전문형태
        {
            return TelegramType.Response;
        }

        protected override TelegramSort DefineFormat() //전문종류
        {
            return TelegramSort.CI_Res;
        }

        /// <summary>
        /// Same framing as the request: a 4-character total length and STX first, ETX and a
        /// carriage return last.
        /// </summary>
        protected override List<TelegramField> DefineFields() //전문구성
        {
            // Widths sum to 266: 5 header bytes, 259 for the named fields, 2 trailer bytes. After
            // TradeType, the offsets run Status 35, TradeTime 36, Message1 48, Message2 64,
            // ApprovalNO 80, WorkingKey 93, IssuerCode 96, CardName 103, WorkingKeyIndex 119,
            // PurchaseCode 122, PurchaseName 129, MerchantNumber 145, DccData 160, RemainAmount
            // 180, Reserved 193 and CardType 248, ending at 264.
            return new List<TelegramField>()
            {//4
                new TelegramField(0, "", TelegramFieldType.Length_All, new TelegramFieldLength(4, false), 0),
                //1
                new TelegramField(1, "", TelegramFieldType.Protocol, new TelegramFieldLength(1, false), '\u0002'),
                //2 거래구분
                new TelegramField(2, "TradeFlag", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), ""),
                //10 단말기번호
                new TelegramField(3, "TermID", TelegramFieldType.Charactor, new TelegramFieldLength(10, false), ""),
                //4 VAN코드
                new TelegramField(4, "CompanyInfo", TelegramFieldType.Charactor, new TelegramFieldLength(4, false), ""),
                //12 전문번호
                new TelegramField(5, "TelegramNO", TelegramFieldType.Number, new TelegramFieldLength(12, false), ""),
                //2 거래구분
                new TelegramField(6, "TradeType", TelegramFieldType.Charactor, new TelegramFieldLength(2, false), ""),
                //1 상태
                new TelegramField(7, "Status", TelegramFieldType.Charactor, new TelegramFieldLength(1, false), ""),
                //12 거래시간
                new TelegramField(8, "TradeTime", TelegramFieldType.Charactor, new TelegramFieldLength(12, false), 0),
                //16 메시지1
                new TelegramField(9, "Message1", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), ""),
                //16 메시지2
                new TelegramField(10, "Message2", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), ""),
                //13 승인번호
                new TelegramField(11, "ApprovalNO", TelegramFieldType.Charactor, new TelegramFieldLength(13, false), ""),
                //3 워킹키
                new TelegramField(12, "WorkingKey", TelegramFieldType.Charactor, new TelegramFieldLength(3, false), ""),
                //7 발급사코드
                new TelegramField(13, "IssuerCode", TelegramFieldType.Charactor, new TelegramFieldLength(7, false), ""),
                //16 카드명
                new TelegramField(14, "CardName", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), ""),
                //3 워킹키인덱스
                new TelegramField(15, "WorkingKeyIndex", TelegramFieldType.Charactor, new TelegramFieldLength(3, false), ""),
                //7 매입사코드
                new TelegramField(16, "PurchaseCode", TelegramFieldType.Charactor, new TelegramFieldLength(7, false), ""),
                //16 매입사명
                new TelegramField(17, "PurchaseName", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), ""),
                //15 가맹점번호
                new TelegramField(18, "MerchantNumber", TelegramFieldType.Charactor, new TelegramFieldLength(15, false), ""),
                //20 출력정보
                new TelegramField(19, "DccData", TelegramFieldType.Charactor, new TelegramFieldLength(20, false), ""),
                //13 잔액
                new TelegramField(20, "RemainAmount", TelegramFieldType.Charactor, new TelegramFieldLength(13, false), ""),
                //55 예약
                new TelegramField(21, "Reserved", TelegramFieldType.Charactor, new TelegramFieldLength(55, false), ""),
                //16 카드번호
                new TelegramField(22, "CardType", TelegramFieldType.Charactor, new TelegramFieldLength(16, false), ""),
                new TelegramField(23, "", TelegramFieldType.Protocol, new TelegramFieldLength(1, false), '\u0003'),
                new TelegramField(24, "", TelegramFieldType.Protocol, new TelegramFieldLength(1, false), '\r')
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
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Twelve characters in this layout, against 6 for the request's TradeTime.
        /// </summary>
        public string TradeTime
        {
            get { return _tradeTime; }
            set { _tradeTime = value; }
        }
        public string Message1
        {
            get { return _message1; }
            set { _message1 = value; }
        }

        public string Message2
        {
            get { return _message2; }
            set { _message2 = value; }
        }

        public string ApprovalNo
        {
            get { return _approvalNO; }
            set { _approvalNO = value; }
        }
        /// <summary>
        /// Three characters at offset 93; the JSON converter sends it out as ISSUERCODE.
        /// </summary>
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
        public string CardName
        {
            get { return _cardName; }
            set { _cardName = value; }
        }
        public string WorkingKeyIndex
        {
            get { return _workingKeyIndex; }
            set { _workingKeyIndex = value; }
        }
        public string PurchaseCode
        {
            get { return _purchaseCode; }
            set { _purchaseCode = value; }
        }

        public string PurchaseName
        {
            get { return _purchaseName; }
            set { _purchaseName = value; }
        }


        public string MerchantNumber
        {
            get { return merchantNumber; }
            set { merchantNumber = value; }
        }
        public string DccData
        {
            get { return _dccData; }
            set { _dccData = value; }
        }

        /// <summary>
        /// Kept as the 13 characters received, with no numeric parsing.
        /// </summary>
        public string RemainAmount
        {
            get { return _remainAmount; }
            set { _remainAmount = value; }
        }
        public string Reserved
        {
            get { return _reserved; }
            set { _reserved = value; }
        }

        /// <summary>
        /// Last data field, 16 characters before ETX; the JSON converter sends it out as
        /// MASKCARDNO.
        /// </summary>
        public string CardType
        {
            get { return _cardType; }
            set { _cardType = value; }
        }

        #endregion

        #region Json변환
        /// <summary>
        /// Reads only the argument, never the instance it is called on. Most names carry over in
        /// upper case, but seven are renamed on the way: WorkingKey to ISSUERCODE, IssuerCode to
        /// ISSUERPOINTCODE, CardName to ISSUERNAME, WorkingKeyIndex to PURCHASECODE, PurchaseCode
        /// to PURCHASEPOINTCODE, DccData to PRINTACCOUNTNUMBER and CardType to MASKCARDNO. Renaming
        /// a property on either side means updating this map.
        /// </summary>
        public Telegram_Json_CI_Res ConvertResTelegramCIToJson(Telegram_CI_Res orgTelegram)
        {
            // A new object on each call; a null orgTelegram throws NullReferenceException on the
            // first property read below.
            Telegram_Json_CI_Res _jsonCIRes = new Telegram_Json_CI_Res();

            _jsonCIRes.TRADEFLAG = orgTelegram.TradeFlag;
            _jsonCIRes.TERMID = orgTelegram.TermID;
            _jsonCIRes.COMPANYINFO = orgTelegram.CompanyInfo;
            _jsonCIRes.TELEGRAMNO = orgTelegram.TelegramNO;
            _jsonCIRes.TRADETYPE = orgTelegram.TradeType;
            _jsonCIRes.STATUS = orgTelegram.Status;
            _jsonCIRes.TRADETIME = orgTelegram.TradeTime;
            _jsonCIRes.MESSAGE1 = orgTelegram.Message1;
            _jsonCIRes.MESSAGE2 = orgTelegram.Message2;
            _jsonCIRes.APPROVALNO = orgTelegram.ApprovalNo;
            _jsonCIRes.ISSUERCODE = orgTelegram.WorkingKey;
            _jsonCIRes.ISSUERPOINTCODE = orgTelegram.IssuerCode;
            _jsonCIRes.ISSUERNAME = orgTelegram.CardName;
            _jsonCIRes.PURCHASECODE = orgTelegram.WorkingKeyIndex;
            _jsonCIRes.PURCHASEPOINTCODE = orgTelegram.PurchaseCode;
            _jsonCIRes.PURCHASENAME = orgTelegram.PurchaseName;
            _jsonCIRes.MERCHANTNUMBER = orgTelegram.MerchantNumber;
            _jsonCIRes.PRINTACCOUNTNUMBER = orgTelegram.DccData;
            _jsonCIRes.REMAINAMOUNT = orgTelegram.RemainAmount;
            _jsonCIRes.RESERVED = orgTelegram.Reserved;
            _jsonCIRes.MASKCARDNO = orgTelegram.CardType;

            // Values are copied as they are, so null strings stay null and nothing is trimmed or
            // padded to its layout width.
            return _jsonCIRes;
        }

        #endregion
    }
}
