namespace WelleRex
{
    /// <summary>
    /// POS 전문 데이터 형식
    /// </summary>
    public enum TelegramDataType
    {
        ByteArray,
        JsonP
    }
}
