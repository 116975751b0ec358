/*
 * Holds a decoded S8 reply whose payload is a file path with a 4-digit length prefix, and maps it
 * into Telegram_Json_S8_Res. DefineFields builds the layout from AppDefine.ApplicationPath as it
 * stands when it runs. The ErrorCode setter enables the path fields on success, and
 * ConvertResTelegramS8ToJson recomputes the length from the stored FilePath.
 */
using System.Collections.Generic;

namespace WelleRex
{
    public class Telegram_S8_Res : Telegram
    {
        int length;
        string _commandID;
        string _errorCode;
        string _filePath;

        protected override TelegramType DefineType()
        {
            return TelegramType.Response;
        }

        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.OW_Res;
        }
        protected override List<TelegramField> DefineFields()
        {
            List<TelegramField> result = new List<TelegramField>();

            result.Add(new TelegramField(0, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.STX));
            result.Add(new TelegramField(1, "Length", TelegramFieldType.Number, new TelegramFieldLength(4), 18));
            result.Add(new TelegramField(2, "CommandID", TelegramFieldType.Charactor, new TelegramFieldLength(2), "S8"));
            result.Add(new TelegramField(3, "ErrorCode", TelegramFieldType.Charactor, new TelegramFieldLength(4), ReaderDefine.R_SUCCESS));
            // When a path is present, FilePathLen takes KsEnc's byte count of it as its default
            // and names "FilePath" as its partner field. FilePath's width is the path's character
            // count, and it is flagged with true.
            if (!string.IsNullOrEmpty(AppDefine.ApplicationPath))
            {
                int readLen = KsEnc.GetByteCount(AppDefine.ApplicationPath);
                result.Add(new TelegramField(4, "FilePathLen", TelegramFieldType.Length, new TelegramFieldLength(4), readLen, "FilePath"));
                result.Add(new TelegramField(5, "FilePath", TelegramFieldType.Charactor, new TelegramFieldLength(AppDefine.ApplicationPath.Length, true), AppDefine.ApplicationPath));
                result.Add(new TelegramField(6, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.ETX));
                result.Add(new TelegramField(7, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.CR));


                return result;
            }

            // When there is no path, both path fields shrink to nothing: FilePathLen defaults to 0
            // and FilePath is empty with zero width, so ETX and CR follow directly.
            result.Add(new TelegramField(4, "FilePathLen", TelegramFieldType.Length, new TelegramFieldLength(4), 0, "FilePath"));
            result.Add(new TelegramField(5, "FilePath", TelegramFieldType.Charactor, new TelegramFieldLength(0), ""));
            result.Add(new TelegramField(6, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.ETX));
            result.Add(new TelegramField(7, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.CR));

            return result;

            
        }

        public int Length { get => length; set => length = value; }
        public string CommandID
        {
            get => _commandID;
            set
            {
                _commandID = value;
            }
        }

        public string ErrorCode
        {
            get => _errorCode;
            set
            {
                _errorCode = value;

                // Each assignment re-runs the enable check, so the path fields are switched on by
                // whichever code is assigned last.
                SetFieldEnable();
            }
        }

        public string FilePath
        {
            get => _filePath;
            set
            {
                _filePath = value;
            }
        }

        /// <summary>
        /// Enables the two path fields only when ErrorCode equals ReaderDefine.R_SUCCESS. Any other
        /// code leaves their enabled state as it was, because nothing here disables them.
        /// </summary>
        private void SetFieldEnable()
        {
            string[] names = new string[] { "FilePathLen", "FilePath" };

            if (ErrorCode == ReaderDefine.R_SUCCESS)
            {
                ChangeEnable(names, true);
            }
        }

        /// <summary>
        /// Reads orgTelegram. FILDPATHLEN is KsEnc's byte count of FilePath, padded to 4 digits
        /// with leading zeros, so 23 bytes gives "0023"; a count above 9999 is not cut and yields 5
        /// digits. RESPCODE is set here only when ErrorCode is "9999".
        /// </summary>
        public Telegram_Json_S8_Res ConvertResTelegramS8ToJson(Telegram_S8_Res orgTelegram)
        {
            Telegram_Json_S8_Res resTelegramJson = new Telegram_Json_S8_Res();

            resTelegramJson.TRADEFLAG = orgTelegram.CommandID;
            int readLen = KsEnc.GetByteCount(orgTelegram.FilePath);
            resTelegramJson.FILDPATHLEN = readLen.ToString().PadLeft(4, '0');
            resTelegramJson.FILDPATH = orgTelegram.FilePath;

            if (orgTelegram.ErrorCode == "9999")
            {
                resTelegramJson.RESPCODE = "9999";
            }

            return resTelegramJson;
        }
    }
}
