/*
 * Holds the main window's navigation between the home view, the payment window and the settings
 * bar, plus shutdown cleanup. The home, payment and option button handlers share the mainPayment,
 * configBar and shadowBackground fields, and they close the approval, devices and WelleRex setting
 * windows by form name through Application.OpenForms. Closing the window hides and disposes the
 * tray icon, disposes any open child forms and the slide timer, and releases the ADSL
 * EncCatManager, which may also be referenced by the TransactionViewModel singleton.
 */
using C1.Win.C1Input;
using System;
using System.Windows.Forms;

namespace WelleRex
{
    public partial class MainHome : Form
    {
        /// <summary>
        /// The payment handler hides the flow text panel when it first shows the payment window,
        /// and the home handler shows it again.
        /// </summary>
        public void PnlFlowTextUnVisiable()
        {
            pnlFlowText.Visible = false;
        }

        public void PnlFlowTextVisiable()
        {
            pnlFlowText.Visible = true;
        }

        /// <summary>
        /// ADSL용 EncCatManager 강제 해제
        /// </summary>
        public void ReleaseAdslCatManager()
        {
            // When no ADSL manager exists this does nothing, so a second call finds null and
            // returns without disposing again.
            if (_adslCatManager != null)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, $"ADSL용 EncCatManager 강제 해제 (포트: {SelmelorConfig.Instance.CatUseAdslPort})");

                // The transaction view model may hold this same instance as its _ecsr, so that
                // reference is cleared first and is not left pointing at a disposed manager.
                if (TransactionViewModel.GetInstance()._ecsr == _adslCatManager)
                {
                    TransactionViewModel.GetInstance()._ecsr = null;
                }

                _adslCatManager.Dispose(true);
                _adslCatManager = null;
            }
        }

        /// <summary>
        /// MainHome 폼 내 모든 폼 종료 처리 하기
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "사용자 선택에 의한 프로그램종료");
            
            // TrayIcon 제거
            this.icnWelleRex.Visible = false;
            // The icon is hidden before it is disposed so it leaves the notification area as the
            // window closes.
            this.icnWelleRex.Dispose();
            
            base.OnFormClosed(e);
            UIHelper.disposeImages();  // UI 자원 정리

            // ✅ 완전한 자식 폼 정리
            var childForms = new[]
            {
            Application.OpenForms["MainPayment"],
            Application.OpenForms["ConfigBar"],
            Application.OpenForms["ShadowBackground"],
            Application.OpenForms["ConfigApproval"],
            Application.OpenForms["ConfigDevices"],
            Application.OpenForms["ConfigWelleRex"]
            };

            // Application.OpenForms returns null for a name with no open form, so missing windows
            // are skipped by the null-conditional call.
            foreach (var form in childForms)
            {
                form?.Dispose();
            }

            // ✅ Timer 정리
            if (slideTimer != null)
            {
                slideTimer.Dispose();
            }

            // ✅ ADSL EncCatManager 정리
            ReleaseAdslCatManager();

            base.OnFormClosed(e);
        }

        public void btnMainHome_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "MainHome : btnMainHome 메인홈 버튼 클릭");
            categoryBarUI.MainHomeClickedUI();
            UIHelper.SetMainStatusInfo();
            // The device state is refreshed only when the service exists and IsStart reports
            // false.
            if (_ksService != null)
            {
                if (!_ksService.IsStart()) UIHelper.SetDeviceState();
            }
            PnlFlowTextVisiable();

            // A live payment window is closed and disposed so the home view is not covered by it.
            MainPayment mainPayment = MainPayment.GetInstance();
            if (mainPayment != null && !mainPayment.IsDisposed)
            {
                mainPayment.Close();
                mainPayment.Dispose();
                mainPayment = null;
            }

            // 설정창이 열려있다면, 설정창은 Close(버튼 이벤트 발생시 ShadowBackground가 Close됨), 설정창으로 띄웠던 ShadowBackground는 강제로 Focus 시킴.
            if (configBar != null && !configBar.IsDisposed)
            {
                // Only the detail setting windows are closed here; the config bar stays, and focus
                // moves to the shadow background that was shown with it.
                Close_ConfigApproval();
                Close_ConfigDevices();
                Close_ConfigWelleRex();

                shadowBackground.Focus();
            }
        }

        public void btnMainPay_Click(object sender, EventArgs e)
        {
            categoryBarUI.MainPaymentClickedUI();
            // There are three cases: no window or a disposed one creates and shows a new owned
            // window and hides the flow text; a hidden window is shown; a visible window is
            // toggled.
            if (mainPayment == null || mainPayment.IsDisposed)
            {
                mainPayment = MainPayment.GetInstance();
                mainPayment.Show(this);
                PnlFlowTextUnVisiable();
            }
            else
            {
                if (!mainPayment.Visible)
                {
                    mainPayment.Visible = true;
                }
                else
                {
                    if (mainPayment.Visible)
                    {
                        mainPayment.ClickPaymentToggle();
                    }
                }
            }

            // 설정창이 열려있다면, 설정창은 Close(버튼 이벤트 발생시 ShadowBackground가 Close됨), 설정창으로 띄웠던 ShadowBackground는 강제로 Focus 시킴.
            if (configBar != null && !configBar.IsDisposed)
            {
                Close_ConfigApproval();
                Close_ConfigDevices();
                Close_ConfigWelleRex();

                shadowBackground.Focus();
            }
        }

        public void btnMainOption_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "MainHome : btnMainOption 설정 버튼 클릭");

            // The detail setting windows are closed on every click, so only the config bar remains
            // afterwards.
            Close_ConfigApproval();
            Close_ConfigDevices();
            Close_ConfigWelleRex();

            if (configBar == null || configBar.IsDisposed)
            {
                // The shadow background is created and shown first because the ConfigBar
                // constructor receives it.
                shadowBackground = new ShadowBackground(this);
                shadowBackground.Show();
                configBar = new ConfigBar(this, shadowBackground);
                configBar.Show(this);
            }
            else
            {
                if (!configBar.Visible)
                {
                    configBar.Visible = true;
                }
                else
                {
                    // When the bar is already visible and active, the method returns before the
                    // opacity check and the category bar update.
                    if (Form.ActiveForm == configBar)
                    {
                        return;
                    }
                }
            }

            // A bar with zero opacity is closed and rebuilt together with a fresh shadow
            // background.
            if (configBar.Opacity == 0)
            {
                configBar.Close();
                shadowBackground = new ShadowBackground(this);
                shadowBackground.Show();
                configBar = new ConfigBar(this, shadowBackground);
                configBar.Show(this);
            }

            categoryBarUI.MainConfigClickedUI();
        }

        public void Close_ConfigApproval()
        {
            // Forms are looked up by their Name, and each is closed and then disposed only if it
            // is still alive.
            var configApproval = Application.OpenForms["ConfigApproval"];
            if (configApproval != null && !configApproval.IsDisposed)
            {
                configApproval.Close();
                configApproval.Dispose();
            }
        }
        public void Close_ConfigDevices()
        {
            var configDevices = Application.OpenForms["ConfigDevices"];
            if (configDevices != null && !configDevices.IsDisposed)
            {
                configDevices.Close();
                configDevices.Dispose();
            }
        }

        public void Close_ConfigWelleRex()
        {
            var configWelleRex = Application.OpenForms["ConfigWelleRex"];
            if (configWelleRex != null && !configWelleRex.IsDisposed)
            {
                configWelleRex.Close();
                configWelleRex.Dispose();
                configWelleRex = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // TrayIcon 제거 (종결자에서 불릴 때(disposing=false)는 다른 개체와 창을 건드리지 않는다: Mono 는 여기서 X 를 기다리다 종료가 40초 늦어진다)
            if (disposing)
            {
                this.icnWelleRex.Visible = false;
            }

            // The designer components container is disposed only on the explicit disposing path,
            // and never from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
