/*
 * Edits the multi-VAN list in the "multi_van" section of the INI file at AppDefine.IniFilePath. On
 * load, LoadMultiVanInfo reads numbered keys into one read-only, fixed-width row per entry inside
 * pnlMultiVanInfo. Each row keeps its raw values in its Tag. The add and delete buttons change
 * only these rows. The INI file is rewritten from the rows only when the OK confirmation succeeds,
 * and the form closes after OK whether or not the user confirms.
 */
namespace WelleRex
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class MultiVanDialog : Form
    {
        #region INI Read/Write Method
        IniFile ini = new IniFile(AppDefine.IniFilePath);
        #endregion


        #region DECLARE MultiVan Info TextBox
        private NorverixTextBox multivanInfoBox;
        #endregion


        #region DECLARE Selected MultiVan TextBox
        /// <summary>
        /// Set by multivanInfoBox_Click and reset to null after a delete, so a second delete
        /// without a new click shows the "select an item" message.
        /// </summary>
        private NorverixTextBox selectedMultiVanBox;     // 멀티밴 삭제를 위해 선택된 텍스트 박스
        #endregion


        #region DECLARE Alarm Dialog
        private AlarmDlg alarmDlg;
        #endregion



        #region MultiVanDialog Constructor Method
        public MultiVanDialog(Form parentForm)
        {
            InitializeComponent();

            // The designer sets StartPosition to Manual, so this Location takes effect and places
            // the dialog 100 pixels right of and below the parent.
            if (parentForm != null)
                this.Location = new Point(parentForm.Location.X + 100, parentForm.Location.Y + 100);
            else
                this.StartPosition = FormStartPosition.CenterScreen;
        }
        #endregion


        #region Form Event Method
        private void MultiVanDialog_Load(object sender, EventArgs e)
        {
            this.cboVanCodeList.SetItems(CommDefine.VanCode);
            this.cboVanOption.SetItems(CommDefine.VanOption);
            this.cboUseFlag.SetItems(CommDefine.UseFlag);

            // Only the option and use-flag lists start on their first item. The VAN code list
            // stays at index -1, so the IP and port fields stay empty until a code is picked.
            this.cboVanOption.SelectedIndex = this.cboUseFlag.SelectedIndex = 0;

            // The handler is attached after the lists are filled and the indices are set.
            this.cboVanCodeList.SelectedIndexChanged += cboVanCodeList_SelectedIndecChanged;

            LoadMultiVanInfo();
        }

        private void cboVanCodeList_SelectedIndecChanged(object sender, EventArgs e)
        {
            // Each listed code fills in its own address and port. Any other item falls back to
            // AppDefine.OperateIP and port 9563.
            switch (this.cboVanCodeList.SelectedItem)
            {
                case "NIC":
                    this.txtIPAddress.Text = "211.33.136.2";
                    this.txtIpPort.Text = "7553";
                    break;
                case "KIC":
                    this.txtIPAddress.Text = "203.233.72.21";
                    this.txtIpPort.Text = "7300";
                    break;
                case "KIS":
                    this.txtIPAddress.Text = "210.112.100.63";
                    this.txtIpPort.Text = "60109";
                    break;
                case "KOV":
                    this.txtIPAddress.Text = "203.231.12.197";
                    this.txtIpPort.Text = "13398";
                    break;
                case "DAU":
                    this.txtIPAddress.Text = "222.106.99.135";
                    this.txtIpPort.Text = "10064";
                    break;
                default:
                    this.txtIPAddress.Text = AppDefine.OperateIP;
                    this.txtIpPort.Text = "9563";
                    break;
            }
        }

        private void btnInfoRegist_Click(object sender, EventArgs e)
        {
            if (this.cboVanCodeList.SelectedItem == null)
            {
                MessageBox.Show("밴 코드를 선택하세요.");
                return;
            }

            // New rows always start with count "0". The code is the only field checked, so an
            // empty IP, port or rate, or a code already in the list, still adds a row.
            AddMultiVanTextBoxFromIni(
                this.cboVanCodeList.SelectedItem, 
                this.txtIPAddress.Text, 
                this.txtIpPort.Text, 
                this.txtVanRate.Text, 
                this.cboVanOption.SelectedItem, 
                this.cboUseFlag.SelectedItem, 
                "0");
        }

        private void btnInfoDelete_Click(object sender, EventArgs e)
        {
            if (selectedMultiVanBox == null)
            {
               MessageBox.Show("삭제할 항목을 선택하세요.");
               return;
            }

            using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Dual, "선택한 멀티밴 정보를 삭제하시겠습니까?"))
            { 
                if (alarmDlg.ShowDialog() != DialogResult.OK)
                    return;

                // Only the on-screen row is removed. The INI file keeps the entry until OK
                // rewrites the section.
                pnlMultiVanInfo.Controls.Remove(selectedMultiVanBox);
                selectedMultiVanBox.Dispose();
                selectedMultiVanBox = null;

                // Closes the gap left by the removed row.
                RepositionMultiVanItems();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Dual, "선택한 멀티밴 정보를 등록하시겠습니까?"))
            {
                if (alarmDlg.ShowDialog() == DialogResult.OK)
                {
                    this.ini.WriteMultiVan("multi_van", null, null);

                    // Keys are numbered from 1 in the panel's control order with no gaps.
                    // LoadMultiVanInfo stops at the first missing code, so any gap would hide
                    // every later entry.
                    int Idx = 1;
                    foreach (NorverixTextBox box in this.pnlMultiVanInfo.Controls.OfType<NorverixTextBox>())
                    {
                        // The Tag is the anonymous object built in AddMultiVanTextBoxFromIni. Its
                        // property names must match the names read here, because dynamic access
                        // fails at run time, not at compile time.
                        dynamic multivan = box.Tag;

                        this.ini.WriteValue("multi_van", "code" + Idx,  multivan.Code,  true);
                        this.ini.WriteValue("multi_van", "ip" + Idx,    multivan.Ip,    true);
                        this.ini.WriteValue("multi_van", "port" + Idx,  multivan.Port,  true);
                        this.ini.WriteValue("multi_van", "rate" + Idx,  multivan.Rate,  true);
                        this.ini.WriteValue("multi_van", "option" + Idx, multivan.Option,  true);
                        this.ini.WriteValue("multi_van", "usefg" + Idx, multivan.Use,   true);
                        this.ini.WriteValue("multi_van", "count" + Idx, multivan.Count, true);

                        Idx++;
                    }
                }
            }

            // Runs on both branches, so declining the confirmation also closes the dialog without
            // saving.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Dynamic Event
        private void multivanInfoBox_Click(object sender, EventArgs e)
        {
            lblMultiVan.Focus();
            this.selectedMultiVanBox = sender as NorverixTextBox;

            // Clears every row back to white before the clicked row is highlighted, so at most one
            // row is highlighted.
            foreach (NorverixTextBox box in pnlMultiVanInfo.Controls.OfType<NorverixTextBox>())
                box.BackColor = ColorManager.White();

            this.selectedMultiVanBox.BackColor = Color.LightYellow;
        }
        #endregion


        #region Custrom Method
        private void RepositionMultiVanItems()
        {
            int spacing = 0;
            int startTop = -30;
            int idx = 0;

            foreach (NorverixTextBox box in this.pnlMultiVanInfo.Controls.OfType<NorverixTextBox>())
            {
                // Uses the same formula as AddMultiVanTextBoxFromIni, so the remaining rows
                // restack from the top in control order. With pnlMultiVanInfo at (12, 30) and
                // 25-pixel rows, they land at y = 0, 25, 50 and so on.
                int offsetY = this.pnlMultiVanInfo.Location.Y + startTop + (idx * (box.Height + spacing));
                box.Location = new Point(this.pnlMultiVanInfo.Location.X - 10, offsetY);
                idx++;
            }

            this.pnlMultiVanInfo.Invalidate(); // 강제 새로고침
        }

        private void LoadMultiVanInfo()
        {
            this.pnlMultiVanInfo.Controls.Clear();

            int idx = 1;

            while (true)
            {
                string Code = this.ini.ReadValue("multi_van", "code" + idx, "");
                string Ip = this.ini.ReadValue("multi_van", "ip" + idx, "");
                string Port = this.ini.ReadValue("multi_van", "port" + idx, "");
                string Rate = this.ini.ReadValue("multi_van", "rate" + idx, "");
                string Option = this.ini.ReadValue("multi_van", "option" + idx, "");
                string UseFg = this.ini.ReadValue("multi_van", "usefg" + idx, "");

                // The loop ends at the first index whose code is blank. Entries after a gap are
                // never read.
                if (string.IsNullOrWhiteSpace(Code)) break;

                // Any option value other than "0" shows as the second label, and any use flag
                // other than "1" shows as unused. AddMultiVanTextBoxFromIni maps these labels back
                // to codes, so a stored option of "2" would be saved again as "1".
                string OptionText = (Option == "0") ? "인터넷" : "전용선";
                string UseFgStr = (UseFg == "1") ? "사용" : "비사용";
                string CountValue = this.ini.ReadValue("multi_van", "count" + idx, "");
                AddMultiVanTextBoxFromIni(Code, Ip, Port, Rate, OptionText, UseFgStr, CountValue);

                idx++;
            }
        }

        private void AddMultiVanTextBoxFromIni(string code, string ip, string port, string rate, string option, string use, string count)
        {
            int CODE_SPACE = 6;
            int IP_SPACE = 17;
            int PORT_SPACE = 9;
            int RATE_SPACE = 6;
            int OPTION_SPACE = 8;
            int USE_SPACE = 8;

            // PadRight widths set the columns that line up under the header row, and the Consolas
            // font keeps the characters equal in width. PadRight never truncates, so a value
            // longer than its width pushes later columns right. For example, "KIS" becomes "KIS"
            // plus three spaces.
            string Code = code.PadRight(CODE_SPACE);
            string Ip = ip.PadRight(IP_SPACE);
            string Port = port.PadRight(PORT_SPACE);
            string Rate = rate.PadRight(RATE_SPACE);
            string Option = option.PadRight(OPTION_SPACE);
            string Use = use.PadRight(USE_SPACE);
            string Count = count;


            NorverixTextBox tb = new NorverixTextBox();
            tb.Text = $"  {Code}{Ip}{Port}{Rate}{Option}{Use}{Count}";
            tb.UnderlinedStyle = true;
            tb.BorderSize = 1;
            tb.BorderColor = ColorManager.DarkGray();
            tb.AutoSize = false;
            tb.Size = new Size(440, 25);
            tb.Font = new Font("Consolas", 9.75f, FontStyle.Regular);
            tb.ReadOnly = true;
            tb.TabStop = false;
            // The Tag holds the unpadded values plus the option and use labels turned back into
            // the codes stored in the INI file. btnOK_Click writes these values, not the displayed
            // text.
            tb.Tag = new
            {
                Code = code,
                Ip = ip,
                Port = port,
                Rate = rate,
                Option = (option == "인터넷") ? "0" : "1",
                Use = (use == "사용") ? "1" : "0",
                Count = count
            };

            // Rows are stacked by count, so this depends on the panel holding only rows placed
            // here and kept in order by RepositionMultiVanItems.
            int existingCount = this.pnlMultiVanInfo.Controls.OfType<NorverixTextBox>().Count();
            int startX = this.pnlMultiVanInfo.Location.X - 10 /* 패널 여백 조정 값 */;
            int startY = this.pnlMultiVanInfo.Location.Y + -30; // 시작 위치 (패널 상단 기준)
            int spacing = 0;               // 카드 간 간격
            int calculatedY = startY + (existingCount * tb.Height) + spacing;

            tb.Location = new Point(startX, calculatedY);

            this.pnlMultiVanInfo.Controls.Add(tb);
            // Removing before adding keeps the click handler from being attached twice to the same
            // box.
            tb.Click -= multivanInfoBox_Click;
            tb.Click += multivanInfoBox_Click;

            this.pnlMultiVanInfo.Invalidate();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Detaches the handler attached in MultiVanDialog_Load before the controls are
            // disposed.
            this.cboVanCodeList.SelectedIndexChanged -= cboVanCodeList_SelectedIndecChanged;

            if (disposing && (components != null))
                components.Dispose();
            
            base.Dispose(disposing);
        }
    }
}
