/*
 * Sub-message codes reusing error numbers: ENC_ERROR matches ReaderErrCode 20, and every other
 * member matches the KscatErrCode value of the same name.
 */
namespace WelleRex
{
    public enum PaymentSubMsgCode
    {
        ENC_ERROR = 20,
        ERR_COM_OTHER = 1099,
        ERR_READER_PORT = 2001,
        ERR_READER_INIT = 2002,
        ERR_READER_VERSION = 2013,
        ERR_SPAD_PORT = 2101,
        ERR_SPAD_INIT = 2102,
        ERR_CAT_PORT = 2201,
        ERR_CAT_INIT = 2202,
        ERR_RF_REQUEST = 2303,
        ERR_QR_PORT = 2401,
        ERR_DLL_DECRYPT = 3106,
    }
}
