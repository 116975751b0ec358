namespace WelleRex
{
    /// <summary>
    /// Magnetic Card Read type
    /// </summary>
    public enum EncMSRCardType
    {
        /// <summary>
        /// Explicit values run 0 to 11, and MS at 0 is the default.
        /// </summary>
        MS = 0,
        IC = 1,
        FB = 2,
        MT = 3,
        RF = 4,
        BARCODE = 5,
        QR = 6,
        PO = 7,
        CC = 8, // CashIC Credit
        CS = 9, // CashIC Save
        CD = 10, // CashIC Debit
        KI = 11, // KeyIn Debit
    }
}
