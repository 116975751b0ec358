/*
 * Loads the stored settings into a configuration form and keeps the form's layout in step as
 * options change. SetFromDisplay reads the shared config instance and the application settings,
 * sets the toggle buttons and the flag fields, and then calls the layout helpers, which show, hide
 * and move controls up or down. The four cash-receipt radio handlers call CashICUIChange only when
 * the business-number row's visibility disagrees with the chosen mode, so each transition moves
 * controls once. The colour panels open a colour dialog and record the prior colour in a pre*
 * field. Closing the form detaches handlers and disposes images.
 */
using C1.Win.C1Input;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    public partial class ConfigWelleRex : Form
    {
        /// <summary>
        /// The layout helpers called here move controls relative to their current Y positions, so
        /// the result depends on this running once against the designer layout.
        /// </summary>
        private void SetFromDisplay()
        {
            txtPortNO.Width = txtPortNO.Width - 1;
            txtPortNO.Text = SelmelorConfig.Instance.DaemonPort;

            // Any web mode other than NONE_USE counts as in use.
            if (SelmelorConfig.Instance.DaemonWebMode == AppDefine.NONE_USE)
            {
                // 미사용
                rdoWebPort.Checked = false;
                txtWebPort.Text = "";
            }
            else
            {
                // 사용
                rdoWebPort.Checked = true;
                // A non-NONE_USE value is rewritten as USE, so the save below stores the standard
                // flag rather than whatever value was read.
                SelmelorConfig.Instance.DaemonWebMode = AppDefine.USE;

                // 기문이 다르더라도 ini에 기입된 Port정보가 없으면 27098로 Default 설정
                if (string.IsNullOrEmpty(SelmelorConfig.Instance.DaemonWebPort.Trim()))
                {
                    // The assignment is chained, so a blank or whitespace-only stored port puts
                    // the default into both the config and the text box.
                    SelmelorConfig.Instance.DaemonWebPort = txtWebPort.Text = "27098";
                }
                else
                {
                    txtWebPort.Text = SelmelorConfig.Instance.DaemonWebPort;
                }

                // The save runs only in this branch, where the mode flag or the default port may
                // have changed. The NONE_USE branch changes nothing that is stored.
                ini.SelmelorConfigSave();
            }

            // 카드UI 표시 옵션
            if (SelmelorConfig.Instance.DaemonCardUi == AppDefine.USE)
            {
                // Throughout this method Button1 matches the enabled or true state of each option
                // and Button2 matches the disabled or false state.
                btnToggleCardUI.PerformButton1Click(); // 토글 버튼 업데이트 
                _isCardUIUse = true;
                // Only the card-UI branch reshapes the layout, by pulling the lower controls up.
                // The other branch leaves them at their designer positions.
                CardUIChange();
            }
            else
            {
                btnToggleCardUI.PerformButton2Click(); // 토글 버튼 업데이트
                _isCardUIUse = false;
            }
            // This runs in both branches. The colours and size it sets are overwritten near the
            // end of this method by the saved panel colours and the stored font rate.
            CardUIUseStateChange();

            // 무인결제창 숨김 설정
            if (SelmelorConfig.Instance.DaemonPos_x == "-5000")
            {
                // Only a stored X position of exactly "-5000" counts as hidden. Any other string,
                // including an empty one, leaves the window shown.
                _isDlgHide = true;
                btnToggleDlgHide.PerformButton1Click(); // 토글 버튼 업데이트 
            }
            else
            {
                _isDlgHide = false;
                btnToggleDlgHide.PerformButton2Click(); // 토글 버튼 업데이트
            }

            // 간편결제 전용 단말기 PIN 옵션
            if (SelmelorConfig.Instance.SignpadCashicNoPin == AppDefine.NONE_USE)
            {
                // The flag is the reverse of the stored value: NONE_USE sets _isNoPIN to true. A
                // value that is neither constant leaves both the flag and the toggle as they were.
                _isNoPIN = true;
                btnToggleNoPIN.PerformButton1Click(); // 토글 버튼 업데이트 
            }
            else if (SelmelorConfig.Instance.SignpadCashicNoPin == AppDefine.USE)
            {
                _isNoPIN = false;
                btnToggleNoPIN.PerformButton2Click(); // 토글 버튼 업데이트
            }

            // 간편결제 모드 설정
            rdoSelectCheck.CheckedChanged -= new EventHandler(rdoSelectCheck_CheckedChanged);
            // The four radio handlers are detached before a button is checked in code, so
            // CashICUIChange does not move controls during loading. InitailaizeCashICUIChange does
            // the first layout instead.
            rdoSelectAll.CheckedChanged -= new EventHandler(rdoSelectAll_CheckedChanged);
            rdoNoneUse.CheckedChanged -= new EventHandler(rdoNoneUse_CheckedChanged);
            rdoAutoCheck.CheckedChanged -= new EventHandler(rdoAutoCheck_CheckedChanged);

            // The pair of flags (first, check-select) picks one radio: USE/USE is select-check,
            // NONE_USE/USE is select-all, NONE_USE/NONE_USE is none, USE/NONE_USE is auto-check.
            // If either flag holds another value, no button is checked here.
            if (SelmelorConfig.Instance.CreditCashIcFirst == AppDefine.USE && SelmelorConfig.Instance.CreditCashCheckSel == AppDefine.USE)
            {
                // 간편결제 선택형 + 현금영수증만 선택
                rdoSelectCheck.Checked = true;
            }
            else if (SelmelorConfig.Instance.CreditCashIcFirst == AppDefine.NONE_USE && SelmelorConfig.Instance.CreditCashCheckSel == AppDefine.USE)
            {
                // 간편결제 전용 + 현금영수증만 선택
                rdoSelectAll.Checked = true;
            }
            else if (SelmelorConfig.Instance.CreditCashIcFirst == AppDefine.NONE_USE && SelmelorConfig.Instance.CreditCashCheckSel == AppDefine.NONE_USE)
            {
                // 간편결제 전용 + 미발행
                rdoNoneUse.Checked = true;
            }
            else if (SelmelorConfig.Instance.CreditCashIcFirst == AppDefine.USE && SelmelorConfig.Instance.CreditCashCheckSel == AppDefine.NONE_USE)
            {
                // 간편결제 자동인식
                rdoAutoCheck.Checked = true;
            }

            // 간편결제 가맹 사업자번호
            txtBizNum.Text = SelmelorConfig.Instance.CreditBiznum;

            // The handlers are reattached only after the radio state and the business number are
            // set, so later user clicks drive the layout.
            rdoSelectCheck.CheckedChanged += new EventHandler(rdoSelectCheck_CheckedChanged);
            rdoSelectAll.CheckedChanged += new EventHandler(rdoSelectAll_CheckedChanged);
            rdoNoneUse.CheckedChanged += new EventHandler(rdoNoneUse_CheckedChanged);
            rdoAutoCheck.CheckedChanged += new EventHandler(rdoAutoCheck_CheckedChanged);

            // This decides from the stored first flag compared with "1", not from the radio
            // buttons just checked.
            InitailaizeCashICUIChange();

            // WatchDog
            if (SelmelorConfig.Instance.DaemonWatchdog == AppDefine.USE)
            {
                _isWatchdogUse = true;
                btnToggleWatchDog.PerformButton1Click(); // 토글 버튼 업데이트 
                // Both branches call WatchDogUI, which uses the flag just set to show or hide the
                // timeout controls and to place the separator.
                WatchDogUI();
            }
            else
            {
                _isWatchdogUse = false;
                btnToggleWatchDog.PerformButton2Click(); // 토글 버튼 업데이트
                WatchDogUI();
            }

            // 당사 로그서버 전송
            if (AppDefine.IsNoneUse(SelmelorConfig.Instance.LogServer))
            {
                // 미사용
                _isLogServerUse = false;
                btnToggleLogServer.PerformButton2Click(); // 토글 버튼 업데이트
            }
            else
            {
                btnToggleLogServer.PerformButton1Click(); // 토글 버튼 업데이트 
            }

            // 자동 업데이트 가능 여부
            if (AppDefine.IsNoneUse(SelmelorConfig.Instance.DaemonAutoUpdate))
            {
                _isAutoUpdate = false;
                btnToggleAutoUpdate.PerformButton2Click(); // 토글 버튼 업데이트
            }
            else
            {
                btnToggleAutoUpdate.PerformButton1Click(); // 토글 버튼 업데이트 
            }

            // 윈도우 서비스 Start
            if (SelmelorConfig.Instance.DaemonServiceStart == AppDefine.NONE_USE)
            {
                // 미사용
                _isServiceStart = false;
                btnToggleServiceStart.PerformButton2Click(); // 토글 버튼 업데이트
            }
            else
            {
                btnToggleServiceStart.PerformButton1Click(); // 토글 버튼 업데이트 
            }

            // 폰트 조정
            lblPortSetting.Font = lblWatchDogSetting.Font = lblServiceStart.Font = FontManager.TitleFont();
            // Each later group copies the Font of a label that was already assigned, so all
            // controls in a group share one Font object from the manager.
            lblAutoUpdateOption.Font = lblLogServerSetting.Font = lblCashICSetting.Font = lblPayWindowSetting.Font = lblPortSetting.Font;
            lblCardUI.Font = lblPosition.Font = lblWindowSetting.Font = lblDlgHide.Font = lblAutoUpdate.Font = lblNoPIN.Font = lblCashICSelect.Font = lblLogServer.Font = lblServieStartUse.Font = FontManager.Bold11Font();
            lblWatchDog.Font = lblTimeOut.Font = lblCardUI.Font;

            btnPayPosition.Font = btnSignPosition.Font = btnPINPosition.Font = FontManager.RegularBtn10Font();
            lblNoneUse.Font = lblAutoCheck.Font = lblSelectCheck.Font = lblSelectAll.Font = btnPayPosition.Font;

            lblPaymentSize.Font = lblPaymentColor.Font = lblSize.Font = lblBackColor.Font = FontManager.Bold9Font();
            lblTitleForeColor.Font = lblInfoForeColor.Font = lblPaymentSize.Font;

            lblAllCard.Font = lblCheck.Font = FontManager.Regular8Font();
            lblCheck2.Font = lblCheck.Font;
            lblIFPort.Font = FontManager.EngFont();

            // Each colour panel and its matching pre* field take the saved colour. This replaces
            // the defaults that CardUIUseStateChange set earlier in the method.
            pnlBackColor.BackColor = preBackColor = WelleRex.Properties.Settings.Default.Payment_Form_BackColor;

            pnlTitleForeColor.BackColor = preTitleColor = WelleRex.Properties.Settings.Default.Payment_Form_TitleForeColor;

            pnlInfoForeColor.BackColor = preInfoColor = WelleRex.Properties.Settings.Default.Payment_Form_InfoForeColor;

            // The stored rate string is selected after CardUIUseStateChange has removed the "2.0"
            // item whenever card UI is off.
            cmbPaymentDlgSize.SelectedItem = SelmelorConfig.Instance.DaemonFontRate;
        }

        /// <summary>
        /// The lock state is the image reference itself. A reference equal to originImage means
        /// locked, and clicking unlocks. Unlocking enables both port boxes and resets their text to
        /// black; locking only disables them.
        /// </summary>
        private void LockToggleChanged()
        {
            if (btnLock.Image == originImage)
            {
                btnLock.Image = resizedImgOptionUnLock;
                txtPortNO.Enabled = txtWebPort.Enabled = true;
                txtPortNO.ForeColor = txtWebPort.ForeColor = ColorManager.Black();
            }
            else
            {
                btnLock.Image = originImage;
                txtPortNO.Enabled = txtWebPort.Enabled = false;
            }
        }

        /// <summary>
        /// With card UI on, the size is fixed at "2.0", the panels are set to white background with
        /// black text, and the size and colour controls are hidden. With card UI off, the "2.0"
        /// item is removed, "1.0" is selected, the origin colours come back, and the same controls
        /// are shown.
        /// </summary>
        private void CardUIUseStateChange()
        {
            if (_isCardUIUse)
            {
				cmbPaymentDlgSize.SelectedItem = "2.0";

                pnlBackColor.BackColor = ColorManager.White();
                pnlTitleForeColor.BackColor = pnlInfoForeColor.BackColor = ColorManager.Black();

                cmbPaymentDlgSize.Visible = lblBackColor.Visible = lblInfoForeColor.Visible = lblTitleForeColor.Visible =
                    pnlBackColor.Visible = pnlInfoForeColor.Visible = pnlTitleForeColor.Visible =
                    lblSize.Visible = lblX.Visible = horiznonSeperate.Visible = vertiacalSeperate.Visible = lblPaymentSize.Visible = lblPaymentColor.Visible = false;
            }
            else
            {
                cmbPaymentDlgSize.Remove("2.0");
                cmbPaymentDlgSize.SelectedItem = "1.0";

                pnlBackColor.BackColor = originBackColor;
                pnlTitleForeColor.BackColor = originTitleColor;
                pnlInfoForeColor.BackColor = originInfoColor;

                cmbPaymentDlgSize.Visible = lblBackColor.Visible = lblInfoForeColor.Visible = lblTitleForeColor.Visible =
                    pnlBackColor.Visible = pnlInfoForeColor.Visible = pnlTitleForeColor.Visible =
                    lblSize.Visible = lblX.Visible = horiznonSeperate.Visible = vertiacalSeperate.Visible = lblPaymentSize.Visible = lblPaymentColor.Visible = true;
            }
        }

        /// <summary>
        /// Every control below a threshold moves 33 pixels. When card UI is on, controls move up
        /// and the threshold sits 16 px below the info colour panel. When it is off, controls move
        /// down and the threshold sits 16 px below the reset button. For example, with the panel
        /// bottom at 300 the threshold is 316, so a control at Y 340 moves to 307 and one at 310
        /// stays.
        /// </summary>
        private void CardUIChange()
        {
            int deletePos;
            int deleteUnit = 33;

            if (_isCardUIUse)
            {
                seperateHorizon.Location = new System.Drawing.Point(seperateHorizon.Location.X, btnOriginSetting.Bottom + 16);
                foreach (System.Windows.Forms.Control control in Controls)
                {
                    deletePos = pnlInfoForeColor.Bottom + 16;
                    // The separator is skipped because it was already placed directly above.
                    if (control != seperateHorizon)
                        if (control.Location.Y > deletePos)
                            control.Location = new System.Drawing.Point(control.Location.X, control.Location.Y - deleteUnit);
                }
            }
            else
            {
                seperateHorizon.Location = new System.Drawing.Point(seperateHorizon.Location.X, pnlInfoForeColor.Bottom + 16);
                foreach (System.Windows.Forms.Control control in Controls)
                {
                    deletePos = btnOriginSetting.Bottom + 16;
                    if (control != seperateHorizon)
                        if (control.Location.Y > deletePos)
                            control.Location = new System.Drawing.Point(control.Location.X, control.Location.Y + deleteUnit);
                }
            }
        }

        /// <summary>
        /// CheckedChanged also fires for the radio being unchecked, so the handler acts only for
        /// the checked one. The visibility guard stops a second collapse when switching between the
        /// two modes that both hide the business-number row.
        /// </summary>
        private void rdoNoneUse_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoNoneUse.Checked)
            {
                if (txtBizNum.Visible)
                {
                    CashICUIChange();
                }
            }
        }

        /// <summary>
        /// The row is expanded only if it is hidden now, so moving between auto-check and
        /// select-check moves nothing.
        /// </summary>
        private void rdoAutoCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoAutoCheck.Checked)
            {
                if (!txtBizNum.Visible)
                {
                    CashICUIChange();
                }
            }
        }

        /// <summary>
        /// This is the same guard as the none option: collapse only when the row is visible.
        /// </summary>
        private void rdoSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoSelectAll.Checked)
            {
                if (txtBizNum.Visible)
                {
                    CashICUIChange();
                }
            }
        }

        /// <summary>
        /// This is the same guard as auto-check: expand only when the row is hidden.
        /// </summary>
        private void rdoSelectCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoSelectCheck.Checked)
            {
                if (!txtBizNum.Visible)
                {
                    CashICUIChange();
                }
            }
        }

        /// <summary>
        /// When the option is on, the timeout combo sits 4 px above its label's top and the
        /// separator sits 16 px below the combo. When it is off, the separator sits 16 px below the
        /// toggle.
        /// </summary>
        private void WatchDogUI()
        {
            if (_isWatchdogUse)
            {
                lblTimeOut.Visible = lblWatchDogScope.Visible = cboWatchDog.Visible = lblSecond.Visible = true;
                cboWatchDog.Top = lblTimeOut.Top - 4;
                lblWatchDogSeperate.Location = new System.Drawing.Point(lblWatchDogSeperate.Location.X, cboWatchDog.Bottom + 16);
            }
            else
            {
                lblTimeOut.Visible = lblWatchDogScope.Visible = cboWatchDog.Visible = lblSecond.Visible = false;
                lblWatchDogSeperate.Location = new System.Drawing.Point(lblWatchDogSeperate.Location.X, btnToggleWatchDog.Bottom + 16);
            }
        }

        /// <summary>
        /// Only digits and backspace (8) pass the first check. Once the text has 10 characters,
        /// every non-control key is blocked, and Enter (13) is always swallowed. For example,
        /// typing "5" into "1234567890" is rejected, but backspace still works.
        /// </summary>
        private void txtBizNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsDigit(e.KeyChar) || e.KeyChar == 8))
                e.Handled = true;

            if (txtBizNum.Text.Length >= 10)
            {
                if (!char.IsControl(e.KeyChar))
                {
                    e.Handled = true;
                }
            }

            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The move step is the text box height plus spacePadding. For example, a height of 23 with
        /// padding 10 gives 33. Showing the row pushes down the controls below rdoSelectAll.Bottom
        /// + 10. Hiding it pulls up the controls below txtBizNum.Bottom + 10. The row's own
        /// controls and the separator are excluded and placed afterwards.
        /// </summary>
        private void CashICUIChange()
        {
            int deletePos;
            int deleteUnit = txtBizNum.Height + spacePadding;

            if (rdoAutoCheck.Checked || rdoSelectCheck.Checked)
            {
                txtBizNum.Visible = lblBizNum.Visible = BizNumScope.Visible = true;
                deletePos = rdoSelectAll.Bottom + 10;
                foreach (System.Windows.Forms.Control control in Controls)
                {
                    if (control != cashICSeperate && control != txtBizNum && control != lblBizNum && control != BizNumScope)
                    {
                        if (control.Location.Y > deletePos)
                            control.Location = new System.Drawing.Point(control.Location.X, control.Location.Y + deleteUnit);
                    }
                }
                // After the other controls have moved, the text box is lined up with its label,
                // and the separator goes 10 px below the box.
                txtBizNum.Top = lblBizNum.Location.Y;
                cashICSeperate.Location = new System.Drawing.Point(cashICSeperate.Location.X, txtBizNum.Bottom + 10);
            }
            else if (rdoSelectAll.Checked || rdoNoneUse.Checked)
            {
                txtBizNum.Visible = lblBizNum.Visible = BizNumScope.Visible = false;
                deletePos = txtBizNum.Bottom + 10;
                foreach (System.Windows.Forms.Control control in Controls)
                {
                    if (control != cashICSeperate && control != txtBizNum && control != lblBizNum && control != BizNumScope)
                    {
                        if (control.Location.Y > deletePos)
                            control.Location = new System.Drawing.Point(control.Location.X, control.Location.Y - deleteUnit);
                    }
                }
                cashICSeperate.Location = new System.Drawing.Point(cashICSeperate.Location.X, rdoSelectAll.Bottom + 10);
            }
        }

        /// <summary>
        /// This only collapses the row, using a fixed 43 px step and a 16 px margin, unlike the
        /// height-based step in CashICUIChange. When the flag is "1", the designer layout is kept.
        /// </summary>
        private void InitailaizeCashICUIChange()
        {
            int deleteUnit = 43;
            int deletePos;

            if (SelmelorConfig.Instance.CreditCashIcFirst == "1")
            {
                txtBizNum.Visible = lblBizNum.Visible = BizNumScope.Visible = true;
            }
            else
            {
                txtBizNum.Visible = lblBizNum.Visible = BizNumScope.Visible = false;
                cashICSeperate.Location = new System.Drawing.Point(cashICSeperate.Location.X, rdoSelectAll.Bottom + 16);
                foreach (System.Windows.Forms.Control control in Controls)
                {
                    // Hiding the text box does not change its Bottom, so the threshold still
                    // measures from where the row sits.
                    deletePos = txtBizNum.Bottom + 16;
                    if (control != cashICSeperate)
                    {
                        if (control.Location.Y > deletePos)
                        {
                            control.Location = new System.Drawing.Point(control.Location.X, control.Location.Y - deleteUnit);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The panel's current colour is recorded in preBackColor before the dialog opens. The
        /// choice is written back only on OK, so after a cancel the panel and preBackColor match.
        /// The using block disposes the dialog on every path.
        /// </summary>
        private void pnlBackColor_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : pnlBackColor 배경색 색 변경 다이알로그 클릭");
            using (ColorDialog color = new ColorDialog())
            {
                color.AllowFullOpen = true;
                color.ShowHelp = true;

                // 색상 변경 전 현재 선택된 색상 보존.
                color.Color = preBackColor = pnlBackColor.BackColor;

                if (color.ShowDialog() == DialogResult.OK)
                {
                    pnlBackColor.BackColor = color.Color;
                }
            }
        }

        /// <summary>
        /// This works the same way as the background panel, for the title text colour and
        /// preTitleColor.
        /// </summary>
        private void pnlTitleForeColor_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : pnlTitleForeColor 제목 글자 색 다이알로그 클릭");
            using (ColorDialog color = new ColorDialog())
            {
                color.AllowFullOpen = true;
                color.ShowHelp = true;

                // 색상 변경 전 현재 선택된 색상 보존.
                color.Color = preTitleColor = pnlTitleForeColor.BackColor;

                if (color.ShowDialog() == DialogResult.OK)
                {
                    pnlTitleForeColor.BackColor = color.Color;
                }
            }
        }

        /// <summary>
        /// This works the same way as the background panel, for the info text colour and
        /// preInfoColor.
        /// </summary>
        private void pnlInfoForeColor_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigWelleRex : pnlInfoForeColor 정보 글자 색 다이알로그 클릭");
            using (ColorDialog color = new ColorDialog())
            {
                color.AllowFullOpen = true;
                color.ShowHelp = true;

                // 색상 변경 전 현재 선택된 색상 보존.
                color.Color = preInfoColor = pnlInfoForeColor.BackColor;

                if (color.ShowDialog() == DialogResult.OK)
                {
                    pnlInfoForeColor.BackColor = color.Color;
                }
            }
        }

        /// <summary>
        /// Hovering turns the button text black and leaving turns it dim grey. The sign and PIN
        /// position buttons below repeat this same pair.
        /// </summary>
        private void btnPayPosition_MouseHover(object sender, EventArgs e)
        {
            btnPayPosition.ForeColor = ColorManager.Black();
        }

        private void btnPayPosition_MouseLeave(object sender, EventArgs e)
        {
            btnPayPosition.ForeColor = ColorManager.DimGray();
        }

        private void btnSignPosition_MouseHover(object sender, EventArgs e)
        {
            btnSignPosition.ForeColor = ColorManager.Black();
        }

        private void btnSignPosition_MouseLeave(object sender, EventArgs e)
        {
            btnSignPosition.ForeColor = ColorManager.DimGray();
        }

        private void btnPINPosition_MouseHover(object sender, EventArgs e)
        {
            btnPINPosition.ForeColor = ColorManager.Black();
        }

        private void btnPINPosition_MouseLeave(object sender, EventArgs e)
        {
            btnPINPosition.ForeColor = ColorManager.DimGray();
        }

        #region ConfigWelleRex_FormClosing
        /// <summary>
        /// This runs from the OnFormClosing override. It disposes the designer components and the
        /// held images, and it detaches the form's own handlers, including this method from
        /// FormClosing.
        /// </summary>
        private void ConfigWelleRex_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (components != null)
            {
                components.Dispose();
            }

            // 3.1 Check | Resource_Free | Event_Handler_Free
            this.Load -= new EventHandler(ConfigWelleRex_Load);
            this.Resize -= new EventHandler(ConfigWelleRex_Resize);
            this.FormClosing -= new FormClosingEventHandler(ConfigWelleRex_FormClosing);
            this.MouseWheel -= new MouseEventHandler(this.ConfigWelleRex_MouseWheel);

            // 3.2 Check | Resource_Free | Image_Free
            if (imgSave != null) { imgSave.Dispose(); }
            if (imgOptionLock != null) { imgOptionLock.Dispose(); }
            if (imgOptionUnLock != null) { imgOptionUnLock.Dispose(); }
            if (originImage != null) { originImage.Dispose(); }

            btnLock.Click -= new EventHandler(btnLock_Click);
            pnlBackColor.Click -= new EventHandler(pnlBackColor_Click);
            pnlTitleForeColor.Click -= new EventHandler(pnlTitleForeColor_Click);
            pnlInfoForeColor.Click -= new EventHandler(pnlInfoForeColor_Click);
            btnPreview.Click -= new EventHandler(btnPreview_Click);
            btnOriginSetting.Click -= new EventHandler(btnOriginSetting_Click);
            // The card-UI toggle's two click handlers are detached as a pair, matching the two
            // buttons that SetFromDisplay triggers.
            btnToggleCardUI.Button1MouseClick -= new MouseEventHandler(btnToggleCardUI_Button1MouseClick);
            btnToggleCardUI.Button2MouseClick -= new MouseEventHandler(btnToggleCardUI_Button2MouseClick);
        }
        #endregion ConfigWelleRex_FormClosing

        // <Override>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The cleanup runs before the base call, which raises the FormClosing event, so it
            // finishes before any FormClosing subscribers run.
            this.ConfigWelleRex_FormClosing(this, e);
            base.OnFormClosing(e);
        }

        // <Override>
        protected override void Dispose(bool disposing)
        {
            // The components are disposed only on the explicit disposing path. The mouse-wheel
            // handler is detached on both paths before the base dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // MouseWheelEvent Unregister
            this.MouseWheel -= new MouseEventHandler(this.ConfigWelleRex_MouseWheel);
            base.Dispose(disposing);
        }
    }
}
