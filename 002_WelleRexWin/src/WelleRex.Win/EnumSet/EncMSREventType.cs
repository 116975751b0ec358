namespace WelleRex
{
    /// <summary>
    /// Enc MSR Event Type
    /// </summary>
    public enum EncMSREventType
    {
        /// <summary>
        /// Magnetic Card Encryption Data methods execute normally.
        /// </summary>
        Success,
        /// <summary>
        /// IC Card is fallback of Magnetic Card
        /// </summary>
        FallBack,
        /// <summary>
        /// Magnetic Card Encryption Data methods execute error
        /// </summary>
        Error,
        /// <summary>
        /// IC Card is Inserted
        /// </summary>
        Insert,
        /// <summary>
        /// IC Card is Deleted
        /// </summary>
        Delete
    }
}
