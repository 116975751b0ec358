namespace WelleRex
{
    /// <summary>
    /// CAT 단말기 명령 구분 (전문 거래구분 2자리, nameof 로 비교)
    /// </summary>
    public enum CatCardType
    {
        /// <summary>
        /// Names are compared by nameof with the two-character command text in telegrams.
        /// </summary>
        F1,
        Z1,
        Z2
    }
}
