/*
 * EncCat event kinds numbered implicitly, from ACK = 0 through Fail = 11.
 */
using WelleRex.Properties;
namespace WelleRex
{
    public enum EncCatEventType
    {
        ACK, Success, Error_Telegram, NAK, Error_Delete, Error_Block, FallBack, Error_OneProc,
        Sign_Start, Sign_End,
        QUIT,
        Fail,
    }
}
