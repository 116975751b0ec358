namespace WelleRex
{
    /// <summary>
    /// CQ(크립토 QR) 응답 JSON 전문(Telegram_Json_CQ_Res) 필드 순번
    /// </summary>
    public enum CQ_ResField
    {
        RES,
        MSG,
        ERRCODE,
        TRADEFLAG,
        TELEGRAMFLAG,
        STATUS,
        RESPCODE,
        MESSAGE1,
        APPROVALNO,
        TRADEDATE,
        TRADETIME,
        GOVECODE,
        CURRENCYTYPE,
        TOTALPAYAMOUNT,
        TAXABLEAMOUNT,
        TAXAMOUNT,
        TAXFREEAMOUNT,
        PRINTCOUNT
    }
}
