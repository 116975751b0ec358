namespace WelleRex
{
    /// <summary>
    /// POS 전문 수신 경로
    /// </summary>
    public enum TelegramCommType
    {
        None,
        Socket,
        Http
    }
}
