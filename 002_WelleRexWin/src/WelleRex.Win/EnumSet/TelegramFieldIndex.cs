namespace WelleRex
{
    /// <summary>
    /// NI 요청 전문 내 필드 위치(byte offset). TelegramChecker.SetReqTelegramField 에서 (int)로 사용.
    /// 현재 값을 지정하여 호출하는 곳이 없어 항목을 두지 않는다.
    /// </summary>
    public enum TelegramFieldIndex
    {
    }
}
