
/*
 * Sends the current POS request, cast to Telegram_AP, to the VAN server through ApprovalHelper and
 * stores the reply on the shared view model. It then reports the outcome to a connected reader and
 * to PaymentDlg. The reply is kept in _viewModel._resTelegram and is rewritten into the QB layout
 * when TelegramChecker flags a QB or TC telegram. That same flag later picks the cast used to read
 * Status. A reader matched by DeviceCategory.IsNaverConnect receives Status, ResCode and Message1
 * through the EncMSRManager held in _emsr or _emsr2.
 */
namespace WelleRex
{
    /// <summary>
    /// 승인 진행 핸들러
    /// </summary>
    internal class APAdmissionHandler
    {
        /// <summary>
        /// Shared transaction state; Execute replaces its _resTelegram and may replace its _emsr
        /// and _emsr2 managers.
        /// </summary>
        private readonly TransactionViewModel _viewModel;

        public APAdmissionHandler(TransactionViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// TelegramChecker.Instance.PosTg must hold a Telegram_AP when this runs, or the cast below
        /// fails.
        /// </summary>
        public bool Execute()
        {
            bool result = false;

            UtilApp.GetSystemDateTime();
            // 승인 전문
            ApprovalHelper reqHelper = new ApprovalHelper((AppDefine.CreditVANInfo.IsAgent == true ? VANType.Agent : VANType.Direct));
            // Host and port come from SelmelorConfig, with the port text converted by
            // Util.ToInteger; the VAN type above is Agent when CreditVANInfo.IsAgent is true and
            // Direct otherwise.
            reqHelper.ServerIP = SelmelorConfig.Instance.VanIP;
            reqHelper.ServerPort = Util.ToInteger(SelmelorConfig.Instance.VanPort);

            // Software and Reader are written onto the shared request object itself, so they
            // remain on PosTg after this call.
            Telegram_AP tg = (Telegram_AP)TelegramChecker.Instance.PosTg;
            tg.Software = AppDefine.Software;
            tg.Reader = AppDefine.Reader;
            ApprovalResult ar = reqHelper.Approval(tg);

            // A missing reply is replaced by an empty Telegram_AP_Res, so the casts and the
            // Status, ResCode and Message1 reads below always have an object.
            if (ar.Response != null)
            {
                _viewModel._resTelegram = (Telegram_AP_Res)ar.Response;
            }
            else
            {
                _viewModel._resTelegram = new Telegram_AP_Res();
            }
            // QB and TC requests get the reply converted to the QB layout with Reserved set to "ZP
            // ". From here on _resTelegram is a Telegram_QB_Res on this path and a Telegram_AP_Res
            // on the other.
            if (TelegramChecker.Instance.IsQBTelegram || TelegramChecker.Instance.IsTcTelegram)
            {
                _viewModel._resTelegram = ((Telegram_AP_Res)_viewModel._resTelegram).ConvertQBTelegramFormat();
                ((Telegram_QB_Res)_viewModel._resTelegram).Reserved = "ZP   ";

                // TC requests reuse the existing _emsr or _emsr2 as they are: no new manager is
                // built and none is disposed afterwards.
                if (TelegramChecker.Instance.IsTcTelegram)
                {
                    // The primary reader wins when its version matches. The second reader is tried
                    // only when ReaderPort2 is set and ReaderVersion2 matches, and with neither
                    // match no reader is told.
                    if (DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion))
                    {
                        _viewModel._emsr.Fowarding_ApprovalResult(((Telegram_QB_Res)_viewModel._resTelegram).Status, ((Telegram_QB_Res)_viewModel._resTelegram).ResCode, ((Telegram_QB_Res)_viewModel._resTelegram).Message1);
                    }
                    else if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2) && DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion2))
                    {
                        _viewModel._emsr2.IsWait = false;
                        _viewModel._emsr2.Fowarding_ApprovalResult(((Telegram_QB_Res)_viewModel._resTelegram).Status, ((Telegram_QB_Res)_viewModel._resTelegram).ResCode, ((Telegram_QB_Res)_viewModel._resTelegram).Message1);
                    }
                }
                else
                {
                    // Otherwise a fresh manager is used per call: any old instance is disposed
                    // before the field is overwritten, the result is forwarded, and the new
                    // instance is disposed right after.
                    if (DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion))
                    {
                        if (_viewModel._emsr != null)
                        {
                            _viewModel._emsr.Dispose();
                        }
                        _viewModel._emsr = new EncMSRManager(SelmelorConfig.Instance.ReaderPort, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                        // Removing the handler before adding it leaves Emsr_OnEncMSREvent attached
                        // exactly once to this manager.
                        _viewModel._emsr.OnEncMSREvent -= _viewModel.Emsr_OnEncMSREvent;
                        _viewModel._emsr.OnEncMSREvent += _viewModel.Emsr_OnEncMSREvent;
                        _viewModel._emsr.Fowarding_ApprovalResult(((Telegram_QB_Res)_viewModel._resTelegram).Status, ((Telegram_QB_Res)_viewModel._resTelegram).ResCode, ((Telegram_QB_Res)_viewModel._resTelegram).Message1);
                        _viewModel._emsr.Dispose();
                    }
                    else if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2) && DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion2))
                    {
                        if (_viewModel._emsr2 != null)
                        {
                            _viewModel._emsr2.Dispose();
                        }
                        // The second reader opens ReaderPort2 but shares ReaderBaudrate with the
                        // primary; int.Parse throws if the baud text is not numeric.
                        _viewModel._emsr2 = new EncMSRManager(SelmelorConfig.Instance.ReaderPort2, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                        _viewModel._emsr2.OnEncMSREvent -= _viewModel.Emsr_OnEncMSREvent;
                        _viewModel._emsr2.OnEncMSREvent += _viewModel.Emsr_OnEncMSREvent;
                        _viewModel._emsr2.IsWait = false;
                        _viewModel._emsr2.Fowarding_ApprovalResult(((Telegram_QB_Res)_viewModel._resTelegram).Status, ((Telegram_QB_Res)_viewModel._resTelegram).ResCode, ((Telegram_QB_Res)_viewModel._resTelegram).Message1);
                        _viewModel._emsr2.Dispose();
                    }
                }
            }
            else
            {
                // Plain AP requests follow the same reader choice and the same open, forward and
                // dispose cycle, but read the fields from Telegram_AP_Res.
                if (DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion))
                {
                    if (_viewModel._emsr != null)
                    {
                        _viewModel._emsr.Dispose();
                    }
                    _viewModel._emsr = new EncMSRManager(SelmelorConfig.Instance.ReaderPort, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                    _viewModel._emsr.OnEncMSREvent -= _viewModel.Emsr_OnEncMSREvent;
                    _viewModel._emsr.OnEncMSREvent += _viewModel.Emsr_OnEncMSREvent;
                    _viewModel._emsr.Fowarding_ApprovalResult(((Telegram_AP_Res)_viewModel._resTelegram).Status, ((Telegram_AP_Res)_viewModel._resTelegram).ResCode, ((Telegram_AP_Res)_viewModel._resTelegram).Message1);
                    _viewModel._emsr.Dispose();
                }
                else if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2) && DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion2))
                {
                    if (_viewModel._emsr2 != null)
                    {
                        _viewModel._emsr2.Dispose();
                    }
                    _viewModel._emsr2 = new EncMSRManager(SelmelorConfig.Instance.ReaderPort2, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                    _viewModel._emsr2.OnEncMSREvent -= _viewModel.Emsr_OnEncMSREvent;
                    _viewModel._emsr2.OnEncMSREvent += _viewModel.Emsr_OnEncMSREvent;
                    _viewModel._emsr2.IsWait = false;
                    _viewModel._emsr2.Fowarding_ApprovalResult(((Telegram_AP_Res)_viewModel._resTelegram).Status, ((Telegram_AP_Res)_viewModel._resTelegram).ResCode, ((Telegram_AP_Res)_viewModel._resTelegram).Message1);
                    _viewModel._emsr2.Dispose();
                }
            }

            // Success only means the exchange completed. The approval itself is decided by Status,
            // read with the cast that matches the conversion done above.
            if (ar.Type == ApprovalResultType.Success)
            {
                string Status = "";
                if (TelegramChecker.Instance.IsQBTelegram || TelegramChecker.Instance.IsTcTelegram)
                {
                    Status = ((Telegram_QB_Res)_viewModel._resTelegram).Status;
                }
                else
                {
                    Status = ((Telegram_AP_Res)_viewModel._resTelegram).Status;
                }

                // Status "O" leads to Transactioning(1390) and any other Status to 1392. A
                // non-success result leads to 1391, with ar.Code written to the log.
                if (Status == "O")
                {
                    UtilApp.selmelorLog(LogTag.APPROVAL_MSG, "정상 승인 완료 [Status : O]");
                    PaymentDlg.GetInstance().Transactioning(1390);
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.APPROVAL_MSG, "승인 거절 [Status : X]");
                    PaymentDlg.GetInstance().Transactioning(1392);
                }
            }
            else
            {
                UtilApp.selmelorLog(LogTag.APPROVAL_MSG, $"승인 실패.. Result Code : {ar.Code}]");
                PaymentDlg.GetInstance().Transactioning(1391);
            }

            return result;
        }
    }
}
