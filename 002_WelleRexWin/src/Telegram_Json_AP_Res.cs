/*
 * Holds the fields of an approval response, declares their fixed-width telegram layout to the
 * Telegram base class, and turns the object into indented JSON. System.Text.Json names each key
 * after its public property, and each property reads or writes one private backing field. Setting
 * TRADEFLAG, TRADETYPE or RESERVED re-runs SetFieldEnable. That method switches the extra
 * transaction-data fields on or off through the base class. GetJson is meant to run after the
 * properties are filled: it turns an empty MSG into null so the key is left out, then serializes
 * the object and logs the result.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Encodings.Web;
using System.Text.Json.Serialization;

namespace WelleRex
{
	// Definition
	public class Telegram_Json_AP_Res : Telegram
	{
		#region Field

		/// <summary>
		/// Backing fields for the properties below. A property's name often differs from its
		/// field's name (ERRCODE is stored in _readerMsg, COMPANYINFO in _merchant), so find the
		/// field through the property rather than by name.
		/// </summary>
		private string _selmelorRes;
		private string _selmelorRejMsg;
		private string _readerMsg;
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
		private string _memberID;
		private string _memberField;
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
		private string _transType2;
		private string _transType3;
		private string _transType4;
		private string _filler;
		private string _dccData;
		private string _resCode;
		private string _resCode2;
		private string _paymentType;
		private string _bankCode;
		private string _bankName;
		private string _bankInfo;
		private string _memberCharge;
		private string _orgApprNo;
		private string _orgErrorMsg;
		private string _helpDesk;
		/// <summary>
		/// The only int field here. TELEGRAMNO exposes it as an int and its layout entry has the
		/// Number type, so it is written to JSON as a number rather than a string.
		/// </summary>
		private int _telegramNo;
		private string _point1;
		private string _point2;
		private string _point3;
		private string _point4;
		private string _balance;
		private byte[] _transFormData;

		#endregion

		#region Define

		/// <summary>
		/// Tells the base class that this telegram is a response.
		/// </summary>
		protected override TelegramType DefineType()
		{
			return TelegramType.Response;
		}

		/// <summary>
		/// Identifies this layout to the base class as AP_Res.
		/// </summary>
		protected override TelegramSort DefineFormat()
		{
			return TelegramSort.AP_Res;
		}

		/// <summary>
		/// Builds the layout as an ordered list, with indices from 0 to 41. Each entry gives a key
		/// name matching a property below, a field type, a width and a default value. RES defaults
		/// to "0000" and ERRCODE to "00". TELEGRAMNO and POINT1 to POINT4 default to the integer 0,
		/// and every other entry defaults to empty text. A new list is built on each call, so
		/// changing one returned list does not affect later calls.
		/// </summary>
		protected override List<TelegramField> DefineFields()
		{
			List<TelegramField> fields = new List<TelegramField>();

			fields.Add(new TelegramField(0, "RES", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0000"));
			// MSG is the only entry declared with width 0 and the true flag. All the other entries
			// have fixed widths, which add up to 708.
			fields.Add(new TelegramField(1, "MSG", TelegramFieldType.Charactor, new TelegramFieldLength(0, true), ""));
			fields.Add(new TelegramField(2, "ERRCODE", TelegramFieldType.Charactor, new TelegramFieldLength(2), "00"));
			fields.Add(new TelegramField(3, "TRADEFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
			fields.Add(new TelegramField(4, "CLASSFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
			fields.Add(new TelegramField(5, "TELEGRAMFLAG", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""));
			fields.Add(new TelegramField(6, "TRADETYPE", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""));
			fields.Add(new TelegramField(7, "TERMID", TelegramFieldType.Charactor, new TelegramFieldLength(10), ""));
			fields.Add(new TelegramField(8, "COMPANYINFO", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""));
			fields.Add(new TelegramField(9, "TELEGRAMNO", TelegramFieldType.Number, new TelegramFieldLength(12), 0));
			fields.Add(new TelegramField(10, "STATUS", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""));
			fields.Add(new TelegramField(11, "RESPCODE", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""));
			fields.Add(new TelegramField(12, "CORPRESPCODE", TelegramFieldType.Charactor, new TelegramFieldLength(4), ""));
			fields.Add(new TelegramField(13, "TRADETIME", TelegramFieldType.Charactor, new TelegramFieldLength(12), ""));
			fields.Add(new TelegramField(14, "DEALTYPE", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
			fields.Add(new TelegramField(15, "ORIAPPROVALNO", TelegramFieldType.Charactor, new TelegramFieldLength(30), ""));
			fields.Add(new TelegramField(16, "APPROVALNO", TelegramFieldType.Charactor, new TelegramFieldLength(30), ""));
			fields.Add(new TelegramField(17, "TRADEUNIQUENO", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""));
			fields.Add(new TelegramField(18, "MESSAGE1", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""));
			fields.Add(new TelegramField(19, "MESSAGE2", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""));
			fields.Add(new TelegramField(20, "INSTITUTIONERRMSG", TelegramFieldType.Charactor, new TelegramFieldLength(100), ""));
			fields.Add(new TelegramField(21, "MERCHANTNUMBER", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""));
			fields.Add(new TelegramField(22, "ISSUERCODE", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
			fields.Add(new TelegramField(23, "CARDNAME", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""));
			fields.Add(new TelegramField(24, "PURCHASECODE", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
			fields.Add(new TelegramField(25, "PURCHASENAME", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""));
			fields.Add(new TelegramField(26, "FIRMBANKINGCODE", TelegramFieldType.Charactor, new TelegramFieldLength(3), ""));
			fields.Add(new TelegramField(27, "FIRMBANKINGCODENAME", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""));
			fields.Add(new TelegramField(28, "FIRMBANKINGINFO", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""));
			fields.Add(new TelegramField(29, "MERCHANTFEE", TelegramFieldType.Charactor, new TelegramFieldLength(12), ""));
			fields.Add(new TelegramField(30, "POINT1", TelegramFieldType.Charactor, new TelegramFieldLength(12), 0));
			fields.Add(new TelegramField(31, "POINT2", TelegramFieldType.Charactor, new TelegramFieldLength(12), 0));
			fields.Add(new TelegramField(32, "POINT3", TelegramFieldType.Charactor, new TelegramFieldLength(12), 0));
			fields.Add(new TelegramField(33, "POINT4", TelegramFieldType.Charactor, new TelegramFieldLength(12), 0));
			fields.Add(new TelegramField(34, "HELPDESK", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""));
			fields.Add(new TelegramField(35, "NOTICE1", TelegramFieldType.Charactor, new TelegramFieldLength(40), ""));
			fields.Add(new TelegramField(36, "NOTICE2", TelegramFieldType.Charactor, new TelegramFieldLength(40), ""));
			fields.Add(new TelegramField(37, "MERCHANTID", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
			fields.Add(new TelegramField(38, "MERCHANTFIELD", TelegramFieldType.Charactor, new TelegramFieldLength(30), ""));
			fields.Add(new TelegramField(39, "RESERVED", TelegramFieldType.Charactor, new TelegramFieldLength(5), ""));
			fields.Add(new TelegramField(40, "KSNETRESERVED", TelegramFieldType.Charactor, new TelegramFieldLength(40), ""));
			fields.Add(new TelegramField(41, "FILLER", TelegramFieldType.Charactor, new TelegramFieldLength(100), ""));

			return fields;
		}

		#endregion

		#region Json Property (static)

		/// <summary>
		/// This property is read-only, so JSON can't set it, but System.Text.Json still writes it:
		/// every response carries "REQ": "AP".
		/// </summary>
		public string REQ
		{
			get { return "AP"; }
		}

		public string RES
		{
			get { return _selmelorRes; }
			set { _selmelorRes = value; }
		}

		/// <summary>
		/// With this attribute a null MSG produces no key at all. GetJson relies on this by turning
		/// an empty MSG into null.
		/// </summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string MSG
		{
			get { return _selmelorRejMsg; }
			set { _selmelorRejMsg = value; }
		}

		public string ERRCODE
		{
			get { return _readerMsg; }
			set { _readerMsg = value; }
		}

		/// <summary>
		/// Besides storing the value, this setter re-runs SetFieldEnable, as TRADETYPE and RESERVED
		/// also do. The enabled fields therefore follow the values all three hold after the last of
		/// these setters ran.
		/// </summary>
		public string TRADEFLAG
		{
			get { return _transType; }
			set
			{
				_transType = value;
				SetFieldEnable();
			}
		}

		public string CLASSFLAG
		{
			get { return _transType2; }
			set { _transType2 = value; }
		}

		public string TELEGRAMFLAG
		{
			get { return _transType3; }
			set { _transType3 = value; }
		}

		public string TRADETYPE
		{
			get { return _transType4; }
			set
			{
				_transType4 = value;
				SetFieldEnable();
			}
		}

		public string TERMID
		{
			get { return _terminalNo; }
			set { _terminalNo = value; }
		}

		public string COMPANYINFO
		{
			get { return _merchant; }
			set { _merchant = value; }
		}

		/// <summary>
		/// This is an int, so it can't be null: when no number was set, 0 is written.
		/// </summary>
		public int TELEGRAMNO
		{
			get { return _telegramNo; }
			set { _telegramNo = value; }
		}

		public string STATUS
		{
			get { return _status; }
			set { _status = value; }
		}

		public string RESPCODE
		{
			get { return _resCode; }
			set { _resCode = value; }
		}

		public string CORPRESPCODE
		{
			get { return _resCode2; }
			set { _resCode2 = value; }
		}

		public string TRADETIME
		{
			get { return _apprDateTime; }
			set { _apprDateTime = value; }
		}

		public string DEALTYPE
		{
			get { return _paymentType; }
			set { _paymentType = value; }
		}

		public string ORIAPPROVALNO
		{
			get
			{
				return _orgApprNo;
			}
			set
			{
				_orgApprNo = value;
			}
		}

		public string APPROVALNO
		{
			get { return _apprNo; }
			set { _apprNo = value; }
		}

		public string TRADEUNIQUENO
		{
			get { return _uniqueNo; }
			set { _uniqueNo = value; }
		}

		public string MESSAGE1
		{
			get { return _message1; }
			set { _message1 = value; }
		}

		public string MESSAGE2
		{
			get { return _message2; }
			set { _message2 = value; }
		}

		public string INSTITUTIONERRMSG
		{
			get { return _orgErrorMsg; }
			set { _orgErrorMsg = value; }
		}

		public string MERCHANTNUMBER
		{
			get { return _memberNo; }
			set { _memberNo = value; }
		}

		public string ISSUERCODE
		{
			get { return _issuerCode; }
			set { _issuerCode = value; }
		}

		public string CARDNAME
		{
			get { return _cardName; }
			set { _cardName = value; }
		}

		public string PURCHASECODE
		{
			get { return _acquirerCode; }
			set { _acquirerCode = value; }
		}

		public string PURCHASENAME
		{
			get { return _acquirerName; }
			set { _acquirerName = value; }
		}

		public string FIRMBANKINGCODE
		{
			get { return _bankCode; }
			set { _bankCode = value; }
		}

		public string FIRMBANKINGCODENAME
		{
			get { return _bankName; }
			set { _bankName = value; }
		}

		public string FIRMBANKINGINFO
		{
			get { return _bankInfo; }
			set { _bankInfo = value; }
		}

		public string MERCHANTFEE
		{
			get { return _memberCharge; }
			set { _memberCharge = value; }
		}

		public string POINT1
		{
			get { return _point1; }
			set { _point1 = value; }
		}

		public string POINT2
		{
			get { return _point2; }
			set { _point2 = value; }
		}

		public string POINT3
		{
			get { return _point3; }
			set { _point3 = value; }
		}

		public string POINT4
		{
			get { return _point4; }
			set { _point4 = value; }
		}

		public string HELPDESK
		{
			get { return _helpDesk; }
			set { _helpDesk = value; }
		}

		public string NOTICE1
		{
			get { return _notice1; }
			set { _notice1 = value; }
		}

		public string NOTICE2
		{
			get { return _notice2; }
			set { _notice2 = value; }
		}

		public string MERCHANTID
		{
			get { return _memberID; }
			set { _memberID = value; }
		}

		public string MERCHANTFIELD
		{
			get { return _memberField; }
			set { _memberField = value; }
		}

		public string RESERVED
		{
			get { return _reserved; }
			set
			{
				_reserved = value;
				SetFieldEnable();
			}
		}

		public string KSNETRESERVED
		{
			get { return _norverixReserved; }
			set { _norverixReserved = value; }
		}

		public string FILLER
		{
			get { return _filler; }
			set { _filler = value; }
		}

		/// <summary>
		/// Decides which transaction-data fields are enabled, checking three values in order.
		/// TRADEFLAG "IC" or "IP", or RESERVED "LPAY", turns both fields on. Otherwise TRADETYPE
		/// "T" turns the length field off and the data field on at width 32. In every other case
		/// both are turned off. A field that is still null compares unequal to every value, so
		/// before any setter has run the last branch applies.
		/// </summary>
		private void SetFieldEnable()
		{
			string[] transForm = new string[] { "TransFormDataLen", "TransFormData" }; //Transaction 추가 업무 Data길이, Data
			// IC, IP, LPAY(예약 추가)
			if (_transType == "IC" || _transType == "IP" || _reserved == "LPAY")
			{
				// This test comes before the TRADETYPE check. For example, TRADEFLAG "IC" with
				// TRADETYPE "T" lands here: both fields are enabled and the data width is left as
				// it was.
				ChangeEnable(transForm, true);
			}
			else if (_transType4 == "T")
			{//답례품 - 회전초밥의 경우 답례품 발송을 위하여 사용
				// Only this branch calls ChangeLength; the other two change enablement alone.
				ChangeEnable(new string[] { "TransFormDataLen" }, false);
				ChangeEnable(new string[] { "TransFormData" }, true);
				ChangeLength("TransFormData", new TelegramFieldLength(32));
			}
			else
			{
				ChangeEnable(transForm, false);
			}
		}

		#endregion

		/// <summary>
		/// Serializes the object passed in, not this instance, and modifies it first: an empty or
		/// null MSG is set to null, so with the WhenWritingNull attribute no MSG key is written.
		/// For example, MSG "" gives JSON without a MSG key, while MSG "OK" gives "MSG": "OK".
		/// </summary>
		public string GetJson(Telegram_Json_AP_Res res_tg)
		{
			if (string.IsNullOrEmpty(res_tg.MSG))
			{
				res_tg.MSG = null;
			}

			var options = new JsonSerializerOptions
			{
				WriteIndented = true,
				Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
			};

			string json = JsonSerializer.Serialize(res_tg, options);
			// The full JSON, with every field value, is written to the transaction log before it
			// is returned.
			UtilApp.selmelorLog(LogTag.TRANSACTION, "Json 응답데이터 체크\n " + json);

			return json;
		}
	}

}
