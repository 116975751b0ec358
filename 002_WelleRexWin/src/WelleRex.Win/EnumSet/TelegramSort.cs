namespace WelleRex
{
    /// <summary>
    /// 전문 구조(포맷) 구분
    /// </summary>
    public enum TelegramSort
    {
        Undefined,
        NI,             // 인증
        NI_Res,
        NEW_Res,
        TERM,           // 인증 및 승인
        TERM_Res,
        ZP,             // 승인
        ZP_Res,
        Wechat,         // 승인
        Wechat_Res,
        BQ,             // 승인(해쉬태그)
        BQ_Res,
        OW,             // 인증은행
        OW_Res,
        CI,             // 현금IC조회
        CI_Res,
        AP,             // 현금IC승인
        AP_Res,
        CRYPTO,         // 은련전문
        CRYPTO_Res,
        CRYPTO_REST_Res,
        KeyDown,        // 온라인 키 전문
        KeyDown_Res,
        KeyIPEK,        // 온라인 키 전문(IPEK)
        KeyIPEK_Res,
        CQ,
        CQ_Res,
        _DCC_Res
    }
}
