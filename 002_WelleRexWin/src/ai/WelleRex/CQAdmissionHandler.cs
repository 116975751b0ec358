/*
 * Wraps a crypto-payment service behind four async calls: transaction query, full cancel, QR close
 * and QR generation. Each call builds an anonymous object, serializes it to compact JSON, logs it
 * and posts it through a new CryptoApprovalBase to a path appended to
 * AdmissionCommon.GetCryBaseUrl(). Only the query call writes into the shared
 * TransactionViewModel, checks its user-cancel flag and notifies PaymentDlg. The query and
 * QR-generation calls also read the current request telegram from TelegramChecker.Instance.PosTg.
 * The other three calls return the raw Crypto_Rest_Res and turn exceptions into an error result
 * rather than throwing.
 */
using System;
using System.Threading.Tasks;
using WelleRex.Model.Com.ApprovalHelper;
using System.Text.Json;

namespace WelleRex
{
    /// <summary>
    /// Holds no state of its own beyond the view model passed in, so one instance can serve
    /// repeated calls for the same transaction screen.
    /// </summary>
    internal class CQAdmissionHandler
    {
        /// <summary>
        /// Shared with the payment UI: the query path reads isUserCancelled from it and stores the
        /// built response telegram in _resTelegram.
        /// </summary>
        private readonly TransactionViewModel _viewModel;

        public CQAdmissionHandler(TransactionViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Returns true only when the service answers with IsSuccess and no cancel was seen. It
        /// then stores a filled Telegram_CQ_Res in the view model. A null or unsuccessful reply
        /// returns false and leaves _resTelegram untouched; an exception stores an error telegram
        /// and also returns false.
        /// </summary>
        public async Task<bool> ExecuteApprovalQuery(string deviceNumb, string apprNumb, string payAmt)
        {
            try
            {
                CryptoApprovalBase cryptoBase = new CryptoApprovalBase();
                var queryReq_data = new
                {
                    platform_code = "96",
                    device_numb = deviceNumb,
                    appr_numb = apprNumb,
                    pay_amt = payAmt,
                    ___exception_type = "V"
                };
                
                var options = new JsonSerializerOptions { WriteIndented = false, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
                string jsonBody = JsonSerializer.Serialize(queryReq_data, options);
                UtilApp.selmelorLog(LogTag.APPROVAL_SEND, "CQ 거래 조회 요청 Body: " + jsonBody);

                string baseUrl = AdmissionCommon.GetCryBaseUrl(); 
                string cryQueryUrl = baseUrl + "/van/cps/v1/query.jsp";

                // Checked before the HTTP call so a cancel skips the network round trip entirely.
                if (_viewModel.isUserCancelled)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "CQ 거래 조회 요청 전 취소 감지 - HTTP 호출 생략");
                    return false;
                }

                Crypto_Rest_Res restResult = await cryptoBase.ApprovalHTTP(cryQueryUrl, jsonBody);

                // Checked again after the await, because the user can cancel while the request is
                // in flight; the reply is then discarded and nothing is written to the view model.
                if (_viewModel.isUserCancelled)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "CQ 거래 조회 응답 수신 후 취소 감지 - 응답 처리 생략");
                    return false;
                }

                if (restResult != null && restResult.IsSuccess)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "거래 조회 정상 응답 처리");
                    
                    // Matches the default TransType in Telegram_CQ_Res's field layout.
                    string cur_transactioncode = "0210";
                    
                    Telegram_CQ_Res rspTelegram = new Telegram_CQ_Res();
                    rspTelegram.TransType = cur_transactioncode;
                    rspTelegram.Status = "O";
                    rspTelegram.ResCode = "0000";
                    // Each server value falls back to the caller's input or a fixed default when
                    // absent, so the response fields are never null on this path.
                    rspTelegram.Message1 = restResult.ResultMsg ?? "OK";
                    rspTelegram.ApprovalNo = restResult.ApprNumb ?? apprNumb;
                    rspTelegram.GoveCode = restResult.GoveCode ?? "96";
                    rspTelegram.CurrencyType = restResult.CurrencyCode ?? "KRW";
                    rspTelegram.TotalPayAmount = restResult.PayAmt ?? payAmt;
                    
                    DateTime now = DateTime.Now;
                    rspTelegram.TradeDate = now.ToString("yyMMdd");
                    rspTelegram.TradeTime = now.ToString("HHmmss");
                    
                    // A null PosTg makes the next line throw, and a PosTg of another type throws
                    // here; both land in the catch below.
                    var reqTg = (Telegram_CQ)TelegramChecker.Instance.PosTg;
                    // Taxable amount is total minus tax-free, rounded to whole units and
                    // zero-padded to seven characters. For example, 11000 minus 1000 gives
                    // "10000", which becomes "0010000". PadLeft never shortens, so a value over
                    // seven digits stays longer than seven characters.
                    rspTelegram.TaxableAmount = (reqTg.TotalAmount - reqTg.TaxFreeAmount).ToString("F0").PadLeft(7, '0');
                    rspTelegram.TaxAmount = reqTg.Tax.ToString("F0").PadLeft(7, '0');
                    rspTelegram.TaxFreeAmount = reqTg.TaxFreeAmount.ToString("F0").PadLeft(7, '0');
                    rspTelegram.PrintCount = "";

                    _viewModel._resTelegram = rspTelegram;

                    UtilApp.selmelorLog(LogTag.TRANSACTION, "거래 조회 정상 응답 완료 - 거래구분: " + cur_transactioncode + ", 승인번호: " + rspTelegram.ApprovalNo);
                    PaymentDlg.GetInstance().Transactioning(1390);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex3)
            {
                // The error telegram carries only Status "X", ResCode "1000" and the message;
                // every other field stays null.
                UtilApp.selmelorLog(LogTag.ERROR1, "CQ 거래 조회 오류: " + ex3.Message);
                Telegram_CQ_Res rspErr = new Telegram_CQ_Res();
                rspErr.Status = "X";
                rspErr.ResCode = 1000.ToString().PadLeft(4, '0');
                rspErr.Message1 = "오류: " + ex3.Message;

                _viewModel._resTelegram = rspErr;
                PaymentDlg.GetInstance().Transactioning(1391);
                return false;
            }
        }

        /// <summary>
        /// Sends a full refund (full_flag "FULL") with the amounts passed through exactly as the
        /// caller formatted them. Unlike the query call, it neither checks the cancel flag nor
        /// touches the view model.
        /// </summary>
        public async Task<Crypto_Rest_Res> ExecuteCancelTrans(string deviceNumb, string apprNumb, string currencyType, string taxFreeAmt, string tax, string cancAmt)
        {
            try
            {
                CryptoApprovalBase cryptoBase = new CryptoApprovalBase();
                var cancelReq_data = new
                {
                    platform_code = "96",
                    device_numb = deviceNumb,
                    appr_numb = apprNumb,
                    currency_code = currencyType,
                    free_amt = taxFreeAmt,
                    tax = tax,
                    canc_amt = cancAmt,
                    full_flag = "FULL"
                };
                
                var options = new JsonSerializerOptions { WriteIndented = false, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
                string jsonBody = JsonSerializer.Serialize(cancelReq_data, options);
                UtilApp.selmelorLog(LogTag.APPROVAL_SEND, "CQ 취소 요청 Body: " + jsonBody);

                string baseUrl = AdmissionCommon.GetCryBaseUrl();
                string cryCancelUrl = baseUrl + "/van/cps/v1/refund.jsp";

                return await cryptoBase.ApprovalHTTP(cryCancelUrl, jsonBody);
            }
            catch (Exception ex5)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "CQ 취소 요청 오류: " + ex5.Message);
                // HttpStatusCode -1 together with ResultCode "X" marks a result that was built
                // locally from an exception rather than received from the server.
                return new Crypto_Rest_Res { ResultCode = "X", ResultMsg = "오류: " + ex5.Message, HttpStatusCode = -1 };
            }
        }

        /// <summary>
        /// Sends the same fields as the query call except that ___exception_type is empty instead
        /// of "V"; the reply is returned unchanged.
        /// </summary>
        public async Task<Crypto_Rest_Res> ExecuteQrClose(string deviceNumb, string apprNumb, string payAmt)
        {
            try
            {
                CryptoApprovalBase cryptoBase = new CryptoApprovalBase();
                var qrClRes0_data = new
                {
                    platform_code = "96",
                    device_numb = deviceNumb,
                    appr_numb = apprNumb,
                    pay_amt = payAmt,
                    ___exception_type = ""
                };
                
                var options = new JsonSerializerOptions { WriteIndented = false, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
                string jsonBody = JsonSerializer.Serialize(qrClRes0_data, options);
                UtilApp.selmelorLog(LogTag.APPROVAL_SEND, "CQ QR 종료 요청 Body: " + jsonBody);

                string baseUrl = AdmissionCommon.GetCryBaseUrl();
                string cryCloseUrl = baseUrl + "/van/cps/v1/close.jsp";

                return await cryptoBase.ApprovalHTTP(cryCloseUrl, jsonBody);
            }
            catch (Exception ex8)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "CQ QR 종료 요청 오류: " + ex8.Message);
                return new Crypto_Rest_Res { ResultCode = "X", ResultMsg = "오류: " + ex8.Message, HttpStatusCode = -1 };
            }
        }

        /// <summary>
        /// Builds the QR request entirely from the current POS request telegram, applying defaults
        /// for missing values.
        /// </summary>
        public async Task<Crypto_Rest_Res> ExecuteQrGenerate()
        {
            // This cast sits outside the try, so a PosTg of the wrong type throws to the caller
            // instead of becoming an error result. A null PosTg passes the cast and then fails
            // inside the try.
            Telegram_CQ posTel = (Telegram_CQ)TelegramChecker.Instance.PosTg;
            try
            {
                CryptoApprovalBase cryptoBase = new CryptoApprovalBase();

                // Amounts are rounded and padded to seven digits. A ValidTime of zero or less
                // becomes 180, and 60 becomes "060". A null GoodsName still yields the "crypto+"
                // prefix, because string concatenation treats null as empty.
                var orgQR111_data = new
                {
                    platform_code = posTel.PlatformCode ?? "96",
                    device_numb   = posTel.TermID ?? "",
                    currency_code = posTel.CurrencyType ?? "KRW",
                    free_amt      = posTel.TaxFreeAmount.ToString("F0").PadLeft(7, '0'),
                    tax           = posTel.Tax.ToString("F0").PadLeft(7, '0'),
                    pay_amt       = posTel.TotalAmount.ToString("F0").PadLeft(7, '0'),
                    mrcn_order_no = posTel.MerchantOrderNo ?? "",
                    char_type     = "UTF-8",
                    goods_name    = "crypto+" + posTel.GoodsName,
                    notf_type     = posTel.NotifyType ?? "NONE",
                    notf_addr     = posTel.NotifyAddress ?? "",
                    valid_time    = (posTel.ValidTime > 0 ? posTel.ValidTime : 180).ToString().PadLeft(3, '0')
                };
                
                var options = new JsonSerializerOptions { WriteIndented = false, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
                string jsonBody = JsonSerializer.Serialize(orgQR111_data, options);
                UtilApp.selmelorLog(LogTag.APPROVAL_SEND, "CQ QR 생성 요청 Body: " + jsonBody);

                string baseUrl = AdmissionCommon.GetCryBaseUrl();
                string cryQrUrl = baseUrl + "/van/cps/v1/qr.jsp";

                return await cryptoBase.ApprovalHTTP(cryQrUrl, jsonBody);
            }
            catch (Exception exQR)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "CQ QR 생성 오류: " + exQR.Message);
                return new Crypto_Rest_Res { ResultCode = "X", ResultMsg = "오류: " + exQR.Message, HttpStatusCode = -1 };
            }
        }
    }
}
