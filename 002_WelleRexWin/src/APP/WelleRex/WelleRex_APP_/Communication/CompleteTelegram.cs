/*
 * Chooses the response telegram to hand back for a received one, based on the communication
 * settings in the TelegramChecker singleton. The constructor stores the telegram and snapshots the
 * comm type. GetTelegram reads the data type and branch live at call time, so those two can change
 * between construction and the call but the comm type cannot. Socket replies are returned as they
 * are or converted to JSON. HTTP replies are converted by the JSON method of whichever known
 * response type they are.
 */
namespace WelleRex
{
    internal class CompleteTelegram
    {
        /// <summary>
        /// Received response telegram; it is assigned only in the constructor and afterwards is
        /// only read or converted.
        /// </summary>
        private Telegram _orgTelegram = null;
        private TelegramCommType _commType = TelegramCommType.None;

        public CompleteTelegram(Telegram telegram)
        {
            _orgTelegram = telegram;
            // The comm type is read once, here, so later changes on TelegramChecker do not affect
            // this instance.
            _commType = TelegramChecker.Instance.CommType;
        }
        public Telegram GetTelegram()
        {
            // Fallback result: a new, empty Telegram_Json_Res is returned when no branch below
            // matches. That covers comm type None, a socket setup that is neither ByteArray nor
            // JsonP with branch NI, and an HTTP telegram of an unlisted type.
            Telegram tgTemp = new Telegram_Json_Res();
            if (_commType == TelegramCommType.Socket)
            {
                if (TelegramChecker.Instance.DataType == TelegramDataType.ByteArray)
                {
                    // Byte-array socket replies go back as the same object, and a null original
                    // comes back as null.
                    tgTemp = _orgTelegram;
                }
                else if (TelegramChecker.Instance.DataType == TelegramDataType.JsonP && TelegramChecker.Instance.Branch == TelegramBranch.NI)
                {
                    // In this case the original must be a Telegram_NI_Res, or the cast throws
                    // InvalidCastException.
                    tgTemp = ((Telegram_NI_Res)_orgTelegram).ConvertResTelegramNIToJson((Telegram_NI_Res)_orgTelegram);
                }
            }
            else if (_commType == TelegramCommType.Http)
            {
                // The type tests run in order and the first match wins; a null original fails
                // every test, so the empty fallback is returned.
                if (_orgTelegram is Telegram_NI_Res)
                {
                    tgTemp = ((Telegram_NI_Res)_orgTelegram).ConvertResTelegramNIToJson((Telegram_NI_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_QB_Res)
                {
                    tgTemp = ((Telegram_QB_Res)_orgTelegram).ConvertResTelegramQB_ToJson((Telegram_QB_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_CT_Res)
                {
                    tgTemp = ((Telegram_CT_Res)_orgTelegram).ConvertResTelegramCTToJson((Telegram_CT_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_CI_Res)
                {
                    tgTemp = ((Telegram_CI_Res)_orgTelegram).ConvertResTelegramCIToJson((Telegram_CI_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_CP_Res)
                {
                    tgTemp = ((Telegram_CP_Res)_orgTelegram).ConvertResTelegramCPToJson((Telegram_CP_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_AP_Res)
                {
                    tgTemp = ((Telegram_AP_Res)_orgTelegram).ConvertResTelegramAPToJson((Telegram_AP_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_CQ_Res)
                {
                    tgTemp = ((Telegram_CQ_Res)_orgTelegram).ConvertResTelegramCQToJson((Telegram_CQ_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_S2_Res)
                {
                    tgTemp = ((Telegram_S2_Res)_orgTelegram).ConvertResTelegramS2ToJson((Telegram_S2_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_S3_Res)
                {
                    tgTemp = ((Telegram_S3_Res)_orgTelegram).ConvertResTelegramS3ToJson((Telegram_S3_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_S4_Res)
                {
                    tgTemp = ((Telegram_S4_Res)_orgTelegram).ConvertResTelegramS4ToJson((Telegram_S4_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_S7_Res)
                {
                    tgTemp = ((Telegram_S7_Res)_orgTelegram).ConvertResTelegramS7ToJson((Telegram_S7_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_S8_Res)
                {
                    tgTemp = ((Telegram_S8_Res)_orgTelegram).ConvertResTelegramS8ToJson((Telegram_S8_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_LT_Res)
                {
                    tgTemp = ((Telegram_LT_Res)_orgTelegram).ConvertResTelegramLTToJson((Telegram_LT_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_ST_Res)
                {
                    tgTemp = ((Telegram_ST_Res)_orgTelegram).ConvertResTelegramSTToJson((Telegram_ST_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_BQ_Res)
                {
                    tgTemp = ((Telegram_BQ_Res)_orgTelegram).ConvertResTelegramBQToJson((Telegram_BQ_Res)_orgTelegram);
                }
                else if (_orgTelegram is Telegram_BN_Res)
                {
                    tgTemp = ((Telegram_BN_Res)_orgTelegram).ConvertResTelegramBNToJson((Telegram_BN_Res)_orgTelegram);
                }
            }
            return tgTemp;
        }
    }
}
