/*
 * Sorts incoming payment request messages (telegrams) into kinds and parses them into Telegram
 * objects; a message arrives either as JSON text or as a fixed-layout byte frame. One shared
 * instance holds all the state. InitTelegram stores the text and picks the data type, then
 * SetTelegramDetail runs a fixed chain of format checks that set the branch, the distribution and
 * the parsed object. For NI messages it then derives many boolean flags from the parsed fields.
 * The checks overwrite shared fields and some replace the stored byte array, so calls must follow
 * that order and must not overlap across threads.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace WelleRex
{
    /// <summary>
    /// 텔레그램의 규격을 체크하고, 텔레그램을 파싱합니다.
    /// </summary>
    public class TelegramTempChecker
    {
        /// <summary>
        /// Guards only the lazy creation of the shared instance below.
        /// </summary>
        private static readonly object _lock = new object();
        private static TelegramTempChecker _instance = null;

        /// <summary>
        /// Double-checked creation: the outer null test skips the lock once the instance exists,
        /// and the inner test stops a second thread that passed the outer test at the same moment
        /// from creating another instance.
        /// </summary>
        public static TelegramTempChecker Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                        {
                            _instance = new TelegramTempChecker();
                        }
                    }
                }
                return _instance;
            }
        }


        /// <summary>
        /// Parsed form of the current message. Its concrete type depends on which check matched.
        /// _setDistributeNI and TotalAmount cast it to Telegram_NI, so they only work after an NI,
        /// QB or dummy path has set it.
        /// </summary>
        private Telegram _posTelegram;              // 4. 수신전문, 수신시 코드값을 담고 있음.
        private string _strTelegram;                // 텔래그램
        /// <summary>
        /// Byte form of the current message. The prefixed (JsonP) checks replace it with a copy
        /// that lacks its first two bytes, the JSON path rebuilds it from the parsed object, and
        /// SetReqTelegramField writes into it in place.
        /// </summary>
        private byte[] _arrTelegram;                // 3. 요청전문
        /// <summary>
        /// Response bytes. This class only stores and returns them through ResTelegram.
        /// </summary>
        private byte[] _arrResTelegram;
        /// <summary>
        /// Result of the most recent check. Every IsTelegram_* method overwrites it, so after
        /// SetTelegramDetail on the byte path it holds the outcome of the last check the chain ran.
        /// </summary>
        private TelegramCheckResponse _checkResponse;

        /// <summary>
        /// Routing decision for the message. Several checks reset it to NONE before they test, and
        /// _setDistributeNI never leaves it NONE.
        /// </summary>
        private TelegramDistribution _telegramDistribution = TelegramDistribution.NONE;     // 6. 전문 구분
        private TelegramBranch _telegramBranch;                 // 7. 전문 장비 구분
        private TelegramCommType _telegramCommType;

        /// <summary>
        /// Chosen by InitTelegram and decides which half of SetTelegramDetail runs.
        /// </summary>
        private TelegramDataType _dataType;                     // JSONP , BYTE ARRAY
        /// <summary>
        /// This and the flags below are only ever raised to true inside this class, by
        /// _setDistributeNI or the Sub checks. Because the instance is shared, a flag stays true
        /// for later messages unless a caller clears it through its property.
        /// </summary>
        private bool _isTcTelegram;
        private bool _isCancel;
        private bool _isQR;
        private string _vantrValue;
        private bool _isInfinity;
        private bool _isSpeedTransaction;
        private bool _isDcc1Ttr;
        private bool _isTaxRefund;
        private bool _isCashICFirst;
        private bool _isKIOSKMode;
        /// <summary>
        /// Starts empty. For kiosk messages it is replaced by the trimmed Software field, and
        /// becomes null when that field is null.
        /// </summary>
        private string _kiosk_handle = "";
        private bool _isReceiptCard;
        private bool _isUnionPay;
        private bool _isACK_EOT_NOT_Send;
        private bool _isMultiVan;
        private bool _isTransactionStop;

        // 결제 진행 방법
        private bool _isTIT_Start;      // 개시
        private bool _isTIT_Ing;        // 진행
        private bool _isTIT_End;        // 종료(종료되면 응답해주지 않음.)
        private bool _isCAT_Print;      // 단말기 프린터로 출력

        // 버전 간소화 작업
        private const string TermFwV1 = "V1";
        /// <summary>
        /// Both constants are compared against SelmelorConfig.Instance.CatVersion in the CT checks,
        /// next to the literal "MP", to choose the expected frame length.
        /// </summary>
        private const string TermFwV4 = "V4";
        /// <summary>
        /// Plain storage for response bytes; nothing in this class reads or builds them.
        /// </summary>
        public byte[] ResTelegram
        {
            get
            {
                return _arrResTelegram;
            }
            set
            {
                _arrResTelegram = value;
            }
        }

        /// <summary>
        /// Stores the message like InitTelegram but leaves _dataType as it was, so a following
        /// SetTelegramDetail uses whatever data type was chosen before.
        /// </summary>
        public void TelegramCheckerSet(string strTelegram)
        {
            // The byte form is UTF-8, so a message with non-ASCII characters has more bytes than
            // characters, and every length test below counts bytes.
            _arrTelegram = Encoding.UTF8.GetBytes(strTelegram);
            _strTelegram = strTelegram;
        }

        /// <summary>
        /// Must run before SetTelegramDetail. It stores both forms of the message and decides
        /// whether it is JSON or a byte frame.
        /// </summary>
        public void InitTelegram(string strTelegram)
        {
            _arrTelegram = Encoding.UTF8.GetBytes(strTelegram);
            _strTelegram = strTelegram;
            // Any text that Util.IsValidJson rejects is handled as a byte frame, including empty
            // text.
            if (Util.IsValidJson(_strTelegram) == true)
            {

                _dataType = TelegramDataType.JsonP;
                UtilApp.selmelorLog(LogTag.TRANSACTION, "Temp Telegram Data Type: Jsonp");
            }
            else
            {
                _dataType = TelegramDataType.ByteArray;
                UtilApp.selmelorLog(LogTag.TRANSACTION, "Temp Telegram Data Type: Byte Array");
            }
        }
        /// <summary>
        /// Chooses the branch and builds the parsed object. On the byte path the checks run in a
        /// fixed order and the first OK wins. Each pair tries the raw frame first and the
        /// two-byte-prefixed form only when the raw one is not OK, because || stops at the first
        /// true. Some prefixed checks replace _arrTelegram as a side effect, so later checks in the
        /// chain may see the shorter array.
        /// </summary>
        public TelegramBranch SetTelegramDetail()
        {
            if (_dataType == TelegramDataType.ByteArray)
            {
                // Fewer than two bytes cannot hold the two-byte prefix that the prefixed checks
                // read, so such input goes straight to the dummy telegram.
                if (_arrTelegram == null || _arrTelegram.Length < 2)
                {
                    SetDummyTelegram();
                }
                else if (IsTelegram_CT() == TelegramCheckResponse.OK || IsTelegram_JsonP_CT() == TelegramCheckResponse.OK)
                {
                    // A CT message gets a new empty Telegram_CT; no bytes are parsed into it here.
                    _telegramBranch = TelegramBranch.CT;
                    _telegramDistribution = TelegramDistribution.CAT;
                    this._posTelegram = new Telegram_CT();
                }
                else if (IsTelegram_Sub() == TelegramCheckResponse.OK || IsTelegram_JsonP_Sub() == TelegramCheckResponse.OK)
                {
                    // For Sub messages the distribution was already set by the Sub check, and
                    // _posTelegram keeps whatever value it had before this call.
                    _telegramBranch = TelegramBranch.Sub;
                }
                else if (IsTelegram_CI() == TelegramCheckResponse.OK || IsTelegram_JsonP_CI() == TelegramCheckResponse.OK)
                {
                    // The branch was already set to CI inside the CI checks. Parsing reads the
                    // frame as stored, which is stripped when the prefixed check matched.
                    _posTelegram = Telegram_CI.SetTelegramField_Byte(_arrTelegram);
                    _telegramDistribution = TelegramDistribution.Normal;
                    // A byte 'N' at offset 270 overrides Normal with ByPass. The CI checks
                    // guarantee at least 348 bytes by now, so the index is in range.
                    if (_arrTelegram[270] == 'N')
                    {
                        _telegramDistribution = TelegramDistribution.ByPass;
                    }
                }

                else if (IsTelegram_AP() == TelegramCheckResponse.OK || IsTelegram_JsonP_AP() == TelegramCheckResponse.OK)
                {
                    _telegramBranch = TelegramBranch.AP;
                    _telegramDistribution = TelegramDistribution.ByPass;
                    _posTelegram = Telegram_AP.SetTelegramField_Byte(_arrTelegram);
                }
                else if (IsTelegram_CP() == TelegramCheckResponse.OK || IsTelegram_JsonP_CP() == TelegramCheckResponse.OK)
                {
                    // BE, BG and BI trade types all land here, and all are routed as ByPass.
                    _telegramBranch = TelegramBranch.CP;
                    _telegramDistribution = TelegramDistribution.ByPass;
                    _posTelegram = Telegram_CP.SetTelegramField_Byte(_arrTelegram);
                }

                else if (IsTelegram_CQ() == TelegramCheckResponse.OK || IsTelegram_JsonP_CQ() == TelegramCheckResponse.OK)
                {
                    _telegramBranch = TelegramBranch.CQ;
                    // CQ messages get their own CRYPTO distribution instead of Normal or ByPass.
                    _telegramDistribution = TelegramDistribution.CRYPTO;
                    _posTelegram = Telegram_CQ.SetTelegramField_Byte(_arrTelegram);
                }

                else if (IsTelegram_QB() == TelegramCheckResponse.OK || IsTelegram_JsonP_QB() == TelegramCheckResponse.OK)
                {
                    // QB frames are parsed into a Telegram_NI by a separate QB field layout. The
                    // distribution is not set here; for the prefixed form IsTelegram_JsonP_QB has
                    // already chosen it from the trade type.
                    _posTelegram = Telegram_NI.SetQBTelegramField_Byte(_arrTelegram);
                    _telegramBranch = TelegramBranch.QB;
                }

                else if (IsTelegram_NI() == TelegramCheckResponse.OK || IsTelegram_JsonP_NI() == TelegramCheckResponse.OK)
                {
                    // Any exception from field parsing or from _setDistributeNI drops the message
                    // to the dummy telegram with branch NONE.
                    try
                    {
                        /**
                         * 전문으로부터 데이터부분을 인식하여 해당되는 객체에 전문데이터 입력.
                         */
                        _telegramBranch = TelegramBranch.NI;
                        _posTelegram = Telegram_NI.SetTelegramField_Byte(_arrTelegram);
                        // Must run after _posTelegram is a Telegram_NI, because every field it
                        // reads goes through that cast.
                        _setDistributeNI();
                    }
                    catch
                    {
                        SetDummyTelegram();
                    }
                }
                else
                {
                    // No check in the chain returned OK, so the message is unrecognised.
                    SetDummyTelegram();
                }
            }
            else if (_dataType == TelegramDataType.JsonP)
            {

                // The JSON path always treats a valid message as NI; there is no CT, CI or other
                // branch for JSON input.
                try
                {
                    // Parse throws on malformed JSON, which the catch below turns into the dummy
                    // telegram.
                    JsonDocument doc = JsonDocument.Parse(_strTelegram);
                    // Requires the key set that IsJsonFormat checks, or a sub trade type, before
                    // any field is read.
                    if (IsJsonFormat(doc) == true)
                    {
                        _telegramBranch = TelegramBranch.NI;
                        _posTelegram = Telegram_NI.SetTelegramField_Json(doc);
                        // Rebuilds the byte form from the parsed object, so SetReqTelegramField
                        // and ReqeustTelegram work on the same byte layout as for byte-frame
                        // input.
                        _arrTelegram = _posTelegram.GetData();
                        _setDistributeNI();
                        // Only the JSON path sets OK explicitly. On the byte path the result is
                        // whatever the last check in the chain left.
                        _checkResponse = TelegramCheckResponse.OK;
                    }
                    else
                    {
                        SetDummyTelegram();
                    }
                }
                catch
                {
                    SetDummyTelegram();
                }

            }

            // Returns NONE whenever the dummy telegram was used. If the data type matches neither
            // case, the branch from earlier calls is returned unchanged.
            return _telegramBranch;
        }

        /// <summary>
        /// Keeps PosTg and ReqeustTelegram non-null after a failure by putting in an empty
        /// Telegram_NI and its byte form. The distribution is left as the checks set it.
        /// </summary>
        private void SetDummyTelegram()
        {
            _telegramBranch = TelegramBranch.NONE;
            _posTelegram = new Telegram_NI();
            _arrTelegram = _posTelegram.GetData();
        }
        /// <summary>
        /// Derives flags and the final distribution from the parsed NI fields. The ByPass rules run
        /// in sequence, so a later rule overrides an earlier one. The trade-type whitelist at the
        /// end can discard all of them, and a remaining NONE becomes Normal. Example: TransType
        /// "PC" with a non-empty TrackII is set to ByPass and survives, because PC is whitelisted.
        /// </summary>
        private void _setDistributeNI()
        {

            // Both fields are decoded with Telegram.KsEnc and are not trimmed here, so the
            // comparisons below see any padding.
            string trackII = Telegram.KsEnc.GetString(((Telegram_NI)_posTelegram).TrackII);
            string encrypt_info = Telegram.KsEnc.GetString(((Telegram_NI)_posTelegram).EncryptInfo);
            // TransType3 "0420" marks a cancel. Only when TrackII, trimmed, is "KSVTR" is the
            // message's UniqueNo kept as the value behind VanTRValue.
            if (((Telegram_NI)_posTelegram).TransType3 == "0420")
            {
                _isCancel = true;
                if (trackII.Trim() == "KSVTR")
                {
                    _vantrValue = ((Telegram_NI)_posTelegram).UniqueNo;
                }
            }

            // && binds tighter than ||, so this reads as two alternatives. The first is SP, MS or
            // IC with a trimmed Reserved of KSV, KSI, KSA, KSOR or KSOD. The second is PC, MP or
            // MS with 11PY or SKPY. Example: MS with Reserved "SKPY " trims to SKPY and matches
            // the second alternative.
            if ((((Telegram_NI)_posTelegram).TransType == "SP"
                || ((Telegram_NI)_posTelegram).TransType == "MS"
                || ((Telegram_NI)_posTelegram).TransType == "IC")
                && (((Telegram_NI)_posTelegram).Reserved.Trim() == "KSV"
                || ((Telegram_NI)_posTelegram).Reserved.Trim() == "KSI"
                || ((Telegram_NI)_posTelegram).Reserved.Trim() == "KSA"
                || ((Telegram_NI)_posTelegram).Reserved.Trim() == "KSOR"
                || ((Telegram_NI)_posTelegram).Reserved.Trim() == "KSOD")
                || (((Telegram_NI)_posTelegram).TransType == "PC"
                || ((Telegram_NI)_posTelegram).TransType == "MP"
                || ((Telegram_NI)_posTelegram).TransType == "MS")
                && (((Telegram_NI)_posTelegram).Reserved.Trim() == "11PY"
                || ((Telegram_NI)_posTelegram).Reserved.Trim() == "SKPY"))
            {
                _isSpeedTransaction = true;
            }
            else if (((Telegram_NI)_posTelegram).TransType == "TC")
            {
                // A TC message is only flagged when the speed-transaction test above did not
                // match.
                _isTcTelegram = true;
            }
            if (((Telegram_NI)_posTelegram).TransType == "BQ")
            {
                // Sub_BQ survives only if isTradeType_Sub accepts "BQ". Otherwise the whitelist
                // below resets it to NONE, which then becomes Normal.
                _telegramDistribution = TelegramDistribution.Sub_BQ;
            }

            if (((Telegram_NI)_posTelegram).CardNo.Trim() == "INFINITY")
            {
                // The comparison trims CardNo first, so padding after the reserved word still
                // matches.
                _isInfinity = true; // 예약어 : 카드번호 INFINITY = 지역화폐, 31자리중 왼쪽 21자리 INFINITY + 우측 10자리 숫자0
            }
            else if (((Telegram_NI)_posTelegram).CardNo.Trim() == "CASHICNOCHECK")
            {
                // Checked only when CardNo is not the INFINITY marker; the two flags never both
                // come from one message.
                _isCashICFirst = true;
            }


            // The single Encrypt character picks one of three modes: K for kiosk (which also
            // stores the handle), A for the no-ACK/EOT flag, M for multi-VAN.
            if (((Telegram_NI)_posTelegram).Encrypt == "K")
            {
                _isKIOSKMode = true; // 키오스크일 경우 응답 키오스크 처리를 위해
                _kiosk_handle = ((Telegram_NI)_posTelegram).Software?.Trim();
            }
            else if (((Telegram_NI)_posTelegram).Encrypt == "A")
            {
                _isACK_EOT_NOT_Send = true;
            }
            else if (((Telegram_NI)_posTelegram).Encrypt == "M")
            {
                _isMultiVan = true;
            }

            // EncryptInfo is compared exactly, without trimming, and at most one of the four
            // payment-progress flags is raised per message.
            if (encrypt_info == "START") _isTIT_Start = true;
            else if (encrypt_info == "ING") _isTIT_Ing = true;
            else if (encrypt_info == "END") _isTIT_End = true;
            else if (encrypt_info == "PRT") _isCAT_Print = true;
            // 일반 IC 거래인데 엔트리모드가 Q일 경우
            if (((Telegram_NI)_posTelegram).TransType == "IC" 
                && ((Telegram_NI)_posTelegram).PosEntryMode == "Q")
                _isQR = true;

            // Needs all three conditions: TransType2 "13", TransType4 "D" and a trimmed DccData of
            // "ONETR".
            if (((Telegram_NI)_posTelegram).TransType2 == "13"
                && ((Telegram_NI)_posTelegram).TransType4 == "D"
                && ((Telegram_NI)_posTelegram).DccData.Trim() == "ONETR")
                _isDcc1Ttr = true;

            // Tax refund is recognised only for PC messages with TransType4 "T".
            if (((Telegram_NI)_posTelegram).TransType == "PC"
                && ((Telegram_NI)_posTelegram).TransType4 == "T")
                _isTaxRefund = true;

            #region ByPass 거래
            // Reserved must equal the code exactly, with no padding, while DccData only has to
            // contain it somewhere.
            if (((Telegram_NI)_posTelegram).Reserved == "KKOM" 
                || ((Telegram_NI)_posTelegram).DccData.Contains("KKOM"))
                _telegramDistribution = TelegramDistribution.ByPass;
            // Another exact, untrimmed Reserved match that routes the message as ByPass.
            if (((Telegram_NI)_posTelegram).Reserved == "LPAY")
                _telegramDistribution = TelegramDistribution.ByPass;
            // Unlike the exact match further down for the same MP/"25" pair, this Reserved value
            // is trimmed before comparing.
            if (((Telegram_NI)_posTelegram).TransType == "MP"
                && ((Telegram_NI)_posTelegram).TransType2 == "25"
                && ((Telegram_NI)_posTelegram).Reserved.Trim() == "SSG")
                _telegramDistribution = TelegramDistribution.ByPass; // SSG머니
            // Matches a four-character Reserved field: "E" followed by three spaces.
            if (((Telegram_NI)_posTelegram).Reserved == "E   ")
                _isUnionPay = true;
            // trackII is not trimmed, so a TrackII made only of spaces is not empty and also
            // switches a PC message to ByPass.
            if (((Telegram_NI)_posTelegram).TransType == "PC" && !String.IsNullOrEmpty(trackII))
                _telegramDistribution = TelegramDistribution.ByPass;  // 현금 영수증
            // For HK a TrackII of exactly 37 spaces, or an empty one, means a reader lookup and
            // raises the receipt-card flag. Any other non-empty value routes as ByPass. Example:
            // 37 spaces set only the flag and leave the distribution for the rules below.
            if (((Telegram_NI)_posTelegram).TransType == "HK")
            {
                if (trackII != new string(' ', 37) && !String.IsNullOrEmpty(trackII))
                    _telegramDistribution = TelegramDistribution.ByPass;  // 수기로 현금영수증 조화
                if (trackII == new string(' ', 37) || trackII == "")
                    _isReceiptCard = true;                              // 카드리더기 현금 영수증 조회
            }
            // For MI, a blank entry mode rewrites bytes 5 and 6 of the stored frame to "IC" and
            // sets Normal, and entry mode "Q" sets ByPass. The parsed object still reports MI
            // afterwards.
            if (((Telegram_NI)_posTelegram).TransType == "MI")
            {
                // 카카오/네이버
                if (((Telegram_NI)_posTelegram).PosEntryMode == " ")
                {
                    // Changes only the stored byte form; this assumes the frame is long enough,
                    // which the NI checks ensure.
                    Array.Copy(Encoding.ASCII.GetBytes("IC"), 0, _arrTelegram, 5, 2);
                    _telegramDistribution = TelegramDistribution.Normal;
                }
                // 알리페이/위쳇
                if (((Telegram_NI)_posTelegram).PosEntryMode == "Q")
                    _telegramDistribution = TelegramDistribution.ByPass;
            }
            // Exact, untrimmed Reserved match, unlike the trimmed test earlier for the same
            // MP/"25" pair.
            if (((Telegram_NI)_posTelegram).TransType == "MP"
                && ((Telegram_NI)_posTelegram).TransType2 == "25"
                && ((Telegram_NI)_posTelegram).Reserved == "TOSS")
                _telegramDistribution = TelegramDistribution.ByPass; // TOSS 머니

            #endregion

            // The whitelist covers MS, IC, HK, PC, CH, MP, IP, TO, MI with entry mode Q, and the
            // sub trade types. Any other type has every distribution chosen above discarded.
            // Example: MI with a blank entry mode is not listed, so its Normal is reset to NONE
            // and then restored to Normal.
            if (((Telegram_NI)_posTelegram).TransType != "MS"
                && ((Telegram_NI)_posTelegram).TransType != "IC"
                && ((Telegram_NI)_posTelegram).TransType != "HK"
                && ((Telegram_NI)_posTelegram).TransType != "PC"
                && ((Telegram_NI)_posTelegram).TransType != "CH"
                && ((Telegram_NI)_posTelegram).TransType != "MP"
                && ((Telegram_NI)_posTelegram).TransType != "IP"
                && ((Telegram_NI)_posTelegram).TransType != "TO"
                && !(((Telegram_NI)_posTelegram).TransType == "MI" && ((Telegram_NI)_posTelegram).PosEntryMode == "Q")
                && !isTradeType_Sub(((Telegram_NI)_posTelegram).TransType))
            {
                _telegramDistribution = TelegramDistribution.NONE;
            }

            // Makes sure an NI message never leaves with a NONE distribution.
            if (_telegramDistribution == TelegramDistribution.NONE)
                _telegramDistribution = TelegramDistribution.Normal;
        }

        /// <summary>
        /// Returns true at once when TRADEFLAG names a sub trade type, whatever other keys exist.
        /// Otherwise all four keys TRADEFLAG, TELEGRAMFLAG, TERMID and AMT must be present.
        /// Example: TRADEFLAG, TERMID and AMT without TELEGRAMFLAG count to 3 and fail.
        /// </summary>
        private bool IsJsonFormat(JsonDocument doc)
        {
            int checkCount = 0;
            JsonElement root = doc.RootElement;
            // TryGetProperty throws when the root is not an object, and GetString throws when
            // TRADEFLAG is not a string or null; the catch maps both to false.
            try
            {
                JsonElement tradeflag;
                if (root.TryGetProperty("TRADEFLAG", out tradeflag))
                {
                    // Check the value.
                    if (isTradeType_Sub(tradeflag.GetString()) == true)
                        return true;
                    checkCount++;
                }
                JsonElement telegramflag;
                if (root.TryGetProperty("TELEGRAMFLAG", out telegramflag))
                {
                    checkCount++;
                }
                JsonElement termid;
                if (root.TryGetProperty("TERMID", out termid))
                {
                    checkCount++;
                }
                JsonElement price;
                if (root.TryGetProperty("AMT", out price))
                {
                    checkCount++;
                }
            }
            catch (Exception e)
            {
                return false;
            }
            if (checkCount < 4)
                return false;
            return true;
        }

        /// <summary>
        /// Classifies a QR or barcode number by prefix and length, and the first matching test
        /// wins. Order matters: a 21-character number starting with "25" matches the range test
        /// before the length-21 fallback.
        /// </summary>
        public SimplepayTransType GetSimplepayTransType(string qrNumber)
        {
            SimplepayTransType type = SimplepayTransType.NONE;
            try
            {
                // This first test takes seven characters, so any input shorter than seven throws
                // here and returns NONE, even if a later two-character prefix would have matched.
                // A null input also ends in NONE through the catch.
                if (qrNumber.Substring(0, 7) == "hQVDUFY")  // NAVER PAY
                    type = SimplepayTransType.NAVER;
                else if (qrNumber.Substring(0, 6) == "281006")
                    type = SimplepayTransType.KAKAO;
                else if (qrNumber.Substring(0, 6) == "871055")
                    type = SimplepayTransType.LPAY;
                else if (qrNumber.Substring(0, 2) == "3-" || qrNumber.Substring(0, 6) == "800088")
                    type = SimplepayTransType.ZERO;
                else if ((qrNumber.Substring(0, 2) == "10"
                    || qrNumber.Substring(0, 2) == "11"
                    || qrNumber.Substring(0, 2) == "12"
                    || qrNumber.Substring(0, 2) == "13"
                    || qrNumber.Substring(0, 2) == "14"
                    || qrNumber.Substring(0, 2) == "15")
                    && qrNumber.Length == 18)
                    type = SimplepayTransType.WECHAT;
                else if ((qrNumber.Substring(0, 2) == "25"
                    || qrNumber.Substring(0, 2) == "26"
                    || qrNumber.Substring(0, 2) == "27"
                    || qrNumber.Substring(0, 2) == "28"
                    || qrNumber.Substring(0, 2) == "29"
                    || qrNumber.Substring(0, 2) == "30")
                    && (qrNumber.Length >= 17 && qrNumber.Length <= 24))
                    type = SimplepayTransType.ALI;
                else if (qrNumber.Substring(0, 7) == "7055000")
                    type = SimplepayTransType.TOSS;
                else if (qrNumber.Substring(0, 2) == "40" && qrNumber.Length <= 24)
                    type = SimplepayTransType.LINE;
                else if (qrNumber.Length == 21)
                    type = SimplepayTransType.AppCard;
            }
            catch
            {
                // Covers ArgumentOutOfRangeException from short input and NullReferenceException
                // from null input.
                return SimplepayTransType.NONE;
            }

            return type;
        }

        /// <summary>
        /// Accepts a raw NI frame of at least 455 bytes whose trade type falls in the NI enum
        /// range. It also needs STX (0x02) at offset 4, FS (0x1C) at offset 191, and ETX (0x03)
        /// then CR (0x0D) as the last two bytes. The branch is set to NI as soon as the trade type
        /// matches, so a framing failure still leaves branch NI with an ERROR result.
        /// </summary>
        public TelegramCheckResponse IsTelegram_NI()
        {
            _checkResponse = TelegramCheckResponse.NONE;
            _telegramDistribution = TelegramDistribution.NONE;
            int len = _arrTelegram.Length;

            if (_arrTelegram.Length < 455) { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            // A wrong trade type returns NONE rather than ERROR, which lets SetTelegramDetail go
            // on to the next check.
            if (!isTradeType_NI(UtilApp.GetTradeType(_arrTelegram))) { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _telegramBranch = TelegramBranch.NI;
            if (_arrTelegram[4] != 0x02) { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }
            if (_arrTelegram[191] != 0x1C) { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }
            if (_arrTelegram[len - 2] != 0x03) { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }
            if (_arrTelegram[len - 1] != 0x0D) { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }
            _checkResponse = TelegramCheckResponse.OK;
            return _checkResponse;
        }


        #region Convert Telegram -> Json 
        /// <summary>
        /// Accepts any frame of at least 452 bytes that begins with "AP". It strips those two bytes
        /// and stores the rest, without checking trade type or framing, and reports OK.
        /// </summary>
        public TelegramCheckResponse IsTelegram_JsonP_NI()
        {
            _checkResponse = TelegramCheckResponse.NONE;
            _telegramDistribution = TelegramDistribution.NONE;
            int len = _arrTelegram.Length;

            if (_arrTelegram.Length < 452) { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _telegramBranch = TelegramBranch.NI;

            if (Util.BytesToSubString(_arrTelegram, 0, 2) != "AP") { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }

            len = _arrTelegram.Length;
            // Copies everything after the two-byte prefix; the stripped array replaces
            // _arrTelegram for parsing.
            byte[] temp = new byte[_arrTelegram.Length - 2];
            Array.Copy(_arrTelegram, 2, temp, 0, temp.Length);
            _arrTelegram = temp;

            _checkResponse = TelegramCheckResponse.OK;
            return _checkResponse;
        }
        #endregion

        #region (CI) Convert Telegram check
        /// <summary>
        /// Accepts a raw CI frame of at least 353 bytes with trade type CI, STX at offset 4 and ETX
        /// then CR at the end. Every path sets the result, so it needs no reset at the start.
        /// </summary>
        private TelegramCheckResponse IsTelegram_CI()   
        {
            if (_arrTelegram.Length < 353) { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            if (UtilApp.GetTradeType(_arrTelegram) != "CI") { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _telegramBranch = TelegramBranch.CI;
            if (_arrTelegram[4] != 0x02
                || _arrTelegram[_arrTelegram.Length - 2] != 0x03
                || _arrTelegram[_arrTelegram.Length - 1] != 0x0D) { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }
            _checkResponse = TelegramCheckResponse.OK;
            return _checkResponse;
        }

        /// <summary>
        /// Accepts an "AP"-prefixed CI frame of at least 350 bytes. The stripped copy is committed
        /// only after its trade type proves to be CI, so on NONE or ERROR _arrTelegram is
        /// unchanged.
        /// </summary>
        public TelegramCheckResponse IsTelegram_JsonP_CI()
        {
            _checkResponse = TelegramCheckResponse.NONE;
            _telegramDistribution = TelegramDistribution.NONE;
            int txLen = _arrTelegram.Length;

            if (_arrTelegram.Length < 350) { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _telegramBranch = TelegramBranch.CI;

            if (Util.BytesToSubString(_arrTelegram, 0, 2) != "AP") { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }

            txLen = _arrTelegram.Length;
            byte[] temp = new byte[_arrTelegram.Length - 2];
            Array.Copy(_arrTelegram, 2, temp, 0, temp.Length);
            if (UtilApp.GetTradeType(temp) != "CI") { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _arrTelegram = temp;

            _checkResponse = TelegramCheckResponse.OK;
            return _checkResponse;
        }
        #endregion

        #region (AP) Convert Telegram check
        /// <summary>
        /// Accepts a raw frame of at least 414 bytes with trade type AP and the same STX, ETX and
        /// CR markers as the other raw checks.
        /// </summary>
        private TelegramCheckResponse IsTelegram_AP()  // AP,AQ
        {
            if (_arrTelegram.Length < 414) { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            if (UtilApp.GetTradeType(_arrTelegram) != "AP") { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _telegramBranch = TelegramBranch.AP;
            if (_arrTelegram[4] != 0x02
                || _arrTelegram[_arrTelegram.Length - 2] != 0x03
                || _arrTelegram[_arrTelegram.Length - 1] != 0x0D) { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }
            _checkResponse = TelegramCheckResponse.OK;
            return _checkResponse;
        }

        /// <summary>
        /// Accepts the prefixed form when "AP" is found at offset 0 or at offset 2. In both cases
        /// it strips the first two bytes and then requires the stripped copy's trade type to be AP
        /// before committing it.
        /// </summary>
        private TelegramCheckResponse IsTelegram_JsonP_AP()  // AP,AQ
        {
            _checkResponse = TelegramCheckResponse.NONE;
            _telegramDistribution = TelegramDistribution.NONE;
            int txLen = _arrTelegram.Length;

            if (_arrTelegram.Length < 411) { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _telegramBranch = TelegramBranch.AP;

            if (Util.BytesToSubString(_arrTelegram, 0, 2) != "AP"
                && Util.BytesToSubString(_arrTelegram, 2, 2) != "AP") { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }

            txLen = _arrTelegram.Length;
            byte[] temp = new byte[_arrTelegram.Length - 2];
            Array.Copy(_arrTelegram, 2, temp, 0, temp.Length);
            if (UtilApp.GetTradeType(temp) != "AP") { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _arrTelegram = temp;

            _checkResponse = TelegramCheckResponse.OK;
            return _checkResponse;
        }
        #endregion
        #region (CP) Convert Telegram check
        /// <summary>
        /// Accepts a raw frame of at least 423 bytes with trade type BE, BG or BI and the standard
        /// STX, ETX and CR markers.
        /// </summary>
        private TelegramCheckResponse IsTelegram_CP()
        {
            if (_arrTelegram.Length < 423) { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            if (UtilApp.GetTradeType(_arrTelegram) != "BE"
                && UtilApp.GetTradeType(_arrTelegram) != "BG"
                && UtilApp.GetTradeType(_arrTelegram) != "BI") { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _telegramBranch = TelegramBranch.CP;
            if (_arrTelegram[4] != 0x02
                || _arrTelegram[_arrTelegram.Length - 2] != 0x03
                || _arrTelegram[_arrTelegram.Length - 1] != 0x0D) { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }
            _checkResponse = TelegramCheckResponse.OK;
            return _checkResponse;
        }
        /// <summary>
        /// Prefixed form of the CP check, at least 420 bytes. The stripped copy replaces
        /// _arrTelegram only when its trade type is BE, BG or BI.
        /// </summary>
        private TelegramCheckResponse IsTelegram_JsonP_CP()
        {
            _checkResponse = TelegramCheckResponse.NONE;
            _telegramDistribution = TelegramDistribution.NONE;
            int txLen = _arrTelegram.Length;

            if (_arrTelegram.Length < 420) { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _telegramBranch = TelegramBranch.CP;

            if (Util.BytesToSubString(_arrTelegram, 0, 2) != "AP") { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }

            txLen = _arrTelegram.Length;
            byte[] temp = new byte[_arrTelegram.Length - 2];
            Array.Copy(_arrTelegram, 2, temp, 0, temp.Length);
            if (UtilApp.GetTradeType(temp) != "BE"
                && UtilApp.GetTradeType(temp) != "BG"
                && UtilApp.GetTradeType(temp) != "BI") { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _arrTelegram = temp;

            _checkResponse = TelegramCheckResponse.OK;
            return _checkResponse;
        }
        #endregion

        #region (CQ) Convert Telegram check
        /// <summary>
        /// Accepts a raw frame of at least 244 bytes with trade type CQ and the standard STX, ETX
        /// and CR markers.
        /// </summary>
        private TelegramCheckResponse IsTelegram_CQ()   
        {
            if (_arrTelegram.Length < 244) { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            if (UtilApp.GetTradeType(_arrTelegram) != "CQ") { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _telegramBranch = TelegramBranch.CQ;
            if (_arrTelegram[4] != 0x02
                || _arrTelegram[_arrTelegram.Length - 2] != 0x03
                || _arrTelegram[_arrTelegram.Length - 1] != 0x0D) { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }
            _checkResponse = TelegramCheckResponse.OK;
            return _checkResponse;
        }

        /// <summary>
        /// Prefixed CQ check. It requires at least 246 bytes before stripping and commits the copy
        /// only when its trade type is CQ.
        /// </summary>
        public TelegramCheckResponse IsTelegram_JsonP_CQ()
        {
            _checkResponse = TelegramCheckResponse.NONE;
            _telegramDistribution = TelegramDistribution.NONE;
            int txLen = _arrTelegram.Length;

            if (_arrTelegram.Length < 246) { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _telegramBranch = TelegramBranch.CQ;

            if (Util.BytesToSubString(_arrTelegram, 0, 2) != "AP") { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }

            txLen = _arrTelegram.Length;
            byte[] temp = new byte[_arrTelegram.Length - 2];
            Array.Copy(_arrTelegram, 2, temp, 0, temp.Length);
            if (UtilApp.GetTradeType(temp) != "CQ") { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _arrTelegram = temp;

            _checkResponse = TelegramCheckResponse.OK;
            return _checkResponse;
        }
        #endregion

        #region (QB) Convert Telegram check
        /// <summary>
        /// Accepts a raw QB frame of at least 1124 bytes with the standard STX, ETX and CR markers.
        /// It does not touch the distribution.
        /// </summary>
        private TelegramCheckResponse IsTelegram_QB()
        {
            if (_arrTelegram.Length < 1124) { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            if (UtilApp.GetTradeType(_arrTelegram) != "QB") { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _telegramBranch = TelegramBranch.QB;
            if (_arrTelegram[4] != 0x02
                || _arrTelegram[_arrTelegram.Length - 2] != 0x03
                || _arrTelegram[_arrTelegram.Length - 1] != 0x0D) { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }
            _checkResponse = TelegramCheckResponse.OK;
            return _checkResponse;
        }

        /// <summary>
        /// Unlike the other prefixed checks, this one does not reset the distribution first. It
        /// strips and commits the copy as soon as the "AP" prefix matches, then sets ByPass for QB
        /// or Normal for TC, and leaves the distribution alone for any other type. Any
        /// "AP"-prefixed frame of at least 1121 bytes returns OK, so SetTelegramDetail takes the QB
        /// branch before NI is tried.
        /// </summary>
        public TelegramCheckResponse IsTelegram_JsonP_QB()
        {
            _checkResponse = TelegramCheckResponse.NONE;
            int txLen = _arrTelegram.Length;

            if (_arrTelegram.Length < 1121) { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            _telegramBranch = TelegramBranch.QB;

            if (Util.BytesToSubString(_arrTelegram, 0, 2) != "AP") { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }

            txLen = _arrTelegram.Length;
            byte[] temp = new byte[_arrTelegram.Length - 2];
            Array.Copy(_arrTelegram, 2, temp, 0, temp.Length);
            _arrTelegram = temp;
            // 해외사용자카드 결제 체크
            if (UtilApp.GetTradeType(_arrTelegram) == "QB")
            {
                _telegramDistribution = TelegramDistribution.ByPass;
            }
            else if (UtilApp.GetTradeType(_arrTelegram) == "TC") // TC 전문
            {
                _telegramDistribution = TelegramDistribution.Normal;
            }

            _checkResponse = TelegramCheckResponse.OK;
            return _checkResponse;
        }
        #endregion

        #region (Sub CAT) Convert Telegram check
        /// <summary>
        /// Accepts short control frames of at least 9 bytes and maps the trade type to a Sub_
        /// distribution. ST instead raises the stop flag, and any other name gives ERROR. The
        /// framing test rejects only when all three marker positions miss; one matching marker is
        /// enough to reach the lookup. The branch is set to Sub by SetTelegramDetail, not here,
        /// when the result is OK.
        /// </summary>
        private TelegramCheckResponse IsTelegram_Sub()   // S1, S2, S3, S4
        {
            _checkResponse = TelegramCheckResponse.NONE;
            if (_arrTelegram.Length < 9) { _checkResponse = TelegramCheckResponse.NONE; return _checkResponse; }
            if (_arrTelegram[4] != 0x02
                && _arrTelegram[_arrTelegram.Length - 2] != 0x03
                && _arrTelegram[_arrTelegram.Length - 1] != 0x0D)
            {


                _telegramBranch = TelegramBranch.Sub;
                _checkResponse = TelegramCheckResponse.ERROR;
                return _checkResponse;
            }

            string tradeName = UtilApp.GetTradeType(_arrTelegram);
            if (tradeName == "S1") _telegramDistribution = TelegramDistribution.Sub_S1;
            else if (tradeName == "S2") _telegramDistribution = TelegramDistribution.Sub_S2;
            else if (tradeName == "S3") _telegramDistribution = TelegramDistribution.Sub_S3;
            else if (tradeName == "S4") _telegramDistribution = TelegramDistribution.Sub_S4;
            else if (tradeName == "S5") _telegramDistribution = TelegramDistribution.Sub_S5;
            else if (tradeName == "S6") _telegramDistribution = TelegramDistribution.Sub_S6;
            else if (tradeName == "S7") _telegramDistribution = TelegramDistribution.Sub_S7;
            else if (tradeName == "S8") _telegramDistribution = TelegramDistribution.Sub_S8;
            else if (tradeName == "LT") _telegramDistribution = TelegramDistribution.Sub_LT;
            else if (tradeName == "IT") _telegramDistribution = TelegramDistribution.Sub_IT;
            else if (tradeName == "CB") _telegramDistribution = TelegramDistribution.Sub_CB;
            else if (tradeName == "BQ") _telegramDistribution = TelegramDistribution.Sub_BQ;
            else if (tradeName == "EX") _telegramDistribution = TelegramDistribution.Sub_EX;
            else if (tradeName == "NP") _telegramDistribution = TelegramDistribution.Sub_NP;
            else if (tradeName == "UP") _telegramDistribution = TelegramDistribution.Sub_UP;
            else if (tradeName == "VR") _telegramDistribution = TelegramDistribution.Sub_VR;
            else if (tradeName == "BN") _telegramDistribution = TelegramDistribution.Sub_BN;
            else if (tradeName == "ST") { _isTransactionStop = true; }
            else { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }


            _checkResponse = TelegramCheckResponse.OK;
            return _checkResponse;
        }


        /// <summary>
        /// Prefixed Sub check. After stripping "AP", it expects STX at offset 0 of the copy rather
        /// than offset 4, and rejects only when both the first and the last byte miss. The mapping
        /// matches IsTelegram_Sub, and the copy is committed only on OK.
        /// </summary>
        private TelegramCheckResponse IsTelegram_JsonP_Sub()
        {
            _checkResponse = TelegramCheckResponse.NONE;
            int txLen = _arrTelegram.Length;

            if (Util.BytesToSubString(_arrTelegram, 0, 2) != "AP") { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }

            txLen = _arrTelegram.Length;
            byte[] temp = new byte[_arrTelegram.Length - 2];
            Array.Copy(_arrTelegram, 2, temp, 0, temp.Length);
            if (temp[0] != 0x02 && temp[temp.Length - 1] != 0x03)
            {
                _telegramBranch = TelegramBranch.Sub;
                _checkResponse = TelegramCheckResponse.ERROR;
                return _checkResponse;
            }
            string tradeName = UtilApp.GetTradeType(temp);
            if (tradeName == "S1") _telegramDistribution = TelegramDistribution.Sub_S1;
            else if ( tradeName == "S2" ||  tradeName == "S3")
            {
                if (tradeName == "S2")
                    _telegramDistribution = TelegramDistribution.Sub_S2;
                else _telegramDistribution = TelegramDistribution.Sub_S3;
            }
            else if (tradeName == "S4") _telegramDistribution = TelegramDistribution.Sub_S4;
            else if (tradeName == "S5") _telegramDistribution = TelegramDistribution.Sub_S5;
            else if (tradeName == "S6") _telegramDistribution = TelegramDistribution.Sub_S6;
            else if (tradeName == "S7") _telegramDistribution = TelegramDistribution.Sub_S7;
            else if (tradeName == "S8") _telegramDistribution = TelegramDistribution.Sub_S8;
            else if (tradeName == "LT") _telegramDistribution = TelegramDistribution.Sub_LT;
            else if (tradeName == "IT") _telegramDistribution = TelegramDistribution.Sub_IT;
            else if (tradeName == "CB") _telegramDistribution = TelegramDistribution.Sub_CB;
            else if (tradeName == "BQ") _telegramDistribution = TelegramDistribution.Sub_BQ;
            else if (tradeName == "EX") _telegramDistribution = TelegramDistribution.Sub_EX;
            else if (tradeName == "NP") _telegramDistribution = TelegramDistribution.Sub_NP;
            else if (tradeName == "UP") _telegramDistribution = TelegramDistribution.Sub_UP;
            else if (tradeName == "VR") _telegramDistribution = TelegramDistribution.Sub_VR;
            else if (tradeName == "BN") _telegramDistribution = TelegramDistribution.Sub_BN;
            else if (tradeName == "ST") { _isTransactionStop = true;  }
            else { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }

            _arrTelegram = temp;

            _checkResponse = TelegramCheckResponse.OK;
            return _checkResponse;
        }
        #endregion

        #region (CAT) Convert Telegram check
        #region byte[]형태 전문 체크
        // CAT 구버전 TCP 전문    10. TA / 40. TB
        // 전문버전 오류로 인한 전문 원복
        private TelegramCheckResponse IsTelegram_CT()
        {
            // The frame length depends on SelmelorConfig.Instance.CatVersion: V1 needs 67 bytes,
            // V4 170 or 181, MP 91. STX must be at offset 0 and ETX at the last byte, and the
            // trade type must fall in the CT enum range. A wrong length gives NONE, a right length
            // with wrong markers or type gives ERROR, and an unknown CatVersion leaves NONE.
            // Example: a 181-byte V4 frame is also accepted when its ETX sits at offset 169.
            _checkResponse = TelegramCheckResponse.NONE;
            if (SelmelorConfig.Instance.CatVersion == TermFwV1) // V1
            {
                if (_arrTelegram.Length == 67)
                {
                    if (_arrTelegram[0] == 0x02 && _arrTelegram[66] == 0x03)
                    {
                        if (isTradeType_CT(UtilApp.GetTradeType(_arrTelegram)))
                        {
                            _checkResponse = TelegramCheckResponse.OK;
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
                else
                {
                    _checkResponse = TelegramCheckResponse.NONE;
                }
            }
            else if (SelmelorConfig.Instance.CatVersion == TermFwV4) // V4
            {
                if (_arrTelegram.Length == 170 || _arrTelegram.Length == 181)
                {
                    if ((_arrTelegram[0] == 0x02 && _arrTelegram[169] == 0x03)
                        || (_arrTelegram[0] == 0x02 && _arrTelegram.Length == 181 && _arrTelegram[180] == 0x03))
                    {
                        if (isTradeType_CT(UtilApp.GetTradeType(_arrTelegram)))
                        {
                            _checkResponse = TelegramCheckResponse.OK;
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
                else
                {
                    _checkResponse = TelegramCheckResponse.NONE;
                }
            }
            else if (SelmelorConfig.Instance.CatVersion == "MP") // MP
            {
                if (_arrTelegram.Length == 91)
                {
                    if (_arrTelegram[0] == 0x02 && _arrTelegram[90] == 0x03)
                    {
                        if (isTradeType_CT(UtilApp.GetTradeType(_arrTelegram)))
                        {
                            _checkResponse = TelegramCheckResponse.OK;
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
                else
                {
                    _checkResponse = TelegramCheckResponse.NONE;
                }
            }
            return _checkResponse;
        }
        #endregion

        #region JSONP형태 전문 체크
        /// <summary>
        /// Needs a "CC" prefix, otherwise ERROR with _arrTelegram untouched. The stripped copy
        /// replaces _arrTelegram before the length and marker tests, so on NONE or ERROR later
        /// checks in SetTelegramDetail see the shorter array. The length rules apply after
        /// stripping, so a V1 message arrives as 69 bytes.
        /// </summary>
        public TelegramCheckResponse IsTelegram_JsonP_CT()
        {
            if (Util.BytesToSubString(_arrTelegram, 0, 2) != "CC") { _checkResponse = TelegramCheckResponse.ERROR; return _checkResponse; }
            int txLen = _arrTelegram.Length;
            byte[] temp = new byte[_arrTelegram.Length - 2];
            Array.Copy(_arrTelegram, 2, temp, 0, temp.Length);
            _arrTelegram = temp;
            _checkResponse = TelegramCheckResponse.NONE;

            // 전문버전 오류로 인한 전문 원복
            if (SelmelorConfig.Instance.CatVersion == TermFwV1) // V1
            {
                if (_arrTelegram.Length == 67)
                {
                    if (_arrTelegram[0] == 0x02 && _arrTelegram[66] == 0x03)
                    {
                        if (isTradeType_CT(UtilApp.GetTradeType(_arrTelegram)))
                        {
                            _checkResponse = TelegramCheckResponse.OK;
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
                else
                {
                    _checkResponse = TelegramCheckResponse.NONE;
                }
            }
            else if (SelmelorConfig.Instance.CatVersion == TermFwV4) // V4
            {
                if (_arrTelegram.Length == 170 || _arrTelegram.Length == 181)
                {
                    if ((_arrTelegram[0] == 0x02 && _arrTelegram[169] == 0x03) 
                        || (_arrTelegram[0] == 0x02 && _arrTelegram.Length == 181 && _arrTelegram[180] == 0x03))
                    {
                        if (isTradeType_CT(UtilApp.GetTradeType(_arrTelegram)))
                        {
                            _checkResponse = TelegramCheckResponse.OK;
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
                else
                {
                    _checkResponse = TelegramCheckResponse.NONE;
                }
            }
            else if (SelmelorConfig.Instance.CatVersion == "MP") // MP
            {
                if (_arrTelegram.Length == 91)
                {
                    if (_arrTelegram[0] == 0x02 && _arrTelegram[90] == 0x03)
                    {
                        if (isTradeType_CT(UtilApp.GetTradeType(_arrTelegram)))
                        {
                            _checkResponse = TelegramCheckResponse.OK;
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
                else
                {
                    _checkResponse = TelegramCheckResponse.NONE;
                }
            }

            return _checkResponse;
        }
        #endregion
        #endregion

        #region isTradeType
        /// <summary>
        /// Enum.TryParse is case-sensitive here and also accepts numeric strings, so "5" parses to
        /// value 5. The name passes when its numeric value is 0 through 19.
        /// </summary>
        private bool isTradeType_NI(string tradeType)
        {
            TelegramTradeTypeName name = TelegramTradeTypeName.NONE;
            if (Enum.TryParse(tradeType, out name))
            {
                if ((int)name >= 0 && (int)name < 20)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// CT trade types are enum values 50 through 69.
        /// </summary>
        private bool isTradeType_CT(string tradeType)
        {
            TelegramTradeTypeName name = TelegramTradeTypeName.NONE;
            if (Enum.TryParse(tradeType, out name))
            {
                if ((int)name >= 50 && (int)name < 70)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Passes only for the single AP enum member.
        /// </summary>
        private bool isTradeType_AP(string tradeType)
        {
            TelegramTradeTypeName name = TelegramTradeTypeName.NONE;
            if (Enum.TryParse(tradeType, out name))
            {
                if (name == TelegramTradeTypeName.AP)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// CP trade types are enum values 40 through 49.
        /// </summary>
        private bool isTradeType_CP(string tradeType)
        {
            TelegramTradeTypeName name = TelegramTradeTypeName.NONE;
            if (Enum.TryParse(tradeType, out name))
            {
                if ((int)name >= 40 && (int)name < 50)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sub trade types are enum values strictly above 100, so a member with value 100 itself is
        /// excluded.
        /// </summary>
        private bool isTradeType_Sub(string tradeType)
        {
            TelegramTradeTypeName name = TelegramTradeTypeName.NONE;
            if (Enum.TryParse(tradeType, out name))
            {
                if ((int)name > 100)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the same strictly-above-100 test as isTradeType_Sub.
        /// </summary>
        private bool isTradeType_QB(string tradeType)
        {
            TelegramTradeTypeName name = TelegramTradeTypeName.NONE;
            if (Enum.TryParse(tradeType, out name))
            {
                if ((int)name > 100)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Overwrites bytes of the stored request in place, starting at the offset given by the
        /// enum value of tgIdx. Example: a value of 100 with a 10-byte dst replaces bytes 100 to
        /// 109. Requests under 455 bytes, or a null array, are left alone. Array.Copy throws when
        /// dst would run past the end of the array.
        /// </summary>
        public void SetReqTelegramField(byte[] dst, TelegramFieldIndex tgIdx)
        {
            if (_arrTelegram == null || _arrTelegram.Length < 455)
            {
                return;
            }
            Array.Copy(dst, 0, _arrTelegram, (int)tgIdx, dst.Length);
        }

        #region ▶ Property
        /// <summary>
        /// The parsed message from the latest SetTelegramDetail; its concrete type follows the
        /// branch.
        /// </summary>
        public Telegram PosTg
        {
            get
            {
                return _posTelegram;
            }
            set
            {
                _posTelegram = value;
            }
        }
        /// <summary>
        /// Returns the live array, not a copy, so caller changes reach SetReqTelegramField and any
        /// later check.
        /// </summary>
        public byte[] ReqeustTelegram
        {
            get
            {
                return _arrTelegram;
            }
            set
            {
                _arrTelegram = value;
            }
        }

        /// <summary>
        /// Readable after SetTelegramDetail; writable so callers can override the result.
        /// </summary>
        public TelegramCheckResponse CheckResponse
        {
            get
            {
                return _checkResponse;
            }
            set
            {
                _checkResponse = value;
            }
        }
        /// <summary>
        /// Not set anywhere else in this class; only callers assign it.
        /// </summary>
        public TelegramCommType CommType
        {
            get
            {
                return _telegramCommType;
            }
            set
            {
                _telegramCommType = value;
            }
        }


        /// <summary>
        /// Read-only; only the checks and _setDistributeNI decide the routing.
        /// </summary>
        public TelegramDistribution GetDistribution
        {
            get
            {
                return _telegramDistribution;
            }
        }
        #region 전문 장비구분
        /// <summary>
        /// NI, CI, AP, CP, CQ, QB, CT or Sub after a match, and NONE after the dummy telegram.
        /// </summary>
        public TelegramBranch Branch
        {
            get
            {
                return _telegramBranch;
            }
            set
            {
                _telegramBranch = value;
            }
        }
        #endregion

        public TelegramDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// Casts to Telegram_NI. It throws InvalidCastException after a CT match, whose object is a
        /// Telegram_CT, and NullReferenceException before any telegram is parsed.
        /// </summary>
        public double TotalAmount
        {
            get
            {
                return ((Telegram_NI)_posTelegram).TotalAmount;
            }
        }

        /// <summary>
        /// Raised when TransType3 is "0420".
        /// </summary>
        public bool IsCancel
        {
            get
            {
                return _isCancel;
            }
            set
            {
                _isCancel = value;
            }
        }
        /// <summary>
        /// Holds UniqueNo from a cancel whose trimmed TrackII is "KSVTR"; otherwise it keeps its
        /// previous value.
        /// </summary>
        public string VanTRValue
        {
            get
            {
                return _vantrValue;
            }
            set
            {
                _vantrValue = value;
            }
        }
        /// <summary>
        /// Raised when the trimmed card number is the INFINITY marker.
        /// </summary>
        public bool IsInfinity
        {
            get
            {
                return _isInfinity;
            }
            set
            {
                _isInfinity = value;
            }
        }

        /// <summary>
        /// Raised for TC messages that are not speed transactions.
        /// </summary>
        public bool IsTcTelegram
        {
            get
            {
                return _isTcTelegram;
            }
            set
            {
                _isTcTelegram = value;
            }
        }
        /// <summary>
        /// Raised for HK messages whose TrackII is empty or exactly 37 spaces.
        /// </summary>
        public bool IsRecetiptCard
        {
            get
            {
                return _isReceiptCard;
            }
            set
            {
                _isReceiptCard = value;
            }
        }

        /// <summary>
        /// Raised by the padded "E" Reserved value.
        /// </summary>
        public bool IsUnionPay
        {
            get
            {
                return _isUnionPay;
            }
            set
            {
                _isUnionPay = value;
            }
        }

        /// <summary>
        /// Raised by the CASHICNOCHECK card number.
        /// </summary>
        public bool IsCashICFirst
        {
            get
            {
                return _isCashICFirst;
            }
            set
            {
                _isCashICFirst = value;
            }
        }
        /// <summary>
        /// Raised by Encrypt "K", which also fills KioskHandle.
        /// </summary>
        public bool IsKioskMode
        {
            get
            {
                return _isKIOSKMode;
            }
            set
            {
                _isKIOSKMode = value;
            }
        }

        /// <summary>
        /// Raised for IC messages with entry mode "Q".
        /// </summary>
        public bool isQR
        {
            get
            {
                return _isQR;
            }
            set
            {
                _isQR = value;
            }
        }

        /// <summary>
        /// Trimmed Software field of a kiosk message; empty until the first one, and null when
        /// Software was null.
        /// </summary>
        public string KioskHandle
        {
            get
            {
                return _kiosk_handle;
            }
            set
            {
                _kiosk_handle = value;
            }
        }
        /// <summary>
        /// Raised by Encrypt "A".
        /// </summary>
        public bool IsAckEotNotSend
        {
            get
            {
                return _isACK_EOT_NOT_Send;
            }
            set
            {
                _isACK_EOT_NOT_Send = value;
            }
        }
        /// <summary>
        /// Raised by Encrypt "M".
        /// </summary>
        public bool IsMultiVan
        {
            get
            {
                return _isMultiVan;
            }
            set
            {
                _isMultiVan = value;
            }
        }

        /// <summary>
        /// Raised when EncryptInfo is exactly "START".
        /// </summary>
        public bool IsTitStart
        {
            get
            {
                return _isTIT_Start;
            }
            set
            {
                _isTIT_Start = value;
            }
        }
        /// <summary>
        /// Raised when EncryptInfo is exactly "ING".
        /// </summary>
        public bool IsTitIng
        {
            get
            {
                return _isTIT_Ing;
            }
            set
            {
                _isTIT_Ing = value;
            }
        }

        /// <summary>
        /// Raised when EncryptInfo is exactly "END".
        /// </summary>
        public bool IsTitEnd
        {
            get
            {
                return _isTIT_End;
            }
            set
            {
                _isTIT_End = value;
            }
        }
        /// <summary>
        /// Raised when EncryptInfo is exactly "PRT".
        /// </summary>
        public bool IsCatPrint
        {
            get
            {
                return _isCAT_Print;
            }
            set
            {
                _isCAT_Print = value;
            }
        }

        /// <summary>
        /// Raised by an ST trade type in either Sub check; that path sets no distribution.
        /// </summary>
        public bool IsTransactionStop
        {
            get
            {
                return _isTransactionStop;
            }
            set
            {
                _isTransactionStop = value;
            }
        }
        #endregion
    }
}
