/*
 * Runs one card-payment transaction through a shared singleton. InitApproval sends the current
 * request to a handler chosen by TelegramChecker's distribution. Reader events arriving at
 * Emsr_OnEncMSREvent or Emsr_OnEncCatEvent decide when card data is ready, and ready data starts a
 * short timer whose tick calls RequestApprove for the PIN or signature step and then an approval
 * handler. CompleteTransact closes dialogs, re-initialises the readers and raises OnTransactionEnd
 * with an error or completion telegram, or clears everything itself in single-pay mode. Handlers
 * and callbacks share state through instance fields, chiefly _Args, _resTelegram,
 * isRequestApproving, _waitMSR and _isCompleteTransact, and Dispose resets that state between
 * transactions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using C1.Win.C1Input;
using WelleRex.Model.Com.ApprovalHelper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WelleRex
{
    /// <summary>
    /// The handler objects built here (reader, CAT, crypto, sub-command and admission handlers) all
    /// receive `this`, so this class's fields and flags act as the shared context for one
    /// transaction. None of these fields is guarded by a lock; only instance creation is.
    /// </summary>
    class TransactionViewModel
    {
        /// <summary>
        /// Created lazily in GetInstance and set back to null in Dispose, but only when
        /// UtilApp.IsAdslSamePort() is false; otherwise the same object is reused for the next
        /// transaction.
        /// </summary>
        private static TransactionViewModel _instance;
        /// <summary>
        /// Guards only the null check and construction in GetInstance, so two threads asking at
        /// once still get one instance and one port-error subscription.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Code page for Korean text, used only when the UnionPay PIN block from the sign pad is
        /// Base64-encoded into EncryptedPassword in RequestApprove.
        /// </summary>
        System.Text.Encoding KsEnc = System.Text.Encoding.GetEncoding("ks_c_5601-1987");
        private Dictionary<string, List<string>> _devList = new Dictionary<string, List<string>>();

        /// <summary>
        /// Created on a worker thread once card data is accepted. Each Elapsed tick runs
        /// Timer_Elapsed, which starts approval once the stopwatch passes _queryStart. Dispose
        /// unhooks, stops and disposes it.
        /// </summary>
        private System.Timers.Timer _timer;
        internal dynamic _resTelegram;     // 응답 전문(Telegram 하위 클래스): Status, ResCode 등 하위 클래스 속성을 직접 사용
        /// <summary>
        /// Stored and returned only through ResByteTelegram; nothing else in this class reads it.
        /// </summary>
        private byte[] _resByteTelegram;
        private bool isPrevTrading;
        /// <summary>
        /// Set when the CAT terminal reports QUIT or Fail during a POS transaction.
        /// CompleteTransact skips the CAT reset for code 1000 while it is set, and Dispose clears
        /// it.
        /// </summary>
        private bool _isCatCancel;
        internal bool isReceiptDlgRun;
        /// <summary>
        /// Chooses how CompleteTransact finishes. When false, it raises OnTransactionEnd. When
        /// true, it builds receipt data or simply clears the transaction itself.
        /// </summary>
        private bool isSinglePaying;
        /// <summary>
        /// Set when the reader reports a CD or CC card. In the general IC/RF branch it forces
        /// immediate approval and skips the card-kind query. Each IC/RF decision clears it again.
        /// </summary>
        private bool isCashICCheck;
        private bool _isCompleteTransact;
        /// <summary>
        /// In the NI branch, an IC or RF card is run through the debit-card check and cash-IC
        /// selection only when this is true. It also decides whether a CC card shows the selection
        /// dialog.
        /// </summary>
        internal bool isDebitSelect;
        /// <summary>
        /// While true, every reader event is dropped at the top of Emsr_OnEncMSREvent, so one
        /// approval cannot be started twice. It is set when card data is committed and at the start
        /// of RequestApprove, and cleared by Dispose and RetryApprovalAfterKeyInject.
        /// </summary>
        internal bool isRequestApproving;
        internal bool isKAKAOPay;
        /// <summary>
        /// Set by CompleteTransact's error branch. If an approval timer tick arrives after the
        /// transaction has already ended, RequestApprove then refuses to contact the server, shows
        /// 2004 and clears the flag.
        /// </summary>
        private bool isTransactionStop;
        internal bool isUserCancelled;
        /// <summary>
        /// Allows RetryApprovalAfterKeyInject to run only once per transaction; only Dispose resets
        /// it.
        /// </summary>
        internal bool isKeyInjectRetryUsed;
        public string currCode;
        public double cnvRate;
        public double cnvRateDecUnit;
        public double currAmount;
        public double currDecUnit;
        /// <summary>
        /// Result of TransCommon.DebitCardCheck for the most recent IC/RF card. The CC branch reads
        /// it under CreditCashCheckSel NONE_USE to decide whether to show the cash-IC notice 1005
        /// instead of approving.
        /// </summary>
        public bool debitCheck;
        public bool isApprovalDone;
        private Dictionary<int, object[]> _transactionSeq = new Dictionary<int, object[]>();
        /// <summary>
        /// When false, reader Error events are logged but no error message is shown. The IC/RF
        /// branch sets it false after sending a card-kind query; no code in this class sets it back
        /// to true.
        /// </summary>
        internal bool isTimeOutCheck = true;
        /// <summary>
        /// First card reader. Reader events are matched to _emsr or _emsr2 by comparing
        /// args.PortName, so every per-reader request goes to the reader that produced the event.
        /// </summary>
        internal EncMSRManager _emsr;
        internal EncMSRManager _emsr2;
        /// <summary>
        /// CAT terminal manager. CompleteTransact resets it after a non-cancel code 1000 on CAT
        /// distribution, and Dispose disposes it.
        /// </summary>
        internal EncCatManager _ecsr;
        private AlarmDlg _alarmDlg;
        /// <summary>
        /// True once a fallback (FB) card or a magnetic swipe has been accepted. Later FB, CS, CC
        /// and IC inputs then return without replacing _Args, and an MS/MT arriving during the wait
        /// is parked in _waitArgs. RequestApprove clears it after the signature stage, and so do
        /// Dispose and the key-inject retry.
        /// </summary>
        private bool _waitMSR;
        internal EncMSREventArgs _waitArgs;
        /// <summary>
        /// Card data the timer tick hands to RequestApprove; the FB branch also reads its ErrCode.
        /// After approval ClaerSensitvieInfo overwrites its sensitive buffers.
        /// </summary>
        internal EncMSREventArgs _Args;
        /// <summary>
        /// Modal host for the sign-pad or UnionPay PIN dialog shown in RequestApprove. Dispose and
        /// the port-error handler close it, marshalling to its UI thread when needed.
        /// </summary>
        internal ShadowForm f1;
        internal SimplepayTransType simplepayTransType;
        /// <summary>
        /// Passed with cashIcPw to RequestCard only for cash-IC (CI) telegrams, on card insert and
        /// on the key-inject retry.
        /// </summary>
        internal string serverRandom = "";
        internal string originTradeType = "";
        internal string cashIcPw = "";

        /// <summary>
        /// Delay threshold that Timer_Elapsed compares with the stopwatch. It is set to 70 ms when
        /// approval is armed and reset to zero by Dispose.
        /// </summary>
        private TimeSpan _queryStart;
        /// <summary>
        /// Started when approval is armed and set to null by the first tick that passes
        /// _queryStart. That null both stops further ticks from approving and tells a late tick
        /// that the approval was already taken.
        /// </summary>
        private Stopwatch _stopWatch = null;



        /// <summary>
        /// 현재 결제에 진행하는 전문 데이터
        /// </summary>
        public static Telegram LastTelegram { get; private set; }

        /// <summary>
        /// Returns the shared instance and creates it on first use. The port-error handler is
        /// subscribed once per created instance, and Dispose removes it before dropping the
        /// instance, so a live instance never holds two subscriptions.
        /// </summary>
        public static TransactionViewModel GetInstance()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new TransactionViewModel();
                    // 시리얼 포트 이벤트 구독 (Hot-plug 감지)
                    SerialHelper.Instance.OnPortError += _instance.SerialHelper_OnPortError;
                }
                return _instance;
            }
        }


        /// <summary>
        /// Raised with the swiped card number when an MS/MT card arrives while the receipt dialog
        /// is running (isReceiptDlgRun).
        /// </summary>
        public event EventHandler<string> OnCardNoHandler;

        /// <summary>
        /// 사용자 취소 이벤트 - 리더기 타임아웃 등으로 거래 중단 시 발생
        /// </summary>
        public event EventHandler UserCancelled;

        /// <summary>
        /// Static, so subscribers stay attached when the singleton is replaced. CompleteTransact
        /// raises it with either an ErrorTelegram or a CompleteTelegram payload.
        /// </summary>
        public static event EventHandler<Telegram> OnTransactionEnd;

        /// <summary>
        /// userCancel 이벤트 구독 메서드
        /// </summary>
        public void RegisterUserCancelHandler(EventHandler handler)
        {
            UserCancelled += handler;
        }

        /// <summary>
        /// userCancel 이벤트 구독 해지 메서드
        /// </summary>
        public void UnregisterUserCancelHandler(EventHandler handler)
        {
            UserCancelled -= handler;
        }

        /// <summary>
        /// 사용자 취소 이벤트 발생 - 리더기 에러, 타임아웃 등으로 거래 중단 시 호출
        /// </summary>
        public void NotifyUserCancel()
        {
            // The flag is set before the event is raised, so handlers that inspect isUserCancelled
            // already see the cancellation.
            isUserCancelled = true;
            UserCancelled?.Invoke(this, EventArgs.Empty);
        }

        public dynamic ResTelegram
        {
            get => _resTelegram;
            set => _resTelegram = value;
        }

        public byte[] ResByteTelegram
        {
            get => _resByteTelegram;
            set => _resByteTelegram = value;
        }

        private CouponcardTypeEnum cardType;

        public CouponcardTypeEnum CardType
        {
            get => cardType;
            set => cardType = value;
        }

        public bool IsPreveTrading
        {
            get => isPrevTrading;
            set => isPrevTrading = value;
        }

        public bool IsCatCancel
        {
            get => _isCatCancel;
            set => _isCatCancel = value;
        }

        /// <summary>
        /// Re-entry guard for CompleteTransact. Once it is true, further completion calls are
        /// ignored until Dispose resets it; the BN branch resets it itself.
        /// </summary>
        public bool IsCompleteTransact
        {
            get => _isCompleteTransact;
            set => _isCompleteTransact = value;
        }

        public bool IsSinglePaying
        {
            get => isSinglePaying;
            set => isSinglePaying = value;
        }

        /// <summary>
        /// Resets the object for the next transaction. It closes the sign-pad window, clears flags,
        /// currency values and the timer, resets TelegramChecker, and disposes the reader and CAT
        /// managers. It releases the singleton and its port-error subscription only when
        /// UtilApp.IsAdslSamePort() is false.
        /// </summary>
        public void Dispose()
        {
            if (f1 != null && f1.IsHandleCreated) // 이미 닫힌 서명/PIN 창(핸들 없음)은 Invoke 불가
            {
                // The sign-pad device is told to initialise and close before its window is closed,
                // and only when a sign-pad port is configured.
                if (!string.IsNullOrEmpty(SelmelorConfig.Instance.SignpadPort))
                {
                    SignpadCommon.PadAsyncInitialization();
                    SignpadCommon.PadAsyncCloseReqest();
                }
                if (f1.InvokeRequired)
                {
                    f1.Invoke((MethodInvoker)(() =>
                    {
                        f1.Close();
                    }));
                }
                else
                {
                    f1.Close();
                }
            }
            _devList.Clear();
            _transactionSeq.Clear();
            // Chained assignment sets every listed flag to false in one statement. Clearing
            // isRequestApproving and _waitMSR re-opens Emsr_OnEncMSREvent to new card events.
            IsPreveTrading = _isCompleteTransact = isUserCancelled = _isCatCancel = isKeyInjectRetryUsed = false;
            isTransactionStop = isRequestApproving = isApprovalDone = isDebitSelect = _waitMSR = false;
            _waitArgs = null;
            currCode = "";
            cnvRate = cnvRateDecUnit = currAmount = currDecUnit = 0;
            // The Elapsed handler is detached before Stop and Dispose, so a tick already queued
            // does not call Timer_Elapsed against a disposed timer reference.
            if (_timer != null)
            {
                _timer.Elapsed -= Timer_Elapsed;
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
            // Nulling the stopwatch also makes any late Timer_Elapsed tick take its null branch
            // instead of starting approval.
            if (_stopWatch != null)
            {
                _stopWatch.Stop();
                _stopWatch = null;
            }
            _queryStart = new TimeSpan(0);
            TelegramChecker.Instance.ResetInstance();
            // Both reader managers are disposed and nulled. The next transaction therefore needs
            // them assigned again, for example through EncMSR, before reader requests can be sent.
            _emsr?.Dispose();
            _emsr2?.Dispose();
            _emsr = null;
            _emsr2 = null;
            _ecsr?.Dispose();
            // When the same-port check is true, the instance and its port-error subscription
            // survive, and the next GetInstance returns this same reset object.
            if (!UtilApp.IsAdslSamePort()) {
                SerialHelper.Instance.OnPortError -= SerialHelper_OnPortError;
                _instance = null;
            }
            serverRandom = originTradeType = "";
            UtilApp.selmelorLog(LogTag.TRANSACTION, "TransactionViewModel Dispose()");
        }

        /// <summary>
        /// Write-only way to install the first reader manager; there is no matching setter for
        /// _emsr2 here.
        /// </summary>
        public EncMSRManager EncMSR
        {
            set { _emsr = value; }
        }

        /// <summary>
        /// Routes the pending request to one handler. Stop requests go first to Sub_ST_Handler.
        /// Otherwise the distribution reported by TelegramChecker picks a reader, CAT, bypass,
        /// crypto or sub-command handler. Only the crypto handler is awaited; the rest run
        /// synchronously.
        /// </summary>
        public async Task InitApproval()
        {
            TelegramDistribution dist = TelegramChecker.Instance.GetDistribution;
            // A stop request from either checker takes priority over every distribution, so no
            // reader or CAT path is started.
            if (TelegramTempChecker.Instance.IsTransactionStop || TelegramChecker.Instance.IsTransactionStop)
            {
                Sub_ST_Handler handler = new Sub_ST_Handler(this);
                handler.Execute();
                return;
            }
            // True only for an NI-branch purchase with CreditCashIC enabled that is not a cancel,
            // DCC, card-number check or either speed transaction. For example, an NI cancel gives
            // false because of the IsCancel term. The value is passed only to ReaderForkHandler.
            bool creditCash = (SelmelorConfig.Instance.CreditCashIC == AppDefine.USE &&
                TelegramChecker.Instance.Branch == TelegramBranch.NI &&
                !TelegramChecker.Instance.IsCancel &&
                !TelegramChecker.Instance.IsDCC1Ttr &&
                !TelegramChecker.Instance.IsCINOCheck &&
                !TelegramChecker.Instance.IsSpeedTransaction &&
                !TelegramChecker.Instance.IsSpeedTransactionPay);
            switch (dist)
            {
                case TelegramDistribution.Normal:
                    ReaderForkHandler reader = new ReaderForkHandler(this);
                    reader.Execute(creditCash);
                    break;
                case TelegramDistribution.CAT:
                    CatForkHandler cat = new CatForkHandler(this);
                    cat.Execute();
                    break;
                case TelegramDistribution.ByPass:
                    ByPassForkHandler bypass = new ByPassForkHandler(this);
                    bypass.Execute();
                    break;
                // The only awaited branch, so InitApproval's returned task completes only after
                // the crypto handler finishes.
                case TelegramDistribution.CRYPTO:
                    CryptoForkHandler crypto = new CryptoForkHandler(this);
                    await crypto.Execute();
                    break;
                case TelegramDistribution.Sub_BQ:
                    Sub_BQ_Handler bq = new Sub_BQ_Handler(this);
                    bq.Execute();
                    break;
                case TelegramDistribution.Sub_S2:
                    Sub_S2_Handler s2 = new Sub_S2_Handler(this);
                    s2.Execute();
                    break;
                case TelegramDistribution.Sub_S3:
                    Sub_S3_Handler s3 = new Sub_S3_Handler(this);
                    s3.Execute();
                    break;
                case TelegramDistribution.Sub_S4:
                    Sub_S4_Handler s4 = new Sub_S4_Handler(this);
                    s4.Execute();
                    break;
                case TelegramDistribution.Sub_S7:
                    Sub_S7_Handler s7 = new Sub_S7_Handler(this);
                    s7.Execute();
                    break;
                case TelegramDistribution.Sub_S8:
                    Sub_S8_Handler s8 = new Sub_S8_Handler(this);
                    s8.Execute();
                    break;
                case TelegramDistribution.Sub_EX:
                    Sub_EX_Handler ex = new Sub_EX_Handler(this);
                    ex.Execute();
                    break;
                case TelegramDistribution.Sub_BN:
                    Sub_BN_Handler bn = new Sub_BN_Handler(this);
                    bn.Execute();
                    break;
                case TelegramDistribution.Sub_LT:
                    Sub_L7_Handler l7 = new Sub_L7_Handler(this);
                    l7.Execute();
                    break;
                // These distributions are recognised but have no handler, so InitApproval returns
                // without starting anything.
                case TelegramDistribution.Sub_S5:
                    break;
                case TelegramDistribution.Sub_S6:
                    break;
                case TelegramDistribution.Sub_IT:
                    break;
                case TelegramDistribution.Sub_CB:
                    break;
                case TelegramDistribution.Sub_NP:
                    break;
                case TelegramDistribution.Sub_UP:
                    break;
                case TelegramDistribution.Sub_VR:
                    break;
            }
        }

        /// <summary>
        /// C# DLL EncMSR 이벤트 핸들러
        /// INSERT가 들어온다면, 대기 시간 안에 변경된 카드 정보로 카드 결제 시도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void Emsr_OnEncMSREvent(EncMSRManager sender, EncMSREventArgs args)
        {
            // Every branch below decides runApprove. When it ends true, a timer thread is started
            // after the switch, and that thread later calls RequestApprove with the card data left
            // in _Args.
            bool runApprove = false;
            var msg = "";

            // Drops all reader events once approval has been requested. This stops a late or
            // second card event from replacing _Args while approval is running.
            if (isRequestApproving)
            {
                UtilApp.selmelorLog(LogTag.SERIAL_MSG, "Emsr_OnEncMSREvent 수신 미처리");
                return;
            }

            switch (args.Type)
            {
                case EncMSREventType.Success:
                    msg = $"[D2수신 상세정보]\n카드종류 : {Util.ToString(args.CardType)}, 카드번호 : {args.CardNo}, " +
                        $"\n거래번호 : {args.TransNo}, POS Entry Mode : {args.EntryMode}, " +
                        $"\n포트명칭 : {args.PortName}, 모델인증번호 : {args.Reader}";
                    UtilApp.selmelorLog(LogTag.SERIAL_MSG, msg);
                    switch (args.CardType)
                    {
                        // Fallback swipe after a failed chip read. It reads ErrCode from the
                        // existing _Args, which must have been set by the earlier FallBack event.
                        // It keeps that error code on the new swipe data and approves. _waitMSR is
                        // set so later inputs cannot replace it.
                        case EncMSRCardType.FB: // Fallback
                            if (_waitMSR) break; // 하나는 이미 넣어졌다.
                            PaymentDlg.GetInstance().Transactioning(1332); // 카드정보 확인중 메시지
                            var ecode = _Args.ErrCode; // 암호화모듈 D1 에러코드 보전
                            _Args = args;
                            _Args.ErrCode = ecode;
                            runApprove = true;
                            _waitMSR = true;
                            break;
                        // Cash-IC card data is approved only when the request itself is a CI
                        // telegram. Otherwise message 1001 is shown and nothing is approved.
                        case EncMSRCardType.CS:
                            if (TelegramChecker.Instance.IsCITelegram)
                            {
                                // 현금IC 신청한 전문의 경우 MST로 처리할 수 없음
                                if (_waitMSR) break; // 하나는 이미 넣어졌다.
                                _Args = args;        // 승인호출이 된 후에 가장 최종정보로 변경해준다.
                                runApprove = true;
                                break;
                            }
                            PaymentDlg.GetInstance().Transactioning(1001);
                            break;
                        // If earlier card data is already held, approval proceeds with that
                        // earlier _Args, not with this event. Otherwise the reader that sent this
                        // event is asked for the card again.
                        case EncMSRCardType.CD:
                            isCashICCheck = true;
                            if (_Args != null) // 이전 정보가 존재할 경우 처리
                            {
                                runApprove = true;
                            }
                            else
                            {
                                if (args.PortName == _emsr?.PortName)
                                {
                                    _emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                    _emsr.IsWait = false;
                                }
                                else if(args.PortName == _emsr2?.PortName)
                                {
                                    _emsr2.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                    _emsr2.IsWait = false;
                                }
                            }
                            break;
                        // For an NI branch with the selection option on and no debit selection
                        // yet, the sale is paused for the cash-IC selection dialog. Choosing cash
                        // IC or cancelling wipes _Args and ends with 1005 or 1000. Choosing card
                        // continues like the CD case. Outside NI, this event's data is approved
                        // directly.
                        case EncMSRCardType.CC:
                            isCashICCheck = true;
                            if (TelegramChecker.Instance.Branch == TelegramBranch.NI)
                            {
                                // URL 제한 스킴 존재하는 경우 즉시 승인
                                if (SelmelorConfig.Instance.CreditCashCheckSel == AppDefine.USE)
                                {
                                    if (!isDebitSelect)
                                    {
                                        PaymentDlg.GetInstance().HideDialog();
                                        TransCommon.CashICSelectPageShow(this, out DialogResult result, out CashICSelectDlg.PaymentType pay);
                                        if (result == DialogResult.OK)
                                        {
                                            if (pay == CashICSelectDlg.PaymentType.CashIC)
                                            {
                                                if (_Args != null)
                                                {
                                                    UtilApp.selmelorLog(LogTag.TRANSACTION, "현금IC 선택 기존 거래 정보 초기화");
                                                    ClaerSensitvieInfo(ref _Args);
                                                }
                                                PaymentDlg.GetInstance().Transactioning(1005);// IC거래을 요청하신 PAN 정보는 현금IC 거래 시 이용 가능한 카드입니다.\r\n다음 화면에 표시되는 가이드 라인에 따라 거래를 진행하여 주시기 바랍니다.
                                                return;
                                            }
                                            else
                                            {
                                                PaymentDlg.GetInstance().Transactioning(1332);
                                                if (_Args != null) // 이전 정보가 존재할 경우 처리
                                                {
                                                    runApprove = true;
                                                }
                                                else
                                                {
                                                    if (args.PortName == _emsr?.PortName)
                                                    {
                                                        _emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                                        _emsr.IsWait = false;
                                                    }
                                                    else if (args.PortName == _emsr2?.PortName)
                                                    {
                                                        _emsr2.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                                        _emsr2.IsWait = false;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (_Args != null)
                                            {
                                                UtilApp.selmelorLog(LogTag.TRANSACTION, "거래 취소 기존 거래 정보 초기화");
                                                ClaerSensitvieInfo(ref _Args);
                                            }
                                            PaymentDlg.GetInstance().Transactioning(1000);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        PaymentDlg.GetInstance().Transactioning(1332);
                                        if (_Args != null) // 이전 정보가 존재할 경우 처리
                                        {
                                            runApprove = true;
                                        }
                                        else
                                        {
                                            if (args.PortName == _emsr?.PortName)
                                            {
                                                _emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                                _emsr.IsWait = false;
                                            }
                                            else if (args.PortName == _emsr2?.PortName)
                                            {
                                                _emsr2.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                                _emsr2.IsWait = false;
                                            }
                                        }
                                    }
                                }
                                else if (SelmelorConfig.Instance.CreditCashCheckSel == AppDefine.NONE_USE)
                                {
                                    // With the selection option off, a non-CI request on a card
                                    // already flagged as debit only shows the cash-IC notice.
                                    // Anything else continues as in the CD case.
                                    if (!TelegramChecker.Instance.IsCITelegram && debitCheck)
                                    {
                                        if (_Args != null)
                                        {
                                            UtilApp.selmelorLog(LogTag.TRANSACTION, "현금IC 자동 통보 기존 거래 정보 초기화");
                                            ClaerSensitvieInfo(ref _Args);
                                        }
                                        PaymentDlg.GetInstance().Transactioning(1005);// IC거래을 요청하신 PAN 정보는 현금IC 거래 시 이용 가능한 카드입니다.\r\n다음 화면에 표시되는 가이드 라인에 따라 거래를 진행하여 주시기 바랍니다.
                                        return;
                                    }
                                    else
                                    {
                                        if (_Args != null) // 이전 정보가 존재할 경우 처리
                                        {
                                            runApprove = true;
                                        }
                                        else
                                        {
                                            if (args.PortName == _emsr?.PortName)
                                            {
                                                _emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                                _emsr.IsWait = false;
                                            }
                                            else if (args.PortName == _emsr2?.PortName)
                                            {
                                                _emsr2.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                                _emsr2.IsWait = false;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                runApprove = true;
                                _Args = args;
                            }
                            // Only this event's data is at stake here, and under NI _Args was
                            // never replaced by it. Returning skips the timer when a swipe or
                            // fallback has already been accepted.
                            if (_waitMSR) return; // 하나는 이미 넣어졌다.
                            break;
                        case EncMSRCardType.IC:
                        case EncMSRCardType.RF:
                            // Union AID chips first need a shared key with the sign pad. On
                            // success the same reader is asked for the card again and the method
                            // returns, so this event never starts approval; a later read must do
                            // that.
                            if (args.UnionAID)
                            {
                                if (args.PortName == _emsr?.PortName)
                                {
                                    string[] strPort = null;
                                    string strMessage = "";
                                    bool isSuccess;
                                    if (TransCommon.SetSharekey(this, sender, out strPort, out strMessage))
                                    {
                                        UtilApp.selmelorLog(LogTag.TRANSACTION, "사인패드 키공유 요청 성공");
                                        _emsr?.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                        _emsr.IsWait = args.UnionAID = isSuccess = false;
                                        return;
                                    }
                                    else
                                    {
                                        UtilApp.selmelorLog(LogTag.TRANSACTION, "사인패드 키공유 요청 실패");
                                        return;
                                    }
                                }
                                else if (args.PortName == _emsr2?.PortName)
                                {
                                    string[] strPort = null;
                                    string strMessage = "";
                                    bool isSuccess;
                                    if (TransCommon.SetSharekey(this, sender, out strPort, out strMessage))
                                    {
                                        UtilApp.selmelorLog(LogTag.TRANSACTION, "사인패드 키공유 요청 성공");
                                        _emsr2?.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                        _emsr2.IsWait = args.UnionAID = isSuccess = false;
                                        return;
                                    }
                                    else
                                    {
                                        UtilApp.selmelorLog(LogTag.TRANSACTION, "사인패드 키공유 요청 실패");
                                        return;
                                    }
                                }
                            }
                            // NI debit-selected chip or contactless read: the card is first
                            // checked as debit or not. Then either the cash-IC selection dialog
                            // (option USE) or the automatic notice (option NONE_USE) decides
                            // between ending with 1005 or 1000 and approving.
                            if (TelegramChecker.Instance.Branch == TelegramBranch.NI && isDebitSelect && !TelegramChecker.Instance.IsSpeedTransaction && !TelegramChecker.Instance.IsSpeedTransactionPay) // ic이더라도 체크카드인지 체크
                            {
                                debitCheck = TransCommon.DebitCardCheck(this, args.CardNo);
                                // URL 제한 스킴 존재하는 경우 즉시 승인
                                if (SelmelorConfig.Instance.CreditCashCheckSel == AppDefine.USE)
                                {
                                    PaymentDlg.GetInstance().HideDialog();
                                    if (debitCheck)
                                    {
                                        TransCommon.CashICSelectPageShow(this, out DialogResult result, out CashICSelectDlg.PaymentType pay);
                                        if (result == DialogResult.OK)
                                        {
                                            if (pay == CashICSelectDlg.PaymentType.CashIC)
                                            {
                                                PaymentDlg.GetInstance().Transactioning(1005);// IC거래을 요청하신 PAN 정보는 현금IC 거래 시 이용 가능한 카드입니다.\r\n다음 화면에 표시되는 가이드 라인에 따라 거래를 진행하여 주시기 바랍니다.
                                                return;
                                            }
                                            else
                                            {
                                                PaymentDlg.GetInstance().Transactioning(1332);
                                                runApprove = true;
                                            }
                                        }
                                        else
                                        {
                                            PaymentDlg.GetInstance().Transactioning(1000);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        PaymentDlg.GetInstance().Transactioning(1332);
                                        runApprove = true;
                                    }
                                }
                                else if (SelmelorConfig.Instance.CreditCashCheckSel == AppDefine.NONE_USE)
                                {
                                    if (!TelegramChecker.Instance.IsCITelegram && debitCheck)
                                    {
                                        PaymentDlg.GetInstance().Transactioning(1005);// IC거래을 요청하신 PAN 정보는 현금IC 거래 시 이용 가능한 카드입니다.\r\n다음 화면에 표시되는 가이드 라인에 따라 거래를 진행하여 주시기 바랍니다.
                                        return;
                                    }
                                    else
                                    {
                                        PaymentDlg.GetInstance().Transactioning(1332);
                                        runApprove = true;
                                    }
                                }
                                // _Args is replaced only when no swipe or fallback input is
                                // already waiting; otherwise the earlier input stays the one that
                                // gets approved.
                                isCashICCheck = false;
                                if (_waitMSR) return; // 하나는 이미 넣어졌다.
                                _Args = args;
                            }
                            else if (TelegramChecker.Instance.Branch == TelegramBranch.QB)
                            {
                                // QB-branch cards are committed at once. Setting
                                // isRequestApproving here blocks further reader events before the
                                // timer even starts.
                                isRequestApproving = runApprove = true;
                                if (_waitMSR) return; // 하나는 이미 넣어졌다.
                                _Args = args;
                            }
                            else
                            {
                                // Approve immediately unless the card-kind query below is needed.
                                // For example, with CreditCashCheckSel USE on an NI contact-IC
                                // purchase that is not a cancel, DCC, card-number check, speed
                                // transaction or cash-IC card, every term is false, so runApprove
                                // is false.
                                runApprove = !(SelmelorConfig.Instance.CreditCashCheckSel == AppDefine.USE) || TelegramChecker.Instance.IsCancel ||
                                    TelegramChecker.Instance.IsDCC1Ttr || isCashICCheck ||
                                    TelegramChecker.Instance.IsCINOCheck || args.CardType == EncMSRCardType.RF ||
                                    TelegramChecker.Instance.IsSpeedTransaction || TelegramChecker.Instance.IsSpeedTransactionPay;

                                // URL 제한 스킴 존재하는 경우 신용IC/체크 구분 이후 처리 가능
                                if ((SelmelorConfig.Instance.CreditCashIC == AppDefine.USE &&
                                    TelegramChecker.Instance.Branch == TelegramBranch.NI &&
                                    !TelegramChecker.Instance.IsSpeedTransaction &&
                                    !TelegramChecker.Instance.IsCancel &&
                                    !TelegramChecker.Instance.IsDCC1Ttr &&
                                    !TelegramChecker.Instance.IsCINOCheck && !isCashICCheck && args.CardType != EncMSRCardType.RF && !TelegramChecker.Instance.IsSpeedTransactionPay))
                                {
                                    PaymentDlg.GetInstance().Transactioning(1332);
                                    if (SelmelorConfig.Instance.CreditCashIcFirst == AppDefine.USE)
                                    {
                                        debitCheck = TransCommon.DebitCardCheck(this, args.CardNo);
                                        if (!debitCheck)
                                        {
                                            runApprove = true;
                                            isCashICCheck = false;
                                            if (_waitMSR) return; // 하나는 이미 넣어졌다.
                                            _Args = args;        // 승인호출이 된 후에 가장 최종정보로 변경해준다.
                                            break;
                                        }
                                    }
                                    if (args.PortName == _emsr?.PortName)
                                    {
                                        _emsr.RequestCardKind();
                                        _emsr.IsWait = false;
                                    }
                                    else if (args.PortName == _emsr2?.PortName)
                                    {
                                        _emsr2.RequestCardKind();
                                        _emsr2.IsWait = false;
                                    }
                                    // The reader may now report errors while answering the
                                    // card-kind query; with this flag false those errors are only
                                    // logged.
                                    isTimeOutCheck = false;
                                    runApprove = false;
                                }

                                // Committing here closes the event gate at the top of the method,
                                // so no further reader event can replace _Args before the timer
                                // fires.
                                if (runApprove)
                                {
                                    isRequestApproving = true;
                                }
                                isCashICCheck = false;
                                if (_waitMSR) return; // 하나는 이미 넣어졌다.
                                _Args = args;        // 승인호출이 된 후에 가장 최종정보로 변경해준다.
                            }
                            break;
                        case EncMSRCardType.MS:
                        case EncMSRCardType.MT:
                            // MST는 대기 시간 중에 FB를 받는 경우 처리
                            if (_waitMSR)
                            {
                                UtilApp.selmelorLog(LogTag.SERIAL_MSG, "MST 수신 미처리");
                                _waitArgs = args;
                                _waitMSR = false;
                                runApprove = false;
                            }
                            else
                            {
                                // The field after the first '=' in the swiped card number is
                                // compared below. Values "2" or "6" on a non-receipt transaction
                                // make the reader re-request a chip read and show 1326 instead of
                                // approving.
                                var track1 = Util.Piece(args.CardNo, '=', 1);

                                if (track1 == "2" || track1 == "6")
                                {
                                    if (!TelegramChecker.Instance.IsRecetiptCard)
                                    {
                                        UtilApp.selmelorLog(LogTag.SERIAL_MSG, "IC 우선거래 체크");
                                        if (args.PortName == _emsr?.PortName)
                                        {
                                            _emsr?.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                            _emsr.IsWait = false;
                                        }
                                        else if (args.PortName == _emsr2?.PortName)
                                        {
                                            _emsr2?.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                            _emsr2.IsWait = false;
                                        }
                                        PaymentDlg.GetInstance().Transactioning(1326);//ic카드 우선거래
                                        return;
                                    }
                                }
                                // TC requests mark the transaction type as MS on the NI request
                                // object. QB requests refuse magnetic data entirely and return.
                                if (TelegramChecker.Instance.IsTcTelegram)
                                {
                                    ((Telegram_NI)TelegramChecker.Instance?.PosTg).TransType = "MS";
                                }
                                else if (TelegramChecker.Instance.IsQBTelegram)
                                {
                                    runApprove = false;
                                    UtilApp.selmelorLog(LogTag.TRANSACTION, "바코드 통합 간편 결제이므로 MS 데이터 runApprove False처리");
                                    return;
                                }
                                // During the receipt dialog the card number is pushed to
                                // OnCardNoHandler subscribers. Execution continues into the check
                                // below, which also requires a non-empty number.
                                if (isReceiptDlgRun)
                                {
                                    _Args = args;
                                    OnCardNoHandler?.Invoke(this, args.CardNo);
                                    isReceiptDlgRun = false;
                                    isRequestApproving = runApprove = true;
                                }
                                // A non-empty swipe is accepted as the only input (_waitMSR =
                                // true), so a later FB, CS, CC or IC event cannot replace it. An
                                // empty card number leaves runApprove false.
                                if (args != null && args.CardNo != "")
                                {
                                    PaymentDlg.GetInstance().Transactioning(1333);
                                    _Args = args;
                                    _waitMSR = true;
                                    runApprove = true;
                                }
                                else
                                {
                                    runApprove = false;
                                    UtilApp.selmelorLog(LogTag.TRANSACTION, "runApprove False처리");
                                }
                            }
                            break;
                        case EncMSRCardType.BARCODE:
                        case EncMSRCardType.QR:

                            // For a Sub_BQ request the scan itself is the answer. The response
                            // telegram is filled from the scanned data in the JSON or byte format
                            // the request used, 1399 is shown, and no approval timer starts.
                            if(TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_BQ)
                            {
                                if (TelegramChecker.Instance.DataType == TelegramDataType.JsonP)
                                {
                                    _resTelegram = new Telegram_NI_Res();
                                    ((Telegram_NI_Res)_resTelegram).Message1 = "0000";
                                    ((Telegram_NI_Res)_resTelegram).Message2 = args.EntryMode;
                                    ((Telegram_NI_Res)_resTelegram).TransFormData = args.CardNo;
                                }
                                else if (TelegramChecker.Instance.DataType == TelegramDataType.ByteArray)
                                {
                                    _resTelegram = new Telegram_BQ_Res();
                                    ((Telegram_BQ_Res)_resTelegram).CommandID = "BQ";
                                    ((Telegram_BQ_Res)_resTelegram).Data1 = "0000";
                                    ((Telegram_BQ_Res)_resTelegram).Data2 = args.EntryMode;
                                    ((Telegram_BQ_Res)_resTelegram).Data4 = args.CardNo;
                                }
                                PaymentDlg.GetInstance().Transactioning(1399); // 바코드 결과값 응답
                            }
                            else if (TelegramChecker.Instance.IsTcTelegram)
                            {
                                // TC requests hand the scanned code to the QB admission handler
                                // directly. isRequestApproving is set first so reader events are
                                // ignored while that runs.
                                isRequestApproving = true;
                                QBTelegramAdmissionHandler qb = new QBTelegramAdmissionHandler(this);
                                qb.Execute(args.CardNo);
                            }
                            else if(TelegramChecker.Instance.Branch == TelegramBranch.NI)
                            {
                                PaymentDlg.GetInstance().Transactioning(1391);
                            }

                            break;
                        // Key-in card data is approved like a read card, and the key-in dialog is
                        // closed on its own UI thread if it is still open.
                        case EncMSRCardType.KI:
                            _Args = args;
                            runApprove = true;

                            Form[] forms2 = new Form[] { Application.OpenForms["KeyInDlg"] };
                            foreach (Form form in forms2)
                            {
                                if (form != null)
                                {
                                    if (form.InvokeRequired)
                                    {
                                        form.Invoke((MethodInvoker)(() =>
                                        {
                                            form.Close();
                                        }));
                                    }
                                    else
                                    {
                                        form.Close();
                                    }
                                }
                            }
                            break;
                    }

                    break;
                case EncMSREventType.Insert:
                    // When a card goes into one reader, the other reader is re-initialised, so
                    // only the reader holding the card keeps an active request.
                    if (args.PortName == _emsr?.PortName)
                    {
                        _emsr2?.InitializeWithCardNotCheck(DateTime.Now.ToString("yy"), out string[] aa);
                    }
                    else if (args.PortName == _emsr2?.PortName)
                    {
                        _emsr?.InitializeWithCardNotCheck(DateTime.Now.ToString("yy"), out string[] aa);
                    }
                    // Cash-IC requests re-request the card with the cash-IC password and server
                    // random value. Other requests do so only on the reader models that
                    // DeviceCategory.IsTitengReader accepts. During the receipt dialog those
                    // models are unlocked and asked for a magnetic read instead.
                    if (TelegramChecker.Instance.IsCITelegram)
                    {
                        if (args.PortName == _emsr?.PortName)
                        {
                            _emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount, cashIcPw, serverRandom);
                            _emsr.IsWait = false;
                        }
                        else if (args.PortName == _emsr2?.PortName)
                        {
                            _emsr2.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount, cashIcPw, serverRandom);
                            _emsr2.IsWait = false;
                        }
                    }
                    else if (args.PortName == _emsr?.PortName && DeviceCategory.IsTitengReader(SelmelorConfig.Instance.ReaderVersion))
                    {
                        if (isReceiptDlgRun)
                        {
                            _emsr.RequestUnLock();
                            _emsr.RequestMSCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                        }
                        else
                        {
                            _emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                        }
                        _emsr.IsWait = false;
                    }
                    else if (args.PortName == _emsr2?.PortName && DeviceCategory.IsTitengReader(SelmelorConfig.Instance.ReaderVersion2))
                    {
                        if (isReceiptDlgRun)
                        {
                            _emsr2.RequestUnLock();
                            _emsr2.RequestMSCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                        }
                        else
                        {
                            _emsr2.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                        }
                        _emsr2.IsWait = false;
                    }

                    // While the receipt dialog runs, the insert needs nothing beyond the card
                    // request above.
                    if (isReceiptDlgRun) break;
                    // Under the credit-cash-IC conditions, the insert shows 1329. Unless
                    // CreditCashIcFirst is on, it also sends a card-kind query to a reader that
                    // DeviceCategory.IsNFCReader does not match.
                    if (SelmelorConfig.Instance.CreditCashIC == AppDefine.USE && // URL 제한 스킴 존재하는 경우 즉시 승인
                        TelegramChecker.Instance.Branch == TelegramBranch.NI &&
                        !TelegramChecker.Instance.IsCancel &&
                        !TelegramChecker.Instance.IsDCC1Ttr &&
                        !TelegramChecker.Instance.IsCINOCheck &&
                        !TelegramChecker.Instance.IsSpeedTransaction &&
                        !TelegramChecker.Instance.IsSpeedTransactionPay)
                    {
                        PaymentDlg.GetInstance().Transactioning(1329);// IC카드 체크하여 일반신용(카드체크) 거래인 경우 IC거래을 취소메시지
                        if (SelmelorConfig.Instance.CreditCashIcFirst == AppDefine.USE)
                        {
                            break;
                        }
                        else
                        {
                            if (args.PortName == _emsr?.PortName && !DeviceCategory.IsNFCReader(SelmelorConfig.Instance.ReaderVersion))
                            {
                                _emsr.RequestCardKind();
                            }
                            else if (args.PortName == _emsr2?.PortName && !DeviceCategory.IsNFCReader(SelmelorConfig.Instance.ReaderVersion2))
                            {
                                _emsr2.RequestCardKind();
                            }
                            runApprove = false;
                        }
                    }

                    UtilApp.selmelorLog(LogTag.SERIAL_MSG, $"EncMSREventType.Insert :: 카드 삽입 이벤트");
                    PaymentDlg.GetInstance().Transactioning(1329); // 정상 처리 메시지 - 일반화 되지 않았으므로 다른 처리 필요
                    if (TelegramChecker.Instance.IsTcTelegram)
                    {
                        if (!DeviceCategory.IsTCDevice(args.Reader))
                        {
                            break;
                        }
                    }
                    break;
                case EncMSREventType.Delete:
                    UtilApp.selmelorLog(LogTag.SERIAL_MSG, $"EncMSREventType.Delete :: 카드제거 이벤트");
                    // A card pulled during the fallback wait or the receipt dialog is not treated
                    // as an abort. For a TC request, only a removal from a TC device ends the flow
                    // with 1336 and then 1000.
                    if (_waitMSR) break; // FB 대기 시간하고 카드 제거가 겹친 경우
                    if (isReceiptDlgRun) break;
                    if (TelegramChecker.Instance.IsTcTelegram)
                    {
                        if (!DeviceCategory.IsTCDevice(args.Reader))
                        {
                            break;
                        }
                    }
                    UtilApp.selmelorLog(LogTag.SERIAL_MSG, "카드 제거 확인");
                    PaymentDlg.GetInstance().Transactioning(1336);
                    PaymentDlg.GetInstance().Transactioning(1000);
                    break;
                case EncMSREventType.FallBack:
                    // Fallback on a cash-IC request is not allowed and ends with 2004. Otherwise
                    // the event is stored in _Args, so the FB swipe that follows can reuse its
                    // error code.
                    if (TelegramChecker.Instance.IsCITelegram)
                    {
                        PaymentDlg.GetInstance().Transactioning(2004);
                        break;
                    }
                    UtilApp.selmelorLog(LogTag.SERIAL_MSG, "Fallback 발생");
                    _Args = args;
                    PaymentDlg.GetInstance().Transactioning(1327);// IC카드 우선거래를 요청하신 PAN 정보는 비IC 카드입니다.\r\n다음 화면에 표시되는 가이드 라인에 따라 거래를 진행하여 주시기 바랍니다.
                    break;
                case EncMSREventType.Error:
                    // On the crypto path a reader error means the QR screen was cancelled or timed
                    // out. It is turned into a user-cancel notification and no error message is
                    // shown.
                    if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.CRYPTO)
                    {
                        // 멀티패드 QR 화면 취소/타임아웃: 크립토 승인 조회 중단 (CryptoForkHandler 가 QR 종료 후 1000)
                        UtilApp.selmelorLog(LogTag.SERIAL_MSG, $"QR 결제 중 리더기 취소 수신 : {args.ErrCode}");
                        NotifyUserCancel();
                        break;
                    }
                    // Error code 70 while card data is already held does not abort; approval
                    // proceeds with the existing _Args.
                    if(_Args != null)
                    {
                        if (args.ErrCode == 70.ToString())
                        {
                            runApprove = true;
                            break;
                        }
                    }
                    // Internal timeout (40) from the reader that is not the one currently waiting
                    // is ignored. For example, with _emsr waiting, a timeout from _emsr2's port
                    // returns here.
                    if (args.ErrCode == 40.ToString()) // 내부 타임아웃
                    {
                        if (_emsr != null && _emsr.IsWait)
                        {
                            if (_emsr.PortName != args.PortName)
                            {
                                UtilApp.selmelorLog(LogTag.SERIAL_MSG, $"리더기2 타임아웃 수신 => 무시됨");
                                return;
                            }
                        }
                        else if (_emsr2 != null && _emsr2.IsWait)
                        {
                            if (_emsr2.PortName != args.PortName)
                            {
                                UtilApp.selmelorLog(LogTag.SERIAL_MSG, $"리더기1 타임아웃 수신 => 무시됨");
                                return;
                            }
                        }
                    }
                    // The error code text is parsed as the message code to show, so the reader's
                    // code becomes the payment dialog's message.
                    if (isTimeOutCheck)
                    {
                        UtilApp.selmelorLog(LogTag.SERIAL_MSG, $"리더기 에러 발생");
                        PaymentDlg.GetInstance().Transactioning(int.Parse(args.ErrCode));
                    }
                    else
                    {
                        UtilApp.selmelorLog(LogTag.SERIAL_MSG, $"리더기 에러코드 수신 : {args.ErrCode} => isTimeOutCheck false 지정으로 인한 무시");
                    }
                    break;
                // Other event types never approve. The message text is assembled, with a hint
                // added for error 20, but is not passed on from here.
                default:
                    // 하나는 이미 넣어졌다.
                    if (_waitMSR) break;
                    msg = args.ErrMessage;
                    if (args.ErrCode == "20")
                    {
                        msg += " MS카드입니다. IC리더기에 다시 입력해 주세요.";
                    }
                    runApprove = false;
                    break;
            }
            // Approval is not called directly from this reader callback. A new thread creates a 50
            // ms repeating timer and a stopwatch, and Timer_Elapsed starts RequestApprove once 70
            // ms have passed, so with a 50 ms interval approval usually starts on the second tick,
            // at about 100 ms.
            if (runApprove)
            {
                // 여기서 새로운 스레드를 생성하여 서버에 데이터 송수신
                Thread th = new Thread(() =>
                {
                    _queryStart = TimeSpan.FromMilliseconds(70);
                    _timer = new System.Timers.Timer();
                    _timer.Interval = 50;
                    _stopWatch = Stopwatch.StartNew();
                    _timer.Elapsed += Timer_Elapsed;
                    _timer.AutoReset = true;
                    _timer.Enabled = true;
                });
                th.Start();
            }
        }

        /// <summary>
        /// Maps CAT terminal events to actions. ACK starts the terminal admission handler, QUIT and
        /// Fail mark a CAT cancel and show 1000 while a POS request exists, errors show their
        /// messages, and FallBack and sign events are ignored.
        /// </summary>
        public void Emsr_OnEncCatEvent(EncCatManager sender, EncCatEventArgs args)
        {
            switch (args.Type)
            {
                case EncCatEventType.QUIT:
                    if (TelegramChecker.Instance.PosTg != null)
                    {
                        _isCatCancel = true;
                        PaymentDlg.GetInstance().Transactioning(1000);
                        UtilApp.selmelorLog(LogTag.TRANSACTION, "DLE..AdmissionTerm() QUIT");
                    }
                    break;
                // An acknowledgement from the CAT terminal is the point where the terminal
                // admission flow starts.
                case EncCatEventType.ACK:
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "ACK..AdmissionTerm() start()");
                    AdmissionTermHandler admission = new AdmissionTermHandler(this);
                    admission.Execute();
                    break;
                case EncCatEventType.NAK:
                    PaymentDlg.GetInstance().Transactioning(2207);// CAT단말 거래가 불가능합니다.
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "DLE..AdmissionTerm() NAK");
                    break;
                case EncCatEventType.Success:
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "ACK..AdmissionTerm()");
                    PaymentDlg.GetInstance().Transactioning(1390);// IC단말기 응답 성공
                    break;
                case EncCatEventType.Fail:
                    if (TelegramChecker.Instance.PosTg != null)
                    {
                        _isCatCancel = true;
                        PaymentDlg.GetInstance().Transactioning(1000);
                        UtilApp.selmelorLog(LogTag.TRANSACTION, "DLE..AdmissionTerm() Fail (거래 실패)");
                    }
                    break;
                case EncCatEventType.Error_Delete:
                case EncCatEventType.Error_Block:
                case EncCatEventType.Error_OneProc:
                    PaymentDlg.GetInstance().Transactioning(2299);// 거래가 불가능 합니다.
                    break;
                case EncCatEventType.Error_Telegram:
                    PaymentDlg.GetInstance().Transactioning(2204);
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "DLE..AdmissionTerm() Fail(전문에러)");
                    break;
                // These CAT events are received but deliberately produce no action here.
                case EncCatEventType.FallBack:
                case EncCatEventType.Sign_Start:
                case EncCatEventType.Sign_End:
                    break;
            }
        }

        /// <summary>
        /// Each tick checks whether the approval delay has passed. The first tick past it nulls the
        /// stopwatch and stops the timer, then either answers a BN request or runs RequestApprove
        /// and wipes _Args.
        /// </summary>
        private void Timer_Elapsed(object sender, EventArgs e)
        {
            // A missing stopwatch means approval was already taken by an earlier tick or Dispose
            // cleared it. The timer is stopped and 2303 is shown.
            if (_stopWatch == null)
            {
                _timer?.Stop();
                PaymentDlg.GetInstance().Transactioning(2303);
                return;
            }
            if (_stopWatch.Elapsed > _queryStart)
            {
                _stopWatch.Stop();
                _stopWatch = null;
                _timer.Stop();
                // BN 전문 특별처리
                if (TelegramChecker.Instance.GetDistribution == TelegramDistribution.Sub_BN) {
                    _resTelegram = new Telegram_BN_Res();
                    ((Telegram_BN_Res)_resTelegram).CommandID = "BN";
                    ((Telegram_BN_Res)_resTelegram).ResCode = "0000";
                    ((Telegram_BN_Res)_resTelegram).CardBIN = _Args.CardNo.Substring(0, 6);
                    PaymentDlg.GetInstance().Transactioning(1401);
                    ClaerSensitvieInfo(ref _Args);
                    return;
                }
                // The card data is wiped right after RequestApprove returns, whatever the approval
                // result, so sensitive buffers do not outlive the attempt.
                RequestApprove(cardType, _Args);
                ClaerSensitvieInfo(ref _Args);
            }
        }

        /// <summary>
        /// Collects the cardholder's PIN or signature as needed, then runs the matching admission
        /// handler and returns its result. It returns false on a stopped transaction, an unparsable
        /// amount, a missing PIN block or a cancelled signature. A terminal-type VAN always gives
        /// false because no handler runs.
        /// </summary>
        private bool RequestApprove(CouponcardTypeEnum cardType, EncMSREventArgs args)
        {
            // isTransactionStop means CompleteTransact already ended the transaction with an
            // error. The late approval is refused and the flag cleared for the next one.
            if (isTransactionStop)
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "리더기 에러로 인한 서버 진입 X");
                PaymentDlg.GetInstance().Transactioning(2004);
                isTransactionStop = false;
                return false;
            }

            isRequestApproving = true;

            string strSignData = "";

            // The amount is read as text from fixed positions of the raw request: 9 characters at
            // offset 224 for cash-IC requests, otherwise 12 at offset 194. For example,
            // "000000010000" parses to 10000. Any parse failure ends with 1001.
            double amount = 0.0;
            try
            {
                if (TelegramChecker.Instance.IsCITelegram)
                {
                    amount = double.Parse(Util.BytesToSubString(TelegramChecker.Instance.ReqeustTelegram, 224, 9));
                }
                else
                {
                    amount = double.Parse(Util.BytesToSubString(TelegramChecker.Instance.ReqeustTelegram, 194, 12));
                }
            }
            catch
            {
                PaymentDlg.GetInstance().Transactioning(1001);
                return false;
            }

            // CheckNoCVM decides from the amount whether a signature can be skipped. isNoCVM
            // selects between the stored-signature path and the sign-pad dialog below.
            double noCVMAmount;
            bool isNoCVM = AdmissionCommon.CheckNoCVM(amount, out noCVMAmount);
            UtilApp.selmelorLog(LogTag.AGENT_MSG, $"UseSignPad : {AppDefine.CreditVANInfo.UseSignPad}");

            // While this approval runs, the second reader is put back to a waiting,
            // card-not-checked state, so it does not start a competing read.
            if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2))
            {
                string[] aa = null;
                if (_emsr2 != null)
                {
                    _emsr2.IsWait = true;
                    _emsr2.InitializeWithCardNotCheck(DateTime.Now.ToString("yy"), out aa);
                }
            }

            // UnionPay requires a PIN from the sign pad. If no sign pad is configured or
            // connected, this step is skipped and nothing is entered.
            if (TelegramChecker.Instance.IsUnionPay)
            {
                using (SignpadDlg signPad = new SignpadDlg(amount, "", cardType == CouponcardTypeEnum.UnionPay, false))
                {
                    if (SelmelorConfig.Instance.SignpadPort == "" || !signPad.isConnected())
                    {
                        signPad.isSignpadUse = false;
                    }
                    else
                    {
                        f1 = new ShadowForm("union", signPad.Size, FormStartPosition.Manual);
                        f1.SetControl(signPad);
                        if (args == null)
                        {
                            signPad.Cardno = Util.Piece(args.CardNo, '=', 0);
                        }
                        else
                        {
                            signPad.Cardno = args.CardNoEnc;
                        }
                        signPad.isSignpadUse = true;
                        f1.ShowDialog();

                        PaymentDlg.GetInstance().Transactioning(1332); // 정상 처리 메시지 - 일반화 되지 않았으므로 다른 처리 필요
                        // With no PIN block captured, the method returns false without any
                        // admission call.
                        if (signPad.bEncPin == null) return false;
                        // The PIN block is cut with Util.ByteArrayToSubByte(bEncPin, 4, 16),
                        // Base64-encoded with the KS C 5601 encoding, and stored on the card data
                        // sent for approval.
                        args.EncryptedPassword = Util.Base64Encoding(Util.ByteArrayToSubByte(signPad.bEncPin, 4, 16), KsEnc);

                        // Pumping messages and pausing briefly lets the modal window finish
                        // closing before execution continues.
                        Application.DoEvents(); // 창 닫기가 제대로 되기 전에 쓰레드에 넘어가질 않도록 한다.
                        Thread.Sleep(10); // 창 닫기가 제대로 되기 전에 쓰레드에 넘어가질 않도록 한다.
                    }
                }
            }

            // No-signature amounts may still carry a signature. A previously saved signature
            // bitmap is converted to sign data, and a POS-supplied signature, when flagged,
            // replaces it.
            if (isNoCVM)
            {
                //이전 서명 사용
                if (TelegramChecker.Instance.IsSignPrevUse)
                {
                    // The conversion writes into a 2049-byte buffer. Zero bytes are stripped
                    // before decoding, so unused buffer space does not end up in the signature
                    // string.
                    byte[] buffer = new byte[2049];
                    int lenSign = SignpadCommon.NorveRixBMPtoSignData(AppDefine.PathSignBmp, buffer);
                    buffer = buffer.Where(b => b != 0).ToArray();
                    if (lenSign > 0)
                    {
                        strSignData = Encoding.Default.GetString(buffer);
                    }
                    else
                    {
                        UtilApp.selmelorLog(LogTag.DIALOG_MSG, "서명 암호화 실패");
                    }
                }
                if (TelegramChecker.Instance.IsSignMadePOS)
                {
                    strSignData = TelegramChecker.Instance.StrSignData;
                }
            }
            else
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "서명 입력 시작");
                // IsUnionPay is cleared and the dialog is built without UnionPay mode, so this
                // path collects a signature only.
                TelegramChecker.Instance.IsUnionPay = false;
                PaymentDlg.GetInstance().HideDialog();
                using (SignpadDlg signPad = new SignpadDlg(amount, "", false, false))
                {
                    f1 = new ShadowForm("signpad", signPad.Size, FormStartPosition.Manual);
                    f1.SetControl(signPad);
                    // Without a configured sign pad, or when the pad fails to initialise, the
                    // dialog collects the signature on screen instead.
                    if (SelmelorConfig.Instance.SignpadPort == "")
                    {
                        signPad.isSignpadUse = false;
                    }
                    else
                    {
                        if (!signPad.InitiallizeSignpad())
                        {
                            signPad.isSignpadUse = false;
                        }
                        else
                        {
                            signPad.isSignpadUse = true;
                        }
                    }

                    // Message 1365 is shown unless the request forces on-screen signing on a kiosk
                    // while SignpadControl is off.
                    if (!TelegramChecker.Instance.IsSignForceScreenKiosk || (TelegramChecker.Instance.IsSignForceScreenKiosk && SelmelorConfig.Instance.SignpadControl == AppDefine.USE))
                    {
                        PaymentDlg.GetInstance().Transactioning(1365);
                    }

                    DialogResult dialogResult = f1.ShowDialog();
                    PaymentDlg.GetInstance().BringToFront();

                    // Yes takes the drawn signature, No continues with an empty signature, Cancel
                    // ends with 1000, and any other result returns false with no message.
                    switch (dialogResult)
                    {
                        case DialogResult.Yes:
                        case DialogResult.No:
                            if (dialogResult == DialogResult.Yes)
                            {
                                strSignData = signPad.SignData;
                            }
                            Application.DoEvents();
                            Thread.Sleep(10);
                            break;
                        case DialogResult.Cancel:
                            UtilApp.selmelorLog(LogTag.TRANSACTION, "사용자 서명종료");
                            PaymentDlg.GetInstance().Transactioning(1000);
                            return false;
                        default:
                            UtilApp.selmelorLog(LogTag.AGENT_MSG, $"UseSignPad : {AppDefine.CreditVANInfo.UseSignPad}");
                            return false;
                    }
                }
            }
            
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "서명패드 Progress 완료");
            bool runAdmission = false;
            // From here the input wait is over, so _waitMSR is cleared before the admission
            // handler runs.
            _waitMSR = false;
            UtilApp.selmelorLog(LogTag.AGENT_MSG, $"IsTerminal : {AppDefine.CreditVANInfo.IsTerminal}");
            if (AppDefine.CreditVANInfo.IsTerminal)
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, $"AdmissionTerminal 시작");
            }
            else
            {
                // With no card data, the bypass (barcode) admission runs. Cash-IC requests use the
                // CI handler with the signature, and every other card uses the encrypted-MSR
                // handler.
                if (args == null)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"Admission 거래 시작");
                    // 바코드일 경우
                    AdmissionByPassHandler admission = new AdmissionByPassHandler(this);
                    runAdmission = admission.Execute();
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"AdmissionEncMSR 시작");
                    // 일반
                    if (TelegramChecker.Instance.IsCITelegram)
                    {
                        CIAdmissionHandler admission = new CIAdmissionHandler(this);
                        runAdmission = admission.Execute(strSignData, args);
                    }
                    else
                    {
                        AdmissionEncMSRHandler admissionEnc = new AdmissionEncMSRHandler(this);
                        runAdmission = admissionEnc.ExecuteAsync(strSignData, args);
                    }
                }
            }
            UtilApp.selmelorLog(LogTag.TRANSACTION, $"admission : {runAdmission}");
            return runAdmission;
        }

        /// <summary>
        /// Restarts a chip read on the same reader after key injection, at most once per
        /// transaction and only for Normal distribution. It returns true only when that reader
        /// re-initialises and reports a card still inserted.
        /// </summary>
        internal bool RetryApprovalAfterKeyInject(EncMSREventArgs args)
        {
            if (TelegramChecker.Instance.GetDistribution != TelegramDistribution.Normal)
            {
                return false;
            }

            if (isKeyInjectRetryUsed)
            {
                return false;
            }

            if (args == null)
            {
                return false;
            }

            // The reader and its configured version are chosen by the port that produced the
            // failed card event; an unknown port gives false.
            EncMSRManager emsr = null;
            string readerVersion = "";
            if (args.PortName == _emsr?.PortName)
            {
                emsr = _emsr;
                readerVersion = SelmelorConfig.Instance.ReaderVersion;
            }
            else if (args.PortName == _emsr2?.PortName)
            {
                emsr = _emsr2;
                readerVersion = SelmelorConfig.Instance.ReaderVersion2;
            }

            if (emsr == null)
            {
                return false;
            }

            if (!emsr.Initialize(DateTime.Now.ToString("yy"), out string[] values))
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "KeyInject 재거래 리더 초기화 실패");
                return false;
            }

            // Initialisation must return at least eight values with "INS" at index 7. Anything
            // else is treated as no card present, and no retry happens.
            if (values == null || values.Length <= 7 || values[7] != "INS")
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "KeyInject 재거래 미진행: 카드 미삽입 상태");
                return false;
            }

            // The retry is marked used, and the approval and wait gates are reopened. Without
            // that, Emsr_OnEncMSREvent would drop the new card event that this request produces.
            isKeyInjectRetryUsed = true;
            isRequestApproving = false;
            _waitMSR = false;
            PaymentDlg.GetInstance().Transactioning(1329);

            // Cash-IC requests re-send the password and server random value; every other reader
            // gets a plain card request with the current time and total amount.
            if (TelegramChecker.Instance.IsCITelegram)
            {
                emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount, cashIcPw, serverRandom);
            }
            else if (DeviceCategory.IsTitengReader(readerVersion))
            {
                emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
            }
            else
            {
                emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
            }

            emsr.IsWait = false;
            UtilApp.selmelorLog(LogTag.TRANSACTION, "KeyInject 후 카드 삽입 확인: 재거래 요청");
            return true;
        }

        /// <summary>
        /// 거래 종료에 대한 전문처리
        /// </summary>
        /// <param name="msgCode"></param>
        public void CompleteTransact(int msgCode)
        {
            // Finishes the transaction once. Error and stop codes build an ErrorTelegram, codes
            // 1390, 1392 and 1399 build a CompleteTelegram from _resTelegram, and 1401 answers a
            // BN request. Any other code does nothing, and repeat calls are ignored until Dispose.
            if (_isCompleteTransact)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "CompleteTransact 진행 로직 처리 중..");
                return;
            }

            // 거래 종료 메시지코드
            if (TelegramWelleRexCode.IsReaderErrorCode(msgCode) /* 리더기 오류 코드 */
                || TelegramWelleRexCode.IsKSCATCode(msgCode)  /* 모든 Selmelor Default 정의 코드 */
                || msgCode == 1391 /* QR 응답물 생성에 의한 거래 종료 코드 */
                || TelegramWelleRexCode.GetStrMessage(msgCode) == "정의되지 않은 메시지")
            {
                // Both flags are set before cleanup. Later calls return at the guard above, and a
                // still-pending approval tick is refused by RequestApprove.
                _isCompleteTransact = isTransactionStop = true;
                Form[] forms = new Form[] { Application.OpenForms["CashReceiptDlg"], Application.OpenForms["KeyInDlg"] };
                foreach (Form form in forms)
                {
                    if (form != null)
                    {
                        if (form.InvokeRequired)
                        {
                            form.Invoke((MethodInvoker)(() =>
                            {
                                form.Close();
                            }));
                        }
                        else
                        {
                            form.Close();
                        }
                    }
                }
                UtilApp.selmelorLog(LogTag.TRANSACTION, "거래종료시 리더기 초기화 진행..");
                // The first reader is not re-initialised while a Tit transaction is starting or
                // running. The second reader is always reset, and a missing manager is skipped by
                // the null-conditional.
                if (!TelegramChecker.Instance.IsTitStart && !TelegramChecker.Instance.IsTitIng)
                {
                    _emsr?.InitializeWithCardNotCheck(DateTime.Now.ToString("yy"), out string[] aa);
                }
                _emsr2?.InitializeWithCardNotCheck(DateTime.Now.ToString("yy"), out string[] bb);
                SerialHelper.Instance.IsHealthCheckException = true;
                if (!string.IsNullOrEmpty(SelmelorConfig.Instance.SignpadPort))
                {
                    // The short pause before the sign-pad initialise and close commands only runs
                    // when a sign-pad port is configured.
                    Thread.Sleep(50);
                    SignpadCommon.PadAsyncInitialization();
                    SignpadCommon.PadAsyncCloseReqest();
                }
                UtilApp.selmelorLog(LogTag.DIALOG_MSG, "결제창 메시지 체크:" + msgCode);
                // The payment dialog stays open for code 1003 and is closed with the code in every
                // other case.
                if (PaymentDlg.GetInstance().IsDialogShow() && msgCode != 1003)
                {
                    PaymentDlg.GetInstance().CloseDialog(msgCode);
                }
                var current = TelegramChecker.Instance.GetDistribution;
                // The CAT terminal is reset only for a code-1000 end on CAT distribution that did
                // not come from the terminal's own QUIT or Fail, and not on CatVersion "V1".
                if (msgCode == 1000 && current == TelegramDistribution.CAT && !_isCatCancel && SelmelorConfig.Instance.CatVersion != "V1")
                {
                    _ecsr?.Reset();
                }
                ErrorTelegram error = new ErrorTelegram(TelegramChecker.Instance.PosTg, msgCode, TelegramChecker.Instance.CommType, TelegramChecker.Instance.Branch, TelegramChecker.Instance.DataType);
                // 단독결제 구버전 응답
                if (!isSinglePaying)
                {
                    // In normal mode the error telegram goes to OnTransactionEnd subscribers. In
                    // single-pay mode nothing is raised and all state is cleared directly.
                    OnTransactionEnd.Invoke(this, error.GetTelegram());
                }
                else
                {
                    ClearTransactionData();
                }
            }
            // 간편 결제 (최종 승인 응답 처리부)
            else if (msgCode == 1390 /* 1390 IC단말기 응답 성공 메시지 코드 */ 
                || msgCode == 1392 /* 이미 지정된 카테고리가 있는 객체 로직에서 근거리 통신 통합 승인 수행 후 처리 완료 코드 */
                || msgCode == 1399 /* 바코드 IPOS 전문 발송 처리 완료 코드 */)
            {
                // Unlike the error branch, isTransactionStop stays false here. Readers matching
                // DeviceCategory.IsNaverConnect are not re-initialised, and the second reader only
                // when a second port is configured.
                _isCompleteTransact = true;
                UtilApp.selmelorLog(LogTag.TRANSACTION, "거래종료시 리더기 초기화 진행..");
                if (!DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion) && !TelegramChecker.Instance.IsTitStart && !TelegramChecker.Instance.IsTitIng)
                {
                    _emsr?.InitializeWithCardNotCheck(DateTime.Now.ToString("yy"), out string[] aa);
                }
                if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2) && !DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion2))
                {
                    _emsr2?.InitializeWithCardNotCheck(DateTime.Now.ToString("yy"), out string[] bb);
                }

                SerialHelper.Instance.IsHealthCheckException = true;
                
                if (PaymentDlg.GetInstance().IsDialogShow() && msgCode != 1003)
                {
                    PaymentDlg.GetInstance().CloseDialog(msgCode);
                }
                CompleteTelegram complete = new CompleteTelegram(_resTelegram);
                if (!isSinglePaying)
                {
                    // For an NI request on Normal distribution the response is kept in the static
                    // LastTelegram, so it outlives Dispose.
                    var current = TelegramChecker.Instance.GetDistribution;
                    // POS 용 ResTelegram 담아놓는다.
                    if (TelegramChecker.Instance.PosTg is Telegram_NI && current == TelegramDistribution.Normal)
                    {
                        LastTelegram = _resTelegram;
                    }

                    // Plain Normal card sales (not receipt, CI, speed, TC or QB) or VAN TR
                    // requests whose response data is longer than 457 are stored and aggregated
                    // before OnTransactionEnd is raised.
                    if ( (current == TelegramDistribution.Normal && !TelegramChecker.Instance.IsRecetiptCard && !TelegramChecker.Instance.IsCITelegram 
                        && !TelegramChecker.Instance.IsSpeedTransaction && !TelegramChecker.Instance.IsTcTelegram && !TelegramChecker.Instance.IsQBTelegram)
                        || TelegramChecker.Instance.IsVanTR)
                    {
                        if (_resTelegram.GetData().Length > 457)
                        {
                            TransactionAggregator aggrTransaction = new TransactionAggregator(_resTelegram.GetData());
                            aggrTransaction.StoreAndAggregate();
                        }
                    }

                    OnTransactionEnd.Invoke(this, complete.GetTelegram());
                }
                else
                {
                    // Single-pay mode turns the response data into receipt data instead of raising
                    // the event, then disposes the transaction.
                    MainPayment.GetInstance().MakeReceiptData(_resTelegram.GetData());
                    ClearTransactionData();
                }
            }
            else if (msgCode == 1401) // BN 전문 발송 종료
            {
                // The guard is set only around raising the BN response and cleared right after, so
                // a BN request can complete again without Dispose.
                _isCompleteTransact = true;
                CompleteTelegram complete = new CompleteTelegram(_resTelegram);
                OnTransactionEnd.Invoke(this, complete.GetTelegram());
                _isCompleteTransact = false;
            }
        }

        /// <summary>
        /// 민감정보 데이터 초기화
        /// </summary>
        /// <param name="args"></param>
        private void ClaerSensitvieInfo(ref EncMSREventArgs args)
        {
            // Overwrites the card number, reader and every sensitive buffer of the card data in
            // three passes that alternate a '0' pattern, a '1' pattern and then '0' again. Each
            // buffer is written in place through Buffer.BlockCopy, so its length is unchanged.
            for (int i = 0; i < 3; i++)
            {
                string str = i % 2 == 0 ? "00000" : "11111";
                args.CardNo = str;
                args.Reader = str;
                str = new string(i % 2 == 0 ? '0' : '1', args.EncryptInfo.Length);
                Buffer.BlockCopy(str.ToCharArray(), 0, args.EncryptInfo, 0, args.EncryptInfo.Length);
                str = new string(i % 2 == 0 ? '0' : '1', args.TrackII.Length);
                Buffer.BlockCopy(str.ToCharArray(), 0, args.TrackII, 0, args.TrackII.Length);
                str = new string(i % 2 == 0 ? '0' : '1', args.Track3.Length);
                Buffer.BlockCopy(str.ToCharArray(), 0, args.Track3, 0, args.Track3.Length);
                str = new string(i % 2 == 0 ? '0' : '1', args.EMVData.Length);
                Buffer.BlockCopy(str.ToCharArray(), 0, args.EMVData, 0, args.EMVData.Length);
                str = new string(i % 2 == 0 ? '0' : '1', args.PanTrack.Length);
                Buffer.BlockCopy(str.ToCharArray(), 0, args.PanTrack, 0, args.PanTrack.Length);
                // EncryptedPassword is set only on the UnionPay PIN path, so it is overwritten
                // only when present.
                if (args.EncryptedPassword != null)
                {
                    str = new string(i % 2 == 0 ? '0' : '1', args.EncryptedPassword.Length);
                    Buffer.BlockCopy(str.ToCharArray(), 0, args.EncryptedPassword, 0, args.EncryptedPassword.Length);
                }
            }
        }

        /// <summary>
        /// Transaction 내부 데이터 정리
        /// </summary>
        private void ClearTransactionData()
        {
            // Disposes through the current singleton; here that is this object. Log collection is
            // then stopped and a web-log reset is started without waiting for it.
            TransactionViewModel.GetInstance().Dispose();
            UtilApp.selmelorLog(LogTag.TRANSACTION, "Transaction Data Clear Complete");
            LogText.Instance.Stop();
            try
            {
                if (WebLogManager.Instance != null)
                {
                    // The reset task is not awaited, and the surrounding catch discards
                    // synchronous exceptions, so cleanup always reaches its end.
                    WebLogManager.Instance.Reset().ContinueWith(task => {
                    }, TaskContinuationOptions.OnlyOnFaulted);
                }
            }
            catch { }
        }

        #region Hot-plug 핸들러

        /// <summary>
        /// 시리얼 포트 에러 핸들러 (Hot-plug 감지)
        /// USB 동글이 분리되면 거래 화면을 강제 종료합니다.
        /// </summary>
        private void SerialHelper_OnPortError(string portName, SerialError errorType, string errorMessage)
        {
            // Handles a serial-port error reported by SerialHelper. Only a reader, sign-pad or CAT
            // port counts, and only while a POS request is in progress. In that case every
            // transaction dialog and form is closed and 2099 is shown.
            UtilApp.selmelorLog(LogTag.ERROR1,
                $"[시리얼 포트 분리 감지] 포트: {portName}, 오류타입: {errorType}, 메시지: {errorMessage}");

            // 어떤 포트인지 확인
            bool isReaderPort = portName == SelmelorConfig.Instance.ReaderPort || portName == SelmelorConfig.Instance.ReaderPort2;
            bool isSignpadPort = portName == SelmelorConfig.Instance.SignpadPort;
            bool isCatPort = portName == SelmelorConfig.Instance.CatPort;

            if (isReaderPort || isSignpadPort || isCatPort)
            {
                // If one port name matches more than one device setting, the log label takes the
                // reader first, then the sign pad, then CAT.
                UtilApp.selmelorLog(LogTag.ERROR1, $"{(isReaderPort ? "리더기" : (isSignpadPort ? "서명패드" : "CAT 단말기"))} 포트({portName}) 연결이 끊어졌습니다.");

                // 현재 거래 중인 경우에만 에러 처리
                if (TelegramChecker.Instance.PosTg != null)
                {
                    // 에러 전문 생성
                    ErrorTelegram error = new ErrorTelegram(
                        TelegramChecker.Instance.PosTg,
                        2099, // 장치 연결 해제 오류
                        TelegramChecker.Instance.CommType,
                        TelegramChecker.Instance.Branch,
                        TelegramChecker.Instance.DataType
                    );

                    // 관련 다이얼로그 닫기
                    CashICSelectDlg.GetInstance().CloseDialog();
                    // Dialogs that may be waiting for the user are closed first, so no modal
                    // window stays open after the device has gone.
                    DCCSelectDlg.GetInstance().CloseDialog();

                    // The sign-pad or PIN host form may belong to another thread, so it is closed
                    // through Invoke when required.
                    if (f1 != null)
                    {
                        if (f1.InvokeRequired)
                        {
                            f1.Invoke((MethodInvoker)(() => f1.Close()));
                        }
                        else
                        {
                            f1.Close();
                        }
                    }

                    // Forms are looked up by name in the open-forms collection; a name with no
                    // open form gives null and is skipped.
                    Form[] forms = new Form[] { Application.OpenForms["CashReceiptDlg"], Application.OpenForms["KeyInDlg"] };
                    foreach (Form form in forms)
                    {
                        if (form != null)
                        {
                            if (form.InvokeRequired)
                            {
                                form.Invoke((MethodInvoker)(() => form.Close()));
                            }
                            else
                            {
                                form.Close();
                            }
                        }
                    }

                    // PaymentDlg에 에러 메시지 표시
                    PaymentDlg.GetInstance().Transactioning(2099);
                }
            }
        }

        #endregion

    }
}
