namespace WelleRex
{
    /// <summary>
    /// 전문 검사용 제어문자 (바이트 비교용).
    /// 값은 Telegram.STX / Telegram.FS 와 같음
    /// </summary>
    public static class DataUtil
    {
        /// <summary>
        /// 전문 시작 (STX, 0x02)
        /// </summary>
        public const byte ASCII_STX = 0x02;

        /// <summary>
        /// 데이터 구분 (FS, 0x1C)
        /// </summary>
        public const byte ASCII_FS = 0x1C;
    }
}
