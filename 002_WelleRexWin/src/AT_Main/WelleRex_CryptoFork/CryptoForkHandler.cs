/*
 * Runs one crypto QR payment request from the POS telegram, choosing a cancel path or an approval
 * path by its transaction type. A 0420 type goes straight to ProcessCancelTransaction, which calls
 * the cancel API and stores a 0430 response telegram on the view model. Any other type rebuilds
 * the configured reader managers and checks that an S8/S8A-class reader is present. For 0200 it
 * then runs ProcessApprovalTransaction, which generates a QR code, shows it on the reader and
 * polls the approval query. Results are handed back through _viewModel._resTelegram and PaymentDlg
 * display codes. User-cancel flags shared with the view model are checked between steps, so a
 * cancel ends the flow and, back in Execute, leads to the QR close API call.
 */
using System;
using System.Threading.Tasks;

namespace WelleRex
{
    /// <summary>
    /// Works on a view model it does not own: it replaces the reader managers stored on it,
    /// registers a cancel handler on it and writes the response telegram into it.
    /// </summary>
    internal class CryptoForkHandler
    {
        private readonly TransactionViewModel _viewModel;
        /// <summary>
        /// Upper bound on approval query attempts. The 5-second waits fall only between attempts,
        /// so six attempts add five waits, about 25 seconds, on top of the query times.
        /// </summary>
        private const int QRERY_RETRY_CNT = 6;
        private const int QRERY_WAIT_TIME = 5;
        /// <summary>
        /// Set by the cancel handler registered in ProcessApprovalTransaction and reset to false at
        /// the start of each approval. Every check in this class reads it together with
        /// _viewModel.isUserCancelled, so either flag stops the flow.
        /// </summary>
        private bool _isUserCancelledLocal = false;
        /// <summary>
        /// Becomes true when the second reader's configured version is KSP_S8 or KSP_S8A, letting a
        /// non-S8 first reader be passed over instead of ending the run. Nothing in this class sets
        /// it back to false.
        /// </summary>
        private bool _isReader2Use = false;
        /// <summary>
        /// Keeps the exact delegate registered with the view model, so the finally block can
        /// unregister that same instance; a newly built lambda would not match it and would stay
        /// attached.
        /// </summary>
        private EventHandler _userCancelHandler = null;

        public CryptoForkHandler(TransactionViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Returns no value; callers learn the outcome from _viewModel._resTelegram and the dialog
        /// state, not from the task.
        /// </summary>
        public async Task Execute()
        {
            try
            {
                // An empty port setting means that reader is not set up in this run.
                string comport = SelmelorConfig.Instance.ReaderPort;
                string comport2 = SelmelorConfig.Instance.ReaderPort2;

                // 거래 타입 확인 (POS 전문에서 거래구분 확인)
                Telegram_CQ posTg = (Telegram_CQ)TelegramChecker.Instance.PosTg;

                // A missing transaction type counts as an approval, so a telegram without
                // TransType takes the 0200 path.
                string transType = posTg.TransType ?? "0200";  // 0200 = 승인, 0420 = 취소

                try
                {
                    // 디스플레이 출력 (사용자 화면에 표시)
                    if (transType == "0420")
                    {
                        PaymentDlg.GetInstance().Transactioning(1379);  // 취소 거래 중 메시지
                        // The cancel path needs no reader, so it runs before any reader manager is
                        // created and returns right after.
                        await ProcessCancelTransaction();
                        return;
                    }
                    else
                    {
                        PaymentDlg.GetInstance().Transactioning(1377);  // 승인 거래 중 메시지
                    }

                    // comport 처리
                    if (!string.IsNullOrEmpty(comport))
                    {
                        // A manager left from an earlier run is disposed before a new one is
                        // created. When the port setting is empty this whole block is skipped, so
                        // an existing _emsr from an earlier run stays in place and is used by the
                        // checks below.
                        if (_viewModel._emsr != null)
                        {
                            _viewModel._emsr.Dispose();
                        }
                        // int.Parse throws FormatException on a non-numeric baud rate. That type
                        // is not caught by the InvalidOperationException handler, so it reaches
                        // the outermost catch and is logged as Exception 3.
                        _viewModel._emsr = new EncMSRManager(comport, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                        // Removing before adding keeps the view model's handler subscribed only
                        // once to this manager, even if this code ran on it again.
                        _viewModel._emsr.OnEncMSREvent -= _viewModel.Emsr_OnEncMSREvent;
                        _viewModel._emsr.OnEncMSREvent += _viewModel.Emsr_OnEncMSREvent;
                    }

                    // comport2 처리
                    if (!string.IsNullOrEmpty(comport2))
                    {
                        if (_viewModel._emsr2 != null)
                        {
                            _viewModel._emsr2.Dispose();
                        }
                        _viewModel._emsr2 = new EncMSRManager(comport2, int.Parse(SelmelorConfig.Instance.ReaderBaudrate2));
                        _viewModel._emsr2.OnEncMSREvent -= _viewModel.Emsr_OnEncMSREvent;
                        _viewModel._emsr2.OnEncMSREvent += _viewModel.Emsr_OnEncMSREvent;

                        // comport2가 S8일 경우 플래그 세팅 (처리 로직은 승인/취소에서 각각 수행)
                        if (DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion2) == DeviceCategoryEnum.KSP_S8 ||
                            DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion2) == DeviceCategoryEnum.KSP_S8A)
                        {
                            // This S8 check reads the second reader's version setting. Only the
                            // flag is set here; the approval work happens in the reader blocks
                            // below.
                            _isReader2Use = true;
                        }
                    }

                }
                catch (InvalidOperationException ex)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"Exception 1: {ex.Message}");
                    PaymentDlg.GetInstance().Transactioning(2001);	// 거래오류
                    return;
                }

                // 리더기 초기화 및 처리
                try
                {
                    // Both managers can be null only when both port settings are empty and no
                    // earlier run left a manager behind.
                    if (_viewModel._emsr == null && _viewModel._emsr2 == null)
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "리더기가 연결되어 있지 않습니다. (EMSR1, EMSR2 모두 null)");
                        PaymentDlg.GetInstance().Transactioning(2001);	// 거래오류
                        return;
                    }

                    // comport 처리 (승인/취소 모두 처리 가능)
                    if (_viewModel._emsr != null)
                    {
                        // Initialize receives the current year as two digits. If it fails, the run
                        // stops with code 2002 even when a second reader is configured.
                        if (_viewModel._emsr.Initialize(DateTime.Now.ToString("yy"), out string[] arrResponseAVBALIST))
                        {
                            // KSP-S8/S8A 리더기 체크 (comport2가 S8이면 comport2에서 처리)
                            if (DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion) != DeviceCategoryEnum.KSP_S8 &&
                                DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion) != DeviceCategoryEnum.KSP_S8A)
                            {
                                // A non-S8 first reader ends the run only when the second reader
                                // is not S8-class; otherwise control falls through to the second
                                // reader's block.
                                if (!_isReader2Use)
                                {
                                    PaymentDlg.GetInstance().Transactioning(2002);
                                    UtilApp.selmelorLog(LogTag.ERROR1, "KSP-S8 리더기 아님. 크립토페이 로직 종료 ");
                                    return;
                                }
                            }
                            else
                            {
                                UtilApp.selmelorLog(LogTag.TRANSACTION, $"거래구분: {transType}");

                                if (transType == "0200") // 승인 거래
                                {
                                    // After approval this branch returns in every case, so the
                                    // second reader is never used when the first reader is
                                    // S8-class and the type is 0200.
                                    await ProcessApprovalTransaction(_viewModel._emsr);
                                    // The flags are read after ProcessApprovalTransaction has
                                    // finished, so a cancel raised at any point during it,
                                    // including the waits between queries, is handled here.
                                    if (_isUserCancelledLocal || _viewModel.isUserCancelled)
                                    {
                                        // 통합 디스플레이를 위해 화면을 지우지 않고 QR 종료 API 호출 후 종료
                                        UtilApp.selmelorLog(LogTag.TRANSACTION, "사용자 취소 - QR종료 API");
                                        // The approval number comes from the response telegram on
                                        // the view model; when it is missing or empty, the close
                                        // call is skipped and only a log line is written.
                                        Telegram_CQ_Res res = _viewModel._resTelegram as Telegram_CQ_Res;
                                        if (res != null && !string.IsNullOrEmpty(res.ApprovalNo))
                                        {
                                            // QR 코드 승인(종료) API 호출
                                            CQAdmissionHandler admissionHandler = new CQAdmissionHandler(_viewModel);
                                            posTg = (Telegram_CQ)TelegramChecker.Instance.PosTg;
                                            string deviceNumb = posTg.TermID ?? "";
                                            string approvalNo = res.ApprovalNo;
                                            // The amount from the response is preferred. Otherwise
                                            // the POS total is formatted with no decimals and
                                            // left-padded to seven characters, e.g. 15000 becomes
                                            // "0015000". PadLeft never truncates, so an
                                            // eight-digit amount stays eight characters.
                                            string queryPayAmt = (res.TotalPayAmount ?? posTg.TotalAmount.ToString("F0")).PadLeft(7, '0');

                                            UtilApp.selmelorLog(LogTag.TRANSACTION, $"QR 종료 API 호출 - device_numb: {deviceNumb}, appr_numb: {approvalNo}, pay_amt: {queryPayAmt}");
                                            // A null close result is only skipped; whatever the
                                            // outcome, the dialog gets code 1000 and the run ends.
                                            var closeResult = await admissionHandler.ExecuteQrClose(deviceNumb, approvalNo, queryPayAmt);
                                            if (closeResult != null)
                                            {
                                                if (closeResult.IsSuccess)
                                                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"QR 종료 성공: {closeResult.ResultMsg}");
                                                else
                                                    UtilApp.selmelorLog(LogTag.ERROR1, $"QR 종료 실패: {closeResult.ResultMsg}");
                                            }
                                        }
                                        else
                                        {
                                            UtilApp.selmelorLog(LogTag.TRANSACTION, "QR 종료 API 호출 생략 - 승인번호가 없습니다.");
                                        }

                                        PaymentDlg.GetInstance().Transactioning(1000);
                                        return;
                                    }
                                    return;
                                }
                                else if (transType == "0420") // 취소 거래
                                {
                                    // 사용중단
                                }
                                else
                                {
                                    // Unknown types are logged and code 1000 is shown, but no
                                    // return follows, so a configured second reader is still
                                    // initialized below.
                                    UtilApp.selmelorLog(LogTag.ERROR1, $"알 수 없는 거래구분: {transType}");
                                    PaymentDlg.GetInstance().Transactioning(1000);
                                }
                            }
                        }
                        else
                        {
                            // A failed initialize of the first reader stops the run here, before
                            // the second reader is tried.
                            PaymentDlg.GetInstance().Transactioning(2002);
                            UtilApp.selmelorLog(LogTag.TRANSACTION, $"리더기 초기화 실패 (EMSR1 / 포트: {comport})");
                            return;
                        }
                    }

                    // comport2 처리 (승인/취소 모두 처리 가능)
                    if (_viewModel._emsr2 != null)
                    {
                        // The second reader is judged by its own version setting and, unlike the
                        // first, always ends the run when it is not S8-class.
                        if (_viewModel._emsr2.Initialize(DateTime.Now.ToString("yy"), out string[] arrResponseAVBALIST))
                        {
                            // KSP-S8/S8A 리더기 체크
                            if (DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion2) != DeviceCategoryEnum.KSP_S8 &&
                                DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion2) != DeviceCategoryEnum.KSP_S8A)
                            {
                                PaymentDlg.GetInstance().Transactioning(2002);
                                UtilApp.selmelorLog(LogTag.ERROR1, "KSP-S8 리더기 아님. 크립토페이 로직 종료 ");
                                return;
                            }

                            UtilApp.selmelorLog(LogTag.TRANSACTION, $"거래구분: {transType}");

                            if (transType == "0200") // 승인 거래
                            {
                                // Unlike the first-reader branch, a completed approval without a
                                // cancel does not return here; it falls out of the blocks and
                                // Execute ends normally.
                                await ProcessApprovalTransaction(_viewModel._emsr2);
                                if (_isUserCancelledLocal || _viewModel.isUserCancelled)
                                {
                                    // 통합 디스플레이를 위해 화면을 지우지 않고 QR 종료 API 호출 후 종료
                                    UtilApp.selmelorLog(LogTag.TRANSACTION, "사용자 취소 - QR종료 API");
                                    // Repeats the first-reader cancel handling step for step, so a
                                    // change to the close call has to be made in both branches.
                                    Telegram_CQ_Res res = _viewModel._resTelegram as Telegram_CQ_Res;
                                    if (res != null && !string.IsNullOrEmpty(res.ApprovalNo))
                                    {
                                        // QR 코드 승인(종료) API 호출
                                        CQAdmissionHandler admissionHandler = new CQAdmissionHandler(_viewModel);
                                        posTg = (Telegram_CQ)TelegramChecker.Instance.PosTg;
                                        string deviceNumb = posTg.TermID ?? "";
                                        string approvalNo = res.ApprovalNo;
                                        string queryPayAmt = (res.TotalPayAmount ?? posTg.TotalAmount.ToString("F0")).PadLeft(7, '0');

                                        UtilApp.selmelorLog(LogTag.TRANSACTION, $"QR 종료 API 호출 - device_numb: {deviceNumb}, appr_numb: {approvalNo}, pay_amt: {queryPayAmt}");
                                        var closeResult = await admissionHandler.ExecuteQrClose(deviceNumb, approvalNo, queryPayAmt);
                                        if (closeResult != null)
                                        {
                                            if (closeResult.IsSuccess)
                                                UtilApp.selmelorLog(LogTag.TRANSACTION, $"QR 종료 성공: {closeResult.ResultMsg}");
                                            else
                                                UtilApp.selmelorLog(LogTag.ERROR1, $"QR 종료 실패: {closeResult.ResultMsg}");
                                        }
                                    }
                                    else
                                    {
                                        UtilApp.selmelorLog(LogTag.TRANSACTION, "QR 종료 API 호출 생략 - 승인번호가 없습니다.");
                                    }

                                    PaymentDlg.GetInstance().Transactioning(1000);
                                    return;
                                }
                            }
                            else if (transType == "0420") // 취소 거래
                            {
                                // 사용중단
                            }
                            else
                            {
                                UtilApp.selmelorLog(LogTag.ERROR1, $"알 수 없는 거래구분: {transType}");
                                PaymentDlg.GetInstance().Transactioning(1000);
                            }
                        }
                        else
                        {
                            PaymentDlg.GetInstance().Transactioning(2002);
                            // The log names the second port so the two initialize failures can be
                            // told apart.
                            UtilApp.selmelorLog(LogTag.TRANSACTION, $"리더기 초기화 실패 (EMSR2 / 포트: {comport2})");
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches errors from initialize, the approval flow and the close API,
                    // including exceptions that leave ProcessApprovalTransaction after its finally
                    // block has run.
                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"Exception 2: {comport}: {ex.Message}");
                    PaymentDlg.GetInstance().Transactioning(2001);	// 거래오류
                }
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, $"Exception 3: {ex.Message}");
                PaymentDlg.GetInstance().Transactioning(2001);	// 거래오류
            }
        }

        /// <summary>
        /// Creates a QR through the admission handler, stores a 0210 response telegram, shows the
        /// QR on the given reader, then polls the approval query until it succeeds, six attempts
        /// pass or the user cancels. A cancel at any checkpoint simply returns; Execute then makes
        /// the QR close call. The cancel handler is registered only for the duration of this call.
        /// </summary>
        private async Task ProcessApprovalTransaction(EncMSRManager encMSRManager)
        {
            // 취소 이벤트 핸들러: 첫 번째에서 가장 먼저 등록 ... 사용자 QR 승인 중단 시 QR 종료 API 호출 후 종료
            _isUserCancelledLocal = false;
            // The handler only sets a local flag and the steps below poll it, so a cancel takes
            // effect at the next check, within about one 100 ms slice during the waits.
            _userCancelHandler = (s, e) =>
            {
                _isUserCancelledLocal = true;
                UtilApp.selmelorLog(LogTag.TRANSACTION, "사용자 취소 이벤트 수신 - 거래 처리 중단 플래그 설정");
            };
            // Registered before the try, so the finally block unregisters it on every exit,
            // including exceptions from the API calls.
            _viewModel.RegisterUserCancelHandler(_userCancelHandler);

            CQAdmissionHandler admissionHandler = new CQAdmissionHandler(_viewModel);

            try
            {
                // Clears the view model's flag as well, so a cancel left over from an earlier
                // transaction does not stop this one.
                _viewModel.isUserCancelled = false;

                // QR 코드 생성/승인 API 호출
                var result = await admissionHandler.ExecuteQrGenerate();

                // IsSuccess and IsFailure are read separately; a result that reports neither
                // leaves the response telegram and the display unchanged.
                if (result.IsSuccess)
                {
                    // API 호출 후에도 취소 여부 확인
                    if (_isUserCancelledLocal || _viewModel.isUserCancelled)
                    {
                        UtilApp.selmelorLog(LogTag.TRANSACTION, "QR 생성 중 취소됨 - QR 코드 출력 생략");
                        return;
                    }

                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"Crypto QR 생성 성공: {result.ResultMsg}");
                    PaymentDlg.GetInstance().Transactioning(1378);  // QR 코드 출력 중 

                    // 응답 데이터 추출
                    string qrCode = result.QrCode;
                    string paymentUrl = result.PaymentUrl;
                    string apprNumb = result.ApprNumb;
                    string goveCode = result.GoveCode;
                    string currencyCode = result.CurrencyCode;
                    string payAmt = result.PayAmt;

                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"QR Code: {qrCode}");
                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"Payment URL: {paymentUrl}");
                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"Approval Number: {apprNumb}");
                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"Gove Code: {goveCode}");
                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"Currency Code: {currencyCode}");
                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"Pay Amount: {payAmt}");

                    // 승인데이터 세팅
                    var resTg = new Telegram_CQ_Res();
                    // Success fields are fixed: type 0210, status 0 and result code 0000, with the
                    // API's approval number, codes and amount copied in.
                    resTg.TransType = "0210";
                    resTg.Status = "0";
                    resTg.ResCode = "0000";
                    resTg.Message1 = result.ResultMsg;
                    resTg.ApprovalNo = apprNumb;
                    resTg.GoveCode = goveCode;
                    resTg.CurrencyType = currencyCode;
                    resTg.TotalPayAmount = payAmt;

                    // Trade date and time come from the local clock when the telegram is built,
                    // not from the API response.
                    DateTime nowTime = DateTime.Now;
                    resTg.TradeDate = nowTime.ToString("yyMMdd");
                    resTg.TradeTime = nowTime.ToString("HHmmss");

                    // Stored before the QR is shown, so a cancel after this point leaves an
                    // approval number for Execute's QR close call.
                    _viewModel._resTelegram = resTg;

                    // 취소 요청 되었으면 QR 출력 및 거래조회 생략
                    if (_isUserCancelledLocal || _viewModel.isUserCancelled)
                    {
                        UtilApp.selmelorLog(LogTag.TRANSACTION, "QR 코드 출력 전 취소됨 - QR 코드 출력 생략");
                        return;
                    }

                    // QR 코드 출력 (EMSR)
                    if (!string.IsNullOrEmpty(qrCode) && encMSRManager != null)
                    {
                        // 취소 요청 되었으면 QR 출력 생략
                        if (_isUserCancelledLocal || _viewModel.isUserCancelled)
                        {
                            UtilApp.selmelorLog(LogTag.TRANSACTION, "QR 코드 출력 전 취소됨 - QR 코드 출력 생략");
                            return;
                        }
                        // Polling starts only when the reader reports that the QR was shown.
                        if (encMSRManager.RequestQrGernerate(qrCode, 30))
                        {
                            UtilApp.selmelorLog(LogTag.TRANSACTION, "QR 코드 출력 성공");

                            // 거래 조회 (최대 6번 시도, 각 시도 사이 5초 대기)
                            Telegram_CQ tempPosTg = (Telegram_CQ)TelegramChecker.Instance.PosTg;
                            string deviceNumb = tempPosTg.TermID ?? "";
                            string queryApprNumb = apprNumb;
                            // A null PayAmt throws here, and the exception passes through the
                            // finally block to Execute's middle catch. Otherwise the amount is
                            // left-padded to seven characters, e.g. "5000" becomes "0005000".
                            string queryPayAmt = payAmt.PadLeft(7, '0');

                            UtilApp.selmelorLog(LogTag.TRANSACTION, $"거래 조회 시작 - device_numb: {deviceNumb}, appr_numb: {queryApprNumb}, pay_amt: {queryPayAmt}");

                            // Stays false until a query succeeds; after the loop it separates a
                            // completed payment from six failed attempts.
                            bool queryResult = false;
                            // 6번 시도, 각 시도 사이 5초 대기
                            for (int attempt = 1; attempt <= QRERY_RETRY_CNT; attempt++)
                            {
                                // The first attempt runs at once and each later one waits 5
                                // seconds first, e.g. attempt 3 starts after about 10 seconds of
                                // waiting plus the time of the first two queries.
                                if (attempt > 1)
                                {
                                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"거래 조회 {attempt}번째 시도 (5초 대기 후)");
                                    // 5초 대기를 100ms 단위로 나누어서 확인
                                    for (int i = 0; i < 50; i++) // 5초 = 50 * 100ms
                                    {
                                        if (_isUserCancelledLocal || _viewModel.isUserCancelled)
                                        {
                                            UtilApp.selmelorLog(LogTag.TRANSACTION, "거래 조회 대기 중 취소 - QR 종료 API 전달");
                                            return;
                                        }
                                        // The wait is split into 50 slices of 100 ms so a cancel
                                        // is noticed within one slice instead of after the full 5
                                        // seconds.
                                        await Task.Delay(100);
                                    }
                                }
                                else
                                {
                                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"거래 조회 {attempt}번째 시도");
                                }

                                // 취소 요청 되었으면 전문 요청 생략
                                if (_isUserCancelledLocal || _viewModel.isUserCancelled)
                                {
                                    UtilApp.selmelorLog(LogTag.TRANSACTION, "거래 조회 중 취소 - QR 종료 API 전달");
                                    return;
                                }

                                // The flags are checked again after the query returns, so a cancel
                                // raised during the request takes priority over its result.
                                queryResult = await admissionHandler.ExecuteApprovalQuery(deviceNumb, queryApprNumb, queryPayAmt);

                                // 취소 요청 되었으면 QR 종료 API로 전달
                                if (_isUserCancelledLocal || _viewModel.isUserCancelled)
                                {
                                    UtilApp.selmelorLog(LogTag.TRANSACTION, "거래 조회 중 취소 - QR 종료 API 전달");
                                    return;
                                }

                                if (queryResult)
                                {
                                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"거래 조회 성공 ({attempt}번째 시도)");
                                    break;
                                }
                                else
                                {
                                    UtilApp.selmelorLog(LogTag.ERROR1, $"거래 조회 {attempt}번째 시도 실패");
                                }
                            }
                            
                            // 취소 요청 되었으면 실패 응답 처리하지 않음
                            if (!queryResult)
                            {
                                // After six failures without a cancel, NotifyUserCancel on the
                                // view model singleton is used to close the QR screen; this method
                                // itself then returns normally.
                                if (!_isUserCancelledLocal && !_viewModel.isUserCancelled)
                                {
                                    UtilApp.selmelorLog(LogTag.ERROR1, "거래 조회 실패 응답 처리 (6번 시도 모두 실패)");
                                    // 거래 조회 실패 시 QR 코드 화면 종료
                                    TransactionViewModel.GetInstance().NotifyUserCancel();
                                }
                            }
                        }
                        else
                        {
                            UtilApp.selmelorLog(LogTag.ERROR1, $"QR 코드 출력 실패: {encMSRManager.ErrorMessage}");
                            // The stored 0210 telegram stays on the view model even though the QR
                            // was not shown.
                            return;
                        }
                    }
                }
                else if (result.IsFailure)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, $"Crypto QR 생성 실패: {result.ResultMsg} (HTTP Status: {result.HttpStatusCode})");

                    // 실패 응답 데이터 세팅
                    var resTg = new Telegram_CQ_Res();
                    resTg.TransType = "0210";
                    resTg.Status = "X";
                    // (1000).ToString() already has four digits, so the padding changes nothing
                    // and the code stays "1000".
                    resTg.ResCode = (1000).ToString().PadLeft(4, '0');  // 실패 코드
                    resTg.Message1 = result.ResultMsg;

                    _viewModel._resTelegram = resTg;
                    PaymentDlg.GetInstance().Transactioning(1392);  // QR 코드 출력 중 오류 발생
                }
            }
            finally
            {
                // 취소 이벤트 핸들러 해제
                if (_userCancelHandler != null)
                {
                    // Set to null so the field no longer refers to a handler that has been
                    // detached.
                    _viewModel.UnregisterUserCancelHandler(_userCancelHandler);
                    _userCancelHandler = null;
                }
            }
        }

        /// <summary>
        /// 0420(취소) 거래 처리 - cancel-trans API 호출
        /// </summary>
        private async Task ProcessCancelTransaction()
        {
            CQAdmissionHandler admissionHandler = new CQAdmissionHandler(_viewModel);

            // POS 전문에서 필요한 정보 추출
            Telegram_CQ posTg = (Telegram_CQ)TelegramChecker.Instance.PosTg;

            // The approval number is trimmed, so a value of only spaces becomes empty and fails
            // the check below. The terminal ID is not trimmed, but IsNullOrWhiteSpace still
            // rejects a blank one.
            string approvalNo = posTg.ApprovalNo?.Trim() ?? "";
            string deviceNumb = posTg.TermID ?? "";  // 단말기번호(TID)

            if (string.IsNullOrWhiteSpace(approvalNo))
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "취소 거래: 승인번호가 없습니다.");
                PaymentDlg.GetInstance().Transactioning(1000);
                return;
            }

            if (string.IsNullOrWhiteSpace(deviceNumb))
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "취소 거래: 단말기번호가 없습니다.");
                PaymentDlg.GetInstance().Transactioning(1000);
                return;
            }

            UtilApp.selmelorLog(LogTag.TRANSACTION, $"취소 거래 처리 시작 - 승인번호: {approvalNo}, 단말기번호: {deviceNumb}");

            // 고정값 + 포맷 PadLeft(7,'0')
            // 원거래 조회 생략 → currencyCode/taxFreeAmount/taxAmount는 고정값·전문값만 사용
            string currencyType = posTg.CurrencyType ?? "KRW";           // KRW (POS 또는 고정)
            // Negative amounts are clamped to zero, then formatted without decimals and padded to
            // seven characters, e.g. 0 gives "0000000" and 909 gives "0000909".
            string taxFreeAmount = (posTg.TaxFreeAmount > 0 ? posTg.TaxFreeAmount : 0).ToString("F0").PadLeft(7, '0');  // 0000000 형식(7자리)
            string taxAmount = (posTg.Tax > 0 ? posTg.Tax : 0).ToString("F0").PadLeft(7, '0');     
            // The cancel amount is the full POS total, padded to seven characters like the other
            // amounts.
            string cancAmt = posTg.TotalAmount.ToString("F0").PadLeft(7, '0');  // 취소금액 7자리 자릿수 맞춤

            UtilApp.selmelorLog(LogTag.TRANSACTION, $"취소 요청 파라미터 - 통화코드: {currencyType}, 비과세금액: {taxFreeAmount}, 세금: {taxAmount}, 취소금액: {cancAmt}");

            // cancel-trans API 호출
            var result = await admissionHandler.ExecuteCancelTrans(deviceNumb, approvalNo, currencyType, taxFreeAmount, taxAmount, cancAmt);

            // As in the approval path, a result that reports neither success nor failure sets no
            // response telegram and shows nothing.
            if (result.IsSuccess)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, $"Crypto 취소 성공: {result.ResultMsg}");

                // 0430 응답전문 생성 (POS로 보낼 완료 응답)
                var resTg = new Telegram_CQ_Res();
                resTg.TransType = "0430";  // 취소 응답 코드
                resTg.Status = "0";
                resTg.ResCode = "0000";
                resTg.Message1 = result.ResultMsg ?? "OK";

                // cancel-trans 응답에는 승인번호·취소금액·취소일시 있음 (승인의 approval-reg와 유사)
                // appr_numb=승인번호, gove_code, currency_code, cancel_pay_amt=취소금액, trade_date=yyMMdd, trade_time=HHmmss
                resTg.ApprovalNo = result.ApprNumb ?? approvalNo;
                resTg.GoveCode = result.GoveCode ?? "96";  // 기본값 96
                resTg.CurrencyType = result.CurrencyCode ?? currencyType;
                resTg.TotalPayAmount = result.CancAmt ?? cancAmt;

                // 취소 일시 (cancel-trans 응답: yyyyMMddHHmmss → yyMMdd + HHmmss)
                if (!string.IsNullOrEmpty(result.CancDate))
                {
                    string cancDate = result.CancDate;
                    // A value of 14 or more characters is read as yyyyMMddHHmmss: characters 2 to
                    // 7 give yyMMdd and characters 8 to 13 give HHmmss, and anything after the
                    // fourteenth is ignored. Shorter values fall back to the local clock.
                    if (cancDate.Length >= 14)
                    {
                        resTg.TradeDate = cancDate.Substring(2, 6);
                        resTg.TradeTime = cancDate.Substring(8, 6);
                    }
                    else
                    {
                        DateTime nowTime = DateTime.Now;
                        resTg.TradeDate = nowTime.ToString("yyMMdd");
                        resTg.TradeTime = nowTime.ToString("HHmmss");
                    }
                }
                else
                {
                    DateTime nowTime = DateTime.Now;
                    resTg.TradeDate = nowTime.ToString("yyMMdd");
                    resTg.TradeTime = nowTime.ToString("HHmmss");
                }

                _viewModel._resTelegram = resTg;

                UtilApp.selmelorLog(LogTag.TRANSACTION, $"취소 완료 - 승인번호: {resTg.ApprovalNo}, 취소금액: {resTg.TotalPayAmount}");
                PaymentDlg.GetInstance().Transactioning(1390);  // 응답전문 시스템 전송
            }
            else if (result.IsFailure)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, $"Crypto 취소 실패: {result.ResultMsg} (HTTP Status: {result.HttpStatusCode})");

                // 실패 응답 데이터 세팅
                var resTg = new Telegram_CQ_Res();
                resTg.TransType = "0430";
                resTg.Status = "X";
                // Gives "1000", the same failure code the approval failure path uses.
                resTg.ResCode = (1000).ToString().PadLeft(4, '0');
                resTg.Message1 = result.ResultMsg ?? "취소 실패";

                _viewModel._resTelegram = resTg;
                PaymentDlg.GetInstance().Transactioning(1392);
            }
        }
    }
}
