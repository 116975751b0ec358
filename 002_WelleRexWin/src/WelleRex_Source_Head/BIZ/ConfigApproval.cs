/*
 * Lets the user change and save the approval server address and the automatic VAT settings,
 * writing both to the shared SelmelorConfig instance and then to the ini file. Most display work
 * is handed to a ConfigApprovalUI helper, while this form keeps the isAutoVat flag and decides
 * which config values to set. Load fills the tax combo and reads the saved VAT flag. Each save
 * button updates the config first and only then calls SelmelorConfigSave, so the file gets the new
 * values.
 */
using System;
using System.Windows.Forms;
using WelleRex.Properties;
using C1.Win.C1Input;
using System.Net;
using System.Drawing;
using System.Linq;

namespace WelleRex
{
    public partial class ConfigApproval : Form
    {
        /// <summary>
        /// Holds the error dialog while it is shown; the using block in the server save disposes it
        /// once it closes.
        /// </summary>
        AlarmDlg alarmDlg;        

        /// <summary>
        /// Both save handlers write the whole SelmelorConfig through this object.
        /// </summary>
        private IniFile ini = new IniFile(AppDefine.IniFilePath);

        ConfigApprovalUI UIHelper;

        /// <summary>
        /// The three tax choices for cboTaxType; btnTaxSave_Click tells them apart by their text,
        /// not by their index.
        /// </summary>
        string[] tax;
        /// <summary>
        /// Set from the saved config on load and changed by the two toggle buttons;
        /// btnTaxSave_Click reads it to decide what to store.
        /// </summary>
        private bool isAutoVat;

        public ConfigApproval(Form parentForm)
        {
            // The helper gets the form before its controls exist; LoadImages runs only after
            // InitializeComponent has built them.
            UIHelper = new ConfigApprovalUI(this);
            InitializeComponent();
            UIHelper.LoadImages();
            // Places the window 2 pixels right of the parent, level with its top.
            this.Location = new System.Drawing.Point(parentForm.Location.X + 2, parentForm.Location.Y);
            this.Owner = parentForm;
        }

        private void ConfigApproval_Load(object sender, EventArgs e)
        {
            tax = new string[] { "포함", "미포함", "면세" };
            cboTaxType.SetItems(tax);
            UIHelper.SetFromDisplay();
            // Subscribed only after SetItems and SetFromDisplay have run, so changes they make to
            // the combo do not reach TaxTypeChange.
            cboTaxType.SelectedIndexChanged += new EventHandler(cboTaxType_SelectedIndexChanged);

            if (SelmelorConfig.Instance.VanAutoVat == AppDefine.USE)
            {
                isAutoVat = true;
            }
            else
            {
                isAutoVat = false;
            }

        }

        /// <summary>
        /// 설정변경 버튼을 눌렀을때 서버 선택 버튼 영역만큼 아래 컨트롤 위치를 이동
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOptionChange_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG,"ConfigApproval : btnOptionChange 승인서버 설정 변경 버튼 클릭");
            // The branch depends on the server buttons' visibility when the click happens. The
            // 45-pixel shift and the two thresholds match, since 196 + 45 = 241. A control at y
            // 200 moves down to 245, and on the next click 245 > 241 moves it back to 200.
            if (btnToggleServer.Visible == false)
            {
                foreach (Control control in this.Controls)
                {
                    if(control != btnToggleServer || control != lblSeperate) {
                        if (control.Location.Y > 196)
                            control.Location = new System.Drawing.Point(control.Location.X, (control.Location.Y + 45));
                    }
                }
            }
            else
            {
                foreach (Control control in this.Controls)
                {
                    if (control != btnToggleServer || control != lblSeperate)
                    {
                        if (control.Location.Y > 241)
                            control.Location = new System.Drawing.Point(control.Location.X, (control.Location.Y - 45));
                    }
                }
            }
            // Runs after the controls have been moved.
            UIHelper.OptionButtonImageChanged();
        }

        //운영Ip버튼 눌렀을시 정해진 운영Ip가 설정되게 전환시켜줌
        private void operateButton_Clicked(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigApproval : operateButton 운영ip 버튼 클릭");
            UIHelper.OperateIpUI();
        }

        //개발Ip버튼 눌렀을시 정해진 개발Ip가 설정되게 전환시켜줌
        private void developmentButton_Clicked(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigApproval : developmentButton 개발ip 버튼 클릭");
            UIHelper.DevelopmentIpUI();
        }

        //사용자지정Ip버튼 눌렀을시 txtBox를 수정 가능한상태로 전환시켜줌
        private void userButton_Clicked(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigApproval : userButton 사용자ip 버튼 클릭");
            UIHelper.UserIpUI();
        }

        private void btnTaxOptionChange_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigApproval : btnTaxOptionChange 부가세 설정 락 버튼 클릭");
            UIHelper.TaxOptionChange();
        }

        private void btnServerSave_Click(object sender, EventArgs e) //승인서버 설정 저장
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigApproval : btnServerSave 승인서버 저장 버튼 클릭");

            // An invalid address stops here with an error, and nothing is saved.
            if (IsValidIPAddress(txtIPAddress.Text) == true)
            {
                SelmelorConfig.Instance.VanIP = txtIPAddress.Text;
                SelmelorConfig.Instance.VanPort = txtPortAddress.Text;

                // The mode is chosen by comparing the saved IP with the two fixed addresses. Any
                // other address gets "2", a value that is neither USE nor NONE_USE.
                if (SelmelorConfig.Instance.VanIP == AppDefine.OperateIP)
                {
                    SelmelorConfig.Instance.DaemonDevMode = AppDefine.NONE_USE;
                }
                else if (SelmelorConfig.Instance.VanIP == AppDefine.DevelopmentIP)
                {
                    SelmelorConfig.Instance.DaemonDevMode = AppDefine.USE;
                }
                else
                {
                    SelmelorConfig.Instance.DaemonDevMode = "2";
                }
            }
            else
            {
                using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "IP 주소가 잘못된 형태입니다"))
                {
                    alarmDlg.ShowDialog();
                }
                return;
            }

            // Runs only when the IP is valid, after the new values are in the config.
            KSProgressBar.GetInstance().ShowSaveDlg();
            this.ini.SelmelorConfigSave();
        }

        private void btnToggleAutoVat_Button1MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigApproval : btnToggleAutoVat 자동부가세 사용 버튼 클릭");
            //버튼 1 이벤트
            isAutoVat = true;
            // Enables the tax inputs. The flag is only stored when btnTaxSave_Click runs.
            cboTaxType.Enabled = txtTaxSetting.Enabled = true;
        }

        private void btnToggleAutoVat_Button2MouseClick(object sender, MouseEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigApproval : btnToggleAutoVat 자동부가세 미사용 버튼 클릭");
            //버튼 2  이벤트
            isAutoVat = false;
            cboTaxType.Enabled = txtTaxSetting.Enabled = false;
        }

        private void btnTaxSave_Click(object sender, EventArgs e) //부가세 설정 저장
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigApproval : btnTaxSave 부가세 설정 저장 버튼 클릭");
            if (isAutoVat == true)
            {
                SelmelorConfig.Instance.VanAutoVat = AppDefine.USE;
                // "미포함" also contains "포함", so this test only separates "면세". The exact match
                // below then splits the other two: "포함" gives "0", "미포함" gives "1" and "면세" gives
                // "2".
                if (cboTaxType.SelectedItem.Contains("포함"))
                {
                    if(cboTaxType.SelectedItem == "포함")
                    {
                        SelmelorConfig.Instance.VanVatType = "0";
                    }
                    else
                    {
                        SelmelorConfig.Instance.VanVatType = "1";
                    }
                }
                else
                {
                    SelmelorConfig.Instance.VanVatType = "2";
                }

                // The KeyPress filter limits this text to at most two digits, for example "10".
                SelmelorConfig.Instance.VanVatRate = txtTaxSetting.Text;
            }
            else
            {
                // When turned off, only the flag changes; the saved VAT type and rate keep their
                // old values.
                SelmelorConfig.Instance.VanAutoVat = AppDefine.NONE_USE;
            }
            KSProgressBar.GetInstance().ShowSaveDlg();
            this.ini.SelmelorConfigSave();
        }



        private void btnMultiVan_Click(object sender, EventArgs e)
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "ConfigApproval : btnMultiVan 멀티밴 설정 버튼 클릭");
            // Opens modally with this form as owner.
            MultiVanDialog multiVanDialog = new MultiVanDialog(this);
            multiVanDialog.ShowDialog();
        }

        private void ConfigApproval_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                // A minimized window is hidden by making it fully transparent.
                this.Opacity = 0;
            }
        }

        private bool IsValidIPAddress(string ipAddress)
        {
            // IPAddress.TryParse accepts IPv4 and IPv6. It also accepts short forms, so "1" passes
            // as 0.0.0.1.
            return IPAddress.TryParse(ipAddress, out _);
        }

        private void cboTaxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UIHelper.TaxTypeChange();
        }

        private void txtTaxSetting_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only digits and backspace (character 8).
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }

            // Once the box holds two characters, blocks any further non-control key, so the rate
            // has at most two digits.
            if (txtTaxSetting.Text.Length >=2 && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void ConfigApproval_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the form's handlers while it closes.
            this.Load -= new System.EventHandler(this.ConfigApproval_Load);
            this.Resize -= new System.EventHandler(this.ConfigApproval_Resize);
            this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.ConfigApproval_FormClosing);
            cboTaxType.SelectedIndexChanged -= new EventHandler(cboTaxType_SelectedIndexChanged);
            btnOptionChange.Click -= new System.EventHandler(this.btnOptionChange_Click);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Runs the detach before the base method raises the FormClosing event.
            ConfigApproval_FormClosing(this, e);
            base.OnFormClosing(e);
        }
    }
}
