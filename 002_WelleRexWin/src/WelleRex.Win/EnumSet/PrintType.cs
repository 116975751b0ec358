namespace WelleRex
{
    /// <summary>
    /// Cat Print Type
    /// </summary>
    public enum PrintType
    {
        /// <summary>
        /// Not Print
        /// </summary>
        NoPrint = 32,
        /// <summary>
        /// Consumer Print
        /// </summary>
        Consumer = 33,
        /// <summary>
        /// Merchant Print
        /// </summary>
        Merchant = 34,
        /// <summary>
        /// Customer and Merchant Print
        /// </summary>
        ConsumerMerchant = 35
    }
}
