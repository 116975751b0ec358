/*
 * Private field-order enum for the QB response layout. Its members take values from 0 upward in
 * declaration order, from Length at 0 to CR at 43.
 */
namespace WelleRex
{
  public partial class Telegram_QB_Res
  {
    /// <summary>
    /// QB(바코드) 응답 전문 필드 순번. 필드는 이 값으로 정렬되어 전문이 해석된다.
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
      Status,
      ResCode,
      ResCode2,
      OrgErrorCode,
      ApprDateTime,
      CardType,
      Message1,
      Message2,
      ApprNo,
      OrgApprNo,
      UniqueNo,
      MemberNo,
      IssuerCode,
      CardName,
      AcquirerCode,
      AcquirerName,
      WorkingKeyIndex,
      WorkingKey,
      Balance,
      Point1,
      Point2,
      Point3,
      BankCode,
      BankName,
      BankInfo,
      Notice1,
      Notice2,
      Reserved,
      NorverixReserved,
      Filler,
      /// <summary>
      /// DccData, TransFormDataLen and TransFormData take 39 to 41, and inserting a member anywhere
      /// shifts every value after it.
      /// </summary>
      DccData,
      TransFormDataLen,
      TransFormData,
      ETX,
      CR
    }
  }
}
