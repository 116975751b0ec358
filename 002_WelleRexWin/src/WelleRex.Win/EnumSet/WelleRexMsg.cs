/*
 * Message codes reported while a payment runs, from card waiting at 1325 through approval outcomes
 * at 1390..1392 and APPROVAL_DONE at 1399. DIALOG_INIT follows at 1400, then the sub, cancel and
 * check completion codes at 1401..1403. Values are explicit, so member order does not affect
 * numbers. Every member PaymentMsgCode shares with this enum carries the same number there.
 */
namespace WelleRex
{
    public enum WelleRexMsg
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
        UNION_KEY_SHARING = 1371,

        BARCODE_WAIT = 1372,
        TRANSPARENT = 1373,

        CI_WAIT = 1374,
        CI_PIN_REQUEST_ING = 1375,

        DCC_SELECT = 1376,
        QR_QUERY = 1377,
        QR_WAIT = 1378,
        APPROVAL_CANCEL_ING = 1379,

        READER_REPAIR = 1380,

        APPROVAL_SUCCESS = 1390,
        APPROVAL_FAIL = 1391,
        APPROVAL_REFUSE = 1392,

        APPROVAL_DONE = 1399,

        DIALOG_INIT = 1400,

        APPROVAL_SUB_DONE = 1401,
        APPROVAL_CANCEL_DONE = 1402,
        APPROVAL_CHECK_DONE = 1403,
    }
}
