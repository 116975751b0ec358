namespace WelleRex
{
    /// <summary>
    /// 바코드/카드번호 판별 결과 (AdmissionCommon.CardRecognize)
    /// </summary>
    public enum CardRecognizeEnum
    {
        None,
        CashreceiptCard,    // 현금영수증 카드
        Wechat,
        ResNumber,          // 주민번호
        PhoneNumber,        // 휴대폰번호
        Kakaopay,
        Zeropay,
        LPay,
        Allipay,
        NORVERIXPrepaid,    // 선불카드
        Alink,
        Numeric
    }
}
