namespace WelleRex
{
    /// <summary>
    /// 리더기 상태 응답(Telegram_S4_Res) 필드 순번
    /// </summary>
    public enum OW_ResField
    {
        STX,
        Length,
        CommandID,
        ErrorCode,
        StateCode,
        ETX,
        CR
    }
}
