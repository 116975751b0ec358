/*
 * Describes a fixed-width payment response telegram as an ordered field list for the Telegram base
 * class and holds its values in properties. The TransType, TransType4 and Reserved setters call
 * SetFieldEnable. It works out from their current values whether the trailing trans-form length
 * and data fields are enabled, and how long the data field is. ConvertResTelegramQB_ToJson copies
 * every property into a Telegram_Json_QB_Res. It pads several text fields to their telegram widths
 * and turns the points and the trans-form bytes into strings.
 */
using System;
using System.Collections.Generic;

namespace WelleRex
{
  public partial class Telegram_QB_Res : Telegram
  {
    /// <summary>
    /// SetFieldEnable reads this value. Assign it through TransType so the trans-form fields are
    /// worked out again.
    /// </summary>
    string _transType = "";  // Quickbill内部구분자
    string _terminalNo = "";
    string _merchant = "";
    string _status = "";
    string _apprDateTime = "";
    string _cardType = "";
    string _message1 = "";
    string _message2 = "";
    string _apprNo = "";
    string _memberNo = "";      // 상점번호
    string _issuerCode = "";
    string _cardName = "";
    string _acquirerCode = "";   // 매입사 코드
    string _acquirerName = "";    // 매입사 명
    string _workingKeyIndex = "";
    string _workingKey = "";
    string _notice1 = "";         // NOTICE1
    string _notice2 = "";         // NOTICE2
    string _reserved = "";
    string _norverixReserved = "";
    string _uniqueNo = "";
    string _transType2 = "";
    string _transType3 = "";
    string _transType4 = "";
    string _filler = "";
    string _dccData = "";
    string _resCode = "";
    string _resCode2 = "";
    string _orgErrorCode = "";
    string _orgApprNo = "";
    string _bankCode = "";
    string _bankName = "";
    string _bankInfo = "";
    /// <summary>
    /// A string here, unlike the int TelegramNo of Telegram_AP. It is copied to TELEGRAMNO
    /// unchanged.
    /// </summary>
    string _telegramNo = "";
    double _point1 = 0;                // 신용카드포인트
    double _point2 = 0;                // 제휴사포인트
    double _point3 = 0;                // 가용포인트
    /// <summary>
    /// Balance is text in this telegram, yet the JSON conversion zero-pads it on the left like the
    /// numeric points.
    /// </summary>
    string _balance = "";
    /// <summary>
    /// Null until assigned. The JSON conversion maps both null and an empty array to an empty
    /// string.
    /// </summary>
    byte[] _transFormData;

    /// <summary>
    /// Marks this telegram as a response for the Telegram base class.
    /// </summary>
    protected override TelegramType DefineType()
    {
      return TelegramType.Response;
    }

    /// <summary>
    /// Tags the layout with the NI_Res format.
    /// </summary>
    protected override TelegramSort DefineFormat()
    {
      return TelegramSort.NI_Res;
    }

    /// <summary>
    /// 전문 필드 구성
    /// </summary>
    /// <returns></returns>

    protected override List<TelegramField> DefineFields()
    {
      // List order is wire order. The header matches the request: length 0-3, STX 4, the four
      // transaction types 5-13, TerminalNo 14-23, Merchant 24-27 and TelegramNo 28-39. Then come
      // Status at 40 and ResCode at 41-44. Unlike the request, Reserved is 5 wide and
      // NorverixReserved 40. With these widths DccData ends at offset 749. After it come a 4-wide
      // Length field that names "TransFormData" and a 646-wide Byte field starting as null, which
      // SetFieldEnable switches on and off.
      return new List<TelegramField>()
      {
       // 공통부분
       new TelegramField( (int)Define.Length, "", TelegramFieldType.Length_All, new TelegramFieldLength( 4, false ), 0 ),                       // 전문길이
        new TelegramField( (int)Define.STX, "", TelegramFieldType.Protocol, new TelegramFieldLength( 1, false ), Telegram.STX ),            // STX
        new TelegramField( (int)Define.TransType, "TransType",    TelegramFieldType.Charactor,   new TelegramFieldLength( 2, false ),   "" ),         // 전문구분 1    : (SP)
        new TelegramField( (int)Define.TransType2, "TransType2",   TelegramFieldType.Charactor,  new TelegramFieldLength( 2, false ),   "" ),         // 전문구분 2              : (SP)
        new TelegramField( (int)Define.TransType3, "TransType3",   TelegramFieldType.Charactor,  new TelegramFieldLength( 4, false ),   "" ),         // 전문구분 3              : (SP)
        new TelegramField( (int)Define.TransType4, "TransType4",   TelegramFieldType.Charactor,  new TelegramFieldLength( 1, false ),   "" ),         // 전문구분 4               : (SP)
        new TelegramField( (int)Define.TerminalNo, "TerminalNo",   TelegramFieldType.Charactor,  new TelegramFieldLength( 10, false ),  "" ),         // (end)단말기번호(POS Term No) (N)
        new TelegramField( (int)Define.Merchant, "Merchant",     TelegramFieldType.Charactor,    new TelegramFieldLength( 4, false ),   "" ),         // 가맹점 번호(사업장 번호)
        new TelegramField( (int)Define.TelegramNo, "TelegramNo",   TelegramFieldType.Charactor,  new TelegramFieldLength( 12, false ),  0 ),      // 전문 일련번호
        new TelegramField( (int)Define.Status, "Status",      TelegramFieldType.Charactor,  new TelegramFieldLength( 1, false ),   "" ),         // 처리상태
        new TelegramField( (int)Define.ResCode, "ResCode",    TelegramFieldType.Charactor,  new TelegramFieldLength( 4, false ),   "" ),         // 응답코드

        new TelegramField( (int)Define.ResCode2, "ResCode2",   TelegramFieldType.Charactor,  new TelegramFieldLength( 4, false ),   "" ),         // 응답코드
        new TelegramField( (int)Define.OrgErrorCode, "OrgErrorCode",   TelegramFieldType.Charactor,  new TelegramFieldLength( 100, false ),  "" ),         // 원천사 에러메시지 (100)
        new TelegramField( (int)Define.ApprDateTime, "ApprDateTime", TelegramFieldType.Charactor,  new TelegramFieldLength( 12, false ),  "" ),            // 거래일시(전문시간)
        new TelegramField( (int)Define.CardType, "CardType" ,     TelegramFieldType.Charactor,  new TelegramFieldLength( 1, false ),   "" ),             // 가맹점 구분
        new TelegramField( (int)Define.Message1, "Message1",    TelegramFieldType.Charactor,  new TelegramFieldLength( 16, false ),  "" ),         // MESSAGE 1
        new TelegramField( (int)Define.Message2, "Message2",    TelegramFieldType.Charactor,  new TelegramFieldLength( 16, false ),  "" ),         // MESSAGE 2

        new TelegramField( (int)Define.ApprNo, "ApprNo",       TelegramFieldType.Charactor,  new TelegramFieldLength( 30, false ),  "" ),         // 승인번호 30 (Space)
        new TelegramField( (int)Define.OrgApprNo, "OrgApprNo",   TelegramFieldType.Charactor,  new TelegramFieldLength( 30, false ),  "" ),             // 원거래승인번호
        new TelegramField( (int)Define.UniqueNo, "UniqueNo",    TelegramFieldType.Charactor,  new TelegramFieldLength( 20, false ),  "" ),          // 고유번호
        new TelegramField( (int)Define.MemberNo, "MemberNo",    TelegramFieldType.Charactor,  new TelegramFieldLength( 20, false ),  "" ),          // 회원번호         
        new TelegramField( (int)Define.IssuerCode, "IssuerCode",   TelegramFieldType.Charactor,  new TelegramFieldLength( 2, false ),   "" ),         // 발급사코드

        new TelegramField( (int)Define.CardName, "CardName",    TelegramFieldType.Charactor,  new TelegramFieldLength( 16, false ),  "" ),      // 발급사 명
        new TelegramField( (int)Define.AcquirerCode, "AcquirerCode", TelegramFieldType.Charactor,  new TelegramFieldLength( 2, false ),   "" ),      // 매입사 코드
        new TelegramField( (int)Define.AcquirerName, "AcquirerName", TelegramFieldType.Charactor,  new TelegramFieldLength( 16, false ),  "" ),      // 매입사 명
        new TelegramField( (int)Define.WorkingKeyIndex, "WorkingKeyIndex", TelegramFieldType.Charactor,  new TelegramFieldLength( 2, false ),   "" ),          // 새로운 암호화키의 일련번호
        new TelegramField( (int)Define.WorkingKey, "WorkingKey",   TelegramFieldType.Charactor,  new TelegramFieldLength( 16, false ),  "" ),         // 새로운 암호화키
        new TelegramField( (int)Define.Balance, "Balance",     TelegramFieldType.Charactor,  new TelegramFieldLength( 12, false ),  "" ),         // 신용한도FIELD
        new TelegramField( (int)Define.Point1, "Point1",      TelegramFieldType.Number2,  new TelegramFieldLength( 12, false ),  0 ),            // 신용카드포인트
        new TelegramField( (int)Define.Point2, "Point2",      TelegramFieldType.Number2,  new TelegramFieldLength( 12, false ),  0 ),            // 제휴사포인트
        new TelegramField( (int)Define.Point3, "Point3",      TelegramFieldType.Number2,  new TelegramFieldLength( 12, false ),  0 ),            // 가용포인트
        new TelegramField( (int)Define.BankCode, "BankCode",    TelegramFieldType.Charactor,  new TelegramFieldLength( 3, false ),   "" ),         // 입금은행 코드

        new TelegramField( (int)Define.BankName, "BankName",    TelegramFieldType.Charactor,  new TelegramFieldLength( 16, false ),  "" ),      // 입금은행 정보
        new TelegramField( (int)Define.BankInfo, "BankInfo",    TelegramFieldType.Charactor,  new TelegramFieldLength( 20, false ),  "" ),      // 은행 계좌번호
        new TelegramField( (int)Define.Notice1, "Notice1",     TelegramFieldType.Charactor,  new TelegramFieldLength( 40, false ),  "" ),         // NOTICE(1)    
        new TelegramField( (int)Define.Notice2, "Notice2",     TelegramFieldType.Charactor,  new TelegramFieldLength( 40, false ),  "" ),         // NOTICE(2)    
        new TelegramField( (int)Define.Reserved, "Reserved",    TelegramFieldType.Charactor,  new TelegramFieldLength( 5, false ),   "" ),      // 트랜잭션에 따른 설정

        new TelegramField( (int)Define.NorverixReserved, "NorverixReserved", TelegramFieldType.Charactor,  new TelegramFieldLength( 40, false ),  "" ),      // 예비사항2     
        new TelegramField( (int)Define.Filler, "Filler",      TelegramFieldType.Charactor,  new TelegramFieldLength( 100, false ), "" ),         // Filler - 사용안함   
        new TelegramField( (int)Define.DccData, "DccData",     TelegramFieldType.Charactor,  new TelegramFieldLength( 90, false ),  "" ),         // dccData      
        new TelegramField( (int)Define.TransFormDataLen, "TransFormDataLen",TelegramFieldType.Length, new TelegramFieldLength( 4, false ),  0, "TransFormData"  ),          // 전송 데이터 길이
        new TelegramField( (int)Define.TransFormData, "TransFormData",  TelegramFieldType.Byte,  new TelegramFieldLength( 646, true ),  null  ),          // 전송 데이터

        new TelegramField( (int)Define.ETX, "",        TelegramFieldType.Protocol, new TelegramFieldLength( 1, false ), Telegram.ETX ),           // ETX
        new TelegramField( (int)Define.CR, "",         TelegramFieldType.Protocol, new TelegramFieldLength( 1, false ), Telegram.CR ),            // CR
      };
    }

    /// <summary>
    /// ResCode and ResCode2 are each 4 wide and are right-padded with spaces to 4 in the JSON
    /// conversion.
    /// </summary>
    public string ResCode
    {
      get { return _resCode; }
      set { _resCode = value; }
    }

    public string ResCode2
    {
      get { return _resCode2; }
      set { _resCode2 = value; }
    }

    /// <summary>
    /// OrgErrorCode maps to a 100-wide field and is right-padded to 100 in the JSON conversion.
    /// </summary>
    public string OrgErrorCode
    {
      get { return _orgErrorCode; }
      set { _orgErrorCode = value; }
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

    /// <summary>
    /// Quickbill Response Telegram의 내부구분자입니다.
    /// </summary>
    public string TransType       // Quickbill 내부 거래구분자
    {
      get { return _transType; }
      set
      {
        _transType = value;
        // "IC" or "IP" enables the trans-form fields, so each assignment reruns SetFieldEnable.
        SetFieldEnable();
      }
    }

    public string TransType2
    {
      get { return _transType2; }
      set { _transType2 = value; }
    }

    public string TransType3
    {
      get { return _transType3; }
      set { _transType3 = value; }
    }

    public string TransType4
    {
      get { return _transType4; }
      set
      {
        _transType4 = value;
        // A TransType4 of "T" gives the trans-form data a fixed width of 32 when no earlier rule
        // matched.
        SetFieldEnable();
      }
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

    public string OrgApprNo
    {
      get { return _orgApprNo; }
      set { _orgApprNo = value; }
    }

    public string NorverixReserved
    {
      get { return _norverixReserved; }
      set { _norverixReserved = value; }
    }

    /// <summary>
    /// Quickbill Response Telegram의 예비사항 입니다.
    /// </summary>
    public string Reserved
    {
      get { return _reserved; }
      set
      {
        _reserved = value;
        // Here "LPAY" enables the trans-form fields whatever the TransType. The request telegram
        // also requires "PC" or "MS".
        SetFieldEnable();
      }
    }

    /// <summary>
    /// These raw bytes fill the TransFormData field. The JSON conversion turns them into a string
    /// only when the array is non-null and non-empty.
    /// </summary>
    public byte[] TransFormData
    {
      get { return _transFormData; }
      set { _transFormData = value; }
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
    /// The points are doubles matching the 12-wide Number2 fields. The JSON conversion formats each
    /// with ToString and pads it with zeros on the left to 12 characters.
    /// </summary>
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
    /// BankCode, BankName and BankInfo are right-padded to 3, 16 and 20 characters in the JSON
    /// conversion.
    /// </summary>
    public string BankCode
    {
      get { return _bankCode; }
      set { _bankCode = value; }
    }

    public string BankName
    {
      get { return _bankName; }
      set { _bankName = value; }
    }

    public string BankInfo
    {
      get { return _bankInfo; }
      set { _bankInfo = value; }
    }

    public string Balance
    {
      get { return _balance; }
      set { _balance = value; }
    }

    public string TelegramNo
    {
      get { return _telegramNo; }
      set { _telegramNo = value; }
    }

    /// <summary>
    /// Returned as stored, unlike the request telegram, whose getter may substitute a POS-key
    /// value.
    /// </summary>
    public string UniqueNo
    {
      get { return _uniqueNo; }
      set { _uniqueNo = value; }
    }

    /// <summary>
    /// Right-padded with spaces to the 90-character field width in the JSON conversion.
    /// </summary>
    public string DccData       // dccData
    {
      get { return _dccData; }
      set { _dccData = value; }
    }

    /// <summary>
    /// Right-padded with spaces to 100 characters in the JSON conversion.
    /// </summary>
    public string Filler
    {
      get { return _filler; }
      set { _filler = value; }
    }

    /// <summary>
    /// Works out the state from the current _transType, _transType4 and _reserved, and the first
    /// matching rule wins. There is no CAT check and no VanFiller rule here. Example: TransType
    /// "MS" with Reserved "LPAY" enables both fields. "MS" with TransType4 "T" and another Reserved
    /// disables the length field and fixes the data at 32. Any other combination disables both.
    /// </summary>
    private void SetFieldEnable()
    {
      string[] strTransFormData = { "TransFormDataLen", "TransFormData" };

      // Either an IC/IP transaction type or a Reserved value of "LPAY" enables both the length and
      // data fields.
      if (_transType == "IC" || _transType == "IP" || _reserved == "LPAY")
      {
        ChangeEnable(strTransFormData, true);
      }
      else if (_transType4 == "T")
      {
        // In the "T" case the length field is disabled, while the data field stays enabled with a
        // fixed length of 32 instead of the 646 given in DefineFields.
        ChangeEnable(new string[] { "TransFormDataLen" }, false);
        ChangeEnable(new string[] { "TransFormData" }, true);
        ChangeLength("TransFormData", new TelegramFieldLength(32, false));
      }
      else
      {
        // No rule matched, so neither trans-form field is enabled.
        ChangeEnable(strTransFormData, false);
      }
    }

    /// <summary>
    /// Reads only its argument, never the instance it is called on. PadRight and PadLeft only
    /// lengthen strings, so longer values pass through untouched. Every string property that gets
    /// padded must be non-null, because padding a null string throws. Fields copied without padding
    /// keep their stored value exactly.
    /// </summary>
    public Telegram_Json_QB_Res ConvertResTelegramQB_ToJson(Telegram_QB_Res orgTelegram)
    {
      // Point fields go through double.ToString under the current culture before zero-padding.
      // 1500 becomes "000000001500", and 1500.5 becomes "0000001500.5". Balance is already a
      // string, so it is only padded. TRANSOPTIONDATA passes the whole TransFormData array, from
      // index 0 to its full length, to Util.ByteArrayToSubByteEucKr.
      Telegram_Json_QB_Res newReq = new Telegram_Json_QB_Res()
      {
        TRADEFLAG = orgTelegram.TransType,     // 거래구분자
        CLASSFLAG = orgTelegram.TransType2,     // 부가구분자
        TELEGRAMFLAG = orgTelegram.TransType3,     // 전문구분
        TRADETYPE = orgTelegram.TransType4,     // 거래세부구분자
        TERMID = orgTelegram.TerminalNo,     // 단말기번호(POS Term No.)-
        COMPANYINFO = orgTelegram.Merchant,     // 가맹점정보
        TELEGRAMNO = orgTelegram.TelegramNo,     // 전문일련번호
        STATUS = orgTelegram.Status,     // 거래상태
        RESPCODE = orgTelegram.ResCode.PadRight(4, ' '),     // 응답코드
        CORPRESPCODE = orgTelegram.ResCode2.PadRight(4, ' '),     // 원천사 응답코드
        INSTITUTIONERRMSG = orgTelegram.OrgErrorCode.PadRight(100, ' '),     // 원천사 에러메시지
        TRADETIME = orgTelegram.ApprDateTime,     // 거래일시(전문시간)
        CARDTYPE = orgTelegram.CardType.PadRight(1, ' '),     // 가맹점구분
        MESSAGE1 = orgTelegram.Message1,     // MESSAGE 1
        MESSAGE2 = orgTelegram.Message2,     // MESSAGE 2
        APPROVALNO = orgTelegram.ApprNo,     // 승인번호
        ORIAPPROVALNO = orgTelegram.OrgApprNo.PadRight(30, ' '),     // 원거래승인번호
        TRADEUNIQUENO = orgTelegram.UniqueNo,     // 거래고유번호
        MERCHANTNUMBER = orgTelegram.MemberNo,     // 회원번호
        ISSUERCODE = orgTelegram.IssuerCode,     // 발급사코드
        CARDNAME = orgTelegram.CardName,     // 발급사명
        PURCHASECODE = orgTelegram.AcquirerCode,     // 매입사코드
        PURCHASENAME = orgTelegram.AcquirerName,     // 매입사명
        WORKINGKEYINDEX = orgTelegram.WorkingKeyIndex.PadRight(2, ' '),     // working key index
        WORKINGKEY = orgTelegram.WorkingKey.PadRight(16, ' '),     // working key
        REMAINAMOUNT = orgTelegram.Balance.ToString().PadLeft(12, '0'),     // 신용한도
        FIRMBANKINGCODE = orgTelegram.BankCode.PadRight(3, ' '),     // 입금은행코드
        FIRMBANKINGCODENAME = orgTelegram.BankName.PadRight(16, ' '),     // 입금은행명
        FIRMBANKINGINFO = orgTelegram.BankInfo.PadRight(20, ' '),     // 입금계좌
        POINT1 = orgTelegram.Point1.ToString().PadLeft(12, '0'),     // 신용카드포인트
        POINT2 = orgTelegram.Point2.ToString().PadLeft(12, '0'),     // 제휴사포인트
        POINT3 = orgTelegram.Point3.ToString().PadLeft(12, '0'),     // 가용포인트
        NOTICE1 = orgTelegram.Notice1,     // NOTICE1
        NOTICE2 = orgTelegram.Notice2,     // NOTICE2
        RESERVED = orgTelegram.Reserved,     // 예비사항
        KSNETRESERVED = orgTelegram.NorverixReserved,     // 예비사항2
        FILLER = orgTelegram.Filler.PadRight(100, ' '),         // FILLER
        DCCDATA = orgTelegram.DccData.PadRight(90, ' '),        // dccData
        TRANSOPTIONDATA = ((orgTelegram.TransFormData != null) && (orgTelegram.TransFormData.Length > 0)) ? Util.ByteArrayToSubByteEucKr(orgTelegram.TransFormData, 0, orgTelegram.TransFormData.Length) : "",     // 가맹점 전송 필드
      };

      // A new object is returned, and orgTelegram is only read, never changed.
      return newReq;
    }
  }
}
