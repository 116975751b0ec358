/*
 * Defines a CQ response telegram with the same two-sided pattern. DefineFields describes character
 * fields with widths and defaults for the base Telegram, and the public string properties hold the
 * same values for JSON output. GetJson hides an empty MSG, serializes the object as indented JSON
 * and logs the text before returning it. Several property names differ from their CQ_ResField
 * members; for example, TOTALPAYAMOUNT pairs with AMT and CURRENCYTYPE with CURRENCYCODE.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Collections.Generic;

namespace WelleRex
{
    /// <summary>
    /// Every name string in DefineFields has a public property of the same name here, and REQ is
    /// the only property with no field entry.
    /// </summary>
    public class Telegram_Json_CQ_Res : Telegram
    {
		/// <summary>
		/// These back RES, MSG and ERRCODE respectively, under names unlike those properties.
		/// </summary>
		private string _selmelorRes;
		private string _selmelorRejMsg;
		private string _readerMsg;

		private string _tradeFlag; // 거래구분
		private string _telegramFlag; // 전문구분
		private string _status; // 단말기상태(0-정상, 1-군입대대, 2-해외, 9-미사용)
		private string _resCode; // 시스템코드(공용 전문 응답코드가 00/U0인 경우 00/S0, U0 이외의 응답코드는 전문통신시 오류발생한 경우임)
		private string _message1; // 응답메세지1
		private string _approvalNo; // 승인번호
		private string _tradeDate; // 거래일 (YYMMDD)
		private string _tradeTime; // 거래시간(HHMMSS)
		private string _goveCode; // 정부기관코드
		private string _currencyType; // 통화구분(원화 410)
		/// <summary>
		/// The four amounts are held as strings and declared 7 characters wide in DefineFields; no
		/// parsing or tax arithmetic happens in this class.
		/// </summary>
		private string _totalPayAmount; // 총결제금액
		private string _taxableAmount; // 과세금액
		private string _taxAmount; // 부가세액
		private string _taxFreeAmount; // 면세금액
		private string _printCount; // 프린트회차(1~99)

		protected override TelegramType DefineType()
		{
			return TelegramType.Response;
		}

		protected override TelegramSort DefineFormat()
		{
			return TelegramSort.CQ_Res;
		}

		protected override List<TelegramField> DefineFields()
		{
			// Defaults are RES "0000", ERRCODE "00" and TRADEFLAG "CQ", and the rest start empty.
			// MESSAGE1 is 100 wide and APPROVALNO 22, and MSG alone uses TelegramFieldLength(0,
			// true) instead of a fixed width.
			return new List<TelegramField>
			{
				new TelegramField((int)CQ_ResField.RES, "RES", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0000"),
				new TelegramField((int)CQ_ResField.MSG, "MSG", TelegramFieldType.Charactor, new TelegramFieldLength(0, true), ""),
				new TelegramField((int)CQ_ResField.ERRCODE, "ERRCODE", TelegramFieldType.Charactor, new TelegramFieldLength(2), "00"),
				new TelegramField((int)CQ_ResField.TRADEFLAG, "TRADEFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(2), "CQ"),
				new TelegramField((int)CQ_ResField.TELEGRAMFLAG, "TELEGRAMFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""),
				new TelegramField((int)CQ_ResField.STATUS, "STATUS", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
				new TelegramField((int)CQ_ResField.RESPCODE, "RESPCODE", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""),
				new TelegramField((int)CQ_ResField.MESSAGE1, "MESSAGE1", TelegramFieldType.Charactor, new TelegramFieldLength(100), ""),
				new TelegramField((int)CQ_ResField.APPROVALNO, "APPROVALNO", TelegramFieldType.Charactor, new TelegramFieldLength(22), ""),
				new TelegramField((int)CQ_ResField.TRADEDATE, "TRADEDATE", TelegramFieldType.Charactor, new TelegramFieldLength(6), ""),
				new TelegramField((int)CQ_ResField.TRADETIME, "TRADETIME", TelegramFieldType.Charactor, new TelegramFieldLength(8), ""),
				new TelegramField((int)CQ_ResField.GOVECODE, "GOVECODE", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
				new TelegramField((int)CQ_ResField.CURRENCYTYPE, "CURRENCYCODE", TelegramFieldType.Charactor, new TelegramFieldLength(3), ""),
				new TelegramField((int)CQ_ResField.TOTALPAYAMOUNT, "AMT", TelegramFieldType.Charactor, new TelegramFieldLength(7), ""),
				new TelegramField((int)CQ_ResField.TAXABLEAMOUNT, "TAXATION", TelegramFieldType.Charactor, new TelegramFieldLength(7), ""),
				new TelegramField((int)CQ_ResField.TAXAMOUNT, "VAT", TelegramFieldType.Charactor, new TelegramFieldLength(7), ""),
				new TelegramField((int)CQ_ResField.TAXFREEAMOUNT, "TAXFREEAMT", TelegramFieldType.Charactor, new TelegramFieldLength(7), ""),
				new TelegramField((int)CQ_ResField.PRINTCOUNT, "PRINTCNT", TelegramFieldType.Charactor, new TelegramFieldLength(2), "")
			};
		}

		/// <summary>
		/// This is a read-only constant that System.Text.Json still serializes, so every output has
		/// REQ set to "AP".
		/// </summary>
		public string REQ
		{
			get { return "AP"; }			
		}

		public string RES
		{
			get { return this._selmelorRes; }
			set { this._selmelorRes = value; }
		}

		/// <summary>
		/// The key is omitted only when MSG is null, not when it is empty.
		/// </summary>
		[System.Text.Json.Serialization.JsonIgnore(Condition =
System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
		public string MSG
		{
			get { return this._selmelorRejMsg; }
			set { this._selmelorRejMsg = value; }
		}

		public string ERRCODE
		{
			get { return this._readerMsg; }
			set { this._readerMsg = value; }
		}

		public string TRADEFLAG
		{
			get { return this._tradeFlag; }
			set { this._tradeFlag = value; }
		}

		public string TELEGRAMFLAG
		{
			get { return this._telegramFlag; }
			set { this._telegramFlag = value; }
		}

		public string STATUS
		{
			get { return this._status; }
			set { this._status = value; }
		}

		public string RESPCODE
		{
			get { return this._resCode; }
			set { this._resCode = value; }
		}

		public string MESSAGE1
		{
			get { return this._message1; }
			set { this._message1 = value; }
		}

		public string APPROVALNO
		{
			get { return this._approvalNo; }
			set { this._approvalNo = value; }
		}

		public string TRADEDATE
		{
			get { return this._tradeDate; }
			set { this._tradeDate = value; }
		}

		public string TRADETIME
		{
			get { return this._tradeTime; }
			set { this._tradeTime = value; }
		}

		public string GOVECODE
		{
			get { return this._goveCode; }
			set { this._goveCode = value; }
		}

		public string CURRENCYCODE
		{
			get { return this._currencyType; }
			set { this._currencyType = value; }
		}

		public string AMT
		{
			get { return this._totalPayAmount; }
			set { this._totalPayAmount = value; }
		}

		public string TAXATION
		{
			get { return this._taxableAmount; }
			set { this._taxableAmount = value; }
		}

		public string VAT
		{
			get { return this._taxAmount; }
			set { this._taxAmount = value; }
		}

		public string TAXFREEAMT
		{
			get { return this._taxFreeAmount; }
			set { this._taxFreeAmount = value; }
		}

		public string PRINTCNT
		{
			get { return this._printCount; }
			set { this._printCount = value; }
		}

		/// <summary>
		/// Works on the argument rather than this instance. MSG = "" is set to null on the caller's
		/// object, so the MSG key vanishes from the output, while a non-empty message is kept.
		/// </summary>
		public string GetJson(Telegram_Json_CQ_Res res_tg)
        {
			if (string.IsNullOrEmpty(res_tg.MSG))
			{
				res_tg.MSG = null;
			}
			// The relaxed encoder leaves Korean and other non-ASCII text unescaped, and a fresh
			// options object is created on each call.
			string outputString = JsonSerializer.Serialize(res_tg,
  new JsonSerializerOptions()
  {
	  WriteIndented = true,
	  Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
  });

			// The serialized text is logged under TRANSACTION before it is handed back.
			UtilApp.selmelorLog(LogTag.TRANSACTION, "Json 응답데이터 체크\n " + outputString);
            return outputString;
        }
    }
}
