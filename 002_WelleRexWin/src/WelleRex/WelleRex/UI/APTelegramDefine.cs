namespace WelleRex
{
    /// <summary>
    /// AP 전문 정의 (MainHome 의 using static 대상, 사용하는 멤버 없음)
    /// </summary>
    public static class APTelegramDefine
    {
    }
}
