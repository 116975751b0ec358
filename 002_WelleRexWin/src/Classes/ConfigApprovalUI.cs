/*
 * Runs the approval settings screen. It finds each control by name anywhere in the owning form's
 * control tree, then sets its image, font, text, enabled state and toggle choice. LoadImages must
 * run first: the locked or unlocked state of both option buttons is later read by comparing each
 * button's Image reference with the OriginImage bitmap it stores. SetFromDisplay then copies the
 * shared SelmelorConfig values into the controls and applies fonts. The remaining public methods
 * react to clicks on the lock buttons, the server toggle choices and the tax type combo box,
 * reading only the controls' current state.
 */
using C1.Win.C1Input;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
	/// <summary>
	/// ConfigApproval.cs 에서 사용하는 함수 모음
	/// </summary>
	public class ConfigApprovalUI
	{
		/// <summary>
		/// Root of every control lookup in this class; set once by the constructor and never
		/// replaced.
		/// </summary>
		private Form mainForm;

		public Image imgOptionLock;
		public Image imgOptionUnLock;
		public Image imgSave;
		/// <summary>
		/// Marker for the locked state: both lock buttons are compared with this exact object, not
		/// with an equal-looking image.
		/// </summary>
		public Image OriginImage;
		public Image imgCheck;
		public Image imgOpen;
		
		public Image resizedImgOptionLock;
		public Image resizedImgSave;
		public Image resizedImgOptionUnLock;
		public Image resizedImgOpen;

		public ConfigApprovalUI(Form form)
		{
            this.mainForm = form;
		}

		/// <summary>
		/// 이미지 로딩 함수 초기화시 사용
		/// </summary>
		public void LoadImages()
		{
			// Resources are loaded and resized, and the button images are assigned, in one pass;
			// later methods rely on the references created here.
			imgOptionLock = Properties.Resources.img_Option_Lock;
			imgOptionUnLock = Properties.Resources.img_Option_Unlock;
			imgSave = Properties.Resources.img_Save;
            imgCheck = Properties.Resources.check;
			imgOpen = Properties.Resources.img_Open;
            // The lock and unlock bitmaps are both 20 by 25 pixels, so swapping one for the other
            // on a button keeps the same image size.
            resizedImgOptionLock = new Bitmap(imgOptionLock, new Size(20, 25));
			resizedImgSave = new Bitmap(imgSave, new Size(14, 14));
            resizedImgOptionUnLock = new Bitmap(imgOptionUnLock, new Size(20, 25));
			resizedImgOpen = new Bitmap(imgOpen, new Size(15, 18));
			NORVERIXButton btnOptionChange_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnOptionChange");
			NORVERIXButton btnTaxOptionChange_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnTaxOptionChange");
			NORVERIXButton btnTaxSave_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnTaxSave");
			// One Bitmap object is shared by both lock buttons and OriginImage, so each button
			// starts out locked and the reference tests in OptionButtonImageChanged and
			// TaxOptionChange see it as locked.
			btnTaxOptionChange_imsi.Image = OriginImage = btnOptionChange_imsi.Image = resizedImgOptionLock;
			NORVERIXButton btnServerSave_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnServerSave");
			btnServerSave_imsi.Image = btnTaxSave_imsi.Image = resizedImgSave;
		}

        /// <summary>
        /// Depth-first search. Each child is checked before its own children, and the first control
        /// in that order with the given Name and type T is returned. A control whose name matches
        /// but whose type does not is skipped, but its children are still searched. Returns null
        /// when nothing matches. Callers in this class use the result without a null check, so
        /// every name they ask for must exist on the form with the requested type.
        /// </summary>
        private T FindControlRecursive<T>(Control parent, string name) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child.Name == name && child is T)
                {
                    return child as T;
                }

                // Recursion into the current child: a control nested three panels deep is found
                // here before the loop moves on to the next sibling.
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
        public void SetFromDisplay()
		{
			// Copies saved VAN address, server choice, auto-VAT and tax settings from the
			// SelmelorConfig singleton into the form, then applies fonts. Each control is looked
			// up again by name on every use.
			FindControlRecursive<NorverixTextBox>(mainForm, "txtIPAddress").Text = SelmelorConfig.Instance.VanIP;
			FindControlRecursive<NorverixTextBox>(mainForm, "txtPortAddress").Text = SelmelorConfig.Instance.VanPort;

			// Server choice needs both IP and port. For example, the development IP with port
			// "9000" falls through to the third toggle button, the same as any custom address.
			if (SelmelorConfig.Instance.VanIP == AppDefine.OperateIP && SelmelorConfig.Instance.VanPort == "9563")
			{
				FindControlRecursive<CustomToggle3>(mainForm, "btnToggleServer").PerformButton1Click();
			}
			else if (SelmelorConfig.Instance.VanIP == AppDefine.DevelopmentIP && SelmelorConfig.Instance.VanPort == "9563")
			{
				FindControlRecursive<CustomToggle3>(mainForm, "btnToggleServer").PerformButton2Click();
			}
			else
			{
				FindControlRecursive<CustomToggle3>(mainForm, "btnToggleServer").PerformButton3Click();
			}

			// Any VanAutoVat value other than AppDefine.USE selects the second button.
			if (SelmelorConfig.Instance.VanAutoVat == AppDefine.USE)
			{
				FindControlRecursive<CustomToggle>(mainForm, "btnToggleAutoVat").PerformButton1Click();
			}
			else
			{
				FindControlRecursive<CustomToggle>(mainForm, "btnToggleAutoVat").PerformButton2Click();
			}

            // Only "0", "1" and "2" are handled. Any other VanVatType leaves the combo box and
            // rate text as they were.
            if (SelmelorConfig.Instance.VanVatType == "0")
            {
                FindControlRecursive<WelleRexComboBox>(mainForm, "cboTaxType").SelectedItem = "포함";
                FindControlRecursive<WelleRexComboBox>(mainForm, "cboTaxType").SelectedIndex = 0;
                FindControlRecursive<NorverixTextBox>(mainForm, "txtTaxSetting").Text = SelmelorConfig.Instance.VanVatRate;
            }
            else if (SelmelorConfig.Instance.VanVatType == "1")
            {
                FindControlRecursive<WelleRexComboBox>(mainForm, "cboTaxType").SelectedItem = "미포함";
                FindControlRecursive<WelleRexComboBox>(mainForm, "cboTaxType").SelectedIndex = 1;
                FindControlRecursive<NorverixTextBox>(mainForm, "txtTaxSetting").Text = SelmelorConfig.Instance.VanVatRate;
            }
            else if (SelmelorConfig.Instance.VanVatType == "2")
            {
                FindControlRecursive<WelleRexComboBox>(mainForm, "cboTaxType").SelectedItem = "면세";
                FindControlRecursive<WelleRexComboBox>(mainForm, "cboTaxType").SelectedIndex = 2;
                // The tax-exempt case ignores the stored VanVatRate and always shows "0".
                FindControlRecursive<NorverixTextBox>(mainForm, "txtTaxSetting").Text = "0";
            }
			// WhiteSmoke is the same background TaxOptionChange uses for the locked state, so the
			// rate box opens looking locked.
			FindControlRecursive<NorverixTextBox>(mainForm, "txtTaxSetting").BackColor = Color.WhiteSmoke;
			// Fonts are applied after values are filled; FontApply depends on none of the values
			// set above.
			FontApply();
		}

		/// <summary>
		/// 폰트 설정
		/// </summary>
		private void FontApply()
		{
			// Fonts by role: bold 9 for the option and toggle buttons and the approval label;
			// title font for section headings; pay font for info text; English font for the IP and
			// port labels; bold 11 for save buttons and field labels.
			NORVERIXButton btnOptionChange_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnOptionChange");
			NORVERIXButton btnTaxOptionChange_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnTaxOptionChange");
			NORVERIXButton btnMultiVan_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnMultiVan");
			CustomToggle3 btnToggleServer_imsi = FindControlRecursive<CustomToggle3>(mainForm, "btnToggleServer");
			C1.Win.C1Input.C1Label lblApprovalSetting_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblApprovalSetting");
            C1.Win.C1Input.C1Label lblServerSetting_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblServerSetting");
            C1.Win.C1Input.C1Label lblTaxSetting_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblTaxSetting");
			C1.Win.C1Input.C1Label lblManual_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblManual");
            C1.Win.C1Input.C1Label lblTaxInfo_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblTaxInfo");
			C1.Win.C1Input.C1Label lblIPAddress_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblIPAddress");
			C1.Win.C1Input.C1Label lblPortAddress_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblPortAddress");
			C1.Win.C1Input.C1Label lblTax_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblTax");
			C1.Win.C1Input.C1Label lblTaxRate_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblTaxRate");
			C1.Win.C1Input.C1Label lblAutoVatUse_imsi = FindControlRecursive<C1.Win.C1Input.C1Label>(mainForm, "lblAutoVatUse");
			NORVERIXButton btnServerSave_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnServerSave");
			NORVERIXButton btnTaxSave_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnTaxSave");
			Font bold9Font = FontManager.Bold9Font();
			// One Font object from each FontManager call is shared by every control it is assigned
			// to.
			btnTaxOptionChange_imsi.Font = btnOptionChange_imsi.Font = bold9Font;
			Font bold11Font = FontManager.Bold11Font();
			btnMultiVan_imsi.Font = bold9Font;
			Font titleFont = FontManager.TitleFont();
			btnToggleServer_imsi.Font = bold9Font;
			lblApprovalSetting_imsi.Font = bold9Font;
			lblTaxSetting_imsi.Font = lblServerSetting_imsi.Font = titleFont;
			Font payFont = FontManager.PayFont();
			lblManual_imsi.Font = lblTaxInfo_imsi.Font = payFont;
			Font engFont = FontManager.EngFont();
			lblPortAddress_imsi.Font = lblIPAddress_imsi.Font = engFont;
			btnServerSave_imsi.Font = btnTaxSave_imsi.Font = bold11Font;
			lblAutoVatUse_imsi.Font = bold11Font;
			lblTaxRate_imsi.Font = bold11Font;
			lblTax_imsi.Font = bold11Font;
		}

        /// <summary>
        /// 변경설정버튼 이미지 변경
        /// </summary>
        public void OptionButtonImageChanged()
        {
            // Toggles the server option lock. The state comes from whether the button's Image is
            // still the OriginImage object.
            NORVERIXButton btnOptionChange_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnOptionChange");
            CustomToggle3 btnToggleServer_imsi = FindControlRecursive<CustomToggle3>(mainForm, "btnToggleServer");
            Label lblSeperate_imsi = FindControlRecursive<Label>(mainForm, "lblSeperate");

            // Locked to unlocked: the unlock image is shown, the server toggle appears, and the
            // separator moves to y = 230. The other branch reverses this and moves it to y = 190,
            // a 40-pixel shift; the X position is kept.
            if (btnOptionChange_imsi.Image == OriginImage)
            {
                btnOptionChange_imsi.Image = resizedImgOptionUnLock;
                btnToggleServer_imsi.Visible = true;
                lblSeperate_imsi.Location = new Point(lblSeperate_imsi.Location.X, 230);
            }
            else
            {
                btnOptionChange_imsi.Image = OriginImage;
				btnToggleServer_imsi.Visible = false;
				lblSeperate_imsi.Location = new Point(lblSeperate_imsi.Location.X, 190);
            }
        }

        /// <summary>
        /// 운영서버 설정 선택시 아이피 설정
        /// </summary>
        public void OperateIpUI()
        {
            // Fixes the address to AppDefine.OperateIP and "9563", the same pair SetFromDisplay
            // tests for the first toggle button. The boxes are disabled so the values cannot be
            // edited.
            NorverixTextBox txtIPAddress_imsi = FindControlRecursive<NorverixTextBox>(mainForm, "txtIPAddress");
			NorverixTextBox txtPortAddress_imsi = FindControlRecursive<NorverixTextBox>(mainForm, "txtPortAddress");

			txtPortAddress_imsi.Enabled = txtIPAddress_imsi.Enabled = false;
            txtIPAddress_imsi.Text = AppDefine.OperateIP;
            txtPortAddress_imsi.Text = "9563";
        }

        /// <summary>
        /// 개발서버 설정 선택시 아이피 설정
        /// </summary>
        public void DevelopmentIpUI()
        {
            // Same as OperateIpUI but with AppDefine.DevelopmentIP, the pair SetFromDisplay maps
            // to the second toggle button.
            NorverixTextBox txtIPAddress_imsi = FindControlRecursive<NorverixTextBox>(mainForm, "txtIPAddress");
			NorverixTextBox txtPortAddress_imsi = FindControlRecursive<NorverixTextBox>(mainForm, "txtPortAddress");

			txtPortAddress_imsi.Enabled = txtIPAddress_imsi.Enabled = false;
            txtIPAddress_imsi.Text = AppDefine.DevelopmentIP;
            txtPortAddress_imsi.Text = "9563";
        }

        /// <summary>
        /// 사용자 설정 선택시 아이피 설정
        /// </summary>
        public void UserIpUI()
        {
			// Makes the IP and port boxes editable and black. Their text is left as it was, so the
			// last operate or development address stays until the user types over it.
			NorverixTextBox txtIPAddress_imsi = FindControlRecursive<NorverixTextBox>(mainForm, "txtIPAddress");
			NorverixTextBox txtPortAddress_imsi = FindControlRecursive<NorverixTextBox>(mainForm, "txtPortAddress");
			txtPortAddress_imsi.Enabled = txtIPAddress_imsi.Enabled = true;
            txtPortAddress_imsi.ForeColor = txtIPAddress_imsi.ForeColor = ColorManager.Black();
        }

		/// <summary>
		/// 과세정보의 설정변경버튼을 클릭시 이미지 변경
		/// </summary>
		public void TaxOptionChange()
		{
            // Toggles the tax option lock using the same reference test as
            // OptionButtonImageChanged. Each button compares its own Image, so the two locks
            // change independently even though they share OriginImage.
            NORVERIXButton btnTaxOptionChange_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnTaxOptionChange");
            WelleRexComboBox cboTaxType_imsi = FindControlRecursive<WelleRexComboBox>(mainForm, "cboTaxType");
            NorverixTextBox txtTaxSetting_imsi = FindControlRecursive<NorverixTextBox>(mainForm, "txtTaxSetting");

			if (btnTaxOptionChange_imsi.Image == OriginImage)
			{
				btnTaxOptionChange_imsi.Image = resizedImgOptionUnLock;
				// Unlocking enables both the combo box and the rate box whatever tax type is
				// selected. Locking restores the gray-on-WhiteSmoke look that SetFromDisplay
				// starts with.
				cboTaxType_imsi.Enabled = txtTaxSetting_imsi.Enabled = true;
				txtTaxSetting_imsi.ForeColor = Color.Black;
				txtTaxSetting_imsi.BackColor = Color.White;
			}
			else
			{
				btnTaxOptionChange_imsi.Image = OriginImage;
				txtTaxSetting_imsi.ForeColor = Color.Gray;
				txtTaxSetting_imsi.BackColor = Color.WhiteSmoke;
				cboTaxType_imsi.Enabled = txtTaxSetting_imsi.Enabled = false;
			}
		}

		/// <summary>
		/// 과세정보의 콤보박스를 변경시, 바뀜에 따른 이벤트 설정
		/// </summary>
		public void TaxTypeChange()
		{
            // Updates the rate box when the tax type changes. The rate box is enabled only while
            // the tax lock button shows the unlock image.
            WelleRexComboBox cboTaxType_imsi = FindControlRecursive<WelleRexComboBox>(mainForm, "cboTaxType");
            NORVERIXButton btnTaxOptionChange_imsi = FindControlRecursive<NORVERIXButton>(mainForm, "btnTaxOptionChange");
            NorverixTextBox txtTaxSetting_imsi = FindControlRecursive<NorverixTextBox>(mainForm, "txtTaxSetting");
            // Contains("포함") matches both "포함" and "미포함". Example: "미포함" passes this test, fails
            // the equality test below, and resets the rate to "0". "포함" keeps the current rate.
            // Any other item, such as "면세", goes to the else branch.
            if (cboTaxType_imsi.SelectedItem.Contains("포함"))
			{
				if(cboTaxType_imsi.SelectedItem != "포함")
				{
					txtTaxSetting_imsi.Text = "0";
				}
				// When the lock is closed the rate box keeps its current Enabled state; it is not
				// disabled here.
				if(btnTaxOptionChange_imsi.Image == resizedImgOptionUnLock)
				{
					txtTaxSetting_imsi.Enabled = true;
				}
				txtTaxSetting_imsi.ForeColor = Color.Black;
				txtTaxSetting_imsi.BackColor = Color.White;
			}
			else
			{
				// For the remaining types the rate is forced to "0" and the box is grayed and
				// disabled, even if the tax lock is open.
				txtTaxSetting_imsi.Text = "0";
				txtTaxSetting_imsi.ForeColor = Color.Gray;
				txtTaxSetting_imsi.BackColor = Color.WhiteSmoke;
				txtTaxSetting_imsi.Enabled = false;
			}
		}
	}
}
