/*
 * Turns a DCC (dynamic currency conversion) response into a one-row DataTable. It holds raw fields
 * as received, display strings scaled by each field's decimal-unit count, the original amount and
 * a card type. The second constructor rebuilds the same row from the pipe-separated text that the
 * first path writes to the log, filling only the display columns and CardType.
 */
using System;
using System.Data;

namespace WelleRex
{
    public class DCCInfo : DataTable
    {
        /// <summary>
        /// InitColumns must run before either conversion, since both write by column name.
        /// </summary>
        public DCCInfo(double amount, Telegram_DCCRes r)
        {
            InitColumns();
            ConvertToDatatable(amount, r);
        }
        public DCCInfo(string fommated)
        {
            InitColumns();
            ConvertToDatatable(fommated);
        }

        /// <summary>
        /// Raw columns, then the _Formatted display columns, then OrgAmount, dcctext and CardType;
        /// neither conversion writes dcctext.
        /// </summary>
        private void InitColumns()
        {               
            this.Columns.Add( "CurrNo",               typeof(string) );
            this.Columns.Add( "CurrCode",             typeof(string) );
            this.Columns.Add( "CurrAmount",           typeof(double) );
            this.Columns.Add( "CurrDecUnit",          typeof(short) );
            this.Columns.Add( "CnvRate",              typeof(double) );
            this.Columns.Add( "CnvRateDecUnit",       typeof(short) );
            this.Columns.Add( "InvRate",              typeof(double) );
            this.Columns.Add( "InvRateDecUnit",       typeof(short) );
            this.Columns.Add( "InvRateDispUnit",      typeof(short) );
            this.Columns.Add( "MarkupPercent",        typeof(string) );
            this.Columns.Add( "MarkupPercentDispUnit",typeof(short) );
            this.Columns.Add( "CmsPercent",           typeof(string) );
            this.Columns.Add( "CmsPercentDecUnit",    typeof(short) );
            this.Columns.Add( "CmsCurrNo",            typeof(string) );
            this.Columns.Add( "CmsCurrAmount",        typeof(double) );
            this.Columns.Add( "CmsCurrMinUnit",       typeof(short) );
            this.Columns.Add( "CmsPrint",             typeof(string) );

            this.Columns.Add( "CurrAmount_Formatted",       typeof(string) );
            this.Columns.Add( "CnvRate_Formatted",          typeof(string) );
            this.Columns.Add( "InvRate_Formatted",          typeof(string) );
            this.Columns.Add( "InvRateDisp_Formatted",      typeof(string) );
            this.Columns.Add( "MarkupPercent_Formatted",    typeof(string) );
            this.Columns.Add( "CmsPercent_Formatted",       typeof(string) );
            this.Columns.Add( "CmsCurrAmount_Formatted",    typeof(string) );

            this.Columns.Add( "OrgAmount",    typeof(double) );
            this.Columns.Add( "dcctext",    typeof(string) );

            this.Columns.Add("CardType", typeof(string));
        }
        private void ConvertToDatatable( double amount, Telegram_DCCRes r )
        {
            // Clearing first keeps the table at exactly one row even if conversion runs again.
            this.Rows.Clear();

            DataRow drow = this.NewRow();

            drow[ "OrgAmount" ]       = amount;
            
            // Raw values are copied before the scaling below, so these columns keep the unscaled
            // numbers from the response.
            drow[ "CurrNo" ]          = r.CurrNo;
            drow[ "CurrCode" ]        = r.CurrCode;
            drow[ "CurrAmount" ]      = r.CurrAmount;
            drow[ "CurrDecUnit" ]     = r.CurrDecUnit;
            drow[ "CnvRate" ]         = r.CnvRate;
            // The lower-case name still reaches CnvRateDecUnit, because the DataRow indexer falls
            // back to a case-insensitive column match.
            drow[ "cnvRateDecUnit" ]  = r.CnvRateDecUnit;
            drow[ "InvRate" ]         = r.InvRate;
            drow[ "InvRateDecUnit" ]  = r.InvRateDecUnit;
            drow[ "InvRateDispUnit" ] = r.InvRateDispUnit;
            drow[ "MarkupPercent" ] = r.MarkupPercent;
            drow[ "MarkupPercentDispUnit" ] = r.MarkupPercentDispUnit;
            drow[ "CmsPercent" ] = r.CmsPercent;
            drow[ "CmsPercentDecUnit" ] = r.CmsPercentDecUnit;
            drow[ "CmsCurrNo" ] = r.CmsCurrNo;
            drow[ "CmsCurrAmount" ] = r.CmdCurrAmount;
            drow[ "CmsCurrMinUnit" ] = r.CmdCurrMinUnit;
            drow[ "CmsPrint" ] = r.CmsPrint;

            // 통화금액
            string format = "#,##0";
            // Scales by the decimal-unit count and adds as many format decimals; CurrAmount 12345
            // with CurrDecUnit 2 becomes 123.45 and shows as "123.45". The scaled value is written
            // back into r itself.
            if( r.CurrDecUnit > 0 )
            {
                r.CurrAmount = r.CurrAmount / Math.Pow( 10, r.CurrDecUnit );
                format += "." + new string( '0', r.CurrDecUnit );
            }
            drow[ "CurrAmount_Formatted" ] = string.Format( "{0:" + format + "}", r.CurrAmount );

            // 기준통화대비 외국통화 환율
            format = "#,##0";
            if( r.CnvRateDecUnit > 0 )
            {
                r.CnvRate = r.CnvRate / Math.Pow( 10, r.CnvRateDecUnit );
                format += "." + new string( '0', r.CnvRateDecUnit );
            }
            drow[ "CnvRate_Formatted" ] = string.Format( "{0:" + format + "}", r.CnvRate );

            // 딜러 환전율
            format = "#,##0";
            if( r.InvRateDecUnit > 0 )
            {
                r.InvRate = r.InvRate / Math.Pow( 10, r.InvRateDecUnit );
                format += "." + new string( '0', r.InvRateDecUnit );
            }
            drow[ "InvRate_Formatted" ] = string.Format( "{0:" + format + "}", r.InvRate );
            // Displays ten to the power of the unit, so InvRateDispUnit 3 gives "1000".
            drow[ "InvRateDisp_Formatted" ] = ( Math.Pow( 10, r.InvRateDispUnit ) ).ToString();

            // 환전마진
            drow[ "MarkupPercent_Formatted" ] = r.MarkupPercent;

            // 수수료 요율
            format = "##0";
            if( r.CmsPercentDecUnit > 0 )
            {
                r.CmsPercent = ( Util.ToDouble( r.CmsPercent ) / Math.Pow( 10, r.CmsPercentDecUnit ) ).ToString();
                format += "." + new string( '0', r.CmsPercentDecUnit );
            }
            drow[ "CmsPercent_Formatted" ] = string.Format( "{0:" + format + "}", r.CmsPercent );

            // 수수료 통화단위
            format = "#,##0";
            if( r.CmdCurrMinUnit > 0 )
            {
                // The commission amount is scaled by CmdCurrMinUnit; 500 with unit 1 becomes 50.0.
                r.CmdCurrAmount = r.CmdCurrAmount / Math.Pow( 10, r.CmdCurrMinUnit );
                format += "." + new string( '0', r.CmdCurrMinUnit );
            }
            drow[ "CmsCurrAmount_Formatted" ] = string.Format( "{0:" + format + "}", r.CmdCurrAmount );

            // Nine fields, each followed by '|', in the order that the string-based conversion
            // reads back at indexes 0 to 8.
            UtilApp.selmelorLog(LogTag.TRANSACTION,
                Util.ToString(drow["CurrNo"]) + "|" + 
                Util.ToString(drow["CurrCode"]) + "|" + 
                Util.ToString(drow["CurrAmount_Formatted"]) + "|" + 
                Util.ToString(drow["CnvRate_Formatted"]) + "|" + 
                Util.ToString(drow["InvRate_Formatted"]) + "|" + 
                Util.ToString(drow["InvRateDisp_Formatted"]) + "|" + 
                Util.ToString(drow["MarkupPercent_Formatted"]) + "|" + 
                Util.ToString(drow["CmsPercent_Formatted"]) + "|" + 
                Util.ToString(drow["CmsCurrAmount_Formatted"]) + "|"
                );

            this.Rows.Add(drow);
        }

        /// <summary>
        /// Empty text yields one row with every column null; other text needs at least ten
        /// '|'-separated parts, or an index beyond the end throws.
        /// </summary>
        private void ConvertToDatatable( string formatted )
        {
            this.Rows.Clear();

            DataRow drow = this.NewRow();

            if (formatted != "")
            {
                string[] arfomatted = formatted.Split('|');

                // Only the display columns and CardType are restored; raw numeric columns and
                // OrgAmount stay empty.
                drow["CurrNo"] = arfomatted[0];
                drow["CurrCode"] = arfomatted[1];
                drow["CurrAmount_Formatted"] = arfomatted[2];
                drow["CnvRate_Formatted"] = arfomatted[3];
                drow["InvRate_Formatted"] = arfomatted[4];
                drow["InvRateDisp_Formatted"] = arfomatted[5];
                drow["MarkupPercent_Formatted"] = arfomatted[6];
                drow["CmsPercent_Formatted"] = arfomatted[7];
                drow["CmsCurrAmount_Formatted"] = arfomatted[8];

                drow["CardType"] = arfomatted[9];
            }

            this.Rows.Add(drow);
        }
    }
}
