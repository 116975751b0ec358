/*
 * Runs the device settings screen, covering reader firmware upgrade, reader and sign pad timeouts,
 * sign pad control, ADSL and LED. Like the approval screen, it finds controls by name anywhere in
 * the form's tree and sets their images, fonts, text, enabled state and toggle choice. LoadImages
 * sets button images, and SetFromDisplay fills the controls from SelmelorConfig and the app
 * settings, updates the two info labels and applies fonts. The info-label methods and the reader
 * combo handler are public so the form can call them again later. The combo handler reports the
 * chosen reader and upgrade mode through out parameters.
 */
using C1.Win.C1Input;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// ConfigDevices.cs 에서 사용하는 함수 모음
    /// </summary>
    public class ConfigDevicesUI
    {
        /// <summary>
        /// Root of every control lookup; set once by the constructor.
        /// </summary>
        private Form mainForm;

        public Image imgStart;
        public Image imgSave;
        public Image imgCheck;
        public Image resizedImgStart;
        public Image resizedImgSave;

        public ConfigDevicesUI(Form form)
        {
            this.mainForm = form;
        }


        /// <summary>
        /// 이미지 로딩 함수 초기화시 사용
        /// </summary>
        public void LoadImages()
        {
            // The four run buttons share one 16 by 16 start bitmap, and the four save buttons
            // share one 14 by 14 save bitmap.
            imgStart = Properties.Resources.img_Start;
            imgSave = Properties.Resources.img_Save;
            imgCheck = Properties.Resources.check;
            resizedImgStart = new Bitmap(imgStart, new Size(16, 16));
            resizedImgSave = new Bitmap(imgSave, new Size(14, 14));
            NORVERIXButton btnStart_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnStart");
            NORVERIXButton btnIntegrity_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnIntegrity");
			NORVERIXButton btnLedState_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnLedState");
			NORVERIXButton btnS8Inputload_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnS8ImgLoad");

			btnS8Inputload_imsi.Image = btnLedState_imsi.Image = btnIntegrity_imsi.Image = btnStart_imsi.Image = resizedImgStart;
			NORVERIXButton btnFwSave_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnFwSave");
			NORVERIXButton btnTimeOutSave_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnTimeOutSave");
			NORVERIXButton btnSignControlSave_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnSignControlSave");
			NORVERIXButton btnAdslSave_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnAdslSave");

			btnAdslSave_imsi.Image = btnSignControlSave_imsi.Image = btnFwSave_imsi.Image = btnTimeOutSave_imsi.Image = resizedImgSave;
        }

        /// <summary>
        /// Depth-first search that returns the first control, checking a child before its children,
        /// with the given Name and type T, or null if none matches. A name match with the wrong
        /// type is skipped but still searched below. Callers use the result without a null check,
        /// so each name looked up must exist with that type.
        /// </summary>
        private T FindControlRecursive<T>(Control parent, string name) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child.Name == name && child is T)
                {
                    return child as T;
                }

                T matchingControl = FindControlRecursive<T>(child, name);
                if (matchingControl != null)
                {
                    return matchingControl;
                }
            }
            return null;
        }

        /// <summary>
        /// 파일에 저장된 설정값들을 가져와 form에 표시
        /// </summary>
        public void SetFromDisplay(bool isAutoUpgrade, bool isCountTimer)
        {
            // Any ReaderFwuse value other than AppDefine.NONE_USE selects automatic upgrade.
            if (SelmelorConfig.Instance.ReaderFwuse == AppDefine.NONE_USE)
            {
                FindControlRecursive<CustomToggle>(mainForm, "btnToggleAutoManual").PerformButton2Click();
                // Both parameters are passed by value. The incoming isAutoUpgrade is replaced by
                // the value chosen here, and that value, not the caller's, decides the firmware
                // info text below.
                isAutoUpgrade = false;

            }
            else
            {
                FindControlRecursive<CustomToggle>(mainForm, "btnToggleAutoManual").PerformButton1Click();
                isAutoUpgrade = true;
            }

            // Both timeout boxes show the first reader's timeout and the sign pad timeout;
            // ReaderTimeout2 is shown only after the reader combo changes to index 1.
            FindControlRecursive<NorverixTextBox>(mainForm, "txtTimeOutSettingReader").Text = SelmelorConfig.Instance.ReaderTimeout;
            FindControlRecursive<NorverixTextBox>(mainForm, "txtTimeOutSettingSign").Text = SelmelorConfig.Instance.SignpadTimeout;

            // The count timer choice comes from the application's user settings, not from
            // SelmelorConfig. Only the value 1 selects the first button.
            if (Properties.Settings.Default.CountTimer == 1)
            {
                FindControlRecursive<CustomToggle>(mainForm, "btnToggleCount").PerformButton1Click();
            }
            else
            {
                FindControlRecursive<CustomToggle>(mainForm, "btnToggleCount").PerformButton2Click();
            }
            // The info labels are refreshed after the toggles are set, so their text matches the
            // state just loaded.
            LblInfoFwUpgradeTextChanged(isAutoUpgrade);

            LblInfoTimeOutSettingTextChanged(isCountTimer);

            if (SelmelorConfig.Instance.SignpadControl == AppDefine.USE)
            {
                FindControlRecursive<CustomToggle>(mainForm, "btnSignControl").PerformButton1Click();

                // An empty stored start amount is shown as AppDefine.NONE_USE instead of a blank
                // box. When sign pad control is off, the box is cleared whatever amount is stored.
                if (SelmelorConfig.Instance.SignpadStartAmt != "")
                {
                    FindControlRecursive<NorverixTextBox>(mainForm, "txtStartAmt").Text = SelmelorConfig.Instance.SignpadStartAmt;
                }
                else
                {
                    FindControlRecursive<NorverixTextBox>(mainForm, "txtStartAmt").Text = AppDefine.NONE_USE;
                }
            }
            else
            {
                FindControlRecursive<CustomToggle>(mainForm, "btnSignControl").PerformButton2Click();
                FindControlRecursive<NorverixTextBox>(mainForm, "txtStartAmt").Text = "";

            }

            if (SelmelorConfig.Instance.CatUseAdsl == AppDefine.USE)
            {
                FindControlRecursive<CustomToggle>(mainForm, "btnToggleAdsl").PerformButton1Click();
            }
            else
            {
                FindControlRecursive<CustomToggle>(mainForm, "btnToggleAdsl").PerformButton2Click();
            }

			// The LED button stays enabled only when the reader version string contains "KSR-02".
			// The LED toggle below is set to its first button in every case.
			if (!SelmelorConfig.Instance.ReaderVersion.Contains("KSR-02"))
			{
				FindControlRecursive<NORVERIXButton>(mainForm, "btnLedState").Enabled = false;
			}
			FindControlRecursive<CustomToggle>(mainForm, "btnToggleLedState").PerformButton1Click();
			FontApply();
        }

        /// <summary>
        /// 폰트 설정
        /// </summary>
        private void FontApply()
        {
            // Fonts by role: bold 9 for the run buttons, title font for section headings, pay font
            // for the info labels, and bold 11 for field labels and three of the save buttons.
            NORVERIXButton btnStart_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnStart");
            NORVERIXButton btnIntegrity_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnIntegrity");
            NORVERIXButton btnLedState_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnLedState");
			C1.Win.C1Input.C1Label lblFirmwareUpgrade_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblFirmwareUpgrade");
            C1.Win.C1Input.C1Label lblIntegrity_imsi = FindControlRecursive<C1.Win.C1Input.C1Label> (mainForm, "lblIntegrity");
            C1.Win.C1Input.C1Label lblTimeOutSetting_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblTimeOutSetting");
            C1.Win.C1Input.C1Label lblSignAmount_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblSignAmount");
			C1.Win.C1Input.C1Label lblS8Img_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblS8Img");
			C1.Win.C1Input.C1Label lbl02Led_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lbl02Led");
			NORVERIXButton btnS8ImgLoad_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnS8ImgLoad");
			Font bold9Font = FontManager.Bold9Font();
            btnS8ImgLoad_imsi.Font =  btnLedState_imsi.Font = btnIntegrity_imsi.Font = btnStart_imsi.Font = bold9Font;
            Font titleFont = FontManager.TitleFont();
            lblFirmwareUpgrade_imsi.Font = lblIntegrity_imsi.Font = lblTimeOutSetting_imsi.Font = lblSignAmount_imsi.Font = lblS8Img_imsi.Font = lbl02Led_imsi.Font = titleFont;
            C1.Win.C1Input.C1Label lblInfoTimeOut_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblInfoTimeOut");
            C1.Win.C1Input.C1Label lblInfoFwUpgrade_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblInfoFwUpgrade");
            C1.Win.C1Input.C1Label lblInfoIntegrity_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblInfoIntegrity");
            C1.Win.C1Input.C1Label lblInfoSignAmt_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblInfoSignAmt");
			C1.Win.C1Input.C1Label lblInfoS8Img_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblInfoS8Img");
			C1.Win.C1Input.C1Label lblInfo02Led_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblInfo02Led");
			Font payFont = FontManager.PayFont();
			lblInfo02Led_imsi.Font = lblInfoS8Img_imsi.Font = lblInfoSignAmt_imsi.Font = lblInfoIntegrity_imsi.Font = lblInfoFwUpgrade_imsi.Font = lblInfoTimeOut_imsi.Font = payFont;
            C1.Win.C1Input.C1Label lblFirmwareReader_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblFirmwareReader");
            C1.Win.C1Input.C1Label lblAutoUpgrade_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblAutoUpgrade");
            C1.Win.C1Input.C1Label lblAdslPort_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblAdslPort");
            C1.Win.C1Input.C1Label lblTimeOutReader_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblTimeOutReader");
            C1.Win.C1Input.C1Label lblCountTimer_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblCountTimer");
			C1.Win.C1Input.C1Label lblLedState_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblLedState");
			C1.Win.C1Input.C1Label lblStartAmt_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblStartAmt");
			C1.Win.C1Input.C1Label lblSignControl_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblSignControl");
			C1.Win.C1Input.C1Label lblAdslBaudRate_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblAdslBaudRate");
			Font bold11Font = FontManager.Bold11Font();
			lblStartAmt_imsi.Font = lblSignControl_imsi.Font = lblAdslBaudRate_imsi.Font = bold11Font;
			lblCountTimer_imsi.Font = lblTimeOutReader_imsi.Font = lblAdslPort_imsi.Font = lblLedState_imsi.Font = lblAutoUpgrade_imsi.Font = lblFirmwareReader_imsi.Font = bold11Font;
			NORVERIXButton btnFwSave_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnFwSave");
			NORVERIXButton btnTimeOutSave_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnTimeOutSave");
			NORVERIXButton btnSignControlSave_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnSignControlSave");
			btnSignControlSave_imsi.Font = btnTimeOutSave_imsi.Font = btnFwSave_imsi.Font = bold11Font;
        }


        /// <summary>
        /// 해당 라벨의 text를 자동업데이트 체크시와 비체크시에 따라 다르게 설정
        /// </summary>
        public void LblInfoFwUpgradeTextChanged(bool isAutoUpgrade)
        {
            // Picks one of two fixed texts: the automatic text when isAutoUpgrade is true, the
            // manual-only text otherwise.
            C1.Win.C1Input.C1Label lblInfoFwUpgrade_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblInfoFwUpgrade");

            if (isAutoUpgrade)
            {
                lblInfoFwUpgrade_imsi.Text = "- KSCAT부팅 시 최신버전 확인 및 업그레이드를 진행합니다";
            }
            else
            {
                lblInfoFwUpgrade_imsi.Text = "- 사용자 시작을 통해서만 업그레이드를 진행합니다";
            }
        }


        /// <summary>
        /// 해당 라벨의 text를 리더기, 서명패드 대기시간으로 설정
        /// </summary>
        public void LblInfoTimeOutSettingTextChanged(bool isCountTimer )
        {
            // The text is built from the saved SelmelorConfig timeouts, not from the edit boxes,
            // and always uses ReaderTimeout. The isCountTimer parameter does not affect it.
            C1.Win.C1Input.C1Label lblInfoTimeOut_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblInfoTimeOut");
            // Example: with ReaderTimeout "30" and SignpadTimeout "60", the label reads "- 리더기
            // 대기시간 :  30 초  /  서명패드 대기시간 :  60 초".
            lblInfoTimeOut_imsi.Text = "- 리더기 대기시간 :  " + SelmelorConfig.Instance.ReaderTimeout + " 초  /  서명패드 대기시간 :  " + SelmelorConfig.Instance.SignpadTimeout + " 초";
        }


        /// <summary>
        /// 리더기 선택 콤보박스 바뀔 시 작동하는 이벤트
        /// </summary>
        public void CmbReaderSortSelectedIndexChanged(out bool isReader1, out bool isAutoUpgrade)
        {
            // Both out values start false, so a selected index other than 0 or 1, such as -1,
            // returns false and false and changes no control.
            isReader1 = false;
            isAutoUpgrade = false;
            WelleRexComboBox cmbReaderSort_imsi = FindControlRecursive<WelleRexComboBox>(mainForm, "cmbReaderSort");

            // Index 0 is the first reader: it shows ReaderTimeout and takes its upgrade mode from
            // ReaderFwuse.
            if (cmbReaderSort_imsi.SelectedIndex == 0)
            {
                isReader1 = true;
                FindControlRecursive<NorverixTextBox>(mainForm, "txtTimeOutSettingReader").Text = SelmelorConfig.Instance.ReaderTimeout;

				// The toggle is re-enabled here because choosing index 1 disables it.
				FindControlRecursive<CustomToggle>(mainForm, "btnToggleAutoManual").Enabled = true;

                // 리더기 펌웨어 자동업데이트 사용이 1이면 자동 체크.
                if (SelmelorConfig.Instance.ReaderFwuse == "1")
                {
                    isAutoUpgrade = true;
                    FindControlRecursive<CustomToggle>(mainForm, "btnToggleAutoManual").PerformButton1Click();
                }
                else
                {
                    isAutoUpgrade = false;
                    FindControlRecursive<CustomToggle>(mainForm, "btnToggleAutoManual").PerformButton2Click();
                }
            }
            else if (cmbReaderSort_imsi.SelectedIndex == 1)
            {
                isReader1 = false;
                // Index 1 shows ReaderTimeout2 and always forces manual upgrade.
                FindControlRecursive<NorverixTextBox>(mainForm, "txtTimeOutSettingReader").Text = SelmelorConfig.Instance.ReaderTimeout2;
                isAutoUpgrade = false;
                // The manual choice is made before the toggle is disabled, so the toggle ends up
                // showing manual and cannot be changed while the second reader is selected.
                FindControlRecursive<CustomToggle>(mainForm, "btnToggleAutoManual").PerformButton2Click();
                FindControlRecursive<CustomToggle>(mainForm, "btnToggleAutoManual").Enabled = false;
            }
        }
    }
}
