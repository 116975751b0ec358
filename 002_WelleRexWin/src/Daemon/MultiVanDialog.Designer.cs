namespace WelleRex
{
    partial class MultiVanDialog
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblMultiVan = new C1.Win.C1Input.C1Label();
            this.lb_AttachedFile = new C1.Win.C1Input.C1Label();
            this.c1Label1 = new C1.Win.C1Input.C1Label();
            this.c1Label2 = new C1.Win.C1Input.C1Label();
            this.c1Label3 = new C1.Win.C1Input.C1Label();
            this.c1Label4 = new C1.Win.C1Input.C1Label();
            this.c1Label5 = new C1.Win.C1Input.C1Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnInfoRegist = new NORVERIXButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnInfoDelete = new NORVERIXButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.norverixTextBox8 = new NorverixTextBox();
            this.pnlMultiVanInfo = new System.Windows.Forms.Panel();
            this.norverixTextBox9 = new NorverixTextBox();
            this.norverixTextBox7 = new NorverixTextBox();
            this.norverixTextBox6 = new NorverixTextBox();
            this.norverixTextBox5 = new NorverixTextBox();
            this.norverixTextBox4 = new NorverixTextBox();
            this.norverixTextBox2 = new NorverixTextBox();
            this.roundLabel1 = new RoundLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pnlErrInfo = new System.Windows.Forms.Panel();
            this.norverixTextBox12 = new NorverixTextBox();
            this.norverixTextBox13 = new NorverixTextBox();
            this.norverixTextBox14 = new NorverixTextBox();
            this.norverixTextBox15 = new NorverixTextBox();
            this.norverixTextBox16 = new NorverixTextBox();
            this.roundLabel2 = new RoundLabel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnCancel = new NORVERIXButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnOK = new NORVERIXButton();
            this.cboUseFlag = new WelleRexComboBox();
            this.txtVanRate = new NorverixTextBox();
            this.cboVanOption = new WelleRexComboBox();
            this.txtIpPort = new NorverixTextBox();
            this.txtIPAddress = new NorverixTextBox();
            this.cboVanCodeList = new WelleRexComboBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.lblMultiVan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lb_AttachedFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label5)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMultiVan
            // 
            this.lblMultiVan.AutoSize = true;
            this.lblMultiVan.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.lblMultiVan.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMultiVan.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblMultiVan.ForeColor = System.Drawing.Color.FromArgb(255, 153, 51);
            this.lblMultiVan.Location = new System.Drawing.Point(154, 14);
            this.lblMultiVan.Name = "lblMultiVan";
            this.lblMultiVan.Size = new System.Drawing.Size(170, 32);
            this.lblMultiVan.TabIndex = 16;
            this.lblMultiVan.Tag = null;
            this.lblMultiVan.Text = "멀티 Van 설정";
            this.lblMultiVan.TextDetached = true;
            this.lblMultiVan.Value = "리더기 업그레이드";
            // 
            // lb_AttachedFile
            // 
            this.lb_AttachedFile.AutoSize = true;
            this.lb_AttachedFile.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.lb_AttachedFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lb_AttachedFile.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lb_AttachedFile.ForeColor = System.Drawing.Color.White;
            this.lb_AttachedFile.Location = new System.Drawing.Point(23, 70);
            this.lb_AttachedFile.Name = "lb_AttachedFile";
            this.lb_AttachedFile.Size = new System.Drawing.Size(97, 17);
            this.lb_AttachedFile.TabIndex = 17;
            this.lb_AttachedFile.Tag = null;
            this.lb_AttachedFile.Text = "1. VAN CODE :";
            this.lb_AttachedFile.TextDetached = true;
            this.lb_AttachedFile.Value = "";
            // 
            // c1Label1
            // 
            this.c1Label1.AutoSize = true;
            this.c1Label1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.c1Label1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label1.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.c1Label1.ForeColor = System.Drawing.Color.White;
            this.c1Label1.Location = new System.Drawing.Point(23, 105);
            this.c1Label1.Name = "c1Label1";
            this.c1Label1.Size = new System.Drawing.Size(42, 17);
            this.c1Label1.TabIndex = 18;
            this.c1Label1.Tag = null;
            this.c1Label1.Text = "2. IP :";
            this.c1Label1.TextDetached = true;
            this.c1Label1.Value = "";
            // 
            // c1Label2
            // 
            this.c1Label2.AutoSize = true;
            this.c1Label2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.c1Label2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label2.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.c1Label2.ForeColor = System.Drawing.Color.White;
            this.c1Label2.Location = new System.Drawing.Point(23, 140);
            this.c1Label2.Name = "c1Label2";
            this.c1Label2.Size = new System.Drawing.Size(63, 17);
            this.c1Label2.TabIndex = 19;
            this.c1Label2.Tag = null;
            this.c1Label2.Text = "3. PORT :";
            this.c1Label2.TextDetached = true;
            this.c1Label2.Value = "";
            // 
            // c1Label3
            // 
            this.c1Label3.AutoSize = true;
            this.c1Label3.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.c1Label3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label3.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.c1Label3.ForeColor = System.Drawing.Color.White;
            this.c1Label3.Location = new System.Drawing.Point(265, 140);
            this.c1Label3.Name = "c1Label3";
            this.c1Label3.Size = new System.Drawing.Size(83, 17);
            this.c1Label3.TabIndex = 25;
            this.c1Label3.Tag = null;
            this.c1Label3.Text = "6. 사용여부 :";
            this.c1Label3.TextDetached = true;
            this.c1Label3.Value = "";
            // 
            // c1Label4
            // 
            this.c1Label4.AutoSize = true;
            this.c1Label4.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.c1Label4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label4.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.c1Label4.ForeColor = System.Drawing.Color.White;
            this.c1Label4.Location = new System.Drawing.Point(265, 105);
            this.c1Label4.Name = "c1Label4";
            this.c1Label4.Size = new System.Drawing.Size(57, 17);
            this.c1Label4.TabIndex = 24;
            this.c1Label4.Tag = null;
            this.c1Label4.Text = "5. 비율 :";
            this.c1Label4.TextDetached = true;
            this.c1Label4.Value = "";
            // 
            // c1Label5
            // 
            this.c1Label5.AutoSize = true;
            this.c1Label5.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.c1Label5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1Label5.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.c1Label5.ForeColor = System.Drawing.Color.White;
            this.c1Label5.Location = new System.Drawing.Point(265, 70);
            this.c1Label5.Name = "c1Label5";
            this.c1Label5.Size = new System.Drawing.Size(83, 17);
            this.c1Label5.TabIndex = 23;
            this.c1Label5.Tag = null;
            this.c1Label5.Text = "4. 통신환경 :";
            this.c1Label5.TextDetached = true;
            this.c1Label5.Value = "";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panel1.Controls.Add(this.btnInfoRegist);
            this.panel1.Location = new System.Drawing.Point(291, 170);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(94, 34);
            this.panel1.TabIndex = 239;
            // 
            // btnInfoRegist
            // 
            this.btnInfoRegist.BackColor = System.Drawing.Color.Gray;
            this.btnInfoRegist.BackgroundColor = System.Drawing.Color.Gray;
            this.btnInfoRegist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnInfoRegist.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnInfoRegist.BorderColor = System.Drawing.Color.Gray;
            this.btnInfoRegist.BorderColor2 = System.Drawing.Color.Gray;
            this.btnInfoRegist.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnInfoRegist.BorderRadius = 5;
            this.btnInfoRegist.BorderSize = 2;
            this.btnInfoRegist.FlatAppearance.BorderSize = 0;
            this.btnInfoRegist.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoRegist.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnInfoRegist.ForeColor = System.Drawing.Color.White;
            this.btnInfoRegist.GradientAngle = 50F;
            this.btnInfoRegist.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInfoRegist.Location = new System.Drawing.Point(6, 3);
            this.btnInfoRegist.Name = "btnInfoRegist";
            this.btnInfoRegist.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnInfoRegist.Size = new System.Drawing.Size(79, 27);
            this.btnInfoRegist.TabIndex = 235;
            this.btnInfoRegist.Text = "등 록";
            this.btnInfoRegist.TextColor = System.Drawing.Color.White;
            this.btnInfoRegist.UnderlinedStyle = false;
            this.btnInfoRegist.UseVisualStyleBackColor = false;
            this.btnInfoRegist.Click += new System.EventHandler(this.btnInfoRegist_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panel2.Controls.Add(this.btnInfoDelete);
            this.panel2.Location = new System.Drawing.Point(386, 170);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(94, 34);
            this.panel2.TabIndex = 240;
            // 
            // btnInfoDelete
            // 
            this.btnInfoDelete.BackColor = System.Drawing.Color.Gray;
            this.btnInfoDelete.BackgroundColor = System.Drawing.Color.Gray;
            this.btnInfoDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnInfoDelete.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnInfoDelete.BorderColor = System.Drawing.Color.Gray;
            this.btnInfoDelete.BorderColor2 = System.Drawing.Color.Gray;
            this.btnInfoDelete.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnInfoDelete.BorderRadius = 5;
            this.btnInfoDelete.BorderSize = 2;
            this.btnInfoDelete.FlatAppearance.BorderSize = 0;
            this.btnInfoDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoDelete.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnInfoDelete.ForeColor = System.Drawing.Color.White;
            this.btnInfoDelete.GradientAngle = 50F;
            this.btnInfoDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInfoDelete.Location = new System.Drawing.Point(6, 3);
            this.btnInfoDelete.Name = "btnInfoDelete";
            this.btnInfoDelete.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnInfoDelete.Size = new System.Drawing.Size(79, 27);
            this.btnInfoDelete.TabIndex = 235;
            this.btnInfoDelete.Text = "삭 제";
            this.btnInfoDelete.TextColor = System.Drawing.Color.White;
            this.btnInfoDelete.UnderlinedStyle = false;
            this.btnInfoDelete.UseVisualStyleBackColor = false;
            this.btnInfoDelete.Click += new System.EventHandler(this.btnInfoDelete_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panel3.Controls.Add(this.norverixTextBox8);
            this.panel3.Controls.Add(this.pnlMultiVanInfo);
            this.panel3.Controls.Add(this.norverixTextBox9);
            this.panel3.Controls.Add(this.norverixTextBox7);
            this.panel3.Controls.Add(this.norverixTextBox6);
            this.panel3.Controls.Add(this.norverixTextBox5);
            this.panel3.Controls.Add(this.norverixTextBox4);
            this.panel3.Controls.Add(this.norverixTextBox2);
            this.panel3.Controls.Add(this.roundLabel1);
            this.panel3.Location = new System.Drawing.Point(12, 210);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(468, 125);
            this.panel3.TabIndex = 241;
            // 
            // norverixTextBox8
            // 
            this.norverixTextBox8.BackColor = System.Drawing.Color.LightGray;
            this.norverixTextBox8.BorderColor = System.Drawing.Color.Black;
            this.norverixTextBox8.BorderSize = 1;
            this.norverixTextBox8.Enabled = false;
            this.norverixTextBox8.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.norverixTextBox8.ForeColor = System.Drawing.Color.Black;
            this.norverixTextBox8.Location = new System.Drawing.Point(404, 7);
            this.norverixTextBox8.Multiline = false;
            this.norverixTextBox8.Name = "norverixTextBox8";
            this.norverixTextBox8.PasswordChar = false;
            this.norverixTextBox8.ReadOnly = false;
            this.norverixTextBox8.SelectionLength = 0;
            this.norverixTextBox8.SelectionStart = 0;
            this.norverixTextBox8.Size = new System.Drawing.Size(55, 22);
            this.norverixTextBox8.TabIndex = 243;
            this.norverixTextBox8.Text = "승인수";
            this.norverixTextBox8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.norverixTextBox8.UnderlinedStyle = false;
            // 
            // pnlMultiVanInfo
            // 
            this.pnlMultiVanInfo.AutoScroll = true;
            this.pnlMultiVanInfo.BackColor = System.Drawing.Color.White;
            this.pnlMultiVanInfo.Location = new System.Drawing.Point(12, 30);
            this.pnlMultiVanInfo.Name = "pnlMultiVanInfo";
            this.pnlMultiVanInfo.Size = new System.Drawing.Size(445, 88);
            this.pnlMultiVanInfo.TabIndex = 245;
            // 
            // norverixTextBox9
            // 
            this.norverixTextBox9.BackColor = System.Drawing.Color.LightGray;
            this.norverixTextBox9.BorderColor = System.Drawing.Color.Black;
            this.norverixTextBox9.BorderSize = 1;
            this.norverixTextBox9.Enabled = false;
            this.norverixTextBox9.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.norverixTextBox9.ForeColor = System.Drawing.Color.Black;
            this.norverixTextBox9.Location = new System.Drawing.Point(345, 7);
            this.norverixTextBox9.Multiline = false;
            this.norverixTextBox9.Name = "norverixTextBox9";
            this.norverixTextBox9.PasswordChar = false;
            this.norverixTextBox9.ReadOnly = false;
            this.norverixTextBox9.SelectionLength = 0;
            this.norverixTextBox9.SelectionStart = 0;
            this.norverixTextBox9.Size = new System.Drawing.Size(60, 22);
            this.norverixTextBox9.TabIndex = 244;
            this.norverixTextBox9.Text = "사용여부";
            this.norverixTextBox9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.norverixTextBox9.UnderlinedStyle = false;
            // 
            // norverixTextBox7
            // 
            this.norverixTextBox7.BackColor = System.Drawing.Color.LightGray;
            this.norverixTextBox7.BorderColor = System.Drawing.Color.Black;
            this.norverixTextBox7.BorderSize = 1;
            this.norverixTextBox7.Enabled = false;
            this.norverixTextBox7.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.norverixTextBox7.ForeColor = System.Drawing.Color.Black;
            this.norverixTextBox7.Location = new System.Drawing.Point(281, 7);
            this.norverixTextBox7.Multiline = false;
            this.norverixTextBox7.Name = "norverixTextBox7";
            this.norverixTextBox7.PasswordChar = false;
            this.norverixTextBox7.ReadOnly = false;
            this.norverixTextBox7.SelectionLength = 0;
            this.norverixTextBox7.SelectionStart = 0;
            this.norverixTextBox7.Size = new System.Drawing.Size(65, 22);
            this.norverixTextBox7.TabIndex = 242;
            this.norverixTextBox7.Text = "통신환경";
            this.norverixTextBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.norverixTextBox7.UnderlinedStyle = false;
            // 
            // norverixTextBox6
            // 
            this.norverixTextBox6.BackColor = System.Drawing.Color.LightGray;
            this.norverixTextBox6.BorderColor = System.Drawing.Color.Black;
            this.norverixTextBox6.BorderSize = 1;
            this.norverixTextBox6.Enabled = false;
            this.norverixTextBox6.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.norverixTextBox6.ForeColor = System.Drawing.Color.Black;
            this.norverixTextBox6.Location = new System.Drawing.Point(237, 7);
            this.norverixTextBox6.Multiline = false;
            this.norverixTextBox6.Name = "norverixTextBox6";
            this.norverixTextBox6.PasswordChar = false;
            this.norverixTextBox6.ReadOnly = false;
            this.norverixTextBox6.SelectionLength = 0;
            this.norverixTextBox6.SelectionStart = 0;
            this.norverixTextBox6.Size = new System.Drawing.Size(45, 22);
            this.norverixTextBox6.TabIndex = 241;
            this.norverixTextBox6.Text = "비율";
            this.norverixTextBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.norverixTextBox6.UnderlinedStyle = false;
            // 
            // norverixTextBox5
            // 
            this.norverixTextBox5.BackColor = System.Drawing.Color.LightGray;
            this.norverixTextBox5.BorderColor = System.Drawing.Color.Black;
            this.norverixTextBox5.BorderSize = 1;
            this.norverixTextBox5.Enabled = false;
            this.norverixTextBox5.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.norverixTextBox5.ForeColor = System.Drawing.Color.Black;
            this.norverixTextBox5.Location = new System.Drawing.Point(178, 7);
            this.norverixTextBox5.Multiline = false;
            this.norverixTextBox5.Name = "norverixTextBox5";
            this.norverixTextBox5.PasswordChar = false;
            this.norverixTextBox5.ReadOnly = false;
            this.norverixTextBox5.SelectionLength = 0;
            this.norverixTextBox5.SelectionStart = 0;
            this.norverixTextBox5.Size = new System.Drawing.Size(60, 22);
            this.norverixTextBox5.TabIndex = 240;
            this.norverixTextBox5.Text = "PORT";
            this.norverixTextBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.norverixTextBox5.UnderlinedStyle = false;
            // 
            // norverixTextBox4
            // 
            this.norverixTextBox4.BackColor = System.Drawing.Color.LightGray;
            this.norverixTextBox4.BorderColor = System.Drawing.Color.Black;
            this.norverixTextBox4.BorderSize = 1;
            this.norverixTextBox4.Enabled = false;
            this.norverixTextBox4.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.norverixTextBox4.ForeColor = System.Drawing.Color.Black;
            this.norverixTextBox4.Location = new System.Drawing.Point(69, 7);
            this.norverixTextBox4.Multiline = false;
            this.norverixTextBox4.Name = "norverixTextBox4";
            this.norverixTextBox4.PasswordChar = false;
            this.norverixTextBox4.ReadOnly = false;
            this.norverixTextBox4.SelectionLength = 0;
            this.norverixTextBox4.SelectionStart = 0;
            this.norverixTextBox4.Size = new System.Drawing.Size(110, 22);
            this.norverixTextBox4.TabIndex = 239;
            this.norverixTextBox4.Text = "IP";
            this.norverixTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.norverixTextBox4.UnderlinedStyle = false;
            // 
            // norverixTextBox2
            // 
            this.norverixTextBox2.BackColor = System.Drawing.Color.LightGray;
            this.norverixTextBox2.BorderColor = System.Drawing.Color.Black;
            this.norverixTextBox2.BorderSize = 1;
            this.norverixTextBox2.Enabled = false;
            this.norverixTextBox2.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.norverixTextBox2.ForeColor = System.Drawing.Color.Black;
            this.norverixTextBox2.Location = new System.Drawing.Point(10, 7);
            this.norverixTextBox2.Multiline = false;
            this.norverixTextBox2.Name = "norverixTextBox2";
            this.norverixTextBox2.PasswordChar = false;
            this.norverixTextBox2.ReadOnly = false;
            this.norverixTextBox2.SelectionLength = 0;
            this.norverixTextBox2.SelectionStart = 0;
            this.norverixTextBox2.Size = new System.Drawing.Size(60, 22);
            this.norverixTextBox2.TabIndex = 238;
            this.norverixTextBox2.Text = "VAN";
            this.norverixTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.norverixTextBox2.UnderlinedStyle = false;
            // 
            // roundLabel1
            // 
            this.roundLabel1.BackColor = System.Drawing.Color.White;
            this.roundLabel1.BorderColor = System.Drawing.Color.Black;
            this.roundLabel1.BorderColor2 = System.Drawing.Color.Black;
            this.roundLabel1.BorderSize = 0;
            this.roundLabel1.CornerRadius = 5;
            this.roundLabel1.GradientAngle = 50F;
            this.roundLabel1.IsFillLeftBottom = true;
            this.roundLabel1.IsFillLeftTop = true;
            this.roundLabel1.IsFillRightBtm = true;
            this.roundLabel1.IsFillRightTop = true;
            this.roundLabel1.Location = new System.Drawing.Point(9, 6);
            this.roundLabel1.Name = "roundLabel1";
            this.roundLabel1.ShadowBlur = 10;
            this.roundLabel1.ShadowColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.roundLabel1.ShadowOffsetX = 5;
            this.roundLabel1.ShadowOffsetY = 5;
            this.roundLabel1.Size = new System.Drawing.Size(450, 113);
            this.roundLabel1.TabIndex = 237;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panel4.Controls.Add(this.pnlErrInfo);
            this.panel4.Controls.Add(this.norverixTextBox12);
            this.panel4.Controls.Add(this.norverixTextBox13);
            this.panel4.Controls.Add(this.norverixTextBox14);
            this.panel4.Controls.Add(this.norverixTextBox15);
            this.panel4.Controls.Add(this.norverixTextBox16);
            this.panel4.Controls.Add(this.roundLabel2);
            this.panel4.Location = new System.Drawing.Point(12, 341);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(468, 62);
            this.panel4.TabIndex = 242;
            // 
            // pnlErrInfo
            // 
            this.pnlErrInfo.AutoScroll = true;
            this.pnlErrInfo.BackColor = System.Drawing.Color.White;
            this.pnlErrInfo.Location = new System.Drawing.Point(12, 30);
            this.pnlErrInfo.Name = "pnlErrInfo";
            this.pnlErrInfo.Size = new System.Drawing.Size(445, 22);
            this.pnlErrInfo.TabIndex = 245;
            // 
            // norverixTextBox12
            // 
            this.norverixTextBox12.BackColor = System.Drawing.Color.LightGray;
            this.norverixTextBox12.BorderColor = System.Drawing.Color.Black;
            this.norverixTextBox12.BorderSize = 1;
            this.norverixTextBox12.Enabled = false;
            this.norverixTextBox12.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.norverixTextBox12.ForeColor = System.Drawing.Color.Black;
            this.norverixTextBox12.Location = new System.Drawing.Point(346, 7);
            this.norverixTextBox12.Multiline = false;
            this.norverixTextBox12.Name = "norverixTextBox12";
            this.norverixTextBox12.PasswordChar = false;
            this.norverixTextBox12.ReadOnly = false;
            this.norverixTextBox12.SelectionLength = 0;
            this.norverixTextBox12.SelectionStart = 0;
            this.norverixTextBox12.Size = new System.Drawing.Size(113, 22);
            this.norverixTextBox12.TabIndex = 242;
            this.norverixTextBox12.Text = "APPRCOUNT";
            this.norverixTextBox12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.norverixTextBox12.UnderlinedStyle = false;
            // 
            // norverixTextBox13
            // 
            this.norverixTextBox13.BackColor = System.Drawing.Color.LightGray;
            this.norverixTextBox13.BorderColor = System.Drawing.Color.Black;
            this.norverixTextBox13.BorderSize = 1;
            this.norverixTextBox13.Enabled = false;
            this.norverixTextBox13.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.norverixTextBox13.ForeColor = System.Drawing.Color.Black;
            this.norverixTextBox13.Location = new System.Drawing.Point(262, 7);
            this.norverixTextBox13.Multiline = false;
            this.norverixTextBox13.Name = "norverixTextBox13";
            this.norverixTextBox13.PasswordChar = false;
            this.norverixTextBox13.ReadOnly = false;
            this.norverixTextBox13.SelectionLength = 0;
            this.norverixTextBox13.SelectionStart = 0;
            this.norverixTextBox13.Size = new System.Drawing.Size(85, 22);
            this.norverixTextBox13.TabIndex = 241;
            this.norverixTextBox13.Text = "VAN";
            this.norverixTextBox13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.norverixTextBox13.UnderlinedStyle = false;
            // 
            // norverixTextBox14
            // 
            this.norverixTextBox14.BackColor = System.Drawing.Color.LightGray;
            this.norverixTextBox14.BorderColor = System.Drawing.Color.Black;
            this.norverixTextBox14.BorderSize = 1;
            this.norverixTextBox14.Enabled = false;
            this.norverixTextBox14.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.norverixTextBox14.ForeColor = System.Drawing.Color.Black;
            this.norverixTextBox14.Location = new System.Drawing.Point(178, 7);
            this.norverixTextBox14.Multiline = false;
            this.norverixTextBox14.Name = "norverixTextBox14";
            this.norverixTextBox14.PasswordChar = false;
            this.norverixTextBox14.ReadOnly = false;
            this.norverixTextBox14.SelectionLength = 0;
            this.norverixTextBox14.SelectionStart = 0;
            this.norverixTextBox14.Size = new System.Drawing.Size(85, 22);
            this.norverixTextBox14.TabIndex = 240;
            this.norverixTextBox14.Text = "COUNT";
            this.norverixTextBox14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.norverixTextBox14.UnderlinedStyle = false;
            // 
            // norverixTextBox15
            // 
            this.norverixTextBox15.BackColor = System.Drawing.Color.LightGray;
            this.norverixTextBox15.BorderColor = System.Drawing.Color.Black;
            this.norverixTextBox15.BorderSize = 1;
            this.norverixTextBox15.Enabled = false;
            this.norverixTextBox15.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.norverixTextBox15.ForeColor = System.Drawing.Color.Black;
            this.norverixTextBox15.Location = new System.Drawing.Point(94, 7);
            this.norverixTextBox15.Multiline = false;
            this.norverixTextBox15.Name = "norverixTextBox15";
            this.norverixTextBox15.PasswordChar = false;
            this.norverixTextBox15.ReadOnly = false;
            this.norverixTextBox15.SelectionLength = 0;
            this.norverixTextBox15.SelectionStart = 0;
            this.norverixTextBox15.Size = new System.Drawing.Size(85, 22);
            this.norverixTextBox15.TabIndex = 239;
            this.norverixTextBox15.Text = "FLAG";
            this.norverixTextBox15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.norverixTextBox15.UnderlinedStyle = false;
            // 
            // norverixTextBox16
            // 
            this.norverixTextBox16.BackColor = System.Drawing.Color.LightGray;
            this.norverixTextBox16.BorderColor = System.Drawing.Color.Black;
            this.norverixTextBox16.BorderSize = 1;
            this.norverixTextBox16.Enabled = false;
            this.norverixTextBox16.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.norverixTextBox16.ForeColor = System.Drawing.Color.Black;
            this.norverixTextBox16.Location = new System.Drawing.Point(10, 7);
            this.norverixTextBox16.Multiline = false;
            this.norverixTextBox16.Name = "norverixTextBox16";
            this.norverixTextBox16.PasswordChar = false;
            this.norverixTextBox16.ReadOnly = false;
            this.norverixTextBox16.SelectionLength = 0;
            this.norverixTextBox16.SelectionStart = 0;
            this.norverixTextBox16.Size = new System.Drawing.Size(85, 22);
            this.norverixTextBox16.TabIndex = 238;
            this.norverixTextBox16.Text = "TYPE";
            this.norverixTextBox16.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.norverixTextBox16.UnderlinedStyle = false;
            // 
            // roundLabel2
            // 
            this.roundLabel2.BackColor = System.Drawing.Color.White;
            this.roundLabel2.BorderColor = System.Drawing.Color.Black;
            this.roundLabel2.BorderColor2 = System.Drawing.Color.Black;
            this.roundLabel2.BorderSize = 0;
            this.roundLabel2.CornerRadius = 5;
            this.roundLabel2.GradientAngle = 50F;
            this.roundLabel2.IsFillLeftBottom = true;
            this.roundLabel2.IsFillLeftTop = true;
            this.roundLabel2.IsFillRightBtm = true;
            this.roundLabel2.IsFillRightTop = true;
            this.roundLabel2.Location = new System.Drawing.Point(9, 6);
            this.roundLabel2.Name = "roundLabel2";
            this.roundLabel2.ShadowBlur = 10;
            this.roundLabel2.ShadowColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.roundLabel2.ShadowOffsetX = 5;
            this.roundLabel2.ShadowOffsetY = 5;
            this.roundLabel2.Size = new System.Drawing.Size(450, 48);
            this.roundLabel2.TabIndex = 237;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panel6.Controls.Add(this.btnCancel);
            this.panel6.Location = new System.Drawing.Point(386, 409);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(94, 34);
            this.panel6.TabIndex = 244;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Gray;
            this.btnCancel.BackgroundColor = System.Drawing.Color.Gray;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCancel.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnCancel.BorderColor = System.Drawing.Color.Gray;
            this.btnCancel.BorderColor2 = System.Drawing.Color.Gray;
            this.btnCancel.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnCancel.BorderRadius = 5;
            this.btnCancel.BorderSize = 2;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.GradientAngle = 50F;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(6, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnCancel.Size = new System.Drawing.Size(79, 27);
            this.btnCancel.TabIndex = 235;
            this.btnCancel.Text = "닫 기";
            this.btnCancel.TextColor = System.Drawing.Color.White;
            this.btnCancel.UnderlinedStyle = false;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panel5.Controls.Add(this.btnOK);
            this.panel5.Location = new System.Drawing.Point(291, 409);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(94, 34);
            this.panel5.TabIndex = 245;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Gray;
            this.btnOK.BackgroundColor = System.Drawing.Color.Gray;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOK.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnOK.BorderColor = System.Drawing.Color.Gray;
            this.btnOK.BorderColor2 = System.Drawing.Color.Gray;
            this.btnOK.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnOK.BorderRadius = 5;
            this.btnOK.BorderSize = 2;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.GradientAngle = 50F;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(6, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnOK.Size = new System.Drawing.Size(79, 27);
            this.btnOK.TabIndex = 235;
            this.btnOK.Text = "등 록";
            this.btnOK.TextColor = System.Drawing.Color.White;
            this.btnOK.UnderlinedStyle = false;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cboUseFlag
            // 
            this.cboUseFlag.BackColor = System.Drawing.Color.White;
            this.cboUseFlag.Location = new System.Drawing.Point(368, 137);
            this.cboUseFlag.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cboUseFlag.Name = "cboUseFlag";
            this.cboUseFlag.SelectedIndex = -1;
            this.cboUseFlag.SelectedItem = "";
            this.cboUseFlag.Size = new System.Drawing.Size(106, 25);
            this.cboUseFlag.TabIndex = 28;
            this.cboUseFlag.TextFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.cboUseFlag.TextYOffset = 1;
            // 
            // txtVanRate
            // 
            this.txtVanRate.BackColor = System.Drawing.Color.White;
            this.txtVanRate.BorderColor = System.Drawing.Color.Black;
            this.txtVanRate.BorderSize = 2;
            this.txtVanRate.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVanRate.ForeColor = System.Drawing.Color.Black;
            this.txtVanRate.Location = new System.Drawing.Point(368, 102);
            this.txtVanRate.Multiline = false;
            this.txtVanRate.Name = "txtVanRate";
            this.txtVanRate.PasswordChar = false;
            this.txtVanRate.ReadOnly = false;
            this.txtVanRate.SelectionLength = 0;
            this.txtVanRate.SelectionStart = 0;
            this.txtVanRate.Size = new System.Drawing.Size(106, 25);
            this.txtVanRate.TabIndex = 27;
            this.txtVanRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVanRate.UnderlinedStyle = true;
            // 
            // cboVanOption
            // 
            this.cboVanOption.BackColor = System.Drawing.Color.White;
            this.cboVanOption.Location = new System.Drawing.Point(368, 68);
            this.cboVanOption.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cboVanOption.Name = "cboVanOption";
            this.cboVanOption.SelectedIndex = -1;
            this.cboVanOption.SelectedItem = "";
            this.cboVanOption.Size = new System.Drawing.Size(106, 25);
            this.cboVanOption.TabIndex = 26;
            this.cboVanOption.TextFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.cboVanOption.TextYOffset = 1;
            // 
            // txtIpPort
            // 
            this.txtIpPort.BackColor = System.Drawing.Color.White;
            this.txtIpPort.BorderColor = System.Drawing.Color.Black;
            this.txtIpPort.BorderSize = 2;
            this.txtIpPort.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIpPort.ForeColor = System.Drawing.Color.Black;
            this.txtIpPort.Location = new System.Drawing.Point(126, 137);
            this.txtIpPort.Multiline = false;
            this.txtIpPort.Name = "txtIpPort";
            this.txtIpPort.PasswordChar = false;
            this.txtIpPort.ReadOnly = false;
            this.txtIpPort.SelectionLength = 0;
            this.txtIpPort.SelectionStart = 0;
            this.txtIpPort.Size = new System.Drawing.Size(106, 25);
            this.txtIpPort.TabIndex = 22;
            this.txtIpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtIpPort.UnderlinedStyle = true;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.BackColor = System.Drawing.Color.White;
            this.txtIPAddress.BorderColor = System.Drawing.Color.Black;
            this.txtIPAddress.BorderSize = 2;
            this.txtIPAddress.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIPAddress.ForeColor = System.Drawing.Color.Black;
            this.txtIPAddress.Location = new System.Drawing.Point(126, 102);
            this.txtIPAddress.Multiline = false;
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.PasswordChar = false;
            this.txtIPAddress.ReadOnly = false;
            this.txtIPAddress.SelectionLength = 0;
            this.txtIPAddress.SelectionStart = 0;
            this.txtIPAddress.Size = new System.Drawing.Size(106, 25);
            this.txtIPAddress.TabIndex = 21;
            this.txtIPAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtIPAddress.UnderlinedStyle = true;
            // 
            // cboVanCodeList
            // 
            this.cboVanCodeList.BackColor = System.Drawing.Color.White;
            this.cboVanCodeList.Location = new System.Drawing.Point(126, 68);
            this.cboVanCodeList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cboVanCodeList.Name = "cboVanCodeList";
            this.cboVanCodeList.SelectedIndex = -1;
            this.cboVanCodeList.SelectedItem = "";
            this.cboVanCodeList.Size = new System.Drawing.Size(106, 25);
            this.cboVanCodeList.TabIndex = 20;
            this.cboVanCodeList.TextFont = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.cboVanCodeList.TextYOffset = 1;
            // 
            // MultiVanDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(501, 450);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cboUseFlag);
            this.Controls.Add(this.txtVanRate);
            this.Controls.Add(this.cboVanOption);
            this.Controls.Add(this.c1Label3);
            this.Controls.Add(this.c1Label4);
            this.Controls.Add(this.c1Label5);
            this.Controls.Add(this.txtIpPort);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.cboVanCodeList);
            this.Controls.Add(this.c1Label2);
            this.Controls.Add(this.c1Label1);
            this.Controls.Add(this.lb_AttachedFile);
            this.Controls.Add(this.lblMultiVan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MultiVanDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MultiVanDialog";
            this.Load += new System.EventHandler(this.MultiVanDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lblMultiVan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lb_AttachedFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Label5)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private C1.Win.C1Input.C1Label lblMultiVan;
        private C1.Win.C1Input.C1Label lb_AttachedFile;
        private C1.Win.C1Input.C1Label c1Label1;
        private C1.Win.C1Input.C1Label c1Label2;
        private WelleRexComboBox cboVanCodeList;
        private NorverixTextBox txtIPAddress;
        private NorverixTextBox txtIpPort;
        private NorverixTextBox txtVanRate;
        private WelleRexComboBox cboVanOption;
        private C1.Win.C1Input.C1Label c1Label3;
        private C1.Win.C1Input.C1Label c1Label4;
        private C1.Win.C1Input.C1Label c1Label5;
        private WelleRexComboBox cboUseFlag;
        private System.Windows.Forms.Panel panel1;
        private NORVERIXButton btnInfoRegist;
        private System.Windows.Forms.Panel panel2;
        private NORVERIXButton btnInfoDelete;
        private System.Windows.Forms.Panel panel3;
        private RoundLabel roundLabel1;
        private NorverixTextBox norverixTextBox2;
        private NorverixTextBox norverixTextBox9;
        private NorverixTextBox norverixTextBox8;
        private NorverixTextBox norverixTextBox7;
        private NorverixTextBox norverixTextBox6;
        private NorverixTextBox norverixTextBox5;
        private NorverixTextBox norverixTextBox4;
        private System.Windows.Forms.Panel pnlMultiVanInfo;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel pnlErrInfo;
        private NorverixTextBox norverixTextBox12;
        private NorverixTextBox norverixTextBox13;
        private NorverixTextBox norverixTextBox14;
        private NorverixTextBox norverixTextBox15;
        private NorverixTextBox norverixTextBox16;
        private RoundLabel roundLabel2;
        private System.Windows.Forms.Panel panel6;
        private NORVERIXButton btnCancel;
        private System.Windows.Forms.Panel panel5;
        private NORVERIXButton btnOK;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
