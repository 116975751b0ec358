namespace WelleRex
{
    /// <summary>
    /// Data Bit
    /// </summary>
    public enum DataBit
    {
        /// <summary>
        /// 7 data bit
        /// </summary>
        _7 = 7,
        /// <summary>
        /// 8 data bit
        /// </summary>
        _8 = 8,
        /// <summary>
        /// 9 data bit
        /// </summary>
        _9 = 9,
    }
}
