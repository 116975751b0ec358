/*
 * Parses a fixed-width payment request telegram and describes its layout. SetTelegramField_Byte
 * reads a raw byte array at fixed offsets into a new Telegram_AP, and DefineFields gives the same
 * layout to the Telegram base class as an ordered field list. The parsing offsets follow the
 * widths in DefineFields, starting after the 4-byte length and the STX byte. The TransType,
 * TransType4, PosEntryMode, UniqueNo and Reserved setters call SetFieldEnable, which works out
 * from the current values which optional trans-form and VanFiller fields are enabled.
 */
using System;
using System.Collections.Generic;

namespace WelleRex
{
  public partial class Telegram_AP : Telegram
  {
    /// <summary>
    /// SetFieldEnable reads this together with _posEntryMode, _transType4, _reserved and _isCat.
    /// Assign it through TransType so the enabled fields are worked out again.
    /// </summary>
    string _transType = "";          // Telegram용 내부거래구분자
    string _terminalNo = "";
    string _merchant = "";
    string _posEntryMode = "";
    string _orgApprNo = "";
    string _orgApprDate = "";
    string _userInfo = "";
    string _memberId = "";
    string _memberField = "";
    string _reserved = "";
    string _norverixReserved = "";
    string _transType2 = "";
    string _transType3 = "";
    string _transType4 = "";
    string _filler = "";
    string _vanFiller = "";
    /// <summary>
    /// Holds the raw stored value. The UniqueNo getter may return a POS-key value instead, but
    /// SetFieldEnable reads this field directly when it looks for the DSCAN marker.
    /// </summary>
    string _uniqueNo = "";
    string _cardNo = "";
    string _encrypt = "";
    string _software = "";
    string _reader = "";
    string _payToken = "";

    string _currencyCode = "";     // 통화코드
    string _paymentType = "";      // 지불수단구분 : ZP
    string _productCode = "";      // 상품코드
    string _orderNo = "";          // 주문번호

    /// <summary>
    /// An int here, parsed by Util.SafeParseInt from the 12-character field at offset 28.
    /// </summary>
    int _telegramNo = 0;
    double _totalAmount = 0;   // 거래금액
    double _tips = 0;          // Tip금액
    double _tax = 0;           // 부가세
    double _taxFree = 0;       // 면세금액
    /// <summary>
    /// When true, SetFieldEnable disables both trans-form fields before it checks any transaction
    /// type.
    /// </summary>
    bool _isCat = false;       // 캣단말기 여부

    /// <summary>
    /// Each field is read at its fixed offset and width. Every offset is the previous offset plus
    /// the previous width in DefineFields, so a width change there shifts every later offset here.
    /// The fields read span offsets 5 to 411, and the ETX and CR bytes are not read. Setters with
    /// side effects run as each field is assigned, so the enabled optional fields reflect the final
    /// values once Reserved is set.
    /// </summary>
    static public Telegram_AP SetTelegramField_Byte(byte[] _arrTelegram)
    {
      Telegram_AP fldData = new Telegram_AP();
      CalculateTax clsCalTax = new CalculateTax();

      // Offset 5 skips the 4-byte length at 0-3 and the STX byte at 4.
      fldData.TransType = Util.GetStringPosData(fldData.TransType, _arrTelegram, 5, 2);
      fldData.TransType2 = Util.GetStringPosData(fldData.TransType2, _arrTelegram, 7, 2);
      fldData.TransType3 = Util.GetStringPosData(fldData.TransType3, _arrTelegram, 9, 4);
      fldData.TransType4 = Util.GetStringPosData(fldData.TransType4, _arrTelegram, 13, 1);
      fldData.TerminalNo = Util.GetStringPosData(fldData.TerminalNo, _arrTelegram, 14, 10);
      fldData.Merchant = Util.GetStringPosData(fldData.Merchant, _arrTelegram, 24, 4);
      // TelegramNo takes offsets 28-39 and is parsed as a number rather than kept as text.
      fldData.TelegramNo = Util.SafeParseInt(_arrTelegram, 28, 12);
      fldData.PosEntryMode = Util.GetStringPosData(fldData.PosEntryMode, _arrTelegram, 40, 1);
      fldData.UniqueNo = Util.GetStringPosData(fldData.UniqueNo, _arrTelegram, 41, 20);
      fldData.PayToken = Util.GetStringPosData(fldData.PayToken, _arrTelegram, 61, 50);
      // The four amounts are consecutive 12-character fields at 111, 123, 135 and 147, ending at
      // offset 158.
      fldData.TotalAmount = Util.SafeParseDouble(_arrTelegram, 111, 12);
      fldData.Tips = Util.SafeParseDouble(_arrTelegram, 123, 12);
      fldData.Tax = Util.SafeParseDouble(_arrTelegram, 135, 12);
      fldData.TaxFree = Util.SafeParseDouble(_arrTelegram, 147, 12);
      // When automatic VAT is on in configuration, the parsed Tax is replaced. VanVatType "2"
      // makes the whole amount tax-free: TotalAmount 11000 gives Tax 0 and TaxFree 11000. Any
      // other type recomputes Tax from TotalAmount with UtilApp.CalcTax and keeps the parsed
      // TaxFree. This step must come after TotalAmount is parsed.
      if (SelmelorConfig.Instance.VanAutoVat == AppDefine.USE)
      {
        if (SelmelorConfig.Instance.VanVatType == "2")
        {
          fldData.Tax = 0;
          fldData.TaxFree = fldData.TotalAmount;
        }
        else
          fldData.Tax = UtilApp.CalcTax(fldData.TotalAmount, SelmelorConfig.Instance.VanVatType);
      }
      // The remaining fields follow without gaps: CurrencyCode 159-161, OrgApprNo 162-191,
      // OrgApprDate 192-197, and so on up to Filler at 312-411.
      fldData.CurrencyCode = Util.GetStringPosData(fldData.CurrencyCode, _arrTelegram, 159, 3);
      fldData.OrgApprNo = Util.GetStringPosData(fldData.OrgApprNo, _arrTelegram, 162, 30);
      fldData.OrgApprDate = Util.GetStringPosData(fldData.OrgApprDate, _arrTelegram, 192, 6);
      fldData.PaymentType = Util.GetStringPosData(fldData.PaymentType, _arrTelegram, 198, 2);
      fldData.ProductCode = Util.GetStringPosData(fldData.ProductCode, _arrTelegram, 200, 6);
      fldData.OrderNo = Util.GetStringPosData(fldData.OrderNo, _arrTelegram, 206, 50);
      fldData.MemberId = Util.GetStringPosData(fldData.MemberId, _arrTelegram, 256, 2);
      fldData.MemberField = Util.GetStringPosData(fldData.MemberField, _arrTelegram, 258, 30);
      // Reserved is parsed after TransType, TransType4, PosEntryMode and UniqueNo, so the
      // SetFieldEnable call from its setter sees all of them.
      fldData.Reserved = Util.GetStringPosData(fldData.Reserved, _arrTelegram, 288, 4);
      fldData.NorverixReserved = Util.GetStringPosData(fldData.NorverixReserved, _arrTelegram, 292, 20);
      fldData.Filler = Util.GetStringPosData(fldData.Filler, _arrTelegram, 312, 100);

      return fldData;
    }

    /// <summary>
    /// Marks this telegram as a request for the Telegram base class.
    /// </summary>
    protected override TelegramType DefineType()
    {
      return TelegramType.Request;
    }

    protected override TelegramSort DefineFormat()
    {
      return TelegramSort.AP;
    }

    /// <summary>
    /// 전문 필드 구성
    /// </summary>
    /// <returns></returns>
    protected override List<TelegramField> DefineFields()
    {
      // List order is wire order. With these widths the telegram spans 414 bytes: length 0-3, STX
      // 4, data fields 5-411, ETX 412 and CR 413. The last constructor argument is the value each
      // field starts with, for example "S" for PosEntryMode and "ZP" for PaymentType.
      List<TelegramField> fldList = new List<TelegramField>()
      {
       // 공통부분
       new TelegramField( (int)Define.Length, "", TelegramFieldType.Length_All, new TelegramFieldLength( 4, false ), 0 ),                              // 전문길이
        new TelegramField( (int)Define.STX, "", TelegramFieldType.Protocol, new TelegramFieldLength( 1, false ), Telegram.STX ),                                 // STX
        new TelegramField( (int)Define.TransType, "TransType",       TelegramFieldType.Charactor,  new TelegramFieldLength( 2, false ),   "" ),                 // 전문구분 1
        new TelegramField( (int)Define.TransType2, "TransType2",      TelegramFieldType.Charactor,  new TelegramFieldLength( 2, false ),   "" ),                // 전문구분 2
        new TelegramField( (int)Define.TransType3, "TransType3",      TelegramFieldType.Charactor,  new TelegramFieldLength( 4, false ),   "" ),                // 전문구분 3
        new TelegramField( (int)Define.TransType4, "TransType4",      TelegramFieldType.Charactor,  new TelegramFieldLength( 1, false ),   "" ),                // 전문구분 4
        new TelegramField( (int)Define.TerminalNo, "TerminalNo",      TelegramFieldType.Charactor,  new TelegramFieldLength( 10, false ),  "" ),                // 단말기번호
        new TelegramField( (int)Define.Merchant, "Merchant",        TelegramFieldType.Charactor,    new TelegramFieldLength( 4, false ),   "" ),                // 가맹점번호
        new TelegramField( (int)Define.TelegramNo, "TelegramNo",      TelegramFieldType.Number, new TelegramFieldLength( 12, false ),    0 ),             // 전문일련번호
        new TelegramField( (int)Define.PosEntryMode, "PosEntryMode",    TelegramFieldType.Charactor,  new TelegramFieldLength( 1, false ),   "S" ),           // POS Entry Mode

        new TelegramField( (int)Define.UniqueNo, "UniqueNo",       TelegramFieldType.Charactor,  new TelegramFieldLength( 20, false ),  "" ),                // 카드번호
        new TelegramField( (int)Define.PayToken, "PayToken",       TelegramFieldType.Charactor,  new TelegramFieldLength( 50, false ),  "" ),                // Pay Token
        new TelegramField( (int)Define.TotalAmount, "TotalAmount",    TelegramFieldType.Number2, new TelegramFieldLength( 12, false ),    0 ),             // 거래금액
        new TelegramField( (int)Define.Tips, "Tips",           TelegramFieldType.Number2, new TelegramFieldLength( 12, false ),    0 ),             // TIP 금액
        new TelegramField( (int)Define.Tax, "Tax",            TelegramFieldType.Number2, new TelegramFieldLength( 12, false ),    0 ),             // 세금금액

        new TelegramField( (int)Define.TaxFree, "TaxFree",        TelegramFieldType.Number2, new TelegramFieldLength( 12, false ),    0 ),             // 면세금액
        new TelegramField( (int)Define.CurrencyCode, "CurrencyCode",    TelegramFieldType.Charactor,  new TelegramFieldLength( 3, false ),   "410" ),                // 통화코드
        new TelegramField( (int)Define.OrgApprNo, "OrgApprNo",      TelegramFieldType.Charactor,  new TelegramFieldLength( 30, false ),  "" ),                // 원거래승인번호
        new TelegramField( (int)Define.OrgApprDate, "OrgApprDate",    TelegramFieldType.Charactor,  new TelegramFieldLength( 6, false ),   "" ),                // 원거래승인일자
        new TelegramField( (int)Define.PaymentType, "PaymentType",    TelegramFieldType.Charactor,  new TelegramFieldLength( 2, false ),   "ZP" ),                // 지불수단구분

        new TelegramField( (int)Define.ProductCode, "ProductCode",    TelegramFieldType.Charactor,  new TelegramFieldLength( 6, false ),   "" ),                // 상품코드
        new TelegramField( (int)Define.OrderNo, "OrderNo",        TelegramFieldType.Charactor,  new TelegramFieldLength( 50, false ),  "" ),                // 주문번호
        new TelegramField( (int)Define.MemberId, "MemberId",       TelegramFieldType.Charactor,  new TelegramFieldLength( 2, false ),   "" ),                // 회원사식별값
        new TelegramField( (int)Define.MemberField, "MemberField",    TelegramFieldType.Charactor,  new TelegramFieldLength( 30, false ),  "" ),                // 회원사필드
        new TelegramField( (int)Define.Reserved, "Reserved",       TelegramFieldType.Charactor,  new TelegramFieldLength( 4, false ),   "" ),                // 예비사항 1

        new TelegramField( (int)Define.NorverixReserved, "NorverixReserved",   TelegramFieldType.Charactor,  new TelegramFieldLength( 20, false ),  "" ),                 // 예비사항2
        new TelegramField( (int)Define.Filler, "Filler",          TelegramFieldType.Charactor,  new TelegramFieldLength( 100, false ),  "" ),                 // FILLER
        new TelegramField( (int)Define.ETX, "",            TelegramFieldType.Protocol, new TelegramFieldLength( 1, false ), Telegram.ETX ),     // ETX
        new TelegramField( (int)Define.CR, "",             TelegramFieldType.Protocol, new TelegramFieldLength( 1, false ), Telegram.CR ),             // CR
      };

      return fldList;
    }

    /// <summary>
    /// 원거래승인일자
    /// </summary>
    public string OrgApprDate
    {
      get { return _orgApprDate; }
      set { _orgApprDate = value; }
    }

    /// <summary>
    /// 원거래승인번호
    /// </summary>
    public string OrgApprNo
    {
      get { return _orgApprNo; }
      set { _orgApprNo = value; }
    }

    /// <summary>
    /// Quickbill 판정모드 (S: NW, C: ICC, R: CLS)
    /// </summary>
    public string PosEntryMode
    {
      get { return _posEntryMode; }
      set
      {
        _posEntryMode = value;
        // TransType "PC" together with PosEntryMode "C" or "R" enables the trans-form fields, so a
        // change here must rerun SetFieldEnable.
        SetFieldEnable();
      }
    }

    /// <summary>
    /// Pay Token
    /// </summary>
    public string PayToken
    {
      get { return _payToken; }
      set { _payToken = value; }
    }

    /// <summary>
    /// 통화코드
    /// </summary>
    public string CurrencyCode
    {
      get { return _currencyCode; }
      set { _currencyCode = value; }
    }

    /// <summary>
    /// 지불수단구분
    /// </summary>
    public string PaymentType
    {
      get { return _paymentType; }
      set { _paymentType = value; }
    }

    /// <summary>
    /// 상품코드
    /// </summary>
    public string ProductCode
    {
      get { return _productCode; }
      set { _productCode = value; }
    }

    /// <summary>
    /// 주문번호
    /// </summary>
    public string OrderNo
    {
      get { return _orderNo; }
      set { _orderNo = value; }
    }

    /// <summary>
    /// Quickbill Request Telegram의 가맹점 군
    /// </summary>
    public string Merchant
    {
      get { return _merchant; }
      set { _merchant = value; }
    }

    /// <summary>
    /// Quickbill Request Telegram의 단말기 번호
    /// </summary>
    public string TerminalNo
    {
      get { return _terminalNo; }
      set { _terminalNo = value; }
    }

    /// <summary>
    /// Quickbill Request Telegram의 전문용 거래구분자
    /// </summary>
    public string TransType
    {
      get { return _transType; }
      set
      {
        _transType = value;
        // TransType is the main selector in SetFieldEnable ("IC", "IP", "PC", "MS"), so each
        // assignment works out the optional fields again.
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
        // A TransType4 of "T" gives the trans-form data a fixed width of 150 when no earlier rule
        // matched.
        SetFieldEnable();
      }
    }

    public string NorverixReserved
    {
      get { return _norverixReserved; }
      set { _norverixReserved = value; }
    }

    public string Reserved
    {
      get { return _reserved; }
      set
      {
        _reserved = value;
        // "LPAY" combined with TransType "PC" or "MS" enables the trans-form fields.
        SetFieldEnable();
      }
    }

    public string MemberField
    {
      get { return _memberField; }
      set { _memberField = value; }
    }

    public string MemberId
    {
      get { return _memberId; }
      set { _memberId = value; }
    }

    public string UserInfo
    {
      get { return _userInfo; }
      set { _userInfo = value; }
    }

    public double Tax             // 부가세
    {
      get { return _tax; }
      set { _tax = value; }
    }

    public double Tips             // Tip금액
    {
      get { return _tips; }
      set { _tips = value; }
    }

    public double TotalAmount      // 거래금액
    {
      get { return _totalAmount; }
      set { _totalAmount = value; }
    }

    public int TelegramNo         // 전문통신일련번호
    {
      get { return _telegramNo; }
      set { _telegramNo = value; }
    }

    public string Reader
    {
      get { return _reader; }
      set { _reader = value; }
    }
    public string Software
    {
      get { return _software; }
      set { _software = value; }
    }

    public string Encrypt
    {
      get { return _encrypt; }
      set { _encrypt = value; }
    }

    public string CardNo
    {
      get { return _cardNo; }
      set { _cardNo = value; }
    }

    /// <summary>
    /// The getter can differ from the stored value. For terminal numbers starting with "BK" or
    /// "BT", with a non-empty AppDefine.PosKey, it returns a value built from the key. Otherwise it
    /// returns _uniqueNo.
    /// </summary>
    public string UniqueNo
    {
      get
      {
        // 단말기번호가 BK/BT로 시작하면 POS 키를 고유번호로 사용
        if (TerminalNo.Length > 1 && AppDefine.PosKey != "")
        {
          if (TerminalNo.Substring(0, 2) == "BK" || TerminalNo.Substring(0, 2) == "BT")
          {
            // Twelve spaces plus "KS" take 14 characters. A 6-character key such as "ABC123"
            // therefore fills exactly the 20-character UniqueNo field.
            return "            KS" + AppDefine.PosKey;
          }
        }
        return _uniqueNo;
      }
      set
      {
        _uniqueNo = value;
        // SetFieldEnable checks the stored value for the DSCAN marker, so it reruns on every
        // assignment.
        SetFieldEnable();
      }
    }

    public string Filler
    {
      get { return _filler; }
      set { _filler = value; }
    }

    public string VanFiller
    {
      get { return _vanFiller; }
      set { _vanFiller = value; }
    }
    public double TaxFree
    {
      get { return _taxFree; }
      set { _taxFree = value; }
    }

    /// <summary>
    /// The first matching rule decides both trans-form fields, then VanFiller is decided on its
    /// own. Example: TransType "MS" with Reserved "LPAY" enables both trans-form fields. TransType
    /// "PC" with PosEntryMode "S" and no "LPAY" falls through to the TransType4 check.
    /// </summary>
    private void SetFieldEnable()
    {
      string[] strTransFormData = { "TransFormDataLen", "TransFormData" };

      // _isCat takes precedence over every transaction-type rule.
      if (_isCat)
      {
        ChangeEnable(strTransFormData, false);
      }
      else if (_transType == "IC" || _transType == "IP")
      {
        ChangeEnable(strTransFormData, true);
      }
      else if ((_transType == "PC" && (_posEntryMode == "C" || _posEntryMode == "R"))
        || ((_transType == "PC" || _transType == "MS") && _reserved == "LPAY"))
      {
        // "PC" qualifies with PosEntryMode "C" or "R" or with Reserved "LPAY". "MS" qualifies only
        // with "LPAY".
        ChangeEnable(strTransFormData, true);
      }
      else if (_transType4 == "T")
      {
        // In the "T" case the length field is disabled, while the data field stays enabled with a
        // fixed length of 150.
        ChangeEnable(new string[] { "TransFormDataLen" }, false);
        ChangeEnable(new string[] { "TransFormData" }, true);
        ChangeLength("TransFormData", new TelegramFieldLength(150, false));
      }
      else
      {
        ChangeEnable(strTransFormData, false);
      }

      strTransFormData = new string[] { "VanFiller" };
      // A null stored value becomes an empty string first, so the trimming and length checks below
      // never run on null.
      if (_uniqueNo == null) _uniqueNo = "";
      // An empty character array makes TrimEnd remove trailing whitespace.
      string uniqueNoTrim = _uniqueNo.TrimEnd(new Char[] { });
      bool VanFillerEnable = false;
      // The trimmed value needs at least 17 characters so that indexes 12-16 exist. Twelve spaces
      // followed by "DSCAN01" (19 characters) enables VanFiller; any value without "DSCAN" at
      // index 12 leaves it disabled.
      if (uniqueNoTrim.Length > 16)
      {
        if (uniqueNoTrim.Substring(12, 5) == "DSCAN") VanFillerEnable = true;
      }
      ChangeEnable(strTransFormData, VanFillerEnable);

    }

  }
}
