namespace WelleRex
{
    /// <summary>
    /// 수신 전문 검사 결과
    /// </summary>
    public enum TelegramCheckResponse
    {
        NONE,       // 해당 전문 아님
        OK,         // 정상
        ERROR,      // 해당 전문이나 형식 오류
        IGNORE      // 무시
    }
}
