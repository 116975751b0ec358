using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.Json;
using System.Text.Encodings.Web;

namespace WelleRex
{
    /// <summary>
    /// 송신 Telegram 클래스
    /// </summary>
    public class Telegram_Json_ST_Res : Telegram
    {
        String _selmelorRes;
        String _selmelorRejMsg;//결제에서는 VAN RESPMSG, 결제 이외에는 CAT RESPMSG
        String _readerMsg;//Reader Message(ERR)   VAN_ERR->ERRCD와 맵빙
        String _tradeFlag;
        String _norverixCode;

        #region MagTelegram implementation
        /// <summary>
        /// Telegram 종류
        /// </summary>
        /// <remarks>
        ///		Request,Advice,Response 중의 하나 
        ///</remarks>
        protected override TelegramType DefineType()
        {
            return TelegramType.Response;
        }
        /// <summary>
        /// Telegram 형식
        /// </summary>

        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.OW_Res;
        }
        /// <summary>
        /// Telegram 정의
        /// </summary>
        /// <remarks>MagTelegramFI 팩토리에서 설정된(Set)된 전문 형식에 따라 전문의 인스턴스가 생성되는데
        /// 실질적으로 Telegram클래스의 최상위 부모 클래스인 MagTelegram 에서 생성되는 멤버만 설정된다.</remarks>
        protected override List<TelegramField> DefineFields()
        {
            // The index order fixes the telegram layout: RES(4), ERRCODE(2), TRADEFLAG(2),
            // RESPCODE(4), then RESPMSG, which is given length 0 with the flag set.
            var IS = new List<TelegramField>() 
			{
				// RES
				new TelegramField(0, "RES", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0000"),
				// Reader Message
				new TelegramField(1, "ERRCODE", TelegramFieldType.Charactor, new TelegramFieldLength(2), "00"),
				//거래구분				              
				new TelegramField(2, "TRADEFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(2), "ST"),
				new TelegramField(3, "RESPCODE", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0000"),
				new TelegramField(4, "RESPMSG", TelegramFieldType.Charactor,new TelegramFieldLength(0,true),"")				
            };
			return IS;
		}
		#endregion
        public String GetJson(Telegram_Json_ST_Res res_tg)
		{
			// An empty RESPMSG is set to null so the WhenWritingNull rule drops the key from the
			// JSON. An empty string would still be written as "RESPMSG": "". This changes the
			// instance passed in, not a copy.
			if (String.IsNullOrEmpty(res_tg.RESPMSG))
			{
                res_tg.RESPMSG = null;
			}
            String jsonmsg_res = JsonSerializer.Serialize(res_tg, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
            UtilApp.selmelorLog(LogTag.TRANSACTION, "Json 응답데이터 체크\n " + jsonmsg_res);

            return jsonmsg_res;
		}
        //결제 응답 json
        // 요청 구분
        public String REQ
        {
            get { return "AP"; }
        }
        // 응답 구분
        public String RES
        {
            set { _selmelorRes = value; }
            get { return _selmelorRes; }
        }
        // reader 메시지
        public String ERRCODE
        {
            set { _readerMsg = value; }
            get { return _readerMsg; }
        }
        // CAT 거래 구분
        public String TRADEFLAG
        {
            set { _tradeFlag = value; }
            get { return _tradeFlag; }
        }
        // 결과코드
        public String RESPCODE
        {
            set { _norverixCode = value; }
            get { return _norverixCode; }
        }
        // 결과코드가 "0000" = WAS 거절사유 / "0000"이 아님 = VAN 거절사유
        [System.Text.Json.Serialization.JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
        public String RESPMSG
        {
            // RESPMSG is the only property left out of the JSON, and only when it is null.
            set { _selmelorRejMsg = value; }
            get { return _selmelorRejMsg; }
        }
    }
}
