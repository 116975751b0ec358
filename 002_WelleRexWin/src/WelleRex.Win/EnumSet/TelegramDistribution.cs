namespace WelleRex
{
    /// <summary>
    /// 수신 전문 처리(배분) 구분
    /// </summary>
    public enum TelegramDistribution
    {
        NONE,
        Normal,     // 리더기 연동 승인
        ByPass,     // 서버로 그대로 전달
        CAT,        // CAT 단말기
        CRYPTO,     // 크립토 QR
        Sub_S1,
        Sub_S2,
        Sub_S3,
        Sub_S4,
        Sub_S5,
        Sub_S6,
        Sub_S7,
        Sub_S8,
        Sub_LT,
        Sub_IT,
        Sub_CB,
        Sub_BQ,
        Sub_EX,
        Sub_NP,
        Sub_UP,
        Sub_VR,
        Sub_BN
    }
}
