namespace WelleRex
{
    /// <summary>
    /// Serial option 
    /// </summary>
    [System.Flags]
    public enum SerialOptFlag
    {
        None = 0,
        /// <summary>
        /// This equals None (0), so only ReadInterval_Off sets a bit.
        /// </summary>
        ReadInterval_On = 0,
        ReadInterval_Off = 1
    }
}
