/*
 * Approval kinds numbered from Approve = 22, so Cancel is 23 and ReCheck 28.
 */
namespace WelleRex
{
    public enum ApproveSort
    {
        Approve = 22,
        Cancel,
        KRW,
        DCC,
        NOCard,
        QR,
        ReCheck
    }
}
