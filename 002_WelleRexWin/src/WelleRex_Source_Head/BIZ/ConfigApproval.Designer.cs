namespace WelleRex
{
    partial class ConfigApproval
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblApprovalSetting = new C1.Win.C1Input.C1Label();
            this.lblSeperate = new System.Windows.Forms.Label();
            this.lblServerSetting = new C1.Win.C1Input.C1Label();
            this.lblManual = new C1.Win.C1Input.C1Label();
            this.lblIPAddress = new C1.Win.C1Input.C1Label();
            this.lblPortAddress = new C1.Win.C1Input.C1Label();
            this.lblPaySettingScope = new C1.Win.C1Input.C1Label();
            this.c1Label1 = new C1.Win.C1Input.C1Label();
            this.c1Label2 = new C1.Win.C1Input.C1Label();
            this.c1Label3 = new C1.Win.C1Input.C1Label();
            this.lblTaxRate = new C1.Win.C1Input.C1Label();
            this.lblTax = new C1.Win.C1Input.C1Label();
            this.lblTaxInfo = new C1.Win.C1Input.C1Label();
            this.lblTaxSetting = new C1.Win.C1Input.C1Label();
            this.label1 = new System.Windows.Forms.Label();
            this.c1PictureBox1 = new C1.Win.C1Input.C1PictureBox();
            this.pboServer = new C1.Win.C1Input.C1PictureBox();
            this.c1Label4 = new C1.Win.C1Input.C1Label();
            this.lblAutoVatUse = new C1.Win.C1Input.C1Label();
            this.btnToggleAutoVat = new WelleRex.CustomToggle();
            this.btnMultiVan = new WelleRex.NORVERIXButton();
            this.btnTaxSave = new WelleRex.NORVERIXButton();
            this.btnServerSave = new WelleRex.NORVERIXButton();
            this.norverixTextBox1 = new WelleRex.NorverixTextBox();
            this.btnTaxOptionChange = new WelleRex.NORVERIXButton();
            this.cboTaxType = new WelleRex.WelleRexComboBox();
            this.txtTaxSetting = new WelleRex.NorverixTextBox();
            this.btnToggleServer = new WelleRex.CustomToggle3();
            this.btnOptionChange = new WelleRex.NORVERIXButton();
            this.txtPortAddress = new WelleRex.NorverixTextBox();
            this.txtIPAddress = new WelleRex.NorverixTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.lblApprovalSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblServerSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblManual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIPAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPortAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPaySettingScope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTaxRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTaxInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTaxSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAutoVatUse)).BeginInit();
            this.SuspendLayout();
            // 
            // lblApprovalSetting
            // 
            this.lblApprovalSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblApprovalSetting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblApprovalSetting.Font = new System.Drawing.Font("Ebrima", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApprovalSetting.ForeColor = System.Drawing.Color.White;
            this.lblApprovalSetting.Location = new System.Drawing.Point(0, 0);
            this.lblApprovalSetting.Name = "lblApprovalSetting";
            this.lblApprovalSetting.Size = new System.Drawing.Size(751, 23);
            this.lblApprovalSetting.TabIndex = 3;
            this.lblApprovalSetting.Tag = null;
            this.lblApprovalSetting.Text = "승인 환경 설정";
            this.lblApprovalSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblApprovalSetting.TextDetached = true;
            this.lblApprovalSetting.Value = "승인 환경 설정";
            // 
            // lblSeperate
            // 
            this.lblSeperate.BackColor = System.Drawing.Color.White;
            this.lblSeperate.ForeColor = System.Drawing.Color.Black;
            this.lblSeperate.Location = new System.Drawing.Point(0, 184);
            this.lblSeperate.Name = "lblSeperate";
            this.lblSeperate.Size = new System.Drawing.Size(750, 10);
            this.lblSeperate.TabIndex = 4;
            this.lblSeperate.Text = "----------------------------------------------------------------------------------------------------------------------------";
            // 
            // lblServerSetting
            // 
            this.lblServerSetting.AutoSize = true;
            this.lblServerSetting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblServerSetting.Font = new System.Drawing.Font("맑은 고딕", 13.25F, System.Drawing.FontStyle.Bold);
            this.lblServerSetting.Location = new System.Drawing.Point(315, 34);
            this.lblServerSetting.Name = "lblServerSetting";
            this.lblServerSetting.Size = new System.Drawing.Size(120, 25);
            this.lblServerSetting.TabIndex = 6;
            this.lblServerSetting.Tag = null;
            this.lblServerSetting.Text = "승인서버설정";
            this.lblServerSetting.TextDetached = true;
            this.lblServerSetting.Value = "승인서버설정";
            // 
            // lblManual
            // 
            this.lblManual.AutoSize = true;
            this.lblManual.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblManual.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManual.ForeColor = System.Drawing.Color.Gray;
            this.lblManual.Location = new System.Drawing.Point(275, 68);
            this.lblManual.Name = "lblManual";
            this.lblManual.Size = new System.Drawing.Size(216, 15);
            this.lblManual.TabIndex = 7;
            this.lblManual.Tag = null;
            this.lblManual.Text = "- NORVERIX 서버의 IP, Port를 설정합니다";
            this.lblManual.TextDetached = true;
            this.lblManual.Value = "- NORVERIX 서버의 IP, Port를 설정합니다";
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblIPAddress.Font = new System.Drawing.Font("Arial", 13.25F, System.Drawing.FontStyle.Bold);
            this.lblIPAddress.Location = new System.Drawing.Point(209, 101);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(52, 21);
            this.lblIPAddress.TabIndex = 8;
            this.lblIPAddress.Tag = null;
            this.lblIPAddress.Text = "IP     ";
            this.lblIPAddress.TextDetached = true;
            this.lblIPAddress.Value = "IP     ";
            // 
            // lblPortAddress
            // 
            this.lblPortAddress.AutoSize = true;
            this.lblPortAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPortAddress.Font = new System.Drawing.Font("Arial", 13.25F, System.Drawing.FontStyle.Bold);
            this.lblPortAddress.Location = new System.Drawing.Point(209, 147);
            this.lblPortAddress.Name = "lblPortAddress";
            this.lblPortAddress.Size = new System.Drawing.Size(51, 21);
            this.lblPortAddress.TabIndex = 10;
            this.lblPortAddress.Tag = null;
            this.lblPortAddress.Text = "Port ";
            this.lblPortAddress.TextDetached = true;
            this.lblPortAddress.Value = "Port ";
            // 
            // lblPaySettingScope
            // 
            this.lblPaySettingScope.AutoSize = true;
            this.lblPaySettingScope.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPaySettingScope.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.lblPaySettingScope.Location = new System.Drawing.Point(273, 103);
            this.lblPaySettingScope.Name = "lblPaySettingScope";
            this.lblPaySettingScope.Size = new System.Drawing.Size(21, 19);
            this.lblPaySettingScope.TabIndex = 330;
            this.lblPaySettingScope.Tag = null;
            this.lblPaySettingScope.Text = "::";
            this.lblPaySettingScope.TextDetached = true;
            this.lblPaySettingScope.Value = "::";
            // 
            // c1Label1
            // 
            this.c1Label1.AutoSize = true;
            this.c1Label1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label1.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label1.Location = new System.Drawing.Point(273, 148);
            this.c1Label1.Name = "c1Label1";
            this.c1Label1.Size = new System.Drawing.Size(21, 19);
            this.c1Label1.TabIndex = 331;
            this.c1Label1.Tag = null;
            this.c1Label1.Text = "::";
            this.c1Label1.TextDetached = true;
            this.c1Label1.Value = "::";
            // 
            // c1Label2
            // 
            this.c1Label2.AutoSize = true;
            this.c1Label2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label2.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label2.Location = new System.Drawing.Point(271, 363);
            this.c1Label2.Name = "c1Label2";
            this.c1Label2.Size = new System.Drawing.Size(21, 19);
            this.c1Label2.TabIndex = 341;
            this.c1Label2.Tag = null;
            this.c1Label2.Text = "::";
            this.c1Label2.TextDetached = true;
            this.c1Label2.Value = "::";
            // 
            // c1Label3
            // 
            this.c1Label3.AutoSize = true;
            this.c1Label3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label3.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label3.Location = new System.Drawing.Point(271, 318);
            this.c1Label3.Name = "c1Label3";
            this.c1Label3.Size = new System.Drawing.Size(21, 19);
            this.c1Label3.TabIndex = 340;
            this.c1Label3.Tag = null;
            this.c1Label3.Text = "::";
            this.c1Label3.TextDetached = true;
            this.c1Label3.Value = "::";
            // 
            // lblTaxRate
            // 
            this.lblTaxRate.AutoSize = true;
            this.lblTaxRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTaxRate.Font = new System.Drawing.Font("Arial", 13.25F, System.Drawing.FontStyle.Bold);
            this.lblTaxRate.Location = new System.Drawing.Point(207, 362);
            this.lblTaxRate.Name = "lblTaxRate";
            this.lblTaxRate.Size = new System.Drawing.Size(67, 21);
            this.lblTaxRate.TabIndex = 338;
            this.lblTaxRate.Tag = null;
            this.lblTaxRate.Text = "부가세율 ";
            this.lblTaxRate.TextDetached = true;
            this.lblTaxRate.Value = "Port ";
            // 
            // lblTax
            // 
            this.lblTax.AutoSize = true;
            this.lblTax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTax.Font = new System.Drawing.Font("Arial", 13.25F, System.Drawing.FontStyle.Bold);
            this.lblTax.Location = new System.Drawing.Point(207, 316);
            this.lblTax.Name = "lblTax";
            this.lblTax.Size = new System.Drawing.Size(74, 21);
            this.lblTax.TabIndex = 336;
            this.lblTax.Tag = null;
            this.lblTax.Text = "부가세     ";
            this.lblTax.TextDetached = true;
            this.lblTax.Value = "IP     ";
            // 
            // lblTaxInfo
            // 
            this.lblTaxInfo.AutoSize = true;
            this.lblTaxInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTaxInfo.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTaxInfo.ForeColor = System.Drawing.Color.Gray;
            this.lblTaxInfo.Location = new System.Drawing.Point(273, 239);
            this.lblTaxInfo.Name = "lblTaxInfo";
            this.lblTaxInfo.Size = new System.Drawing.Size(184, 15);
            this.lblTaxInfo.TabIndex = 335;
            this.lblTaxInfo.Tag = null;
            this.lblTaxInfo.Text = "- 부가세 관련 정보를 설정합니다";
            this.lblTaxInfo.TextDetached = true;
            this.lblTaxInfo.Value = "- NORVERIX 서버의 IP, Port를 설정합니다";
            // 
            // lblTaxSetting
            // 
            this.lblTaxSetting.AutoSize = true;
            this.lblTaxSetting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTaxSetting.Font = new System.Drawing.Font("맑은 고딕", 13.25F, System.Drawing.FontStyle.Bold);
            this.lblTaxSetting.Location = new System.Drawing.Point(313, 205);
            this.lblTaxSetting.Name = "lblTaxSetting";
            this.lblTaxSetting.Size = new System.Drawing.Size(144, 25);
            this.lblTaxSetting.TabIndex = 334;
            this.lblTaxSetting.Tag = null;
            this.lblTaxSetting.Text = "자동 부가세설정";
            this.lblTaxSetting.TextDetached = true;
            this.lblTaxSetting.Value = "승인서버설정";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(0, 399);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(750, 10);
            this.label1.TabIndex = 344;
            this.label1.Text = "----------------------------------------------------------------------------------------------------------------------------";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // c1PictureBox1
            // 
            this.c1PictureBox1.BackgroundImage = global::WelleRex.Properties.Resources.img_Tax;
            this.c1PictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.c1PictureBox1.Location = new System.Drawing.Point(282, 204);
            this.c1PictureBox1.Name = "c1PictureBox1";
            this.c1PictureBox1.Size = new System.Drawing.Size(30, 28);
            this.c1PictureBox1.TabIndex = 333;
            this.c1PictureBox1.TabStop = false;
            // 
            // pboServer
            // 
            this.pboServer.BackgroundImage = global::WelleRex.Properties.Resources.img_ServerIcon;
            this.pboServer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pboServer.Location = new System.Drawing.Point(284, 33);
            this.pboServer.Name = "pboServer";
            this.pboServer.Size = new System.Drawing.Size(30, 28);
            this.pboServer.TabIndex = 5;
            this.pboServer.TabStop = false;
            // 
            // c1Label4
            // 
            this.c1Label4.AutoSize = true;
            this.c1Label4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label4.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this.c1Label4.Location = new System.Drawing.Point(271, 274);
            this.c1Label4.Name = "c1Label4";
            this.c1Label4.Size = new System.Drawing.Size(21, 19);
            this.c1Label4.TabIndex = 351;
            this.c1Label4.Tag = null;
            this.c1Label4.Text = "::";
            this.c1Label4.TextDetached = true;
            this.c1Label4.Value = "::";
            // 
            // lblAutoVatUse
            // 
            this.lblAutoVatUse.AutoSize = true;
            this.lblAutoVatUse.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblAutoVatUse.Font = new System.Drawing.Font("Arial", 13.25F, System.Drawing.FontStyle.Bold);
            this.lblAutoVatUse.Location = new System.Drawing.Point(207, 272);
            this.lblAutoVatUse.Name = "lblAutoVatUse";
            this.lblAutoVatUse.Size = new System.Drawing.Size(87, 21);
            this.lblAutoVatUse.TabIndex = 350;
            this.lblAutoVatUse.Tag = null;
            this.lblAutoVatUse.Text = "사용여부     ";
            this.lblAutoVatUse.TextDetached = true;
            this.lblAutoVatUse.Value = "IP     ";
            // 
            // btnToggleAutoVat
            // 
            this.btnToggleAutoVat.Button1BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(151)))), ((int)(((byte)(176)))));
            this.btnToggleAutoVat.Button1BorderRadius = 5;
            this.btnToggleAutoVat.Button1BorderSize = 1;
            this.btnToggleAutoVat.Button1Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.btnToggleAutoVat.Button1Size = new System.Drawing.Size(64, 27);
            this.btnToggleAutoVat.Button1Text = "사용";
            this.btnToggleAutoVat.Button1TextColor = System.Drawing.Color.Black;
            this.btnToggleAutoVat.Button2BackColor = System.Drawing.Color.White;
            this.btnToggleAutoVat.Button2BorderRadius = 5;
            this.btnToggleAutoVat.Button2BorderSize = 1;
            this.btnToggleAutoVat.Button2Padding = new System.Windows.Forms.Padding(1, 0, 0, 2);
            this.btnToggleAutoVat.Button2Size = new System.Drawing.Size(64, 27);
            this.btnToggleAutoVat.Button2Text = "미사용";
            this.btnToggleAutoVat.Button2TextColor = System.Drawing.Color.Black;
            this.btnToggleAutoVat.Button2XLocation = 65;
            this.btnToggleAutoVat.ButtonFontSize = 9.25F;
            this.btnToggleAutoVat.ButtonFontStyle = System.Drawing.FontStyle.Bold;
            this.btnToggleAutoVat.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnToggleAutoVat.Location = new System.Drawing.Point(333, 269);
            this.btnToggleAutoVat.Name = "btnToggleAutoVat";
            this.btnToggleAutoVat.Size = new System.Drawing.Size(135, 30);
            this.btnToggleAutoVat.TabIndex = 352;
            this.btnToggleAutoVat.Button1MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleAutoVat_Button1MouseClick);
            this.btnToggleAutoVat.Button2MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnToggleAutoVat_Button2MouseClick);
            // 
            // btnMultiVan
            // 
            this.btnMultiVan.BackColor = System.Drawing.Color.White;
            this.btnMultiVan.BackgroundColor = System.Drawing.Color.White;
            this.btnMultiVan.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnMultiVan.BorderColor = System.Drawing.Color.Silver;
            this.btnMultiVan.BorderColor2 = System.Drawing.Color.Black;
            this.btnMultiVan.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnMultiVan.BorderRadius = 0;
            this.btnMultiVan.BorderSize = 0;
            this.btnMultiVan.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnMultiVan.FlatAppearance.BorderSize = 0;
            this.btnMultiVan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMultiVan.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMultiVan.ForeColor = System.Drawing.Color.Gray;
            this.btnMultiVan.GradientAngle = 50F;
            this.btnMultiVan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMultiVan.Location = new System.Drawing.Point(645, 103);
            this.btnMultiVan.Name = "btnMultiVan";
            this.btnMultiVan.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnMultiVan.Size = new System.Drawing.Size(84, 36);
            this.btnMultiVan.TabIndex = 349;
            this.btnMultiVan.Text = "멀티Van";
            this.btnMultiVan.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnMultiVan.TextColor = System.Drawing.Color.Gray;
            this.btnMultiVan.UnderlinedStyle = false;
            this.btnMultiVan.UseVisualStyleBackColor = true;
            this.btnMultiVan.Visible = false;
            this.btnMultiVan.Click += new System.EventHandler(this.btnMultiVan_Click);
            // 
            // btnTaxSave
            // 
            this.btnTaxSave.BackColor = System.Drawing.Color.White;
            this.btnTaxSave.BackgroundColor = System.Drawing.Color.White;
            this.btnTaxSave.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnTaxSave.BorderColor = System.Drawing.Color.White;
            this.btnTaxSave.BorderColor2 = System.Drawing.Color.White;
            this.btnTaxSave.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnTaxSave.BorderRadius = 0;
            this.btnTaxSave.BorderSize = 0;
            this.btnTaxSave.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTaxSave.FlatAppearance.BorderSize = 0;
            this.btnTaxSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTaxSave.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTaxSave.ForeColor = System.Drawing.Color.Gray;
            this.btnTaxSave.GradientAngle = 50F;
            this.btnTaxSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTaxSave.Location = new System.Drawing.Point(645, 197);
            this.btnTaxSave.Name = "btnTaxSave";
            this.btnTaxSave.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.btnTaxSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnTaxSave.Size = new System.Drawing.Size(60, 35);
            this.btnTaxSave.TabIndex = 348;
            this.btnTaxSave.Text = "저장";
            this.btnTaxSave.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnTaxSave.TextColor = System.Drawing.Color.Gray;
            this.btnTaxSave.UnderlinedStyle = false;
            this.btnTaxSave.UseVisualStyleBackColor = true;
            this.btnTaxSave.Click += new System.EventHandler(this.btnTaxSave_Click);
            // 
            // btnServerSave
            // 
            this.btnServerSave.BackColor = System.Drawing.Color.White;
            this.btnServerSave.BackgroundColor = System.Drawing.Color.White;
            this.btnServerSave.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnServerSave.BorderColor = System.Drawing.Color.White;
            this.btnServerSave.BorderColor2 = System.Drawing.Color.White;
            this.btnServerSave.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnServerSave.BorderRadius = 0;
            this.btnServerSave.BorderSize = 0;
            this.btnServerSave.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnServerSave.FlatAppearance.BorderSize = 0;
            this.btnServerSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnServerSave.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnServerSave.ForeColor = System.Drawing.Color.Gray;
            this.btnServerSave.GradientAngle = 50F;
            this.btnServerSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnServerSave.Location = new System.Drawing.Point(645, 26);
            this.btnServerSave.Name = "btnServerSave";
            this.btnServerSave.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.btnServerSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnServerSave.Size = new System.Drawing.Size(60, 35);
            this.btnServerSave.TabIndex = 347;
            this.btnServerSave.Text = "저장";
            this.btnServerSave.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnServerSave.TextColor = System.Drawing.Color.Gray;
            this.btnServerSave.UnderlinedStyle = false;
            this.btnServerSave.UseVisualStyleBackColor = true;
            this.btnServerSave.Click += new System.EventHandler(this.btnServerSave_Click);
            // 
            // norverixTextBox1
            // 
            this.norverixTextBox1.BackColor = System.Drawing.Color.White;
            this.norverixTextBox1.BorderColor = System.Drawing.Color.Black;
            this.norverixTextBox1.BorderSize = 2;
            this.norverixTextBox1.CausesValidation = false;
            this.norverixTextBox1.Enabled = false;
            this.norverixTextBox1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.norverixTextBox1.ForeColor = System.Drawing.Color.Black;
            this.norverixTextBox1.Location = new System.Drawing.Point(429, 360);
            this.norverixTextBox1.Multiline = false;
            this.norverixTextBox1.Name = "norverixTextBox1";
            this.norverixTextBox1.PasswordChar = false;
            this.norverixTextBox1.ReadOnly = false;
            this.norverixTextBox1.SelectionLength = 0;
            this.norverixTextBox1.SelectionStart = 0;
            this.norverixTextBox1.Size = new System.Drawing.Size(16, 23);
            this.norverixTextBox1.TabIndex = 345;
            this.norverixTextBox1.Text = "%";
            this.norverixTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.norverixTextBox1.UnderlinedStyle = true;
            // 
            // btnTaxOptionChange
            // 
            this.btnTaxOptionChange.BackColor = System.Drawing.Color.White;
            this.btnTaxOptionChange.BackgroundColor = System.Drawing.Color.White;
            this.btnTaxOptionChange.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnTaxOptionChange.BorderColor = System.Drawing.Color.Silver;
            this.btnTaxOptionChange.BorderColor2 = System.Drawing.Color.Black;
            this.btnTaxOptionChange.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnTaxOptionChange.BorderRadius = 0;
            this.btnTaxOptionChange.BorderSize = 0;
            this.btnTaxOptionChange.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTaxOptionChange.FlatAppearance.BorderSize = 0;
            this.btnTaxOptionChange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTaxOptionChange.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTaxOptionChange.ForeColor = System.Drawing.Color.Gray;
            this.btnTaxOptionChange.GradientAngle = 50F;
            this.btnTaxOptionChange.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTaxOptionChange.Location = new System.Drawing.Point(643, 232);
            this.btnTaxOptionChange.Name = "btnTaxOptionChange";
            this.btnTaxOptionChange.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnTaxOptionChange.Size = new System.Drawing.Size(84, 36);
            this.btnTaxOptionChange.TabIndex = 343;
            this.btnTaxOptionChange.Text = "설정변경";
            this.btnTaxOptionChange.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnTaxOptionChange.TextColor = System.Drawing.Color.Gray;
            this.btnTaxOptionChange.UnderlinedStyle = false;
            this.btnTaxOptionChange.UseVisualStyleBackColor = true;
            this.btnTaxOptionChange.Click += new System.EventHandler(this.btnTaxOptionChange_Click);
            // 
            // cboTaxType
            // 
            this.cboTaxType.Enabled = false;
            this.cboTaxType.Location = new System.Drawing.Point(352, 306);
            this.cboTaxType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cboTaxType.Name = "cboTaxType";
            this.cboTaxType.SelectedIndex = -1;
            this.cboTaxType.SelectedItem = "";
            this.cboTaxType.Size = new System.Drawing.Size(91, 37);
            this.cboTaxType.TabIndex = 342;
            this.cboTaxType.TextFont = new System.Drawing.Font("맑은 고딕", 12F);
            this.cboTaxType.TextYOffset = 5;
            // 
            // txtTaxSetting
            // 
            this.txtTaxSetting.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtTaxSetting.BorderColor = System.Drawing.Color.Black;
            this.txtTaxSetting.BorderSize = 2;
            this.txtTaxSetting.CausesValidation = false;
            this.txtTaxSetting.Enabled = false;
            this.txtTaxSetting.Font = new System.Drawing.Font("Arial", 10.75F, System.Drawing.FontStyle.Bold);
            this.txtTaxSetting.ForeColor = System.Drawing.Color.Gray;
            this.txtTaxSetting.Location = new System.Drawing.Point(351, 360);
            this.txtTaxSetting.Multiline = false;
            this.txtTaxSetting.Name = "txtTaxSetting";
            this.txtTaxSetting.PasswordChar = false;
            this.txtTaxSetting.ReadOnly = false;
            this.txtTaxSetting.SelectionLength = 0;
            this.txtTaxSetting.SelectionStart = 0;
            this.txtTaxSetting.Size = new System.Drawing.Size(78, 23);
            this.txtTaxSetting.TabIndex = 339;
            this.txtTaxSetting.Text = "10";
            this.txtTaxSetting.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTaxSetting.UnderlinedStyle = true;
            this.txtTaxSetting.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTaxSetting_KeyPress);
            // 
            // btnToggleServer
            // 
            this.btnToggleServer.Button1BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(151)))), ((int)(((byte)(176)))));
            this.btnToggleServer.Button1BorderRadius = 5;
            this.btnToggleServer.Button1BorderSize = 1;
            this.btnToggleServer.Button1Padding = new System.Windows.Forms.Padding(0);
            this.btnToggleServer.Button1Size = new System.Drawing.Size(64, 27);
            this.btnToggleServer.Button1Text = "운영";
            this.btnToggleServer.Button1TextColor = System.Drawing.Color.Black;
            this.btnToggleServer.Button2BackColor = System.Drawing.Color.White;
            this.btnToggleServer.Button2BorderRadius = 5;
            this.btnToggleServer.Button2BorderSize = 1;
            this.btnToggleServer.Button2Padding = new System.Windows.Forms.Padding(0);
            this.btnToggleServer.Button2Size = new System.Drawing.Size(64, 27);
            this.btnToggleServer.Button2Text = "개발";
            this.btnToggleServer.Button2TextColor = System.Drawing.Color.Black;
            this.btnToggleServer.Button2XLocation = 65;
            this.btnToggleServer.Button3BackColor = System.Drawing.Color.White;
            this.btnToggleServer.Button3BorderRadius = 5;
            this.btnToggleServer.Button3BorderSize = 1;
            this.btnToggleServer.Button3Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.btnToggleServer.Button3Size = new System.Drawing.Size(64, 27);
            this.btnToggleServer.Button3Text = "사용자";
            this.btnToggleServer.Button3TextColor = System.Drawing.Color.Black;
            this.btnToggleServer.Button3XLocation = 130;
            this.btnToggleServer.ButtonFontSize = 9.25F;
            this.btnToggleServer.ButtonFontStyle = System.Drawing.FontStyle.Bold;
            this.btnToggleServer.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnToggleServer.Location = new System.Drawing.Point(294, 186);
            this.btnToggleServer.Name = "btnToggleServer";
            this.btnToggleServer.Size = new System.Drawing.Size(197, 29);
            this.btnToggleServer.TabIndex = 17;
            this.btnToggleServer.Visible = false;
            this.btnToggleServer.Button1Clicked += new System.EventHandler(this.operateButton_Clicked);
            this.btnToggleServer.Button2Clicked += new System.EventHandler(this.developmentButton_Clicked);
            this.btnToggleServer.Button3Clicked += new System.EventHandler(this.userButton_Clicked);
            // 
            // btnOptionChange
            // 
            this.btnOptionChange.BackColor = System.Drawing.Color.White;
            this.btnOptionChange.BackgroundColor = System.Drawing.Color.White;
            this.btnOptionChange.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnOptionChange.BorderColor = System.Drawing.Color.Silver;
            this.btnOptionChange.BorderColor2 = System.Drawing.Color.Black;
            this.btnOptionChange.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnOptionChange.BorderRadius = 0;
            this.btnOptionChange.BorderSize = 0;
            this.btnOptionChange.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnOptionChange.FlatAppearance.BorderSize = 0;
            this.btnOptionChange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOptionChange.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOptionChange.ForeColor = System.Drawing.Color.Gray;
            this.btnOptionChange.GradientAngle = 50F;
            this.btnOptionChange.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOptionChange.Location = new System.Drawing.Point(643, 61);
            this.btnOptionChange.Name = "btnOptionChange";
            this.btnOptionChange.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.btnOptionChange.Size = new System.Drawing.Size(84, 36);
            this.btnOptionChange.TabIndex = 12;
            this.btnOptionChange.Text = "설정변경";
            this.btnOptionChange.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnOptionChange.TextColor = System.Drawing.Color.Gray;
            this.btnOptionChange.UnderlinedStyle = false;
            this.btnOptionChange.UseVisualStyleBackColor = true;
            this.btnOptionChange.Click += new System.EventHandler(this.btnOptionChange_Click);
            // 
            // txtPortAddress
            // 
            this.txtPortAddress.BackColor = System.Drawing.Color.White;
            this.txtPortAddress.BorderColor = System.Drawing.Color.Black;
            this.txtPortAddress.BorderSize = 2;
            this.txtPortAddress.CausesValidation = false;
            this.txtPortAddress.Enabled = false;
            this.txtPortAddress.Font = new System.Drawing.Font("Arial", 10.75F, System.Drawing.FontStyle.Bold);
            this.txtPortAddress.ForeColor = System.Drawing.Color.Gray;
            this.txtPortAddress.Location = new System.Drawing.Point(296, 145);
            this.txtPortAddress.Multiline = false;
            this.txtPortAddress.Name = "txtPortAddress";
            this.txtPortAddress.PasswordChar = false;
            this.txtPortAddress.ReadOnly = false;
            this.txtPortAddress.SelectionLength = 0;
            this.txtPortAddress.SelectionStart = 0;
            this.txtPortAddress.Size = new System.Drawing.Size(188, 23);
            this.txtPortAddress.TabIndex = 11;
            this.txtPortAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPortAddress.UnderlinedStyle = true;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.BackColor = System.Drawing.Color.White;
            this.txtIPAddress.BorderColor = System.Drawing.Color.Black;
            this.txtIPAddress.BorderSize = 2;
            this.txtIPAddress.Enabled = false;
            this.txtIPAddress.Font = new System.Drawing.Font("Arial", 10.75F, System.Drawing.FontStyle.Bold);
            this.txtIPAddress.ForeColor = System.Drawing.Color.Gray;
            this.txtIPAddress.Location = new System.Drawing.Point(296, 99);
            this.txtIPAddress.Multiline = false;
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.PasswordChar = false;
            this.txtIPAddress.ReadOnly = false;
            this.txtIPAddress.SelectionLength = 0;
            this.txtIPAddress.SelectionStart = 0;
            this.txtIPAddress.Size = new System.Drawing.Size(188, 23);
            this.txtIPAddress.TabIndex = 9;
            this.txtIPAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPAddress.UnderlinedStyle = true;
            // 
            // ConfigApproval
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(751, 650);
            this.Controls.Add(this.btnToggleAutoVat);
            this.Controls.Add(this.c1Label4);
            this.Controls.Add(this.lblAutoVatUse);
            this.Controls.Add(this.btnMultiVan);
            this.Controls.Add(this.btnTaxSave);
            this.Controls.Add(this.btnServerSave);
            this.Controls.Add(this.norverixTextBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnTaxOptionChange);
            this.Controls.Add(this.cboTaxType);
            this.Controls.Add(this.c1Label2);
            this.Controls.Add(this.c1Label3);
            this.Controls.Add(this.txtTaxSetting);
            this.Controls.Add(this.lblTaxRate);
            this.Controls.Add(this.lblTax);
            this.Controls.Add(this.lblTaxInfo);
            this.Controls.Add(this.lblTaxSetting);
            this.Controls.Add(this.c1PictureBox1);
            this.Controls.Add(this.c1Label1);
            this.Controls.Add(this.lblPaySettingScope);
            this.Controls.Add(this.btnToggleServer);
            this.Controls.Add(this.btnOptionChange);
            this.Controls.Add(this.txtPortAddress);
            this.Controls.Add(this.lblPortAddress);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.lblIPAddress);
            this.Controls.Add(this.lblManual);
            this.Controls.Add(this.lblServerSetting);
            this.Controls.Add(this.pboServer);
            this.Controls.Add(this.lblSeperate);
            this.Controls.Add(this.lblApprovalSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "ConfigApproval";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ConfigApproval";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigApproval_FormClosing);
            this.Load += new System.EventHandler(this.ConfigApproval_Load);
            this.Resize += new System.EventHandler(this.ConfigApproval_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.lblApprovalSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblServerSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblManual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIPAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPortAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPaySettingScope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTaxRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTaxInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTaxSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAutoVatUse)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private C1.Win.C1Input.C1Label lblApprovalSetting;
        private System.Windows.Forms.Label lblSeperate;
        private C1.Win.C1Input.C1PictureBox pboServer;
        private C1.Win.C1Input.C1Label lblServerSetting;
        private C1.Win.C1Input.C1Label lblManual;
        private C1.Win.C1Input.C1Label lblIPAddress;
        private NorverixTextBox txtIPAddress;
        private C1.Win.C1Input.C1Label lblPortAddress;
        private NorverixTextBox txtPortAddress;
        private NORVERIXButton btnOptionChange;
        private CustomToggle3 btnToggleServer;
        private C1.Win.C1Input.C1Label lblPaySettingScope;
        private C1.Win.C1Input.C1Label c1Label1;
        private C1.Win.C1Input.C1Label c1Label2;
        private C1.Win.C1Input.C1Label c1Label3;
        private NorverixTextBox txtTaxSetting;
        private C1.Win.C1Input.C1Label lblTaxRate;
        private C1.Win.C1Input.C1Label lblTax;
        private C1.Win.C1Input.C1Label lblTaxInfo;
        private C1.Win.C1Input.C1Label lblTaxSetting;
        private C1.Win.C1Input.C1PictureBox c1PictureBox1;
        private WelleRexComboBox cboTaxType;
        private NORVERIXButton btnTaxOptionChange;
        private System.Windows.Forms.Label label1;
        private NorverixTextBox norverixTextBox1;
        private NORVERIXButton btnServerSave;
        private NORVERIXButton btnTaxSave;
        private NORVERIXButton btnMultiVan;
        private C1.Win.C1Input.C1Label c1Label4;
        private C1.Win.C1Input.C1Label lblAutoVatUse;
        private CustomToggle btnToggleAutoVat;
    }
}
