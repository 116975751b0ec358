/*
 * Holds the fields of a DCC response telegram. The three overrides tell the Telegram base class
 * that this is a response of sort _DCC_Res and list its 17 fields in index order. All fields are
 * fixed length and add up to 85 characters. The properties expose one backing field each, and the
 * field entries and properties are declared separately.
 */
using System.Collections.Generic;

namespace WelleRex
{
    /// <summary>
    /// 응답 데이터 : DCC
    /// </summary>
    public class Telegram_DCCRes : Telegram
    {
        #region Private Field
            /// <summary>
            /// Currency group: a 3-character number and a 3-character code, followed by a
            /// 12-character amount and its 1-character unit.
            /// </summary>
            string _currNo;
            string _currCode;
            double _currAmount;
            int _currDecUnit;

            /// <summary>
            /// Conversion rate (14 characters) with its own 1-character unit.
            /// </summary>
            double _cnvRate;
            int _cnvRateDecUnit;

            /// <summary>
            /// Inverse rate (14 characters) followed by two separate 1-character unit fields.
            /// </summary>
            double _invRate;
            int _invRateDecUnit;
            int _invRateDispUnit;

            /// <summary>
            /// Kept as a string, matching the 8-character Charactor entry in the field list rather
            /// than a numeric type.
            /// </summary>
            string _markupPercent;
            int _markupPercentDispUnit;

            /// <summary>
            /// Kept as a string (8 characters) with a 1-character unit field.
            /// </summary>
            string _cmsPercent;
            int _cmsPercentDecUnit;

            /// <summary>
            /// Second currency group: a 3-character number, a 12-character amount and a 1-character
            /// unit.
            /// </summary>
            string _cmsCurrNo;
            double _cmsCurrAmount;
            int _cmsCurrMinUnit;

            /// <summary>
            /// The field list gives this entry a default of "Y", but the backing field itself
            /// starts as null until it is set.
            /// </summary>
            string _cmsPrint;
        #endregion

        #region Public Override
            /// <summary>
            /// 전문 종류 정의
            /// </summary>
            protected override TelegramType DefineType()
            {
                // Marks this telegram as a response for the base class.
                return TelegramType.Response;
            }
            /// <summary>
            /// 전문 종류 정의
            /// </summary>
            protected override TelegramSort DefineFormat()
            {
                // Identifies the telegram as the DCC response sort.
                return TelegramSort._DCC_Res;
            }
            /// <summary>
            /// 전문 필드 정의
            /// </summary>
            protected override List<TelegramField> DefineFields()
            {
                // Index order fixes the layout. Lengths are 3, 3, 12, 1, 14, 1, 14, 1, 1, 8, 1, 8,
                // 1, 3, 12, 1 and 1, for 85 characters in total, and none is variable. String
                // entries default to "", numeric entries to 0, and CmsPrint to "Y".
                return new List<TelegramField>()
                {
                    new TelegramField(0, "CurrNo",				TelegramFieldType.Charactor,                    new TelegramFieldLength(3, false),      ""),
                    new TelegramField(1, "CurrCode",			TelegramFieldType.Charactor,                    new TelegramFieldLength(3, false),      ""),
                    new TelegramField(2, "CurrAmount",			TelegramFieldType.Number2,                      new TelegramFieldLength(12, false),     0),
                    new TelegramField(3, "CurrDecUnit",			TelegramFieldType.Number,                       new TelegramFieldLength(1, false),      0),
                    new TelegramField(4, "CnvRate",				TelegramFieldType.Number2,                      new TelegramFieldLength(14, false),     0),
                    new TelegramField(5, "cnvRateDecUnit",		TelegramFieldType.Number,                       new TelegramFieldLength(1, false),      0),
                    new TelegramField(6, "InvRate",				TelegramFieldType.Number2,                      new TelegramFieldLength(14, false),     0),
                    new TelegramField(7, "InvRateDecUnit",		TelegramFieldType.Number,                       new TelegramFieldLength(1, false),      0),

                    new TelegramField(8, "InvRateDispUnit",		TelegramFieldType.Number,                       new TelegramFieldLength(1, false),      0),

                    new TelegramField(9, "MarkupPercent",		TelegramFieldType.Charactor,                    new TelegramFieldLength(8, false),      ""),

                    new TelegramField(10,"MarkupPercentDispUnit",TelegramFieldType.Number,                      new TelegramFieldLength(1, false),      0),

                    new TelegramField(11,"CmsPercent",			TelegramFieldType.Charactor,                    new TelegramFieldLength(8, false),      ""),
                    new TelegramField(12,"CmsPercentDecUnit",	TelegramFieldType.Number,                       new TelegramFieldLength(1, false),      0),

                    new TelegramField(13,"CmsCurrNo",			TelegramFieldType.Charactor,                    new TelegramFieldLength(3, false),      ""),
                    new TelegramField(14,"CmsCurrAmount",		TelegramFieldType.Number2,                      new TelegramFieldLength(12, false),     0),
                    new TelegramField(15,"CmsCurrMinUnit",		TelegramFieldType.Number,                       new TelegramFieldLength(1, false),      0),

                    new TelegramField(16,"CmsPrint",			TelegramFieldType.Charactor,                    new TelegramFieldLength(1, false),      "Y"),
                };
            }
        #endregion

        #region Public Property
            /// <summary>
            /// The string and numeric properties below only read and write their backing fields,
            /// with no conversion or checks.
            /// </summary>
            public string CurrNo
            {
                get { return _currNo; }
                set { _currNo = value; }
            }
            public string CurrCode
            {
                get { return _currCode; }
                set { _currCode = value; }
            }
            /// <summary>
            /// Uninitialised double and int properties read 0 and string properties read null until
            /// something assigns them.
            /// </summary>
            public double CurrAmount
            {
                get { return _currAmount; }
                set { _currAmount = value; }
            }
            public int CurrDecUnit
            {
                get { return _currDecUnit; }
                set { _currDecUnit = value; }
            }
            public double CnvRate
            {
                get { return  _cnvRate; }
                set { _cnvRate = value; }
            }
            public int CnvRateDecUnit
            {
                get { return _cnvRateDecUnit; }
                set { _cnvRateDecUnit = value; }
            }
            public double InvRate
            {
                get { return _invRate; }
                set { _invRate = value; }
            }
            public int InvRateDecUnit
            {
                get { return _invRateDecUnit; }
                set { _invRateDecUnit = value; }
            }
            public int InvRateDispUnit
            {
                get { return _invRateDispUnit; }
                set { _invRateDispUnit = value; }
            }
            public string MarkupPercent
            {
                get { return _markupPercent; }
                set { _markupPercent = value; }
            }
            public int MarkupPercentDispUnit
            {
                get { return _markupPercentDispUnit; }
                set { _markupPercentDispUnit = value; }
            }
            public string CmsPercent
            {
                get { return _cmsPercent; }
                set { _cmsPercent = value; }
            }
            public int CmsPercentDecUnit
            {
                get { return _cmsPercentDecUnit; }
                set { _cmsPercentDecUnit = value; }
            }
            public string CmsCurrNo
            {
                get { return _cmsCurrNo; }
                set { _cmsCurrNo = value; }
            }
            /// <summary>
            /// CmdCurrAmount exposes _cmsCurrAmount, the value listed as CmsCurrAmount in the field
            /// definitions.
            /// </summary>
            public double CmdCurrAmount
            {
                get { return _cmsCurrAmount; }
                set { _cmsCurrAmount = value; }
            }
            /// <summary>
            /// CmdCurrMinUnit exposes _cmsCurrMinUnit, the value listed as CmsCurrMinUnit in the
            /// field definitions.
            /// </summary>
            public int CmdCurrMinUnit
            {
                get { return _cmsCurrMinUnit; }
                set { _cmsCurrMinUnit = value; }
            }
            /// <summary>
            /// Reads null rather than "Y" until a value is assigned.
            /// </summary>
            public string CmsPrint
            {
                get { return _cmsPrint; }
                set { _cmsPrint = value; }
            }
        #endregion
    }
}
