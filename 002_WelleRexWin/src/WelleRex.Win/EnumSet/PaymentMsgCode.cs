/*
 * Payment progress codes that form a subset of WelleRexMsg with identical numbers, so a value
 * converts between the two enums by number. Gaps such as 1337..1344 are where WelleRexMsg has
 * codes this enum lacks.
 */
namespace WelleRex
{
    public enum PaymentMsgCode
    {
        CARD_WAIT = 1325,
        IC_FIRST_REQUEST = 1326,
        Fallback_Occurred = 1327,
        NOT_IC_TRADE = 1328,
        IC_READING_ING = 1329,
        UNION_PIN_REQUST_ING = 1330,
        CHECK_SEARCH_ING = 1331,
        APPROVAL_IC_ING = 1332,
        APPROVAL_MS_ING = 1333,
        POINT_PW_REQUEST_ING = 1334,
        CARD_DEL_REQUEST_ING = 1335,
        CARD_DEL_COMPLETE = 1336,

        CashReceipt_Dialog_Opened = 1345,

        SignDialog_Opened = 1365,
        SignDialog_Closed = 1366,

        TERMINAL_ING = 1370,

        BARCODE_WAIT = 1372,

        CI_WAIT = 1374,
        CI_PIN_REQUEST_ING = 1375,

        DCC_SELECT = 1376,
    }
}
