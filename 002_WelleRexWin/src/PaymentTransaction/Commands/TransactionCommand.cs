/*
 * Handlers for the POS sub-commands (S3, S4, S7, S8, ST, EX, BN, L7) and a card-approval handler.
 * Each handler wraps the shared TransactionViewModel: it rebuilds the reader managers `_emsr` and
 * `_emsr2` from SelmelorConfig ports where needed, writes a response telegram into the view model,
 * and reports progress or failure through `PaymentDlg.Transactioning` codes. Most sub-command
 * handlers end with `Transactioning(1401)` once a response is set. AdmissionEncMSRHandler takes a
 * card-read event, fills the POS NI telegram, sends it through ApprovalHelper, and may run a DCC
 * currency choice or a key-inject retry. It then forwards the result to the reader and signals the
 * final code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace WelleRex
{
    /// <summary>
    /// Answers S3 by checking or initializing the sub-device chosen by
    /// `TelegramChecker.Instance.SubDeviceType`.
    /// </summary>
    internal class Sub_S3_Handler {
        /// <summary>
        /// Shared view model: the handlers in this document store reader managers, dialog
        /// references and the response telegram here, so they see each other's state.
        /// </summary>
        private readonly TransactionViewModel _viewModel;

        public Sub_S3_Handler(TransactionViewModel viewModel)
        {
            _viewModel= viewModel;
        }
        
        /// <summary>
        /// READER uses ReaderPort and `_emsr`, MULTIPAD uses ReaderPort2 and `_emsr2`, and SIGNPAD
        /// uses the signpad. Each failure reports its own code and returns before 1401: 2001 for a
        /// missing port or InvalidOperationException, 2002 for a failed reader Initialize, and 2101
        /// or 2102 for the signpad. Any other SubDeviceType skips every branch and still reports
        /// 1401 with ResTelegram untouched.
        /// </summary>
        public void Execute ()
        {
            SubDeviceType subdivisionType = TelegramChecker.Instance.SubDeviceType;
            
            if (subdivisionType == SubDeviceType.READER) 
            {
                // A missing reader port is reported as 2001 before any manager is created, so
                // `_emsr` keeps its previous instance in that case.
                if (string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort)) {
                    PaymentDlg.GetInstance().Transactioning(2001);
                    return;
                }
                string readerPort = SelmelorConfig.Instance.ReaderPort;
                try
                {
                    // The earlier manager is disposed before a new one is built on the same port,
                    // so two instances are never left holding it.
                    if (_viewModel._emsr != null)
                    {
                        _viewModel._emsr.Dispose();
                    }

                    this._viewModel._emsr = new EncMSRManager(readerPort, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                    // Removing the handler before adding it keeps Emsr_OnEncMSREvent attached once
                    // to this manager.
                    this._viewModel._emsr.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                    this._viewModel._emsr.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                    string[] message2;
                    // Initialize gets the current year as two digits (DateTime format "yy"). A
                    // false return sends the 2002 path.
                    if (this._viewModel._emsr.Initialize(DateTime.Now.ToString("yy"), out message2))
                    {
                        // A successful reader init answers with a fixed S3 response: ErrorCode
                        // "0000" and DeviceType "R".
                        _viewModel.ResTelegram = new Telegram_S3_Res();
                        _viewModel.ResTelegram.CommandID = "S3";
                        _viewModel.ResTelegram.ErrorCode = "0000";
                        _viewModel.ResTelegram.DeviceType = "R";
                    }
                    else
                    {
                        PaymentDlg.GetInstance().Transactioning(2002);
                        UtilApp.selmelorLog(LogTag.TRANSACTION, $"리더기 초기화 실패 (EMSR / 포트: {readerPort})");
                        return;
                    }
                }
                catch (InvalidOperationException ex)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "Exception 1: " + ex.Message);
                    PaymentDlg.GetInstance().Transactioning(2001);
                    return;
                }
            }
            else if (subdivisionType == SubDeviceType.MULTIPAD)
            {
                // Same steps as the READER branch, but on the second reader's port, baud rate and
                // `_emsr2`.
                if (string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2)) {
                    PaymentDlg.GetInstance().Transactioning(2001);
                    return;
                }
                string readerPort2 = SelmelorConfig.Instance.ReaderPort2;
                try
                {
                    if (!string.IsNullOrEmpty(readerPort2))
                    {
                        if (_viewModel._emsr2 != null)
                        {
                            _viewModel._emsr2.Dispose();
                        }
                        this._viewModel._emsr2 = new EncMSRManager(readerPort2, int.Parse(SelmelorConfig.Instance.ReaderBaudrate2));
                        this._viewModel._emsr2.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                        this._viewModel._emsr2.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                        string[] message2;
                        if (this._viewModel._emsr2.Initialize(DateTime.Now.ToString("yy"), out message2))
                        {
                             _viewModel.ResTelegram = new Telegram_S3_Res();
                            _viewModel.ResTelegram.CommandID = "S3";
                            _viewModel.ResTelegram.ErrorCode = "0000";
                            // The multipad reader also answers with DeviceType "R", the same as
                            // the first reader.
                            _viewModel.ResTelegram.DeviceType = "R";
                        }
                        else
                        {
                            PaymentDlg.GetInstance().Transactioning(2002);
                            UtilApp.selmelorLog(LogTag.TRANSACTION, $"리더기 초기화 실패 (EMSR / 포트: {readerPort2} )");
                            return;
                        }
                    }
                }
                catch (InvalidOperationException ex)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "Exception 1: " + ex.Message);
                    PaymentDlg.GetInstance().Transactioning(2001);
                    return;
                }
            }
            else if (subdivisionType == SubDeviceType.SIGNPAD)
            {
                // A missing signpad port gets its own code, 2101, unlike the 2001 used for
                // readers.
                if (string.IsNullOrEmpty(SelmelorConfig.Instance.SignpadPort)) {
                    PaymentDlg.GetInstance().Transactioning(2101);
                    return;
                }
                // The SignpadDlg exists only to run InitiallizeSignpad. The using block disposes
                // it on both the success and failure paths.
                using (var f = new SignpadDlg (1004.0, "", false, false) ) {
                    if (f.InitiallizeSignpad()) {  
                        _viewModel.ResTelegram = new Telegram_S3_Res();
                        _viewModel.ResTelegram.CommandID = "S3";
                        _viewModel.ResTelegram.ErrorCode = "0000";
                        _viewModel.ResTelegram.DeviceType = "P";
                        // After a successful init the pad gets an asynchronous close request, and
                        // the response carries DeviceType "P".
                        SignpadCommon.PadAsyncCloseReqest();
                    } else {
                        PaymentDlg.GetInstance().Transactioning(2102);
                        return;
                    }
                }
            }
            
            // Reached after a successful branch, or when SubDeviceType matches none of the three
            // cases.
            PaymentDlg.GetInstance().Transactioning(1401);
        }
    }

    /// <summary>
    /// Answers S4 with a reader state code, querying the first and second readers in turn.
    /// </summary>
    internal class Sub_S4_Handler {
        private readonly TransactionViewModel _viewModel;

        public Sub_S4_Handler(TransactionViewModel viewModel)
        {
            _viewModel= viewModel;
        }
        
        /// <summary>
        /// Both managers are rebuilt without Initialize, then each is asked for its state with
        /// SubS4. The second reader's answer replaces the first's, except that "INS" from the first
        /// reader wins. If only `_emsr` exists and its SubS4 fails, the result is 2001.
        /// </summary>
        public void Execute ()
        {
            string readerPort = SelmelorConfig.Instance.ReaderPort;
            
            try
            {
                // An empty port is skipped, not treated as an error. The matching manager field
                // keeps whatever instance it held before, possibly null.
                if (!string.IsNullOrEmpty(readerPort))
                {
                    if (_viewModel._emsr != null)
                    {
                        _viewModel._emsr.Dispose();
                    }
                    this._viewModel._emsr = new EncMSRManager(readerPort, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                    this._viewModel._emsr.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                    this._viewModel._emsr.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                }
                
                if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2))
                {
                     if (_viewModel._emsr2 != null)
                    {
                        _viewModel._emsr2.Dispose();
                    }
                    this._viewModel._emsr2 = new EncMSRManager(SelmelorConfig.Instance.ReaderPort2, int.Parse(SelmelorConfig.Instance.ReaderBaudrate2));
                    this._viewModel._emsr2.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                    this._viewModel._emsr2.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                }
            }
            catch (InvalidOperationException ex)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "Exception 1: " + ex.Message);
                PaymentDlg.GetInstance().Transactioning(2001);
                return;
            }
            // strStatus keeps the first reader's state so it can override the second reader's
            // answer further down.
            string strStatus = "";
            string[] message;
            // When `_emsr` is null or its SubS4 fails, execution goes on only if `_emsr2` exists;
            // otherwise 2001 ends the call.
            if (_viewModel._emsr != null && _viewModel._emsr.SubS4(out message))
            {
                _viewModel.ResTelegram = new Telegram_S4_Res();
                _viewModel.ResTelegram.CommandID = "S4";
                _viewModel.ResTelegram.ErrorCode = "0000";
                // The state code is read from `message[0]` of the SubS4 output.
                _viewModel.ResTelegram.StateCode = strStatus = message[0];
            }
            else
            {
                if (_viewModel._emsr2 == null) {
                    PaymentDlg.GetInstance().Transactioning(2001);
                    return;
                }
            }

            // A second reader's failure reports 2001 and returns, even if the first reader already
            // produced a response.
            if (_viewModel._emsr2 != null)
            {
                if (_viewModel._emsr2.SubS4(out message))
                {
                    _viewModel.ResTelegram = new Telegram_S4_Res();
                    _viewModel.ResTelegram.CommandID = "S4";
                    _viewModel.ResTelegram.ErrorCode = "0000";
                    _viewModel.ResTelegram.StateCode = message[0];
                    // Example: first reader "INS", second "XYZ", gives StateCode "INS". First
                    // reader "ABC", second "XYZ", gives "XYZ".
                    if (strStatus == "INS")
                    {
                        _viewModel.ResTelegram.StateCode = strStatus;
                    }
                }
                else
                {
                    PaymentDlg.GetInstance().Transactioning(2001);
                    return;
                }
            }

            PaymentDlg.GetInstance().Transactioning(1401);
        }
    }

    /// <summary>
    /// Answers S7 by re-initializing the first reader and returning the configured reader name.
    /// </summary>
    internal class Sub_S7_Handler {
        private readonly TransactionViewModel _viewModel;

        public Sub_S7_Handler(TransactionViewModel viewModel)
        {
            _viewModel= viewModel;
        }
        
        /// <summary>
        /// Same flow as the READER branch of S3: port check, dispose, rebuild, subscribe,
        /// Initialize with "yy". Only the response type and its payload differ.
        /// </summary>
        public void Execute() {
            {   
                if (string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort)) {
                    PaymentDlg.GetInstance().Transactioning(2001);
                    return;
                }
                string readerPort = SelmelorConfig.Instance.ReaderPort;
                try
                {
                    if (!string.IsNullOrEmpty(readerPort))
                    {
                        if (_viewModel._emsr != null)
                        {
                            _viewModel._emsr.Dispose();
                        }

                        this._viewModel._emsr = new EncMSRManager(readerPort, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                        this._viewModel._emsr.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                        this._viewModel._emsr.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                        string[] message2;
                        if (this._viewModel._emsr.Initialize(DateTime.Now.ToString("yy"), out message2))
                        {
                            _viewModel.ResTelegram = new Telegram_S7_Res();
                            _viewModel.ResTelegram.CommandID = "S7";
                            _viewModel.ResTelegram.ErrorCode = "0000";
                            // ReaderName comes from the ReaderVersion setting, not from anything
                            // the device returned during Initialize.
                            _viewModel.ResTelegram.ReaderName = SelmelorConfig.Instance.ReaderVersion;
                        }
                        else
                        {
                            PaymentDlg.GetInstance().Transactioning(2002);
                            UtilApp.selmelorLog(LogTag.TRANSACTION, $"리더기 초기화 실패 (EMSR / 포트: {readerPort})");
                            return;
                        }
                    }
                }
                catch (InvalidOperationException ex)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "Exception 1: " + ex.Message);
                    PaymentDlg.GetInstance().Transactioning(2001);
                    return;
                }
            }
            // Reported only when Initialize succeeded. Every failure returns earlier with 2001 or
            // 2002.
            PaymentDlg.GetInstance().Transactioning(1401);
        }
        
    }
    
    /// <summary>
    /// Answers S8 with a success or failure code depending on whether AppDefine.ApplicationPath is
    /// set.
    /// </summary>
    internal class Sub_S8_Handler {
        private readonly TransactionViewModel _viewModel;

        public Sub_S8_Handler(TransactionViewModel viewModel)
        {
            _viewModel= viewModel;
        }
        
        public void Execute() {
            // The response is created before the check, so S8 is answered either way. Only
            // ErrorCode differs: "0000" when the path is non-empty, "9999" when it is null or
            // empty.
            _viewModel.ResTelegram = new Telegram_S8_Res();
            if (!string.IsNullOrEmpty(AppDefine.ApplicationPath)) {
                _viewModel.ResTelegram.CommandID = "S8";
                _viewModel.ResTelegram.ErrorCode = "0000";
            }  else {   
                _viewModel.ResTelegram.CommandID = "S8";
                _viewModel.ResTelegram.ErrorCode = "9999";
            }
            PaymentDlg.GetInstance().Transactioning(1401);
        }
        
    }

    /// <summary>
    /// Answers ST, the transaction-stop request, and tears down open dialogs when the stop is
    /// accepted.
    /// </summary>
    internal class Sub_ST_Handler {
        private readonly TransactionViewModel _viewModel;

        public Sub_ST_Handler(TransactionViewModel viewModel)
        {
            _viewModel= viewModel;
        }
        
        /// <summary>
        /// Three cases. The temp stop flag is set, no approval is in flight and distribution is not
        /// NONE: reply "0000", close dialogs, call TransactionStop. The temp flag is set otherwise:
        /// reply "9999" and clear it. Only TelegramChecker's flag is set: reply "9999" and leave
        /// it. With neither flag set, nothing is sent.
        /// </summary>
        public void Execute () {
            TelegramDistribution getDistribution = TelegramChecker.Instance.GetDistribution;
            if (TelegramTempChecker.Instance.IsTransactionStop) {
                // An approval request already in progress (isRequestApproving) makes the stop be
                // refused with "9999".
                if (!_viewModel.isRequestApproving && getDistribution != TelegramDistribution.NONE) {
                    _viewModel._resTelegram = new Telegram_ST_Res();
                    _viewModel._resTelegram.CommandID = "ST";
                    _viewModel._resTelegram.ErrorCode = "0000";
                    // The reply is signalled before the windows are closed, so the POS gets its
                    // answer first.
                    PaymentDlg.GetInstance().Transactioning(1401);
                    TelegramTempChecker.Instance.IsTransactionStop = false; // ST 회신 뒤 중지 표시 해제 (남으면 이후 요청이 모두 ST 로 처리됨)
                    
                    // Waits one second after the reply before the teardown starts.
                    System.Threading.Thread.Sleep(1000);
                    if (_viewModel.f1 != null && _viewModel.f1.IsHandleCreated) { // 이미 닫힌 서명/PIN 창(핸들 없음)은 Invoke 불가
                        // The signpad is reset and closed only when a signpad port is configured.
                        if (!string.IsNullOrEmpty(SelmelorConfig.Instance.SignpadPort)) {
                            SignpadCommon.PadAsyncInitialization();
                            SignpadCommon.PadAsyncCloseReqest();
                        }
                        // Form methods must run on the thread that owns the form, so Close is
                        // marshalled with Invoke when called from another thread.
                        if (_viewModel.f1.InvokeRequired) {
                            _viewModel.f1.Invoke(new MethodInvoker(() => {
                                _viewModel.f1.Close();
                            }));
                        } else {
                            _viewModel.f1.Close();
                        }
                    }
                    // OpenForms is looked up by form name and returns null when no such dialog is
                    // open, so each close is skipped in that case.
                    var thoughtForm1 = System.Windows.Forms.Application.OpenForms["CashReceiptDlg"];
                    if (thoughtForm1 != null) {
                        if (thoughtForm1.InvokeRequired) {
                            thoughtForm1.Invoke(new MethodInvoker(() => {
                                thoughtForm1.Close();
                            }));
                        } else {
                            thoughtForm1.Close();
                        }
                    }
                    var thoughtForm2 = System.Windows.Forms.Application.OpenForms["KeyInDlg"];
                    if (thoughtForm2 != null) {
                        if (thoughtForm2.InvokeRequired) {
                            thoughtForm2.Invoke(new MethodInvoker(() => {
                                thoughtForm2.Close();
                            }));
                        } else {
                            thoughtForm2.Close();
                        }
                    }
                    // TransactionStop runs last, after the signature or PIN window and the two
                    // dialogs have been closed.
                    PaymentDlg.GetInstance().TransactionStop();
                } else {
                    _viewModel._resTelegram = new Telegram_ST_Res();
                    _viewModel._resTelegram.CommandID = "ST";
                    _viewModel._resTelegram.ErrorCode = "9999";
                    PaymentDlg.GetInstance().Transactioning(1401);
                    // The temp flag is cleared in the refusal case as well, for the same reason as
                    // in the accepted case.
                    TelegramTempChecker.Instance.IsTransactionStop = false;
                }
            } else if (TelegramChecker.Instance.IsTransactionStop) {
                _viewModel._resTelegram = new Telegram_ST_Res();
                _viewModel._resTelegram.CommandID = "ST";
                _viewModel._resTelegram.ErrorCode = "9999";
                PaymentDlg.GetInstance().Transactioning(1401);
            }
        }
    }

    /// <summary>
    /// Answers EX by shutting the application down.
    /// </summary>
    internal class Sub_EX_Handler {
        private readonly TransactionViewModel _viewModel;

        public Sub_EX_Handler(TransactionViewModel viewModel)
        {
            _viewModel= viewModel;
        }
        
        public void Execute () {
            // POS 소켓의 스레드풀에서 불린다: 창을 닫는 Exit 는 메인 창의 UI 스레드에서 (Mono 는 다른 스레드에서 트레이 아이콘을 내리다 멈춘다)
            Form home = System.Windows.Forms.Application.OpenForms["MainHome"];
            // When MainHome is not open, or this already is its UI thread, Exit is called
            // directly. BeginInvoke only queues the call and returns without waiting for it.
            if (home != null && home.InvokeRequired)
            {
                home.BeginInvoke(new Action(System.Windows.Forms.Application.Exit));
                return;
            }
            System.Windows.Forms.Application.Exit();
        }
    }
    
    /// <summary>
    /// Handles BN by starting a card read on every configured reader.
    /// </summary>
    internal class Sub_BN_Handler {
        private readonly TransactionViewModel _viewModel;

        public Sub_BN_Handler(TransactionViewModel viewModel)
        {
            _viewModel= viewModel;
        }
        
        /// <summary>
        /// Both managers are rebuilt from their ports. Each existing one is initialized and asked
        /// for a card with RequestCard and IsWait set to false. A failed Initialize reports 2002
        /// but does not stop the second reader from being tried. No 1401 is signalled, and no
        /// response telegram is set.
        /// </summary>
        public void Execute () {
             string readerPort = SelmelorConfig.Instance.ReaderPort;
            try
            {
                if (!string.IsNullOrEmpty(readerPort))
                {
                    if (_viewModel._emsr != null)
                    {
                        _viewModel._emsr.Dispose();
                    }

                    this._viewModel._emsr = new EncMSRManager(readerPort, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                    this._viewModel._emsr.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                    this._viewModel._emsr.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                }
                
                if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2))
                {
                     if (_viewModel._emsr2 != null)
                    {
                        _viewModel._emsr2.Dispose();
                    }
                    this._viewModel._emsr2 = new EncMSRManager(SelmelorConfig.Instance.ReaderPort2, int.Parse(SelmelorConfig.Instance.ReaderBaudrate2));
                    this._viewModel._emsr2.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                    this._viewModel._emsr2.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                }
                
                // Code 1325 is shown only when the first reader exists, before its Initialize.
                if (_viewModel._emsr != null)
                {
                    PaymentDlg.GetInstance().Transactioning(1325);
                    string[] message;
                    if (_viewModel._emsr.Initialize(DateTime.Now.ToString("yy"), out message))
                    {
                        // The request carries a 12-character local timestamp in yyMMddHHmmss form,
                        // plus the fixed amount argument 1004.
                        _viewModel._emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), 1004);
                        _viewModel._emsr.IsWait = false;
                    }
                    else
                    {
                        PaymentDlg.GetInstance().Transactioning(2002);
                    }
                }

                if (_viewModel._emsr2 != null)
                {
                    string[] message;
                    if (_viewModel._emsr2.Initialize(DateTime.Now.ToString("yy"), out message))
                    {
                        _viewModel._emsr2.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), 1004);
                        _viewModel._emsr2.IsWait = false;
                    }
                    else
                    {
                        PaymentDlg.GetInstance().Transactioning(2002);
                    }
                }
            }
            catch (InvalidOperationException)
            {
                PaymentDlg.GetInstance().Transactioning(2001);
            }
        }
    }

    /// <summary>
    /// Answers L7 by replaying the last stored response telegram.
    /// </summary>
    internal class Sub_L7_Handler {
        private readonly TransactionViewModel _viewModel;

        public Sub_L7_Handler(TransactionViewModel viewModel)
        {
            _viewModel= viewModel;
        }
        
        public void Execute () {
            // LastTelegram is static, so the replay uses whatever response any
            // TransactionViewModel instance stored last.
            if (TransactionViewModel.LastTelegram != null) {
                // Distribution is forced to Normal before the stored telegram is reused as the
                // response.
                TelegramChecker.Instance.GetDistribution = TelegramDistribution.Normal;
                _viewModel.ResTelegram = TransactionViewModel.LastTelegram;
                // A replayed QB response also sets IsQBTelegram, so it is treated as the QB format
                // again.
                if (_viewModel.ResTelegram is Telegram_QB_Res) {
                    TelegramChecker.Instance.IsQBTelegram = true;
                }
            } else {
                // With nothing to replay, an LT response is sent, and the failure is set in
                // ResCode ("9999"), not in ErrorCode.
                _viewModel.ResTelegram = new Telegram_LT_Res();
                _viewModel.ResTelegram.CommandID = "LT";
                _viewModel.ResTelegram.ResCode = "9999";
            }
            PaymentDlg.GetInstance().Transactioning(1401);
        }
    }

    /// <summary>
    /// Runs the card approval after a reader event, including the optional DCC currency choice and
    /// a one-time key-inject retry.
    /// </summary>
    internal class AdmissionEncMSRHandler {
        private readonly TransactionViewModel _viewModel;
        /// <summary>
        /// The encoding is used only to turn the DccData string into bytes for the DCC TLV parser.
        /// </summary>
        private readonly System.Text.Encoding KsEnc = System.Text.Encoding.GetEncoding("ks_c_5601-1987");
        public AdmissionEncMSRHandler(TransactionViewModel viewModel)
        {
            _viewModel= viewModel;
        }
        
        /// <summary>
        /// Runs synchronously and blocks on the network calls and on the modal DCC dialog. result
        /// is never set to true, so every path returns false; the outcome is carried by
        /// `_resTelegram` and the Transactioning code instead.
        /// </summary>
        public bool ExecuteAsync (string signData, EncMSREventArgs args) {
            bool result = false;
            string currTime = UtilApp.GetSystemDateTime();
            
            // One helper, pointed at the configured VAN IP and port, is reused for the first
            // approval, the DCC re-approval and the net cancel.
            ApprovalHelper helper = new ApprovalHelper(VANType.NORVERIX)
            {
                ServerIP = SelmelorConfig.Instance.VanIP,
                ServerPort = Util.ToInteger(SelmelorConfig.Instance.VanPort)
            };

            // The POS request stored on TelegramChecker is cast to Telegram_NI and changed in
            // place. A PosTg of any other type throws InvalidCastException here.
            Telegram_NI tgNI = (Telegram_NI)TelegramChecker.Instance.PosTg;
            
            // Chip, fallback and contactless reads are sent as "IC" with the PAN track and EMV
            // data. Other reads keep "HK" if the POS asked for it, and take TrackII only for MS
            // cards. Everything else becomes "MS" with TrackII.
            if (args.CardType == EncMSRCardType.IC || args.CardType == EncMSRCardType.FB || args.CardType == EncMSRCardType.RF)
            {
                tgNI.TransType = "IC";
                tgNI.TrackII = args.PanTrack;
                tgNI.TransFormData = args.EMVData;
            }
            else
            {
                if (tgNI.TransType == "HK")
                {
                    tgNI.TransType = "HK";
                    if (args.CardType==EncMSRCardType.MS) tgNI.TrackII = args.TrackII;
                }
                else
                {
                    tgNI.TransType = "MS";
                    tgNI.TrackII = args.TrackII;
                }
            }
            tgNI.Software = AppDefine.Software;

            tgNI.PosEntryMode = args.EntryMode;
            tgNI.CardNo = args.CardNo;
            tgNI.Encrypt = "1";         //Encrypted = True
			tgNI.Reader = args.Reader;
			tgNI.EncryptInfo = args.EncryptInfo;
            
            // Without an encrypted PIN, WorkingKey is "AA" and Reserved is left unchanged. With
            // one, WorkingKey is "83" and Reserved is "E" padded to four characters.
            tgNI.WorkingKey = args.EncryptedPassword == null ? "AA" : "83";
			tgNI.Password = args.EncryptedPassword;
            tgNI.Reserved = args.EncryptedPassword == null ? tgNI.Reserved : "E   ";
            // TransFormData is set to the EMV data for every card type, replacing the IC-only
            // assignment above.
            tgNI.TransFormData = args.EMVData;
            
            tgNI.SignData = signData;
            // Only an exact empty string counts as "no signature": it gives "N" with key 0. Any
            // other value, null included, gives "S" with key 83.
            tgNI.SignType =signData == "" ?  "N" : "S";   //Standard Signing, Encoded Signing
            tgNI.SignWorkingKey = signData == "" ? 0 :  83;
            tgNI.SignVersion = "";
            
            PaymentDlg.GetInstance().Transactioning(1332);
            //Receive Response
            ApprovalResult result_v2 = helper.Approval((ITelegram)tgNI);
            // A null response is replaced by an empty Telegram_NI_Res, so the later field reads
            // and forwarding never see a null telegram.
            if (result_v2.Response != null)
            {
                _viewModel._resTelegram = (Telegram_NI_Res)result_v2.Response;
            }
            else
            {
                _viewModel._resTelegram = new Telegram_NI_Res();
            }

            //Verify Response
            if (result_v2.Type == ApprovalResultType.Success)
            {
                // result_flag drops to false when the DCC step cannot finish. The normal result
                // handling below then gives way to an error code.
                bool result_flag = true;
                
                // DCC 승인 요청 시
                if (TelegramChecker.Instance.IsDCC1Ttr && !string.IsNullOrEmpty(_viewModel._resTelegram.DccData) && _viewModel._resTelegram.DccData != "03")
                {
                    // The timeout check is switched off before the cardholder is asked to choose
                    // on the pad.
                    _viewModel.isTimeOutCheck = false;                    
                    using (SignpadDlg f = new SignpadDlg())
                    {
                        //DCC
                        // Signpad Check.
                        if (SelmelorConfig.Instance.SignpadPort == "" || f.isConnected() == false)
                        {
                            f.isSignpadUse = false;
                        }
                        else
                        {
                            // TLV 파싱
                            byte[] data1 = KsEnc.GetBytes(_viewModel._resTelegram.DccData);
                            ITelegram dccRes = new Telegram_DCCRes();
                            dccRes.SetData(data1);
                            DCCInfo data = new DCCInfo(tgNI.TotalAmount, (Telegram_DCCRes)dccRes);

                            // The first row of the parsed DCC table supplies the currency code,
                            // amount and rates, which are stored on the view model.
                            _viewModel.currCode = Util.ToString(data.Rows[0]["CurrCode"]);
                            _viewModel.currAmount = Util.ToDouble(data.Rows[0]["CurrAmount"]);
                            _viewModel.cnvRate = Util.ToDouble(data.Rows[0]["CnvRate"]);
                            _viewModel.cnvRateDecUnit = Util.ToDouble(data.Rows[0]["CnvRateDecUnit"]);

                            // The pad dialog is hosted in a ShadowForm kept in f1. PaymentDlg is
                            // hidden while it is shown modally, and ST can close it through f1.
                            _viewModel.f1 = new ShadowForm("dcc1tr", f.Size, FormStartPosition.Manual);
                            _viewModel.f1.SetControl(f);
                            PaymentDlg.GetInstance().HideDialog();
                            _viewModel.f1.ShowDialog();
                            
                            string pawTouchResult;
                            // No touch data from the pad means no choice was made. result_flag is
                            // cleared, so the end result is code 2013 while the first approval
                            // stays a success.
                            if (f.padTouch != null)
                            {
                                // The first byte of the pad touch is read as a one-character
                                // string, which becomes the cardholder's choice code.
                                pawTouchResult = Util.ByteArrayToSubByteEucKr(f.padTouch, 0, 1);
                            }
                            else
                            {
                                pawTouchResult = "";
                                result_flag = false;
                            }

                            Application.DoEvents();
                            System.Threading.Thread.Sleep(10);
                            
                            string padResult = pawTouchResult;
                            if (result_flag)
                            {
                                // NI 전문 DCC 데이터 생성 DCCData=NI.ProcCode.Length+NI.TotalAmount+00+NI.CnvRate.Length+NI.CnvRate+NI.CnvRateDecUnit.Length+NI.CnvRateDecUnit+NI.CurrNo.Length+NI.CurrNo+NI.CurrAmount.Length+NI.CurrAmount
                                StringBuilder sb = new StringBuilder();

                                // The first character depends on the reader: "6000S" readers map
                                // touch "1" to "0", others map touch "5" to "0", and anything else
                                // gives "2".
                                if (SelmelorConfig.Instance.ReaderVersion.Contains("6000S")) sb.Append((padResult == "1") ? "0" : "2");
                                else sb.Append((padResult == "5") ? "0" : "2");

                                // The fixed fields follow. Example: TotalAmount 15000 becomes
                                // "000000015000". CnvRate is zero-padded to 14 digits, CurrAmount
                                // to 12, and the two decimal units are written unpadded.
                                sb.Append("410"); // ProcCode 4 + TotalAmount 12 
                                sb.Append(tgNI.TotalAmount.ToString().PadLeft(12, '0'));
                                sb.Append("0"); // Reserved1
                                sb.Append(string.Format("{0:00000000000000}", Util.ToDouble(data.Rows[0]["CnvRate"]))); // CnvRate
                                sb.Append(string.Format("{0:0}", Util.ToDouble(data.Rows[0]["CnvRateDecUnit"]))); // CnvRateDecUnit
                                sb.Append(Util.ToString(data.Rows[0]["CurrNo"])); // CurrNo
                                sb.Append(string.Format("{0:000000000000}", Util.ToDouble(data.Rows[0]["CurrAmount"]))); // CurrAmount
                                sb.Append(string.Format("{0:0}", Util.ToDouble(data.Rows[0]["CurrDecUnit"]))); // CurrDecUnit 
                                // The KRW total is added a second time, zero-padded to 12 digits,
                                // to close the DCC data.
                                sb.Append(string.Format("{0:000000000000}", tgNI.TotalAmount));
                                tgNI.DccData = sb.ToString();
                                tgNI.TransType2 = "01"; // 01-KRW, 02-DCC
                                
                                // DCC 결과 값이 YES 인 경우
                                string CurrNo = Util.ToString(data.Rows[0]["CurrNo"]);
                                double CurrDecUnit = Util.ToDouble(data.Rows[0]["CurrDecUnit"]);
                                
                                // Touch "1" or "5" takes the foreign-currency path on any reader.
                                // Every other touch re-sends the NI telegram with the built
                                // DccData.
                                if (padResult == "1" || padResult == "5")
                                {
                                    // CurrNo is read as hex pairs, padded to an even length first.
                                    // Example: "123" becomes "0123" and then bytes 0x01, 0x23. A
                                    // non-hex character makes Convert.ToByte throw
                                    // FormatException.
                                    if (CurrNo.Length % 2 != 0)
                                        CurrNo = "0" + CurrNo;

                                    var array = new List<byte>();
                                    for (int i = 0; i < CurrNo.Length; i += 2)
                                    {
                                        byte convertedValue = Convert.ToByte(CurrNo.Substring(i, 2), 16);
                                        array.Add(convertedValue);
                                    }
                                    
                                    // Clearing IsDCC1Ttr means the next approval, started by
                                    // RequestCard below, skips this DCC branch.
                                    TelegramChecker.Instance.IsDCC1Ttr = false;

                                    byte[] code = array.ToArray();
                                    // The decimal unit is cast straight to one byte. A value such
                                    // as 2.0 becomes 0x02.
                                    byte[] decUnit = new byte[] {(byte) CurrDecUnit};

                                    // The reader whose port raised the event runs the DCC
                                    // transaction and, on success, a new card request for
                                    // TelegramChecker's total. Both branches return early. If the
                                    // port matches neither reader, execution falls through to the
                                    // result handling with the first response.
                                    if (args.PortName == _viewModel._emsr?.PortName)
                                    {
                                        bool DCCResult = _viewModel._emsr.DCCTransaction(code, decUnit);
                                        if (DCCResult)
                                        {
                                            PaymentDlg.GetInstance().Transactioning(1332);
                                            _viewModel._emsr.RequestCard((DateTime.Now).ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                            // The chained assignment clears both the reader's
                                            // IsWait and isRequestApproving.
                                            _viewModel._emsr.IsWait = _viewModel.isRequestApproving = false;
                                        }
                                        else
                                        {
                                            PaymentDlg.GetInstance().Transactioning(2013);
                                        }
                                        return result;
                                    }
                                    else if (args.PortName == _viewModel._emsr2?.PortName)
                                    {
                                        bool DCCResult = _viewModel._emsr2.DCCTransaction(code, decUnit);
                                        if (DCCResult)
                                        {
                                            PaymentDlg.GetInstance().Transactioning(1332);
                                            _viewModel._emsr2.RequestCard((DateTime.Now).ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                            _viewModel._emsr2.IsWait =_viewModel.isRequestApproving = false;
                                        }
                                        else
                                        {
                                            PaymentDlg.GetInstance().Transactioning(2013);
                                        }
                                        return result;
                                    }
                                }
                                else
                                {
                                    // The second approval replaces `_resTelegram` only on success.
                                    // On failure the first response stays, and the final code
                                    // becomes the failed call's Code.
                                    result_v2 = helper.Approval((ITelegram)tgNI);
                                    if (result_v2.Type == ApprovalResultType.Success)
                                    {
                                        _viewModel._resTelegram = (Telegram_NI_Res)result_v2.Response;
                                    }
                                    else
                                    {
                                        result_flag = false;
                                    }
                                }
                            }
                        }
                    }
                }

                if(result_flag)
                {
                    // Readers passing DeviceCategory.IsNaverConnect get Status, ResCode and
                    // Message1 back through Fowarding_ApprovalResult. The first reader is checked
                    // against ReaderVersion, the second against ReaderVersion2 and only when
                    // ReaderPort2 is set.
                    if (args.PortName == _viewModel._emsr?.PortName && DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion) ) 
                    {
                         _viewModel._emsr.Fowarding_ApprovalResult(_viewModel._resTelegram.Status,_viewModel._resTelegram.ResCode,_viewModel._resTelegram.Message1);
                    } 
                    else if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2)) 
                    {
                         if (args.PortName == _viewModel._emsr2?.PortName && DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion2)) 
                         {
                           _viewModel._emsr2.Fowarding_ApprovalResult(_viewModel._resTelegram.Status,_viewModel._resTelegram.ResCode,_viewModel._resTelegram.Message1);
                         }                        
                    }
                    
                    // Result Check.
                    if (_viewModel._resTelegram.Status == "O")
                    {
                        UtilApp.selmelorLog(LogTag.APPROVAL_MSG, "정상 승인 완료 [Status : O]");
                        bool mOApproval = true;
                        // Fallback reads are marked with PosEntryMode "F" on the request telegram
                        // before the response is finished.
                        if (args.CardType ==EncMSRCardType.IC) {
                            mOApproval = (_viewModel._resTelegram.Status == "O");
                            if ((args.PortName == _viewModel._emsr?.PortName) || (args.PortName == _viewModel._emsr2?.PortName)) {
                                mOApproval = true;
                            }
                        } else if (args.CardType ==EncMSRCardType.FB) {
                            tgNI.PosEntryMode = "F";
                        }
                        if (mOApproval) {
                            UtilApp.selmelorLog(LogTag.SERIAL_MSG, "Sencond Generation Success");
                             // Filler gets args.CardNo passed through Util.ReplaceAt with start 8,
                             // count `CardNo.Length - 8` and '*'.
                             _viewModel._resTelegram.Filler = Util.ReplaceAt(args.CardNo, 8, (args.CardNo.Length - 8), '*');
                            // A TC request received as a byte array gets its response converted to
                            // QB format. The same conversion precedes every final Transactioning
                            // call in this method.
                            if (TelegramChecker.Instance.IsTcTelegram && TelegramChecker.Instance.DataType==TelegramDataType.ByteArray) {
                                _viewModel._resTelegram = _viewModel._resTelegram.ConvertQBTelegramFormat();
                            }
                            PaymentDlg.GetInstance().Transactioning(1390);
                        } else {
                            UtilApp.selmelorLog(LogTag.SERIAL_MSG, "Sencond Generation Fail.. Net Cancel Start");
                            if (args.CardType == EncMSRCardType.IC) {
                                //Net Cancel
                                tgNI.OrgApprDate = _viewModel._resTelegram.ApprDateTime.Substring(0,6);
                                tgNI.OrgApprNo = _viewModel._resTelegram.ApprNo;
                                tgNI.TransType3 = "0460";

                                result_v2 = helper.Approval((ITelegram)tgNI);
                            }
                        }
                    }
                    else
                    {
                        UtilApp.selmelorLog(LogTag.APPROVAL_MSG, "승인 거절 [Status : X]");

                        ManufactureFirmType manufactor = DeviceCategory.GetDeviceManufacture(args.Reader);
                        // The key-inject retry is tried only for Normal distribution, and only
                        // while isKeyInjectRetryUsed is false.
                        if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Normal && !_viewModel.isKeyInjectRetryUsed) 
                        {
                            // Only these two decline messages (card-number decryption failures)
                            // trigger the key-inject fork, and only for KNF readers.
                            if (_viewModel._resTelegram.Message1?.Trim() == "카드번호 복호화" || _viewModel._resTelegram.Message1?.Trim() == "카드 복호화오류") 
                            {
                                KeyInjectForkHandler f = new KeyInjectForkHandler(_viewModel);
                                if (manufactor == ManufactureFirmType.KNF) 
                                {
                                    // The async key injection is awaited synchronously, blocking
                                    // this thread until it completes.
                                    bool success = f.Execute().GetAwaiter().GetResult();
                                    
                                    // After injection, the code waits 600 ms and replaces Message1
                                    // with a device-check text. This happens whether or not the
                                    // injection succeeded.
                                    System.Threading.Thread.Sleep(600);
                                    _viewModel._resTelegram.Message1 = "디바이스 점검";

                                    if (success) 
                                    {
                                        // A successful retry returns at once and leaves further
                                        // signalling to RetryApprovalAfterKeyInject. Otherwise the
                                        // decline is reported as 1392 with the replaced message.
                                        var ret = _viewModel.RetryApprovalAfterKeyInject(args);
                                        if (ret) 
                                        {
                                            return result; 
                                        }
                                    }

                                }
                            }
                        }
                        if (TelegramChecker.Instance.IsTcTelegram && TelegramChecker.Instance.DataType==TelegramDataType.ByteArray) {
                            _viewModel._resTelegram = _viewModel._resTelegram.ConvertQBTelegramFormat();
                        }
                        PaymentDlg.GetInstance().Transactioning(1392);
                    }
                }
                else
                {
                    if (TelegramChecker.Instance.IsTcTelegram && TelegramChecker.Instance.DataType==TelegramDataType.ByteArray) {
                        _viewModel._resTelegram = _viewModel._resTelegram.ConvertQBTelegramFormat();
                    }
                    // When the DCC step failed, a still-successful approval reports 2013. A failed
                    // re-approval reports its own result code instead.
                    PaymentDlg.GetInstance().Transactioning(result_v2.Type == ApprovalResultType.Success ? 2013 : result_v2.Code);
                }
            }
            else
            {
                // A failed first approval is still forwarded to the reader when it qualifies,
                // using the response or the empty placeholder, and then reported by its result
                // code.
                UtilApp.selmelorLog(LogTag.APPROVAL_MSG, $"승인 실패.. Result Code : {result_v2.Code}]");
                if (args.PortName == _viewModel._emsr?.PortName && DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion))
                {
                    _viewModel._emsr.Fowarding_ApprovalResult(_viewModel._resTelegram.Status,_viewModel._resTelegram.ResCode,_viewModel._resTelegram.Message1);
                }
                else if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2))
                {
                    if (args.PortName == _viewModel._emsr2?.PortName && DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion2))
                    {
                        _viewModel._emsr2.Fowarding_ApprovalResult(_viewModel._resTelegram.Status,_viewModel._resTelegram.ResCode,_viewModel._resTelegram.Message1);
                    }                        
                }
                if (TelegramChecker.Instance.IsTcTelegram && TelegramChecker.Instance.DataType==TelegramDataType.ByteArray) {
                    _viewModel._resTelegram = _viewModel._resTelegram.ConvertQBTelegramFormat();
                }
                PaymentDlg.GetInstance().Transactioning(result_v2.Code);
            }
            return result;
        }
        
    }
}
