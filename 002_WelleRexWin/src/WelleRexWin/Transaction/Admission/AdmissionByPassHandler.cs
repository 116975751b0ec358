/*
 * Sends a bypass-mode approval telegram to the VAN server and passes the outcome to the payment
 * dialog and to any NaverConnect card reader. Execute edits the shared request telegram held by
 * TelegramChecker, fills its entry, encryption and, for some simple-pay types, signature fields,
 * then calls ApprovalHelper.Approval. For those simple-pay types BypassSign runs first: it reads
 * the amount from the raw request, asks CheckNoCVM whether a signature is needed, and leaves any
 * signature in TelegramChecker.Instance.StrSignData for Execute to copy. After approval the
 * response is stored in the view model, card data in its Filler is masked, QB or Tc responses are
 * converted, the result is forwarded to a reader, and a status code is shown on PaymentDlg.
 */
namespace WelleRex
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Threading;

    /// <summary>
    /// Keeps only the view model, whose fields (_resTelegram, _emsr, _emsr2, f1, _waitArgs) it
    /// reads and replaces, so it works on the same objects the rest of the transaction flow uses.
    /// </summary>
    class AdmissionByPassHandler
    {
        TransactionViewModel _viewModel;

        public AdmissionByPassHandler(TransactionViewModel viewModel)
        {
            this._viewModel = viewModel;
        }

        public bool Execute()
        {
            bool failure = false;

            var datetime = UtilApp.GetSystemDateTime();
            // The VAN type is fixed to NORVERIX here, while the CI handler picks it from the agent
            // flag.
            VANType vanType = VANType.NORVERIX;

            ApprovalHelper approvalHelper = new ApprovalHelper(vanType);
            approvalHelper.ServerIP = SelmelorConfig.Instance.VanIP;
            approvalHelper.ServerPort = Util.ToInteger(SelmelorConfig.Instance.VanPort);

            // PosTg is the shared telegram on TelegramChecker and is changed in place, so every
            // field set below is also seen by other code holding it; the as cast yields null when
            // PosTg is not a Telegram_NI.
            var posTg = TelegramChecker.Instance.PosTg as Telegram_NI;

            if (TelegramChecker.Instance.IsVanTR)
            {
                // When IsVanTR is set, the transaction type is forced to "MS" whatever the request
                // carried.
                posTg.TransType = "MS";
            }

            if (string.IsNullOrEmpty(posTg.PosEntryMode))
            {
                // Only a blank entry mode is filled: "K" when the view model has no reader wait
                // arguments, "S" when it has them.
                posTg.PosEntryMode = _viewModel._waitArgs == null ? "K" : "S";
            }

            // An Encrypt value of "K" is rewritten to "9"; any other value is sent unchanged.
            if (posTg.Encrypt == "K")
                posTg.Encrypt = "9";

            // The signature step runs only for these simple-pay kinds, and for QB or Tc telegrams
            // only when the view model marks a KAKAO pay.
            if (TelegramChecker.Instance.IsSpeedTransactionPay ||
                TelegramChecker.Instance.IsTOSSCard || TelegramChecker.Instance.IsKAKAOCard ||
                TelegramChecker.Instance.IsNAVERPay ||
                ((TelegramChecker.Instance.IsQBTelegram || TelegramChecker.Instance.IsTcTelegram) && _viewModel.isKAKAOPay))
            {
                try
                {
                    // If BypassSign returns false, Execute stops here and no approval request is
                    // sent.
                    if (BypassSign())
                    {
                        // Only a non-empty stored signature is copied, so otherwise the telegram
                        // keeps whatever sign fields it already had.
                        if (!string.IsNullOrEmpty(TelegramChecker.Instance.StrSignData))
                        {
                            posTg.SignData = TelegramChecker.Instance.StrSignData;
                            posTg.SignType = posTg.SignData == "" ? "N" : "S";
                            posTg.SignWorkingKey = posTg.SignData == "" ? 0 : 83;
                            posTg.SignVersion = "";
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    // Any exception from the signature step is logged, shown as code 1391, and
                    // ends the transaction before approval.
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "BypassSign Exception: " + e.Message);
                    PaymentDlg.GetInstance().Transactioning(1391);
                    return false;
                }
            }
            // Software and reader identifiers from AppDefine are stamped just before the telegram
            // goes to the server.
            posTg.Software = AppDefine.Software;
            posTg.Reader = AppDefine.Reader;
            ApprovalResult approvalResult = approvalHelper.Approval(posTg);

            //승인결과가 null 일경우 생성
            if (approvalResult.Response as Telegram_NI_Res != null)
            {
                _viewModel._resTelegram = approvalResult.Response as Telegram_NI_Res;
            }
            else
            {
                // An empty response object means the masking and status code below never
                // dereference a null _resTelegram.
                _viewModel._resTelegram = new Telegram_NI_Res();
            }

            // Masking, conversion and the status check run only for a Success result; every other
            // result type goes to the failure branch below.
            if (approvalResult.Type == ApprovalResultType.Success)
            {
                #region 원스톱 PASS카드 시 필터 마스킹 변경
                // For "HK" the decoded TrackII text is masked by length bands; for example a
                // 10-character value falls in the 8–13 band and gets start 3, count 4.
                if (posTg.TransType == "HK")
                {
                    // TrackII is Base64 text in KsEnc encoding; the decoded bytes are then read as
                    // EUC-KR text.
                    byte[] dataArr = Util.Base64Decoding(posTg.TrackII, Telegram.KsEnc);
                    if (dataArr != null && dataArr.Length != 0)
                    {
                        int trackLen = Util.ByteArrayToSubByteEucKr(dataArr, 0, dataArr.Length).Trim().Length;
                        if (trackLen < 4)
                        {
                            // Under 4 characters the value is copied into Filler with nothing
                            // masked.
                            _viewModel._resTelegram.Filler = Util.ByteArrayToSubByteEucKr(dataArr, 0, dataArr.Length).Trim();
                        }
                        else if (trackLen >= 4 && trackLen < 8)
                        {
                            // From 4 to 7 characters the mask starts at index 3 and runs to the
                            // end, e.g. 6 characters give start 3, count 3.
                            _viewModel._resTelegram.Filler = Util.ReplaceAt(Util.ByteArrayToSubByteEucKr(dataArr, 0, dataArr.Length).Trim(), 3, Util.ByteArrayToSubByteEucKr(dataArr, 0, dataArr.Length).Trim().Length - 3, '*');
                        }
                        else if (trackLen >= 8 && trackLen < 14)
                        {
                            // From 8 to 13 characters a fixed span of 4 starting at index 3 is
                            // masked.
                            _viewModel._resTelegram.Filler = Util.ReplaceAt(Util.ByteArrayToSubByteEucKr(dataArr, 0, dataArr.Length).Trim(), 3, 4, '*');
                        }
                        else if (trackLen >= 14 && trackLen < 17)
                        {
                            // From 14 to 16 characters the mask starts at index 8 and runs to the
                            // end, e.g. 15 characters give start 8, count 7.
                            _viewModel._resTelegram.Filler = Util.ReplaceAt(Util.ByteArrayToSubByteEucKr(dataArr, 0, dataArr.Length).Trim(), 8, Util.ByteArrayToSubByteEucKr(dataArr, 0, dataArr.Length).Trim().Length - 8, '*');
                        }
                        else if (trackLen >= 17)
                        {
                            // At 17 or more characters a fixed span of 8 starting at index 8 is
                            // masked.
                            _viewModel._resTelegram.Filler = Util.ReplaceAt(Util.ByteArrayToSubByteEucKr(dataArr, 0, dataArr.Length).Trim(), 8, 8, '*');
                        }
                        // The decoded card bytes are zeroed once the masked copy is in Filler.
                        Array.Clear(dataArr, 0, dataArr.Length);
                        trackLen = 0;
                    }
                }
                else
                {
                    // Other transaction types are masked only when the server left Filler blank
                    // and TrackII holds non-blank text.
                    if (string.IsNullOrEmpty(_viewModel._resTelegram.Filler.Trim()) && !string.IsNullOrEmpty(Util.ByteArrayToSubByteEucKr(posTg.TrackII, 0, posTg.TrackII.Length).Trim()))
                    {
                        byte[] dataArr = Util.Base64Decoding(posTg.TrackII, Telegram.KsEnc);
                        // Only values longer than 6 characters are masked, from index 6 to the
                        // end; 10 characters give start 6, count 4, and 6 or fewer leave Filler
                        // blank.
                        if (Util.ByteArrayToSubByteEucKr(dataArr, 0, dataArr.Length).Trim().Length > 6)
                        {
                            _viewModel._resTelegram.Filler = Util.ReplaceAt(Util.ByteArrayToSubByteEucKr(dataArr, 0, dataArr.Length).Trim(), 6, Util.ByteArrayToSubByteEucKr(dataArr, 0, dataArr.Length).Trim().Length - 6, '*');
                        }
                    }
                }
                #endregion

                // QB or Tc telegrams carried as byte arrays get format conversion, reader
                // forwarding and a Reserved code.
                if ((TelegramChecker.Instance.IsQBTelegram || TelegramChecker.Instance.IsTcTelegram) && TelegramChecker.Instance.DataType == TelegramDataType.ByteArray)
                {
                    // For Lpay, this path runs only when the status is "X"; any other Lpay status
                    // leaves the response unconverted and unforwarded.
                    if (!TelegramChecker.Instance.IsLpay || (TelegramChecker.Instance.IsLpay && _viewModel._resTelegram.Status == "X"))
                    {
                        // _resTelegram is replaced by the converted result, which is why the
                        // status read further down compares references.
                        _viewModel._resTelegram = _viewModel._resTelegram.ConvertQBTelegramFormat();

                        // Tc uses the reader objects already on the view model without reopening
                        // them, so _emsr or _emsr2 must be set by earlier code.
                        if (TelegramChecker.Instance.IsTcTelegram)
                        {
                            if (DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion))
                            {
                                _viewModel._emsr.Fowarding_ApprovalResult(_viewModel._resTelegram.Status, _viewModel._resTelegram.ResCode, _viewModel._resTelegram.Message1);
                            }
                            else if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2) && DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion2))
                            {
                                // IsWait is cleared because BypassSign sets it while the signature
                                // dialog is open.
                                _viewModel._emsr2.IsWait = false;
                                _viewModel._emsr2.Fowarding_ApprovalResult(_viewModel._resTelegram.Status, _viewModel._resTelegram.ResCode, _viewModel._resTelegram.Message1);
                            }
                        }

                        else
                        {
                            // QB reopens the reader for each forward: dispose any old instance,
                            // open a new one on ReaderPort, attach the handler, send the result,
                            // then dispose again.
                            if (DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion))
                            {
                                if (_viewModel._emsr != null)
                                {
                                    _viewModel._emsr.Dispose();
                                }
                                // int.Parse throws if ReaderBaudrate is not a whole number; both
                                // reader ports use this same baud rate.
                                _viewModel._emsr = new EncMSRManager(SelmelorConfig.Instance.ReaderPort, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                                // Removing before adding keeps Emsr_OnEncMSREvent attached at most
                                // once.
                                _viewModel._emsr.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                                _viewModel._emsr.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);

                                _viewModel._emsr.Fowarding_ApprovalResult(_viewModel._resTelegram.Status, _viewModel._resTelegram.ResCode, _viewModel._resTelegram.Message1);

                                // The field is left holding the disposed instance after
                                // forwarding.
                                _viewModel._emsr.Dispose();
                            }
                            else if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2) && DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion2))
                            {
                                // The second reader is used only when ReaderPort2 is set and the
                                // primary reader is not NaverConnect.
                                if (_viewModel._emsr2 != null)
                                {
                                    _viewModel._emsr2.Dispose();
                                }
                                _viewModel._emsr2 = new EncMSRManager(SelmelorConfig.Instance.ReaderPort2, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                                _viewModel._emsr2.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                                _viewModel._emsr2.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);

                                _viewModel._emsr2.IsWait = false;
                                _viewModel._emsr2.Fowarding_ApprovalResult(_viewModel._resTelegram.Status, _viewModel._resTelegram.ResCode, _viewModel._resTelegram.Message1);

                                _viewModel._emsr2.Dispose();
                            }
                        }

                        // Each Reserved code is five characters, so "APP" carries two trailing
                        // spaces.
                        switch (_viewModel.simplepayTransType)
                        {
                            case SimplepayTransType.KAKAO:
                                // "CARD" is checked before "MONEY"; if neither appears in
                                // NorverixReserved, Reserved stays as the server sent it.
                                if (_viewModel._resTelegram.NorverixReserved.Contains("CARD"))
                                {
                                    _viewModel._resTelegram.Reserved = "KKOMC";
                                }
                                else if (_viewModel._resTelegram.NorverixReserved.Contains("MONEY"))
                                {
                                    _viewModel._resTelegram.Reserved = "KKOMM";
                                }
                                break;
                            case SimplepayTransType.LPAY:
                                // Card is checked before debit; with neither flag set, Reserved is
                                // left unchanged.
                                if (TelegramChecker.Instance.IsLpayCard)
                                {
                                    _viewModel._resTelegram.Reserved = "LPAYC";
                                }
                                else if (TelegramChecker.Instance.IsLpayDebit)
                                {
                                    _viewModel._resTelegram.Reserved = "LPAYD";
                                }
                                break;
                            case SimplepayTransType.AppCard:
                                _viewModel._resTelegram.Reserved = "APP  ";
                                break;
                        }

                    }
                }
                else if (!TelegramChecker.Instance.IsQBTelegram && !TelegramChecker.Instance.IsTcTelegram && TelegramChecker.Instance.DataType == TelegramDataType.ByteArray)
                {
                    // Other byte-array telegrams follow the same Lpay rule and reader forwarding,
                    // but without format conversion or a Reserved code.
                    if (!TelegramChecker.Instance.IsLpay || (TelegramChecker.Instance.IsLpay && _viewModel._resTelegram.Status == "X"))
                    {
                        if (DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion))
                        {
                            if (_viewModel._emsr != null)
                            {
                                _viewModel._emsr.Dispose();
                            }
                            _viewModel._emsr = new EncMSRManager(SelmelorConfig.Instance.ReaderPort, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                            _viewModel._emsr.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                            _viewModel._emsr.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);

                            _viewModel._emsr.Fowarding_ApprovalResult(_viewModel._resTelegram.Status, _viewModel._resTelegram.ResCode, _viewModel._resTelegram.Message1);

                            _viewModel._emsr.Dispose();
                        }
                        else if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2) && DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion2))
                        {
                            if (_viewModel._emsr2 != null)
                            {
                                _viewModel._emsr2.Dispose();
                            }
                            _viewModel._emsr2 = new EncMSRManager(SelmelorConfig.Instance.ReaderPort2, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                            _viewModel._emsr2.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                            _viewModel._emsr2.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);

                            _viewModel._emsr2.IsWait = false;
                            _viewModel._emsr2.Fowarding_ApprovalResult(_viewModel._resTelegram.Status, _viewModel._resTelegram.ResCode, _viewModel._resTelegram.Message1);
                            _viewModel._emsr2.Dispose();
                        }
                    }
                }

                string approveStatus = "";
                // If _resTelegram is still the server's response object, its Status is read
                // directly; if conversion replaced it, Status is read through Telegram_QB_Res.
                if ((object)_viewModel._resTelegram == (approvalResult.Response as Telegram_NI_Res))
                {
                    approveStatus = _viewModel._resTelegram.Status;
                }
                else
                {
                    approveStatus = (_viewModel._resTelegram as Telegram_QB_Res).Status;
                }

                // Only "O" counts as approved; any other status is reported as a decline.
                if (approveStatus == "O")
                {
                    // An approved Lpay QB or Tc response with TransFormData clears IsLpay and
                    // returns without the approval code or log.
                    if (TelegramChecker.Instance.IsLpay && _viewModel._resTelegram.TransFormData != null)
                    {
                        //QW와 TC는 별도 로직을 탐.
                        if (TelegramChecker.Instance.IsQBTelegram || TelegramChecker.Instance.IsTcTelegram)
                        {
                            TelegramChecker.Instance.IsLpay = false;
                            return failure;
                        }
                    }
                    UtilApp.selmelorLog(LogTag.APPROVAL_MSG, "정상 승인 완료 [Status : O]");
                    // Code 1390 goes with the approved status, 1392 with the declined one below.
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
                // On failure, QB or Tc byte-array responses are converted whatever the Lpay state.
                if ((TelegramChecker.Instance.IsQBTelegram || TelegramChecker.Instance.IsTcTelegram) && TelegramChecker.Instance.DataType == TelegramDataType.ByteArray)
                {
                    _viewModel._resTelegram = _viewModel._resTelegram.ConvertQBTelegramFormat();
                }

                // Failure forwarding follows the success pattern: Tc reuses the existing readers
                // and QB reopens them.
                if (TelegramChecker.Instance.IsTcTelegram)
                {
                    if (DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion))
                    {
                        _viewModel._emsr.Fowarding_ApprovalResult(_viewModel._resTelegram.Status, _viewModel._resTelegram.ResCode, _viewModel._resTelegram.Message1);
                    }
                    else if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2) && DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion2))
                    {
                        _viewModel._emsr2.IsWait = false;
                        _viewModel._emsr2.Fowarding_ApprovalResult(_viewModel._resTelegram.Status, _viewModel._resTelegram.ResCode, _viewModel._resTelegram.Message1);
                    }
                }

                else if (TelegramChecker.Instance.IsQBTelegram)
                {
                    if (DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion))
                    {
                        if (_viewModel._emsr != null)
                        {
                            _viewModel._emsr.Dispose();
                        }
                        _viewModel._emsr = new EncMSRManager(SelmelorConfig.Instance.ReaderPort, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                        _viewModel._emsr.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                        _viewModel._emsr.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);

                        _viewModel._emsr.Fowarding_ApprovalResult(_viewModel._resTelegram.Status, _viewModel._resTelegram.ResCode, _viewModel._resTelegram.Message1);

                        _viewModel._emsr.Dispose();
                    }
                    else if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2) && DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion2))
                    {
                        if (_viewModel._emsr2 != null)
                        {
                            _viewModel._emsr2.Dispose();
                        }
                        _viewModel._emsr2 = new EncMSRManager(SelmelorConfig.Instance.ReaderPort2, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                        _viewModel._emsr2.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                        _viewModel._emsr2.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);

                        _viewModel._emsr2.IsWait = false;
                        _viewModel._emsr2.Fowarding_ApprovalResult(_viewModel._resTelegram.Status, _viewModel._resTelegram.ResCode, _viewModel._resTelegram.Message1);

                        _viewModel._emsr2.Dispose();
                    }
                }
                else
                {
                    // Every other telegram is forwarded here regardless of its DataType, unlike
                    // the success branch.
                    if (DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion))
                    {
                        if (_viewModel._emsr != null)
                        {
                            _viewModel._emsr.Dispose();
                        }
                        _viewModel._emsr = new EncMSRManager(SelmelorConfig.Instance.ReaderPort, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                        _viewModel._emsr.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                        _viewModel._emsr.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);

                        _viewModel._emsr.Fowarding_ApprovalResult(_viewModel._resTelegram.Status, _viewModel._resTelegram.ResCode, _viewModel._resTelegram.Message1);

                        _viewModel._emsr.Dispose();
                    }
                    else if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2) && DeviceCategory.IsNaverConnect(SelmelorConfig.Instance.ReaderVersion2))
                    {
                        if (_viewModel._emsr2 != null)
                        {
                            _viewModel._emsr2.Dispose();
                        }
                        _viewModel._emsr2 = new EncMSRManager(SelmelorConfig.Instance.ReaderPort2, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                        _viewModel._emsr2.OnEncMSREvent -= new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);
                        _viewModel._emsr2.OnEncMSREvent += new EncMSREventHandler(_viewModel.Emsr_OnEncMSREvent);

                        _viewModel._emsr2.IsWait = false;
                        _viewModel._emsr2.Fowarding_ApprovalResult(_viewModel._resTelegram.Status, _viewModel._resTelegram.ResCode, _viewModel._resTelegram.Message1);
                        _viewModel._emsr2.Dispose();
                    }
                }

                // The approval result code is logged and the failure is shown as 1391.
                UtilApp.selmelorLog(LogTag.APPROVAL_MSG, string.Format("승인 실패.. Result Code : {0}]", approvalResult.Code));
                PaymentDlg.GetInstance().Transactioning(1391);
            }

            return failure;
        }

        /// <summary>
        /// Gets a signature, or confirms none is needed; returns false when the amount can't be
        /// read or the signer cancels or declines, and true otherwise, even when no signature was
        /// captured.
        /// </summary>
        private bool BypassSign()
        {
            // signMessage stays empty and is only passed to the signature dialog.
            string signData = "";
            string signMessage = "";

            double sign_approveamt;
            try
            {
                if (TelegramChecker.Instance.IsCITelegram)
                {
                    // CI requests carry the amount as 9 characters from offset 224 (221 + 3);
                    // others as 12 characters from offset 194, so "000000010000" parses to 10000.
                    sign_approveamt = double.Parse(Util.BytesToSubString(TelegramChecker.Instance.ReqeustTelegram, 221 + 3, 9));
                }
                else
                {
                    sign_approveamt = double.Parse(Util.BytesToSubString(TelegramChecker.Instance.ReqeustTelegram, 194, 12));
                }
            }
            catch (Exception e)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "BypassSign Exception: " + e.Message);
                // A missing or non-numeric amount is shown as code 1001 and ends the signature
                // step.
                PaymentDlg.GetInstance().Transactioning(1001);
                return false;
            }

            double sign_over6;
            // When CheckNoCVM returns true no signature input is shown; the signature comes only
            // from a stored image or from the POS.
            bool cvm_Complete = WelleRex.Model.Com.ApprovalHelper.AdmissionCommon.CheckNoCVM(sign_approveamt, out sign_over6);

            UtilApp.selmelorLog(LogTag.AGENT_MSG, string.Format("UseSignPad : {0}", AppDefine.CreditVANInfo.UseSignPad.ToString()));

            if (cvm_Complete)
            {
                if (TelegramChecker.Instance.IsSignPrevUse)
                {
                    // The 2049-byte buffer is filled by the BMP conversion, which returns how many
                    // bytes it wrote.
                    byte[] sdata = new byte[2049];
                    int datalen = SignpadCommon.NorveRixBMPtoSignData(AppDefine.PathSignBmp, sdata);
                    //null 제거
                    sdata = sdata.Where(b => b != 0).ToArray();
                    // Only a positive length is decoded; otherwise the failure is logged and
                    // signData stays empty.
                    if (datalen > 0)
                    {
                        signData = Encoding.Default.GetString(sdata);
                    }
                    else
                    {
                        UtilApp.selmelorLog(LogTag.DIALOG_MSG, "서명 암호화 실패");
                    }
                }

                // A POS-made signature is checked last, so it replaces any signature taken from
                // the BMP.
                if (TelegramChecker.Instance.IsSignMadePOS)
                {
                    signData = TelegramChecker.Instance.StrSignData;
                }
            }
            else
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "서명 입력 시작");

                // IsUnionPay is cleared before manual signature input starts.
                TelegramChecker.Instance.IsUnionPay = false;

                // The second reader is put on hold while the dialog is open; Execute clears IsWait
                // before forwarding the result.
                if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2) && _viewModel._emsr2 != null)
                {
                    _viewModel._emsr2.IsWait = true;
                }

                // The using block disposes the dialog once a result has been taken from it.
                using (SignpadDlg dlg = new SignpadDlg(sign_approveamt, signMessage, false, false))
                {
                    //그림자폼 셋팅
                    _viewModel.f1 = new ShadowForm("signpad", dlg.Size, FormStartPosition.Manual);

                    // The dialog is hosted in a ShadowForm kept on the view model as f1, and that
                    // form is what is shown modally.
                    _viewModel.f1.SetControl(dlg);

                    // The pad device is used only when SignpadPort is set and InitiallizeSignpad
                    // succeeds; otherwise isSignpadUse is false.
                    if (SelmelorConfig.Instance.SignpadPort == "")
                    {
                        dlg.isSignpadUse = false;
                    }
                    else if (!dlg.InitiallizeSignpad())
                    {
                        dlg.isSignpadUse = false;
                    }
                    else
                    {
                        dlg.isSignpadUse = true;
                    }

                    // The payment dialog is hidden while the modal form is up and brought to the
                    // front after it closes.
                    PaymentDlg.GetInstance().HideDialog();

                    if (TelegramChecker.Instance.IsSignForceScreenKiosk &&
                        SelmelorConfig.Instance.SignpadControl == AppDefine.USE)
                    {
                        // Code 1365 is shown only for kiosk forced-screen signing when
                        // SignpadControl is set to USE.
                        PaymentDlg.GetInstance().Transactioning(1365);
                    }

                    DialogResult dlgResult = _viewModel.f1.ShowDialog();
                    PaymentDlg.GetInstance().BringToFront();

                    // Yes takes the dialog's signature; Cancel shows code 1000 and fails; No fails
                    // with no code; any other result only logs and continues with no signature.
                    if (dlgResult == DialogResult.Yes)
                    {
                        signData = dlg.SignData;
                    }
                    else if (dlgResult == DialogResult.Cancel)
                    {
                        UtilApp.selmelorLog(LogTag.TRANSACTION, "사용자 서명종료");
                        PaymentDlg.GetInstance().Transactioning(1000);
                        return false;
                    }
                    else if (dlgResult == DialogResult.No)
                    {

                        return false;
                    }
                    else
                    {
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, string.Format("UseSignPad : {0}", AppDefine.CreditVANInfo.UseSignPad.ToString()));
                    }

                    // Pending window messages are processed and the thread pauses 10 ms before the
                    // dialog is disposed.
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            // Only a non-empty signature overwrites StrSignData, so a failed BMP conversion leaves
            // any earlier value in place for Execute.
            if (!string.IsNullOrEmpty(signData))
            {
                TelegramChecker.Instance.StrSignData = signData;
            }
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "서명패드 Progress 완료");

            return true;
        }
    }
}
