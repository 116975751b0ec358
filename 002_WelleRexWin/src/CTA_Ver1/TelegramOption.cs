namespace WelleRex
{
    /// <summary>
    /// 승인 요청 옵션 (ksnetcomm Request 의 cOption, 기본 0)
    /// </summary>
    public enum TelegramOption
    {
        UseNone = 0
    }
}
