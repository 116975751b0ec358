/*
 * Defines a response telegram in two forms that share one set of names. DefineFields gives the
 * base Telegram a list of named character fields, each with a width and a default. The public
 * string properties carry the same data so the object can be written as JSON. The field name
 * strings match the property names rather than the CP_ResField members; for example,
 * CP_ResField.APPRDATETIME pairs with the TRADETIME property. Callers fill the properties and then
 * call GetJson, which drops an empty MSG, writes indented JSON, logs it and returns it.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Collections.Generic;

namespace WelleRex
{
    /// <summary>
    /// Every name string in DefineFields has a public property of the same name here, and REQ is
    /// the only property without a matching field entry.
    /// </summary>
    public class Telegram_Json_CP_Res : Telegram
    {
		/// <summary>
		/// These back RES, MSG and ERRCODE, in that order; their names differ from the properties
		/// that expose them, so trace values through the property names.
		/// </summary>
		private string _selmelorRes;
		private string _selmelorRejMsg;
		private string _readerMsg;

		/// <summary>
		/// Several of these backing fields are named unlike their properties: _merchant backs
		/// COMPANYINFO, _memberNo backs MERCHANTNUMBER, _resPoint backs RESERVEDPOINT and
		/// _norverixReserved backs KSNETRESERVED.
		/// </summary>
		private string _transType;
		private string _terminalNo;
		private string _merchant;
		private string _status;
		private string _apprDateTime;
		private string _cardType;
		private string _message1;
		private string _message2;
		private string _apprNo;
		private string _memberNo;
		private string _issuerCode;
		private string _cardName;
		private string _acquirerCode;
		private string _acquirerName;
		private string _workingKeyIndex;
		private string _workingKey;
		private string _notice1;
		private string _notice2;
        private string _reserved;
		private string _norverixReserved;
        private string _uniqueNo;
		private string _tradeType;
		private string _telegramNo;
		private string _point1;
		private string _point2;
		private string _point3;
		private string _resPoint;

		protected override TelegramType DefineType()
		{
			return TelegramType.Response;
		}

		protected override TelegramSort DefineFormat()
		{
			return TelegramSort.Wechat_Res;
		}

		protected override List<TelegramField> DefineFields()
		{
			// Defaults are RES "0000", ERRCODE "00" and TRADETYPE "N". TELEGRAMNO and the point
			// fields start at 0, and the rest start empty. MSG is the only entry built with
			// TelegramFieldLength(0, true) rather than a single fixed width.
			return new List<TelegramField>
			{
				new TelegramField((int)CP_ResField.RES, "RES", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0000"),
				new TelegramField((int)CP_ResField.MSG, "MSG", TelegramFieldType.Charactor, new TelegramFieldLength(0, true), ""),
				new TelegramField((int)CP_ResField.ERRCODE, "ERRCODE", TelegramFieldType.Charactor, new TelegramFieldLength(2), "00"),
				new TelegramField((int)CP_ResField.TRADEFLAG, "TRADEFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
				new TelegramField((int)CP_ResField.TERMID, "TERMID", TelegramFieldType.Charactor, new TelegramFieldLength(10), ""),
				new TelegramField((int)CP_ResField.COMPANYINFO, "COMPANYINFO", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""),
				new TelegramField((int)CP_ResField.TELEGRAMNO, "TELEGRAMNO", TelegramFieldType.Charactor, new TelegramFieldLength(12), 0),
				new TelegramField((int)CP_ResField.STATUS, "STATUS", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
				new TelegramField((int)CP_ResField.APPRDATETIME, "TRADETIME", TelegramFieldType.Charactor, new TelegramFieldLength(12), ""),
				new TelegramField((int)CP_ResField.CARDTYPE, "CARDTYPE", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),								
				new TelegramField((int)CP_ResField.MESSAGE1, "MESSAGE1", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""),
				new TelegramField((int)CP_ResField.MESSAGE2, "MESSAGE2", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""),
				
				new TelegramField((int)CP_ResField.APPRNO, "APPROVALNO", TelegramFieldType.Charactor, new TelegramFieldLength(12), ""),
				new TelegramField((int)CP_ResField.MEMBERNO, "MERCHANTNUMBER", TelegramFieldType.Charactor, new TelegramFieldLength(15), ""),				
				new TelegramField((int)CP_ResField.ISSUERCODE, "ISSUERCODE", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
				new TelegramField((int)CP_ResField.ISSUERNAME, "CARDNAME", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""),
				new TelegramField((int)CP_ResField.ACQUIRERCODE, "PURCHASECODE", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
				new TelegramField((int)CP_ResField.ACQUIRERNAME, "PURCHASENAME", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""),
                new TelegramField((int)CP_ResField.WORKINGKEYINDEX, "WORKINGKEYINDEX", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
				new TelegramField((int)CP_ResField.WORKINGKEY, "WORKINGKEY", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""),
                new TelegramField((int)CP_ResField.RESERVEDPOINT, "RESERVEDPOINT", TelegramFieldType.Charactor, new TelegramFieldLength(9), 0),
				new TelegramField((int)CP_ResField.POINT1, "POINT1", TelegramFieldType.Charactor, new TelegramFieldLength(9), 0),
				new TelegramField((int)CP_ResField.POINT2, "POINT2", TelegramFieldType.Charactor, new TelegramFieldLength(9), 0),
				new TelegramField((int)CP_ResField.POINT3, "POINT3", TelegramFieldType.Charactor, new TelegramFieldLength(9), 0),		
				new TelegramField((int)CP_ResField.NOTICE1, "NOTICE1", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""),
				new TelegramField((int)CP_ResField.NOTICE2, "NOTICE2", TelegramFieldType.Charactor, new TelegramFieldLength(40), ""),
				new TelegramField((int)CP_ResField.TRADETYPE, "TRADETYPE", TelegramFieldType.Charactor, new TelegramFieldLength(1), "N"),
                new TelegramField((int)CP_ResField.RESERVED, "RESERVED", TelegramFieldType.Charactor, new TelegramFieldLength(5), ""),
                new TelegramField((int)CP_ResField.KSNETRESERVED, "KSNETRESERVED", TelegramFieldType.Charactor, new TelegramFieldLength(40), "")
            };
		}

		/// <summary>
		/// This is a constant with no setter or backing field. System.Text.Json still writes
		/// read-only public properties, so each JSON output carries REQ with the value "AP".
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
		/// WhenWritingNull leaves the MSG key out only when the value is null; an empty string
		/// would still be written, which is why GetJson turns empty into null first.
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
			get { return this._transType; }
			set { this._transType = value; }
		}

		public string TERMID
		{
			get { return this._terminalNo; }
			set { this._terminalNo = value; }
		}

		public string COMPANYINFO
		{
			get { return this._merchant; }
			set { this._merchant = value; }
		}

		public string TELEGRAMNO
		{
			get { return this._telegramNo; }
			set { this._telegramNo = value; }
		}

		public string STATUS
		{
			get { return this._status; }
			set { this._status = value; }
		}

		public string TRADETIME
		{
			get { return this._apprDateTime; }
			set { this._apprDateTime = value; }
		}

		public string CARDTYPE
		{
			get { return this._cardType; }
			set { this._cardType = value; }
		}

		public string MESSAGE1
		{
			get { return this._message1; }
			set { this._message1 = value; }
		}

		public string MESSAGE2
		{
			get { return this._message2; }
			set { this._message2 = value; }
		}

		public string APPROVALNO
		{
			get { return this._apprNo; }
			set { this._apprNo = value; }
		}

		public string MERCHANTNUMBER
		{
			get { return this._memberNo; }
			set { this._memberNo = value; }
		}

		public string ISSUERCODE
		{
			get { return this._issuerCode; }
			set { this._issuerCode = value; }
		}

		public string CARDNAME
		{
			get { return this._cardName; }
			set { this._cardName = value; }
		}

		public string PURCHASECODE
		{
			get { return this._acquirerCode; }
			set { this._acquirerCode = value; }
		}

		public string PURCHASENAME
		{
			get { return this._acquirerName; }
			set { this._acquirerName = value; }
		}

		public string WORKINGKEYINDEX
		{
			get { return this._workingKeyIndex; }
			set { this._workingKeyIndex = value; }
		}

		public string WORKINGKEY
		{
			get { return this._workingKey; }
			set { this._workingKey = value; }
		}						

		public string RESERVEDPOINT
		{
			get { return this._resPoint; }
			set { this._resPoint = value; }
		}

		public string POINT1
		{
			get { return this._point1; }
			set { this._point1 = value; }
		}

		public string POINT2
		{
			get { return this._point2; }
			set { this._point2 = value; }
		}

		public string POINT3
		{
			get { return this._point3; }
			set { this._point3 = value; }
		}	

		public string NOTICE1
		{
			get { return this._notice1; }
			set { this._notice1 = value; }
		}

		public string NOTICE2
		{
			get { return this._notice2; }
			set { this._notice2 = value; }
		}

		public string TRADETYPE
		{
			get { return this._tradeType; }
			set { this._tradeType = value; }
		}

        public string RESERVED
        {
            get { return this._reserved; }
            set { this._reserved = value; }
        }

        public string KSNETRESERVED
		{
			get { return this._norverixReserved; }
			set { this._norverixReserved = value; }
		}

		/// <summary>
		/// Serializes the instance passed in, not necessarily this one, and changes that argument's
		/// MSG as a side effect.
		/// </summary>
		public string GetJson(Telegram_Json_CP_Res res_tg)
        {
			// For example, MSG = "" becomes null, so the output has no MSG key, while MSG = "OK"
			// is kept. The caller's object keeps MSG as null after the call.
			if (string.IsNullOrEmpty(res_tg.MSG))
			{
				res_tg.MSG = null;
			}

			string outputString = JsonSerializer.Serialize(res_tg,
  new JsonSerializerOptions()
  {
	  WriteIndented = true,
	  Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
  });

			// The whole JSON text goes to the TRANSACTION log before it is returned, so each call
			// leaves a copy of the response there.
			UtilApp.selmelorLog(LogTag.TRANSACTION, "Json 응답데이터 체크\n " + outputString);
            return outputString;
        }
    }
}
