/*
 * Groups static helpers that read the global settings in AppDefine (SaleInfo, CreditVANInfo, log
 * paths) and SelmelorConfig.Instance; the class keeps no state of its own. Fee and VAT amounts are
 * derived from the configured rates and then truncated or rounded. Serial and signpad settings
 * come from INI files or a comma-separated setting string. selmelorLog is the single logging sink,
 * with GetLogMsg choosing a formatter by LogTag, and the file-cleanup, delete and process-kill
 * helpers report through it, so they log only when LogServer equals AppDefine.USE. ParseIni and
 * WriteIni share one section-to-key-to-value dictionary shape, so a parsed file can be edited and
 * written back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Reflection;

namespace WelleRex
{
    /// <summary>
    /// KSnCAT에서 주로 사용하는 Utility 함수들
    /// </summary>
    public static class UtilApp
    {
        #region 수수료/부가세 환경설정으로 책정
        /// <summary>
        /// 수수료 책정 후 결과 리턴
        /// 수수료 책정후 1원미만 절사
        /// 수수료 책정후 자리수처리
        /// </summary>
        /// <param name="amount">대상금액</param>
        /// <returns>계산된 수수료</returns>
        public static double CalcFee(double amount)
        {
            // Uses vatLike false, so amount is the base that the fee rate is multiplied by.
            return CalcFee(amount, false);
        }

        /// <summary>
        /// 수수료 책정 후 결과 리턴
        /// 수수료 책정후 1원미만 절사
        /// 수수료 책정후 자리수처리
        /// </summary>
        /// <param name="amount">대상금액</param>
        /// <param name="vatLike">부가세 포함된 계산여부</param>
        /// <returns>계산된 수수료</returns>
        public static double CalcFee(double amount, bool vatLike)
        {
            double _feeVal = 0.0;

            // With vatLike, amount already contains the fee, so the base is taken out and only the
            // fee part is kept. For example, amount 1100 and Fee 0.1 give 1100 / 1.1 = 1000,
            // leaving 100.
            if (vatLike)
            {
                double vat = Util.ToDouble(amount / (1.0 + AppDefine.SaleInfo.Fee));
                amount -= vat;
            }
            else
            {
                // Without vatLike, the fee is the rate times the base. For example, 1000 * 0.1 =
                // 100.
                amount = System.Convert.ToDouble(amount * AppDefine.SaleInfo.Fee);
            }

            // FeeType 1 passes the fee to Util.Cut with FeePlaceCount. Any other value, including
            // 0, rounds to FeePlaceCount decimal digits.
            switch (AppDefine.SaleInfo.FeeType)
            {
                case 1:    //절사
                    _feeVal = Util.Cut(amount, AppDefine.SaleInfo.FeePlaceCount);
                    break;
                case 0:    //절상
                default:
                    // Math.Round(double, int) rounds a midpoint to the even neighbour, so with 0
                    // digits 100.5 becomes 100 and 101.5 becomes 102.
                    _feeVal = System.Math.Round(amount, AppDefine.SaleInfo.FeePlaceCount);
                    break;
            }

            return _feeVal;

        }
        #endregion


        #region 부가세 환경설정으로 책정

        /// <summary>
        /// 부가세 책정후 결과 리턴
        /// 부가세 책정후 1원미만 절사
        /// 부가세 책정후 자리수처리
        /// </summary>
        /// <param name="amount">대상금액</param>
        /// <returns>계산된 부가세</returns>
        public static double CalcTax(double amount, string vatType)
        {
            // Passes changeEnv true to the overload below.
            return CalcTax(amount, vatType, true);
        }

        public static double CalcTax(double amount, string vatType, bool changeEnv)
        {
            double _p1 = 0, p1 = 0;
            // The pure and exTax outputs are discarded, so callers of these shorter overloads get
            // only the VAT amount.
            return CalcTax(amount, vatType, out _p1, out p1);
        }
        public static double CalcTax(double amount, string vatType, out double pure, out double exTax)
        {
            double _vatVal = 0.0;
            // vatType codes: "1" means VAT is added on top of amount, "0" means amount already
            // includes VAT, and "2" or any other value yields no VAT, with pure equal to amount.
            switch (vatType)
            {
                case "1":     //부가세 별도      
                    pure = amount;
                    // VAT on top of the price: amount * rate / 100. For example, 10000 with
                    // VanVatRate "10" gives 1000. int.Parse throws FormatException if VanVatRate
                    // is not an integer string.
                    _vatVal = Convert.ToDouble((amount * int.Parse(SelmelorConfig.Instance.VanVatRate)) / (double)100);
                    switch (AppDefine.SaleInfo.VatType)
                    {
                        case 1:     //절사
                            _vatVal = Util.Cut(_vatVal, AppDefine.SaleInfo.VATPlaceCount);
                            break;
                        case 0:     //절상
                        default:
                            // Here VATPlaceCount is a power-of-ten unit, not a count of decimal
                            // digits as in CalcFee. The value is divided by 10^n, rounded and
                            // scaled back. For example, VAT 1234 with n = 1 becomes 123.4, then
                            // 123, then 1230.
                            _vatVal = Math.Round(_vatVal / Math.Pow(10d, (double)(decimal)AppDefine.SaleInfo.VATPlaceCount));
                            _vatVal = _vatVal * Math.Pow(10d, (double)(decimal)AppDefine.SaleInfo.VATPlaceCount);
                            break;
                    }
                    // For a price that excludes VAT, exTax reports the VAT that must be charged on
                    // top.
                    exTax = _vatVal;
                    break;
                case "0":     //부가세 포함
                    // Base price extracted from a VAT-inclusive total. For example, 11000 at rate
                    // 10 gives 10000, so VAT is 1000.
                    pure = Util.ToDouble(amount / (1.0 + int.Parse(SelmelorConfig.Instance.VanVatRate) / 100d));
                    _vatVal = amount - pure;
                    switch (AppDefine.SaleInfo.VatType)
                    {
                        case 1:     //절사
                            _vatVal = Util.Cut(_vatVal, AppDefine.SaleInfo.VATPlaceCount);
                            break;
                        case 0:     //절상
                        default:
                            _vatVal = Math.Round(_vatVal / Math.Pow(10d, (double)(decimal)AppDefine.SaleInfo.VATPlaceCount));
                            _vatVal = _vatVal * Math.Pow(10d, (double)(decimal)AppDefine.SaleInfo.VATPlaceCount);
                            break;
                    }
                    // pure is recomputed from the rounded VAT so that pure + VAT always equals
                    // amount exactly. For example, 10000 at rate 10 gives VAT 909.09…, which
                    // rounds to 909 with n = 0, so pure becomes 9091.
                    pure = amount - _vatVal;
                    exTax = 0;
                    break;
                case "2":      //부가세 면세
                    pure = amount;
                    _vatVal = 0;
                    exTax = 0;
                    break;
                // Codes without a case, such as "3", are handled the same way as tax-free.
                default:
                    pure = amount;
                    _vatVal = 0;
                    exTax = 0;
                    break;
            }
            return _vatVal;
        }
        #endregion

        #region VAT Type releted utility
        public static string GetVatType(string vatType)
        {
            string _type = "";
            // The store-wide VatConfig overrides the item code: Exclude gives "1", Free gives "2",
            // and any other setting except Menu gives "3".
            switch (AppDefine.SaleInfo.VatConfig)
            {
                case VatConfigEnum.Exclude:
                    _type = "1";
                    break;
                case VatConfigEnum.Free:
                    _type = "2";
                    break;
                case VatConfigEnum.Menu:
                    // Under Menu config, the item's own code is kept, except that "0" is mapped to
                    // "3".
                    _type = (vatType == "0") ? "3" : vatType;
                    break;
                default:
                    _type = "3";
                    break;
            }
            return _type;
        }

        public static VatConfigEnum GetVatEnum(string vatType)
        {
            VatConfigEnum _type = VatConfigEnum.Include;
            // An item code of "0" is always Include, whatever the store setting is. Other codes
            // take Exclude or Free from VatConfig, or fall back to Include.
            if (vatType == "0")
            {
                _type = VatConfigEnum.Include;
            }
            else
            {
                switch (AppDefine.SaleInfo.VatConfig)
                {
                    case VatConfigEnum.Exclude:
                    case VatConfigEnum.Free:
                        _type = AppDefine.SaleInfo.VatConfig;
                        break;
                    default:
                        _type = VatConfigEnum.Include;
                        break;
                }
            }
            return _type;
        }
        #endregion VAT Type releted utility

        #region Call Back functions

        /// <summary>
        /// 시스템날짜 구하기
        /// </summary>
        /// <returns></returns>
        public static string GetSystemDateTime()
        {
            // Local time as a 12-character string with a two-digit year, without separators.
            return DateTime.Now.ToString("yyMMddHHmmss");
        }

        /// <summary>
        /// 서명패드 연동시 환경설정 파일으로부터 정보 획득(콜백받는 환경정보와 ini의 환경정보가 일치하지 않아 별도 함수정의)
        /// </summary>
        /// <param name="item">(예]"38400,n,8,1"일경우 "1" 표시)</param>
        /// <returns></returns>
        public static string GetSignpadCommSettings(string iniPath, string item)
        {
            IniFile file = new IniFile(iniPath);

            // Reads key item from the [Signpad] section, passing "38400" as the default argument.
            string _ret = file.GetString("Signpad", item, "38400");

            // An empty value is replaced only for the baudrate item (case-insensitive). Empty
            // parity, data or stop values are returned as empty.
            if (_ret == string.Empty && item.ToLower() == "baudrate")
            {
                _ret = "38400";
            }
            return _ret;
        }

        /// <summary>
        /// 커플콤보 리스트 필터링 
        /// </summary>
        /// <param name="ports">전체 포트 목록 배열</param>
        /// <param name="readerPort"></param>
        /// <param name="signPort"></param>
        /// <param name="catPort"></param>
        /// <returns>필터링 된 포트 목록 배열</returns>
        public static string[] FilterPorts(string[] ports, string readerPort, string signPort, string catPort)
        {
            List<string> filtered = new List<string>();

            // Keeps the input order and any duplicates, and drops every port equal to one of the
            // three assigned ports, ignoring case. For example, ["COM1","com3","COM4"] with
            // readerPort "COM3" gives ["COM1","COM4"].
            foreach (var port in ports)
            {
                if (!port.Equals(readerPort, StringComparison.OrdinalIgnoreCase) &&
                    !port.Equals(signPort, StringComparison.OrdinalIgnoreCase) &&
                    !port.Equals(catPort, StringComparison.OrdinalIgnoreCase))
                {
                    filtered.Add(port);
                }
            }

            return filtered.ToArray();
        }



        /// <summary>
        /// 서명패드 연동시 환경설정 파일으로부터 정보 획득(콜백받는 환경정보와 AppDefine의 환경정보가 일치하지 않아 별도 함수정의)
        /// </summary>
        /// <param name="item"> 서명패드에서 이렇게 BaudRate, Data, Stop, PARITY 순으로 들어옴 (예]"38400,n,8,1"일경우 "1" 표시)</param>
        /// <returns></returns>
        public static string GetSignpadCommSettings(string item)
        {
            int _index = 0;

            // Maps item to a field position in the comma-separated Signpad_Setting. baudrate and
            // any unrecognised item use position 0, parity 1, data 2 and stop 3.
            switch (item.ToLower())
            {
                case "parity":
                    _index = 1;
                    break;
                case "data":
                    _index = 2;
                    break;
                case "stop":
                    _index = 3;
                    break;
                case "baudrate":
                default:
                    break;
            }

            return Util.Piece(AppDefine.CreditVANInfo.Signpad_Setting, ',', _index);
        }
        #endregion
        #region Comm

        /// <summary>
        /// Comm 환경설정 파일으로부터 정보 획득
        /// </summary>
        /// <param name="category"> (예]"99,n,8,1"일경우 99가 category) </param>
        /// <param name="item">(예]"38400,n,8,1"일경우 "1" 표시)</param>
        /// <returns></returns>
        public static string GetCommSettings(string iniPath, string category, string item)
        {
            IniFile file = new IniFile(iniPath);

            // The whole "baud,parity,data,stop" string is stored under the key "setting" in a
            // section named by category.
            string _ret = file.GetString(category, "setting", "");

            // If the setting is missing, pager defaults to 9600 baud and every other category to
            // 38400.
            if (_ret == string.Empty)
            {
                if (category.ToLower() == "pager") //pager는 asc전송을 위해 9600으로 함.
                {
                    _ret = "9600,n,8,1";
                }
                else
                {
                    _ret = "38400,n,8,1";
                }
            }

                int _index = -1;

                // Unlike the signpad overload, an unrecognised item keeps _index at -1, so the
                // whole setting string is returned instead of one field.
                switch (item.ToLower())
                {
                    case "parity":
                        _index = 1;
                        break;
                    case "data":
                        _index = 2;
                        break;
                    case "stop":
                        _index = 3;
                        break;
                    case "baudrate":
                        _index = 0;
                        break;
                    default:
                        break;
                }
                if (_index > -1)
                {
                    return Util.Piece(_ret, ',', _index);
                }
            return _ret;
        }
        #endregion
        #region Utility
        #region Log

        public static void selmelorLog(LogTag field, string message)
        {
            // Nothing is formatted or written unless LogServer equals AppDefine.USE.
            if (SelmelorConfig.Instance.LogServer == AppDefine.USE)
            {
                //get log fileds for pos data
                message = GetLogMsg(field, message);

                try
                {
                    // Each message goes both to the web log queue and to the local text log. The
                    // ?. skips a sink whose Instance is null, and the empty catch keeps a logging
                    // failure from reaching the caller.
                    WebLogManager.Instance?.EnqueueLog(message);    // web server log
                    LogText.Instance?.WriteLine(message);           // local log
                }
                catch
                {
                }
            }
        }

        public static string GetLogMsg(LogTag logField, string msg)
        {
            string msg2 = "";

            // Block-style formatters are prefixed with a newline so they start on a fresh line.
            // DIALOG_INIT, the one-line tagged formats and errors are not.
            switch (logField)
            {
                case LogTag.BOOT:
                    msg2 = "\n" + getLogMsg_WelleRexInfo();
                    break;
                case LogTag.START:
                    msg2 = "\n" + getLogMsg_TradeStart(msg);
                    break;
                case LogTag.DIALOG_INIT:
                    msg2 = getLogMsg_DialogInit(msg);
                    break;
                case LogTag.DIALOG_SHOWN:
                    msg2 = "\n" + getLogMsg_DialogLoad(msg);
                    break;
                case LogTag.DIALOG_HIDE:
                    msg2 = "\n" + getLogMsg_DialogHide(msg);
                    break;
                case LogTag.SERIAL_SEND:
                    msg2 = "\n" + getLogMsg_SerialSend(msg);
                    break;
                case LogTag.SERIAL_RECEIVE:
                    msg2 = "\n" + getLogMsg_SerialReceive(msg);
                    break;
                case LogTag.APPROVAL_SEND:
                    msg2 = "\n" + getLogMsg_ApprovalSend(msg);
                    break;
                case LogTag.APPROVAL_RECEIVE:
                    msg2 = "\n" + getLogMsg_ApprovalReceive(msg);
                    break;
                case LogTag.PREV_TRANSACTION:
                case LogTag.TRANSACTION:
                case LogTag.DIALOG_MSG:
                case LogTag.AGENT_MSG:
                case LogTag.SERIAL_MSG:
                    msg2 = getLogMsg_Normal(logField, msg);
                    break;
                case LogTag.ERROR1:
                case LogTag.ERROR2:
                    msg2 = getLogMsg_Error(msg);
                    break;
                // A tag without a case yields an empty string, which selmelorLog still passes to
                // both sinks.
                default:
                    break;
            }

            return msg2;
        }

        private static string getLogMsg_WelleRexInfo()
        {
            // Writes an OS and process block, then a configuration block. Reader2, signpad and CAT
            // lines appear only when their port setting is non-empty.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("============================== 운영환경 정보 =============================");
            AppendLabelValue(sb, "OS Version", Environment.OSVersion.VersionString);
            AppendLabelValue(sb, "OS Platform", Environment.OSVersion.Platform);
            AppendLabelValue(sb, "64-bit OS?", Environment.Is64BitOperatingSystem ? "Yes" : "No");
            AppendLabelValue(sb, "64-bit Process?", Environment.Is64BitProcess ? "Yes" : "No");
            AppendLabelValue(sb, "Machine Name", Environment.MachineName);
            AppendLabelValue(sb, "User Name", Environment.UserName);
            AppendLabelValue(sb, "CLR Version", Environment.Version);
            AppendLabelValue(sb, "Processor Count", Environment.ProcessorCount);
            AppendLabelValue(sb, "System Directory", Environment.SystemDirectory);
            sb.AppendLine("==========================================================================");

            sb.AppendLine("============================== WelleRex 정보 ==============================");

            AppendLabelValue(sb, "Agent Version", SelmelorConfig.Instance.DaemonVersion);
            AppendLabelValue(sb, "Agent ID", SelmelorConfig.Instance.DaemonAgentID);
            AppendLabelValue(sb, "Update Date", SelmelorConfig.Instance.DaemonUpdateDate);

            AppendLabelValue(sb, "Reader1 Name", SelmelorConfig.Instance.ReaderVersion);
            AppendLabelValue(sb, "Reader1 Port", SelmelorConfig.Instance.ReaderPort);

            if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2))
            {
                AppendLabelValue(sb, "Reader2 Name", SelmelorConfig.Instance.ReaderVersion2);
                AppendLabelValue(sb, "Reader2 Port", SelmelorConfig.Instance.ReaderPort2);
            }

            if (!string.IsNullOrEmpty(SelmelorConfig.Instance.SignpadPort))
            {
                AppendLabelValue(sb, "Signpad Port", SelmelorConfig.Instance.SignpadPort);
            }

            if (!string.IsNullOrEmpty(SelmelorConfig.Instance.CatPort))
            {
                AppendLabelValue(sb, "Cat Version", SelmelorConfig.Instance.CatVersion);
                AppendLabelValue(sb, "Cat Port", SelmelorConfig.Instance.CatPort);
            }

            sb.AppendLine("==========================================================================");
            return sb.ToString();
        }

        private static void AppendLabelValue(StringBuilder builder, string label, object value)
        {
            // Pads the label to 25 columns so the values line up. string.Format writes a null
            // value as empty text.
            builder.AppendLine(string.Format("{0}: {1}", label.PadRight(25), value));
        }

        private static string getLogMsg_TradeStart(string msg)
        {
            var sb = new StringBuilder();
            sb.AppendLine("============================== Transaction Start =============================");
            // msg is placed inside a fixed-width banner as the transaction number.
            sb.AppendLine("                                    No. " + msg + "                                ");
            sb.AppendLine("==============================================================================");

            return sb.ToString();
        }

        private static string getLogMsg_DialogInit(string title)
        {
            var sb = new StringBuilder();
            title = title + " 인스턴스 생성";
            string line = "***   " + title + "   ***" ?? "";

            sb.AppendLine(line);
            return sb.ToString();
        }

        private static string getLogMsg_DialogLoad(string title)
        {
            var sb = new StringBuilder();
            title = title + " Show";
            // Centres the label in a 74-column dash line. For example, title "Main" makes "[[[
            // Main Show   ]]]" (21 characters), leaving 53 dashes: 26 on the left and 27 on the
            // right.
            int totalWidth = 74;     // 좌우 합친 줄의 총 너비
            string label = $"[[[   {title}   ]]]";
            int totalDash = totalWidth - label.Length;

            int leftDash = totalDash / 2;
            int rightDash = totalDash - leftDash; // 홀수일 경우 오른쪽이 하나 더 많음

            // If the label is longer than 74 characters, totalDash is negative and new string('-',
            // n) throws ArgumentOutOfRangeException.
            string line = new string('-', leftDash) + label + new string('-', rightDash);

            sb.AppendLine(line);
            return sb.ToString();
        }

        private static string getLogMsg_DialogHide(string title)
        {
            var sb = new StringBuilder();
            title = title + " Hide";
            int totalWidth = 74;     // 좌우 합친 줄의 총 너비
            string label = $"[[[   {title}   ]]]";
            int totalDash = totalWidth - label.Length;

            int leftDash = totalDash / 2;
            int rightDash = totalDash - leftDash; // 홀수일 경우 오른쪽이 하나 더 많음

            // Uses the same dash count as the Show line, but all dashes come before the label, so
            // Hide lines end flush at column 74 and stand apart from the centred Show lines.
            string line = new string('-', leftDash) + new string('-', rightDash) + label;

            sb.AppendLine(line);
            return sb.ToString();
        }

        private static string getLogMsg_SerialSend(string msg)
        {
            // msg is expected as "device_payload". Only the first two '_'-separated parts are
            // used, so any text after a second '_' is dropped. Without a '_', the payload is
            // empty.
            var parts = msg.Split('_');

            string before = parts.Length > 0 ? parts[0] : "";
            string after = parts.Length > 1 ? parts[1] : "";

            // The left-pointing arrow marks data sent from WelleRex to the device named in before.
            string new_string = "                 [ " + before + "  <======  WelleRex          NORVERIX ]            ";

            return new_string + "\n" + after;
        }

        private static string getLogMsg_ApprovalSend(string msg)
        {
            // Prefixes the outgoing request with the server address and port held in
            // AppDefine.TempIpInfo and AppDefine.TempPortInfo.
            return $"                 [승인 Server IP: {AppDefine.TempIpInfo}   Port: {AppDefine.TempPortInfo}]\n" +
                   $"                 [ Device          WelleRex  =====>  Server ]" + "\n" +
                   msg;
        }

        private static string getLogMsg_SerialReceive(string msg)
        {
            var parts = msg.Split('_');

            string before = parts.Length > 0 ? parts[0] : "";
            string after = parts.Length > 1 ? parts[1] : "";

            // The mirror of getLogMsg_SerialSend: the same split on '_', with the arrow pointing
            // toward WelleRex.
            return "                 [ " + before + "  ======>  WelleRex          NORVERIX]            "
                + "\n" + after;
        }

        private static string getLogMsg_ApprovalReceive(string msg)
        {
            string logMsg = $"                 [수신 Server IP: {AppDefine.TempIpInfo}   Port: {AppDefine.TempPortInfo}]\n" +
                            $"                 [ Device          WelleRex  <=====   Server ]" + "\n";
            // A hex payload is logged both as its raw hex and as the text
            // Util.ByteArrayToSubByteEucKr produces over the full decoded byte range. Anything
            // else is logged as given.
            if (IsHexString(msg))
            {
                byte[] receivedData = Util.HexStringToByteArray(msg);
                return logMsg + msg + "\n" 
                              + Util.ByteArrayToSubByteEucKr(receivedData, 0, receivedData.Length);
            }
            else
            {
                return logMsg + msg ;
            }
        }

        private static string getLogMsg_Error(string msg)
        {
            string label = "Error Occurred!!";
            int totalWidth = 16;     // 좌우 합친 줄의 총 너비
            // The label is exactly 16 characters, so both pads are 0 and the header is "[Error
            // Occurred!!]" followed by msg on the next line.
            int totalDash = totalWidth - label.Length;

            int leftDash = totalDash / 2;
            int rightDash = totalDash - leftDash; // 홀수일 경우 오른쪽이 하나 더 많음

            string new_string = new string(' ', leftDash) + label + new string(' ', rightDash);

            return $"[{new_string}]\n" + msg;
        }

        private static string getLogMsg_Normal(LogTag tag, string msg)
        {
            int totalWidth = 16;     // 좌우 합친 줄의 총 너비
            // Centres the tag name in 16 columns. For example, AGENT_MSG (9 characters) leaves 7
            // spaces, 3 on the left and 4 on the right. PREV_TRANSACTION is exactly 16, so it gets
            // no padding.
            int totalDash = totalWidth - tag.ToString().Length;

            int leftDash = totalDash / 2;
            int rightDash = totalDash - leftDash; // 홀수일 경우 오른쪽이 하나 더 많음

            // A tag name longer than 16 characters would make the pad counts negative, and new
            // string(' ', n) would throw.
            return $"[{new string(' ', leftDash)}{tag}{new string(' ', rightDash)}] {msg}";
        }

        public static void ClearOldLogs()
        {
            // 1. 일반 로그 정리 (log_yyyymmdd.txt)
            try
            {
                // A missing log directory returns at once, which also skips the second pass
                // because both passes scan the same directory.
                if (!Directory.Exists(AppDefine.LogFilePath))
                    return;

                string prefix = Path.GetFileNameWithoutExtension(AppDefine.LogFileName); // "log"
                string extension = Path.GetExtension(AppDefine.LogFileName); // ".txt"

                // Matches files named prefix_*extension. The part after "prefix_" must be exactly
                // yyyyMMdd, or TryParseExact fails and the file is kept.
                foreach (string file in Directory.GetFiles(AppDefine.LogFilePath, prefix + "_*" + extension))
                {
                    DateTime fileDate;
                    if (DateTime.TryParseExact(
                        Path.GetFileNameWithoutExtension(file).Replace(prefix + "_", ""),
                        "yyyyMMdd",
                        System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None,
                        out fileDate))
                    {
                        // Ordinary logs are deleted only when strictly older than LogDeleteDate
                        // days. With 30, a file dated 31 days ago is deleted and one dated 30 days
                        // ago is kept.
                        if ((DateTime.Today - fileDate).TotalDays > AppDefine.LogDeleteDate)
                        {
                            File.Delete(file);
                            selmelorLog(LogTag.AGENT_MSG, "30일 지난 " + file.ToString() + " 내역 삭제");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                selmelorLog(LogTag.AGENT_MSG, "지난 로그 정리중 오류 발생::  " + ex.Message);
            }

            // 2. 메시지 로그 정리 (agent_msg_yyyymmdd.txt)
            try
            {
                // Each pass has its own try, so an exception that stops the first pass still lets
                // the aggregator files be cleaned.
                if (!Directory.Exists(AppDefine.LogFilePath))
                    return;

                string prefix = Path.GetFileNameWithoutExtension(AppDefine.AggregatorFileName); // "agent_msg"
                string extension = Path.GetExtension(AppDefine.AggregatorFileName); // ".txt"

                foreach (string file in Directory.GetFiles(AppDefine.LogFilePath, prefix + "_*" + extension))
                {
                    DateTime fileDate;
                    if (DateTime.TryParseExact(
                        Path.GetFileNameWithoutExtension(file).Replace(prefix + "_", ""),
                        "yyyyMMdd",
                        System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None,
                        out fileDate))
                    {
                        // Aggregator files use >=, so with AggregatorDeleteDate 1 the previous
                        // day's file is already deleted.
                        if ((DateTime.Today - fileDate).TotalDays >= AppDefine.AggregatorDeleteDate)
                        {
                            File.Delete(file);
                            selmelorLog(LogTag.AGENT_MSG, "1일 지난 " + file.ToString() + " 내역 삭제");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                selmelorLog(LogTag.AGENT_MSG, "지난 로그 정리중 오류 발생::  " + ex.Message);
            }
        }
        #endregion

        #region - Find -
        /// <summary>
        /// DataTable.Select는 성능 문제가 있으므로 지양해주세요.. Object Type Comparing 문제 땜에 귀찮지만 그냥 함수 구현합니다..
        /// </summary>
        /// <param name="table">Cache Table</param>
        /// <param name="fields">Compare Key</param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static DataRow Find(DataTable table, string[] fields, object[] data)
        {
            // Linear scan: fields and data are parallel arrays, and a row matches when each named
            // column equals the data value at the same index. An empty fields array matches the
            // first row. A data array shorter than fields throws IndexOutOfRangeException.
            foreach (DataRow row in table.Rows)
            {
                bool isFound = true;
                for (int i = 0; i < fields.Length; i++)
                {
                    // object.Equals on boxed values also compares the runtime type, so an int
                    // column value never equals a long 1, and a null cell has to be matched with
                    // DBNull.Value.
                    isFound = row[fields[i]].Equals(data[i]);
                    if (!isFound)
                    {
                        break;
                    }
                }
                if (isFound)
                {
                    return row;
                }
            }
            // null means no row matched, including when the table is empty.
            return null;
        }
        #endregion

        #region - Validation -

        /// <summary>
        /// 수신 데이터가 16진수 문자열인지 확인하는 함수
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsHexString(string input)
        {
            // Null, empty and whitespace-only input is rejected before the character loop.
            if (string.IsNullOrWhiteSpace(input))
                return false;

            foreach (char c in input)
            {
                // Only ASCII hex digits are accepted, so a "0x" prefix, spaces or dashes fail.
                // Length is not checked, so an odd number of digits passes.
                if (!((c >= '0' && c <= '9') ||
                      (c >= 'a' && c <= 'f') ||
                      (c >= 'A' && c <= 'F')))
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Bootup 이전 파일에서 사용되는 예약된 섹션 키워드
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public static bool IsKnownSection(string section)
        {
            // Membership is tested with OrdinalIgnoreCase, so "Daemon" and "DAEMON" are also
            // known.
            string[] knownSections = new string[]
            {
                "daemon", "reader", "signpad", "cat", "rf", "van",
                "log", "credit", "cash", "qr"
            };

            foreach (var ks in knownSections)
            {
                if (ks.Equals(section, StringComparison.OrdinalIgnoreCase))
                    return true;
            }

            return false;
        }
        #endregion

        #region - Ini -

        /// <summary>
        /// INI 파일의 모든 내용을 딕셔너리로 파싱
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        public static Dictionary<string, Dictionary<string, string>> ParseIni(string[] lines)
        {
            // Section names and key names are both matched case-insensitively.
            var data = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

            string currentSection = "";

            foreach (var line in lines)
            {
                var trimmed = line.Trim();

                // 빈 줄이나 주석 무시
                if (string.IsNullOrEmpty(trimmed) || trimmed.StartsWith(";"))
                    continue;

                // 새로운 섹션 시작
                if (trimmed.StartsWith("[") && trimmed.EndsWith("]"))
                {
                    // Trim('[', ']') removes every leading and trailing bracket. A repeated
                    // section header reuses the existing dictionary, so its keys merge and later
                    // values win.
                    currentSection = trimmed.Trim('[', ']');
                    if (!data.ContainsKey(currentSection))
                        data[currentSection] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                }
                else
                {
                    // key=value 패턴
                    var match = Regex.Match(trimmed, @"^([^=]+)=(.*)$");
                    // The key pattern [^=]+ splits at the first '=', so the value may itself
                    // contain '='. For example, "Port = A=B" gives key "Port" and value "A=B".
                    // Pairs that appear before any section header are dropped because no section
                    // exists yet.
                    if (match.Success && data.ContainsKey(currentSection))
                    {
                        string key = match.Groups[1].Value.Trim();
                        string value = match.Groups[2].Value.Trim();
                        // A later duplicate key overwrites the earlier value without error.
                        data[currentSection][key] = value;
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// 딕셔너리를 INI 파일로 저장
        /// </summary>
        /// <param name="path"></param>
        /// <param name="data"></param>
        public static void WriteIni(string path, Dictionary<string, Dictionary<string, string>> data)
        {
            // new StreamWriter(path) creates or overwrites the file, so the result holds only what
            // is in data.
            using (var writer = new StreamWriter(path))
            {
                foreach (var section in data)
                {
                    // This reserved section name is written as the verbatim text stored under
                    // "__raw", without a header. If that key is missing, the lookup throws
                    // KeyNotFoundException.
                    if (section.Key == "_custom_multi_van_lines")
                    {
                        // custom 블럭 유지
                        writer.WriteLine(section.Value["__raw"]);
                        writer.WriteLine(); // 공백 한 줄
                    }
                    else
                    {
                        // Ordinary sections are written as a header followed by key=value lines,
                        // with no blank line between sections. Comments and blank lines from the
                        // source are not kept.
                        writer.WriteLine($"[{section.Key}]");
                        foreach (var kv in section.Value)
                        {
                            writer.WriteLine($"{kv.Key}={kv.Value}");
                        }
                    }
                }
            }
        }

        #endregion

        #region - Remove OldData -
        /// <summary>
        /// 30일 경과된 부트업 데이터(파일) 삭제
        /// </summary>
        public static void DeleteOldDataFiles()
        {
            // The DATA folder sits next to the executing assembly's file, not under the current
            // working directory.
            string dirPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "DATA");

            if (!Directory.Exists(dirPath))
                return;

            string[] files = Directory.GetFiles(dirPath, "*.dat");
            DateTime today = DateTime.Today;

            // Takes the last eight digits directly before ".dat". Names without them are skipped.
            var regex = new Regex(@"(?<date>\d{8})\.dat$", RegexOptions.IgnoreCase); // ex) [9.7.0.17] K1D000004DV20250612.dat 등 부트업 파일

            foreach (var filePath in files)
            {
                var fileName = Path.GetFileName(filePath);
                var match = regex.Match(fileName);

                if (match.Success)
                {
                    // A null provider parses with the current culture. Eight digits that do not
                    // form a real yyyyMMdd date fail the parse and the file is kept.
                    if (DateTime.TryParseExact(match.Groups["date"].Value, "yyyyMMdd", null,
                        System.Globalization.DateTimeStyles.None, out DateTime fileDate))
                    {
                        double daysDiff = (today - fileDate).TotalDays;

                        // The age is measured from midnight today, so a file becomes eligible on
                        // the 30th calendar day after its date.
                        if (daysDiff >= 30)
                        {
                            // Errors are caught per file, so one locked or protected file does not
                            // stop the remaining files from being checked.
                            try
                            {
                                File.Delete(filePath);
                                selmelorLog(LogTag.BOOT, string.Format("삭제된 파일: {0} ({1:F0}일 경과)", fileName, daysDiff));
                            }
                            catch (IOException ex)
                            {
                                selmelorLog(LogTag.BOOT, "입출력 오류로 파일 삭제 실패: " + fileName + " - " + ex.Message);
                            }
                            catch (UnauthorizedAccessException ex)
                            {
                                selmelorLog(LogTag.BOOT, "권한 문제로 파일 삭제 실패: " + fileName + " - " + ex.Message);
                            }
                            catch (Exception ex)
                            {
                                selmelorLog(LogTag.BOOT, "알 수 없는 오류로 파일 삭제 실패: " + fileName + " - " + ex.Message);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region - Kill Process -
        /// <summary>
        /// 지정한 파일을 삭제
        /// </summary>
        /// <param name="filePath">파일의 절대 경로</param>
        public static void DeleteFile(string filePath)
        {
            try
            {
                // A missing file is only logged, and no exception is raised in any case. Every
                // error is caught and logged.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    selmelorLog(LogTag.AGENT_MSG, "DeleteFile() 파일 삭제 성공: " + filePath);
                }
                else
                {
                    selmelorLog(LogTag.AGENT_MSG, "DeleteFile() 파일이 존재하지 않음: " + filePath);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                selmelorLog(LogTag.AGENT_MSG, "DeleteFile() 권한 오류: " + ex.Message);
            }
            catch (IOException ex)
            {
                selmelorLog(LogTag.AGENT_MSG, "DeleteFile() IO 오류: " + ex.Message);
            }
            catch (Exception ex)
            {
                selmelorLog(LogTag.AGENT_MSG, "DeleteFile() 알 수 없는 오류: " + ex.Message);
            }
        }


        /// <summary>
        /// 특정 이름의 프로세스를 강제로 종료 (.exe 확장자 생략 가능)
        /// </summary>
        public static void KillProcessByName(string processName)
        {
            try
            {
                // Process.GetProcessesByName matches the process name without its file extension.
                // An empty array leads to the "not running" log below.
                var procs = Process.GetProcessesByName(processName);
                foreach (var proc in procs)
                {
                    selmelorLog(LogTag.AGENT_MSG, string.Format("프로세스 종료 시도: {0} (PID: {1})", proc.ProcessName, proc.Id));
                    proc.Kill();
                    // WaitForExit() without a timeout blocks until the process has ended, so the
                    // method returns only after every matched process is gone. An exception during
                    // any kill stops the loop for the remaining processes.
                    proc.WaitForExit(); // 종료 완료까지 기다림 (ETC 차단전 종료 될때까지 대기하기 위해 추가)
                    selmelorLog(LogTag.AGENT_MSG, "종료 완료");
                }

                if (procs.Length == 0)
                {
                    selmelorLog(LogTag.AGENT_MSG, "실행 중인 '" + processName + "' 프로세스가 없습니다.");
                }
            }
            catch (Exception ex)
            {
                selmelorLog(LogTag.AGENT_MSG, "프로세스 종료 중 오류 발생: " + ex.Message);
            }
        }

        #endregion
        #region - Classify POS data type -
        /// <summary>
        /// Trade 또는 Clerk 명령 여부 확인
        /// </summary>
        /// <param name="receivedData"></param>
        /// <returns></returns>
        public static string GetTradeType(byte[] receivedData) // POS Data Type 확인용
        {
            string posCode = null;
            // Input shorter than 7 bytes returns null. Callers must handle null as well as a
            // two-character code.
            if (receivedData.Length < 7)
                return posCode;

            // The code is the two bytes at offsets 5 and 6, decoded as ASCII. For example,
            // "ABCDEFG…" yields "FG".
            posCode = Encoding.ASCII.GetString(receivedData, 5, 2); // VAN Rev 요청  

            return posCode;
        }


        /// <summary>
        /// POS 데이터 분류 (Legacy, Json, Pass, Fail)
        /// </summary>
        /// <param name="receivedData"></param>
        /// <returns></returns>
        public static int ClassifyPOSData(string receivedData) // POS Data Type 확인용
        {
            int _result = 0;

            if (!Util.IsValidJson(receivedData))  // ORIGINAL 레거시 : Pass 안되도록 원본대로 구현
            {
                _result = 0;
            }

            return _result;
        }
        #endregion

        #region 아답터 관련 유틸

        /// <summary>
        /// .ini 파일의 Cat_UseAdsl = 1 이고, Cat_UseAdsl_ComPort 값이 유효한 경우
        ///  → KSnCAT은 CAT 단말기로 통신하지 않고, 해당 Adsl 포트로만 데이터를 전송합니다.
        ///  → 즉, VAN 응답 데이터(헤더, 전문 등)는 전송하지 않고, POS Data(한글)만 전송합니다.
        /// </summary>
        public static bool IsAdslEnabled()
        {
            // The ADSL route is on only when CatUseAdsl is exactly "1" and an ADSL port is
            // configured.
            if (SelmelorConfig.Instance.CatUseAdsl != "1")
                return false;

            return !string.IsNullOrEmpty(SelmelorConfig.Instance.CatUseAdslPort);
        }


        /// <summary>
        /// Cat_UseAdsl_ComPort 값과 Cat_ComPort 값이 같은 경우
        ///  → CAT 단말기로 VAN 전문 요청 후 승인 응답을 VAN 응답 형식으로 일렬 처리
        /// </summary>
        public static bool IsAdslSamePort()
        {
            if (!IsAdslEnabled())
                return false;

            // Also requires a CAT port, and compares it case-sensitively with the ADSL port, so
            // "com3" and "COM3" count as different.
            return !string.IsNullOrEmpty(SelmelorConfig.Instance.CatPort) &&
                   SelmelorConfig.Instance.CatUseAdslPort == SelmelorConfig.Instance.CatPort;
        }

        /// <summary>
        /// 사업자 Com 과 특정 포트가 같은 경우 포맷에 맞추어서 변환시켜 처리
        ///  → CAT 단말기로 VAN 전송 요청을 처리
        /// </summary>
        public static bool IsAdslSamePort(string portName)
        {
            if (!IsAdslEnabled() || string.IsNullOrEmpty(portName))
                return false;

            // Case-sensitive comparison of the given port with the configured ADSL port. A null or
            // empty portName always returns false.
            return SelmelorConfig.Instance.CatUseAdslPort == portName;
        }

        #endregion


        #endregion

    }
}
