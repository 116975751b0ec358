namespace WelleRex
{
    /// <summary>
    /// Stop Bit
    /// </summary>
    public enum StopBit
    {
        /// <summary>
        /// Values 0 to 3 match System.IO.Ports.StopBits.
        /// </summary>
        None = 0,
        One = 1,
        Two = 2,
        OnePointFive = 3
    }
}
