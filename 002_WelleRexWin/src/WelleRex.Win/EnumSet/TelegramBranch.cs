namespace WelleRex
{
    /// <summary>
    /// 전문 장비(처리) 구분
    /// </summary>
    public enum TelegramBranch
    {
        NONE,
        NI,     // 신용/현금영수증 등 일반 승인
        CT,     // CAT 단말기
        Sub,    // 부가 명령(S1~S8, BQ, BN ...)
        AP,     // 간편결제(QR)
        CP,     // 위챗/알리 등
        QB,     // 바코드(QB/TC)
        CQ,     // 크립토 QR
        CI      // 현금IC
    }
}
