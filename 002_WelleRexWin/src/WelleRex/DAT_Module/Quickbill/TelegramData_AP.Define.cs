namespace WelleRex
{
  public partial class Telegram_AP
  {
    /// <summary>
    /// AP(간편결제) 요청 전문 필드 순번. 필드는 이 값으로 정렬되어 전문이 만들어진다.
    /// </summary>
    private enum Define
    {
      Length,
      STX,
      TransType,
      TransType2,
      TransType3,
      TransType4,
      TerminalNo,
      Merchant,
      TelegramNo,
      PosEntryMode,
      UniqueNo,
      PayToken,
      TotalAmount,
      Tips,
      Tax,
      TaxFree,
      CurrencyCode,
      OrgApprNo,
      OrgApprDate,
      PaymentType,
      ProductCode,
      OrderNo,
      MemberId,
      MemberField,
      Reserved,
      NorverixReserved,
      Filler,
      ETX,
      CR
    }
  }
}
