/*
 * Payment method kinds numbered implicitly, from Credit = 0 through ETC = 8.
 */
namespace WelleRex
{
    public enum PaySort
    {
        Credit,
        CashReceipt,
        CashIC,
        DCC,
        Digital,
        ZEROPAY,
        ALIWECHAT,
        BQ,
        ETC,
    }
}
