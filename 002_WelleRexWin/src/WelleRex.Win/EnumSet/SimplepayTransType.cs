namespace WelleRex
{
    /// <summary>
    /// 간편결제 거래사 NorveRix 전문(S92) 중 '간편결제 경로'의 값
    /// </summary>
    public enum SimplepayTransType
    {
        /// <summary>
        /// Values are implicit: NONE is 0 and the default, and LINE is 12.
        /// </summary>
        NONE,
        NAVER,
        KAKAO,
        KAKAO_M,
        KAKAO_P,
        SSG,
        LPAY,
        ZERO,
        ALI,
        WECHAT,
        AppCard,
        TOSS,
        LINE
    }
}
