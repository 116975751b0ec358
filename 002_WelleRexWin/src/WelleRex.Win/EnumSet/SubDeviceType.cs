namespace WelleRex
{
    /// <summary>
    /// 단말기 통신용 하위 디바이스 종류
    /// </summary>
    public enum SubDeviceType
    {
        /// <summary>
        /// NONE is 0, the default for an unset field.
        /// </summary>
        NONE,
        READER,
        MULTIPAD,
        SIGNPAD,
        CAT,
        RF,     // in2
    }
}
