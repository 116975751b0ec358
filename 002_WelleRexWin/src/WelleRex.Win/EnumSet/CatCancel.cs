/*
 * Cancellation kinds numbered from PayCancel = 29, so Error is 30 and Etc 31.
 */
namespace WelleRex
{
    public enum CatCancel
    {
        PayCancel = 29,
        Error,
        Etc
    }
}
