namespace WelleRex
{
    /// <summary>
    /// 리더기/부가명령 응답 코드
    /// </summary>
    public static class ReaderDefine
    {
        /// <summary>
        /// 정상 응답코드
        /// </summary>
        public static string R_SUCCESS { get { return "0000"; } }
    }
}
