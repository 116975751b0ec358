/*
 * Describes a framed S4 response whose DefineFields lays out STX, a numeric Length, CommandID,
 * ErrorCode, StateCode, ETX and CR for the base Telegram. ConvertResTelegramS4ToJson then copies
 * two of those values from a filled instance into a Telegram_Json_S4_Res.
 */
using System.Collections.Generic;

namespace WelleRex
{
    public class Telegram_S4_Res : Telegram
	{
		private string _commandID;
		private string _errorCode;
		private string _stateCode;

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
			// The Protocol entries carry Telegram.STX, ETX and CR as framing bytes. Length is the
			// only Number field and defaults to 11, and CommandID defaults to "S4".
			return new List<TelegramField>()
			{
				new TelegramField((int)OW_ResField.STX, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.STX),
				new TelegramField((int)OW_ResField.Length, "Length", TelegramFieldType.Number, new TelegramFieldLength(4), 11),
				new TelegramField((int)OW_ResField.CommandID, "CommandID", TelegramFieldType.Charactor, new TelegramFieldLength(2), "S4"),
				new TelegramField((int)OW_ResField.ErrorCode, "ErrorCode", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0000"),
				new TelegramField((int)OW_ResField.StateCode, "StateCode", TelegramFieldType.Charactor, new TelegramFieldLength(3), ""),
				new TelegramField((int)OW_ResField.ETX, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.ETX),
				new TelegramField((int)OW_ResField.CR, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), Telegram.CR)
			};
		}

		/// <summary>
		/// This is an auto-property with no backing field, unlike the others, and the converter
		/// does not read it.
		/// </summary>
		public int Length { get; set; }
		public string CommandID
		{
			get { return this._commandID; }
			set { this._commandID = value; }
		}
		public string ErrorCode
		{
			get { return this._errorCode; }
			set { this._errorCode = value; }
		}
		public string StateCode
		{
			get { return this._stateCode; }
			set { this._stateCode = value; }
		}

		/// <summary>
		/// Reads the argument rather than this instance and copies only CommandID into TRADEFLAG
		/// and StateCode into STATUS. ErrorCode and Length are not carried over.
		/// </summary>
		public Telegram_Json_S4_Res ConvertResTelegramS4ToJson(Telegram_S4_Res orgTelegram)
		{

			Telegram_Json_S4_Res response = new Telegram_Json_S4_Res();
			response.TRADEFLAG = orgTelegram.CommandID;
			response.STATUS = orgTelegram.StateCode;

			return response;
		}
	}
}
