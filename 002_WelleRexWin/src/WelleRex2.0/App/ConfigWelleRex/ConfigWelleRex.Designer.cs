using C1.Win.C1Input;
using System.ComponentModel;

namespace WelleRex
{
    public partial class ConfigWelleRex : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.lblRunningSetting = new C1.Win.C1Input.C1Label();
            this.cashICSeperate = new System.Windows.Forms.Label();
            this.lblInfoPortSetting = new C1.Win.C1Input.C1Label();
            this.lblPortSetting = new C1.Win.C1Input.C1Label();
            this.lblIFPort = new C1.Win.C1Input.C1Label();
            this.lblPayWindowSetting = new C1.Win.C1Input.C1Label();
            this.lblWindowSetting = new C1.Win.C1Input.C1Label();
            this.lblSize = new C1.Win.C1Input.C1Label();
            this.lblX = new C1.Win.C1Input.C1Label();
            this.lblBackColor = new C1.Win.C1Input.C1Label();
            this.lblTitleForeColor = new C1.Win.C1Input.C1Label();
            this.lblInfoForeColor = new C1.Win.C1Input.C1Label();
            this.lblPaySettingScope = new C1.Win.C1Input.C1Label();
            this.c1Label3 = new C1.Win.C1Input.C1Label();
            this.c1Label5 = new C1.Win.C1Input.C1Label();
            this.lblCardUI = new C1.Win.C1Input.C1Label();
            this.lblPosition = new C1.Win.C1Input.C1Label();
            this.c1Label6 = new C1.Win.C1Input.C1Label();
            this.seperateHorizon = new System.Windows.Forms.Label();
            this.c1Label12 = new C1.Win.C1Input.C1Label();
            this.c1Label13 = new C1.Win.C1Input.C1Label();
            this.horiznonSeperate = new C1.Win.C1Input.C1Label();
            this.vertiacalSeperate = new C1.Win.C1Input.C1Label();
            this.lblPaymentSize = new C1.Win.C1Input.C1Label();
            this.lblPaymentColor = new C1.Win.C1Input.C1Label();
            this.c1Label18 = new C1.Win.C1Input.C1Label();
            this.lblCashICSelect = new C1.Win.C1Input.C1Label();
            this.lblCashICSetting = new C1.Win.C1Input.C1Label();
            this.label2 = new System.Windows.Forms.Label();
            this.c1PictureBox2 = new C1.Win.C1Input.C1PictureBox();
            this.pboPayWindowSetting = new C1.Win.C1Input.C1PictureBox();
            this.pboPortSetting = new C1.Win.C1Input.C1PictureBox();
            this.btnOriginSetting = new NORVERIXButton();
            this.btnPayPosition = new NORVERIXButton();
            this.cmbPaymentDlgSize = new WelleRexComboBox();
            this.btnPreview = new NORVERIXButton();
            this.btnPINPosition = new NORVERIXButton();
            this.btnSignPosition = new NORVERIXButton();
            this.btnToggleCardUI = new CustomToggle();
            this.pnlInfoForeColor = new RoundLabel();
            this.pnlTitleForeColor = new RoundLabel();
            this.pnlBackColor = new RoundLabel();
            this.btnLock = new NORVERIXButton();
            this.txtPortNO = new NorverixTextBox();
            this.btnToggleNoPIN = new CustomToggle();
            this.c1Label10 = new C1.Win.C1Input.C1Label();
            this.lblNoPIN = new C1.Win.C1Input.C1Label();
            this.btnToggleWatchDog = new CustomToggle();
            this.c1Label9 = new C1.Win.C1Input.C1Label();
            this.lblWatchDog = new C1.Win.C1Input.C1Label();
            this.lblWatchDogSetting = new C1.Win.C1Input.C1Label();
            this.c1PictureBox3 = new C1.Win.C1Input.C1PictureBox();
            this.cboWatchDog = new WelleRexComboBox();
            this.lblWatchDogScope = new C1.Win.C1Input.C1Label();
            this.lblTimeOut = new C1.Win.C1Input.C1Label();
            this.lblWatchDogSeperate = new System.Windows.Forms.Label();
            this.lblSecond = new C1.Win.C1Input.C1Label();
            this.rdoNoneUse = new WelleRexRadioButton();
            this.rdoAutoCheck = new WelleRexRadioButton();
            this.rdoSelectCheck = new WelleRexRadioButton();
            this.rdoSelectAll = new WelleRexRadioButton();
            this.lblNoneUse = new C1.Win.C1Input.C1Label();
            this.lblSelectAll = new C1.Win.C1Input.C1Label();
            this.lblSelectCheck = new C1.Win.C1Input.C1Label();
            this.lblAutoCheck = new C1.Win.C1Input.C1Label();
            this.BizNumScope = new C1.Win.C1Input.C1Label();
            this.lblBizNum = new C1.Win.C1Input.C1Label();
            this.txtBizNum = new NorverixTextBox();
            this.lblCheck = new C1.Win.C1Input.C1Label();
            this.lblCheck2 = new C1.Win.C1Input.C1Label();
            this.lblAllCard = new C1.Win.C1Input.C1Label();
            this.btnDialogSave = new NORVERIXButton();
            this.btnCashICSave = new NORVERIXButton();
            this.btnInterFaceSave = new NORVERIXButton();
            this.btnWatchDogSave = new NORVERIXButton();
            this.c1Label1 = new C1.Win.C1Input.C1Label();
            this.c1Label2 = new C1.Win.C1Input.C1Label();
            this.txtWebPort = new NorverixTextBox();
            this.rdoWebPort = new WelleRexRadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLogServerSave = new NORVERIXButton();
            this.label1 = new System.Windows.Forms.Label();
            this.btnToggleLogServer = new CustomToggle();
            this.c1Label11 = new C1.Win.C1Input.C1Label();
            this.lblLogServer = new C1.Win.C1Input.C1Label();
            this.lblLogServerSetting = new C1.Win.C1Input.C1Label();
            this.c1PictureBox1 = new C1.Win.C1Input.C1PictureBox();
            this.c1Label4 = new C1.Win.C1Input.C1Label();
            this.lblDlgHide = new C1.Win.C1Input.C1Label();
            this.btnToggleDlgHide = new CustomToggle();
            this.btnUpdateSave = new NORVERIXButton();
            this.label3 = new System.Windows.Forms.Label();
            this.btnToggleAutoUpdate = new CustomToggle();
            this.c1Label15 = new C1.Win.C1Input.C1Label();
            this.lblAutoUpdate = new C1.Win.C1Input.C1Label();
            this.lblAutoUpdateOption = new C1.Win.C1Input.C1Label();
            this.c1PictureBox4 = new C1.Win.C1Input.C1PictureBox();
            this.btnToggleServiceStart = new CustomToggle();
            this.c1Label7 = new C1.Win.C1Input.C1Label();
            this.lblServieStartUse = new C1.Win.C1Input.C1Label();
            this.lblServiceStart = new C1.Win.C1Input.C1Label();
            this.c1PictureBox5 = new C1.Win.C1Input.C1PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnServiceStartSave = new NORVERIXButton();
            ((System.ComponentModel.ISupportInitialize)(this.lblRunningSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoPortSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPortSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIFPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPayWindowSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblWindowSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBackColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitleForeColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoForeColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPaySettingScope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCardUI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.horiznonSeperate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vertiacalSeperate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPaymentSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPaymentColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCashICSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCashICSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboPayWindowSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboPortSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNoPIN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblWatchDog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblWatchDogSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblWatchDogScope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTimeOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSecond)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNoneUse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAutoCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BizNumScope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBizNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCheck2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAllCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label2)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLogServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLogServerSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDlgHide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAutoUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAutoUpdateOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblServieStartUse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblServiceStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRunningSetting
            // 
            this.lblRunningSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblRunningSetting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblRunningSetting.Font = new System.Drawing.Font("Ebrima", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRunningSetting.ForeColor = System.Drawing.Color.White;
            this.lblRunningSetting.Location = new System.Drawing.Point(0, 0);
            this.lblRunningSetting.Name = "lblRunningSetting";
            this.lblRunningSetting.Size = new System.Drawing.Size(733, 23);
            this.lblRunningSetting.TabIndex = 5;
            this.lblRunningSetting.Tag = null;
            this.lblRunningSetting.Text = "앱 설정";
            this.lblRunningSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRunningSetting.TextDetached = true;
            this.lblRunningSetting.Value = "앱 설정";
            // 
            // cashICSeperate
            // 
            this.cashICSeperate.BackColor = System.Drawing.Color.White;
            this.cashICSeperate.Location = new System.Drawing.Point(-6, 535);
            this.cashICSeperate.Name = "cashICSeperate";
            this.cashICSeperate.Size = new System.Drawing.Size(730, 10);
            this.cashICSeperate.TabIndex = 296;
            this.cashICSeperate.Text = "----------------------------------------------------------------------------------" +
    "------------------------------------------------------------";
            // 
            // lblInfoPortSetting
            // 
            this.lblInfoPortSetting.AutoSize = true;
            this.lblInfoPortSetting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInfoPortSetting.Font = new System.Drawing.Font("맑은 고딕", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblInfoPortSetting.ForeColor = System.Drawing.Color.DimGray;
            this.lblInfoPortSetting.Location = new System.Drawing.Point(464, 554);
            this.lblInfoPortSetting.Name = "lblInfoPortSetting";
            this.lblInfoPortSetting.Size = new System.Drawing.Size(231, 13);
            this.lblInfoPortSetting.TabIndex = 299;
            this.lblInfoPortSetting.Tag = null;
            this.lblInfoPortSetting.Text = "- KSCAT 호출 인터페이스 포트를 변경합니다";
            this.lblInfoPortSetting.TextDetached = true;
            this.lblInfoPortSetting.Value = "- KSCAT 호출 인터페이스 포트를 변경합니다";
            this.lblInfoPortSetting.Visible = false;
            // 
            // lblPortSetting
            // 
            this.lblPortSetting.AutoSize = true;
            this.lblPortSetting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPortSetting.Font = new System.Drawing.Font("맑은 고딕", 13.25F, System.Drawing.FontStyle.Bold);
            this.lblPortSetting.Location = new System.Drawing.Point(300, 554);
            this.lblPortSetting.Name = "lblPortSetting";
            this.lblPortSetting.Size = new System.Drawing.Size(126, 25);
            this.lblPortSetting.TabIndex = 298;
            this.lblPortSetting.Tag = null;
            this.lblPortSetting.Text = "전송포트 설정";
            this.lblPortSetting.TextDetached = true;
            this.lblPortSetting.Value = "전송포트 제어 설정";
            // 
            // lblIFPort
            // 
            this.lblIFPort.AutoSize = true;
            this.lblIFPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblIFPort.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblIFPort.Location = new System.Drawing.Point(145, 599);
            this.lblIFPort.Name = "lblIFPort";
            this.lblIFPort.Size = new System.Drawing.Size(64, 20);
            this.lblIFPort.TabIndex = 300;
            this.lblIFPort.Tag = null;
            this.lblIFPort.Text = "I/F Port";
            this.lblIFPort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblIFPort.TextDetached = true;
            this.lblIFPort.Value = "I/F Port";
            // 
            // lblPayWindowSetting
            // 
            this.lblPayWindowSetting.AutoSize = true;
            this.lblPayWindowSetting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPayWindowSetting.Font = new System.Drawing.Font("맑은 고딕", 13.25F, System.Drawing.FontStyle.Bold);
            this.lblPayWindowSetting.Location = new System.Drawing.Point(300, 31);
            this.lblPayWindowSetting.Name = "lblPayWindowSetting";
            this.lblPayWindowSetting.Size = new System.Drawing.Size(150, 25);
            this.lblPayWindowSetting.TabIndex = 304;
            this.lblPayWindowSetting.Tag = null;
            this.lblPayWindowSetting.Text = "결제창 제어 설정";
            this.lblPayWindowSetting.TextDetached = true;
            this.lblPayWindowSetting.Value = "결제창 제어 설정";
            // 
            // lblWindowSetting
            // 
            this.lblWindowSetting.AutoSize = true;
            this.lblWindowSetting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblWindowSetting.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblWindowSetting.Location = new System.Drawing.Point(145, 193);
            this.lblWindowSetting.Name = "lblWindowSetting";
            this.lblWindowSetting.Size = new System.Drawing.Size(109, 20);
            this.lblWindowSetting.TabIndex = 308;
            this.lblWindowSetting.Tag = null;
            this.lblWindowSetting.Text = "결제 창 커스텀";
            this.lblWindowSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWindowSetting.TextDetached = true;
            this.lblWindowSetting.Value = "결제 창 꾸미기";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSize.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.lblSize.Location = new System.Drawing.Point(403, 194);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(31, 15);
            this.lblSize.TabIndex = 309;
            this.lblSize.Tag = null;
            this.lblSize.Text = "Size";
            this.lblSize.TextDetached = true;
            this.lblSize.Value = "Size";
            // 
            // lblX
            // 
            this.lblX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblX.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.lblX.Location = new System.Drawing.Point(444, 194);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(18, 18);
            this.lblX.TabIndex = 312;
            this.lblX.Tag = null;
            this.lblX.Text = "X";
            this.lblX.TextDetached = true;
            this.lblX.Value = "X";
            // 
            // lblBackColor
            // 
            this.lblBackColor.AutoSize = true;
            this.lblBackColor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblBackColor.Font = new System.Drawing.Font("맑은 고딕", 8.75F, System.Drawing.FontStyle.Bold);
            this.lblBackColor.Location = new System.Drawing.Point(404, 225);
            this.lblBackColor.Name = "lblBackColor";
            this.lblBackColor.Size = new System.Drawing.Size(31, 15);
            this.lblBackColor.TabIndex = 317;
            this.lblBackColor.Tag = null;
            this.lblBackColor.Text = "배경";
            this.lblBackColor.TextDetached = true;
            this.lblBackColor.Value = "배경";
            // 
            // lblTitleForeColor
            // 
            this.lblTitleForeColor.AutoSize = true;
            this.lblTitleForeColor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTitleForeColor.Font = new System.Drawing.Font("맑은 고딕", 8.75F, System.Drawing.FontStyle.Bold);
            this.lblTitleForeColor.Location = new System.Drawing.Point(404, 252);
            this.lblTitleForeColor.Name = "lblTitleForeColor";
            this.lblTitleForeColor.Size = new System.Drawing.Size(32, 15);
            this.lblTitleForeColor.TabIndex = 318;
            this.lblTitleForeColor.Tag = null;
            this.lblTitleForeColor.Text = "Title";
            this.lblTitleForeColor.TextDetached = true;
            this.lblTitleForeColor.Value = "Title";
            // 
            // lblInfoForeColor
            // 
            this.lblInfoForeColor.AutoSize = true;
            this.lblInfoForeColor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInfoForeColor.Font = new System.Drawing.Font("맑은 고딕", 8.75F, System.Drawing.FontStyle.Bold);
            this.lblInfoForeColor.Location = new System.Drawing.Point(406, 278);
            this.lblInfoForeColor.Name = "lblInfoForeColor";
            this.lblInfoForeColor.Size = new System.Drawing.Size(29, 15);
            this.lblInfoForeColor.TabIndex = 319;
            this.lblInfoForeColor.Tag = null;
            this.lblInfoForeColor.Text = "Info";
            this.lblInfoForeColor.TextDetached = true;
            this.lblInfoForeColor.Value = "Info";
            // 
            // lblPaySettingScope
            // 
            this.lblPaySettingScope.AutoSize = true;
            this.lblPaySettingScope.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPaySettingScope.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.lblPaySettingScope.Location = new System.Drawing.Point(313, 191);
            this.lblPaySettingScope.Name = "lblPaySettingScope";
            this.lblPaySettingScope.Size = new System.Drawing.Size(21, 19);
            this.lblPaySettingScope.TabIndex = 329;
            this.lblPaySettingScope.Tag = null;
            this.lblPaySettingScope.Text = "::";
            this.lblPaySettingScope.TextDetached = true;
            this.lblPaySettingScope.Value = "S";
            // 
            // c1Label3
            // 
            this.c1Label3.AutoSize = true;
            this.c1Label3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label3.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label3.Location = new System.Drawing.Point(313, 599);
            this.c1Label3.Name = "c1Label3";
            this.c1Label3.Size = new System.Drawing.Size(21, 19);
            this.c1Label3.TabIndex = 332;
            this.c1Label3.Tag = null;
            this.c1Label3.Text = "::";
            this.c1Label3.TextDetached = true;
            this.c1Label3.Value = "S";
            // 
            // c1Label5
            // 
            this.c1Label5.AutoSize = true;
            this.c1Label5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label5.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label5.Location = new System.Drawing.Point(313, 78);
            this.c1Label5.Name = "c1Label5";
            this.c1Label5.Size = new System.Drawing.Size(21, 19);
            this.c1Label5.TabIndex = 336;
            this.c1Label5.Tag = null;
            this.c1Label5.Text = "::";
            this.c1Label5.TextDetached = true;
            this.c1Label5.Value = "S";
            // 
            // lblCardUI
            // 
            this.lblCardUI.AutoSize = true;
            this.lblCardUI.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCardUI.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblCardUI.Location = new System.Drawing.Point(145, 78);
            this.lblCardUI.Name = "lblCardUI";
            this.lblCardUI.Size = new System.Drawing.Size(159, 20);
            this.lblCardUI.TabIndex = 334;
            this.lblCardUI.Tag = null;
            this.lblCardUI.Text = "카드 삽입 이미지 출력";
            this.lblCardUI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCardUI.TextDetached = true;
            this.lblCardUI.Value = "KIOSK Mode";
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPosition.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblPosition.Location = new System.Drawing.Point(145, 155);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(74, 20);
            this.lblPosition.TabIndex = 338;
            this.lblPosition.Tag = null;
            this.lblPosition.Text = "위치 설정";
            this.lblPosition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPosition.TextDetached = true;
            this.lblPosition.Value = "결제 창 꾸미기";
            // 
            // c1Label6
            // 
            this.c1Label6.AutoSize = true;
            this.c1Label6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label6.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label6.Location = new System.Drawing.Point(313, 154);
            this.c1Label6.Name = "c1Label6";
            this.c1Label6.Size = new System.Drawing.Size(21, 19);
            this.c1Label6.TabIndex = 339;
            this.c1Label6.Tag = null;
            this.c1Label6.Text = "::";
            this.c1Label6.TextDetached = true;
            this.c1Label6.Value = "S";
            // 
            // seperateHorizon
            // 
            this.seperateHorizon.BackColor = System.Drawing.Color.White;
            this.seperateHorizon.Location = new System.Drawing.Point(2, 313);
            this.seperateHorizon.Name = "seperateHorizon";
            this.seperateHorizon.Size = new System.Drawing.Size(730, 10);
            this.seperateHorizon.TabIndex = 347;
            this.seperateHorizon.Text = "----------------------------------------------------------------------------------" +
    "------------------------------------------------------------";
            // 
            // c1Label12
            // 
            this.c1Label12.AutoSize = true;
            this.c1Label12.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label12.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label12.ForeColor = System.Drawing.Color.DimGray;
            this.c1Label12.Location = new System.Drawing.Point(408, 154);
            this.c1Label12.Name = "c1Label12";
            this.c1Label12.Size = new System.Drawing.Size(13, 19);
            this.c1Label12.TabIndex = 359;
            this.c1Label12.Tag = null;
            this.c1Label12.Text = "|";
            this.c1Label12.TextDetached = true;
            this.c1Label12.Value = "S";
            // 
            // c1Label13
            // 
            this.c1Label13.AutoSize = true;
            this.c1Label13.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label13.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label13.ForeColor = System.Drawing.Color.DimGray;
            this.c1Label13.Location = new System.Drawing.Point(477, 154);
            this.c1Label13.Name = "c1Label13";
            this.c1Label13.Size = new System.Drawing.Size(13, 19);
            this.c1Label13.TabIndex = 360;
            this.c1Label13.Tag = null;
            this.c1Label13.Text = "|";
            this.c1Label13.TextDetached = true;
            this.c1Label13.Value = "S";
            // 
            // horiznonSeperate
            // 
            this.horiznonSeperate.BackColor = System.Drawing.Color.LightGray;
            this.horiznonSeperate.BorderColor = System.Drawing.Color.LightGray;
            this.horiznonSeperate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.horiznonSeperate.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.horiznonSeperate.Location = new System.Drawing.Point(355, 216);
            this.horiznonSeperate.Name = "horiznonSeperate";
            this.horiznonSeperate.Size = new System.Drawing.Size(170, 1);
            this.horiznonSeperate.TabIndex = 361;
            this.horiznonSeperate.Tag = null;
            this.horiznonSeperate.TextDetached = true;
            this.horiznonSeperate.Value = "S";
            // 
            // vertiacalSeperate
            // 
            this.vertiacalSeperate.BackColor = System.Drawing.Color.LightGray;
            this.vertiacalSeperate.BorderColor = System.Drawing.Color.LightGray;
            this.vertiacalSeperate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.vertiacalSeperate.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.vertiacalSeperate.Location = new System.Drawing.Point(394, 189);
            this.vertiacalSeperate.Name = "vertiacalSeperate";
            this.vertiacalSeperate.Size = new System.Drawing.Size(1, 110);
            this.vertiacalSeperate.TabIndex = 362;
            this.vertiacalSeperate.Tag = null;
            this.vertiacalSeperate.TextDetached = true;
            this.vertiacalSeperate.Value = "S";
            // 
            // lblPaymentSize
            // 
            this.lblPaymentSize.AutoSize = true;
            this.lblPaymentSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPaymentSize.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblPaymentSize.Location = new System.Drawing.Point(358, 194);
            this.lblPaymentSize.Name = "lblPaymentSize";
            this.lblPaymentSize.Size = new System.Drawing.Size(34, 17);
            this.lblPaymentSize.TabIndex = 363;
            this.lblPaymentSize.Tag = null;
            this.lblPaymentSize.Text = "크기";
            this.lblPaymentSize.TextDetached = true;
            this.lblPaymentSize.Value = "크기";
            // 
            // lblPaymentColor
            // 
            this.lblPaymentColor.AutoSize = true;
            this.lblPaymentColor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPaymentColor.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblPaymentColor.Location = new System.Drawing.Point(358, 251);
            this.lblPaymentColor.Name = "lblPaymentColor";
            this.lblPaymentColor.Size = new System.Drawing.Size(34, 17);
            this.lblPaymentColor.TabIndex = 364;
            this.lblPaymentColor.Tag = null;
            this.lblPaymentColor.Text = "색상";
            this.lblPaymentColor.TextDetached = true;
            this.lblPaymentColor.Value = "색상";
            // 
            // c1Label18
            // 
            this.c1Label18.AutoSize = true;
            this.c1Label18.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label18.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label18.Location = new System.Drawing.Point(313, 415);
            this.c1Label18.Name = "c1Label18";
            this.c1Label18.Size = new System.Drawing.Size(21, 19);
            this.c1Label18.TabIndex = 373;
            this.c1Label18.Tag = null;
            this.c1Label18.Text = "::";
            this.c1Label18.TextDetached = true;
            this.c1Label18.Value = "S";
            // 
            // lblCashICSelect
            // 
            this.lblCashICSelect.AutoSize = true;
            this.lblCashICSelect.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCashICSelect.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblCashICSelect.Location = new System.Drawing.Point(144, 415);
            this.lblCashICSelect.Name = "lblCashICSelect";
            this.lblCashICSelect.Size = new System.Drawing.Size(159, 20);
            this.lblCashICSelect.TabIndex = 372;
            this.lblCashICSelect.Tag = null;
            this.lblCashICSelect.Text = "현금IC 겸용 카드 확인";
            this.lblCashICSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCashICSelect.TextDetached = true;
            this.lblCashICSelect.Value = "현금IC 구분 선택";
            // 
            // lblCashICSetting
            // 
            this.lblCashICSetting.AutoSize = true;
            this.lblCashICSetting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCashICSetting.Font = new System.Drawing.Font("맑은 고딕", 13.25F, System.Drawing.FontStyle.Bold);
            this.lblCashICSetting.Location = new System.Drawing.Point(300, 332);
            this.lblCashICSetting.Name = "lblCashICSetting";
            this.lblCashICSetting.Size = new System.Drawing.Size(149, 25);
            this.lblCashICSetting.TabIndex = 366;
            this.lblCashICSetting.Tag = null;
            this.lblCashICSetting.Text = "현금IC 결제 설정";
            this.lblCashICSetting.TextDetached = true;
            this.lblCashICSetting.Value = "현금IC 제어 설정";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(-8, 676);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(730, 10);
            this.label2.TabIndex = 379;
            this.label2.Text = "----------------------------------------------------------------------------------" +
    "------------------------------------------------------------";
            // 
            // c1PictureBox2
            // 
            this.c1PictureBox2.BackgroundImage = global::WelleRex.Properties.Resources.img_Credit;
            this.c1PictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.c1PictureBox2.ErrorImage = global::WelleRex.Properties.Resources.img_Receipt;
            this.c1PictureBox2.Location = new System.Drawing.Point(272, 333);
            this.c1PictureBox2.Name = "c1PictureBox2";
            this.c1PictureBox2.Size = new System.Drawing.Size(26, 24);
            this.c1PictureBox2.TabIndex = 365;
            this.c1PictureBox2.TabStop = false;
            // 
            // pboPayWindowSetting
            // 
            this.pboPayWindowSetting.BackgroundImage = global::WelleRex.Properties.Resources.img_PayPage;
            this.pboPayWindowSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pboPayWindowSetting.Location = new System.Drawing.Point(272, 33);
            this.pboPayWindowSetting.Name = "pboPayWindowSetting";
            this.pboPayWindowSetting.Size = new System.Drawing.Size(26, 24);
            this.pboPayWindowSetting.TabIndex = 303;
            this.pboPayWindowSetting.TabStop = false;
            // 
            // pboPortSetting
            // 
            this.pboPortSetting.BackgroundImage = global::WelleRex.Properties.Resources.img_Transmission;
            this.pboPortSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pboPortSetting.Location = new System.Drawing.Point(272, 555);
            this.pboPortSetting.Name = "pboPortSetting";
            this.pboPortSetting.Size = new System.Drawing.Size(26, 24);
            this.pboPortSetting.TabIndex = 297;
            this.pboPortSetting.TabStop = false;
            // 
            // btnOriginSetting
            // 
            this.btnOriginSetting.BackColor = System.Drawing.Color.White;
            this.btnOriginSetting.BackgroundColor = System.Drawing.Color.White;
            this.btnOriginSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnOriginSetting.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnOriginSetting.BorderColor = System.Drawing.Color.Gray;
            this.btnOriginSetting.BorderColor2 = System.Drawing.Color.Gray;
            this.btnOriginSetting.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnOriginSetting.BorderRadius = 0;
            this.btnOriginSetting.BorderSize = 0;
            this.btnOriginSetting.FlatAppearance.BorderSize = 0;
            this.btnOriginSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOriginSetting.Font = new System.Drawing.Font("맑은 고딕", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnOriginSetting.ForeColor = System.Drawing.Color.Gray;
            this.btnOriginSetting.GradientAngle = 50F;
            this.btnOriginSetting.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnOriginSetting.Location = new System.Drawing.Point(177, 244);
            this.btnOriginSetting.Name = "btnOriginSetting";
            this.btnOriginSetting.Padding = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.btnOriginSetting.Size = new System.Drawing.Size(81, 23);
            this.btnOriginSetting.TabIndex = 321;
            this.btnOriginSetting.Text = "  초기화";
            this.btnOriginSetting.TextColor = System.Drawing.Color.Gray;
            this.btnOriginSetting.UnderlinedStyle = false;
            this.btnOriginSetting.UseVisualStyleBackColor = true;
            this.btnOriginSetting.Click += new System.EventHandler(this.btnOriginSetting_Click);
            // 
            // btnPayPosition
            // 
            this.btnPayPosition.BackColor = System.Drawing.Color.White;
            this.btnPayPosition.BackgroundColor = System.Drawing.Color.White;
            this.btnPayPosition.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnPayPosition.BorderColor = System.Drawing.Color.Silver;
            this.btnPayPosition.BorderColor2 = System.Drawing.Color.Silver;
            this.btnPayPosition.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnPayPosition.BorderRadius = 5;
            this.btnPayPosition.BorderSize = 0;
            this.btnPayPosition.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnPayPosition.FlatAppearance.BorderSize = 0;
            this.btnPayPosition.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnPayPosition.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnPayPosition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPayPosition.Font = new System.Drawing.Font("맑은 고딕", 10.25F);
            this.btnPayPosition.ForeColor = System.Drawing.Color.DimGray;
            this.btnPayPosition.GradientAngle = 50F;
            this.btnPayPosition.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPayPosition.Location = new System.Drawing.Point(348, 148);
            this.btnPayPosition.Name = "btnPayPosition";
            this.btnPayPosition.Padding = new System.Windows.Forms.Padding(3, 2, 0, 0);
            this.btnPayPosition.Size = new System.Drawing.Size(62, 30);
            this.btnPayPosition.TabIndex = 340;
            this.btnPayPosition.Text = "결제창";
            this.btnPayPosition.TextColor = System.Drawing.Color.DimGray;
            this.btnPayPosition.UnderlinedStyle = false;
            this.btnPayPosition.UseVisualStyleBackColor = true;
            this.btnPayPosition.Click += new System.EventHandler(this.btnPayPosition_Click);
            this.btnPayPosition.MouseLeave += new System.EventHandler(this.btnPayPosition_MouseLeave);
            this.btnPayPosition.MouseHover += new System.EventHandler(this.btnPayPosition_MouseHover);
            // 
            // cmbPaymentDlgSize
            // 
            this.cmbPaymentDlgSize.Font = new System.Drawing.Font("맑은 고딕", 10.5F, System.Drawing.FontStyle.Bold);
            this.cmbPaymentDlgSize.Location = new System.Drawing.Point(457, 184);
            this.cmbPaymentDlgSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbPaymentDlgSize.Name = "cmbPaymentDlgSize";
            this.cmbPaymentDlgSize.SelectedIndex = -1;
            this.cmbPaymentDlgSize.SelectedItem = "";
            this.cmbPaymentDlgSize.Size = new System.Drawing.Size(61, 28);
            this.cmbPaymentDlgSize.TabIndex = 346;
            this.cmbPaymentDlgSize.TextFont = new System.Drawing.Font("맑은 고딕", 10.5F, System.Drawing.FontStyle.Bold);
            this.cmbPaymentDlgSize.TextYOffset = 6;
            // 
            // btnPreview
            // 
            this.btnPreview.BackColor = System.Drawing.Color.White;
            this.btnPreview.BackgroundColor = System.Drawing.Color.White;
            this.btnPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnPreview.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnPreview.BorderColor = System.Drawing.Color.Gray;
            this.btnPreview.BorderColor2 = System.Drawing.Color.Gray;
            this.btnPreview.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnPreview.BorderRadius = 0;
            this.btnPreview.BorderSize = 0;
            this.btnPreview.FlatAppearance.BorderSize = 0;
            this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreview.Font = new System.Drawing.Font("맑은 고딕", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnPreview.ForeColor = System.Drawing.Color.Gray;
            this.btnPreview.GradientAngle = 0F;
            this.btnPreview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPreview.Location = new System.Drawing.Point(167, 221);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnPreview.Size = new System.Drawing.Size(81, 23);
            this.btnPreview.TabIndex = 343;
            this.btnPreview.Text = "미리보기";
            this.btnPreview.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPreview.TextColor = System.Drawing.Color.Gray;
            this.btnPreview.UnderlinedStyle = false;
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPINPosition
            // 
            this.btnPINPosition.BackColor = System.Drawing.Color.White;
            this.btnPINPosition.BackgroundColor = System.Drawing.Color.White;
            this.btnPINPosition.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnPINPosition.BorderColor = System.Drawing.Color.Silver;
            this.btnPINPosition.BorderColor2 = System.Drawing.Color.Silver;
            this.btnPINPosition.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnPINPosition.BorderRadius = 5;
            this.btnPINPosition.BorderSize = 0;
            this.btnPINPosition.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnPINPosition.FlatAppearance.BorderSize = 0;
            this.btnPINPosition.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnPINPosition.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnPINPosition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPINPosition.Font = new System.Drawing.Font("맑은 고딕", 10.25F);
            this.btnPINPosition.ForeColor = System.Drawing.Color.DimGray;
            this.btnPINPosition.GradientAngle = 50F;
            this.btnPINPosition.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPINPosition.Location = new System.Drawing.Point(490, 149);
            this.btnPINPosition.Name = "btnPINPosition";
            this.btnPINPosition.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnPINPosition.Size = new System.Drawing.Size(60, 30);
            this.btnPINPosition.TabIndex = 342;
            this.btnPINPosition.Text = "키패드";
            this.btnPINPosition.TextColor = System.Drawing.Color.DimGray;
            this.btnPINPosition.UnderlinedStyle = false;
            this.btnPINPosition.UseVisualStyleBackColor = true;
            this.btnPINPosition.Click += new System.EventHandler(this.btnPINPosition_Click);
            this.btnPINPosition.MouseLeave += new System.EventHandler(this.btnPINPosition_MouseLeave);
            this.btnPINPosition.MouseHover += new System.EventHandler(this.btnPINPosition_MouseHover);
            // 
            // btnSignPosition
            // 
            this.btnSignPosition.BackColor = System.Drawing.Color.White;
            this.btnSignPosition.BackgroundColor = System.Drawing.Color.White;
            this.btnSignPosition.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnSignPosition.BorderColor = System.Drawing.Color.Silver;
            this.btnSignPosition.BorderColor2 = System.Drawing.Color.Silver;
            this.btnSignPosition.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnSignPosition.BorderRadius = 5;
            this.btnSignPosition.BorderSize = 0;
            this.btnSignPosition.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnSignPosition.FlatAppearance.BorderSize = 0;
            this.btnSignPosition.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnSignPosition.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnSignPosition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSignPosition.Font = new System.Drawing.Font("맑은 고딕", 10.25F);
            this.btnSignPosition.ForeColor = System.Drawing.Color.Gray;
            this.btnSignPosition.GradientAngle = 50F;
            this.btnSignPosition.Location = new System.Drawing.Point(420, 148);
            this.btnSignPosition.Name = "btnSignPosition";
            this.btnSignPosition.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnSignPosition.Size = new System.Drawing.Size(60, 30);
            this.btnSignPosition.TabIndex = 341;
            this.btnSignPosition.Text = "서명창";
            this.btnSignPosition.TextColor = System.Drawing.Color.Gray;
            this.btnSignPosition.UnderlinedStyle = false;
            this.btnSignPosition.UseVisualStyleBackColor = true;
            this.btnSignPosition.Click += new System.EventHandler(this.btnSignPosition_Click);
            this.btnSignPosition.MouseLeave += new System.EventHandler(this.btnSignPosition_MouseLeave);
            this.btnSignPosition.MouseHover += new System.EventHandler(this.btnSignPosition_MouseHover);
            // 
            // btnToggleCardUI
            // 
            this.btnToggleCardUI.Button1BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(151)))), ((int)(((byte)(176)))));
            this.btnToggleCardUI.Button1BorderRadius = 5;
            this.btnToggleCardUI.Button1BorderSize = 1;
            this.btnToggleCardUI.Button1Padding = new System.Windows.Forms.Padding(0);
            this.btnToggleCardUI.Button1Size = new System.Drawing.Size(64, 26);
            this.btnToggleCardUI.Button1Text = "사용";
            this.btnToggleCardUI.Button1TextColor = System.Drawing.Color.Black;
            this.btnToggleCardUI.Button2BackColor = System.Drawing.Color.White;
            this.btnToggleCardUI.Button2BorderRadius = 5;
            this.btnToggleCardUI.Button2BorderSize = 1;
            this.btnToggleCardUI.Button2Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.btnToggleCardUI.Button2Size = new System.Drawing.Size(64, 26);
            this.btnToggleCardUI.Button2Text = "미사용";
            this.btnToggleCardUI.Button2TextColor = System.Drawing.Color.Black;
            this.btnToggleCardUI.Button2XLocation = 66;
            this.btnToggleCardUI.ButtonFontSize = 9.25F;
            this.btnToggleCardUI.ButtonFontStyle = System.Drawing.FontStyle.Bold;
            this.btnToggleCardUI.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnToggleCardUI.Location = new System.Drawing.Point(372, 74);
            this.btnToggleCardUI.Name = "btnToggleCardUI";
            this.btnToggleCardUI.Size = new System.Drawing.Size(135, 27);
            this.btnToggleCardUI.TabIndex = 335;
            this.btnToggleCardUI.Button1MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleCardUI_Button1MouseClick);
            this.btnToggleCardUI.Button2MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleCardUI_Button2MouseClick);
            // 
            // pnlInfoForeColor
            // 
            this.pnlInfoForeColor.BackColor = global::WelleRex.Properties.Settings.Default.Payment_Form_InfoForeColor;
            this.pnlInfoForeColor.BorderColor = System.Drawing.Color.Black;
            this.pnlInfoForeColor.BorderColor2 = System.Drawing.Color.Black;
            this.pnlInfoForeColor.BorderSize = 1;
            this.pnlInfoForeColor.CornerRadius = 10;
            this.pnlInfoForeColor.GradientAngle = 50F;
            this.pnlInfoForeColor.IsFillLeftBottom = false;
            this.pnlInfoForeColor.IsFillLeftTop = false;
            this.pnlInfoForeColor.IsFillRightBtm = false;
            this.pnlInfoForeColor.IsFillRightTop = false;
            this.pnlInfoForeColor.Location = new System.Drawing.Point(459, 275);
            this.pnlInfoForeColor.Name = "pnlInfoForeColor";
            this.pnlInfoForeColor.ShadowBlur = 10;
            this.pnlInfoForeColor.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pnlInfoForeColor.ShadowOffsetX = 5;
            this.pnlInfoForeColor.ShadowOffsetY = 5;
            this.pnlInfoForeColor.Size = new System.Drawing.Size(50, 25);
            this.pnlInfoForeColor.TabIndex = 326;
            this.pnlInfoForeColor.Click += new System.EventHandler(this.pnlInfoForeColor_Click);
            // 
            // pnlTitleForeColor
            // 
            this.pnlTitleForeColor.BackColor = global::WelleRex.Properties.Settings.Default.Payment_Form_TitleForeColor;
            this.pnlTitleForeColor.BorderColor = System.Drawing.Color.Black;
            this.pnlTitleForeColor.BorderColor2 = System.Drawing.Color.Black;
            this.pnlTitleForeColor.BorderSize = 1;
            this.pnlTitleForeColor.CornerRadius = 10;
            this.pnlTitleForeColor.GradientAngle = 50F;
            this.pnlTitleForeColor.IsFillLeftBottom = false;
            this.pnlTitleForeColor.IsFillLeftTop = false;
            this.pnlTitleForeColor.IsFillRightBtm = false;
            this.pnlTitleForeColor.IsFillRightTop = false;
            this.pnlTitleForeColor.Location = new System.Drawing.Point(459, 248);
            this.pnlTitleForeColor.Name = "pnlTitleForeColor";
            this.pnlTitleForeColor.ShadowBlur = 10;
            this.pnlTitleForeColor.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pnlTitleForeColor.ShadowOffsetX = 5;
            this.pnlTitleForeColor.ShadowOffsetY = 5;
            this.pnlTitleForeColor.Size = new System.Drawing.Size(50, 25);
            this.pnlTitleForeColor.TabIndex = 325;
            this.pnlTitleForeColor.Click += new System.EventHandler(this.pnlTitleForeColor_Click);
            // 
            // pnlBackColor
            // 
            this.pnlBackColor.BackColor = global::WelleRex.Properties.Settings.Default.Payment_Form_BackColor;
            this.pnlBackColor.BorderColor = System.Drawing.Color.Black;
            this.pnlBackColor.BorderColor2 = System.Drawing.Color.Black;
            this.pnlBackColor.BorderSize = 1;
            this.pnlBackColor.CornerRadius = 10;
            this.pnlBackColor.GradientAngle = 50F;
            this.pnlBackColor.IsFillLeftBottom = false;
            this.pnlBackColor.IsFillLeftTop = false;
            this.pnlBackColor.IsFillRightBtm = false;
            this.pnlBackColor.IsFillRightTop = false;
            this.pnlBackColor.Location = new System.Drawing.Point(459, 221);
            this.pnlBackColor.Name = "pnlBackColor";
            this.pnlBackColor.ShadowBlur = 10;
            this.pnlBackColor.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pnlBackColor.ShadowOffsetX = 5;
            this.pnlBackColor.ShadowOffsetY = 5;
            this.pnlBackColor.Size = new System.Drawing.Size(50, 25);
            this.pnlBackColor.TabIndex = 324;
            this.pnlBackColor.Click += new System.EventHandler(this.pnlBackColor_Click);
            // 
            // btnLock
            // 
            this.btnLock.BackColor = System.Drawing.Color.White;
            this.btnLock.BackgroundColor = System.Drawing.Color.White;
            this.btnLock.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnLock.BorderColor = System.Drawing.Color.Silver;
            this.btnLock.BorderColor2 = System.Drawing.Color.Black;
            this.btnLock.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnLock.BorderRadius = 0;
            this.btnLock.BorderSize = 0;
            this.btnLock.FlatAppearance.BorderSize = 0;
            this.btnLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLock.ForeColor = System.Drawing.Color.Black;
            this.btnLock.GradientAngle = 50F;
            this.btnLock.Location = new System.Drawing.Point(649, 587);
            this.btnLock.Name = "btnLock";
            this.btnLock.Size = new System.Drawing.Size(36, 30);
            this.btnLock.TabIndex = 302;
            this.btnLock.TextColor = System.Drawing.Color.Black;
            this.btnLock.UnderlinedStyle = false;
            this.btnLock.UseVisualStyleBackColor = true;
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // txtPortNO
            // 
            this.txtPortNO.BackColor = System.Drawing.Color.White;
            this.txtPortNO.BorderColor = System.Drawing.Color.Black;
            this.txtPortNO.BorderSize = 2;
            this.txtPortNO.Enabled = false;
            this.txtPortNO.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.txtPortNO.ForeColor = System.Drawing.Color.Gray;
            this.txtPortNO.Location = new System.Drawing.Point(372, 590);
            this.txtPortNO.Multiline = false;
            this.txtPortNO.Name = "txtPortNO";
            this.txtPortNO.PasswordChar = false;
            this.txtPortNO.ReadOnly = false;
            this.txtPortNO.SelectionLength = 0;
            this.txtPortNO.SelectionStart = 0;
            this.txtPortNO.Size = new System.Drawing.Size(84, 30);
            this.txtPortNO.TabIndex = 288;
            this.txtPortNO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPortNO.UnderlinedStyle = true;
            // 
            // btnToggleNoPIN
            // 
            this.btnToggleNoPIN.Button1BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(151)))), ((int)(((byte)(176)))));
            this.btnToggleNoPIN.Button1BorderRadius = 5;
            this.btnToggleNoPIN.Button1BorderSize = 1;
            this.btnToggleNoPIN.Button1Padding = new System.Windows.Forms.Padding(0);
            this.btnToggleNoPIN.Button1Size = new System.Drawing.Size(64, 26);
            this.btnToggleNoPIN.Button1Text = "사용";
            this.btnToggleNoPIN.Button1TextColor = System.Drawing.Color.Black;
            this.btnToggleNoPIN.Button2BackColor = System.Drawing.Color.White;
            this.btnToggleNoPIN.Button2BorderRadius = 5;
            this.btnToggleNoPIN.Button2BorderSize = 1;
            this.btnToggleNoPIN.Button2Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnToggleNoPIN.Button2Size = new System.Drawing.Size(64, 26);
            this.btnToggleNoPIN.Button2Text = "미사용";
            this.btnToggleNoPIN.Button2TextColor = System.Drawing.Color.Black;
            this.btnToggleNoPIN.Button2XLocation = 66;
            this.btnToggleNoPIN.ButtonFontSize = 9.25F;
            this.btnToggleNoPIN.ButtonFontStyle = System.Drawing.FontStyle.Bold;
            this.btnToggleNoPIN.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnToggleNoPIN.Location = new System.Drawing.Point(372, 374);
            this.btnToggleNoPIN.Name = "btnToggleNoPIN";
            this.btnToggleNoPIN.Size = new System.Drawing.Size(135, 27);
            this.btnToggleNoPIN.TabIndex = 391;
            this.btnToggleNoPIN.Button1MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleNoPIN_Button1MouseClick);
            this.btnToggleNoPIN.Button2MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleNoPIN_Button2MouseClick);
            // 
            // c1Label10
            // 
            this.c1Label10.AutoSize = true;
            this.c1Label10.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label10.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label10.Location = new System.Drawing.Point(313, 377);
            this.c1Label10.Name = "c1Label10";
            this.c1Label10.Size = new System.Drawing.Size(21, 19);
            this.c1Label10.TabIndex = 390;
            this.c1Label10.Tag = null;
            this.c1Label10.Text = "::";
            this.c1Label10.TextDetached = true;
            this.c1Label10.Value = "S";
            // 
            // lblNoPIN
            // 
            this.lblNoPIN.AutoSize = true;
            this.lblNoPIN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblNoPIN.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblNoPIN.Location = new System.Drawing.Point(144, 377);
            this.lblNoPIN.Name = "lblNoPIN";
            this.lblNoPIN.Size = new System.Drawing.Size(149, 20);
            this.lblNoPIN.TabIndex = 389;
            this.lblNoPIN.Tag = null;
            this.lblNoPIN.Text = "5만원 이하 거래 PIN";
            this.lblNoPIN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNoPIN.TextDetached = true;
            this.lblNoPIN.Value = "현금IC 구분 선택";
            // 
            // btnToggleWatchDog
            // 
            this.btnToggleWatchDog.Button1BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(151)))), ((int)(((byte)(176)))));
            this.btnToggleWatchDog.Button1BorderRadius = 5;
            this.btnToggleWatchDog.Button1BorderSize = 1;
            this.btnToggleWatchDog.Button1Padding = new System.Windows.Forms.Padding(0);
            this.btnToggleWatchDog.Button1Size = new System.Drawing.Size(64, 26);
            this.btnToggleWatchDog.Button1Text = "사용";
            this.btnToggleWatchDog.Button1TextColor = System.Drawing.Color.Black;
            this.btnToggleWatchDog.Button2BackColor = System.Drawing.Color.White;
            this.btnToggleWatchDog.Button2BorderRadius = 5;
            this.btnToggleWatchDog.Button2BorderSize = 1;
            this.btnToggleWatchDog.Button2Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnToggleWatchDog.Button2Size = new System.Drawing.Size(64, 26);
            this.btnToggleWatchDog.Button2Text = "미사용";
            this.btnToggleWatchDog.Button2TextColor = System.Drawing.Color.Black;
            this.btnToggleWatchDog.Button2XLocation = 66;
            this.btnToggleWatchDog.ButtonFontSize = 9.25F;
            this.btnToggleWatchDog.ButtonFontStyle = System.Drawing.FontStyle.Bold;
            this.btnToggleWatchDog.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnToggleWatchDog.Location = new System.Drawing.Point(372, 1057);
            this.btnToggleWatchDog.Name = "btnToggleWatchDog";
            this.btnToggleWatchDog.Size = new System.Drawing.Size(135, 27);
            this.btnToggleWatchDog.TabIndex = 396;
            this.btnToggleWatchDog.Button1MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleWatchDog_Button1MouseClick);
            this.btnToggleWatchDog.Button2MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleWatchDog_Button2MouseClick);
            // 
            // c1Label9
            // 
            this.c1Label9.AutoSize = true;
            this.c1Label9.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label9.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label9.Location = new System.Drawing.Point(313, 1058);
            this.c1Label9.Name = "c1Label9";
            this.c1Label9.Size = new System.Drawing.Size(21, 19);
            this.c1Label9.TabIndex = 395;
            this.c1Label9.Tag = null;
            this.c1Label9.Text = "::";
            this.c1Label9.TextDetached = true;
            this.c1Label9.Value = "S";
            // 
            // lblWatchDog
            // 
            this.lblWatchDog.AutoSize = true;
            this.lblWatchDog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblWatchDog.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblWatchDog.Location = new System.Drawing.Point(145, 1058);
            this.lblWatchDog.Name = "lblWatchDog";
            this.lblWatchDog.Size = new System.Drawing.Size(124, 20);
            this.lblWatchDog.TabIndex = 394;
            this.lblWatchDog.Tag = null;
            this.lblWatchDog.Text = "자동 재부팅 설정";
            this.lblWatchDog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWatchDog.TextDetached = true;
            this.lblWatchDog.Value = "현금IC 구분 선택";
            // 
            // lblWatchDogSetting
            // 
            this.lblWatchDogSetting.AutoSize = true;
            this.lblWatchDogSetting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblWatchDogSetting.Font = new System.Drawing.Font("맑은 고딕", 13.25F, System.Drawing.FontStyle.Bold);
            this.lblWatchDogSetting.Location = new System.Drawing.Point(300, 1013);
            this.lblWatchDogSetting.Name = "lblWatchDogSetting";
            this.lblWatchDogSetting.Size = new System.Drawing.Size(150, 25);
            this.lblWatchDogSetting.TabIndex = 393;
            this.lblWatchDogSetting.Tag = null;
            this.lblWatchDogSetting.Text = "자동 재부팅 설정";
            this.lblWatchDogSetting.TextDetached = true;
            this.lblWatchDogSetting.Value = "자동 재부팅 설정";
            // 
            // c1PictureBox3
            // 
            this.c1PictureBox3.BackgroundImage = global::WelleRex.Properties.Resources.img_TimeOut;
            this.c1PictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.c1PictureBox3.ErrorImage = global::WelleRex.Properties.Resources.img_Receipt;
            this.c1PictureBox3.Location = new System.Drawing.Point(273, 1014);
            this.c1PictureBox3.Name = "c1PictureBox3";
            this.c1PictureBox3.Size = new System.Drawing.Size(26, 24);
            this.c1PictureBox3.TabIndex = 392;
            this.c1PictureBox3.TabStop = false;
            // 
            // cboWatchDog
            // 
            this.cboWatchDog.Font = new System.Drawing.Font("맑은 고딕", 10.5F, System.Drawing.FontStyle.Bold);
            this.cboWatchDog.Location = new System.Drawing.Point(372, 1092);
            this.cboWatchDog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cboWatchDog.Name = "cboWatchDog";
            this.cboWatchDog.SelectedIndex = -1;
            this.cboWatchDog.SelectedItem = "";
            this.cboWatchDog.Size = new System.Drawing.Size(84, 30);
            this.cboWatchDog.TabIndex = 399;
            this.cboWatchDog.TextFont = new System.Drawing.Font("맑은 고딕", 10.5F, System.Drawing.FontStyle.Bold);
            this.cboWatchDog.TextYOffset = 6;
            // 
            // lblWatchDogScope
            // 
            this.lblWatchDogScope.AutoSize = true;
            this.lblWatchDogScope.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblWatchDogScope.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.lblWatchDogScope.Location = new System.Drawing.Point(313, 1096);
            this.lblWatchDogScope.Name = "lblWatchDogScope";
            this.lblWatchDogScope.Size = new System.Drawing.Size(21, 19);
            this.lblWatchDogScope.TabIndex = 401;
            this.lblWatchDogScope.Tag = null;
            this.lblWatchDogScope.Text = "::";
            this.lblWatchDogScope.TextDetached = true;
            this.lblWatchDogScope.Value = "S";
            // 
            // lblTimeOut
            // 
            this.lblTimeOut.AutoSize = true;
            this.lblTimeOut.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTimeOut.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblTimeOut.Location = new System.Drawing.Point(145, 1096);
            this.lblTimeOut.Name = "lblTimeOut";
            this.lblTimeOut.Size = new System.Drawing.Size(124, 20);
            this.lblTimeOut.TabIndex = 400;
            this.lblTimeOut.Tag = null;
            this.lblTimeOut.Text = "자동 재부팅 주기";
            this.lblTimeOut.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTimeOut.TextDetached = true;
            this.lblTimeOut.Value = "현금IC 구분 선택";
            // 
            // lblWatchDogSeperate
            // 
            this.lblWatchDogSeperate.BackColor = System.Drawing.Color.White;
            this.lblWatchDogSeperate.Location = new System.Drawing.Point(0, 1136);
            this.lblWatchDogSeperate.Name = "lblWatchDogSeperate";
            this.lblWatchDogSeperate.Size = new System.Drawing.Size(730, 10);
            this.lblWatchDogSeperate.TabIndex = 402;
            this.lblWatchDogSeperate.Text = "----------------------------------------------------------------------------------" +
    "------------------------------------------------------------";
            // 
            // lblSecond
            // 
            this.lblSecond.AutoSize = true;
            this.lblSecond.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSecond.Font = new System.Drawing.Font("맑은 고딕", 10.25F, System.Drawing.FontStyle.Bold);
            this.lblSecond.ForeColor = System.Drawing.Color.Black;
            this.lblSecond.Location = new System.Drawing.Point(453, 1101);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new System.Drawing.Size(23, 19);
            this.lblSecond.TabIndex = 403;
            this.lblSecond.Tag = null;
            this.lblSecond.Text = "초";
            this.lblSecond.TextDetached = true;
            this.lblSecond.Value = "초";
            // 
            // rdoNoneUse
            // 
            this.rdoNoneUse.AutoSize = true;
            this.rdoNoneUse.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.rdoNoneUse.Font = new System.Drawing.Font("맑은 고딕", 9.25F);
            this.rdoNoneUse.Location = new System.Drawing.Point(372, 415);
            this.rdoNoneUse.MinimumSize = new System.Drawing.Size(0, 21);
            this.rdoNoneUse.Name = "rdoNoneUse";
            this.rdoNoneUse.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rdoNoneUse.Size = new System.Drawing.Size(24, 21);
            this.rdoNoneUse.TabIndex = 404;
            this.rdoNoneUse.UnCheckedColor = System.Drawing.Color.Gray;
            this.rdoNoneUse.UseVisualStyleBackColor = true;
            this.rdoNoneUse.CheckedChanged += new System.EventHandler(this.rdoNoneUse_CheckedChanged);
            // 
            // rdoAutoCheck
            // 
            this.rdoAutoCheck.AutoSize = true;
            this.rdoAutoCheck.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.rdoAutoCheck.Font = new System.Drawing.Font("맑은 고딕", 9.25F);
            this.rdoAutoCheck.Location = new System.Drawing.Point(529, 415);
            this.rdoAutoCheck.MinimumSize = new System.Drawing.Size(0, 21);
            this.rdoAutoCheck.Name = "rdoAutoCheck";
            this.rdoAutoCheck.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rdoAutoCheck.Size = new System.Drawing.Size(24, 21);
            this.rdoAutoCheck.TabIndex = 405;
            this.rdoAutoCheck.UnCheckedColor = System.Drawing.Color.Gray;
            this.rdoAutoCheck.UseVisualStyleBackColor = true;
            this.rdoAutoCheck.CheckedChanged += new System.EventHandler(this.rdoAutoCheck_CheckedChanged);
            // 
            // rdoSelectCheck
            // 
            this.rdoSelectCheck.AutoSize = true;
            this.rdoSelectCheck.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.rdoSelectCheck.Font = new System.Drawing.Font("맑은 고딕", 9.25F);
            this.rdoSelectCheck.Location = new System.Drawing.Point(529, 455);
            this.rdoSelectCheck.MinimumSize = new System.Drawing.Size(0, 21);
            this.rdoSelectCheck.Name = "rdoSelectCheck";
            this.rdoSelectCheck.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rdoSelectCheck.Size = new System.Drawing.Size(24, 21);
            this.rdoSelectCheck.TabIndex = 406;
            this.rdoSelectCheck.UnCheckedColor = System.Drawing.Color.Gray;
            this.rdoSelectCheck.UseVisualStyleBackColor = true;
            this.rdoSelectCheck.CheckedChanged += new System.EventHandler(this.rdoSelectCheck_CheckedChanged);
            // 
            // rdoSelectAll
            // 
            this.rdoSelectAll.AutoSize = true;
            this.rdoSelectAll.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.rdoSelectAll.Font = new System.Drawing.Font("맑은 고딕", 9.25F);
            this.rdoSelectAll.Location = new System.Drawing.Point(372, 455);
            this.rdoSelectAll.MinimumSize = new System.Drawing.Size(0, 21);
            this.rdoSelectAll.Name = "rdoSelectAll";
            this.rdoSelectAll.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rdoSelectAll.Size = new System.Drawing.Size(24, 21);
            this.rdoSelectAll.TabIndex = 407;
            this.rdoSelectAll.UnCheckedColor = System.Drawing.Color.Gray;
            this.rdoSelectAll.UseVisualStyleBackColor = true;
            this.rdoSelectAll.CheckedChanged += new System.EventHandler(this.rdoSelectAll_CheckedChanged);
            // 
            // lblNoneUse
            // 
            this.lblNoneUse.AutoSize = true;
            this.lblNoneUse.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblNoneUse.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblNoneUse.Location = new System.Drawing.Point(396, 415);
            this.lblNoneUse.Name = "lblNoneUse";
            this.lblNoneUse.Size = new System.Drawing.Size(54, 20);
            this.lblNoneUse.TabIndex = 408;
            this.lblNoneUse.Tag = null;
            this.lblNoneUse.Text = "미사용";
            this.lblNoneUse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNoneUse.TextDetached = true;
            this.lblNoneUse.Value = "현금IC 구분 선택";
            // 
            // lblSelectAll
            // 
            this.lblSelectAll.AutoSize = true;
            this.lblSelectAll.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSelectAll.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblSelectAll.Location = new System.Drawing.Point(395, 455);
            this.lblSelectAll.Name = "lblSelectAll";
            this.lblSelectAll.Size = new System.Drawing.Size(54, 20);
            this.lblSelectAll.TabIndex = 409;
            this.lblSelectAll.Tag = null;
            this.lblSelectAll.Text = "선택창";
            this.lblSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSelectAll.TextDetached = true;
            this.lblSelectAll.Value = "현금IC 구분 선택";
            // 
            // lblSelectCheck
            // 
            this.lblSelectCheck.AutoSize = true;
            this.lblSelectCheck.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSelectCheck.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblSelectCheck.Location = new System.Drawing.Point(551, 455);
            this.lblSelectCheck.Name = "lblSelectCheck";
            this.lblSelectCheck.Size = new System.Drawing.Size(54, 20);
            this.lblSelectCheck.TabIndex = 410;
            this.lblSelectCheck.Tag = null;
            this.lblSelectCheck.Text = "선택창";
            this.lblSelectCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSelectCheck.TextDetached = true;
            this.lblSelectCheck.Value = "현금IC 구분 선택";
            // 
            // lblAutoCheck
            // 
            this.lblAutoCheck.AutoSize = true;
            this.lblAutoCheck.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblAutoCheck.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblAutoCheck.Location = new System.Drawing.Point(551, 415);
            this.lblAutoCheck.Name = "lblAutoCheck";
            this.lblAutoCheck.Size = new System.Drawing.Size(74, 20);
            this.lblAutoCheck.TabIndex = 411;
            this.lblAutoCheck.Tag = null;
            this.lblAutoCheck.Text = "자동 통보";
            this.lblAutoCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAutoCheck.TextDetached = true;
            this.lblAutoCheck.Value = "현금IC 구분 선택";
            // 
            // BizNumScope
            // 
            this.BizNumScope.AutoSize = true;
            this.BizNumScope.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BizNumScope.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.BizNumScope.Location = new System.Drawing.Point(313, 498);
            this.BizNumScope.Name = "BizNumScope";
            this.BizNumScope.Size = new System.Drawing.Size(21, 19);
            this.BizNumScope.TabIndex = 413;
            this.BizNumScope.Tag = null;
            this.BizNumScope.Text = "::";
            this.BizNumScope.TextDetached = true;
            this.BizNumScope.Value = "S";
            this.BizNumScope.Visible = false;
            // 
            // lblBizNum
            // 
            this.lblBizNum.AutoSize = true;
            this.lblBizNum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblBizNum.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblBizNum.Location = new System.Drawing.Point(145, 498);
            this.lblBizNum.Name = "lblBizNum";
            this.lblBizNum.Size = new System.Drawing.Size(89, 20);
            this.lblBizNum.TabIndex = 412;
            this.lblBizNum.Tag = null;
            this.lblBizNum.Text = "사업자 번호";
            this.lblBizNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBizNum.TextDetached = true;
            this.lblBizNum.Value = "결제 창 꾸미기";
            this.lblBizNum.Visible = false;
            // 
            // txtBizNum
            // 
            this.txtBizNum.BackColor = System.Drawing.Color.White;
            this.txtBizNum.BorderColor = System.Drawing.Color.Black;
            this.txtBizNum.BorderSize = 2;
            this.txtBizNum.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.txtBizNum.ForeColor = System.Drawing.Color.Gray;
            this.txtBizNum.Location = new System.Drawing.Point(372, 489);
            this.txtBizNum.Multiline = false;
            this.txtBizNum.Name = "txtBizNum";
            this.txtBizNum.PasswordChar = false;
            this.txtBizNum.ReadOnly = false;
            this.txtBizNum.SelectionLength = 0;
            this.txtBizNum.SelectionStart = 0;
            this.txtBizNum.Size = new System.Drawing.Size(135, 30);
            this.txtBizNum.TabIndex = 414;
            this.txtBizNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBizNum.UnderlinedStyle = true;
            this.txtBizNum.Visible = false;
            this.txtBizNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBizNum_KeyPress);
            // 
            // lblCheck
            // 
            this.lblCheck.AutoSize = true;
            this.lblCheck.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCheck.Font = new System.Drawing.Font("맑은 고딕", 8.75F, System.Drawing.FontStyle.Bold);
            this.lblCheck.Location = new System.Drawing.Point(614, 418);
            this.lblCheck.Name = "lblCheck";
            this.lblCheck.Size = new System.Drawing.Size(63, 15);
            this.lblCheck.TabIndex = 415;
            this.lblCheck.Tag = null;
            this.lblCheck.Text = "(체크카드)";
            this.lblCheck.TextDetached = true;
            this.lblCheck.Value = "색상";
            // 
            // lblCheck2
            // 
            this.lblCheck2.AutoSize = true;
            this.lblCheck2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCheck2.Font = new System.Drawing.Font("맑은 고딕", 8.75F, System.Drawing.FontStyle.Bold);
            this.lblCheck2.Location = new System.Drawing.Point(594, 458);
            this.lblCheck2.Name = "lblCheck2";
            this.lblCheck2.Size = new System.Drawing.Size(63, 15);
            this.lblCheck2.TabIndex = 416;
            this.lblCheck2.Tag = null;
            this.lblCheck2.Text = "(체크카드)";
            this.lblCheck2.TextDetached = true;
            this.lblCheck2.Value = "색상";
            // 
            // lblAllCard
            // 
            this.lblAllCard.AutoSize = true;
            this.lblAllCard.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblAllCard.Font = new System.Drawing.Font("맑은 고딕", 8.75F, System.Drawing.FontStyle.Bold);
            this.lblAllCard.Location = new System.Drawing.Point(438, 458);
            this.lblAllCard.Name = "lblAllCard";
            this.lblAllCard.Size = new System.Drawing.Size(63, 15);
            this.lblAllCard.TabIndex = 417;
            this.lblAllCard.Tag = null;
            this.lblAllCard.Text = "(모든카드)";
            this.lblAllCard.TextDetached = true;
            this.lblAllCard.Value = "색상";
            // 
            // btnDialogSave
            // 
            this.btnDialogSave.BackColor = System.Drawing.Color.White;
            this.btnDialogSave.BackgroundColor = System.Drawing.Color.White;
            this.btnDialogSave.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnDialogSave.BorderColor = System.Drawing.Color.White;
            this.btnDialogSave.BorderColor2 = System.Drawing.Color.White;
            this.btnDialogSave.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnDialogSave.BorderRadius = 0;
            this.btnDialogSave.BorderSize = 2;
            this.btnDialogSave.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDialogSave.FlatAppearance.BorderSize = 0;
            this.btnDialogSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDialogSave.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDialogSave.ForeColor = System.Drawing.Color.Gray;
            this.btnDialogSave.GradientAngle = 50F;
            this.btnDialogSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDialogSave.Location = new System.Drawing.Point(625, 25);
            this.btnDialogSave.Name = "btnDialogSave";
            this.btnDialogSave.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.btnDialogSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnDialogSave.Size = new System.Drawing.Size(60, 35);
            this.btnDialogSave.TabIndex = 418;
            this.btnDialogSave.Text = "저장";
            this.btnDialogSave.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnDialogSave.TextColor = System.Drawing.Color.Gray;
            this.btnDialogSave.UnderlinedStyle = false;
            this.btnDialogSave.UseVisualStyleBackColor = true;
            this.btnDialogSave.Click += new System.EventHandler(this.btnDialogSave_Click);
            // 
            // btnCashICSave
            // 
            this.btnCashICSave.BackColor = System.Drawing.Color.White;
            this.btnCashICSave.BackgroundColor = System.Drawing.Color.White;
            this.btnCashICSave.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnCashICSave.BorderColor = System.Drawing.Color.White;
            this.btnCashICSave.BorderColor2 = System.Drawing.Color.White;
            this.btnCashICSave.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnCashICSave.BorderRadius = 0;
            this.btnCashICSave.BorderSize = 2;
            this.btnCashICSave.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnCashICSave.FlatAppearance.BorderSize = 0;
            this.btnCashICSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCashICSave.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCashICSave.ForeColor = System.Drawing.Color.Gray;
            this.btnCashICSave.GradientAngle = 50F;
            this.btnCashICSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCashICSave.Location = new System.Drawing.Point(625, 324);
            this.btnCashICSave.Name = "btnCashICSave";
            this.btnCashICSave.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.btnCashICSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnCashICSave.Size = new System.Drawing.Size(60, 35);
            this.btnCashICSave.TabIndex = 419;
            this.btnCashICSave.Text = "저장";
            this.btnCashICSave.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnCashICSave.TextColor = System.Drawing.Color.Gray;
            this.btnCashICSave.UnderlinedStyle = false;
            this.btnCashICSave.UseVisualStyleBackColor = true;
            this.btnCashICSave.Click += new System.EventHandler(this.btnCashICSave_Click);
            // 
            // btnInterFaceSave
            // 
            this.btnInterFaceSave.BackColor = System.Drawing.Color.White;
            this.btnInterFaceSave.BackgroundColor = System.Drawing.Color.White;
            this.btnInterFaceSave.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnInterFaceSave.BorderColor = System.Drawing.Color.White;
            this.btnInterFaceSave.BorderColor2 = System.Drawing.Color.White;
            this.btnInterFaceSave.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnInterFaceSave.BorderRadius = 0;
            this.btnInterFaceSave.BorderSize = 2;
            this.btnInterFaceSave.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnInterFaceSave.FlatAppearance.BorderSize = 0;
            this.btnInterFaceSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInterFaceSave.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInterFaceSave.ForeColor = System.Drawing.Color.Gray;
            this.btnInterFaceSave.GradientAngle = 50F;
            this.btnInterFaceSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInterFaceSave.Location = new System.Drawing.Point(625, 546);
            this.btnInterFaceSave.Name = "btnInterFaceSave";
            this.btnInterFaceSave.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.btnInterFaceSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnInterFaceSave.Size = new System.Drawing.Size(60, 35);
            this.btnInterFaceSave.TabIndex = 420;
            this.btnInterFaceSave.Text = "저장";
            this.btnInterFaceSave.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnInterFaceSave.TextColor = System.Drawing.Color.Gray;
            this.btnInterFaceSave.UnderlinedStyle = false;
            this.btnInterFaceSave.UseVisualStyleBackColor = true;
            this.btnInterFaceSave.Click += new System.EventHandler(this.btnInterFaceSave_Click);
            // 
            // btnWatchDogSave
            // 
            this.btnWatchDogSave.BackColor = System.Drawing.Color.White;
            this.btnWatchDogSave.BackgroundColor = System.Drawing.Color.White;
            this.btnWatchDogSave.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnWatchDogSave.BorderColor = System.Drawing.Color.White;
            this.btnWatchDogSave.BorderColor2 = System.Drawing.Color.White;
            this.btnWatchDogSave.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnWatchDogSave.BorderRadius = 0;
            this.btnWatchDogSave.BorderSize = 2;
            this.btnWatchDogSave.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnWatchDogSave.FlatAppearance.BorderSize = 0;
            this.btnWatchDogSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWatchDogSave.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWatchDogSave.ForeColor = System.Drawing.Color.Gray;
            this.btnWatchDogSave.GradientAngle = 50F;
            this.btnWatchDogSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWatchDogSave.Location = new System.Drawing.Point(625, 1005);
            this.btnWatchDogSave.Name = "btnWatchDogSave";
            this.btnWatchDogSave.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.btnWatchDogSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnWatchDogSave.Size = new System.Drawing.Size(60, 35);
            this.btnWatchDogSave.TabIndex = 421;
            this.btnWatchDogSave.Text = "저장";
            this.btnWatchDogSave.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnWatchDogSave.TextColor = System.Drawing.Color.Gray;
            this.btnWatchDogSave.UnderlinedStyle = false;
            this.btnWatchDogSave.UseVisualStyleBackColor = true;
            this.btnWatchDogSave.Click += new System.EventHandler(this.btnWatchDogSave_Click);
            // 
            // c1Label1
            // 
            this.c1Label1.AutoSize = true;
            this.c1Label1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label1.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label1.Location = new System.Drawing.Point(313, 637);
            this.c1Label1.Name = "c1Label1";
            this.c1Label1.Size = new System.Drawing.Size(21, 19);
            this.c1Label1.TabIndex = 424;
            this.c1Label1.Tag = null;
            this.c1Label1.Text = "::";
            this.c1Label1.TextDetached = true;
            this.c1Label1.Value = "S";
            // 
            // c1Label2
            // 
            this.c1Label2.AutoSize = true;
            this.c1Label2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label2.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.c1Label2.Location = new System.Drawing.Point(145, 637);
            this.c1Label2.Name = "c1Label2";
            this.c1Label2.Size = new System.Drawing.Size(77, 20);
            this.c1Label2.TabIndex = 423;
            this.c1Label2.Tag = null;
            this.c1Label2.Text = "WEB Port";
            this.c1Label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c1Label2.TextDetached = true;
            this.c1Label2.Value = "WEB Port";
            // 
            // txtWebPort
            // 
            this.txtWebPort.BackColor = System.Drawing.Color.White;
            this.txtWebPort.BorderColor = System.Drawing.Color.Black;
            this.txtWebPort.BorderSize = 2;
            this.txtWebPort.Enabled = false;
            this.txtWebPort.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.txtWebPort.ForeColor = System.Drawing.Color.Gray;
            this.txtWebPort.Location = new System.Drawing.Point(372, 628);
            this.txtWebPort.Multiline = false;
            this.txtWebPort.Name = "txtWebPort";
            this.txtWebPort.PasswordChar = false;
            this.txtWebPort.ReadOnly = false;
            this.txtWebPort.SelectionLength = 0;
            this.txtWebPort.SelectionStart = 0;
            this.txtWebPort.Size = new System.Drawing.Size(84, 30);
            this.txtWebPort.TabIndex = 422;
            this.txtWebPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWebPort.UnderlinedStyle = true;
            // 
            // rdoWebPort
            // 
            this.rdoWebPort.AutoSize = true;
            this.rdoWebPort.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.rdoWebPort.Font = new System.Drawing.Font("맑은 고딕", 9.25F);
            this.rdoWebPort.Location = new System.Drawing.Point(8, 4);
            this.rdoWebPort.MinimumSize = new System.Drawing.Size(0, 21);
            this.rdoWebPort.Name = "rdoWebPort";
            this.rdoWebPort.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rdoWebPort.Size = new System.Drawing.Size(24, 21);
            this.rdoWebPort.TabIndex = 425;
            this.rdoWebPort.UnCheckedColor = System.Drawing.Color.Gray;
            this.rdoWebPort.UseVisualStyleBackColor = true;
            this.rdoWebPort.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rdoWebPort_MouseClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdoWebPort);
            this.panel1.Location = new System.Drawing.Point(461, 629);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(36, 30);
            this.panel1.TabIndex = 426;
            // 
            // btnLogServerSave
            // 
            this.btnLogServerSave.BackColor = System.Drawing.Color.White;
            this.btnLogServerSave.BackgroundColor = System.Drawing.Color.White;
            this.btnLogServerSave.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnLogServerSave.BorderColor = System.Drawing.Color.White;
            this.btnLogServerSave.BorderColor2 = System.Drawing.Color.White;
            this.btnLogServerSave.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnLogServerSave.BorderRadius = 0;
            this.btnLogServerSave.BorderSize = 2;
            this.btnLogServerSave.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnLogServerSave.FlatAppearance.BorderSize = 0;
            this.btnLogServerSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogServerSave.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLogServerSave.ForeColor = System.Drawing.Color.Gray;
            this.btnLogServerSave.GradientAngle = 50F;
            this.btnLogServerSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLogServerSave.Location = new System.Drawing.Point(625, 687);
            this.btnLogServerSave.Name = "btnLogServerSave";
            this.btnLogServerSave.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.btnLogServerSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnLogServerSave.Size = new System.Drawing.Size(60, 35);
            this.btnLogServerSave.TabIndex = 437;
            this.btnLogServerSave.Text = "저장";
            this.btnLogServerSave.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnLogServerSave.TextColor = System.Drawing.Color.Gray;
            this.btnLogServerSave.UnderlinedStyle = false;
            this.btnLogServerSave.UseVisualStyleBackColor = true;
            this.btnLogServerSave.Click += new System.EventHandler(this.btnLogServerSave_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 782);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(730, 10);
            this.label1.TabIndex = 435;
            this.label1.Text = "----------------------------------------------------------------------------------" +
    "------------------------------------------------------------";
            // 
            // btnToggleLogServer
            // 
            this.btnToggleLogServer.Button1BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(151)))), ((int)(((byte)(176)))));
            this.btnToggleLogServer.Button1BorderRadius = 5;
            this.btnToggleLogServer.Button1BorderSize = 1;
            this.btnToggleLogServer.Button1Padding = new System.Windows.Forms.Padding(0);
            this.btnToggleLogServer.Button1Size = new System.Drawing.Size(64, 26);
            this.btnToggleLogServer.Button1Text = "사용";
            this.btnToggleLogServer.Button1TextColor = System.Drawing.Color.Black;
            this.btnToggleLogServer.Button2BackColor = System.Drawing.Color.White;
            this.btnToggleLogServer.Button2BorderRadius = 5;
            this.btnToggleLogServer.Button2BorderSize = 1;
            this.btnToggleLogServer.Button2Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnToggleLogServer.Button2Size = new System.Drawing.Size(64, 26);
            this.btnToggleLogServer.Button2Text = "미사용";
            this.btnToggleLogServer.Button2TextColor = System.Drawing.Color.Black;
            this.btnToggleLogServer.Button2XLocation = 66;
            this.btnToggleLogServer.ButtonFontSize = 9.25F;
            this.btnToggleLogServer.ButtonFontStyle = System.Drawing.FontStyle.Bold;
            this.btnToggleLogServer.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnToggleLogServer.Location = new System.Drawing.Point(372, 737);
            this.btnToggleLogServer.Name = "btnToggleLogServer";
            this.btnToggleLogServer.Size = new System.Drawing.Size(135, 27);
            this.btnToggleLogServer.TabIndex = 431;
            this.btnToggleLogServer.Button1MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleLogServer_Button1MouseClick);
            this.btnToggleLogServer.Button2MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleLogServer_Button2MouseClick);
            // 
            // c1Label11
            // 
            this.c1Label11.AutoSize = true;
            this.c1Label11.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label11.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label11.Location = new System.Drawing.Point(313, 740);
            this.c1Label11.Name = "c1Label11";
            this.c1Label11.Size = new System.Drawing.Size(21, 19);
            this.c1Label11.TabIndex = 430;
            this.c1Label11.Tag = null;
            this.c1Label11.Text = "::";
            this.c1Label11.TextDetached = true;
            this.c1Label11.Value = "S";
            // 
            // lblLogServer
            // 
            this.lblLogServer.AutoSize = true;
            this.lblLogServer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblLogServer.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblLogServer.Location = new System.Drawing.Point(145, 740);
            this.lblLogServer.Name = "lblLogServer";
            this.lblLogServer.Size = new System.Drawing.Size(159, 20);
            this.lblLogServer.TabIndex = 429;
            this.lblLogServer.Tag = null;
            this.lblLogServer.Text = "로그 서버 저장 활성화";
            this.lblLogServer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLogServer.TextDetached = true;
            this.lblLogServer.Value = "현금IC 구분 선택";
            // 
            // lblLogServerSetting
            // 
            this.lblLogServerSetting.AutoSize = true;
            this.lblLogServerSetting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblLogServerSetting.Font = new System.Drawing.Font("맑은 고딕", 13.25F, System.Drawing.FontStyle.Bold);
            this.lblLogServerSetting.Location = new System.Drawing.Point(300, 695);
            this.lblLogServerSetting.Name = "lblLogServerSetting";
            this.lblLogServerSetting.Size = new System.Drawing.Size(132, 25);
            this.lblLogServerSetting.TabIndex = 428;
            this.lblLogServerSetting.Tag = null;
            this.lblLogServerSetting.Text = "로그 서버 설정";
            this.lblLogServerSetting.TextDetached = true;
            this.lblLogServerSetting.Value = "";
            // 
            // c1PictureBox1
            // 
            this.c1PictureBox1.BackgroundImage = global::WelleRex.Properties.Resources.img_Log;
            this.c1PictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.c1PictureBox1.ErrorImage = global::WelleRex.Properties.Resources.img_Receipt;
            this.c1PictureBox1.Location = new System.Drawing.Point(273, 696);
            this.c1PictureBox1.Name = "c1PictureBox1";
            this.c1PictureBox1.Size = new System.Drawing.Size(26, 24);
            this.c1PictureBox1.TabIndex = 427;
            this.c1PictureBox1.TabStop = false;
            // 
            // c1Label4
            // 
            this.c1Label4.AutoSize = true;
            this.c1Label4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label4.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label4.Location = new System.Drawing.Point(313, 115);
            this.c1Label4.Name = "c1Label4";
            this.c1Label4.Size = new System.Drawing.Size(21, 19);
            this.c1Label4.TabIndex = 440;
            this.c1Label4.Tag = null;
            this.c1Label4.Text = "::";
            this.c1Label4.TextDetached = true;
            this.c1Label4.Value = "S";
            // 
            // lblDlgHide
            // 
            this.lblDlgHide.AutoSize = true;
            this.lblDlgHide.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblDlgHide.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblDlgHide.Location = new System.Drawing.Point(145, 117);
            this.lblDlgHide.Name = "lblDlgHide";
            this.lblDlgHide.Size = new System.Drawing.Size(109, 20);
            this.lblDlgHide.TabIndex = 439;
            this.lblDlgHide.Tag = null;
            this.lblDlgHide.Text = "결제 창 숨기기";
            this.lblDlgHide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDlgHide.TextDetached = true;
            this.lblDlgHide.Value = "결제 창 숨기기";
            // 
            // btnToggleDlgHide
            // 
            this.btnToggleDlgHide.Button1BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(151)))), ((int)(((byte)(176)))));
            this.btnToggleDlgHide.Button1BorderRadius = 5;
            this.btnToggleDlgHide.Button1BorderSize = 1;
            this.btnToggleDlgHide.Button1Padding = new System.Windows.Forms.Padding(0);
            this.btnToggleDlgHide.Button1Size = new System.Drawing.Size(64, 26);
            this.btnToggleDlgHide.Button1Text = "사용";
            this.btnToggleDlgHide.Button1TextColor = System.Drawing.Color.Black;
            this.btnToggleDlgHide.Button2BackColor = System.Drawing.Color.White;
            this.btnToggleDlgHide.Button2BorderRadius = 5;
            this.btnToggleDlgHide.Button2BorderSize = 1;
            this.btnToggleDlgHide.Button2Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.btnToggleDlgHide.Button2Size = new System.Drawing.Size(64, 26);
            this.btnToggleDlgHide.Button2Text = "미사용";
            this.btnToggleDlgHide.Button2TextColor = System.Drawing.Color.Black;
            this.btnToggleDlgHide.Button2XLocation = 66;
            this.btnToggleDlgHide.ButtonFontSize = 9.25F;
            this.btnToggleDlgHide.ButtonFontStyle = System.Drawing.FontStyle.Bold;
            this.btnToggleDlgHide.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnToggleDlgHide.Location = new System.Drawing.Point(372, 111);
            this.btnToggleDlgHide.Name = "btnToggleDlgHide";
            this.btnToggleDlgHide.Size = new System.Drawing.Size(135, 27);
            this.btnToggleDlgHide.TabIndex = 441;
            this.btnToggleDlgHide.Button1MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleDlgHide_Button1MouseClick);
            this.btnToggleDlgHide.Button2MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleDlgHide_Button2MouseClick);
            // 
            // btnUpdateSave
            // 
            this.btnUpdateSave.BackColor = System.Drawing.Color.White;
            this.btnUpdateSave.BackgroundColor = System.Drawing.Color.White;
            this.btnUpdateSave.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnUpdateSave.BorderColor = System.Drawing.Color.White;
            this.btnUpdateSave.BorderColor2 = System.Drawing.Color.White;
            this.btnUpdateSave.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnUpdateSave.BorderRadius = 0;
            this.btnUpdateSave.BorderSize = 2;
            this.btnUpdateSave.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnUpdateSave.FlatAppearance.BorderSize = 0;
            this.btnUpdateSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateSave.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateSave.ForeColor = System.Drawing.Color.Gray;
            this.btnUpdateSave.GradientAngle = 50F;
            this.btnUpdateSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpdateSave.Location = new System.Drawing.Point(625, 793);
            this.btnUpdateSave.Name = "btnUpdateSave";
            this.btnUpdateSave.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.btnUpdateSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnUpdateSave.Size = new System.Drawing.Size(60, 35);
            this.btnUpdateSave.TabIndex = 452;
            this.btnUpdateSave.Text = "저장";
            this.btnUpdateSave.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnUpdateSave.TextColor = System.Drawing.Color.Gray;
            this.btnUpdateSave.UnderlinedStyle = false;
            this.btnUpdateSave.UseVisualStyleBackColor = true;
            this.btnUpdateSave.Click += new System.EventHandler(this.btnUpdateSave_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(-7, 888);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(730, 10);
            this.label3.TabIndex = 450;
            this.label3.Text = "----------------------------------------------------------------------------------" +
    "------------------------------------------------------------";
            // 
            // btnToggleAutoUpdate
            // 
            this.btnToggleAutoUpdate.Button1BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(151)))), ((int)(((byte)(176)))));
            this.btnToggleAutoUpdate.Button1BorderRadius = 5;
            this.btnToggleAutoUpdate.Button1BorderSize = 1;
            this.btnToggleAutoUpdate.Button1Padding = new System.Windows.Forms.Padding(0);
            this.btnToggleAutoUpdate.Button1Size = new System.Drawing.Size(64, 26);
            this.btnToggleAutoUpdate.Button1Text = "사용";
            this.btnToggleAutoUpdate.Button1TextColor = System.Drawing.Color.Black;
            this.btnToggleAutoUpdate.Button2BackColor = System.Drawing.Color.White;
            this.btnToggleAutoUpdate.Button2BorderRadius = 5;
            this.btnToggleAutoUpdate.Button2BorderSize = 1;
            this.btnToggleAutoUpdate.Button2Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnToggleAutoUpdate.Button2Size = new System.Drawing.Size(64, 26);
            this.btnToggleAutoUpdate.Button2Text = "미사용";
            this.btnToggleAutoUpdate.Button2TextColor = System.Drawing.Color.Black;
            this.btnToggleAutoUpdate.Button2XLocation = 66;
            this.btnToggleAutoUpdate.ButtonFontSize = 9.25F;
            this.btnToggleAutoUpdate.ButtonFontStyle = System.Drawing.FontStyle.Bold;
            this.btnToggleAutoUpdate.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnToggleAutoUpdate.Location = new System.Drawing.Point(372, 843);
            this.btnToggleAutoUpdate.Name = "btnToggleAutoUpdate";
            this.btnToggleAutoUpdate.Size = new System.Drawing.Size(135, 27);
            this.btnToggleAutoUpdate.TabIndex = 446;
            this.btnToggleAutoUpdate.Button1MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleAutoUpdate_Button1MouseClick);
            this.btnToggleAutoUpdate.Button2MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleAutoUpdate_Button2MouseClick);
            // 
            // c1Label15
            // 
            this.c1Label15.AutoSize = true;
            this.c1Label15.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label15.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label15.Location = new System.Drawing.Point(313, 846);
            this.c1Label15.Name = "c1Label15";
            this.c1Label15.Size = new System.Drawing.Size(21, 19);
            this.c1Label15.TabIndex = 445;
            this.c1Label15.Tag = null;
            this.c1Label15.Text = "::";
            this.c1Label15.TextDetached = true;
            this.c1Label15.Value = "S";
            // 
            // lblAutoUpdate
            // 
            this.lblAutoUpdate.AutoSize = true;
            this.lblAutoUpdate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblAutoUpdate.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblAutoUpdate.Location = new System.Drawing.Point(145, 846);
            this.lblAutoUpdate.Name = "lblAutoUpdate";
            this.lblAutoUpdate.Size = new System.Drawing.Size(104, 20);
            this.lblAutoUpdate.TabIndex = 444;
            this.lblAutoUpdate.Tag = null;
            this.lblAutoUpdate.Text = "자동 업데이트";
            this.lblAutoUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAutoUpdate.TextDetached = true;
            this.lblAutoUpdate.Value = "현금IC 구분 선택";
            // 
            // lblAutoUpdateOption
            // 
            this.lblAutoUpdateOption.AutoSize = true;
            this.lblAutoUpdateOption.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblAutoUpdateOption.Font = new System.Drawing.Font("맑은 고딕", 13.25F, System.Drawing.FontStyle.Bold);
            this.lblAutoUpdateOption.Location = new System.Drawing.Point(293, 801);
            this.lblAutoUpdateOption.Name = "lblAutoUpdateOption";
            this.lblAutoUpdateOption.Size = new System.Drawing.Size(168, 25);
            this.lblAutoUpdateOption.TabIndex = 443;
            this.lblAutoUpdateOption.Tag = null;
            this.lblAutoUpdateOption.Text = "자동 업데이트 설정";
            this.lblAutoUpdateOption.TextDetached = true;
            this.lblAutoUpdateOption.Value = "자동 업데이트 설정";
            // 
            // c1PictureBox4
            // 
            this.c1PictureBox4.BackgroundImage = global::WelleRex.Properties.Resources.img_FW;
            this.c1PictureBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.c1PictureBox4.ErrorImage = global::WelleRex.Properties.Resources.img_Receipt;
            this.c1PictureBox4.Location = new System.Drawing.Point(266, 802);
            this.c1PictureBox4.Name = "c1PictureBox4";
            this.c1PictureBox4.Size = new System.Drawing.Size(26, 24);
            this.c1PictureBox4.TabIndex = 442;
            this.c1PictureBox4.TabStop = false;
            // 
            // btnToggleServiceStart
            // 
            this.btnToggleServiceStart.Button1BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(151)))), ((int)(((byte)(176)))));
            this.btnToggleServiceStart.Button1BorderRadius = 5;
            this.btnToggleServiceStart.Button1BorderSize = 1;
            this.btnToggleServiceStart.Button1Padding = new System.Windows.Forms.Padding(0);
            this.btnToggleServiceStart.Button1Size = new System.Drawing.Size(64, 26);
            this.btnToggleServiceStart.Button1Text = "사용";
            this.btnToggleServiceStart.Button1TextColor = System.Drawing.Color.Black;
            this.btnToggleServiceStart.Button2BackColor = System.Drawing.Color.White;
            this.btnToggleServiceStart.Button2BorderRadius = 5;
            this.btnToggleServiceStart.Button2BorderSize = 1;
            this.btnToggleServiceStart.Button2Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnToggleServiceStart.Button2Size = new System.Drawing.Size(64, 26);
            this.btnToggleServiceStart.Button2Text = "미사용";
            this.btnToggleServiceStart.Button2TextColor = System.Drawing.Color.Black;
            this.btnToggleServiceStart.Button2XLocation = 66;
            this.btnToggleServiceStart.ButtonFontSize = 9.25F;
            this.btnToggleServiceStart.ButtonFontStyle = System.Drawing.FontStyle.Bold;
            this.btnToggleServiceStart.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnToggleServiceStart.Location = new System.Drawing.Point(372, 951);
            this.btnToggleServiceStart.Name = "btnToggleServiceStart";
            this.btnToggleServiceStart.Size = new System.Drawing.Size(135, 27);
            this.btnToggleServiceStart.TabIndex = 458;
            this.btnToggleServiceStart.Button1MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleServiceStart_Button1MouseClick);
            this.btnToggleServiceStart.Button2MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleServiceStart_Button2MouseClick);
            // 
            // c1Label7
            // 
            this.c1Label7.AutoSize = true;
            this.c1Label7.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label7.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label7.Location = new System.Drawing.Point(313, 953);
            this.c1Label7.Name = "c1Label7";
            this.c1Label7.Size = new System.Drawing.Size(21, 19);
            this.c1Label7.TabIndex = 457;
            this.c1Label7.Tag = null;
            this.c1Label7.Text = "::";
            this.c1Label7.TextDetached = true;
            this.c1Label7.Value = "S";
            // 
            // lblServieStartUse
            // 
            this.lblServieStartUse.AutoSize = true;
            this.lblServieStartUse.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblServieStartUse.Font = new System.Drawing.Font("맑은 고딕", 10.75F, System.Drawing.FontStyle.Bold);
            this.lblServieStartUse.Location = new System.Drawing.Point(145, 953);
            this.lblServieStartUse.Name = "lblServieStartUse";
            this.lblServieStartUse.Size = new System.Drawing.Size(159, 20);
            this.lblServieStartUse.TabIndex = 456;
            this.lblServieStartUse.Tag = null;
            this.lblServieStartUse.Text = "자동 서비스 시작 설정";
            this.lblServieStartUse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblServieStartUse.TextDetached = true;
            this.lblServieStartUse.Value = "현금IC 구분 선택";
            // 
            // lblServiceStart
            // 
            this.lblServiceStart.AutoSize = true;
            this.lblServiceStart.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblServiceStart.Font = new System.Drawing.Font("맑은 고딕", 13.25F, System.Drawing.FontStyle.Bold);
            this.lblServiceStart.Location = new System.Drawing.Point(300, 907);
            this.lblServiceStart.Name = "lblServiceStart";
            this.lblServiceStart.Size = new System.Drawing.Size(150, 25);
            this.lblServiceStart.TabIndex = 455;
            this.lblServiceStart.Tag = null;
            this.lblServiceStart.Text = "서비스 시작 설정";
            this.lblServiceStart.TextDetached = true;
            this.lblServiceStart.Value = "서비스 시작 설정";
            // 
            // c1PictureBox5
            // 
            this.c1PictureBox5.BackgroundImage = global::WelleRex.Properties.Resources.img_ServiceStart;
            this.c1PictureBox5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.c1PictureBox5.ErrorImage = global::WelleRex.Properties.Resources.img_ServiceStart;
            this.c1PictureBox5.Location = new System.Drawing.Point(273, 908);
            this.c1PictureBox5.Name = "c1PictureBox5";
            this.c1PictureBox5.Size = new System.Drawing.Size(26, 24);
            this.c1PictureBox5.TabIndex = 454;
            this.c1PictureBox5.TabStop = false;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(0, 994);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(730, 10);
            this.label4.TabIndex = 459;
            this.label4.Text = "----------------------------------------------------------------------------------" +
    "------------------------------------------------------------";
            // 
            // btnServiceStartSave
            // 
            this.btnServiceStartSave.BackColor = System.Drawing.Color.White;
            this.btnServiceStartSave.BackgroundColor = System.Drawing.Color.White;
            this.btnServiceStartSave.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnServiceStartSave.BorderColor = System.Drawing.Color.White;
            this.btnServiceStartSave.BorderColor2 = System.Drawing.Color.White;
            this.btnServiceStartSave.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnServiceStartSave.BorderRadius = 0;
            this.btnServiceStartSave.BorderSize = 2;
            this.btnServiceStartSave.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnServiceStartSave.FlatAppearance.BorderSize = 0;
            this.btnServiceStartSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnServiceStartSave.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnServiceStartSave.ForeColor = System.Drawing.Color.Gray;
            this.btnServiceStartSave.GradientAngle = 50F;
            this.btnServiceStartSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnServiceStartSave.Location = new System.Drawing.Point(625, 899);
            this.btnServiceStartSave.Name = "btnServiceStartSave";
            this.btnServiceStartSave.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.btnServiceStartSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnServiceStartSave.Size = new System.Drawing.Size(60, 35);
            this.btnServiceStartSave.TabIndex = 460;
            this.btnServiceStartSave.Text = "저장";
            this.btnServiceStartSave.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnServiceStartSave.TextColor = System.Drawing.Color.Gray;
            this.btnServiceStartSave.UnderlinedStyle = false;
            this.btnServiceStartSave.UseVisualStyleBackColor = true;
            this.btnServiceStartSave.Click += new System.EventHandler(this.btnServiceStartSave_Click);
            // 
            // ConfigWelleRex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(734, 651);
            this.Controls.Add(this.btnServiceStartSave);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnToggleServiceStart);
            this.Controls.Add(this.c1Label7);
            this.Controls.Add(this.lblServieStartUse);
            this.Controls.Add(this.lblServiceStart);
            this.Controls.Add(this.c1PictureBox5);
            this.Controls.Add(this.btnUpdateSave);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnToggleAutoUpdate);
            this.Controls.Add(this.c1Label15);
            this.Controls.Add(this.lblAutoUpdate);
            this.Controls.Add(this.lblAutoUpdateOption);
            this.Controls.Add(this.c1PictureBox4);
            this.Controls.Add(this.btnToggleDlgHide);
            this.Controls.Add(this.c1Label4);
            this.Controls.Add(this.lblDlgHide);
            this.Controls.Add(this.btnLogServerSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnToggleLogServer);
            this.Controls.Add(this.c1Label11);
            this.Controls.Add(this.lblLogServer);
            this.Controls.Add(this.lblLogServerSetting);
            this.Controls.Add(this.c1PictureBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.c1Label1);
            this.Controls.Add(this.c1Label2);
            this.Controls.Add(this.txtWebPort);
            this.Controls.Add(this.btnWatchDogSave);
            this.Controls.Add(this.btnInterFaceSave);
            this.Controls.Add(this.btnCashICSave);
            this.Controls.Add(this.btnDialogSave);
            this.Controls.Add(this.lblAllCard);
            this.Controls.Add(this.lblCheck2);
            this.Controls.Add(this.lblCheck);
            this.Controls.Add(this.txtBizNum);
            this.Controls.Add(this.BizNumScope);
            this.Controls.Add(this.lblBizNum);
            this.Controls.Add(this.lblAutoCheck);
            this.Controls.Add(this.lblSelectCheck);
            this.Controls.Add(this.lblSelectAll);
            this.Controls.Add(this.lblNoneUse);
            this.Controls.Add(this.rdoSelectAll);
            this.Controls.Add(this.rdoSelectCheck);
            this.Controls.Add(this.rdoAutoCheck);
            this.Controls.Add(this.rdoNoneUse);
            this.Controls.Add(this.lblSecond);
            this.Controls.Add(this.lblWatchDogSeperate);
            this.Controls.Add(this.lblWatchDogScope);
            this.Controls.Add(this.lblTimeOut);
            this.Controls.Add(this.cboWatchDog);
            this.Controls.Add(this.btnToggleWatchDog);
            this.Controls.Add(this.c1Label9);
            this.Controls.Add(this.lblWatchDog);
            this.Controls.Add(this.lblWatchDogSetting);
            this.Controls.Add(this.c1PictureBox3);
            this.Controls.Add(this.btnToggleNoPIN);
            this.Controls.Add(this.c1Label10);
            this.Controls.Add(this.lblNoPIN);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.c1Label18);
            this.Controls.Add(this.lblCashICSelect);
            this.Controls.Add(this.lblCashICSetting);
            this.Controls.Add(this.c1PictureBox2);
            this.Controls.Add(this.btnOriginSetting);
            this.Controls.Add(this.lblPaymentColor);
            this.Controls.Add(this.lblPaymentSize);
            this.Controls.Add(this.vertiacalSeperate);
            this.Controls.Add(this.horiznonSeperate);
            this.Controls.Add(this.c1Label13);
            this.Controls.Add(this.c1Label12);
            this.Controls.Add(this.btnPayPosition);
            this.Controls.Add(this.seperateHorizon);
            this.Controls.Add(this.cmbPaymentDlgSize);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnPINPosition);
            this.Controls.Add(this.btnSignPosition);
            this.Controls.Add(this.c1Label6);
            this.Controls.Add(this.lblPosition);
            this.Controls.Add(this.c1Label5);
            this.Controls.Add(this.btnToggleCardUI);
            this.Controls.Add(this.lblCardUI);
            this.Controls.Add(this.c1Label3);
            this.Controls.Add(this.lblPaySettingScope);
            this.Controls.Add(this.pnlInfoForeColor);
            this.Controls.Add(this.pnlTitleForeColor);
            this.Controls.Add(this.pnlBackColor);
            this.Controls.Add(this.lblInfoForeColor);
            this.Controls.Add(this.lblTitleForeColor);
            this.Controls.Add(this.lblBackColor);
            this.Controls.Add(this.lblX);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblWindowSetting);
            this.Controls.Add(this.lblPayWindowSetting);
            this.Controls.Add(this.pboPayWindowSetting);
            this.Controls.Add(this.btnLock);
            this.Controls.Add(this.lblIFPort);
            this.Controls.Add(this.lblInfoPortSetting);
            this.Controls.Add(this.lblPortSetting);
            this.Controls.Add(this.pboPortSetting);
            this.Controls.Add(this.cashICSeperate);
            this.Controls.Add(this.txtPortNO);
            this.Controls.Add(this.lblRunningSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "ConfigWelleRex";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ConfigWelleRex";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigWelleRex_FormClosing);
            this.Load += new System.EventHandler(this.ConfigWelleRex_Load);
            this.Shown += new System.EventHandler(this.ConfigWelleRex_Shown);
            this.Resize += ConfigWelleRex_Resize;
            ((System.ComponentModel.ISupportInitialize)(this.lblRunningSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoPortSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPortSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIFPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPayWindowSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblWindowSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBackColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitleForeColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoForeColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPaySettingScope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCardUI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.horiznonSeperate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vertiacalSeperate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPaymentSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPaymentColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCashICSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCashICSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboPayWindowSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboPortSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNoPIN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblWatchDog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblWatchDogSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblWatchDogScope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTimeOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSecond)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNoneUse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAutoCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BizNumScope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBizNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCheck2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAllCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLogServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLogServerSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDlgHide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAutoUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAutoUpdateOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblServieStartUse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblServiceStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PictureBox5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
