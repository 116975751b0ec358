namespace WelleRex.Model.Com.ApprovalHelper
{
    /// <summary>
    /// 승인 카드 구분 (은련카드는 서명패드 PIN 입력)
    /// </summary>
    public enum CouponcardTypeEnum
    {
        None,
        UnionPay
    }
}
