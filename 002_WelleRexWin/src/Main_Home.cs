/*
 * Partial MainHome form that drives the device settings panel, the tray-icon window behaviour, the
 * card service lifecycle and the scrolling notice. Handlers for the sign pad and CAT terminal
 * change fields of the shared SelmelorConfig.Instance, then follow one sequence:
 * Ini.SelmelorConfigSave, SetDeviceState to refresh the status displays, and
 * UIHelper.dropStateWindow. Child forms are found by name in Application.OpenForms each time, so
 * minimizing, restoring, dragging and exiting act on whichever of them are open at that moment.
 * StartService, StopService and ServiceSetting share the _ksService and _ksWebserver fields and
 * keep their POS event handlers attached to them. SelmelorTransferProcess merges an external INI
 * file into the application INI.
 */
using WelleRex.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using C1.Win.C1Input;

namespace WelleRex
{
    public partial class MainHome : Form
    {
        #region Event 버튼 환경설정 숨기기
        /// <summary>
        /// Clears the sign pad registration after the user confirms in a two-button dialog. Nothing
        /// happens if no sign pad port is selected. The save, state refresh and window drop run
        /// after the dialog closes, whether the user chose OK or Cancel.
        /// </summary>
        private void btnResetSign_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG,"MainHome : btnResetSign 사인패드 초기화 버튼 클릭");
            pnlFlowText.Focus();
            if (!string.IsNullOrEmpty(cmbSignPadPort.SelectedItem))
            {
                using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Dual, "등록된 디바이스를 초기화 합니다.\n진행하시겠습니까?"))
                {
                    switch (alarmDlg.ShowDialog())
                    {
                        case DialogResult.OK:
                            // Baud rates go back to the default "38400" string and the port and
                            // version fields are emptied, which is the same reset used for every
                            // device in this form.
                            SelmelorConfig.Instance.SignpadVersion = "";
                            SelmelorConfig.Instance.SignpadBaudrate = "38400";
                            SelmelorConfig.Instance.SignpadPort = "";
                            // A second reader entry is treated as sharing the sign pad, so it is
                            // cleared first. The primary reader is cleared only when no second
                            // reader is registered and the primary reader is set to the sign pad's
                            // port. A device that serves both roles is therefore not left half
                            // registered.
                            if (SelmelorConfig.Instance.ReaderVersion2 != "")
                            {
                                SelmelorConfig.Instance.ReaderVersion2 = "";
                                SelmelorConfig.Instance.ReaderBaudrate2 = "38400";
                                SelmelorConfig.Instance.ReaderPort2 = "";
                            }
                            else if (SelmelorConfig.Instance.ReaderPort == cmbSignPadPort.SelectedItem)
                            {
                                SelmelorConfig.Instance.ReaderVersion = "";
                                SelmelorConfig.Instance.ReaderBaudrate = "38400";
                                SelmelorConfig.Instance.ReaderPort = "";
                            }
                            // Clearing the combo box and putting the default baud rate back in it
                            // keeps the UI matching the config values that were just reset.
                            cmbSignPadPort.SelectedItem = "";
                            cmbSignPadBaudRate.SelectedItem = SelmelorConfig.Instance.SignpadBaudrate;
                            break;
                        case DialogResult.Cancel:
                            break;
                    }
                }

                // Saving happens after the using block, so the dialog is already disposed before
                // the INI is written and the status displays are redrawn.
                Ini.SelmelorConfigSave();
                SetDeviceState();
                UIHelper.dropStateWindow();
            }
        }

        /// <summary>
        /// Fills the sign pad port list from the serial ports present when the combo is clicked.
        /// Sorting puts the names in ordinal order, for example COM1, COM10, COM3. The unsorted
        /// list is used if GetPortNames returns null.
        /// </summary>
        private void CmbSignpadPort_OnClicked(object sender, EventArgs e)
        {
            ports = SerialPort.GetPortNames();
            if (ports != null)
            {
                Array.Sort(ports);
            }
            cmbSignPadPort.SetItems(ports);
        }

        /// <summary>
        /// Searches for a CAT terminal on the port and baud rate chosen by the user. The search
        /// also reports the terminal version parts through out parameters. The config is changed
        /// and saved only when the search succeeds. A failure shows an error dialog and leaves the
        /// config untouched.
        /// </summary>
        private void btnCATConnect_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG,"MainHome : btnCATConnect 단말기 수동 검색 버튼 클릭");
            using (DeviceAutoConfig deviceAutoConfig = new DeviceAutoConfig())
            {
                if (deviceAutoConfig.SearchTerminal(cmbCATPort.SelectedItem, cmbCATBaudRate.SelectedItem, out string[] catVersions, out string freeAll, out string AgriRics))
                {
                    // The search can succeed while no port is selected or the baud rate is empty.
                    // In that case the stored CAT settings are kept, and the success message shows
                    // the CatPort that was already stored.
                    if (cmbCATPort.SelectedIndex != -1 && cmbCATBaudRate.SelectedItem != "")
                    {
                        SelmelorConfig.Instance.CatPort = cmbCATPort.SelectedItem;
                        SelmelorConfig.Instance.CatBaudrate = cmbCATBaudRate.SelectedItem;

                        // catVersions must have at least two elements. A second part, when
                        // present, is joined with a slash, so parts "A100" and "B2" are stored as
                        // "A100/B2". Otherwise only the first part is stored.
                        if (!string.IsNullOrEmpty(catVersions[1]))
                        {
                            SelmelorConfig.Instance.CatVersion = catVersions[0] + "/" + catVersions[1];
                        }
                        else
                        {
                            SelmelorConfig.Instance.CatVersion = catVersions[0];
                        }
                    }

                    //성공
                    using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Single, SelmelorConfig.Instance.CatPort + "단말기 연결이 완료되었습니다"))
                    {
                        alarmDlg.ShowDialog();
                    }

                    // Runs the same save, refresh and drop sequence as the reset handlers so the
                    // status bar shows the new terminal.
                    Ini.SelmelorConfigSave();
                    SetDeviceState();
                    UIHelper.dropStateWindow();
                }
                else
                {
                    using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "해당 포트의 장치를 연결할 수 없습니다"))
                    {
                        alarmDlg.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the CAT terminal registration after confirmation. Nothing happens if no CAT port
        /// is selected. As with the sign pad reset, the config is saved and the state refreshed
        /// after the dialog, even on Cancel.
        /// </summary>
        private void btnResetCAT_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG,"MainHome : btnResetCAT 단말기 초기화 버튼 클릭");
            pnlFlowText.Focus();
            if (!string.IsNullOrEmpty(cmbCATPort.SelectedItem))
            {
                using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Dual, "등록된 디바이스를 초기화 합니다.\n진행하시겠습니까?"))
                {
                    switch (alarmDlg.ShowDialog())
                    {
                        case DialogResult.OK:
                            SelmelorConfig.Instance.CatVersion = "";
                            SelmelorConfig.Instance.CatBaudrate = "38400";
                            SelmelorConfig.Instance.CatPort = "";
                            cmbCATPort.SelectedItem = "";
                            cmbCATBaudRate.SelectedItem = SelmelorConfig.Instance.CatBaudrate;
                            break;
                        case DialogResult.Cancel:
                            break;
                    }
                }
                Ini.SelmelorConfigSave();
                SetDeviceState();
                UIHelper.dropStateWindow();

                // Deselects both CAT combo boxes after the save, on both dialog results. As a
                // result the combos show no selection even though CatBaudrate still holds "38400".
                cmbCATPort.SelectedIndex = cmbCATBaudRate.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Works like the sign pad port refresh: it fills the CAT port combo with the sorted names
        /// of the serial ports present now.
        /// </summary>
        private void CmbCatPort_OnClicked(object sender, EventArgs e)
        {
            ports = SerialPort.GetPortNames();
            if (ports != null)
            {
                Array.Sort(ports);
            }
            cmbCATPort.SetItems(ports);
        }

        #endregion       

        #region UI 액션 이벤트
        /// <summary>
        /// Sends the application to the background by closing the help list, if open, and then
        /// minimizing everything to the tray through MinimizedWelleRex.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "MainHome : btnClose 백그라운드 버튼 클릭");
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => btnMinimized_Click(sender, e)));
                return;
            }

            // The help list is closed here, while the minimize button only hides it.
            SubHelpList ChildInMainForm = Application.OpenForms["SubHelpList"] as SubHelpList;
            if (ChildInMainForm != null)
            {
                ChildInMainForm.Close();
            }
            MinimizedWelleRex();
        }
        /// <summary>
        /// Minimizes to the tray and hides the help list if it is open. Calls from another thread
        /// are re-posted to the UI thread with BeginInvoke, so the caller does not wait.
        /// </summary>
        private void btnMinimized_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "MainHome : btnMinimized 최소화 버튼 클릭");
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => btnMinimized_Click(sender, e)));
                return;
            }

            SubHelpList ChildInMainForm = Application.OpenForms["SubHelpList"] as SubHelpList;
            if (ChildInMainForm != null)
            {
                ChildInMainForm.Hide();
            }
            MinimizedWelleRex();
        }
        /// <summary>
        /// Restores the main form and its named child forms from the tray and shows the form in the
        /// taskbar again. Each open child is set to Normal and made fully opaque. ShadowBackground
        /// and ConfigBar are then set back to opacity 0, so they stay invisible after a restore.
        /// </summary>
        private void OnOpenClicked(object sender, EventArgs e)
        {
            ShowInTaskbar = true;
            Form[] childForms = new[]
            {
                Application.OpenForms["MainPayment"],
                Application.OpenForms["ConfigBar"],
                Application.OpenForms["ShadowBackground"],
                Application.OpenForms["ConfigApproval"],
                Application.OpenForms["ConfigDevices"],
                Application.OpenForms["ConfigWelleRex"]
            };
            this.WindowState = FormWindowState.Normal;

            foreach (Form childForm in childForms)
            {
                if (childForm != null)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Opacity = 1;

                    if (childForm is ShadowBackground || childForm is ConfigBar)
                    {
                        childForm.Opacity = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Shuts the application down from the tray menu. The tray menu is hidden and the help
        /// example closed at once. The rest is queued with BeginInvoke, so it runs after this click
        /// handler returns.
        /// </summary>
        private void OnExitClicked(object sender, EventArgs e)
        {
            if (icnWelleRex.ContextMenuStrip != null)
            {
                icnWelleRex.ContextMenuStrip.Hide();
            }
            SubHelpList.GetInstance().CloseExample();
            this.BeginInvoke(new Action(() =>
            {
                // The tray icon is hidden and disposed before exit so its image is removed from
                // the notification area right away.
                icnWelleRex.Visible = false;
                icnWelleRex.Dispose();
                Visible = false;

                // Only the three configuration forms are closed explicitly. Application.Exit then
                // closes every remaining open form.
                Form[] childForms = new[]
                {
                    Application.OpenForms["ConfigApproval"],
                    Application.OpenForms["ConfigDevices"],
                    Application.OpenForms["ConfigWelleRex"]
                };
                foreach (Form childForm in childForms)
                {
                    if (childForm != null)
                    {
                        childForm.Close();
                    }
                }

                Application.Exit();
            }));
        }

        /// <summary>
        /// Hides the main form to the tray. Calls from other threads are marshalled with Invoke,
        /// which blocks the caller until the minimize is done. The minimize button's border and
        /// hover colours go back to white so its Gainsboro hover colour does not remain. The child
        /// forms are then minimized and the notice ticker stops.
        /// </summary>
        private void MinimizedWelleRex()
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(() => MinimizedWelleRex()));
                return;
            }
            btnMinimized.FlatAppearance.BorderColor = btnMinimized.FlatAppearance.MouseOverBackColor = ColorManager.White();
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = false;

            MinimizeChildForms();
        }

        /// <summary>
        /// Opens the help list next to this form. Any instance that is not disposed is closed
        /// first, so each click shows the list again rather than stacking a second one.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG,"MainHome : btnHelp 도움말(기타설정) 버튼 클릭");
            if (!SubHelpList.GetInstance().IsDisposed)
            {
                SubHelpList.GetInstance().Close();
            }
            SubHelpList.GetInstance().HelpListShow(this);
        }

        /// <summary>
        /// Performs the same restore as OnOpenClicked: the main form and open child forms return to
        /// Normal, and ShadowBackground and ConfigBar are left at opacity 0.
        /// </summary>
        private void icnWelleRex_DoubleClick(object sender, EventArgs e)
        {
            ShowInTaskbar = true;

            Form[] childForms = new[]
            {
                Application.OpenForms["MainPayment"],
                Application.OpenForms["ConfigBar"],
                Application.OpenForms["ShadowBackground"],
                Application.OpenForms["ConfigApproval"],
                Application.OpenForms["ConfigDevices"],
                Application.OpenForms["ConfigWelleRex"]
            };
            this.WindowState = FormWindowState.Normal;

            foreach (Form childForm in childForms)
            {
                if (childForm != null)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Opacity = 1;

                    if (childForm is ShadowBackground || childForm is ConfigBar)
                    {
                        childForm.Opacity = 0;
                    }
                }
            }
        }



        private void btnConnectPreference_Click(object sender, EventArgs e)
        {
            UIHelper.changeStateWindow();
        }

        /// <summary>
        /// Starts a window drag from the title strip and closes the help list, which does not
        /// follow the window. e.X and e.Y are the cursor offset inside the strip. They are stored
        /// in UIHelper so that MouseMove can keep the same grab point.
        /// </summary>
        public void pnlMenuStrip_MouseDown(object sender, MouseEventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => btnMinimized_Click(sender, e)));
                return;
            }

            SubHelpList ChildInMainForm = Application.OpenForms["SubHelpList"] as SubHelpList;
            if (ChildInMainForm != null)
            {
                ChildInMainForm.Close();
            }

            // The isWindowMoving flag is all that ties MouseMove to a drag. MouseUp clears it.
            isWindowMoving = true;
            UIHelper.MValX = e.X;
            UIHelper.MValY = e.Y;
        }

        private void pnlMenuStrip_MouseMove(object sender, MouseEventArgs e)
        {
            if (isWindowMoving)
            {
                // Places the form so the grab point stays under the cursor. With the cursor at
                // screen (500, 300) and a stored offset of (20, 10), the form moves to (480, 290).
                // The child forms are then moved to follow it.
                this.SetDesktopLocation(Control.MousePosition.X - UIHelper.MValX, Control.MousePosition.Y - UIHelper.MValY);
                MoveChildForms();
            }
        }

        /// <summary>
        /// Ends the drag and shows the reader controls and CAT reset button again, which
        /// MoveChildForms hides during a drag. They are set visible here without checking their
        /// state before the drag.
        /// </summary>
        private void pnlMenuStrip_MouseUp(object sender, MouseEventArgs e)
        {
            isWindowMoving = false;

            cmbReaderPort.Visible = cmbReaderBaudRate.Visible = btnReaderConnect.Visible = lblReaderBaudRate.Visible
            = lblReaderPort.Visible = lblReader.Visible = btnResetCAT.Visible = lblSeperateLine3.Visible = true;
        }


        /// <summary>
        /// A click on the form outside pnlOption closes the state window. Clicks inside the panel
        /// keep it open.
        /// </summary>
        private void MainHome_MouseClick(object sender, MouseEventArgs e)
        {
            if (!pnlOption.Bounds.Contains(e.Location))
            {
                UIHelper.dropStateWindow();
            }
        }

        /// <summary>
        /// Deactivate has no mouse position, so the live cursor position is checked instead. The
        /// state window is dropped unless the cursor is over pnlOption. Clearing ActiveControl
        /// removes focus from the settings controls while the form is inactive.
        /// </summary>
        private void MainHome_Deactivate(object sender, EventArgs e)
        {
            if (!IsPanelClicked())
            {
                UIHelper.dropStateWindow();
            }
            this.ActiveControl = null;
        }
        private void MainHome_Activated(object sender, EventArgs e)
        {
            // btnHelp의 BackColor 설정
            Btn_Help_BackColor();
        }
        /// <summary>
        /// Resets the help button colour when the help list closes, matching what
        /// Btn_Help_BackColor does on activation.
        /// </summary>
        private void helpList_FormClosed(object sender, FormClosedEventArgs e)
        {
            btnHelp.BackColor = ColorManager.White();

        }

        /// <summary>
        /// Every resize of the main form brings the child forms back to Normal and restarts the
        /// notice ticker.
        /// </summary>
        private void MainHome_Resize(object sender, EventArgs e)
        {
            RestoreChildForms();
        }

        /// <summary>
        /// Scrolls the notice label left by one pixel per tick. When Left is no longer greater than
        /// UIHelper.endX, the label jumps back to UIHelper.startX. With startX 400 and endX -300,
        /// the label takes 700 ticks to cross and then restarts.
        /// </summary>
        private void flowTimer_Tick(object sender, EventArgs e)
        {
            if (lblFlowText.Left > UIHelper.endX)
            {
                lblFlowText.Left -= 1;
            }
            else
            {
                lblFlowText.Left = UIHelper.startX;
            }
        }

        private void slideTimer_Tick(object sender, EventArgs e)
        {
            UIHelper.slideTimerCalled();
        }

        /// <summary>
        /// The sender is cast with as, so a non-NORVERIXButton sender reaches UIHelper as null.
        /// Drawing is left to UIHelper.
        /// </summary>
        private void btnServiceStart_Paint(object sender, PaintEventArgs e)
        {
            var senderbtn = sender as NORVERIXButton;
            UIHelper.btnServiceStartPaint(senderbtn, e);
        }

        private void btnDeviceSearch_Paint(object sender, PaintEventArgs e)
        {
            var senderbtn = sender as NORVERIXButton;
            UIHelper.btnDeviceSearchPaint(senderbtn, e);
        }

        /// <summary>
        /// Darkens the service button by 10 on each colour channel on hover, clamped at 0.
        /// MouseLeave adds 10 back, clamped at 255. A channel that was 5 becomes 0 on enter and 10
        /// on leave, so the colours near the limits do not return exactly.
        /// </summary>
        private void btnServiceStart_MouseEnter(object sender, EventArgs e)
        {
            int r = Math.Max(0, btnServiceControl.BackColor.R - 10);
            int g = Math.Max(0, btnServiceControl.BackColor.G - 10);
            int b = Math.Max(0, btnServiceControl.BackColor.B - 10);

            // 새로운 배경색 설정
            btnServiceControl.BackColor = Color.FromArgb(r, g, b);
        }
        /// <summary>
        /// Sets the tooltip text for the help button when the mouse hovers over it.
        /// </summary>
        private void btnHelp_MouseHover(object sender, EventArgs e)
        {
            ToolTip helpToolTip = new ToolTip();
            helpToolTip.SetToolTip(this.btnHelp, "기타");
        }

        private void btnServiceStart_MouseLeave(object sender, EventArgs e)
        {
            int r = Math.Min(255, btnServiceControl.BackColor.R + 10);
            int g = Math.Min(255, btnServiceControl.BackColor.G + 10);
            int b = Math.Min(255, btnServiceControl.BackColor.B + 10);

            // 새로운 배경색 설정
            btnServiceControl.BackColor = Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Sets the hover colour of the minimize button. MinimizedWelleRex sets it back to white.
        /// </summary>
        private void btnMinimized_MouseHover(object sender, EventArgs e)
        {
            btnMinimized.FlatAppearance.MouseOverBackColor = Color.Gainsboro;
        }
        #endregion

        #region Method

        /// <summary>
        /// Refreshes both status displays after a device setting changes: the bottom info of the
        /// category bar and the device state kept by UIHelper.
        /// </summary>
        private void SetDeviceState()
        {
            // 연결상태 변경
            categoryBarUI.SetBottomInfo();

            UIHelper.SetDeviceState();
        }
        /// <summary>
        /// Starts the card service. ServiceSetting runs first so the event handlers are attached
        /// before Start can raise events. The startup registry entry is written only when Start
        /// returns true. The tray icon switches to the ON image on both outcomes.
        /// </summary>
        private void StartService()
        {
            ServiceSetting();
            // 서비스 시작
            if (_ksService.Start())
            {
                Util.SetRunRegistry(AppDefine.RegistryType, AppDefine.RegistryPath, "WelleRex", Path.Combine(AppDefine.ApplicationPath, "WelleRex.exe"), true);
            }

            using (MemoryStream iconStream = new MemoryStream(Resources.WELLEREX_ON_Icon))
            {
                icnWelleRex.Icon = new Icon(iconStream);
            }

            // Uses the same DaemonWebMode test that ServiceSetting uses to create _ksWebserver, so
            // the web server is started only when it was assigned.
            if (SelmelorConfig.Instance.DaemonWebMode != AppDefine.NONE_USE)
            {
                _ksWebserver.Start();
            }

        }
        /// <summary>
        /// Stops and disposes the service and the web server, detaches this form's handlers,
        /// switches the tray icon to OFF and releases the CAT manager. _ksService is set to null at
        /// the end. The next ServiceSetting then skips its detach step and takes KsService.Instance
        /// again.
        /// </summary>
        private void StopService()
        {
            // 서비스 중지
            // 데몬 서비스 중지
            _ksService.Stop();
            _ksService.Dispose();
            // 웹 모드가 꺼져 있으면 _ksWebserver 는 만들어지지 않았다
            _ksWebserver?.Dispose();
            // KsService 이벤트 해제
            _ksService.OnExceptionOccurred -= new EventHandler<string>(this.KsService_OnExceptionOccurred);
            _ksService.OnPOSDataReceived -= new EventHandler<string>(this.KsService_OnPOSDataReceived);
            _ksService.OnConnected -= new EventHandler(this.KsService_OnConnected);
            _ksService.OnDisconnected -= new EventHandler(this.KsService_OnDisconnected);
            //KsWebServer 이벤트 해제
            if (_ksWebserver != null)
            {
                _ksWebserver.OnPOSDataReceived -= new EventHandler<string>(this.KsService_OnPOSDataReceived);
            }

            // 단말기 데몬 서비스 On/Off
            using (MemoryStream iconStream = new MemoryStream(Resources.WELLEREX_OFF))
            {
                icnWelleRex.Icon = new Icon(iconStream);
            }

            ReleaseAdslCatManager();
            UtilApp.selmelorLog(LogTag.TRANSACTION, "서비스 중지 호출 && OnPOSDataReceived 해제");

            // KsService 초기화(재등록을 위한 세팅)
            _ksService = null;
        }
        /// <summary>
        /// Attaches this form's handlers to the service and, in web mode, to the web server.
        /// Detaching them first means repeated calls on the same instance do not attach a handler
        /// twice, which would make each POS message be handled twice. POS data from both the
        /// service and the web server is handled by the same KsService_OnPOSDataReceived.
        /// </summary>
        private void ServiceSetting()
        {

            if (_ksService != null)
            {
                // KsService 이벤트 해제
                _ksService.OnExceptionOccurred -= new EventHandler<string>(this.KsService_OnExceptionOccurred);
                _ksService.OnPOSDataReceived -= new EventHandler<string>(this.KsService_OnPOSDataReceived);
                _ksService.OnConnected -= new EventHandler(this.KsService_OnConnected);
                _ksService.OnDisconnected -= new EventHandler(this.KsService_OnDisconnected);
            }

            if (_ksWebserver != null)
            {
                _ksWebserver.OnPOSDataReceived -= new EventHandler<string>(this.KsService_OnPOSDataReceived);
            }

            // 초기화(다중 클래스의 이벤트 구독 해제 용이를 위해)
            _ksService = KsService.Instance;

            // 단말기 데몬 서비스 이벤트 등록
            _ksService.OnExceptionOccurred += new EventHandler<string>(this.KsService_OnExceptionOccurred);
            _ksService.OnPOSDataReceived += new EventHandler<string>(this.KsService_OnPOSDataReceived);
            _ksService.OnConnected += new EventHandler(this.KsService_OnConnected);
            _ksService.OnDisconnected += new EventHandler(this.KsService_OnDisconnected);

            // 통신 모드가 ServerMode or BothMode 일 때 웹서버 객체 초기화
            if (SelmelorConfig.Instance.DaemonWebMode != AppDefine.NONE_USE)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "OnPOSDataReceived 등록");
                _ksWebserver = KsWebServer.Instance;
                _ksWebserver.OnPOSDataReceived += new EventHandler<string>(this.KsService_OnPOSDataReceived);
            }
        }

        /// <summary>
        /// Runs only when isIniTransConfirm is set. Every reader, second reader, CAT and sign pad
        /// setting is wiped back to an empty port and version with a "38400" baud rate, saved, and
        /// shown as empty in the combos. After a loading indicator and a one-second pause, the
        /// device control handler runs as if its button was clicked, with a null sender. Because
        /// the method is async void, its caller continues as soon as the delay begins.
        /// </summary>
        private async void CheckDeviceRegistStart()
        {
            if (isIniTransConfirm)
            {
                SelmelorConfig.Instance.ReaderVersion = "";
                SelmelorConfig.Instance.ReaderPort = "";
                SelmelorConfig.Instance.ReaderBaudrate = "38400";
                SelmelorConfig.Instance.ReaderVersion2 = "";
                SelmelorConfig.Instance.ReaderPort2 = "";
                SelmelorConfig.Instance.ReaderBaudrate2 = "38400";
                SelmelorConfig.Instance.CatPort = "";
                SelmelorConfig.Instance.CatVersion = "";
                SelmelorConfig.Instance.SignpadPort = "";
                SelmelorConfig.Instance.SignpadBaudrate = "38400";

                cmbReaderPort.SelectedItem = "";
                cmbReaderBaudRate.SelectedItem = "38400";
                cmbSignPadPort.SelectedItem = "";
                cmbSignPadBaudRate.SelectedItem = "38400";
                cmbCATPort.SelectedItem = "";
                cmbCATBaudRate.SelectedItem = "38400";
                SetDeviceState();
                Ini.SelmelorConfigSave();

                KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Loading, "SELMELOR 설정 가져오는중..");
                await Task.Delay(1000);
                btnDeviceControl_Click(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds the notice FTP path from the configured server plus a fixed file path and shows
        /// the file contents in the scrolling label. The current update date is appended after a "
        /// / " separator. Empty or whitespace-only content is replaced by a message with
        /// AppDefine.LatestVersion.
        /// </summary>
        private async void GetFlowTextNotice()
        {
            string noticeToAddress = SelmelorConfig.Instance.DaemonFtpServer;
            string noticeToAddressNoticeFilePath = @"/WelleRex/notice/notice.txt";

            using (var ftpClient = new KsFtpClient(noticeToAddress + noticeToAddressNoticeFilePath))
            {
                try
                {

                    // A null result makes the Trim call throw. That case, and any FTP error, ends
                    // in the catch, which only logs the error and leaves the label text as it was.
                    string notice = await ftpClient.ReadFileContentAsync();

                    if (string.IsNullOrEmpty(notice.Trim()))
                    {
                        notice = "WelleRex 최신 버전 날짜: " + AppDefine.LatestVersion;
                    }
                    lblFlowText.Text = notice + " / 현재 WelleRex 버전 날짜: " + SelmelorConfig.Instance.DaemonUpdateDate;

                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1,"GetFlowTextNotice error occurred: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Fills all six device combo boxes. The ports are read, sorted and then passed through
        /// UtilApp.FilterPorts together with the three stored ports. The stored values are selected
        /// afterwards.
        /// </summary>
        private void SetSerialSettings()
        {
            ports = SerialPort.GetPortNames();
            if (ports != null)
            {
                Array.Sort(ports);
            }

            ports = UtilApp.FilterPorts(ports, SelmelorConfig.Instance.ReaderPort, SelmelorConfig.Instance.SignpadPort, SelmelorConfig.Instance.CatPort);

            cmbReaderPort.SetItems(ports);
            cmbReaderBaudRate.SetItems(CommDefine.Baudrates);
            cmbSignPadPort.SetItems(ports);
            cmbSignPadBaudRate.SetItems(CommDefine.Baudrates);
            cmbCATPort.SetItems(ports);
            cmbCATBaudRate.SetItems(CommDefine.Baudrates);

            // The reader port is not selected for a multi-pad reader version. The reader baud rate
            // is still selected in every case.
            if (!DeviceCategory.IsMultiPad(SelmelorConfig.Instance.ReaderVersion))
            {
                cmbReaderPort.SelectedItem = SelmelorConfig.Instance.ReaderPort;
            }
            cmbReaderBaudRate.SelectedItem = SelmelorConfig.Instance.ReaderBaudrate;
            cmbSignPadPort.SelectedItem = SelmelorConfig.Instance.SignpadPort;
            cmbSignPadBaudRate.SelectedItem = SelmelorConfig.Instance.SignpadBaudrate;
            cmbCATPort.SelectedItem = SelmelorConfig.Instance.CatPort;
            cmbCATBaudRate.SelectedItem = SelmelorConfig.Instance.CatBaudrate;

        }

        /// <summary>
        /// Shows the reader firmware update dialog for a device that is already connected. When it
        /// returns OK, the stored version string is rewritten. readerName must have at least four
        /// characters. Its last four are replaced by newVersion, so "KXR1001" with newVersion 1002
        /// becomes "KXR1002".
        /// </summary>
        private void StartDeviceUpdate(string selectedPort, int selectedBaudRate, string readerName, int newVersion)
        {
            // 하드웨어가 이미 연결되어 있는 상태에서 버전만 서버에서 받아 업데이트
            // 포트는 이미 검색하면서 가지고 있을 것

            using (ReaderUpdateDlg updateReaderDlg = new ReaderUpdateDlg(selectedPort, selectedBaudRate, readerName))
            {
                if (updateReaderDlg.ShowDialog() == DialogResult.OK)
                {
                    string updatedVersion = readerName.Remove(readerName.Length - 4) + newVersion.ToString();

                    // KNF_F2 readers do not get the stored version rewritten. For other readers,
                    // the device index decides whether ReaderVersion or ReaderVersion2 receives
                    // the new string. For all of them, the INI is still saved and the bottom info
                    // refreshed.
                    if (DeviceCategory.GetDeviceCategory(readerName) != DeviceCategoryEnum.KNF_F2)
                    {
                        // 멀티형1의 경우
                        if (DeviceCategory.GetDeviceIndex(readerName) == DeviceIndexEnum.Reader1)
                        {
                            SelmelorConfig.Instance.ReaderVersion = updatedVersion;
                        }
                        // 멀티형2의 경우
                        else if (DeviceCategory.GetDeviceIndex(readerName) == DeviceIndexEnum.Reader2)
                        {
                            SelmelorConfig.Instance.ReaderVersion2 = updatedVersion;
                        }
                    }

                    // A new IniFile for AppDefine.IniFilePath is created locally here. It has the
                    // same name as the Ini member used elsewhere in this form.
                    IniFile Ini = new IniFile(AppDefine.IniFilePath);
                    Ini.SelmelorConfigSave();
                    categoryBarUI.SetBottomInfo();
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, string.Format("{0}버전 업데이트 완료", newVersion));
                }
            }
        }
        /// <summary>
        /// Runs an action on the UI thread that owns control. Invoke blocks the calling thread
        /// until the action finishes, and exceptions from the action are raised back to that
        /// caller.
        /// </summary>
        public static void RunOnUIThread(Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action); // UI 스레드에서 실행
            }
            else
            {
                action(); // 이미 UI 스레드라면 바로 실행
            }
        }
        /// <summary>
        /// Migrates settings from the external INI at AppDefine.PathSelmelorIni into the
        /// application INI. If either file is missing, it logs and returns. Only sections and keys
        /// that already exist in the target are overwritten, so no new plain keys are added.
        /// </summary>
        private void SelmelorTransferProcess()
        {
            if (!File.Exists(AppDefine.PathSelmelorIni) || !File.Exists(AppDefine.IniFilePath))
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "Ini파일의 경로가 잘못되었습니다.");
                return;
            }
            var config1 = UtilApp.ParseIni(File.ReadAllLines(AppDefine.PathSelmelorIni));
            var config2 = UtilApp.ParseIni(File.ReadAllLines(AppDefine.IniFilePath));



            foreach (var section in config1.Keys)
            {
                // Sections missing from the target are skipped here. They can still take part in
                // the multi_van step below.
                if (config2.ContainsKey(section))
                {
                    foreach (var key in config1[section].Keys)
                    {
                        // 예외 처리: daemon 섹션에서 version, updatedate는 건너뜀
                        if (section.Equals("daemon", StringComparison.OrdinalIgnoreCase) &&
                            (key.Equals("version", StringComparison.OrdinalIgnoreCase) || key.Equals("updatedate", StringComparison.OrdinalIgnoreCase)))
                        {
                            UtilApp.selmelorLog(LogTag.AGENT_MSG,"version, updatedate는 가져오지 않음");
                            continue;
                        }

                        // 예외 처리: reader, signpad 섹션 전체 건너뜀
                        if (section.Equals("reader", StringComparison.OrdinalIgnoreCase) ||
                            section.Equals("signpad", StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        // 예외 처리: cat 섹션에서 port 건너뜀
                        if (section.Equals("cat", StringComparison.OrdinalIgnoreCase) &&
                            key.Equals("port", StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        
                        if (config2[section].ContainsKey(key))
                        {
                            config2[section][key] = config1[section][key];
                        }
                    }
                }
            }
            // 2. 변수 준비
            List<string> multiVanLines = new List<string>();
            // idxCnt counts the sections that qualify as multi_van entries.
            int idxCnt = 0;
            // A section qualifies only when it has all six of these keys. They are written in this
            // fixed order after each "code=" line.
            string[] requiredKeys = { "ip", "port", "option", "rate", "usefg", "count" };

            // 3. 원본 ini에서 기존 섹션 중 알려진 key가 아닌 섹션 찾기
            foreach (var section in config1.Keys)
            {
                // Only sections that UtilApp.IsKnownSection rejects are read as entries. With two
                // such sections, "A" and "B", both complete, idxcnt becomes 2 and the lines are
                // code=A, its six key lines, then code=B and its six key lines.
                if (!UtilApp.IsKnownSection(section)) // 알려진 섹션이 아닐 때만
                {
                    var dict = config1[section];

                    // 필수 키가 모두 존재하는지 확인
                    bool isValid = true;
                    foreach (var key in requiredKeys)
                    {
                        if (!dict.ContainsKey(key))
                        {
                            isValid = false;
                            break;
                        }
                    }

                    if (isValid)
                    {
                        idxCnt++;
                        multiVanLines.Add($"code={section}");
                        foreach (var key in requiredKeys)
                        {
                            multiVanLines.Add($"{key}={dict[key]}");
                        }
                    }
                }
            }

            // 4. 대상 ini에 [multi_van] 섹션 및 cnt만 병합
            if (idxCnt > 0)
            {
                // 기존 코드 섹션 초기화
                config2["_custom_multi_van_lines"] = new Dictionary<string, string>();
                // The whole [multi_van] block is stored as one text value under the "__raw" key of
                // a separate "_custom_multi_van_lines" entry. How that block is written to the
                // file is left to UtilApp.WriteIni. No block is added when no section qualifies.
                config2["_custom_multi_van_lines"]["__raw"] =
                        $"[multi_van]\nidxcnt={idxCnt}\n{string.Join("\n", multiVanLines)}";
            }

            // 5. 저장
            UtilApp.WriteIni(AppDefine.IniFilePath, config2);

            UtilApp.selmelorLog(LogTag.AGENT_MSG, "INI 병합 및 multi_van 추가 완료");
        }

        /// <summary>
        /// Keeps the open child forms at a fixed offset from the main form during a drag. Each form
        /// goes to (X + 151, Y + 36). ShadowBackground is then moved to (X + 152, Y + 38), one
        /// pixel right and two down. The reader controls and CAT reset button are hidden while any
        /// child form is open, and MouseUp shows them again.
        /// </summary>
        private void MoveChildForms()
        {
            Form[] childForms = new[]
            {
                Application.OpenForms["MainPayment"],
                Application.OpenForms["ConfigBar"],
                Application.OpenForms["ShadowBackground"],
                Application.OpenForms["ConfigApproval"],
                Application.OpenForms["ConfigDevices"],
                Application.OpenForms["ConfigWelleRex"]
            };

            foreach (Form childForm in childForms)
            {
                if (childForm != null)
                {
                    lblReaderBaudRate.Visible
                        = cmbReaderBaudRate.Visible
                        = cmbReaderPort.Visible
                        = lblReaderPort.Visible
                        = lblReader.Visible
                        = btnReaderConnect.Visible
                        = btnResetCAT.Visible
                        = lblSeperateLine3.Visible = false;
                    childForm.Location = new Point(this.Location.X + 151, this.Location.Y + 36);

                    if (childForm is ShadowBackground)
                    {
                        childForm.Location = new Point(this.Location.X + 152, this.Location.Y + 38);
                    }
                }
            }
        }
        /// <summary>
        /// Minimizes every open named child form and stops the notice ticker. TransactionHistory is
        /// the only child that is closed instead of kept, so it is not restored later. The null
        /// check on flowTimer allows this to run before the timer exists.
        /// </summary>
        private void MinimizeChildForms()
        {
            Form[] childForms = new[]
                {
                Application.OpenForms["MainPayment"],
                Application.OpenForms["ConfigBar"],
                Application.OpenForms["ShadowBackground"],
                Application.OpenForms["ConfigApproval"],
                Application.OpenForms["ConfigDevices"],
                Application.OpenForms["ConfigWelleRex"],
                Application.OpenForms["TransactionHistory"]
            };
            foreach (Form childForm in childForms)
            {
                if (childForm != null)
                {
                    childForm.WindowState = FormWindowState.Minimized;
                }
                if (childForm is TransactionHistory)
                {
                    childForm.Close();
                }
            }
            if (flowTimer != null)
            {
                flowTimer.Stop();
            }
        }
        /// <summary>
        /// Restores the open child forms to Normal at full opacity and restarts the notice ticker.
        /// Unlike the tray restore, ConfigBar stays fully opaque here, and ShadowBackground is
        /// given its own opacity value.
        /// </summary>
        private void RestoreChildForms()
        {
            Form[] childForms = new[]
          {
                Application.OpenForms["MainPayment"],
                Application.OpenForms["ConfigBar"],
                Application.OpenForms["ShadowBackground"],
                Application.OpenForms["ConfigApproval"],
                Application.OpenForms["ConfigDevices"],
                Application.OpenForms["ConfigWelleRex"],
            };
            foreach (Form childForm in childForms)
            {
                if (childForm != null)
                {
                    childForm.WindowState = FormWindowState.Normal;
                    childForm.Opacity = 1;

                    if (childForm is ShadowBackground)
                    {
                        childForm.Opacity = 50;
                    }
                }
            }
            if (flowTimer != null)
            {
                flowTimer.Start();
            }
        }
        /// <summary>
        /// Converts the screen cursor position to this form's client coordinates and checks whether
        /// it falls inside pnlOption's location and size.
        /// </summary>
        private bool IsPanelClicked()
        {
            Point cursorPosition = this.PointToClient(Cursor.Position);
            Rectangle panelBounds = new Rectangle(pnlOption.Location, pnlOption.Size);

            return panelBounds.Contains(cursorPosition);
        }

        /// <summary>
        /// Shows a countdown dialog after the service starts. When the countdown ends, the form
        /// minimizes to the tray. Cancelling the countdown does nothing, so the window stays open.
        /// </summary>
        private void ShowServiceDialog()
        {
            KSTimerDialog timerDialog = KSTimerDialog.GetInstance("서비스가 시작되었습니다.\n잠시후 프로그램이 최소화됩니다.", MINIMIZE_TIMEOUT);
            timerDialog.OnCountdownFinished += () =>
            {
                this.MinimizedWelleRex();
            };
            timerDialog.OnCountdownCanceled += () =>
            {
            };
            timerDialog.StartCountdown();
        }

        #endregion

        #region "도움말 백그라운드 색상 수정"
        /// <summary>
        /// Called on activation and when the help list closes, so the help button does not keep its
        /// highlight.
        /// </summary>
        public void Btn_Help_BackColor()
        {
            btnHelp.BackColor = ColorManager.White();
        }
        #endregion
    }
}
