/*
 * Represents the S4 reply sent as JSON, whose payload is a 3-character STATUS. GetJson serializes
 * the instance passed in with indentation, drops RESPMSG when it is empty, and writes the text to
 * the transaction log before returning it.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace WelleRex
{
    public class Telegram_Json_S4_Res : Telegram
    {
        string _selmelorRes;
        string _selmelorRejMsg;
        string _readerMsg;
        string _selmelorCode;
        string _tradeFlag;
        string _status;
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
            // RES and RESPCODE default to ReaderDefine.R_SUCCESS, ERRCODE to "00", and STATUS to
            // empty with a width of 3. RESPMSG gets a zero base width and the true flag.
            return new List<TelegramField>()
            {
                new TelegramField(0, "RES", TelegramFieldType.Charactor, new TelegramFieldLength(4), ReaderDefine.R_SUCCESS),
                new TelegramField(1, "ERRCODE", TelegramFieldType.Charactor, new TelegramFieldLength(2), "00"),
                new TelegramField(2, "TRADEFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(2), "S3"),
                new TelegramField(3, "STATUS", TelegramFieldType.Charactor, new TelegramFieldLength(3), ""),
                new TelegramField(4, "RESPCODE", TelegramFieldType.Charactor, new TelegramFieldLength(4), ReaderDefine.R_SUCCESS),

                new TelegramField(5, "RESPMSG", TelegramFieldType.Charactor, new TelegramFieldLength(0, true), "")
            };
        }
        /// <summary>
        /// Changes res_tg in place. RESPMSG is set to null when it is empty, so the WhenWritingNull
        /// attribute skips it. A reply with no message therefore has no RESPMSG key, while a reply
        /// that carries one shows it unescaped through the relaxed encoder.
        /// </summary>
        public string GetJson(Telegram_Json_S4_Res res_tg)
        {
            if (string.IsNullOrEmpty(res_tg.RESPMSG)) // 성공
            {
                res_tg.RESPMSG = null;
            }

            var encodingOption = new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            string jsonString = JsonSerializer.Serialize(res_tg, encodingOption);
            UtilApp.selmelorLog(LogTag.TRANSACTION, "Json 응답데이터 체크\n " + jsonString);

            return jsonString;
        }

        /// <summary>
        /// Get-only but still serialized, so PEER_AP appears under REQ.
        /// </summary>
        public string REQ { get { return ProtocolDefine.PEER_AP; } }

        public string RES
        {
            get => _selmelorRes;
            set => _selmelorRes = value;
        }
        /// <summary>
        /// ERRCODE is backed by _readerMsg, and RESPCODE by _selmelorCode.
        /// </summary>
        public string ERRCODE { get => _readerMsg; set => _readerMsg = value; }
        public string TRADEFLAG { get => _tradeFlag; set => _tradeFlag = value; }
        public string STATUS { get => _status; set => _status = value; }
        public string RESPCODE
        {
            get => _selmelorCode;
            set => _selmelorCode = value;
        }
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string RESPMSG { get => _selmelorRejMsg; set => _selmelorRejMsg = value; }
    }
}
