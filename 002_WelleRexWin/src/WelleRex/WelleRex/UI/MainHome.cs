/*
 * Turns finished transaction replies into outgoing data for the POS, and handles the main form's
 * service and device controls. OnTransactionEnd reads the comm type, data type, branch and
 * distribution from TelegramTempChecker.Instance to decide the reply's form. A socket reply
 * becomes a byte array and an HTTP reply becomes a JSON string. It can clear the transaction and
 * raise the trade counter, then sends through _ksService or _ksWebserver and resets the web
 * logger. KsService connect and disconnect events build or release the ADSL CAT manager and drive
 * the connected state shown in the UI. The button handlers detect, register or reset readers, the
 * CAT terminal and the sign pad in SelmelorConfig.Instance, persist them with
 * Ini.SelmelorConfigSave and refresh the view with SetDeviceState.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text;
using System.Threading.Tasks;
using static WelleRex.APTelegramDefine;
using static WelleRex.WebLogDefine;

namespace WelleRex
{
    public partial class MainHome : Form
    {
        #region Form Create Method
        /// <summary>
        /// 트랜잭션 종료시 호출됨
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="resTelegram">전문 데이터</param>
        private async void OnTransactionEnd(object sender, Telegram resTelegram, bool shoudClear)
        {
            // Only one of these is filled: sendData on the socket path, webAppSendJson on the HTTP
            // path. The send step below picks between them by preCommType.
            byte[] sendData = null;
            string webAppSendJson = null;
            // 웹에게 리턴하는 전문이기 때문에 직전의 커맨드 타입을 사용함.
            TelegramCommType preCommType = TelegramTempChecker.Instance.CommType;

            // A null reply returns at once. Nothing is logged as hex, shoudClear is ignored,
            // nothing goes back to the POS and the web logger is not reset.
            if (resTelegram == null)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "POS Sended Data : null");
                return;
            }

            UtilApp.selmelorLog(LogTag.TRANSACTION, "resTelegram : " + resTelegram.ToString());

            // The raw telegram is logged as hex before any conversion, so the log keeps it even
            // when an HTTP cast below fails.
            UtilApp.selmelorLog(LogTag.TRANSACTION, "POS Sended Data\n " + Util.ByteArrayToHexStringLog(resTelegram.GetData()));

            #region 최종 전문 형변환
            // Socket replies become bytes. ByteArray sends the telegram's own buffer, and JsonP
            // sends the JSON text encoded as UTF-8. HTTP replies become a JSON string for the web
            // server.
            if (TelegramTempChecker.Instance.CommType == TelegramCommType.Socket)
            {
                if (TelegramTempChecker.Instance.DataType == TelegramDataType.ByteArray)
                {
                    // Clone gives sendData its own array, separate from the one GetData returned.
                    sendData = (byte[])resTelegram.GetData().Clone();
                }
                else if (TelegramTempChecker.Instance.DataType == TelegramDataType.JsonP)
                {
                    // For JsonP the reply must be a Telegram_Json_Res; GetJson is handed the same
                    // object it is called on.
                    Telegram_Json_Res jsonTelegram = (Telegram_Json_Res)resTelegram;
                    string jsonStr = jsonTelegram.GetJson(jsonTelegram);
                    byte[] rData = Encoding.UTF8.GetBytes(jsonStr);
                    sendData = (byte[])rData.Clone();
                }
            }
            else if (TelegramTempChecker.Instance.CommType == TelegramCommType.Http)
            {
                // Each branch casts resTelegram to the subclass its condition expects. A mismatch
                // throws InvalidCastException, and the catch below drops the reply.
                try
                {
                    // Order matters because branch and distribution checks are mixed and the first
                    // match wins. For example, a QB branch is handled as QB even if the
                    // distribution is CAT.
                    if (TelegramTempChecker.Instance.Branch == TelegramBranch.QB)
                    {
                        Telegram_Json_QB_Res qbJsonTelegram = (Telegram_Json_QB_Res)resTelegram;
                        webAppSendJson = qbJsonTelegram.GetJson((Telegram_Json_QB_Res)resTelegram);
                    }
                    else if (TelegramTempChecker.Instance.GetDistribution == TelegramDistribution.CAT)
                    {
                        Telegram_Json_CT_Res catJsonTelegram = (Telegram_Json_CT_Res)resTelegram;
                        webAppSendJson = catJsonTelegram.GetJson((Telegram_Json_CT_Res)resTelegram);
                    }
                    else if (TelegramTempChecker.Instance.Branch == TelegramBranch.CI)
                    {
                        Telegram_Json_CI_Res ciJsonTelegram = (Telegram_Json_CI_Res)resTelegram;
                        webAppSendJson = ciJsonTelegram.GetJson((Telegram_Json_CI_Res)resTelegram);
                    }
                    else if (TelegramTempChecker.Instance.Branch == TelegramBranch.CP)
                    {
                        Telegram_Json_CP_Res cpJsonTelegram = (Telegram_Json_CP_Res)resTelegram;
                        webAppSendJson = cpJsonTelegram.GetJson((Telegram_Json_CP_Res)resTelegram);
                    }
                    else if (TelegramTempChecker.Instance.Branch == TelegramBranch.AP)
                    {
                        Telegram_Json_AP_Res apJsonTelegram = (Telegram_Json_AP_Res)resTelegram;
                        webAppSendJson = apJsonTelegram.GetJson((Telegram_Json_AP_Res)resTelegram);
                    }
                    else if (TelegramTempChecker.Instance.Branch == TelegramBranch.CQ)
                    {
                        Telegram_Json_CQ_Res cpJsonTelegram = (Telegram_Json_CQ_Res)resTelegram;
                        webAppSendJson = cpJsonTelegram.GetJson((Telegram_Json_CQ_Res)resTelegram);
                    }
                    else if (TelegramTempChecker.Instance.GetDistribution == TelegramDistribution.Sub_BQ) // 국민행복카드 잔액조회 전문
                    {
                        Telegram_Json_BQ_Res bqJsonTelegram = (Telegram_Json_BQ_Res)resTelegram;
                        webAppSendJson = bqJsonTelegram.GetJson((Telegram_Json_BQ_Res)resTelegram);
                    }
                    else if (TelegramTempChecker.Instance.GetDistribution == TelegramDistribution.Sub_S2) // 소득공제조회 전문
                    {
                        Telegram_Json_S2_Res s2JsonTelegram = (Telegram_Json_S2_Res)resTelegram;
                        webAppSendJson = s2JsonTelegram.GetJson((Telegram_Json_S2_Res)resTelegram);
                    }
                    else if (TelegramTempChecker.Instance.GetDistribution == TelegramDistribution.Sub_S3) // 국세청PIN전송 전문
                    {
                        Telegram_Json_S3_Res s3JsonTelegram = (Telegram_Json_S3_Res)resTelegram;
                        webAppSendJson = s3JsonTelegram.GetJson((Telegram_Json_S3_Res)resTelegram);
                    }
                    else if (TelegramTempChecker.Instance.GetDistribution == TelegramDistribution.Sub_S4) // 정부24 주민번호 조회 전문
                    {
                        Telegram_Json_S4_Res s4JsonTelegram = (Telegram_Json_S4_Res)resTelegram;
                        webAppSendJson = s4JsonTelegram.GetJson((Telegram_Json_S4_Res)resTelegram);
                    }
                    else if (TelegramTempChecker.Instance.GetDistribution == TelegramDistribution.Sub_S7) // 지급대행 전문
                    {
                        Telegram_Json_S7_Res s7JsonTelegram = (Telegram_Json_S7_Res)resTelegram;
                        webAppSendJson = s7JsonTelegram.GetJson((Telegram_Json_S7_Res)resTelegram);
                    }
                    else if (TelegramTempChecker.Instance.GetDistribution == TelegramDistribution.Sub_S8) // 지급대행 조회 전문
                    {
                        Telegram_Json_S8_Res s8JsonTelegram = (Telegram_Json_S8_Res)resTelegram;
                        webAppSendJson = s8JsonTelegram.GetJson((Telegram_Json_S8_Res)resTelegram);
                    }
                    else if (TelegramTempChecker.Instance.GetDistribution == TelegramDistribution.Sub_LT) // 항공권 구매이력 조회 전송
                    {
                        Telegram_Json_LT_Res s8JsonTelegram = (Telegram_Json_LT_Res)resTelegram;
                        webAppSendJson = s8JsonTelegram.GetJson((Telegram_Json_LT_Res)resTelegram);
                    }
                    else if (TelegramTempChecker.Instance.GetDistribution == TelegramDistribution.Sub_BN) // 백신 구매이력 조회 전송
                    {
                        Telegram_Json_BN_Res s8JsonTelegram = (Telegram_Json_BN_Res)resTelegram;
                        webAppSendJson = s8JsonTelegram.GetJson((Telegram_Json_BN_Res)resTelegram);
                    }
                    else
                    {
                        // Any combination not matched above falls back to the generic
                        // Telegram_Json_Res form.
                        Telegram_Json_Res jsonTelegram = (Telegram_Json_Res)resTelegram;
                        webAppSendJson = jsonTelegram.GetJson(jsonTelegram);
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged; the reply that failed to convert is
                    // not retried.
                    UtilApp.selmelorLog(LogTag.ERROR1, "형 변환 실패 : " + ex.Message);
                    try
                    {
                        // WAS가 가속/감속시 서비스에 영향을 주지 않기 위해
                        if (WebLogManager.Instance != null)
                        {
                            await WebLogManager.Instance.Reset();
                        }
                    }catch { }
                    // Returning here skips both the clear step and the send, so a failed
                    // conversion sends nothing to the web side and leaves the transaction data in
                    // place.
                    return;
                }
            }
            #endregion
            #region 전문 Clear
            // Clearing runs after conversion, so the bytes or JSON to send are already built when
            // the transaction data is disposed.
            if (shoudClear)
            {
                ClearTransactionData();
                UtilApp.selmelorLog(LogTag.TRANSACTION, "KsService_OnPOSData Clear");
            }
            #endregion

            #region 전문 송신
            try
            {
                // Uses the comm type captured at entry, not a fresh read, to choose between the
                // socket service and the web server.
                if (preCommType == TelegramCommType.Socket)
                {
                    if (_ksService != null)
                    {
                        // The socket send is awaited, so its exceptions reach the catch below.
                        await _ksService.Send(sendData);
                    }
                    else
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "_ksService is null");
                    }
                }
                else if (preCommType == TelegramCommType.Http)
                {
                    if (_ksWebserver != null)
                    {
                        // The web server send is not awaited; only exceptions thrown synchronously
                        // by the call are caught here.
                        _ksWebserver.Send(webAppSendJson);
                    }
                    else
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "_ksWebserver is null");
                    }
                }
            }
            catch
            {
                // Send failures are only logged; the method goes on to log completion and reset
                // the web logger.
                UtilApp.selmelorLog(LogTag.ERROR1, "POS send Error Occurredd!!!!");
            }

            // Logged on every path that reaches this point, including a caught send error or a
            // null service.
            UtilApp.selmelorLog(LogTag.TRANSACTION, "KsService_OnPOSData Send Complete");

            try
            {
                // WAS가 가속/감속시 서비스에 영향을 주지 않기 위해
                if (WebLogManager.Instance != null)
                {
                    // The web logger is reset after every reply that gets this far, and also on
                    // the cast-failure path above. Errors from the reset are swallowed.
                    await WebLogManager.Instance.Reset();
                }
            } catch { }
            #endregion
        }
        /// <summary>
        /// 트랜잭션 데이터 클리어
        /// </summary>
        private void ClearTransactionData()
        {
            // Disposes the transaction view model obtained from GetInstance before the counter is
            // updated.
            TransactionViewModel.GetInstance().Dispose();
            UtilApp.selmelorLog(LogTag.TRANSACTION, "Transaction Data Clear Complete");

            // 트랜잭션수 증가
            int transCount = int.Parse(SelmelorConfig.Instance.DaemonTradeCnt) + 1;
            // DaemonTradeCnt is kept as a string. For example, "41" parses to 41 and is written
            // back as "42". int.Parse throws on an empty or non-numeric value.
            SelmelorConfig.Instance.DaemonTradeCnt = transCount.ToString();
            // Saves the whole config so the new trade count survives a restart.
            Ini.SelmelorConfigSave();
        }

        private void KsService_OnExceptionOccurred(object sender, string e)
        {
            // Control.Invoke runs the dialog on the form's UI thread and blocks the raising thread
            // until the dialog closes.
            this.Invoke(new MethodInvoker(() =>
            {
                // The using block disposes the dialog once ShowDialog returns. The message appends
                // the error text passed with the event.
                using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "서비스 시작 중 오류가 발생하였습니다\n" + e.ToString()))
                {
                    alarmDlg.ShowDialog();
                }
            }));
        }

        private void KsService_OnConnected(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, "서비스가 연결되었습니다.");

            // The ADSL CAT manager is built only when CatUseAdsl is "1" and a port is set.
            // Otherwise the existing manager is left as it is.
            if (SelmelorConfig.Instance.CatUseAdsl == "1" && !string.IsNullOrEmpty(SelmelorConfig.Instance.CatUseAdslPort))
            {
                try
                {
                    // 기존 _adslCatManager가 있다면 정리
                    ReleaseAdslCatManager();

                    // _adslCatManager 생성
                    string adslPort = SelmelorConfig.Instance.CatUseAdslPort;
                    // int.Parse throws on an empty or invalid baud-rate setting; the catch below
                    // logs it and leaves no ADSL manager.
                    int adslBaudRate = int.Parse(SelmelorConfig.Instance.CatUseAdslBaudrate);

                    // A fresh manager is created on each connect, after the old one has been
                    // released.
                    _adslCatManager = new EncCatManager(adslPort, adslBaudRate);

                    // 매번 새로운 인스턴스로 참조 갱신
                    TransactionViewModel.GetInstance()._ecsr = _adslCatManager;

                    // The log line records the port and speed that were actually used.
                    UtilApp.selmelorLog(LogTag.TRANSACTION, $"ADSL용 EncCatManager 생성 완료 (포트: {adslPort}, 속도: {adslBaudRate}bps)");
                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "ADSL용 EncCatManager 생성 실패: " + ex.Message);
                    // Nulling the field ensures a later release finds no half-built manager.
                    _adslCatManager = null;
                }
            }

            // The connected flag is set only after the ADSL setup, whether that setup worked or
            // failed.
            this.isServiceConnect = true;

            // Both the category bar and the UI helper get the same flag, so their connection
            // displays agree.
            this.categoryBarUI.ConnectStateUIChange(this.isServiceConnect);
            UIHelper.SetServiceState(this.isServiceConnect);

            // btnServiceControl_Click sets isBtnServiceClick only around its StartService call. A
            // connect raised during that call opens the service dialog, while a connect from any
            // other start does not.
            if (this.isBtnServiceClick)
            {
                this.ShowServiceDialog();
            }
        }

        private void KsService_OnDisconnected(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, "서비스 연결이 끊어졌습니다.");

            // ADSL EncCatManager 정리
            ReleaseAdslCatManager();

            // The flag is cleared after the ADSL manager is released, then pushed to the same two
            // UI targets as on connect.
            this.isServiceConnect = false;

            this.categoryBarUI.ConnectStateUIChange(this.isServiceConnect);
            UIHelper.SetServiceState(this.isServiceConnect);
        }

        private void PaymentDlg_Closed(object sender, EventArgs e)
        {
        }

        private void Main_OnReaderRegist(object sender, string msg)
        {
            // Refreshes the bottom information on the category bar when a reader registers; the
            // message is not used.
            categoryBarUI.SetBottomInfo();
        }
        #endregion

        #region Button Event
        private async void btnDeviceControl_Click(object sender, EventArgs e)
        {
            // Closes the state window before either branch opens its own dialogs.
            this.UIHelper.dropStateWindow();

            // One button does two jobs. When neither a reader port nor a CAT port is registered it
            // runs auto-detection. Otherwise it offers to reset all registered devices.
            if (SelmelorConfig.Instance.ReaderPort == "" && SelmelorConfig.Instance.CatPort == "")
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "MainHome : btnDeviceControl 자동검색 버튼 클릭");

                using (DeviceAutoConfig deviceAutoConfig = new DeviceAutoConfig())
                {
                    // The progress bar stays up and the button stays disabled for the whole
                    // awaited search, which blocks repeat clicks while detection runs.
                    KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Loading, "디바이스 자동검색 중...");
                    this.btnDeviceControl.Enabled = false;
                    await deviceAutoConfig.SetDeviceAuto();
                    KSProgressBar.GetInstance().CloseProgressBar();
                    this.btnDeviceControl.Enabled = true;

                    // A cancelled search returns before any result is read or any setting is
                    // changed.
                    if (deviceAutoConfig.ErrorMessage.ToLower().Contains("cancel"))
                    {
                        using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "디바이스 검색이 취소되었습니다."))
                        {

                        }
                        return;
                    }

                    string text = "";
                    // ConfigResult holds four slots: reader 1, reader 2, CAT terminal, sign pad.
                    // An empty slot is shown as "사용안함" in the summary.
                    text = $"리더기1   : {(!string.IsNullOrEmpty(deviceAutoConfig.ConfigResult[0]) ? deviceAutoConfig.ConfigResult[0] : "사용안함")}\r\n" +
                        $"리더기2   : {(!string.IsNullOrEmpty(deviceAutoConfig.ConfigResult[1]) ? deviceAutoConfig.ConfigResult[1] : "사용안함")}\r\n" +
                        $"단말기     : {(!string.IsNullOrEmpty(deviceAutoConfig.ConfigResult[2]) ? deviceAutoConfig.ConfigResult[2] : "사용안함")}\r\n" +
                        $"사인패드 : {(!string.IsNullOrEmpty(deviceAutoConfig.ConfigResult[3]) ? deviceAutoConfig.ConfigResult[3] : "사용안함")}";

                    // At least reader 1 or the CAT terminal must be found. A search that finds
                    // only reader 2 or a sign pad stops here.
                    if (string.IsNullOrEmpty(deviceAutoConfig.ConfigResult[0]) && string.IsNullOrEmpty(deviceAutoConfig.ConfigResult[2]))
                    {
                        using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "리더기 연결 후 재시도 바랍니다"))
                        {
                            alarmDlg.ShowDialog();
                        }
                        return;
                    }

                    // The reader entry's second space-separated part is treated as its version. If
                    // that version maps to no device name, a warning is shown but setup continues.
                    if (!string.IsNullOrEmpty(deviceAutoConfig.ConfigResult[0])
                        && string.IsNullOrEmpty(DeviceCategory.GetDeviceName(DeviceCategory.GetDeviceCategory(deviceAutoConfig.ConfigResult[0].Split(' ')[1]))))
                    {
                        using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "해당 리더기는 정상적으로\r\n동작하지 않을 수 있습니다."))
                        {
                            alarmDlg.ShowDialog();
                        }
                    }

                    // Nothing is written to the config unless the user confirms this summary with
                    // OK.
                    using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Dual, "[디바이스를 아래와 같이 설정합니다]", text))
                    {
                        switch (alarmDlg.ShowDialog())
                        {
                            case DialogResult.OK:
                                if (!string.IsNullOrEmpty(deviceAutoConfig.ConfigResult[0]))
                                {
                                    // Entries are "port version". For example, "COM3 ABC" gives
                                    // version ABC and port COM3.
                                    SelmelorConfig.Instance.ReaderVersion = deviceAutoConfig.ConfigResult[0].Split(' ')[1];
                                    SelmelorConfig.Instance.ReaderPort = deviceAutoConfig.ConfigResult[0].Split(' ')[0];
                                    // A multi-pad reader's port is shown in the sign pad combo;
                                    // any other reader's port is shown in the reader combo.
                                    if (DeviceCategory.IsMultiPad(SelmelorConfig.Instance.ReaderVersion))
                                    {
                                        this.cmbSignPadPort.SelectedItem = SelmelorConfig.Instance.ReaderPort;
                                    }
                                    else
                                    {
                                        this.cmbReaderPort.SelectedItem = SelmelorConfig.Instance.ReaderPort;
                                    }
                                }

                                if (!string.IsNullOrEmpty(deviceAutoConfig.ConfigResult[1]))
                                {
                                    // Reader 2 gets its version and port from slot 1 using the
                                    // same "port version" split.
                                    SelmelorConfig.Instance.ReaderVersion2 = deviceAutoConfig.ConfigResult[1].Split(' ')[1];
                                    SelmelorConfig.Instance.ReaderPort2 = deviceAutoConfig.ConfigResult[1].Split(' ')[0];
                                    this.cmbReaderPort.SelectedItem = SelmelorConfig.Instance.ReaderPort;
                                }

                                if (!string.IsNullOrEmpty(deviceAutoConfig.ConfigResult[2]))
                                {
                                    // The CAT entry uses the same split: the first part is the
                                    // port, the second is the version.
                                    SelmelorConfig.Instance.CatPort = deviceAutoConfig.ConfigResult[2].Split(' ')[0];
                                    SelmelorConfig.Instance.CatVersion = deviceAutoConfig.ConfigResult[2].Split(' ')[1];
                                    this.cmbCATPort.SelectedItem = SelmelorConfig.Instance.CatPort;
                                }

                                if (!string.IsNullOrEmpty(deviceAutoConfig.ConfigResult[3]))
                                {
                                    // The sign pad slot is stored whole, with no split, as both
                                    // the config value and the combo selection.
                                    string deviceStr = deviceAutoConfig.ConfigResult[3];
                                    SelmelorConfig.Instance.SignpadPort = deviceStr;
                                    this.cmbSignPadPort.SelectedItem = deviceStr;
                                }

                                // The device state is refreshed before the config is saved, and
                                // the connect-state panel is shown only after a confirmed setup.
                                SetDeviceState();
                                Ini.SelmelorConfigSave();
                                this.pnlConnectState.Visible = true;
                                break;

                            case DialogResult.Cancel:
                                break;
                        }
                    }
                }
            }
            else
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "MainHome : btnDeviceControl 초기화 버튼 클릭");

                // The reset branch asks for confirmation; Cancel leaves every setting unchanged.
                using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Dual, "등록된 디바이스 초기화를 진행합니다.\n진행하시겠습니까?"))
                {
                    switch (alarmDlg.ShowDialog())
                    {
                        case DialogResult.OK:
                            SelmelorConfig.Instance.ReaderVersion = "";
                            SelmelorConfig.Instance.ReaderPort = "";
                            // Reader, reader 2 and sign pad baud rates return to 38400, and all
                            // device ports and versions become empty.
                            SelmelorConfig.Instance.ReaderBaudrate = "38400";

                            SelmelorConfig.Instance.ReaderVersion2 = "";
                            SelmelorConfig.Instance.ReaderPort2 = "";
                            SelmelorConfig.Instance.ReaderBaudrate2 = "38400";

                            SelmelorConfig.Instance.CatPort = "";
                            SelmelorConfig.Instance.CatVersion = "";

                            SelmelorConfig.Instance.SignpadPort = "";
                            SelmelorConfig.Instance.SignpadBaudrate = "38400";

                            this.cmbReaderPort.SelectedItem = "";
                            this.cmbReaderBaudRate.SelectedItem = "38400";
                            this.cmbSignPadPort.SelectedItem = "";
                            this.cmbSignPadBaudRate.SelectedItem = "38400";
                            this.cmbCATPort.SelectedItem = "";
                            this.cmbCATBaudRate.SelectedItem = "38400";

                            // Once saved, the empty ports make the next click on this button run
                            // auto-detection again.
                            SetDeviceState();
                            Ini.SelmelorConfigSave();
                            break;

                        case DialogResult.Cancel:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 서비스 주작동 버튼 클릭 이벤트핸들러
        /// </summary>
        private void btnServiceControl_Click(object sender, EventArgs e)
        {
            // _ksService Null or Start Check
            if (_ksService == null)
            {
                // The service instance is fetched lazily on first click and kept in the field for
                // later clicks.
                _ksService = KsService.Instance;
            }

            // The button toggles: it starts the service when it is not running and stops it when
            // it is.
            if (!_ksService.IsStart())
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "MainHome : btnServiceControl 서비스 시작 버튼 클릭");

                // The flag is true only for the duration of the StartService call; it lets the
                // connect handler tell a button start apart from other starts.
                isBtnServiceClick = true;
                StartService();
                isBtnServiceClick = false;
            }
            else
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "MainHome : btnServiceControl 서비스 중지 버튼 클릭");
                StopService();
            }

            // The border color and state window are reset after either a start or a stop.
            this.btnServiceControl.FlatAppearance.BorderColor = ColorManager.White();
            UIHelper.dropStateWindow();
        }

        /// <summary>
        /// 서비스 실행 전 환경 준비
        /// </summary>
        /// <returns></returns>
        private async Task<bool> PreServiceCheck()
        {
            // The watchdog helper is created up front but used only at the end, when the watchdog
            // setting is "1".
            WatchdogHelper watchdog = new WatchdogHelper();

            string readerName = SelmelorConfig.Instance.ReaderVersion;
            string readerComPort = SelmelorConfig.Instance.ReaderPort;
            string readerBaudRate = SelmelorConfig.Instance.ReaderBaudrate;
            string readerName2 = SelmelorConfig.Instance.ReaderVersion2;
            string readerComPort2 = SelmelorConfig.Instance.ReaderPort2;
            string readerBaudRate2 = SelmelorConfig.Instance.ReaderBaudrate2;

            string deviceComPort = SelmelorConfig.Instance.CatPort;

            // 하나의 리더기도 사용하지 않으면서 하나의 장치도 사용하고 있지 않을때
            if (string.IsNullOrEmpty(readerComPort) && string.IsNullOrEmpty(readerComPort2) && string.IsNullOrEmpty(deviceComPort))
            {
                // Start is refused only when reader 1, reader 2 and the CAT port are all empty.
                // Any one of them lets the checks continue.
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "등록된 리더기가 없어 서비스를 실행시킬 수 없습니다.");

                return false;
            }
            else
            {
                // emsr may be filled by the integrity check through ref and is disposed before the
                // firmware step replaces it.
                EncMSRManager emsr = null;

                // 리더기1 무결성 및 버전 체크
                if (!string.IsNullOrEmpty(readerComPort))
                {
                    // Only reader 1 goes through the integrity and version check here; reader 2
                    // and the CAT terminal are not checked before start.
                    bool integrity = TransCommon.IntegrityEmsr(TransactionViewModel.GetInstance(), readerComPort, int.Parse(readerBaudRate), true, ref emsr, out var retErrMsg, out var result, out var deviceVersion);

                    // A null first version entry is treated as a failed connection. It is logged,
                    // and start still continues without returning false.
                    if (deviceVersion[0] == null)
                    {
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "리더기 1 연결 실패");
                    }
                    else
                    {
                        // A reader that answers but fails the integrity check blocks the service
                        // start.
                        if (!integrity)
                        {
                            UtilApp.selmelorLog(LogTag.AGENT_MSG, "리더기 1 무결성 검사 실패");
                            return false;
                        }
                        else
                        {
                            UtilApp.selmelorLog(LogTag.AGENT_MSG, "리더기 1 무결성 점검 성공");

                            #region KNFF6000R 리더 펌웨어() 업데이트 다운로드 처리
                            // The firmware step runs only when the reader firmware setting equals
                            // AppDefine.USE.
                            if (SelmelorConfig.Instance.ReaderFwuse == AppDefine.USE)
                            {
                                // 콤보박스를 통한 수동 포트 검색과, POS프로그램 시치 펌웨어 버전 체크후 업데이트
                                if (emsr != null)
                                {
                                    // Any manager left by the integrity check is released so the
                                    // port can be reopened below.
                                    emsr.Dispose();
                                }
                                emsr = new EncMSRManager(readerComPort, int.Parse(readerBaudRate));
                                // Initialize gets a two-digit year string. A download is attempted
                                // only if the reader reports the same version as the one in the
                                // config.
                                if (emsr.Initialize(DateTime.Now.ToString("yy"), out var version) && version[0] == readerName)
                                {
                                    // A positive status starts the device update. A zero or
                                    // negative status skips it, and StartDeviceUpdate's own result
                                    // is ignored.
                                    int downloadStatus = await DeviceUpdateHelper.DownloadFirmwareAsync(readerName, true);
                                    if (downloadStatus > 0)
                                    {
                                        // logging했으니 리턴값은 무시함.
                                        StartDeviceUpdate(readerComPort, int.Parse(readerBaudRate), readerName, downloadStatus);
                                    }
                                }
                                // The manager is disposed whether or not initialization or the
                                // download succeeded.
                                emsr.Dispose();

                            }
                            #endregion
                        }
                    }
                }

                #region 카드바인리스트 요청 및 세이브 처리
                CardBinRequester cbrReq = new CardBinRequester();
                int cnt = cbrReq.RequestAndSaveBinList();
                // A count of 0 means the BIN list was saved. Any other value is logged as an
                // error, and start continues either way.
                if (cnt == 0)
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "체크카드 BIN 리스트 저장 완료");
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, $"체크카드 BIN 리스트 저장 중 오류발생: {cnt}");
                }
                #endregion


                // 키오스크 워치독 프로그램 실행 여부
                if (SelmelorConfig.Instance.DaemonWatchdog == "1")
                {
                    // The watchdog is started only if it is not already alive, so repeated service
                    // starts do not launch it twice.
                    if (!watchdog.IsWatchdogAlive())
                    {
                        watchdog.WatchdogStart();

                    }
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "워치독 프로세스 구동 확인");
                }
                // Reaching here returns true even if reader 1 failed to connect, as long as its
                // integrity check was not the cause.
                return true;
            }
        }
        #endregion
        #region 리더기 연결, 초기화
        /// <summary>
        /// 리더기1 연결 버튼 클릭
        /// </summary>
        private void btnReaderConnect_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "MainHome : btnReaderConnect 리더기 수동검색 버튼 클릭");

            // Port and baud rate come straight from the combo boxes; int.Parse throws if the baud
            // selection is not numeric.
            EncMSRManager emsr = new EncMSRManager(this.cmbReaderPort.SelectedItem, int.Parse(this.cmbReaderBaudRate.SelectedItem));
            // The view model handler is attached only while this probe runs and is detached with
            // -= at the end.
            emsr.OnEncMSREvent += new EncMSREventHandler(TransactionViewModel.GetInstance().Emsr_OnEncMSREvent);

            // A failed initialize shows an error and changes no settings.
            if (!emsr.Initialize(DateTime.Now.ToString("yy"), out var deviceVersion))
            {
                using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "해당 포트의 장치를 연결할 수 없습니다"))
                {
                    alarmDlg.ShowDialog();
                }
            }
            else
            {
                // multiCheck records whether the reader now in slot 1 is a multi-pad. It decides
                // whether the new reader can coexist with it.
                bool multiCheck = false;

                if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderVersion) && DeviceCategory.IsMultiPad(SelmelorConfig.Instance.ReaderVersion))
                {
                    multiCheck = true;
                }

                #region 리더수동설정 클릭시 멀티패드 처리
                // A non-multi-pad reader always takes slot 1. If slot 1 held a multi-pad, that
                // multi-pad is first moved to slot 2 with its port and baud rate.
                if (!DeviceCategory.IsMultiPad(deviceVersion[0]))
                {

                    using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Single, "리더기 연결이 완료되었습니다"))
                    {
                        alarmDlg.ShowDialog();
                        if (multiCheck)
                        {
                            SelmelorConfig.Instance.ReaderVersion2 = SelmelorConfig.Instance.ReaderVersion;
                            SelmelorConfig.Instance.ReaderPort2 = SelmelorConfig.Instance.ReaderPort;
                            SelmelorConfig.Instance.ReaderBaudrate2 = SelmelorConfig.Instance.ReaderBaudrate;

                            SelmelorConfig.Instance.ReaderVersion = deviceVersion[0];
                            SelmelorConfig.Instance.ReaderPort = this.cmbReaderPort.SelectedItem;
                            SelmelorConfig.Instance.ReaderBaudrate = this.cmbReaderBaudRate.SelectedItem;
                        }
                        else
                        {
                            // With no multi-pad registered, the new reader simply overwrites slot
                            // 1.
                            SelmelorConfig.Instance.ReaderVersion = deviceVersion[0];
                            SelmelorConfig.Instance.ReaderPort = this.cmbReaderPort.SelectedItem;
                            SelmelorConfig.Instance.ReaderBaudrate = this.cmbReaderBaudRate.SelectedItem;
                        }
                    }
                }
                else
                {
                    // A second multi-pad is refused, and the reader combo is cleared so the
                    // rejected port is not kept on screen.
                    if (multiCheck)
                    {
                        using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "멀티패드 2대를 연결할 수 없습니다"))
                        {
                            this.cmbReaderPort.SelectedItem = "";
                            alarmDlg.ShowDialog();
                        }
                    }
                    else
                    {
                        using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Single, "멀티패드 연결이 완료되었습니다"))
                        {
                            alarmDlg.ShowDialog();

                            // A new multi-pad fills both reader slot 1 and the sign pad settings
                            // with the same port and baud rate. The selection then moves from the
                            // reader combo to the sign pad combo.
                            SelmelorConfig.Instance.ReaderVersion = deviceVersion[0];
                            SelmelorConfig.Instance.ReaderPort = this.cmbReaderPort.SelectedItem;
                            SelmelorConfig.Instance.ReaderBaudrate = this.cmbReaderBaudRate.SelectedItem;

                            SelmelorConfig.Instance.SignpadPort = this.cmbReaderPort.SelectedItem;
                            SelmelorConfig.Instance.SignpadBaudrate = this.cmbReaderBaudRate.SelectedItem;

                            this.cmbSignPadPort.SelectedItem = this.cmbReaderPort.SelectedItem;
                            this.cmbSignPadBaudRate.SelectedItem = this.cmbReaderBaudRate.SelectedItem;

                            this.cmbReaderPort.SelectedItem = "";
                        }
                    }
                }
                #endregion

                // Settings are saved only on the success path; the probe is still detached and
                // disposed below in every case.
                SetDeviceState();
                Ini.SelmelorConfigSave();
                this.UIHelper.dropStateWindow();
            }

            // Removal works because a new delegate for the same target and method compares equal
            // to the one added earlier.
            emsr.OnEncMSREvent -= new EncMSREventHandler(TransactionViewModel.GetInstance().Emsr_OnEncMSREvent);
            emsr.Dispose();
        }

        private void btnResetReader_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "MainHome : btnResetReader 리더기 초기화 버튼 클릭");

            // The reset is offered only when the reader combo has a port selected.
            if (!string.IsNullOrEmpty(this.cmbReaderPort.SelectedItem))
            {
                using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Dual, "등록된 디바이스를 초기화 합니다.\n진행하시겠습니까?"))
                {
                    switch (alarmDlg.ShowDialog())
                    {
                        case DialogResult.OK:
                            // Slot 1 is cleared first; the check below reads slot 2, so clearing
                            // slot 1 does not affect it.
                            SelmelorConfig.Instance.ReaderVersion = "";
                            SelmelorConfig.Instance.ReaderBaudrate = "38400";
                            SelmelorConfig.Instance.ReaderPort = "";

                            #region 멀티패드 초기화시 설정되어있는 사인패드 2번째 자리로 이동
                            // If slot 2 holds a multi-pad or a KNFF2 reader, it is promoted to
                            // slot 1 and slot 2 is emptied with the default baud rate 38400.
                            if (DeviceCategory.IsMultiPad(SelmelorConfig.Instance.ReaderVersion2) || DeviceCategory.IsKNFF2Reader(SelmelorConfig.Instance.ReaderVersion2))
                            {
                                SelmelorConfig.Instance.ReaderVersion = SelmelorConfig.Instance.ReaderVersion2;
                                SelmelorConfig.Instance.ReaderBaudrate = SelmelorConfig.Instance.ReaderBaudrate2;
                                SelmelorConfig.Instance.ReaderPort = SelmelorConfig.Instance.ReaderPort2;

                                SelmelorConfig.Instance.ReaderVersion2 = "";
                                SelmelorConfig.Instance.ReaderBaudrate2 = "38400";
                                SelmelorConfig.Instance.ReaderPort2 = "";

                                this.cmbReaderPort.SelectedItem = SelmelorConfig.Instance.ReaderPort;
                                this.cmbReaderBaudRate.SelectedItem = SelmelorConfig.Instance.ReaderBaudrate;
                            }
                            else
                            {
                                this.cmbReaderPort.SelectedItem = "";
                                this.cmbReaderBaudRate.SelectedItem = SelmelorConfig.Instance.ReaderBaudrate;
                            }
                            #endregion
                            // The config is saved before SetDeviceState runs, so the refreshed
                            // view reflects the persisted values.
                            Ini.SelmelorConfigSave();

                            SetDeviceState();
                            this.UIHelper.dropStateWindow();
                            break;

                        case DialogResult.Cancel:
                            break;
                    }
                }
            }
        }

        private void CmbReaderPort_OnClicked(object sender, EventArgs e)
        {
            // The available port list is re-read from the system on every click, so newly attached
            // devices appear.
            ports = SerialPort.GetPortNames();
            if (ports != null)
            {
                // Array.Sort compares the names as text, not as numbers. For example, COM3, COM10
                // and COM1 sort to COM1, COM10, COM3.
                Array.Sort(ports);
            }
            this.cmbReaderPort.SetItems(ports);
        }
        #endregion
        #region 사인패드 연결
        private void btnSignPadConnect_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "MainHome : btnSignPadConnect 사인패드/컬티패드 수동연결 버튼 클릭");

            using (DeviceAutoConfig deviceAutoConfig = new DeviceAutoConfig())
            {
                // The port is probed as a sign pad first. Only when that succeeds is it opened as
                // a reader to check for a multi-pad.
                if (deviceAutoConfig.SearchSignpad(this.cmbSignPadPort.SelectedItem, this.cmbSignPadBaudRate.SelectedItem))
                {
                    EncMSRManager emsr = new EncMSRManager(this.cmbSignPadPort.SelectedItem, int.Parse(this.cmbSignPadBaudRate.SelectedItem));
                    emsr.OnEncMSREvent += new EncMSREventHandler(TransactionViewModel.GetInstance().Emsr_OnEncMSREvent);

                    // When reader initialization fails, the device counts as a plain sign pad:
                    // only the sign pad port and baud rate are stored.
                    if (!emsr.Initialize(DateTime.Now.ToString("yy"), out var deviceVersion))
                    {
                        using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Single, "연결이 완료되었습니다"))
                        {
                            alarmDlg.ShowDialog();
                            SelmelorConfig.Instance.SignpadPort = this.cmbSignPadPort.SelectedItem;
                            SelmelorConfig.Instance.SignpadBaudrate = this.cmbSignPadBaudRate.SelectedItem;
                        }
                    }
                    else
                    {
                        // A successful initialize means the device is a multi-pad. multiCheck
                        // notes whether slot 1 already holds one.
                        bool multiCheck = false;

                        if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderVersion) && DeviceCategory.IsMultiPad(SelmelorConfig.Instance.ReaderVersion))
                        {
                            multiCheck = true;
                        }

                        using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Single, "멀티패드가 연결되었습니다"))
                        {
                            alarmDlg.ShowDialog();

                            // With no reader 1 registered, the multi-pad takes reader slot 1 and
                            // the sign pad port. The reader baud rate is not changed in this
                            // branch.
                            if (string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort))
                            {
                                SelmelorConfig.Instance.SignpadPort = this.cmbSignPadPort.SelectedItem;

                                SelmelorConfig.Instance.ReaderPort = this.cmbSignPadPort.SelectedItem;

                                SelmelorConfig.Instance.SignpadBaudrate = this.cmbSignPadBaudRate.SelectedItem;

                                SelmelorConfig.Instance.ReaderVersion = deviceVersion[0];
                            }
                            else
                            {
                                // If slot 1 is a multi-pad it is replaced. Otherwise the existing
                                // reader stays in slot 1 and the multi-pad goes to slot 2.
                                if (multiCheck)
                                {
                                    SelmelorConfig.Instance.SignpadPort = this.cmbSignPadPort.SelectedItem;
                                    SelmelorConfig.Instance.ReaderPort = this.cmbSignPadPort.SelectedItem;

                                    // The chained assignment gives the reader baud rate and the
                                    // sign pad baud rate the same combo value.
                                    SelmelorConfig.Instance.SignpadBaudrate = SelmelorConfig.Instance.ReaderBaudrate = this.cmbSignPadBaudRate.SelectedItem;

                                    SelmelorConfig.Instance.ReaderVersion = deviceVersion[0];
                                }
                                else
                                {
                                    SelmelorConfig.Instance.SignpadPort = this.cmbSignPadPort.SelectedItem;
                                    SelmelorConfig.Instance.ReaderPort2 = this.cmbSignPadPort.SelectedItem;

                                    SelmelorConfig.Instance.SignpadBaudrate = SelmelorConfig.Instance.ReaderBaudrate2 = this.cmbSignPadBaudRate.SelectedItem;

                                    SelmelorConfig.Instance.ReaderVersion2 = deviceVersion[0];
                                }
                            }

                        }
                    }

                    // Save and refresh run for both the plain sign pad and the multi-pad outcome.
                    Ini.SelmelorConfigSave();
                    SetDeviceState();
                    this.UIHelper.dropStateWindow();

                    // The probe manager is disposed here; its event handler stays attached until
                    // that point.
                    emsr.Dispose();
                }
                else
                {
                    // When the sign pad probe fails, the port is rejected and no setting is
                    // changed.
                    using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "해당 포트의 장치를 연결할 수 없습니다"))
                    {
                        alarmDlg.ShowDialog();
                    }
                }
            }
        }
        #endregion
    }
}
