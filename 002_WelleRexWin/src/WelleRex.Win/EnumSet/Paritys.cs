namespace WelleRex
{
    /// <summary>
    /// Serial Parity Bit
    /// </summary>
    public enum Paritys
    {
        /// <summary>
        /// The order None to Space gives 0 to 4, matching System.IO.Ports.Parity.
        /// </summary>
        None,
        Odd,
        Even,
        Mark,
        Space
    }
}
