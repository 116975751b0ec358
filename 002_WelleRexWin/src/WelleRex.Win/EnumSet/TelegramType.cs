namespace WelleRex
{
    /// <summary>
    /// 전문 방향 구분 (요청/응답/양방향)
    /// </summary>
    public enum TelegramType
    {
        Undefined,
        Request,
        Response,
        Both
    }
}
