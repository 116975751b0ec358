/*
 * Holds every WelleRex.ini setting as a string in one shared instance, driven by the Items table
 * whose rows give the property name, ini section, ini key and default. The private constructor
 * seeds a dictionary with all defaults. Load overwrites each entry from the ini file, with missing
 * keys falling back to the same defaults. ToIniItems turns the current values back into section,
 * key and value triples in table order for saving. Each property reads and writes the dictionary
 * through Get and Set, keyed by its own name, so a property works only if a row with its nameof
 * exists.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace WelleRex
{
    /// <summary>
    /// WelleRex.ini 환경설정 값 (AppDefine.LoadAgentBaseConfig 로 읽고 IniFile.SelmelorConfigSave 로 저장)
    /// </summary>
    public class SelmelorConfig
    {
        /// <summary>
        /// 속성 이름, ini 섹션, ini 키, 기본값
        /// </summary>
        private static readonly string[,] Items =
        {
            { nameof(DaemonPort),         "daemon",  "port",            "27015" },
            { nameof(DaemonWebPort),      "daemon",  "webport",         "27098" },
            { nameof(DaemonWebMode),      "daemon",  "webmode",         AppDefine.USE },
            { nameof(DaemonServiceStart), "daemon",  "servicestart",    AppDefine.USE },
            { nameof(DaemonAutoUpdate),   "daemon",  "autoupdate",      AppDefine.USE },
            { nameof(DaemonWatchdog),     "daemon",  "watchdog",        AppDefine.NONE_USE },
            { nameof(DaemonWatchdogTime), "daemon",  "watchdogtime",    "10" },
            { nameof(DaemonAgentID),      "daemon",  "agentid",         "" },
            { nameof(DaemonVersion),      "daemon",  "version",         "" },
            { nameof(DaemonUpdateDate),   "daemon",  "updatedate",      "0" },
            { nameof(DaemonTradeCnt),     "daemon",  "tradecnt",        "0" },
            { nameof(DaemonCardUi),       "daemon",  "cardui",          AppDefine.NONE_USE },
            { nameof(DaemonPos_x),        "daemon",  "pos_x",           "-1" },
            { nameof(DaemonPos_y),        "daemon",  "pos_y",           "-1" },
            { nameof(DaemonFontRate),     "daemon",  "fontrate",        "1.0" },
            { nameof(DaemonDevMode),      "daemon",  "devmode",         "0" },
            { nameof(DaemonFtpServer),    "daemon",  "ftpserver",       "ftp://203.0.113.10" },
            { nameof(ReaderPort),         "reader",  "port",            "" },
            { nameof(ReaderBaudrate),     "reader",  "baudrate",        "38400" },
            { nameof(ReaderVersion),      "reader",  "version",         "" },
            { nameof(ReaderTimeout),      "reader",  "timeout",         "30" },
            { nameof(ReaderFwuse),        "reader",  "fwuse",           AppDefine.NONE_USE },
            { nameof(ReaderPort2),        "reader",  "port2",           "" },
            { nameof(ReaderBaudrate2),    "reader",  "baudrate2",       "38400" },
            { nameof(ReaderVersion2),     "reader",  "version2",        "" },
            { nameof(ReaderTimeout2),     "reader",  "timeout2",        "30" },
            { nameof(ReaderFwuse2),       "reader",  "fwuse2",          AppDefine.NONE_USE },
            { nameof(SignpadPort),        "signpad", "port",            "" },
            { nameof(SignpadBaudrate),    "signpad", "baudrate",        "38400" },
            { nameof(SignpadVersion),     "signpad", "version",         "" },
            { nameof(SignpadTimeout),     "signpad", "timeout",         "2" },
            { nameof(SignpadControl),     "signpad", "control",         AppDefine.NONE_USE },
            { nameof(SignpadStartAmt),    "signpad", "startamt",        "" },
            { nameof(SignpadCashicNoPin), "signpad", "cashicnopin",     AppDefine.NONE_USE },
            { nameof(CatPort),            "cat",     "port",            "" },
            { nameof(CatBaudrate),        "cat",     "baudrate",        "38400" },
            { nameof(CatVersion),         "cat",     "version",         "" },
            { nameof(CatUseAdsl),         "cat",     "useadsl",         AppDefine.NONE_USE },
            { nameof(CatUseAdslPort),     "cat",     "useadslport",     "" },
            { nameof(CatUseAdslBaudrate), "cat",     "useadslbaudrate", "" },
            { nameof(VanIP),              "van",     "ip",              "203.0.113.10" },
            { nameof(VanPort),            "van",     "port",            "9563" },
            { nameof(Vantermid),          "van",     "termid",          "" },
            { nameof(VanFlag),            "van",     "flag",            "0" },
            { nameof(VanCount),           "van",     "count",           "0" },
            { nameof(VanAutoVat),         "van",     "autovat",         AppDefine.NONE_USE },
            { nameof(VanVatType),         "van",     "vattype",         "0" },
            { nameof(VanVatRate),         "van",     "vatrate",         "10" },
            { nameof(VanPrintPort),       "van",     "printport",       "" },
            { nameof(VanPrintBaudrate),   "van",     "printbaudrate",   "" },
            { nameof(VanPrintCount),      "van",     "printcount",      "0" },
            { nameof(VanOperateIP),       "van",     "operateip",       "203.0.113.10" },
            { nameof(VanDevelopIP),       "van",     "developip",       "203.0.113.11" },
            { nameof(VanEmergencyHost),   "van",     "emergencyhost",   "backup-van.example" },
            { nameof(CreditBiznum),       "credit",  "biznum",          "" },
            { nameof(CreditCashIC),       "credit",  "cashic",          AppDefine.NONE_USE },
            { nameof(CreditCashIcFirst),  "credit",  "cashicfirst",     AppDefine.NONE_USE },
            { nameof(CreditCashCheckSel), "credit",  "cashchecksel",    AppDefine.NONE_USE },
            { nameof(LogServer),          "log",     "server",          AppDefine.NONE_USE },
            { nameof(LogServerUrl),       "log",     "url",             "http://203.0.113.10:5000" },
            { nameof(QrCryptoUrl),        "qr",      "cryptourl",       "https://qrt.payment-gateway.example" },
        };

        /// <summary>
        /// This dictionary is keyed by property name (column 0 of Items), and the constructor gives
        /// every row an entry before any property is used. It is also the lock object for Get and
        /// Set.
        /// </summary>
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        /// <summary>
        /// 유일한 인스턴스 (Items 뒤에 선언: 정적 초기화 순서)
        /// </summary>
        public static SelmelorConfig Instance { get; } = new SelmelorConfig();

        /// <summary>
        /// This runs once, from the static Instance initializer, so until Load is called every
        /// property returns its Items default; for example, DaemonPort gives "27015".
        /// </summary>
        private SelmelorConfig()
        {
            for (int i = 0; i < Items.GetLength(0); i++)
            {
                // If Items held the same property name twice, only the later row's default would
                // remain here.
                _values[Items[i, 0]] = Items[i, 3];
            }
        }

        /// <summary>
        /// ini 에서 모든 값을 읽는다 (없는 키는 기본값)
        /// </summary>
        internal void Load(IniFile ini)
        {
            // Each key is read with its table default as the fallback, so a key missing from the
            // ini restores the default instead of keeping an earlier value.
            for (int i = 0; i < Items.GetLength(0); i++)
            {
                // The property name is passed explicitly because this call does not come from a
                // property; Set turns a null result into "".
                Set(ini.ReadValue(Items[i, 1], Items[i, 2], Items[i, 3]), Items[i, 0]);
            }
        }

        /// <summary>
        /// 저장할 { 섹션, 키, 값 } 목록
        /// </summary>
        internal List<string[]> ToIniItems()
        {
            // Each call builds a new list of new arrays, so changing the list does not touch the
            // stored values.
            List<string[]> list = new List<string[]>();
            for (int i = 0; i < Items.GetLength(0); i++)
            {
                // Rows come out in Items order, so the order of the table decides the order handed
                // to the saver.
                list.Add(new[] { Items[i, 1], Items[i, 2], Get(Items[i, 0]) });
            }
            return list;
        }

        /// <summary>
        /// When called with no argument, CallerMemberName fills name with the calling property; for
        /// example, the DaemonPort getter looks up "DaemonPort". The dictionary indexer throws
        /// KeyNotFoundException for a name with no Items row, which is what a new property without
        /// a row would hit.
        /// </summary>
        private string Get([CallerMemberName] string name = null)
        {
            lock (_values) return _values[name];
        }

        /// <summary>
        /// value comes first so that name can stay optional and be filled by CallerMemberName from
        /// a property setter. Storing null as "" means Get and ToIniItems never return null. Each
        /// call takes the lock on its own, so a reader running during Load can see some keys
        /// already replaced and others not.
        /// </summary>
        private void Set(string value, [CallerMemberName] string name = null)
        {
            lock (_values) _values[name] = value ?? "";
        }

        #region [daemon]
        /// <summary>
        /// Each property matches one Items row through nameof. Renaming a property changes the
        /// dictionary key on both sides at once, while the ini section and key strings in the table
        /// stay as written.
        /// </summary>
        public string DaemonPort { get => Get(); set => Set(value); }
        public string DaemonWebPort { get => Get(); set => Set(value); }
        public string DaemonWebMode { get => Get(); set => Set(value); }
        public string DaemonServiceStart { get => Get(); set => Set(value); }
        public string DaemonAutoUpdate { get => Get(); set => Set(value); }
        public string DaemonWatchdog { get => Get(); set => Set(value); }
        public string DaemonWatchdogTime { get => Get(); set => Set(value); }
        public string DaemonAgentID { get => Get(); set => Set(value); }
        public string DaemonVersion { get => Get(); set => Set(value); }
        public string DaemonUpdateDate { get => Get(); set => Set(value); }
        public string DaemonTradeCnt { get => Get(); set => Set(value); }
        public string DaemonCardUi { get => Get(); set => Set(value); }
        /// <summary>
        /// Both position values default to "-1" and, like every setting here, are kept as text.
        /// </summary>
        public string DaemonPos_x { get => Get(); set => Set(value); }
        public string DaemonPos_y { get => Get(); set => Set(value); }
        /// <summary>
        /// The default is "1.0", stored as text and not as a number.
        /// </summary>
        public string DaemonFontRate { get => Get(); set => Set(value); }
        public string DaemonDevMode { get => Get(); set => Set(value); }
        /// <summary>
        /// 업데이트/공지/펌웨어 FTP 서버
        /// </summary>
        public string DaemonFtpServer { get => Get(); set => Set(value); }
        #endregion

        #region [reader]
        /// <summary>
        /// The second reader set repeats the first with keys suffixed by 2. Both sets default to
        /// baudrate "38400", timeout "30" and fwuse AppDefine.NONE_USE.
        /// </summary>
        public string ReaderPort { get => Get(); set => Set(value); }
        public string ReaderBaudrate { get => Get(); set => Set(value); }
        public string ReaderVersion { get => Get(); set => Set(value); }
        public string ReaderTimeout { get => Get(); set => Set(value); }
        public string ReaderFwuse { get => Get(); set => Set(value); }
        public string ReaderPort2 { get => Get(); set => Set(value); }
        public string ReaderBaudrate2 { get => Get(); set => Set(value); }
        public string ReaderVersion2 { get => Get(); set => Set(value); }
        public string ReaderTimeout2 { get => Get(); set => Set(value); }
        public string ReaderFwuse2 { get => Get(); set => Set(value); }
        #endregion

        #region [signpad]
        public string SignpadPort { get => Get(); set => Set(value); }
        public string SignpadBaudrate { get => Get(); set => Set(value); }
        public string SignpadVersion { get => Get(); set => Set(value); }
        /// <summary>
        /// The default here is "2", unlike the "30" used by both reader timeouts.
        /// </summary>
        public string SignpadTimeout { get => Get(); set => Set(value); }
        public string SignpadControl { get => Get(); set => Set(value); }
        /// <summary>
        /// SignpadStartAmt defaults to an empty string and not to a number.
        /// </summary>
        public string SignpadStartAmt { get => Get(); set => Set(value); }
        public string SignpadCashicNoPin { get => Get(); set => Set(value); }
        #endregion

        #region [cat]
        public string CatPort { get => Get(); set => Set(value); }
        public string CatBaudrate { get => Get(); set => Set(value); }
        public string CatVersion { get => Get(); set => Set(value); }
        /// <summary>
        /// CatUseAdsl defaults to AppDefine.NONE_USE, and its port and baudrate default to empty,
        /// unlike CatBaudrate's "38400".
        /// </summary>
        public string CatUseAdsl { get => Get(); set => Set(value); }
        public string CatUseAdslPort { get => Get(); set => Set(value); }
        public string CatUseAdslBaudrate { get => Get(); set => Set(value); }
        #endregion

        #region [van]
        /// <summary>
        /// VanIP and VanOperateIP start with the same default value.
        /// </summary>
        public string VanIP { get => Get(); set => Set(value); }
        public string VanPort { get => Get(); set => Set(value); }
        /// <summary>
        /// This name keeps its lowercase spelling; its ini key is "termid", and it defaults to an
        /// empty string.
        /// </summary>
        public string Vantermid { get => Get(); set => Set(value); }
        public string VanFlag { get => Get(); set => Set(value); }
        public string VanCount { get => Get(); set => Set(value); }
        public string VanAutoVat { get => Get(); set => Set(value); }
        /// <summary>
        /// The default is "0", the same number as VatConfigEnum.Include; VanAutoVat defaults to
        /// AppDefine.NONE_USE.
        /// </summary>
        public string VanVatType { get => Get(); set => Set(value); }
        /// <summary>
        /// The default is "10", kept as text like every other value.
        /// </summary>
        public string VanVatRate { get => Get(); set => Set(value); }
        public string VanPrintPort { get => Get(); set => Set(value); }
        public string VanPrintBaudrate { get => Get(); set => Set(value); }
        /// <summary>
        /// The default is "0", while the print port and baudrate default to empty.
        /// </summary>
        public string VanPrintCount { get => Get(); set => Set(value); }
        /// <summary>
        /// 승인환경 화면의 운영 / 개발 승인서버 IP
        /// </summary>
        public string VanOperateIP { get => Get(); set => Set(value); }
        public string VanDevelopIP { get => Get(); set => Set(value); }
        /// <summary>
        /// 연결 실패 후 승인을 보내는 비상 승인서버 (NorveRixApproval.GetEmergencyIP)
        /// </summary>
        public string VanEmergencyHost { get => Get(); set => Set(value); }
        #endregion

        #region [credit]
        /// <summary>
        /// CreditBiznum defaults to an empty string, and the three cash flags below default to
        /// AppDefine.NONE_USE.
        /// </summary>
        public string CreditBiznum { get => Get(); set => Set(value); }
        public string CreditCashIC { get => Get(); set => Set(value); }
        public string CreditCashIcFirst { get => Get(); set => Set(value); }
        public string CreditCashCheckSel { get => Get(); set => Set(value); }
        #endregion

        #region [log]
        /// <summary>
        /// The default is AppDefine.NONE_USE, and it is stored in the [log] section under the key
        /// "server".
        /// </summary>
        public string LogServer { get => Get(); set => Set(value); }
        /// <summary>
        /// 로그 서버 주소 (뒤에 /api/log 를 붙여 전송)
        /// </summary>
        public string LogServerUrl { get => Get(); set => Set(value); }
        #endregion

        #region [qr]
        /// <summary>
        /// 크립토 QR 결제 API 기본 주소
        /// </summary>
        public string QrCryptoUrl { get => Get(); set => Set(value); }
        #endregion
    }
}
