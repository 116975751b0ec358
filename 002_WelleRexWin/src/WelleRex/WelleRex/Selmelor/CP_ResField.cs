/*
 * Each member's implicit value is its field position, counting from RES = 0 to KSNETRESERVED = 28
 * in declaration order, so inserting or reordering members shifts the number of every later field.
 */
namespace WelleRex
{
    /// <summary>
    /// CP 응답 JSON 전문(Telegram_Json_CP_Res) 필드 순번
    /// </summary>
    public enum CP_ResField
    {
        RES,
        MSG,
        ERRCODE,
        TRADEFLAG,
        TERMID,
        COMPANYINFO,
        TELEGRAMNO,
        STATUS,
        APPRDATETIME,
        CARDTYPE,
        MESSAGE1,
        MESSAGE2,
        APPRNO,
        MEMBERNO,
        ISSUERCODE,
        ISSUERNAME,
        ACQUIRERCODE,
        ACQUIRERNAME,
        WORKINGKEYINDEX,
        WORKINGKEY,
        RESERVEDPOINT,
        POINT1,
        POINT2,
        POINT3,
        NOTICE1,
        NOTICE2,
        TRADETYPE,
        RESERVED,
        KSNETRESERVED
    }
}
