namespace WelleRex
{
    /// <summary>
    /// Baud Rate 
    /// </summary>
    public enum BaudRate
    {
        /// <summary>
        /// 4800 Baud per sec
        /// </summary>
        _4800 = 4800,
        /// <summary>
        /// 9600 Baud per sec
        /// </summary>
        _9600 = 9600,
        /// <summary>
        ///  19200 Baud per sec
        /// </summary>
        _19200 = 19200,
        /// <summary>
        /// 38400 Baud per sec
        /// </summary>
        _38400 = 38400,
        /// <summary>
        /// 115200 Baud per sec
        /// </summary>
        _115200 = 115200
    }
}
