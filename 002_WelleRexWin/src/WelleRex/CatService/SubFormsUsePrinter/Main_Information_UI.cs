/*
 * Fills and resets the controls of a payment form that is passed in at construction. Every method
 * finds its controls by name with a depth-first search through the form's control tree. Each name
 * used must therefore exist with the expected type, or the chained property access throws. The
 * methods load scaled button icons, copy config values and calendar dates into the form, and clear
 * or prefill the transaction fields for receipt and cancellation views.
 */
namespace WelleRex
{
    public class MainPaymentUI
    {
        private System.Windows.Forms.Form mainForm;

        public System.Drawing.Image imgService;
        public System.Drawing.Image imgSave;
        public System.Drawing.Image imgOpen;

        /// <summary>
        /// These are scaled copies built by LoadImages and placed on buttons; the unscaled images
        /// above are their sources.
        /// </summary>
        public System.Drawing.Image resizedImgService;
        public System.Drawing.Image resizedImgSave;
        public System.Drawing.Image resizedImgOpen;

        bool isUnion = false;

        // 생성자
        public MainPaymentUI(System.Windows.Forms.Form form)
        {
            this.mainForm = form;
        }
        /// <summary>
        /// Searches depth-first. Each child is checked by name and type, then its own children,
        /// before the next sibling is checked, so the first match in that order wins. A control
        /// with the right name but the wrong type is skipped, and the search goes on below it.
        /// Returns null when nothing matches.
        /// </summary>
        private T FindControlRecursive<T>(System.Windows.Forms.Control parent, string name) where T : System.Windows.Forms.Control
        {
            foreach (System.Windows.Forms.Control ctrl in parent.Controls)
            {
                if (ctrl.Name == name && ctrl is T)
                    return ctrl as T;

                T found = this.FindControlRecursive<T>(ctrl, name);
                if (found != null)
                    return found;
            }
            return null;
        }
        // 이미지 초기화 메서드
        public void LoadImages()
        {
            // 기존 이미지
            this.imgService = WelleRex.Properties.Resources.img_Btn_Connect;
            this.imgSave = WelleRex.Properties.Resources.img_Save;

            // 리사이징 이미지
            this.resizedImgService = new System.Drawing.Bitmap(this.imgService, new System.Drawing.Size(12, 13));
            this.resizedImgSave = new System.Drawing.Bitmap(this.imgSave, new System.Drawing.Size(16, 16));

            this.FindControlRecursive<NORVERIXButton>(this.mainForm, "btnPrinterConnect").Image = this.resizedImgService;
            this.FindControlRecursive<NORVERIXButton>(this.mainForm, "btnSave").Image = this.resizedImgSave;
        }
        public void SetFormDisplay()
        {
            // NorverixTextBox 컨트롤 찾아 Text 속성 설정
            this.FindControlRecursive<NorverixTextBox>(this.mainForm, "txtTerminalNo").Text = SelmelorConfig.Instance.Vantermid;
            this.FindControlRecursive<NorverixTextBox>(this.mainForm, "txtBizNO").Text = SelmelorConfig.Instance.CreditBiznum;

            this.FindControlRecursive<WelleRexComboBox>(this.mainForm, "cmbCreditCard").TextYOffset = 4;

            this.FindControlRecursive<WelleRexComboBox>(this.mainForm, "cmbUnionPay").TextYOffset = 6;
            this.FindControlRecursive<WelleRexComboBox>(this.mainForm, "cmbApprove").TextYOffset = 6;
            // Shows the start of each calendar's selection in yy-MM-dd form, so 13 June 2024
            // appears as 24-06-13.
            this.FindControlRecursive<C1.Win.C1Input.C1Label>(this.mainForm, "lblStartDate").Text = this.FindControlRecursive<System.Windows.Forms.MonthCalendar>(this.mainForm, "calStartDate").SelectionRange.Start.ToString("yy-MM-dd");
            this.FindControlRecursive<C1.Win.C1Input.C1Label>(this.mainForm, "lblLastDate").Text = this.FindControlRecursive<System.Windows.Forms.MonthCalendar>(this.mainForm, "calLastDate").SelectionRange.Start.ToString("yy-MM-dd");
            // The box ends up empty with silver text colour.
            this.FindControlRecursive<NorverixTextBox>(this.mainForm, "txtOrgApprDate").Text = "ex)20240613";
            this.FindControlRecursive<NorverixTextBox>(this.mainForm, "txtOrgApprDate").Text = "";
            this.FindControlRecursive<NorverixTextBox>(this.mainForm, "txtOrgApprDate").ForeColor = ColorManager.Silver();
        }

        public void ReceiptDataUI(string apprNum)
        {
            bool flag = true;

            // The chained assignment gives both buttons the same value. With flag true, the cancel
            // and print buttons and the detail panel are all shown.
            this.FindControlRecursive<NORVERIXButton>(this.mainForm, "btnPayCancel").Visible = this.FindControlRecursive<NORVERIXButton>(this.mainForm, "btnPrint").Visible = flag;
            this.FindControlRecursive<System.Windows.Forms.Panel>(this.mainForm, "pnlDetailReceipt").Visible = flag;
        }

        public void ReceiptInitiallizeUI()
        {
            // Assignment chains right to left, so all four text boxes end up holding string.Empty.
            this.FindControlRecursive<NorverixTextBox>(this.mainForm, "txtApprovePrice").Text = this.FindControlRecursive<NorverixTextBox>(this.mainForm, "txtInstallment").Text = this.FindControlRecursive<NorverixTextBox>(this.mainForm, "txtOrgApprDate").Text = this.FindControlRecursive<NorverixTextBox>(this.mainForm, "txtOrgApprNo").Text = string.Empty;
            this.FindControlRecursive<WelleRexComboBox>(this.mainForm, "cmbCreditCard").SelectedIndex = this.FindControlRecursive<WelleRexComboBox>(this.mainForm, "cmbUnionPay").SelectedIndex = this.FindControlRecursive<WelleRexComboBox>(this.mainForm, "cmbApprove").SelectedIndex = 0;
        }
        public void CancelDataUI(string selectedTotAmount, string selectedApproveDate, string selectedApproveNum, string selectedTradeType, string selectedMonths, bool isUnion)
        {
            this.FindControlRecursive<NorverixTextBox>(this.mainForm, "txtApprovePrice").Text = selectedTotAmount;
            // Drops the first two characters and keeps the next six, so 20240613 becomes 240613.
            // The input needs at least eight characters, or Substring throws.
            this.FindControlRecursive<NorverixTextBox>(this.mainForm, "txtOrgApprDate").Text = selectedApproveDate.Substring(2, 6);
            this.FindControlRecursive<NorverixTextBox>(this.mainForm, "txtOrgApprNo").Text = selectedApproveNum;
            this.FindControlRecursive<NorverixTextBox>(this.mainForm, "txtInstallment").Text = selectedMonths;
            // Trade type "1" selects index 0; any other value, including null, selects index 1.
            this.FindControlRecursive<WelleRexComboBox>(this.mainForm, "cmbCreditCard").SelectedIndex = selectedTradeType == "1" ? 0 : 1;
            this.FindControlRecursive<WelleRexComboBox>(this.mainForm, "cmbApprove").SelectedIndex = 1;
            // This is the parameter, which hides the field of the same name.
            if (isUnion)
            {
                this.FindControlRecursive<WelleRexComboBox>(this.mainForm, "cmbUnionPay").SelectedIndex = 1;
            }
            else
            {
                this.FindControlRecursive<WelleRexComboBox>(this.mainForm, "cmbUnionPay").SelectedIndex = 0;
            }
        }

        public void CalStartDateUI()
        {
        }
    }
}
