namespace WelleRex
{
    partial class SubHelpMail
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

        private void InitializeComponent()
        {
            this.lb_AttachedFile = new C1.Win.C1Input.C1Label();
            this.lb_Content = new C1.Win.C1Input.C1Label();
            this.lblFirmwareUpgrade = new C1.Win.C1Input.C1Label();
            this.btnTransferMail = new NORVERIXButton();
            this.cboLogList = new WelleRexComboBox();
            this.txtContent = new NorverixTextBox();
            this.norverixButton1 = new NORVERIXButton();
            this.lb_Mail_Border = new RoundLabel();
            this.roundLabel1 = new RoundLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblMailInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.lb_AttachedFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lb_Content)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFirmwareUpgrade)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lb_AttachedFile
            // 
            this.lb_AttachedFile.AutoSize = true;
            this.lb_AttachedFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lb_AttachedFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lb_AttachedFile.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lb_AttachedFile.ForeColor = System.Drawing.Color.White;
            this.lb_AttachedFile.Location = new System.Drawing.Point(23, 94);
            this.lb_AttachedFile.Name = "lb_AttachedFile";
            this.lb_AttachedFile.Size = new System.Drawing.Size(65, 17);
            this.lb_AttachedFile.TabIndex = 7;
            this.lb_AttachedFile.Tag = null;
            this.lb_AttachedFile.Text = "로그 파일";
            this.lb_AttachedFile.TextDetached = true;
            this.lb_AttachedFile.Value = "";
            // 
            // lb_Content
            // 
            this.lb_Content.AutoSize = true;
            this.lb_Content.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lb_Content.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lb_Content.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lb_Content.ForeColor = System.Drawing.Color.White;
            this.lb_Content.Location = new System.Drawing.Point(23, 185);
            this.lb_Content.Name = "lb_Content";
            this.lb_Content.Size = new System.Drawing.Size(135, 17);
            this.lb_Content.TabIndex = 11;
            this.lb_Content.Tag = null;
            this.lb_Content.Text = "발생시간 및 오류내용";
            this.lb_Content.TextDetached = true;
            this.lb_Content.Value = "내용";
            // 
            // lblFirmwareUpgrade
            // 
            this.lblFirmwareUpgrade.AutoSize = true;
            this.lblFirmwareUpgrade.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblFirmwareUpgrade.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblFirmwareUpgrade.Font = new System.Drawing.Font("맑은 고딕", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblFirmwareUpgrade.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.lblFirmwareUpgrade.Location = new System.Drawing.Point(198, 9);
            this.lblFirmwareUpgrade.Name = "lblFirmwareUpgrade";
            this.lblFirmwareUpgrade.Size = new System.Drawing.Size(156, 37);
            this.lblFirmwareUpgrade.TabIndex = 15;
            this.lblFirmwareUpgrade.Tag = null;
            this.lblFirmwareUpgrade.Text = "Contact Us";
            this.lblFirmwareUpgrade.TextDetached = true;
            this.lblFirmwareUpgrade.Value = "리더기 업그레이드";
            // 
            // btnTransferMail
            // 
            this.btnTransferMail.BackColor = System.Drawing.Color.Gray;
            this.btnTransferMail.BackgroundColor = System.Drawing.Color.Gray;
            this.btnTransferMail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnTransferMail.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnTransferMail.BorderColor = System.Drawing.Color.Gray;
            this.btnTransferMail.BorderColor2 = System.Drawing.Color.Gray;
            this.btnTransferMail.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnTransferMail.BorderRadius = 5;
            this.btnTransferMail.BorderSize = 2;
            this.btnTransferMail.FlatAppearance.BorderSize = 0;
            this.btnTransferMail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransferMail.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTransferMail.ForeColor = System.Drawing.Color.White;
            this.btnTransferMail.GradientAngle = 50F;
            this.btnTransferMail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTransferMail.Location = new System.Drawing.Point(6, 3);
            this.btnTransferMail.Name = "btnTransferMail";
            this.btnTransferMail.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnTransferMail.Size = new System.Drawing.Size(79, 34);
            this.btnTransferMail.TabIndex = 235;
            this.btnTransferMail.Text = "전 송";
            this.btnTransferMail.TextColor = System.Drawing.Color.White;
            this.btnTransferMail.UnderlinedStyle = false;
            this.btnTransferMail.UseVisualStyleBackColor = false;
            this.btnTransferMail.Click += new System.EventHandler(this.btnTransferMail_Click);
            // 
            // cboLogList
            // 
            this.cboLogList.BackColor = System.Drawing.Color.White;
            this.cboLogList.Location = new System.Drawing.Point(23, 130);
            this.cboLogList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cboLogList.Name = "cboLogList";
            this.cboLogList.SelectedIndex = -1;
            this.cboLogList.SelectedItem = "";
            this.cboLogList.Size = new System.Drawing.Size(533, 32);
            this.cboLogList.TabIndex = 14;
            this.cboLogList.TextFont = new System.Drawing.Font("맑은 고딕", 12F);
            this.cboLogList.TextYOffset = 5;
            // 
            // txtContent
            // 
            this.txtContent.BackColor = System.Drawing.Color.White;
            this.txtContent.BorderColor = System.Drawing.Color.White;
            this.txtContent.BorderSize = 0;
            this.txtContent.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.txtContent.Location = new System.Drawing.Point(18, 13);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.PasswordChar = false;
            this.txtContent.ReadOnly = false;
            this.txtContent.SelectionLength = 0;
            this.txtContent.SelectionStart = 0;
            this.txtContent.Size = new System.Drawing.Size(513, 147);
            this.txtContent.TabIndex = 236;
            this.txtContent.Text = "오류사항을 입력해주세요";
            this.txtContent.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtContent.UnderlinedStyle = false;
            // 
            // norverixButton1
            // 
            this.norverixButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.norverixButton1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.norverixButton1.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.norverixButton1.BorderColor = System.Drawing.Color.Silver;
            this.norverixButton1.BorderColor2 = System.Drawing.Color.Black;
            this.norverixButton1.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.norverixButton1.BorderRadius = 0;
            this.norverixButton1.BorderSize = 0;
            this.norverixButton1.FlatAppearance.BorderSize = 0;
            this.norverixButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.norverixButton1.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.norverixButton1.ForeColor = System.Drawing.Color.White;
            this.norverixButton1.GradientAngle = 50F;
            this.norverixButton1.Location = new System.Drawing.Point(524, 9);
            this.norverixButton1.Name = "norverixButton1";
            this.norverixButton1.Size = new System.Drawing.Size(45, 28);
            this.norverixButton1.TabIndex = 9;
            this.norverixButton1.Text = "X";
            this.norverixButton1.TextColor = System.Drawing.Color.White;
            this.norverixButton1.UnderlinedStyle = false;
            this.norverixButton1.UseVisualStyleBackColor = false;
            this.norverixButton1.Click += new System.EventHandler(this.norverixButton1_Click);
            // 
            // lb_Mail_Border
            // 
            this.lb_Mail_Border.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lb_Mail_Border.BorderColor = System.Drawing.Color.Black;
            this.lb_Mail_Border.BorderColor2 = System.Drawing.Color.Black;
            this.lb_Mail_Border.BorderSize = 1;
            this.lb_Mail_Border.CornerRadius = 15;
            this.lb_Mail_Border.GradientAngle = 0F;
            this.lb_Mail_Border.IsFillLeftBottom = false;
            this.lb_Mail_Border.IsFillLeftTop = false;
            this.lb_Mail_Border.IsFillRightBtm = false;
            this.lb_Mail_Border.IsFillRightTop = false;
            this.lb_Mail_Border.Location = new System.Drawing.Point(1, 1);
            this.lb_Mail_Border.Name = "lb_Mail_Border";
            this.lb_Mail_Border.ShadowBlur = 10;
            this.lb_Mail_Border.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lb_Mail_Border.ShadowOffsetX = 5;
            this.lb_Mail_Border.ShadowOffsetY = 5;
            this.lb_Mail_Border.Size = new System.Drawing.Size(575, 436);
            this.lb_Mail_Border.TabIndex = 0;
            // 
            // roundLabel1
            // 
            this.roundLabel1.BackColor = System.Drawing.Color.White;
            this.roundLabel1.BorderColor = System.Drawing.Color.Black;
            this.roundLabel1.BorderColor2 = System.Drawing.Color.Black;
            this.roundLabel1.BorderSize = 0;
            this.roundLabel1.CornerRadius = 5;
            this.roundLabel1.GradientAngle = 50F;
            this.roundLabel1.IsFillLeftBottom = false;
            this.roundLabel1.IsFillLeftTop = false;
            this.roundLabel1.IsFillRightBtm = false;
            this.roundLabel1.IsFillRightTop = false;
            this.roundLabel1.Location = new System.Drawing.Point(9, 6);
            this.roundLabel1.Name = "roundLabel1";
            this.roundLabel1.ShadowBlur = 10;
            this.roundLabel1.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.roundLabel1.ShadowOffsetX = 5;
            this.roundLabel1.ShadowOffsetY = 5;
            this.roundLabel1.Size = new System.Drawing.Size(533, 164);
            this.roundLabel1.TabIndex = 237;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panel1.Controls.Add(this.btnTransferMail);
            this.panel1.Location = new System.Drawing.Point(469, 391);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(89, 41);
            this.panel1.TabIndex = 238;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panel2.Controls.Add(this.txtContent);
            this.panel2.Controls.Add(this.roundLabel1);
            this.panel2.Location = new System.Drawing.Point(14, 215);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(552, 174);
            this.panel2.TabIndex = 239;
            // 
            // lblMailInfo
            // 
            this.lblMailInfo.AutoSize = true;
            this.lblMailInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblMailInfo.ForeColor = System.Drawing.Color.Silver;
            this.lblMailInfo.Location = new System.Drawing.Point(171, 49);
            this.lblMailInfo.Name = "lblMailInfo";
            this.lblMailInfo.Size = new System.Drawing.Size(218, 12);
            this.lblMailInfo.TabIndex = 240;
            this.lblMailInfo.Text = "☞ 로그 메일을 KSNET으로 전송합니다";
            // 
            // SubHelpMail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(61)))));
            this.ClientSize = new System.Drawing.Size(578, 438);
            this.Controls.Add(this.lblMailInfo);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblFirmwareUpgrade);
            this.Controls.Add(this.cboLogList);
            this.Controls.Add(this.lb_Content);
            this.Controls.Add(this.norverixButton1);
            this.Controls.Add(this.lb_AttachedFile);
            this.Controls.Add(this.lb_Mail_Border);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SubHelpMail";
            this.Opacity = 0.9D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Help_Mail";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(61)))));
            this.Load += new System.EventHandler(this.Help_Mail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lb_AttachedFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lb_Content)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFirmwareUpgrade)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private RoundLabel lb_Mail_Border;
        private C1.Win.C1Input.C1Label lb_AttachedFile;
        private NORVERIXButton norverixButton1;
        private C1.Win.C1Input.C1Label lb_Content;
        private NorverixTextBox txtContent;
        private WelleRexComboBox cboLogList;
        private C1.Win.C1Input.C1Label lblFirmwareUpgrade;
        private NORVERIXButton btnTransferMail;
        private RoundLabel roundLabel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblMailInfo;
    }
}
