/*
 * Describes the BQ reply that goes out as JSON. DefineFields gives the fixed-width layout, and the
 * values sit in uppercase properties whose names become the JSON keys. GetJson normalises RESPMSG,
 * serializes the object passed to it and logs the text before returning it.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace WelleRex
{
    public class Telegram_Json_BQ_Res : Telegram
    {
        string _selmelorRes;
        string _selmelorRejMsg;
        string _readerMsg;
        string _respCode;
        string _tradeFlag;
        string _flag;
        string _codeDataLen;
        string _codeData;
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
            // RES, ERRCODE and RESPCODE default to success values and TRADEFLAG to "BQ". CODEDATA
            // has the widest slot at 650, and RESPMSG has a zero base width; both are built with
            // the true flag.
            return new List<TelegramField>()
            {
                new TelegramField(0, "RES", TelegramFieldType.Charactor, new TelegramFieldLength(4), ReaderDefine.R_SUCCESS),
                new TelegramField(1, "ERRCODE", TelegramFieldType.Charactor, new TelegramFieldLength(2), "00"),
                new TelegramField(2, "TRADEFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(2), "BQ"),
                new TelegramField(3, "FLAG", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                new TelegramField(4, "CODEDATALEN", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""),
                new TelegramField(5, "CODEDATA", TelegramFieldType.Charactor, new TelegramFieldLength(650, true), ""),
                new TelegramField(6, "RESPCODE", TelegramFieldType.Charactor, new TelegramFieldLength(4), ReaderDefine.R_SUCCESS),
                new TelegramField(7, "RESPMSG", TelegramFieldType.Charactor, new TelegramFieldLength(0, true), "")
                
            };
        }
        /// <summary>
        /// Acts on res_tg, not on this instance, and changes it. An empty or null RESPMSG is set to
        /// null so the WhenWritingNull attribute drops the key, while a non-empty message is
        /// written. The relaxed encoder leaves non-ASCII text such as Korean unescaped, and
        /// WriteIndented spreads the output over several lines.
        /// </summary>
        public string GetJson(Telegram_Json_BQ_Res res_tg)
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
        /// Read-only, yet System.Text.Json still writes get-only properties, so each BQ reply
        /// carries ProtocolDefine.PEER_AP under the REQ key.
        /// </summary>
        public string REQ { get { return ProtocolDefine.PEER_AP; } }

        public string RES { get => _selmelorRes; set => _selmelorRes = value; }
        /// <summary>
        /// ERRCODE is stored in _readerMsg and RES in _selmelorRes; the backing names do not match
        /// the keys.
        /// </summary>
        public string ERRCODE { get => _readerMsg; set => _readerMsg = value; }
        public string TRADEFLAG { get => _tradeFlag; set => _tradeFlag = value; }
        public string FLAG { get => _flag; set => _flag = value; }
        public string CODEDATALEN { get => _codeDataLen; set => _codeDataLen = value; }
        public string CODEDATA { get => _codeData; set => _codeData = value; }
        public string RESPCODE { get => _respCode; set => _respCode = value; }
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string RESPMSG { get => _selmelorRejMsg; set => _selmelorRejMsg = value; }
    }
}
