using System;
using System.Text;
using System.Text.Json;
using WelleRex.Properties;

namespace WelleRex
{
    /// <summary>
    /// Holds one telegram at a time; every detector result and flag lives in instance fields and is
    /// read back through the properties after SetTelegramDetail.
    /// </summary>
    public class TelegramChecker
    {
        /// <summary>
        /// Created lazily by Instance and set back to null by ResetInstance; code that kept a
        /// reference to the old object keeps seeing that object's flags.
        /// </summary>
        private static TelegramChecker _instance;
        /// <summary>
        /// Guards both singleton creation in Instance and the reset in ResetInstance.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Built from AppDefine.IniFilePath when the instance is constructed; only the two CT
        /// detectors use it, calling SelmelorConfigSave after they may have changed
        /// SelmelorConfig.Instance.CatVersion.
        /// </summary>
        private IniFile ini = new IniFile(AppDefine.IniFilePath);

        /// <summary>
        /// Starts as NONE; detectors set it while probing, and _setDistributeNI turns any NONE
        /// still left at its end into Normal.
        /// </summary>
        private TelegramDistribution _telegramDistribution = TelegramDistribution.NONE;
        /// <summary>
        /// Parsed form of the accepted telegram, built by the matching branch in SetTelegramDetail;
        /// QB telegrams and the dummy telegram are both Telegram_NI objects, which TotalAmount and
        /// the _setDistribute* methods rely on when they cast.
        /// </summary>
        private Telegram _posTelegram;
        /// <summary>
        /// Text as given to InitTelegram or TelegramCheckerSet; the JsonP path parses this string,
        /// not the bytes.
        /// </summary>
        private string _strTelegram;
        /// <summary>
        /// Working bytes that every fixed offset in this class indexes; JsonP detectors swap in a
        /// copy without the first two bytes, the JSON path and SetDummyTelegram swap in GetData
        /// output, and the MI branch of _setDistributeNI patches it in place.
        /// </summary>
        private byte[] _arrTelegram;
        /// <summary>
        /// Only stored and returned through ResTelegram; nothing in this class fills it.
        /// </summary>
        private byte[] _arrResTelegram; //응답전문 byte array

        /// <summary>
        /// Overwritten by every detector that runs, so after SetTelegramDetail it holds the verdict
        /// of the last check in the chain, or the OK/ERROR set by the JSON path, _setDistributeQB
        /// or SetDummyTelegram.
        /// </summary>
        private TelegramCheckResponse _checkResponse;
        /// <summary>
        /// Several detectors assign their branch before the framing checks, so a detector that ends
        /// in ERROR can leave its branch here until a later check or SetTelegramDetail overwrites
        /// it.
        /// </summary>
        private TelegramBranch _telegramBranch;
        /// <summary>
        /// Only read and written through CommType.
        /// </summary>
        private TelegramCommType _telegramCommType;
        /// <summary>
        /// Set only by the Sub detectors for S2 and S3 telegrams, from the single letter at byte 7.
        /// </summary>
        private SubDeviceType _subDeviceType;
        /// <summary>
        /// Chosen by InitTelegram and used by SetTelegramDetail to pick the byte-array or JSON
        /// path.
        /// </summary>
        private TelegramDataType _dataType;
        /// <summary>
        /// Set when an NI telegram's Reserved field is exactly "LPAY"; _isLpayDebit and _isLpayCard
        /// below change only through their setters.
        /// </summary>
        private bool _isLpay;
        private bool _isLpayDebit;
        private bool _isLpayCard;
        /// <summary>
        /// Set by the CI branch of SetTelegramDetail; TotalAmount uses it to choose the Telegram_CI
        /// cast.
        /// </summary>
        private bool _isCITelegram;
        private bool _isCPTelegram;
        /// <summary>
        /// Set by the QB detectors for a TC trade type and by _setDistributeNI when TransType is
        /// "TC".
        /// </summary>
        private bool _isTcTelegram;
        /// <summary>
        /// Set by the QB detectors before their framing check; _setDistributeQB uses it to reject
        /// an empty TransFormData field.
        /// </summary>
        private bool _isQBTelegram;
        /// <summary>
        /// Set for TransType3 "0420" in both the NI and QB paths, and never cleared here.
        /// </summary>
        private bool _isCancel = false;
        private bool _isQR = false;
        private bool _isKAKAOCard = false;
        private bool _isTossCard = false;
        private bool _isNaverPay = false;
        /// <summary>
        /// Holds the NI UniqueNo of a 0420 telegram whose track 2 text is "KSVTR"; the QB path sets
        /// _isVanTR without filling this.
        /// </summary>
        private string _vantrValue;
        private bool _isInfinity = false;
        /// <summary>
        /// Set only inside the simple-pay block of _setDistributeNI, in the cases worked through
        /// there.
        /// </summary>
        private bool _isSpeedTransaction = false;
        private bool _isSpeedTransactionPay = false;    //간편결제 IC 인 경우 서명을 하지 않고 IC KSV, KSI 가 수신되었을 때
        /// <summary>
        /// Requires TransType2 "13", TransType4 "D" and DccData trimmed to "ONETR" together.
        /// </summary>
        private bool _isDcc1Ttr = false;
        /// <summary>
        /// Requires TransType4 "D", DccData of 60 characters after trimming, and a first character
        /// of "0" or "A".
        /// </summary>
        private bool _isDccCurr = false;
        private bool _isTaxRefund = false;
        /// <summary>
        /// Set only when CardNo trimmed equals "CASHICNOCHECK"; _isCINOCheck below also accepts the
        /// text anywhere in CardNo.
        /// </summary>
        private bool _isCashICFirst = false;
        /// <summary>
        /// Turned on by NI Encrypt "K" or by a BQ/BN sub telegram carrying a non-blank handle;
        /// _kiosk_handle holds the matching value.
        /// </summary>
        private bool _isKIOSKMode = false;
        /// <summary>
        /// Filled from the trimmed Software field for NI telegrams or from the 16 bytes at offset 7
        /// of a BQ/BN sub telegram; the NI path can store null if Software is null.
        /// </summary>
        private string _kiosk_handle = "";
        /// <summary>
        /// Set for TransType "HK" when no track 2 text is present; with track 2 the telegram goes
        /// ByPass instead.
        /// </summary>
        private bool _isReceiptCard = false;
        private bool _isUnionPay = false;
        /// <summary>
        /// Set when the NI Encrypt field is "A"; Encrypt "K" and "M" take the other branches, so
        /// only one of the three applies per telegram.
        /// </summary>
        private bool _isACK_EOT_NOT_Send = false;

        //MultiVan
        private bool _isMultiVan = false;
        //VanTR
        private bool _isVanTR = false;

        //NoPin
        private bool _isNoPin = false;

        //CashIC No Check
        private bool _isCINOCheck = false;


        //TIT 3단계 통신지원
        private bool _isTIT_Start = false;
        /// <summary>
        /// A single _setDistributeNI call sets at most one of the START/ING/END flags, chosen from
        /// the decoded EncryptInfo text; "PRT" in that field sets _isCAT_Print instead.
        /// </summary>
        private bool _isTIT_Ing = false;
        private bool _isTIT_End = false;

        //KeyIn
        private bool _isKeyIn = false;

        // Sign Section
        private const string TermFwV1 = "V1";
        /// <summary>
        /// Stored as CatVersion when a CT telegram is 170 or 181 bytes long.
        /// </summary>
        private const string TermFwV4 = "V4";
        /// <summary>
        /// Stored as CatVersion for 91-byte CT telegrams, and also compared against TransType in
        /// _setDistributeNI as a trade-type code.
        /// </summary>
        private const string TermFwMultiPc = "MP";

        /// <summary>
        /// The sign flags mirror the SignType code of an NI or QB telegram, one flag per code; a
        /// single call sets at most one of them, and none are cleared here.
        /// </summary>
        private bool _isSignForceScreen = false;
        private bool _isSignPrevUse = false;
        private bool _isSignNoUse = false;
        private bool _isSignNoUseDefault = false;
        private bool _isSignWelleRex = false;
        private bool _isSignForceScreenKiosk = false;
        private bool _isSignMadePOS = false;
        /// <summary>
        /// Filled only when SignType is "S", from the telegram's SignData field.
        /// </summary>
        private string _strSignData = "";

        /// <summary>
        /// Set by an ST sub telegram; that telegram leaves the distribution route untouched.
        /// </summary>
        private bool _isTransactionStop = false;

        //CAT Print
        private bool _isCAT_Print = false;

        //CAT Telegram Ver
        private string _isCatTelegramFwVer = "";

        //Json Telegram
        private bool _isJsonTelegramParsing = false;

        /// <summary>
        /// Private so instances come only from Instance or CreateCopy.
        /// </summary>
        private TelegramChecker()
        {
        }

        /// <summary>
        /// Double-checked lazy singleton: the outer null test skips the lock once the instance
        /// exists, and the inner test keeps two threads that both saw null from each building one.
        /// </summary>
        public static TelegramChecker Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                        {
                            _instance = new TelegramChecker();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Returns a new default instance with every flag false and no telegram; nothing is copied
        /// from this one, and the new object is not stored as the singleton.
        /// </summary>
        public TelegramChecker CreateCopy()
        {
            return new TelegramChecker();
        }

        /// <summary>
        /// Plain accessor for the response bytes; no logic here reads or changes them.
        /// </summary>
        public byte[] ResTelegram
        {
            get { return _arrResTelegram; }
            set { _arrResTelegram = value; }
        }

        /// <summary>
        /// Encodes the text as UTF-8 and leaves _dataType alone, unlike InitTelegram; a Hangul
        /// syllable takes three bytes here but two in code page 949, so fixed offsets land
        /// differently for the same text.
        /// </summary>
        public void TelegramCheckerSet(string strTelegram)
        {
            this._arrTelegram = Encoding.UTF8.GetBytes(strTelegram);
            this._strTelegram = strTelegram;
        }

        /// <summary>
        /// Must run before SetTelegramDetail, which branches on the _dataType chosen here.
        /// </summary>
        public void InitTelegram(string strTelegram)
        {
            // Code page 949 stores each Hangul syllable in two bytes, and every detector offset
            // counts these bytes, not characters.
            _arrTelegram = Encoding.GetEncoding(949).GetBytes(strTelegram);
            _strTelegram = strTelegram;

            // Any text that Util.IsValidJson rejects goes down the byte-array path, including text
            // that is JSON-like but malformed.
            if (Util.IsValidJson(_strTelegram)) {
                _dataType = TelegramDataType.JsonP;
                UtilApp.selmelorLog(LogTag.TRANSACTION, "Jsonp 전문수신 확인:::");
            }
            else {
                _dataType = TelegramDataType.ByteArray;
                UtilApp.selmelorLog(LogTag.TRANSACTION, "Byte Array 전문수신 확인::");
            }
        }

        /// <summary>
        /// Returns the branch chosen; the order of the checks matters, because the first detector
        /// pair that reports OK wins and the JsonP detectors may already have shortened
        /// _arrTelegram by the time later pairs run.
        /// </summary>
        public TelegramBranch SetTelegramDetail()
        {

            // Each condition tries the plain detector first; || short-circuits, so the JsonP
            // variant runs only when the plain check did not return OK, and both variants can
            // leave fields changed even when they fail.
            if (_dataType == TelegramDataType.ByteArray) {
                // IsTelegram_JsonP_CT strips the first two bytes of any array of 67 or more bytes
                // starting with "CC" before it checks the shape, so such an array reaches the
                // later detectors already shortened.
                if (IsTelegram_CT() == TelegramCheckResponse.OK ||  IsTelegram_JsonP_CT() == TelegramCheckResponse.OK)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "Set Telegram Detail :: Telegram_CT() ");

                    // Every telegram accepted as CT clears the view model's IsCatCancel.
                    TransactionViewModel.GetInstance().IsCatCancel = false;

                    _telegramBranch = TelegramBranch.CT;
                    _telegramDistribution = TelegramDistribution.CAT;
                    // Only an empty Telegram_CT is created here; no fields are read from the bytes
                    // at this stage.
                    _posTelegram = new Telegram_CT();
                }
                else if (IsTelegram_Sub() == TelegramCheckResponse.OK ||  IsTelegram_JsonP_Sub() == TelegramCheckResponse.OK)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "Set Telegram Detail :: Telegram_Sub() ");

                    _telegramBranch = TelegramBranch.Sub;
                    // _setDistributesSub has no body, so the route is whatever IsTelegram_Sub or
                    // IsTelegram_JsonP_Sub already set, for example Sub_S1 for an S1 trade type.
                    _setDistributesSub();
                }
                else if (IsTelegram_AP() == TelegramCheckResponse.OK || IsTelegram_JsonP_AP() == TelegramCheckResponse.OK)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "Set Telegram Detail :: Telegram_AP() ");
                    _telegramBranch = TelegramBranch.AP;
                    // AP telegrams are parsed from the (possibly prefix-stripped) bytes and always
                    // routed ByPass.
                    _posTelegram = Telegram_AP.SetTelegramField_Byte(_arrTelegram);
                    _telegramDistribution = TelegramDistribution.ByPass;
                }
                else if (IsTelegram_CP() == TelegramCheckResponse.OK || IsTelegram_JsonP_CP() == TelegramCheckResponse.OK)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "Set Telegram Detail :: Telegram_CP() ");
                    _telegramBranch = TelegramBranch.CP;
                    _isCPTelegram = true;
                    // CP telegrams also set _isCPTelegram and always go ByPass.
                    _posTelegram = Telegram_CP.SetTelegramField_Byte(_arrTelegram);
                    _telegramDistribution = TelegramDistribution.ByPass;
                }
                else if (IsTelegram_QB() == TelegramCheckResponse.OK || IsTelegram_JsonP_QB() == TelegramCheckResponse.OK)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "Set Telegram Detail :: Telegram_QB() ");
                    // QB and TC telegrams share the Telegram_NI QB parser; the route and
                    // _telegramBranch were already set by the detector, and _setDistributeQB may
                    // still downgrade the result to ERROR.
                    _posTelegram = Telegram_NI.SetQBTelegramField_Byte(_arrTelegram);
                    _setDistributeQB();
                }
                else if (IsTelegram_CQ() == TelegramCheckResponse.OK || IsTelegram_JsonP_CQ() == TelegramCheckResponse.OK)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "Set Telegram Detail :: Telegram_CQ() ");
                    _posTelegram = Telegram_CQ.SetTelegramField_Byte(_arrTelegram);
                    // CQ telegrams are routed CRYPTO; the branch comes from the detector.
                    _telegramDistribution = TelegramDistribution.CRYPTO;
                }
                else if (IsTelegram_CI() == TelegramCheckResponse.OK ||  IsTelegram_JsonP_CI() == TelegramCheckResponse.OK)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "Set Telegram Detail :: Telegram_CI() ");
                    _posTelegram = Telegram_CI.SetTelegramField_Byte(_arrTelegram);

                    // Either a "SMPL" marker anywhere in Reserved or a TradeType of "20" marks the
                    // CI telegram as NoPin.
                    if (((Telegram_CI)_posTelegram).Reserved.Contains("SMPL") || ((Telegram_CI)_posTelegram).TradeType == "20")
                    {
                        _isNoPin = true;
                    }

                    _isCITelegram = true;
                    _telegramDistribution = TelegramDistribution.Normal;

                    // Byte 270 is read from the current array, which for a JsonP CI telegram is
                    // already missing its two-byte prefix; an 'N' there switches the route from
                    // Normal to ByPass.
                    if (_arrTelegram[270] == 'N')
                    {
                        _telegramDistribution = TelegramDistribution.ByPass;
                    }
                }
                else if (IsTelegram_NI() == TelegramCheckResponse.OK || IsTelegram_JsonP_NI() == TelegramCheckResponse.OK)
                {
                    // Any exception from parsing or from _setDistributeNI lands in the catch
                    // below; the fallback replaces branch, response and telegram, but flags
                    // already set during the failed attempt stay set.
                    try
                    {
                        UtilApp.selmelorLog(LogTag.TRANSACTION, "Set Telegram Detail :: Telegram_NI() ");
                        _telegramBranch = TelegramBranch.NI;
                        _posTelegram = Telegram_NI.SetTelegramField_Byte(_arrTelegram);
                        _setDistributeNI();
                    }
                    catch
                    {
                        SetDummyTelegram();
                    }
                }
                else
                {
                    // Reached when every detector pair failed; the last one, IsTelegram_JsonP_NI,
                    // has just reset _telegramDistribution to NONE.
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "Set Telegram Detail :: Telegram_Dummy() ");
                    SetDummyTelegram();
                }
            }
            else if (_dataType == TelegramDataType.JsonP) {

                // Parse errors, a JSON shape rejected by IsJsonFormat, or any exception while
                // converting or distributing all end in the dummy telegram.
                try {
                    
                    JsonDocument doc = JsonDocument.Parse(_strTelegram);
                    if (IsJsonFormat(doc)) {
                        // IsJsonParsing stays true only while the fields are read and the byte
                        // form is produced, and is cleared before distribution runs.
                        _isJsonTelegramParsing = true;
                        _telegramBranch = TelegramBranch.NI;
                        // JSON input always takes the NI branch, including JSON whose TRADEFLAG is
                        // a Sub trade type, which IsJsonFormat accepts without the other keys.
                        _posTelegram = Telegram_NI.SetTelegramField_Json(doc);

                        // The converted bytes replace the code page 949 text bytes so later byte
                        // handling, including the MI patch in _setDistributeNI, works on the fixed
                        // NI layout.
                        _arrTelegram = _posTelegram.GetData();

                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "JsonP telegram converted, length: " + _arrTelegram.Length);
                        _isJsonTelegramParsing = false;
                        _setDistributeNI();
                        // Set explicitly here because no IsTelegram_* detector runs on the JSON
                        // path.
                        _checkResponse = TelegramCheckResponse.OK;
                    }
                    else {
                        SetDummyTelegram();
                    }
                }
                catch {
                    SetDummyTelegram();
                }
            }

            // NONE means the dummy telegram was produced; callers can also check CheckResponse,
            // which is ERROR in that case.
            return _telegramBranch;
        }

        /// <summary>
        /// Replaces the telegram with a default Telegram_NI and its bytes, so downstream code
        /// always has a well-formed NI layout to reply with; _telegramDistribution is left as the
        /// detectors last set it.
        /// </summary>
        private void SetDummyTelegram()
        {
            _telegramBranch = TelegramBranch.NONE;
            _checkResponse = TelegramCheckResponse.ERROR;   // 알 수 없는 전문: 1001 오류 응답

            _posTelegram = new Telegram_NI();

            _arrTelegram = _posTelegram.GetData();
        }

        /// <summary>
        /// No body: Sub telegrams keep the route chosen by their detector.
        /// </summary>
        private void _setDistributesSub()
        {
        }

        /// <summary>
        /// Reads flags and route from a parsed Telegram_NI; the checks run in a fixed order and
        /// later route assignments overwrite earlier ones, ending with the trade-type filter and
        /// the NONE-to-Normal default.
        /// </summary>
        private void _setDistributeNI()
        {
            // TrackII and EncryptInfo are decoded with Telegram.KsEnc and then Base64-decoded to
            // UTF-8 text; the QB path skips the Base64 step for track 2.
            string track2Info = Telegram.KsEnc.GetString(((Telegram_NI) _posTelegram).TrackII);
            string encryptValue = Telegram.KsEnc.GetString(((Telegram_NI) _posTelegram).EncryptInfo);
            encryptValue = Encoding.UTF8.GetString(Util.Base64ToBytes(encryptValue));
            track2Info = Encoding.UTF8.GetString(Util.Base64ToBytes(track2Info));

            // TransType3 "0420" marks a cancel; combined with track 2 text "KSVTR" it also records
            // UniqueNo and routes ByPass.
            if (((Telegram_NI)_posTelegram).TransType3 == "0420")
            {
                _isCancel = true;
                if (track2Info.Trim() == "KSVTR")
                {
                    _vantrValue = ((Telegram_NI) _posTelegram).UniqueNo;
                    _telegramDistribution = TelegramDistribution.ByPass;
                    _isVanTR = true;
                }
            }

            // A substring match: "XCASHICNOCHECK" sets _isCINOCheck here but not _isCashICFirst,
            // which needs the trimmed CardNo to equal the text exactly.
            if (((Telegram_NI) _posTelegram).CardNo.Contains("CASHICNOCHECK"))
            {
                _isCINOCheck = true;
            }

            // Simple-pay test: TransType SP, MS or IC with a trimmed Reserved of KSV, KSI, KSA,
            // KSOR or KSOD, or TransType PC, MP or MS with Reserved 11PY or SKPY.
            if ((
                    (((Telegram_NI) _posTelegram).TransType == "SP" ||
                     ((Telegram_NI) _posTelegram).TransType == "MS" ||
                     ((Telegram_NI) _posTelegram).TransType == "IC"
                    )
                    &&
                    (((Telegram_NI) _posTelegram).Reserved.Trim() == "KSV" ||
                     ((Telegram_NI) _posTelegram).Reserved.Trim() == "KSI" ||
                     ((Telegram_NI) _posTelegram).Reserved.Trim() == "KSA" ||
                     ((Telegram_NI)_posTelegram).Reserved.Trim() == "KSOR" ||
                     ((Telegram_NI)_posTelegram).Reserved.Trim() == "KSOD"
                    )
                )
                ||
                (
                    (((Telegram_NI) _posTelegram).TransType == "PC" || ((Telegram_NI) _posTelegram).TransType == TermFwMultiPc ||
                     ((Telegram_NI) _posTelegram).TransType == "MS") &&
                    (((Telegram_NI) _posTelegram).Reserved.Trim() == "11PY" ||
                     ((Telegram_NI) _posTelegram).Reserved.Trim() == "SKPY")
                )
            )
            {
                // TransType "SP" with Reserved "KSV" sets _isSpeedTransaction, as does MS or IC
                // with TransType2 "80"; IC with TransType2 "01" and Reserved "KSI" sets
                // _isSpeedTransactionPay instead, and IC with any other TransType2 sets neither.
                if (((((Telegram_NI) _posTelegram).TransType == "MS" || ((Telegram_NI) _posTelegram).TransType == "IC") && ((Telegram_NI) _posTelegram).TransType2 == "80")
                    || ((Telegram_NI)_posTelegram).TransType != "MS" && ((Telegram_NI)_posTelegram).TransType != "IC") {
                    _isSpeedTransaction = true;
                }
                else if (((Telegram_NI) _posTelegram).TransType2 == "01") {
                    if (((Telegram_NI)_posTelegram).Reserved.Contains("KSI") || ((Telegram_NI)_posTelegram).Reserved.Contains("KSV")) {
                        _isSpeedTransactionPay = true;
                    }
                }
                
                
                // Within the simple-pay case, any non-blank decoded track 2 text routes ByPass.
                if (track2Info.Trim().Length > 0)
                {
                    _telegramDistribution = TelegramDistribution.ByPass;
                }
            }
            else if (((Telegram_NI) _posTelegram).TransType == "TC")
            {
                _isTcTelegram = true;
            }

            if (((Telegram_NI) _posTelegram).TransType == "BQ")
            {
                // Later checks, including the trade-type filter further down, can still replace
                // this Sub_BQ route.
                _telegramDistribution = TelegramDistribution.Sub_BQ;
            }

            // 카드번호가 1355555555555 인 것으로 수신되는 상품권이 있어 예외처리 20141007
            // track2 정보와 DCC 데이터에 존재 20150417
            if (((Telegram_NI) _posTelegram).CardNo.Trim() == "INFINITY")
            {
                // Exact match after trimming; the CASHICNOCHECK case below is exclusive with this
                // one.
                _isInfinity = true;
            }
            else if (((Telegram_NI) _posTelegram).CardNo.Trim() == "CASHICNOCHECK")
            {
                _isCashICFirst = true;
            }

            // Encrypt is read as one code: "K" turns on kiosk mode with the trimmed Software field
            // as handle, "A" and "M" set their own flags.
            if (((Telegram_NI)_posTelegram).Encrypt == "K")
            {
                _isKIOSKMode = true;
                _kiosk_handle = ((Telegram_NI)_posTelegram).Software?.Trim();
            }
            else if (((Telegram_NI) _posTelegram).Encrypt == "A") {
                _isACK_EOT_NOT_Send = true;
            }
            else if (((Telegram_NI)_posTelegram).Encrypt == "M")
            {
                _isMultiVan = true;
            }

            // Compared after trimming, so "START" padded with spaces still matches; any other text
            // sets none of the four flags.
            if (encryptValue.Trim() == "START")
            {
                _isTIT_Start = true;
            }
            else if (encryptValue.Trim() == "ING")
            {
                _isTIT_Ing = true;
            }
            else if (encryptValue.Trim() == "END")
            {
                _isTIT_End = true;
            }
            else if (encryptValue.Trim() == "PRT")
            {
                _isCAT_Print = true;
            }

            // An IC telegram with PosEntryMode "Q" is marked as QR.
            if (((Telegram_NI) _posTelegram).TransType == "IC" && ((Telegram_NI) _posTelegram).PosEntryMode == "Q")
            {
                _isQR = true;
            }

            //DCC
            // 정상만 처리 2020-11-16 4번째자리 데이터 보고 구분하는게 아니라 길이보고 판단함.
            if (((Telegram_NI) _posTelegram).TransType4 == "D" && ((Telegram_NI) _posTelegram).DccData.Trim().Length == 60)
            {
                // The first character is taken from the untrimmed field, so leading spaces keep
                // _isDccCurr false even when the trimmed length is 60.
                if (((Telegram_NI) _posTelegram).DccData.Substring(0, 1) == "0" ||
                    ((Telegram_NI) _posTelegram).DccData.Substring(0, 1) == "A")
                {
                    _isDccCurr = true;
                }
            }

            //DCC1 TTR
            if (((Telegram_NI) _posTelegram).TransType2 == "13" &&
                ((Telegram_NI) _posTelegram).TransType4 == "D" &&
                ((Telegram_NI) _posTelegram).DccData.Trim() == "ONETR"
            )
            {
                // All three fields must match at once; TransType4 "D" alone does not set this.
                _isDcc1Ttr = true;
            }

            //TaxRefund
            if (((Telegram_NI) _posTelegram).TransType == "PC" &&
                ((Telegram_NI) _posTelegram).TransType4 == "T")
            {
                // PC with TransType4 "T" routes ByPass and sets _isTaxRefund.
                _isTaxRefund = true;
                _telegramDistribution = TelegramDistribution.ByPass;
            }

            //KAKAOCard
            if (((Telegram_NI) _posTelegram).Reserved == "KKOM" || ((Telegram_NI) _posTelegram).DccData.Contains("KKOM"))
            {
                // Reserved must equal "KKOM" untrimmed, or DccData must contain it anywhere; the
                // route becomes ByPass for any trade type, but only MS sets _isKAKAOCard.
                _telegramDistribution = TelegramDistribution.ByPass;
                if (((Telegram_NI) _posTelegram).TransType == "MS")
                {
                    _isKAKAOCard = true;
                }
            }

            //LPAY
            if (((Telegram_NI) _posTelegram).Reserved == "LPAY")
            {
                // Exact, untrimmed match on Reserved.
                _isLpay = true;
                _telegramDistribution = TelegramDistribution.ByPass;
            }

            // MP with TransType2 "25" and a trimmed Reserved of "SSG" goes ByPass.
            if (((Telegram_NI) _posTelegram).TransType == TermFwMultiPc && ((Telegram_NI) _posTelegram).TransType2 == "25" &&
                ((Telegram_NI) _posTelegram).Reserved.Trim() == "SSG")
            {
                _telegramDistribution = TelegramDistribution.ByPass;
            }

            //UnionPay
            if (((Telegram_NI) _posTelegram).Reserved.Trim() == "E" && !string.IsNullOrEmpty(SelmelorConfig.Instance.SignpadPort))
            {
                // Depends on configuration as well as the telegram: with no sign pad port
                // configured, Reserved "E" does not set _isUnionPay.
                _isUnionPay = true;
            }

            //현금영수증
            if (((Telegram_NI) _posTelegram).TransType == "PC" && !string.IsNullOrEmpty(track2Info.Trim()))
            {
                // PC telegrams carrying track 2 text go ByPass whether or not the earlier
                // simple-pay or tax-refund rules applied.
                _telegramDistribution = TelegramDistribution.ByPass;
            }

            // CASH / ETC CASH 현금영수증 거래일때
            if (((Telegram_NI) _posTelegram).TransType == "CH" &&
                !string.IsNullOrEmpty(track2Info.Trim()))
            {
                // CH telegrams go ByPass only with track 2 text; without it the route stays as set
                // above.
                _telegramDistribution = TelegramDistribution.ByPass;
            }

            //현금영수증조회
            if (((Telegram_NI) _posTelegram).TransType == "HK")
            {
                // HK splits on track 2: with text it goes ByPass, without it _isReceiptCard is set
                // and the route is left alone.
                if (!string.IsNullOrEmpty(track2Info.Trim()))
                {
                    _telegramDistribution = TelegramDistribution.ByPass;
                }
                else
                {
                    _isReceiptCard = true;
                }
            }

            // For MI the PosEntryMode decides: a single space rewrites the trade type and routes
            // Normal, "Q" routes ByPass and sets _isNaverPay.
            if (((Telegram_NI) _posTelegram).TransType == "MI")
            {
                if (((Telegram_NI) _posTelegram).PosEntryMode == " ")
                {
                    // Writes ASCII "IC" into bytes 5 and 6 of the request bytes, right after the
                    // STX that IsTelegram_NI expects at index 4.
                    Array.Copy(Encoding.ASCII.GetBytes("IC"), 0, _arrTelegram, 5, 2);
                    _telegramDistribution = TelegramDistribution.Normal;
                }

                if (((Telegram_NI) _posTelegram).PosEntryMode == "Q")
                {
                    _telegramDistribution = TelegramDistribution.ByPass;
                    _isNaverPay = true;
                }
            }

            // Needs MP, TransType2 "25" and an untrimmed Reserved of "TOSS".
            if (((Telegram_NI) _posTelegram).TransType == TermFwMultiPc && ((Telegram_NI) _posTelegram).TransType2 == "25" &&
                ((Telegram_NI) _posTelegram).Reserved == "TOSS")
            {
                _telegramDistribution = TelegramDistribution.ByPass;

                // Substring(0, 8) throws when the decoded track 2 text is shorter than 8
                // characters; that exception reaches SetTelegramDetail, which then substitutes the
                // dummy telegram.
                if (track2Info.Substring(0, 8) == "70550001")
                {
                    _isTossCard = true;
                }
            }

            // Key-in needs PosEntryMode "K" with no track 2 text; HK is excluded because an empty
            // track 2 there already means _isReceiptCard.
            if (((Telegram_NI) _posTelegram).PosEntryMode == "K" && string.IsNullOrEmpty(track2Info.Trim()) &&
                ((Telegram_NI) _posTelegram).TransType != "HK")
            {
                _isKeyIn = true;
            }

		    // For a TransType outside this list, and not a Sub trade type, every route chosen
		    // above is dropped to NONE, which the last step turns into Normal; MI with
		    // PosEntryMode "Q" and SP are exempt, so an SP simple-pay telegram with track 2 text
		    // keeps ByPass.
		    if (!(((Telegram_NI) _posTelegram).TransType == "MS" ||
		          ((Telegram_NI) _posTelegram).TransType == "IC" ||
		          ((Telegram_NI) _posTelegram).TransType == "HK" ||
		          ((Telegram_NI) _posTelegram).TransType == "PC" ||
		          ((Telegram_NI) _posTelegram).TransType == "CH" ||
		          ((Telegram_NI) _posTelegram).TransType == TermFwMultiPc ||
		          ((Telegram_NI) _posTelegram).TransType == "IP" ||
		          ((Telegram_NI) _posTelegram).TransType == "TO" ||
		          isTradeType_Sub(((Telegram_NI) _posTelegram).TransType)))
		    {
			    //emv가 아닌 경우 배분서버로 전송하지 않는 전문 (NA, NB, NC, ND, NT, NI, CI, QB, NP, RF)
			    //보안POS 일때 QR 인식에서 MI 도 배분서버로 안가도록 처리한다.
			    if (!(((Telegram_NI) _posTelegram).TransType == "MI" && ((Telegram_NI) _posTelegram).PosEntryMode == "Q"))
			    {

				    if (((Telegram_NI) _posTelegram).TransType != "SP")
				    {
					    _telegramDistribution = TelegramDistribution.NONE;
				    }

			    }
		    }

            // SignType codes: blank or "F", "T", "K" and "S" delete the stored sign image first;
            // "P" keeps the existing image, and "X" and "N" only set their flag; any other code
            // sets no sign flag.
            if (((Telegram_NI) _posTelegram).SignType.Trim() == "" || ((Telegram_NI) _posTelegram).SignType == "F")
            {
                _isSignWelleRex = true;
                UtilApp.DeleteFile(AppDefine.PathSignBmp);
            }
            else if (((Telegram_NI) _posTelegram).SignType == "T")
            {
                _isSignForceScreen = true;
                UtilApp.DeleteFile(AppDefine.PathSignBmp);
            }
            else if (((Telegram_NI) _posTelegram).SignType == "K")
            {
                _isSignForceScreenKiosk = true;
                UtilApp.DeleteFile(AppDefine.PathSignBmp);
            }
            else if (((Telegram_NI) _posTelegram).SignType == "P")
            {
                _isSignPrevUse = true;
            }
            else if (((Telegram_NI) _posTelegram).SignType == "S")
            {
                // Only "S" copies the telegram's SignData into _strSignData.
                _isSignMadePOS = true;

                _strSignData = ((Telegram_NI) _posTelegram).SignData;
                UtilApp.DeleteFile(AppDefine.PathSignBmp);
            }
            else if (((Telegram_NI) _posTelegram).SignType == "X")
            {
                _isSignNoUse = true;
            }
            else if (((Telegram_NI) _posTelegram).SignType == "N")
            {
                _isSignNoUseDefault = true;
            }

            // Guarantees that _setDistributeNI never leaves the route at NONE.
            if (_telegramDistribution == TelegramDistribution.NONE)
            {
                _telegramDistribution = TelegramDistribution.Normal;
            }
        }

        /// <summary>
        /// QB counterpart of _setDistributeNI with a narrower rule set: an empty-TransFormData
        /// check, the 0420/KSVTR cancel case and the same SignType codes; the sign rules here
        /// repeat those in _setDistributeNI and must change together for the codes to mean the same
        /// in both paths.
        /// </summary>
        private void _setDistributeQB()
        {
            // A QB telegram whose TransFormData decodes (EUC-KR) to blank text is marked ERROR
            // with branch NONE; the method keeps going, so cancel and sign flags are still set and
            // SetTelegramDetail returns NONE.
            if (_isQBTelegram && string
                    .IsNullOrEmpty(Util.ByteArrayToSubByteEucKr(((Telegram_NI)_posTelegram).TransFormData, 0, ((Telegram_NI)_posTelegram).TransFormData.Length).Trim()))
            {
                _checkResponse = TelegramCheckResponse.ERROR;
                _telegramBranch = TelegramBranch.NONE;
            }

            // Only KsEnc-decoded, unlike the NI path which also Base64-decodes the track 2 field.
            string track2Info = Telegram.KsEnc.GetString(((Telegram_NI) _posTelegram).TrackII);
            
            // A 0420 QB cancel with "KSVTR" goes ByPass, but unlike NI no UniqueNo is stored in
            // _vantrValue.
            if (((Telegram_NI) _posTelegram).TransType3 == "0420")
            {
                _isCancel = true;
                if (track2Info.Trim() == "KSVTR")
                {
                    _telegramDistribution = TelegramDistribution.ByPass;
                    _isVanTR = true;
                }
            }

            //서명처리
            if (((Telegram_NI) _posTelegram).SignType.Trim() == "" || ((Telegram_NI) _posTelegram).SignType == "F")
            {
                // Same SignType mapping as _setDistributeNI; blank or "F" selects the built-in
                // sign handling and deletes the old sign image.
                _isSignWelleRex = true;
                UtilApp.DeleteFile(AppDefine.PathSignBmp);
            }
            else if (((Telegram_NI) _posTelegram).SignType == "T")
            {
                _isSignForceScreen = true;
                UtilApp.DeleteFile(AppDefine.PathSignBmp);
            }
            else if (((Telegram_NI) _posTelegram).SignType == "K")
            {
                _isSignForceScreenKiosk = true;
                UtilApp.DeleteFile(AppDefine.PathSignBmp);
            }
            else if (((Telegram_NI) _posTelegram).SignType == "P")
            {
                _isSignPrevUse = true;
            }
            else if (((Telegram_NI) _posTelegram).SignType == "S")
            {
                _isSignMadePOS = true;

                _strSignData = ((Telegram_NI) _posTelegram).SignData;
                UtilApp.DeleteFile(AppDefine.PathSignBmp);
            }
            else if (((Telegram_NI) _posTelegram).SignType == "X")
            {
                _isSignNoUse = true;
            }
            else if (((Telegram_NI) _posTelegram).SignType == "N")
            {
                _isSignNoUseDefault = true;
            }
        }

        /// <summary>
        /// Accepts a root object whose TRADEFLAG is a Sub trade type, or one that has all four keys
        /// TRADEFLAG, TELEGRAMFLAG, TERMID and AMT; for example, a root with only TRADEFLAG, TERMID
        /// and AMT (non-Sub flag) counts 3 and is rejected.
        /// </summary>
        private bool IsJsonFormat(JsonDocument doc) {
            int kCount = 0;
            JsonElement root = doc.RootElement;

            // TryGetProperty throws when the root is not an object (an array, say), and GetString
            // throws when TRADEFLAG is not a string; both cases fall to the catch and return
            // false.
            try {
                JsonElement trdFlag;
                if (root.TryGetProperty("TRADEFLAG", out trdFlag)) {
                    // A Sub TRADEFLAG returns true before the other keys are looked at, so such
                    // JSON needs no TELEGRAMFLAG, TERMID or AMT.
                    if (isTradeType_Sub(trdFlag.GetString())) {
                        return true;
                    }
                    kCount++;
                }

                JsonElement telgFlag;
                if (root.TryGetProperty("TELEGRAMFLAG", out telgFlag)) {
                    kCount++;
                }
                
                JsonElement termId;
                if (root.TryGetProperty("TERMID", out termId)) {
                    kCount++;
                }

                JsonElement amt;
                if (root.TryGetProperty("AMT", out amt)) {
                    kCount++;
                }
            }
            catch {
                return false;
            }

            // Only the presence of the keys is counted; their values are not checked.
            if (kCount < 4) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps a scanned code to a SimplepayTransType by prefix and length, tested top to bottom
        /// with the first match winning; NAVER and the 70550001 TOSS prefix also set _isNaverPay or
        /// _isTossCard as a side effect.
        /// </summary>
        public SimplepayTransType GetSimplepayTransType(string qrNumber) {
	        SimplepayTransType transType = SimplepayTransType.NONE;
	        try
	        {
		        // The first test already takes 7 characters, so any code shorter than 7 throws
		        // here and the method returns NONE.
		        if (qrNumber.Substring(0, 7) == "hQVDUFY")
		        {
			        transType = SimplepayTransType.NAVER;
			        _isNaverPay = true;
		        }
		        else if (qrNumber.Substring(0, 6) == "281006")
		        {
			        // Six-character prefixes are compared for KAKAO and LPAY; only the matching
			        // enum value is returned, no flag is set.
			        transType = SimplepayTransType.KAKAO;
		        }
		        else if (qrNumber.Substring(0, 6) == "871055")
		        {
			        transType = SimplepayTransType.LPAY;
		        }
		        else if (qrNumber.Substring(0, 2) == "3-" || qrNumber.Substring(0, 6) == "800088")
		        {
			        // Either a "3-" start or the six-digit prefix maps to ZERO.
			        transType = SimplepayTransType.ZERO;
		        }
		        // 12111201311459567 내국인
		        else if ((qrNumber.Substring(0, 2) == "10" || qrNumber.Substring(0, 2) == "11" || qrNumber.Substring(0, 2) == "12" || qrNumber.Substring(0, 2) == "13" || qrNumber.Substring(0, 2) == "14" || qrNumber.Substring(0, 2) == "15")
		                 && qrNumber.Length == 18)
		        {
			        // WECHAT needs both a first two digits from 10 to 15 and exactly 18
			        // characters; 17 or 19 characters with the same start fall through to the
			        // tests below.
			        transType = SimplepayTransType.WECHAT;
		        }
		        // 28089901131006723936400055
		        else if ((qrNumber.Substring(0, 2) == "25" || qrNumber.Substring(0, 2) == "26" || qrNumber.Substring(0, 2) == "27" || qrNumber.Substring(0, 2) == "28" || qrNumber.Substring(0, 2) == "29" || qrNumber.Substring(0, 2) == "30")
		                 && qrNumber.Length >= 17 && qrNumber.Length <= 24)
		        {
			        // ALI covers starts 25 to 30 with 17 to 24 characters.
			        transType = SimplepayTransType.ALI;
		        }
		        else if (qrNumber.Substring(0, 8) == "70550001")
		        {
			        // The eight-character TOSS prefix is tested before the seven-character one, so
			        // only codes beginning "70550001" set _isTossCard.
			        transType = SimplepayTransType.TOSS;
			        _isTossCard = true;
		        }
		        else if (qrNumber.Substring(0, 7) == "7055000")
		        {
			        // Also where a 7-character code reaches this point: the Substring(0, 8) just
			        // above throws for it, so a 7-character code starting "40" returns NONE rather
			        // than LINE.
			        transType = SimplepayTransType.TOSS;
		        }
		        else if (qrNumber.Substring(0, 2) == "40" && qrNumber.Length <= 24)
		        {
			        transType = SimplepayTransType.LINE;
		        }
		        else if (qrNumber.Length == 21)
		        {
			        // Last fallback: any other 21-character code is treated as AppCard.
			        transType = SimplepayTransType.AppCard;
		        }

	        }
	        catch (Exception)
	        {
		        // Null input and codes too short for a Substring test both end here.
		        return SimplepayTransType.NONE;
	        }

	        return transType;
        }

        /// <summary>
        /// Resets response and route, then requires at least 455 bytes, a trade type in the NI
        /// range, STX at byte 4, FS at byte 191, and ETX (3) and CR (13) as the last two bytes; for
        /// a 455-byte telegram those are bytes 453 and 454.
        /// </summary>
        public TelegramCheckResponse IsTelegram_NI()
        {
            _checkResponse = TelegramCheckResponse.NONE;
            _telegramDistribution = TelegramDistribution.NONE;
            
            int telegramLength = _arrTelegram.Length;
            
            // length must be larger than (193 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 455)
            {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            // The trade type is read by UtilApp.GetTradeType from the current bytes and must fall
            // in the NI enum range 0 to 19.
            string tradeType = UtilApp.GetTradeType(_arrTelegram);

            if (!isTradeType_NI(tradeType))
            {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            // The branch is set before the framing checks, so a framing ERROR still leaves NI
            // here.
            _telegramBranch = TelegramBranch.NI;
            if (_arrTelegram[4] != DataUtil.ASCII_STX)
            {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            if (_arrTelegram[191] != DataUtil.ASCII_FS)
            {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            // End of Data 3, End of Text 13
            if (_arrTelegram[telegramLength - 2] != 3)
            {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            if (_arrTelegram[telegramLength - 1] != 13)
            {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            return _checkResponse = TelegramCheckResponse.OK;
        }

        /// <summary>
        /// Accepts any array of at least 452 bytes starting "AP" or "BP" and strips those two
        /// bytes, with no trade-type or framing check; it runs last in the chain, so earlier
        /// detectors have already had their chance at the same bytes.
        /// </summary>
        public TelegramCheckResponse IsTelegram_JsonP_NI() {
            _checkResponse = TelegramCheckResponse.NONE;
            _telegramDistribution = TelegramDistribution.NONE;

            int telegramLength = _arrTelegram.Length;

            // length must be larger than (193 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 452) {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            _telegramBranch = TelegramBranch.NI;

            // Anything of sufficient length without the prefix is reported as ERROR rather than
            // NONE.
            if (Util.BytesToSubString(_arrTelegram, 0, 2) != "AP" && Util.BytesToSubString(_arrTelegram, 0, 2) != "BP") {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            telegramLength = _arrTelegram.Length;
            
            // The copy drops the two prefix bytes and keeps the rest; a 460-byte input becomes 458
            // bytes.
            byte[] newTmp = new byte[(telegramLength - 2)];
            Array.Copy(_arrTelegram, 2, newTmp, 0, newTmp.Length);

            _arrTelegram = newTmp;
            
            return _checkResponse = TelegramCheckResponse.OK;
        }

        /// <summary>
        /// Requires "AP" and at least 1121 bytes, strips the prefix, then accepts QB (ByPass) or TC
        /// (Normal); unlike IsTelegram_QB it does not check STX, ETX or CR.
        /// </summary>
        public TelegramCheckResponse IsTelegram_JsonP_QB() {
            _checkResponse = TelegramCheckResponse.NONE;

            int telegramLength = _arrTelegram.Length;

            // length must be larger than (193 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 1121) {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            // The branch is set before the prefix test, so a non-"AP" input still leaves QB in
            // _telegramBranch.
            _telegramBranch = TelegramBranch.QB;

            if (Util.BytesToSubString(_arrTelegram, 0, 2) != "AP") {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            telegramLength = _arrTelegram.Length;

            byte[] newTmp = new byte[(telegramLength - 2)];
            Array.Copy(_arrTelegram, 2, newTmp, 0, newTmp.Length);

            // The flags and route are set before the array is replaced; any other trade type
            // returns NONE and keeps the unstripped bytes.
            if (UtilApp.GetTradeType(newTmp) == TelegramTradeTypeName.QB.ToString()) {
                _isQBTelegram = true;
                _telegramDistribution = TelegramDistribution.ByPass;
            }
            else if (UtilApp.GetTradeType(newTmp) == TelegramTradeTypeName.TC.ToString()) {
                _isTcTelegram = true;
                _telegramDistribution = TelegramDistribution.Normal;
            }
            else {
                return _checkResponse = TelegramCheckResponse.NONE;
            }


            _arrTelegram = newTmp;

            return _checkResponse = TelegramCheckResponse.OK;
        }

        /// <summary>
        /// Requires at least 414 bytes, the AP trade type, STX at byte 4 and ETX/CR as the last two
        /// bytes.
        /// </summary>
        private TelegramCheckResponse IsTelegram_AP()
        {
            // length must be larger than (171 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 414)
            {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            if (UtilApp.GetTradeType(_arrTelegram) != TelegramTradeTypeName.AP.ToString())
            {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            _telegramBranch = TelegramBranch.AP;

            // A single combined test: any of the three framing bytes being wrong gives ERROR.
            if (_arrTelegram[4] != DataUtil.ASCII_STX || _arrTelegram[_arrTelegram.Length - 2] != 3 ||
                _arrTelegram[_arrTelegram.Length - 1] != 13)
            {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            return _checkResponse = TelegramCheckResponse.OK;
        }

        /// <summary>
        /// Accepts "AP" at bytes 0-1 or at bytes 2-3, always strips the first two bytes, then
        /// requires the AP trade type in what remains.
        /// </summary>
        private TelegramCheckResponse IsTelegram_JsonP_AP() {
            _checkResponse = TelegramCheckResponse.NONE;
            _telegramDistribution = TelegramDistribution.NONE;

            int telegramLength = _arrTelegram.Length;

            // length must be larger than (193 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 411) {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            _telegramBranch = TelegramBranch.AP;

            if (Util.BytesToSubString(_arrTelegram, 0, 2) != "AP" && Util.BytesToSubString(_arrTelegram, 2, 2) != "AP") {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            telegramLength = _arrTelegram.Length;

            // The array is replaced only after the trade-type test passes.
            byte[] newTmp = new byte[(telegramLength - 2)];
            Array.Copy(_arrTelegram, 2, newTmp, 0, newTmp.Length);

            if (UtilApp.GetTradeType(newTmp) != TelegramTradeTypeName.AP.ToString()) {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            _arrTelegram = newTmp;

            return _checkResponse = TelegramCheckResponse.OK;
        }

        /// <summary>
        /// Requires at least 423 bytes and one of the BE, BG or BI trade types, then the same
        /// STX/ETX/CR framing as the other detectors.
        /// </summary>
        private TelegramCheckResponse IsTelegram_CP()
        {
            // length must be larger than (171 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 423)
            {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            if (UtilApp.GetTradeType(_arrTelegram) != TelegramTradeTypeName.BE.ToString() &&
                UtilApp.GetTradeType(_arrTelegram) != TelegramTradeTypeName.BG.ToString() &&
                UtilApp.GetTradeType(_arrTelegram) != TelegramTradeTypeName.BI.ToString()
                )
            {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            _telegramBranch = TelegramBranch.CP;

            if (_arrTelegram[4] != DataUtil.ASCII_STX || _arrTelegram[_arrTelegram.Length - 2] != 3 ||
                _arrTelegram[_arrTelegram.Length - 1] != 13)
            {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            return _checkResponse = TelegramCheckResponse.OK;
        }

        /// <summary>
        /// Same BE/BG/BI rule as IsTelegram_CP applied after stripping an "AP" prefix, with no
        /// framing check.
        /// </summary>
        private TelegramCheckResponse IsTelegram_JsonP_CP() {
            _checkResponse = TelegramCheckResponse.NONE;
            _telegramDistribution = TelegramDistribution.NONE;

            int telegramLength = _arrTelegram.Length;

            // length must be larger than (193 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 420) {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            _telegramBranch = TelegramBranch.CP;

            if (Util.BytesToSubString(_arrTelegram, 0, 2) != "AP") {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            telegramLength = _arrTelegram.Length;

            byte[] newTmp = new byte[(telegramLength - 2)];
            Array.Copy(_arrTelegram, 2, newTmp, 0, newTmp.Length);

            if (UtilApp.GetTradeType(newTmp) != TelegramTradeTypeName.BE.ToString() &&
                UtilApp.GetTradeType(newTmp) != TelegramTradeTypeName.BG.ToString() &&
                UtilApp.GetTradeType(newTmp) != TelegramTradeTypeName.BI.ToString()
            ) {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            _arrTelegram = newTmp;

            return _checkResponse = TelegramCheckResponse.OK;
        }

        /// <summary>
        /// Requires at least 1124 bytes and a QB or TC trade type; the flags and route are set
        /// before the framing check, so they stay set even when the result is ERROR.
        /// </summary>
        private TelegramCheckResponse IsTelegram_QB()
        {
            // length must be larger than (193 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 1124)
            {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            if (UtilApp.GetTradeType(_arrTelegram) != TelegramTradeTypeName.QB.ToString() &&
                UtilApp.GetTradeType(_arrTelegram) != TelegramTradeTypeName.TC.ToString()
            )
            {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            // QB routes ByPass, TC routes Normal; GetTradeType is re-read for each comparison.
            if (UtilApp.GetTradeType(_arrTelegram) == TelegramTradeTypeName.QB.ToString()) {
                _isQBTelegram = true;
                _telegramDistribution = TelegramDistribution.ByPass;
            }
            else if (UtilApp.GetTradeType(_arrTelegram) == TelegramTradeTypeName.TC.ToString()) {
                _isTcTelegram = true;
                _telegramDistribution = TelegramDistribution.Normal;
            }

            _telegramBranch = TelegramBranch.QB;

            if (_arrTelegram[4] != DataUtil.ASCII_STX || _arrTelegram[_arrTelegram.Length - 2] != 3 ||
                _arrTelegram[_arrTelegram.Length - 1] != 13)
            {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            return _checkResponse = TelegramCheckResponse.OK;
        }

        /// <summary>
        /// Requires at least 353 bytes, the CI trade type, STX at byte 4 and ETX/CR at the end.
        /// </summary>
        private TelegramCheckResponse IsTelegram_CI()
        {
            // length must be larger than (193 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 353)
            {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            if (UtilApp.GetTradeType(_arrTelegram) != TelegramTradeTypeName.CI.ToString())
            {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            _telegramBranch = TelegramBranch.CI;

            if (_arrTelegram[4] != DataUtil.ASCII_STX || _arrTelegram[_arrTelegram.Length - 2] != 3 ||
                _arrTelegram[_arrTelegram.Length - 1] != 13)
            {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            return _checkResponse = TelegramCheckResponse.OK;
        }

        /// <summary>
        /// Requires at least 244 bytes, the CQ trade type and the usual STX/ETX/CR framing.
        /// </summary>
        private TelegramCheckResponse IsTelegram_CQ()
        {
            // length must be larger than (193 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 244)
            {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            if (UtilApp.GetTradeType(_arrTelegram) != TelegramTradeTypeName.CQ.ToString())
            {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            _telegramBranch = TelegramBranch.CQ;

            if (_arrTelegram[4] != DataUtil.ASCII_STX || _arrTelegram[_arrTelegram.Length - 2] != 3 ||
                _arrTelegram[_arrTelegram.Length - 1] != 13)
            {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            return _checkResponse = TelegramCheckResponse.OK;
        }

        /// <summary>
        /// Strips an "AP" prefix and needs CQ afterwards; unlike the other JsonP detectors it sets
        /// the branch only after the trade type passes.
        /// </summary>
        public TelegramCheckResponse IsTelegram_JsonP_CQ() {
            _checkResponse = TelegramCheckResponse.NONE;
            _telegramDistribution = TelegramDistribution.NONE;

            int telegramLength = _arrTelegram.Length;

            // length must be larger than (149 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 245) {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            if (Util.BytesToSubString(_arrTelegram, 0, 2) != "AP") {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            telegramLength = _arrTelegram.Length;

            byte[] newTmp = new byte[(telegramLength - 2)];
            Array.Copy(_arrTelegram, 2, newTmp, 0, newTmp.Length);

            if (UtilApp.GetTradeType(newTmp) != TelegramTradeTypeName.CQ.ToString()) {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            _arrTelegram = newTmp;
            _telegramBranch = TelegramBranch.CQ;

            return _checkResponse = TelegramCheckResponse.OK;
        }

        /// <summary>
        /// Same pattern for CI: at least 350 bytes, "AP" prefix, CI trade type after stripping; the
        /// branch is set before the prefix test.
        /// </summary>
        public TelegramCheckResponse IsTelegram_JsonP_CI() {
            _checkResponse = TelegramCheckResponse.NONE;
            _telegramDistribution = TelegramDistribution.NONE;

            int telegramLength = _arrTelegram.Length;

            // length must be larger than (193 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 350) {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            _telegramBranch = TelegramBranch.CI;

            if (Util.BytesToSubString(_arrTelegram, 0, 2) != "AP") {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            telegramLength = _arrTelegram.Length;
            
            byte[] newTmp = new byte[(telegramLength - 2)];
            Array.Copy(_arrTelegram, 2, newTmp, 0, newTmp.Length);

            if (UtilApp.GetTradeType(newTmp) != TelegramTradeTypeName.CI.ToString()) {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            if (UtilApp.GetTradeType(newTmp) != TelegramTradeTypeName.CI.ToString()) {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            _arrTelegram = newTmp;
            return _checkResponse = TelegramCheckResponse.OK;
        }

        /// <summary>
        /// Recognises Sub telegrams by trade type and sets a Sub_* route for each; unknown types
        /// return ERROR so SetTelegramDetail moves on to the JsonP variant.
        /// </summary>
        private TelegramCheckResponse IsTelegram_Sub()
        {
            _checkResponse = TelegramCheckResponse.NONE;
            string tradeType;
            
            // length must be larger than (171 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 9)
            {
                return _checkResponse = TelegramCheckResponse.NONE;
            }

            // ERROR comes only when all three framing tests fail; a 9-byte array with STX at byte
            // 0 passes whatever its last two bytes are.
            if (_arrTelegram[0] != DataUtil.ASCII_STX && _arrTelegram[_arrTelegram.Length - 2] != 3 &&
                _arrTelegram[_arrTelegram.Length - 1] != 13)
            {
                _telegramBranch = TelegramBranch.Sub;
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            tradeType = UtilApp.GetTradeType(_arrTelegram);
            if (tradeType == TelegramTradeTypeName.S1.ToString())
            {
                _telegramDistribution = TelegramDistribution.Sub_S1;
            }
            else if (tradeType == TelegramTradeTypeName.S2.ToString() || tradeType == TelegramTradeTypeName.S3.ToString())
            {
                if (tradeType == TelegramTradeTypeName.S2.ToString())
                {
                    _telegramDistribution = TelegramDistribution.Sub_S2;
                }
                else
                {
                    _telegramDistribution = TelegramDistribution.Sub_S3;
                }

                // For S2 and S3 the letter at byte 7 selects the device: R, P, C, F or M, anything
                // else NONE.
                string subDeviceType = Util.BytesToSubString(_arrTelegram, 7, 1);
                switch(subDeviceType)
                {
                    case "R" : 
                        _subDeviceType = WelleRex.SubDeviceType.READER;
                        break;
                    case "P" :
                        _subDeviceType = WelleRex.SubDeviceType.SIGNPAD;
                        break;
                    case "C" :
                        _subDeviceType = WelleRex.SubDeviceType.CAT;
                        break;
                    case "F" :
                        _subDeviceType = WelleRex.SubDeviceType.RF;
                        break;
                    case "M" :
                        _subDeviceType = WelleRex.SubDeviceType.MULTIPAD;
                        break;
                    default :
                        _subDeviceType = WelleRex.SubDeviceType.NONE;
                        break;
                }
            }
            else if (tradeType == TelegramTradeTypeName.S4.ToString())
            {
                _telegramDistribution = TelegramDistribution.Sub_S4;
            }
            else if (tradeType == TelegramTradeTypeName.S5.ToString())
            {
                _telegramDistribution = TelegramDistribution.Sub_S5;
            }
            else if (tradeType == TelegramTradeTypeName.S6.ToString())
            {
                _telegramDistribution = TelegramDistribution.Sub_S6;
            }
            else if (tradeType == TelegramTradeTypeName.S7.ToString())
            {
                _telegramDistribution = TelegramDistribution.Sub_S7;
            }
            else if (tradeType == TelegramTradeTypeName.S8.ToString())
            {
                _telegramDistribution = TelegramDistribution.Sub_S8;
            }
            else if (tradeType == TelegramTradeTypeName.LT.ToString())
            {
                _telegramDistribution = TelegramDistribution.Sub_LT;
            }
            else if (tradeType == TelegramTradeTypeName.IT.ToString())
            {
                _telegramDistribution = TelegramDistribution.Sub_IT;
            }

            else if (tradeType == TelegramTradeTypeName.CB.ToString())
            {
                _telegramDistribution = TelegramDistribution.Sub_CB;
            }
            else if (tradeType == TelegramTradeTypeName.BQ.ToString())
            {
                _telegramDistribution = TelegramDistribution.Sub_BQ;
                // BQ and BN read 16 bytes from offset 7 as a kiosk handle; a non-blank value turns
                // on kiosk mode.
                if (Util.BytesToSubString(_arrTelegram, 7, 16).Trim() != "")
                {
                    _isKIOSKMode = true;
                    _kiosk_handle = Util.BytesToSubString(_arrTelegram, 7, 16).Trim();
                }
            }
            else if (tradeType == TelegramTradeTypeName.EX.ToString())
            {
                _telegramDistribution = TelegramDistribution.Sub_EX;
            } else if (tradeType == TelegramTradeTypeName.NP.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_NP;
            } else if (tradeType == TelegramTradeTypeName.UP.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_UP;
            } else if (tradeType == TelegramTradeTypeName.VR.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_VR;
            } else if (tradeType == TelegramTradeTypeName.BN.ToString())
            {
                _telegramDistribution = TelegramDistribution.Sub_BN;
                if (Util.BytesToSubString(_arrTelegram, 7, 16).Trim() != "")
                {
                    _isKIOSKMode = true;
                    _kiosk_handle = Util.BytesToSubString(_arrTelegram, 7, 16).Trim();
                }

            }
            //스톱전문
            else if (tradeType == TelegramTradeTypeName.ST.ToString())
            {
                // ST leaves the route unchanged and only sets the stop flag.
                _isTransactionStop = true;
            } else {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            return _checkResponse = TelegramCheckResponse.OK;
        }

        /// <summary>
        /// JsonP form of IsTelegram_Sub: fewer than 9 bytes or no "AP" prefix returns ERROR rather
        /// than NONE, and the stripped bytes replace _arrTelegram only when a known trade type
        /// matched.
        /// </summary>
        private TelegramCheckResponse IsTelegram_JsonP_Sub() {
            _checkResponse = TelegramCheckResponse.NONE;

            int telegramLength = _arrTelegram.Length;

            // length must be larger than (171 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 9 || Util.BytesToSubString(_arrTelegram, 0, 2) != "AP")
            {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            telegramLength = _arrTelegram.Length;

            byte[] newTmp = new byte[(telegramLength - 2)];
            Array.Copy(_arrTelegram, 2, newTmp, 0, newTmp.Length);

            string tradeType;

            // ERROR only when byte 0 is not STX and the last byte is not ETX; either one alone is
            // enough to continue.
            if (newTmp[0] != DataUtil.ASCII_STX && newTmp[newTmp.Length - 1] != 3) {
                _telegramBranch = TelegramBranch.Sub;
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            tradeType = UtilApp.GetTradeType(newTmp);
            if (tradeType == TelegramTradeTypeName.S1.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_S1;
            }
            else if (tradeType == TelegramTradeTypeName.S2.ToString() || tradeType == TelegramTradeTypeName.S3.ToString()) {
                if (tradeType == TelegramTradeTypeName.S2.ToString()) {
                    _telegramDistribution = TelegramDistribution.Sub_S2;
                }
                else {
                    _telegramDistribution = TelegramDistribution.Sub_S3;
                }

                string subDeviceType = Util.BytesToSubString(newTmp, 7, 1);
                switch (subDeviceType) {
                    case "R":
                        _subDeviceType = WelleRex.SubDeviceType.READER;
                        break;
                    case "P":
                        _subDeviceType = WelleRex.SubDeviceType.SIGNPAD;
                        break;
                    case "C":
                        _subDeviceType = WelleRex.SubDeviceType.CAT;
                        break;
                    case "F":
                        _subDeviceType = WelleRex.SubDeviceType.RF;
                        break;
                    case "M":
                        _subDeviceType = WelleRex.SubDeviceType.MULTIPAD;
                        break;
                    default:
                        _subDeviceType = WelleRex.SubDeviceType.NONE;
                        break;
                }
            }
            else if (tradeType == TelegramTradeTypeName.S4.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_S4;
            }
            else if (tradeType == TelegramTradeTypeName.S5.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_S5;
            }
            else if (tradeType == TelegramTradeTypeName.S6.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_S6;
            }
            else if (tradeType == TelegramTradeTypeName.S7.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_S7;
            }
            else if (tradeType == TelegramTradeTypeName.S8.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_S8;
            }
            else if (tradeType == TelegramTradeTypeName.LT.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_LT;
            }
            else if (tradeType == TelegramTradeTypeName.IT.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_IT;
            }

            else if (tradeType == TelegramTradeTypeName.CB.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_CB;
            }
            else if (tradeType == TelegramTradeTypeName.BQ.ToString()) {
                // Unlike IsTelegram_Sub, BQ and BN here do not read a kiosk handle.
                _telegramDistribution = TelegramDistribution.Sub_BQ;
            }
            else if (tradeType == TelegramTradeTypeName.EX.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_EX;
            }
            else if (tradeType == TelegramTradeTypeName.NP.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_NP;
            }
            else if (tradeType == TelegramTradeTypeName.UP.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_UP;
            }
            else if (tradeType == TelegramTradeTypeName.VR.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_VR;
            }
            else if (tradeType == TelegramTradeTypeName.BN.ToString()) {
                _telegramDistribution = TelegramDistribution.Sub_BN;

            }
            //스톱전문
            else if (tradeType == TelegramTradeTypeName.ST.ToString()) {
                _isTransactionStop = true;
            }
            else {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            _arrTelegram = newTmp;
            return _checkResponse = TelegramCheckResponse.OK;
        }

        /// <summary>
        /// Recognises CT telegrams by exact length, STX first and ETX at the end, and records the
        /// matching terminal firmware version in SelmelorConfig; other lengths of 8 or more bytes
        /// return NONE unless the bytes start with "CATPRINT".
        /// </summary>
        private TelegramCheckResponse IsTelegram_CT()
        {
            _checkResponse = TelegramCheckResponse.NONE;

            // Arrays under 8 bytes return NONE before the config save and before the "CATPRINT"
            // test, which reads 8 bytes.
            if (_arrTelegram.Length < 8)
            {
                return _checkResponse;
            }

            // 67 bytes with ETX at byte 66 and a CT trade type (enum 50 to 69) sets version V1.
            if (_arrTelegram.Length == 67)
            {
                if (_arrTelegram[0] == DataUtil.ASCII_STX && _arrTelegram[66] == 3)
                {
                    if (isTradeType_CT(UtilApp.GetTradeType(_arrTelegram)))
                    {
                        _checkResponse = TelegramCheckResponse.OK;
                        // The old version is kept so that, with ADSL enabled, _ecsr's response
                        // telegram is reinitialised only when the version actually changes, for
                        // example from V4 to V1.
                        string oldVersion = SelmelorConfig.Instance.CatVersion;
                        SelmelorConfig.Instance.CatVersion = TermFwV1;

                        //ADSL 통신중이고 CAT버전이 변경된경우
                        if (UtilApp.IsAdslEnabled() && oldVersion != TermFwV1) {
                            TransactionViewModel tr = TransactionViewModel.GetInstance();
                            if (tr._ecsr != null) {
                                tr._ecsr.ReinitializeResponseTelegram();
                            }
                        }
                    }
                    else
                    {
                        _checkResponse = TelegramCheckResponse.ERROR;
                    }
                }
                else
                {
                    _checkResponse = TelegramCheckResponse.ERROR;
                }
            }
            // PAYTRNRSP 전문은 CheckPos가 4byte이므로
            // 170과 181성분 추가하여 통과함.
            else if (_arrTelegram.Length == 170 || _arrTelegram.Length == 181)
            {
                // Both lengths accept ETX at byte 169; a 181-byte array may instead end with ETX
                // at byte 180, and either sets version V4.
                if ((_arrTelegram[0] == DataUtil.ASCII_STX && _arrTelegram[169] == 3) ||
                    (_arrTelegram[0] == DataUtil.ASCII_STX && _arrTelegram.Length == 181 && _arrTelegram[180] == 3))
                {
                    if (isTradeType_CT(UtilApp.GetTradeType(_arrTelegram)))
                    {
                        _checkResponse = TelegramCheckResponse.OK;
                        string oldVersion = SelmelorConfig.Instance.CatVersion;
                        SelmelorConfig.Instance.CatVersion = TermFwV4;

                        //ADSL 통신중이고 CAT버전이 변경된경우
                        if (UtilApp.IsAdslEnabled() && oldVersion != TermFwV4) {
                            TransactionViewModel tr = TransactionViewModel.GetInstance();
                            if (tr._ecsr != null) {
                                tr._ecsr.ReinitializeResponseTelegram();
                            }
                        }
                    }
                    else
                    {
                        _checkResponse = TelegramCheckResponse.ERROR;
                    }
                }
                else
                {
                    _checkResponse = TelegramCheckResponse.ERROR;
                }
            }
            else if (_arrTelegram.Length == 91)
            {
                // 91 bytes with ETX at byte 90 sets MP; no ADSL reinitialisation follows this
                // case.
                if (_arrTelegram[0] == DataUtil.ASCII_STX && _arrTelegram[90] == 3)
                {
                    if (isTradeType_CT(UtilApp.GetTradeType(_arrTelegram)))
                    {
                        _checkResponse = TelegramCheckResponse.OK;
                        SelmelorConfig.Instance.CatVersion = TermFwMultiPc;
                        
                    }
                    else
                    {
                        _checkResponse = TelegramCheckResponse.ERROR;
                    }
                }
                else
                {
                    _checkResponse = TelegramCheckResponse.ERROR;
                }
            }

            // Runs on every call that got past the 8-byte check, whether or not CatVersion
            // changed.
            ini.SelmelorConfigSave();

            // Overrides any earlier result: a 67-byte array starting "CATPRINT" fails the STX test
            // and becomes ERROR above, then OK here with _isCAT_Print set.
            if(System.Text.Encoding.ASCII.GetString(_arrTelegram, 0, 8) == "CATPRINT")
            {
                _checkResponse = TelegramCheckResponse.OK;
                _isCAT_Print = true;
            }

            return _checkResponse;
        }

        /// <summary>
        /// Requires at least 67 bytes starting "CC", then runs the IsTelegram_CT rules on the
        /// stripped bytes; a 69-byte input becomes 67 bytes and can match the V1 case.
        /// </summary>
        public TelegramCheckResponse IsTelegram_JsonP_CT() {
            _checkResponse = TelegramCheckResponse.NONE;

            int telegramLength = _arrTelegram.Length;

            // length must be larger than (193 + Length of 'TransTypeName')
            if (_arrTelegram.Length < 67 || Util.BytesToSubString(_arrTelegram, 0, 2) != "CC") {
                return _checkResponse = TelegramCheckResponse.ERROR;
            }

            telegramLength = _arrTelegram.Length;

            byte[] newTmp = new byte[(telegramLength - 2)];
            Array.Copy(_arrTelegram, 2, newTmp, 0, newTmp.Length);

            // The array is replaced before any shape check, so a "CC"-prefixed input stays two
            // bytes shorter even when this method does not return OK.
            _arrTelegram = newTmp;

            // Cleared again so the result depends only on the checks on the stripped bytes.
            _checkResponse = TelegramCheckResponse.NONE;

            if (_arrTelegram.Length < 8) {
                return _checkResponse;
            }

            if (_arrTelegram.Length == 67) {
                if (_arrTelegram[0] == DataUtil.ASCII_STX && _arrTelegram[66] == 3) {
                    if (isTradeType_CT(UtilApp.GetTradeType(_arrTelegram))) {
                        _checkResponse = TelegramCheckResponse.OK;
                        string oldVersion = SelmelorConfig.Instance.CatVersion;
                        SelmelorConfig.Instance.CatVersion = TermFwV1;

                        //ADSL 통신중이고 CAT버전이 변경된경우
                        if (UtilApp.IsAdslEnabled() && oldVersion != TermFwV1) {
                            TransactionViewModel tr = TransactionViewModel.GetInstance();
                            if (tr._ecsr != null) {
                                tr._ecsr.ReinitializeResponseTelegram();
                            }
                        }
                    }
                    else {
                        _checkResponse = TelegramCheckResponse.ERROR;
                    }
                }
                else {
                    _checkResponse = TelegramCheckResponse.ERROR;
                }
            }
            // PAYTRNRSP 전문은 CheckPos가 4byte이므로
            // 170과 181성분 추가하여 통과함.
            else if (_arrTelegram.Length == 170 || _arrTelegram.Length == 181) {
                if ((_arrTelegram[0] == DataUtil.ASCII_STX && _arrTelegram[169] == 3) ||
                    (_arrTelegram[0] == DataUtil.ASCII_STX && _arrTelegram.Length == 181 && _arrTelegram[180] == 3)) {
                    if (isTradeType_CT(UtilApp.GetTradeType(_arrTelegram))) {
                        _checkResponse = TelegramCheckResponse.OK;
                        string oldVersion = SelmelorConfig.Instance.CatVersion;
                        SelmelorConfig.Instance.CatVersion = TermFwV4;

                        //ADSL 통신중이고 CAT버전이 변경된경우
                        if (UtilApp.IsAdslEnabled() && oldVersion != TermFwV4) {
                            TransactionViewModel tr = TransactionViewModel.GetInstance();
                            if (tr._ecsr != null) {
                                tr._ecsr.ReinitializeResponseTelegram();
                            }
                        }
                    }
                    else {
                        _checkResponse = TelegramCheckResponse.ERROR;
                    }
                }
                else {
                    _checkResponse = TelegramCheckResponse.ERROR;
                }
            }
            else if (_arrTelegram.Length == 91) {
                if (_arrTelegram[0] == DataUtil.ASCII_STX && _arrTelegram[90] == 3) {
                    if (isTradeType_CT(UtilApp.GetTradeType(_arrTelegram))) {
                        _checkResponse = TelegramCheckResponse.OK;
                        SelmelorConfig.Instance.CatVersion = TermFwMultiPc;

                    }
                    else {
                        _checkResponse = TelegramCheckResponse.ERROR;
                    }
                }
                else {
                    _checkResponse = TelegramCheckResponse.ERROR;
                }
            }

            // Saved on every call that got past the prefix test, as in IsTelegram_CT.
            ini.SelmelorConfigSave();

            if (System.Text.Encoding.ASCII.GetString(_arrTelegram, 0, 8) == "CATPRINT") {
                _checkResponse = TelegramCheckResponse.OK;
                _isCAT_Print = true;
            }

            return _checkResponse;
        }

        /// <summary>
        /// Accepts trade-type names whose enum value lies from 0 to 19; Enum.TryParse is
        /// case-sensitive here and also accepts numeric text, so "5" parses as value 5 and passes.
        /// </summary>
        private bool isTradeType_NI(string tradeType)
        {
            TelegramTradeTypeName type;
            
            if (Enum.TryParse<TelegramTradeTypeName>(tradeType, out type) && (int) type >= 0 && (int) type < 20)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// CT trade types are enum values 50 to 69.
        /// </summary>
        private bool isTradeType_CT(string tradeType)
        {
            TelegramTradeTypeName type;
            
            if (Enum.TryParse<TelegramTradeTypeName>(tradeType, out type) && (int) type >= 50 && (int) type < 70)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only for the AP enum member itself.
        /// </summary>
        private bool isTradeType_AP(string tradeType)
        {
            TelegramTradeTypeName type;
            
            if (Enum.TryParse<TelegramTradeTypeName>(tradeType, out type) && (int) type == (int) TelegramTradeTypeName.AP)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Enum values 40 to 49 count as CP trade types.
        /// </summary>
        private bool isTradeType_CP(string tradeType)
        {
            TelegramTradeTypeName type;
            
            if (Enum.TryParse<TelegramTradeTypeName>(tradeType, out type) && (int) type >= 40 && (int) type < 50)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sub trade types are enum values above 100; _setDistributeNI and IsJsonFormat both use
        /// this test.
        /// </summary>
        private bool isTradeType_Sub(string tradeType)
        {
            TelegramTradeTypeName type;
            
            if (Enum.TryParse<TelegramTradeTypeName>(tradeType, out type) && (int) type > 100)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the same above-100 range as isTradeType_Sub.
        /// </summary>
        private bool isTradeType_QB(string tradeType)
        {
            TelegramTradeTypeName type;
            
            if (Enum.TryParse<TelegramTradeTypeName>(tradeType, out type) && (int) type > 100)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Overwrites part of the request bytes at the offset given by the enum value of tgIdx;
        /// arrays under the 455-byte NI minimum are left untouched.
        /// </summary>
        public void SetReqTelegramField(byte[] dst, TelegramFieldIndex tgIdx)
        {
            if (_arrTelegram == null || _arrTelegram.Length < 455)
            {
                return;
            }

            // Array.Copy throws when dst is null or when offset plus dst.Length runs past the end
            // of the request bytes.
            System.Array.Copy(dst, 0, _arrTelegram, (int) tgIdx, dst.Length);
        }

        #region => getter & setter

        /// <summary>
        /// The parsed telegram; its concrete type depends on the branch, so callers cast according
        /// to Branch or the type flags.
        /// </summary>
        public Telegram PosTg
        {
            get { return _posTelegram; }
            set { _posTelegram = value; }
        }

        /// <summary>
        /// Returns the working bytes, which may be the prefix-stripped copy, the JSON-converted
        /// bytes or the dummy telegram's bytes rather than the original input.
        /// </summary>
        public byte[] ReqeustTelegram
        {
            get { return _arrTelegram; }
            set { _arrTelegram = value; }
        }

        /// <summary>
        /// Result of the last check that ran; ERROR after the dummy fallback.
        /// </summary>
        public TelegramCheckResponse CheckResponse
        {
            get { return _checkResponse; }
            set { _checkResponse = value; }
        }
        
        /// <summary>
        /// Plain storage; no logic in this class reads it.
        /// </summary>
        public TelegramCommType CommType
        {
            get { return _telegramCommType; }
            set { _telegramCommType = value; }
        }

        //Telegram.TelegramDistribution
        public TelegramDistribution GetDistribution
        {
            get { return _telegramDistribution; }
            set { _telegramDistribution = value; }
        }

        /// <summary>
        /// Value returned by SetTelegramDetail; NONE after the dummy fallback.
        /// </summary>
        public TelegramBranch Branch
        {
            get { return _telegramBranch; }
            set { _telegramBranch = value; }
        }

        /// <summary>
        /// Changing this after InitTelegram changes which path SetTelegramDetail takes.
        /// </summary>
        public TelegramDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// Read-only; meaningful only after an S2 or S3 Sub telegram.
        /// </summary>
        public SubDeviceType SubDeviceType
        {
            get { return _subDeviceType; }
        }

        /// <summary>
        /// Returns 0 before any telegram is parsed; otherwise Amt for a CI telegram and TotalAmount
        /// through the Telegram_NI cast for everything else.
        /// </summary>
        public double TotalAmount
        {
            get
            {
                if (_posTelegram == null)
                {
                    return 0;
                }

                if (IsCITelegram)
                {
                    return ((Telegram_CI) _posTelegram).Amt;
                }
                else
                {
                    return ((Telegram_NI) _posTelegram).TotalAmount;
                }
            }
        }

        /// <summary>
        /// True after any 0420 NI or QB telegram until reset through the setter or a new instance.
        /// </summary>
        public bool IsCancel
        {
            get { return _isCancel; }
            set { _isCancel = value; }
        }

        //VanTR
        public string VanTRValue
        {
            get { return _vantrValue; }
            set { _vantrValue = value; }
        }

        //Track2, DCC 정보에 카드번호가 1355555555555 인 것으로 수신되는 상품권 처리용
        public bool IsInfinity
        {
            get { return _isInfinity; }
            set { _isInfinity = value; }
        }

        //Telegram_Type_CI
        public bool IsCITelegram
        {
            get { return _isCITelegram; }
            set { _isCITelegram = value; }
        }

        //MultiVan
        public bool IsVanTR
        {
            get { return _isVanTR; }
            set { _isVanTR = value; }
        }

        /// <summary>
        /// Set when an NI telegram's Reserved is exactly "LPAY", which also routes it ByPass.
        /// </summary>
        public bool IsLpay
        {
            get { return _isLpay; }
            set { _isLpay = value; }
        }

        /// <summary>
        /// Never set by the parsing code; changes only through this setter.
        /// </summary>
        public bool IsLpayDebit
        {
            get { return _isLpayDebit; }
            set { _isLpayDebit = value; }
        }

        public bool IsLpayCard
        {
            get { return _isLpayCard; }
            set { _isLpayCard = value; }
        }

        /// <summary>
        /// Set by a TC trade type in the QB detectors or TransType "TC" in _setDistributeNI.
        /// </summary>
        public bool IsTcTelegram
        {
            get { return _isTcTelegram; }
            set { _isTcTelegram = value; }
        }

        /// <summary>
        /// See the DCC rule in _setDistributeNI: 60 trimmed characters starting with "0" or "A".
        /// </summary>
        public bool IsDCCCurrency
        {
            get { return _isDccCurr; }
            set { _isDccCurr = value; }
        }

        public bool IsDCC1Ttr
        {
            get { return _isDcc1Ttr; }
            set { _isDcc1Ttr = value; }
        }

        /// <summary>
        /// Only MS telegrams with the "KKOM" marker set this.
        /// </summary>
        public bool IsKAKAOCard
        {
            get { return _isKAKAOCard; }
            set { _isKAKAOCard = value; }
        }

        /// <summary>
        /// Set either by _setDistributeNI from track 2 text or by GetSimplepayTransType from the
        /// scanned code.
        /// </summary>
        public bool IsTOSSCard
        {
            get { return _isTossCard; }
            set { _isTossCard = value; }
        }

        /// <summary>
        /// Set either by an MI telegram with PosEntryMode "Q" or by GetSimplepayTransType.
        /// </summary>
        public bool IsNAVERPay
        {
            get { return _isNaverPay; }
            set { _isNaverPay = value; }
        }

        //Telegram_QB.cs 
        public bool IsQBTelegram
        {
            get { return _isQBTelegram; }
            set { _isQBTelegram = value; }
        }

        //Telegram_Type_CP.cs
        public bool IsCPTelegram
        {
            get { return _isCPTelegram; }
            set { _isCPTelegram = value; }
        }

        //RF
        public bool IsRecetiptCard
        {
            get { return _isReceiptCard; }
            set { _isReceiptCard = value; }
        }

        //간편결제
        public bool IsSpeedTransaction
        {
            get { return _isSpeedTransaction; }
            set { _isSpeedTransaction = value; }
        }

        //간편결제 IC 인 경우 서명을 하지 않고 IC KSV, KSI 가 수신되었을 때
        public bool IsSpeedTransactionPay
        {
            get { return _isSpeedTransactionPay; }
            set { _isSpeedTransactionPay = value; }
        }

        /// <summary>
        /// Requires both Reserved "E" and a configured sign pad port.
        /// </summary>
        public bool IsUnionPay
        {
            get { return _isUnionPay; }
            set { _isUnionPay = value; }
        }

        /// <summary>
        /// Exact CardNo match only; compare IsCINOCheck, which matches the text anywhere.
        /// </summary>
        public bool IsCashICFirst
        {
            get { return _isCashICFirst; }
            set { _isCashICFirst = value; }
        }

        /// <summary>
        /// PC with TransType4 "T"; such telegrams always go ByPass.
        /// </summary>
        public bool IsTaxRefund
        {
            get { return _isTaxRefund; }
            set { _isTaxRefund = value; }
        }

        //KIOSK 모드
        public bool IsKioskMode
        {
            get { return _isKIOSKMode; }
            set { _isKIOSKMode = value; }
        }

        //QR 결제
        public bool isQR
        {
            get { return _isQR; }
            set { _isQR = value; }
        }

        //KIOSK HandleID
        public string KioskHandle
        {
            get { return _kiosk_handle; }
            set { _kiosk_handle = value; }
        }

        /// <summary>
        /// Set by NI Encrypt "A".
        /// </summary>
        public bool IsAckEotNotSend
        {
            get { return _isACK_EOT_NOT_Send; }
            set { _isACK_EOT_NOT_Send = value; }
        }

        //MultiVan
        public bool IsMultiVan
        {
            get { return _isMultiVan; }
            set { _isMultiVan = value; }
        }

        //TIT 3단계
        public bool IsTitStart
        {
            get { return _isTIT_Start; }
            set { _isTIT_Start = value; }
        }

        /// <summary>
        /// Middle step of the three-stage flags, from decoded EncryptInfo "ING".
        /// </summary>
        public bool IsTitIng
        {
            get { return _isTIT_Ing; }
            set { _isTIT_Ing = value; }
        }

        /// <summary>
        /// Final step, from decoded EncryptInfo "END".
        /// </summary>
        public bool IsTitEnd
        {
            get { return _isTIT_End; }
            set { _isTIT_End = value; }
        }

        //CAT Print
        public bool IsCatPrint
        {
            get { return _isCAT_Print; }
            set { _isCAT_Print = value; }
        }

        //Sign
        public bool IsSignWelleRex
        {
            get { return _isSignWelleRex; }
            set { _isSignWelleRex = value; }
        }

        /// <summary>
        /// SignType "T"; the sign image is deleted when this is set.
        /// </summary>
        public bool IsSignForceScreen
        {
            get { return _isSignForceScreen; }
            set { _isSignForceScreen = value; }
        }

        /// <summary>
        /// SignType "K"; the sign image is deleted when this is set.
        /// </summary>
        public bool IsSignForceScreenKiosk
        {
            get { return _isSignForceScreenKiosk; }
            set { _isSignForceScreenKiosk = value; }
        }

        /// <summary>
        /// SignType "P"; the existing sign image file is kept.
        /// </summary>
        public bool IsSignPrevUse
        {
            get { return _isSignPrevUse; }
            set { _isSignPrevUse = value; }
        }

        /// <summary>
        /// SignType "S"; StrSignData then holds the telegram's SignData.
        /// </summary>
        public bool IsSignMadePOS
        {
            get { return _isSignMadePOS; }
            set { _isSignMadePOS = value; }
        }

        /// <summary>
        /// SignType "X".
        /// </summary>
        public bool IsSignNoUse
        {
            get { return _isSignNoUse; }
            set { _isSignNoUse = value; }
        }

        /// <summary>
        /// SignType "N".
        /// </summary>
        public bool IsSignNoUseDefault
        {
            get { return _isSignNoUseDefault; }
            set { _isSignNoUseDefault = value; }
        }

        /// <summary>
        /// Filled only for SignType "S"; otherwise keeps its previous value.
        /// </summary>
        public string StrSignData
        {
            get { return _strSignData; }
            set { _strSignData = value; }
        }

        //Nopin
        public bool IsNoPin
        {
            get { return _isNoPin; }
            set { _isNoPin = value; }
        }

        //Cash IC NO Check
        public bool IsCINOCheck
        {
            get { return _isCINOCheck; }
            set { _isCINOCheck = value; }
        }

        public string IsCatTelegramFwVer
        {
            get { return _isCatTelegramFwVer; }
            set { _isCatTelegramFwVer = value; }
        }

        /// <summary>
        /// Set by an ST Sub telegram through either Sub detector.
        /// </summary>
        public bool IsTransactionStop
        {
            get { return _isTransactionStop; }
            set { _isTransactionStop = value; }
        }

        /// <summary>
        /// PosEntryMode "K" with no track 2 text and a TransType other than HK.
        /// </summary>
        public bool IsKeyIn
        {
            get { return _isKeyIn; }
            set { _isKeyIn = value; }
        }

        /// <summary>
        /// True only while SetTelegramDetail is converting JSON fields to bytes.
        /// </summary>
        public bool IsJsonParsing
        {
            get { return _isJsonTelegramParsing; }
            set { _isJsonTelegramParsing = value; }
        }

        /// <summary>
        /// Drops the shared instance under the lock; the next Instance access builds a fresh one
        /// with every flag false, while objects already handed out keep their state.
        /// </summary>
        public void ResetInstance()
        {
            lock (_lock)
            {
                _instance = null;
            }
        }

        #endregion
    }
}
