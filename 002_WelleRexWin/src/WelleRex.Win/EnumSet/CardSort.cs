/*
 * Card brands and check requests numbered from Credit = 9, so UNION is 10 and CatDealCount 21.
 */
namespace WelleRex
{
    public enum CardSort
    {
        Credit = 9,
        UNION,
        SSG,
        KAKAO,
        LPAY,
        TOSS,
        PAYBOOKNAVER,
        LINE,
        ALI,
        WECHAT,
        TransactionCheck,
        TIDCheck,
        CatDealCount
    }
}
