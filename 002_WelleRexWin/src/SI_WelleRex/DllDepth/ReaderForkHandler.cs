/*
 * Starts card reading for a transaction on up to two serial readers, configured as ReaderPort and
 * ReaderPort2. A TC telegram goes to barcode approval instead. Otherwise a CI telegram may first
 * collect a PIN on a signpad and run the random admission step. Then a fresh EncMSRManager is
 * created for each configured port and wired to the view model's handler. Reader 1 is initialized
 * and asked for a cash receipt number, a key-in, a UnionPay share key or a card, and then reader
 * 2. Several reader 1 paths return early, so reader 2 is never asked. Nothing is returned; later
 * reader output goes to the subscribed Emsr_OnEncMSREvent.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace WelleRex
{
    internal class ReaderForkHandler
    {
        readonly TransactionViewModel _viewModel;

        public ReaderForkHandler(TransactionViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// isCashIcCheck switches a reader that reports "INS" from a card request to a card-kind
        /// request. It also limits the card requests sent when "INS" is not reported.
        /// </summary>
        public void Execute(bool isCashIcCheck)
        {
            try
            {
                // A TC telegram returns here, before any reader port is read or any manager is
                // created.
                if (TelegramChecker.Instance.IsTcTelegram)
                {
                    TransCommon.InitBarcodeApproval(_viewModel);
                    return;
                }

                var port1 = SelmelorConfig.Instance.ReaderPort;
                var port2 = SelmelorConfig.Instance.ReaderPort2;

                // Filled only on the key-in path, as Base64 of "number=expiry".
                string keyIn_mode = "";

                // Set when reader 1 reports "INS" at index 7. Reader 2 then stops right after its
                // own initialize and sends no request.
                bool isMbdew = false;

                // Only InvalidOperationException is caught here. Any other failure, such as
                // int.Parse on a bad baud rate, reaches the outermost catch and is only logged,
                // with no status reported.
                try
                {
                    // A UnionPay telegram that is not CI passes through this block with no status
                    // report. Any other kind reports 1325 instead.
                    if (TelegramChecker.Instance.IsCITelegram || TelegramChecker.Instance.IsUnionPay)
                    {
                        if (TelegramChecker.Instance.IsCITelegram)
                        {
                            // A PIN is asked for when the no-PIN setting is off, or when the
                            // amount is over 50000. For example, 30000 with the no-PIN setting on
                            // skips the signpad, but 60000 never does. A telegram flagged IsNoPin
                            // also skips it.
                            if (SelmelorConfig.Instance.SignpadCashicNoPin == AppDefine.NONE_USE || TelegramChecker.Instance.TotalAmount > 50000)
                            {
                                if (!TelegramChecker.Instance.IsNoPin)
                                {
                                    using (var signpadDlg = new SignpadDlg())
                                    {
                                        // With no signpad port the dialog is never shown and
                                        // cashIcPw keeps its earlier value.
                                        if (SelmelorConfig.Instance.SignpadPort == "")
                                        {
                                            signpadDlg.isSignpadUse = false;
                                        }
                                        else
                                        {
                                            // The signpad dialog is hosted in a ShadowForm kept on
                                            // the view model as f1 and shown modally. Execution
                                            // waits here until the dialog closes.
                                            _viewModel.f1 = new ShadowForm("cashIC", signpadDlg.Size, FormStartPosition.Manual);

                                            _viewModel.f1.SetControl(signpadDlg);

                                            signpadDlg.isSignpadUse = true;
                                            _viewModel.f1.ShowDialog();
                                            PaymentDlg.GetInstance().Transactioning(1373);
                                            // With no PIN bytes, the method stops right after
                                            // status 1373. No random admission is run and no
                                            // reader is opened.
                                            if (signpadDlg.bPin == null)
                                            {
                                                return;
                                            } 
                                            // Four bytes from offset 2 of the PIN buffer are
                                            // converted with EUC-KR and become the cash IC
                                            // password.
                                            _viewModel.cashIcPw = Util.ByteArrayToSubByteEucKr(signpadDlg.bPin, 2, 4);
                                            // Lets queued window messages run after the modal
                                            // dialog closes, before the next step.
                                            Application.DoEvents();
                                            Thread.Sleep(10);
                                        }
                                    }
                                }
                            }

                            // Reached whether or not a PIN was taken. A false result from the
                            // random admission step reports 2013 and stops before any reader is
                            // opened.
                            PaymentDlg.GetInstance().Transactioning(1374);
                            var ciRandomAdmissionHandler = new CIRandomAdmissionHandler(_viewModel);
                            if (!ciRandomAdmissionHandler.Execute())
                            {
                                PaymentDlg.GetInstance().Transactioning(2013); // 서명패드 또는 리더기 오류입니다. 전문처리 취소.
                                return;
                            }
                        }
                    }
                    else
                    {
                        PaymentDlg.GetInstance().Transactioning(1325);
                    }

                    // With port 1 set, any earlier manager is disposed and replaced. Removing the
                    // handler before adding it means a manager never has it attached twice. With
                    // port 1 empty, an existing _emsr is kept as it is.
                    if (!string.IsNullOrEmpty(port1))
                    {
                        if (_viewModel._emsr != null) { _viewModel._emsr.Dispose(); }
                        _viewModel._emsr = new EncMSRManager(port1, int.Parse(SelmelorConfig.Instance.ReaderBaudrate));
                        _viewModel._emsr.OnEncMSREvent -= _viewModel.Emsr_OnEncMSREvent;
                        _viewModel._emsr.OnEncMSREvent += _viewModel.Emsr_OnEncMSREvent;
                    }

                    // The second reader follows the same rule with its own port and
                    // ReaderBaudrate2, but it shares the same event handler.
                    if (!string.IsNullOrEmpty(port2))
                    {
                        if (_viewModel._emsr2 != null) { _viewModel._emsr2.Dispose(); }
                        _viewModel._emsr2 = new EncMSRManager(port2, int.Parse(SelmelorConfig.Instance.ReaderBaudrate2));
                        _viewModel._emsr2.OnEncMSREvent -= _viewModel.Emsr_OnEncMSREvent;
                        _viewModel._emsr2.OnEncMSREvent += _viewModel.Emsr_OnEncMSREvent;
                    }
                }
                catch (InvalidOperationException ex)
                {
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "Exception 1: " + ex.Message);
                    PaymentDlg.GetInstance().Transactioning(2001); //리더기 포트가 장치가 인식하지 못합니다. 전문처리를 중단합니다.
                    return;
                }

                try
                {
                    // Both managers null means neither port produced one, either in this call or
                    // in an earlier one.
                    if (_viewModel._emsr == null && _viewModel._emsr2 == null)
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "리더기가 연결되어 있지 않습니다. (EMSR1, EMSR2 모두 null)");
                        PaymentDlg.GetInstance().Transactioning(2001);
                        return;
                    }
                    string[] unUsedDevice;
                    if (_viewModel._emsr != null)
                    {
                        // Initialize takes the two-digit year and fills unUsedDevice. Index 7 of
                        // that array is later compared with "INS".
                        var emsrInit = _viewModel._emsr.Initialize(DateTime.Now.ToString("yy"), out unUsedDevice);

                        if (emsrInit)
                        {
                            // A cash receipt card read hides the payment dialog and waits on
                            // CashReceiptDlg. Every outcome returns, so reader 2 is not touched.
                            if (TelegramChecker.Instance.IsRecetiptCard)//현금영수증카드 리딩 중
                            {
                                PaymentDlg.GetInstance().HideDialog();
                                UtilApp.selmelorLog(LogTag.TRANSACTION, "현금영수증 카드 리딩 대기 중 (포트: " + port1 + ")");
                                using (var cashReceiptDlg = new CashReceiptDlg(CashReceiptDlg.DlgType.CashReceipt))
                                {
                                    _viewModel.isReceiptDlgRun = true;
                                    var result = cashReceiptDlg.ShowDialog();
                                    if (result == DialogResult.OK)
                                    {
                                        // The receipt number is right-padded with spaces to 37
                                        // characters and then Base64 encoded into TrackII before
                                        // the bypass admission runs. For example, a 13-character
                                        // number gets 24 trailing spaces. An OK with an empty
                                        // number does nothing further.
                                        if (!string.IsNullOrEmpty(cashReceiptDlg.ReceiptNum))
                                        {
                                            ((Telegram_NI)TelegramChecker.Instance.PosTg).TrackII = Util.GetBase64Bytes(cashReceiptDlg.ReceiptNum.PadRight(37, ' '));
                                            var admissionByPassHandler = new AdmissionByPassHandler(_viewModel);
                                            admissionByPassHandler.Execute();
                                        }
                                    }
                                    else if (result == DialogResult.Cancel)
                                    {
                                        // A cancel reports 1000 only if the transaction has not
                                        // already completed.
                                        if (!_viewModel.IsCompleteTransact)
                                        {
                                            PaymentDlg.GetInstance().Transactioning(1000);
                                        }
                                    }
                                    return;
                                }
                            }
                            else if (TelegramChecker.Instance.IsKeyIn)
                            {
                                if (_viewModel._emsr == null)
                                {
                                    UtilApp.selmelorLog(LogTag.ERROR1, "키인 거래: 리더기가 연결되어 있지 않습니다.");
                                    PaymentDlg.GetInstance().Transactioning(2001);
                                    return;
                                }
                                UtilApp.selmelorLog(LogTag.TRANSACTION, "키인 거래 대기 중 (포트: " + port1 + ")");
                                using (var keyInDlg = new KeyInDlg())
                                {
                                    keyInDlg.dlgType = KeyInDlg.DlgType.KeyIn;
                                    PaymentDlg.GetInstance().HideDialog();

                                    // A key-in pad reader is sent the timestamp and amount before
                                    // the dialog opens.
                                    if (DeviceCategory.IsKeyInPad(SelmelorConfig.Instance.ReaderVersion))
                                    {
                                        _viewModel._emsr.RequestKeyInPad(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                    }

                                    // IsWait is cleared before the modal dialog and again after
                                    // the key-in request.
                                    _viewModel._emsr.IsWait = false;

                                    if (keyInDlg.ShowDialog() == DialogResult.OK)
                                    {
                                        // For example, KeyInNum "4111" and EffectiveDateNum "2612"
                                        // become Base64 of the UTF-8 text "4111=2612". An empty
                                        // result reports 1006 and stops.
                                        keyIn_mode = Util.Base64EncodingToString(Encoding.UTF8.GetBytes(keyInDlg.KeyInNum + "=" + keyInDlg.EffectiveDateNum));

                                        if(string.IsNullOrEmpty(keyIn_mode))
                                        {
                                            PaymentDlg.GetInstance().Transactioning(1006); // 키인 ex2 비암호화 인코딩 실패
                                            return;
                                        }


                                        // A key-in pad reader is initialized again before
                                        // RequestKeyIn receives the encoded card data.
                                        if (DeviceCategory.IsKeyInPad(SelmelorConfig.Instance.ReaderVersion))
                                        {
                                            _viewModel._emsr.Initialize(DateTime.Now.ToString("yy"), out unUsedDevice);
                                        }

                                        _viewModel._emsr.RequestKeyIn(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount, keyIn_mode);
                                        _viewModel._emsr.IsWait = false;
                                    }
                                    else if (keyInDlg.DialogResult == DialogResult.No)
                                    {
                                        PaymentDlg.GetInstance().Transactioning(1000);
                                        return;
                                    }
                                    // Every key-in outcome returns here, so neither the card
                                    // request below nor reader 2 is reached.
                                    return;
                                }
                            }
                            else if (TelegramChecker.Instance.IsUnionPay)
                            {
                                if (_viewModel._emsr == null)
                                {
                                    UtilApp.selmelorLog(LogTag.ERROR1, "은련 키 공유: 리더기가 연결되어 있지 않습니다.");
                                    PaymentDlg.GetInstance().Transactioning(2001);
                                    return;
                                }
                                var errCd = "";
                                UtilApp.selmelorLog(LogTag.TRANSACTION, "은련카드 키공유 요청... (포트: " + port1 + ")");
                                // A failed share-key exchange returns without reporting a status.
                                // A successful one reports 1325 and falls through to the DCC and
                                // card steps below.
                                if (TransCommon.SetSharekey(_viewModel, _viewModel._emsr, out unUsedDevice, out errCd))
                                {
                                    UtilApp.selmelorLog(LogTag.TRANSACTION, "사인패드 키공유 요청 성공");
                                    PaymentDlg.GetInstance().Transactioning(1325);
                                }
                                else
                                {
                                    UtilApp.selmelorLog(LogTag.TRANSACTION, "사인패드 키공유 요청 실패");
                                    return;
                                }
                            }

                            byte[] arrSharePubKey, arrPMKKey;

                            // The DCC keys are sent to the reader only when DCCurrencyProcess
                            // returns true. A false result skips this step silently.
                            if (TelegramChecker.Instance.IsDCCCurrency)
                            {
                                if (TransCommon.DCCurrencyProcess(_viewModel, out arrSharePubKey, out arrPMKKey))
                                {
                                    _viewModel._emsr.DCCTransaction(arrSharePubKey, arrPMKKey);
                                }
                            }

                            // unUsedDevice comes from the last Initialize call on reader 1,
                            // including the key-pad initialize on the key-in path.
                            if (unUsedDevice[7] == "INS")
                            {
                                isMbdew = true;
                                PaymentDlg.GetInstance().Transactioning(1329);

                                // In a cash IC check, CreditCashIcFirst set to USE marks debit as
                                // selected. The reader is then asked for the card kind instead of
                                // a card, and the method returns before reader 2.
                                if (isCashIcCheck)
                                {
                                    if (SelmelorConfig.Instance.CreditCashIcFirst == AppDefine.USE)
                                    {
                                        _viewModel.isDebitSelect = true;
                                    }
                                    _viewModel._emsr.RequestCardKind();
                                    return;
                                }
                                else if (TelegramChecker.Instance.IsCITelegram)
                                {
                                    // A CI telegram sends the cash IC password and serverRandom
                                    // with the card request.
                                    _viewModel._emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"),
                                        TelegramChecker.Instance.TotalAmount, _viewModel.cashIcPw, _viewModel.serverRandom);
                                }
                                else
                                {
                                    _viewModel._emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                }
                            }
                            else if (TelegramChecker.Instance.isQR)
                            {
                                if (DeviceCategory.IsQrReader(SelmelorConfig.Instance.ReaderVersion))
                                {
                                    PaymentDlg.GetInstance().Transactioning(1325);
                                }
                            }
                            else
                            {
                                // For a CI telegram that is not "INS", reader 1 gets no request
                                // here, but IsWait is still cleared.
                                if (!TelegramChecker.Instance.IsCITelegram)
                                {
                                    // A Titeng reader never takes the cash IC branch and always
                                    // gets RequestMSCard. Other readers in a cash IC check are
                                    // asked for a card only if they are NFC or CreditCashIcFirst
                                    // is USE. Without a cash IC check, they are always asked.
                                    if (isCashIcCheck && !DeviceCategory.IsTitengReader(SelmelorConfig.Instance.ReaderVersion))
                                    {
                                        if (DeviceCategory.IsNFCReader(SelmelorConfig.Instance.ReaderVersion)//낙합리더 + 현금IC 우선 요청  후 리더기2 신용결제 X
                                            || SelmelorConfig.Instance.CreditCashIcFirst == AppDefine.USE)// 카드IC를 연동하는 리더기의 경우에만  신용 요청
                                        {
                                            _viewModel._emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                        }
                                    }
                                    else if (DeviceCategory.IsTitengReader(SelmelorConfig.Instance.ReaderVersion))
                                    {
                                        _viewModel._emsr.RequestMSCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                    }
                                    else
                                    {
                                        _viewModel._emsr.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                    }
                                }

                                _viewModel._emsr.IsWait = false;
                            }
                        }
                        else
                        {
                            // A failed initialize on reader 1 reports 2002 and returns, so reader
                            // 2 is not initialized.
                            if (_viewModel._emsr != null)
                            {
                                PaymentDlg.GetInstance().Transactioning(2002);
                                UtilApp.selmelorLog(LogTag.TRANSACTION, "리더기 초기화 실패 (EMSR1 / 포트: " + port1 + ")");
                                return;
                            }
                        }

                    }

                    // Reader 2 is handled after reader 1 whenever no earlier path returned. Its
                    // Initialize overwrites unUsedDevice with its own result.
                    if (_viewModel._emsr2 != null)
                    {
                        if (_viewModel._emsr2.Initialize(DateTime.Now.ToString("yy"), out unUsedDevice))
                        {
                            // isMbdew is reset here, and then the method returns without a DCC
                            // step or a card request to reader 2.
                            if (isMbdew)
                            {
                                isMbdew = false;

                                UtilApp.selmelorLog(LogTag.TRANSACTION, "리더기1 ins로 인한 리더기2 C2요청 X");
                                return;
                            }

                            byte[] arrSharePubKey, arrPMKKey;

                            if (TelegramChecker.Instance.IsDCCCurrency)
                            {
                                if (TransCommon.DCCurrencyProcess(_viewModel, out arrSharePubKey, out arrPMKKey))
                                {
                                    _viewModel._emsr2.DCCTransaction(arrSharePubKey, arrPMKKey);
                                }
                            }

                            // When reader 2 reports "INS", reader 1, if present, is initialized
                            // again with InitializeWithCardNotCheck. Reader 2 then follows the
                            // same card-kind or card request rules as reader 1.
                            if (unUsedDevice[7] == "INS")
                            {
                                _viewModel._emsr?.InitializeWithCardNotCheck(DateTime.Now.ToString("yy"), out unUsedDevice);

                                PaymentDlg.GetInstance().Transactioning(1329);

                                if (isCashIcCheck)//리더기 1이 수신X, 리더기 2도 수신 실패했을때
                                {
                                    if (SelmelorConfig.Instance.CreditCashIcFirst == AppDefine.USE)
                                    {
                                        _viewModel.isDebitSelect = true;
                                    }
                                    _viewModel._emsr2.RequestCardKind();
                                    return;
                                }

                                if (TelegramChecker.Instance.IsCITelegram)
                                {
                                    _viewModel._emsr2.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"),
                                        TelegramChecker.Instance.TotalAmount, _viewModel.cashIcPw, _viewModel.serverRandom);
                                }
                                else
                                {
                                    _viewModel._emsr2.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                }
                            }
                            else if (TelegramChecker.Instance.isQR)
                            {
                                // Unlike reader 1, a QR-capable reader 2 is sent a request, with
                                // the flag true, and is checked with ReaderVersion2.
                                if (DeviceCategory.IsQrReader(SelmelorConfig.Instance.ReaderVersion2))
                                {
                                    PaymentDlg.GetInstance().Transactioning(1325);
                                    _viewModel._emsr2.RequestCard(true, DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                }
                            }
                            else
                            {
                                // A CI telegram returns without sending a request or clearing
                                // IsWait on reader 2.
                                if (TelegramChecker.Instance.IsCITelegram)
                                {
                                    return;
                                }
                                
                                // The Titeng test on this line reads ReaderVersion, while the NFC
                                // test and the branch below read ReaderVersion2. In a cash IC
                                // check, reader 2 is asked for a card only if it is NFC or
                                // CreditCashIcFirst is USE.
                                if (isCashIcCheck && !DeviceCategory.IsTitengReader(SelmelorConfig.Instance.ReaderVersion))
                                {
                                    if (DeviceCategory.IsNFCReader(SelmelorConfig.Instance.ReaderVersion2))
                                    {
                                        _viewModel._emsr2.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                    }
                                    else if (SelmelorConfig.Instance.CreditCashIcFirst == AppDefine.USE)// 카드IC를 연동하는 리더기의 경우에만  신용 요청
                                    {
                                        _viewModel._emsr2.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                    }
                                }
                                else if (DeviceCategory.IsTitengReader(SelmelorConfig.Instance.ReaderVersion2))
                                {
                                    _viewModel._emsr2.RequestMSCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                }
                                else
                                {
                                    _viewModel._emsr2.RequestCard(DateTime.Now.ToString("yyMMddHHmmss"), TelegramChecker.Instance.TotalAmount);
                                }

                                _viewModel._emsr2.IsWait = false;
                            }
                        }
                        else
                        {
                            // A failed initialize on reader 2 reports 2002. Any request already
                            // sent to reader 1 stays in place.
                            PaymentDlg.GetInstance().Transactioning(2002);
                            UtilApp.selmelorLog(LogTag.TRANSACTION, "리더기 초기화 실패 (EMSR2 / 포트: " + port2 + ")");
                            return;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Logs the exception with port 1 only, even when reader 2 failed, and reports
                    // no status.
                    UtilApp.selmelorLog(LogTag.TRANSACTION, "Exception 2: " + port1 + ": " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                // Also catches failures from the TC path and non-InvalidOperationException
                // failures from the setup block. These are logged only.
                UtilApp.selmelorLog(LogTag.TRANSACTION, "Exception 3: " + ex.Message);
            }
        }
    }
}
