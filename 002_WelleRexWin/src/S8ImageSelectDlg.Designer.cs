namespace WelleRex
{
    partial class S8ImageSelectDlg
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

        #region Windows Form 디자이너에서 생성한 코드
        private void InitializeComponent()
        {
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnOK = new NORVERIXButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnCancel = new NORVERIXButton();
            this.pnlBmpInfo = new System.Windows.Forms.Panel();
            this.lblInfoDragDrop = new WelleRexLabel();
            this.btnBmpFile = new NORVERIXButton();
            this.lblBmpUpload = new C1.Win.C1Input.C1Label();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.pnlBmpInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblBmpUpload)).BeginInit();
            this.SuspendLayout();
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panel5.Controls.Add(this.btnOK);
            this.panel5.Location = new System.Drawing.Point(362, 368);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(94, 34);
            this.panel5.TabIndex = 247;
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
            this.btnOK.Text = "전 송";
            this.btnOK.TextColor = System.Drawing.Color.White;
            this.btnOK.UnderlinedStyle = false;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.panel6.Controls.Add(this.btnCancel);
            this.panel6.Location = new System.Drawing.Point(457, 368);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(94, 34);
            this.panel6.TabIndex = 246;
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
            // pnlBmpInfo
            // 
            this.pnlBmpInfo.AllowDrop = true;
            this.pnlBmpInfo.AutoScroll = true;
            this.pnlBmpInfo.BackColor = System.Drawing.Color.White;
            this.pnlBmpInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlBmpInfo.Controls.Add(this.btnBmpFile);
            this.pnlBmpInfo.Controls.Add(this.lblInfoDragDrop);
            this.pnlBmpInfo.Location = new System.Drawing.Point(37, 66);
            this.pnlBmpInfo.Name = "pnlBmpInfo";
            this.pnlBmpInfo.Size = new System.Drawing.Size(506, 284);
            this.pnlBmpInfo.TabIndex = 248;
            this.pnlBmpInfo.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlBmpInfo_DragDrop);
            this.pnlBmpInfo.DragEnter += new System.Windows.Forms.DragEventHandler(this.pnlBmpInfo_DragEnter);
            // 
            // lblInfoDragDrop
            // 
            this.lblInfoDragDrop.AutoSize = true;
            this.lblInfoDragDrop.DoubleLineSpacing = 4;
            this.lblInfoDragDrop.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblInfoDragDrop.ForeColor = System.Drawing.Color.DarkGray;
            this.lblInfoDragDrop.Location = new System.Drawing.Point(145, 110);
            this.lblInfoDragDrop.Name = "lblInfoDragDrop";
            this.lblInfoDragDrop.SingleLineSpacing = 2;
            this.lblInfoDragDrop.Size = new System.Drawing.Size(210, 21);
            this.lblInfoDragDrop.TabIndex = 0;
            this.lblInfoDragDrop.Text = "여기에 드래그 앤 드롭 또는";
            // 
            // btnBmpFile
            // 
            this.btnBmpFile.BackColor = System.Drawing.Color.Black;
            this.btnBmpFile.BackgroundColor = System.Drawing.Color.Black;
            this.btnBmpFile.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnBmpFile.BorderColor = System.Drawing.Color.Silver;
            this.btnBmpFile.BorderColor2 = System.Drawing.Color.SteelBlue;
            this.btnBmpFile.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnBmpFile.BorderRadius = 20;
            this.btnBmpFile.BorderSize = 0;
            this.btnBmpFile.FlatAppearance.BorderSize = 0;
            this.btnBmpFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBmpFile.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnBmpFile.ForeColor = System.Drawing.Color.White;
            this.btnBmpFile.GradientAngle = 50F;
            this.btnBmpFile.Location = new System.Drawing.Point(173, 144);
            this.btnBmpFile.Name = "btnBmpFile";
            this.btnBmpFile.Size = new System.Drawing.Size(150, 40);
            this.btnBmpFile.TabIndex = 1;
            this.btnBmpFile.Text = "이미지 열기";
            this.btnBmpFile.TextColor = System.Drawing.Color.White;
            this.btnBmpFile.UnderlinedStyle = false;
            this.btnBmpFile.UseVisualStyleBackColor = false;
            this.btnBmpFile.Click += new System.EventHandler(this.btnBmpFile_Click);
            // 
            // lblBmpUpload
            // 
            this.lblBmpUpload.AutoSize = true;
            this.lblBmpUpload.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.lblBmpUpload.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblBmpUpload.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblBmpUpload.ForeColor = System.Drawing.Color.FromArgb(255, 153, 51);
            this.lblBmpUpload.Location = new System.Drawing.Point(196, 15);
            this.lblBmpUpload.Name = "lblBmpUpload";
            this.lblBmpUpload.Size = new System.Drawing.Size(178, 32);
            this.lblBmpUpload.TabIndex = 249;
            this.lblBmpUpload.Tag = null;
            this.lblBmpUpload.Text = "S8 이미지 전송";
            this.lblBmpUpload.TextDetached = true;
            this.lblBmpUpload.Value = "";
            // 
            // S8ImageSelectDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(585, 415);
            this.Controls.Add(this.lblBmpUpload);
            this.Controls.Add(this.pnlBmpInfo);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "S8ImageSelectDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "S8ImageSelectDlg";
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.pnlBmpInfo.ResumeLayout(false);
            this.pnlBmpInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblBmpUpload)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Panel panel5;
        private NORVERIXButton btnOK;
        private System.Windows.Forms.Panel panel6;
        private NORVERIXButton btnCancel;
        private System.Windows.Forms.Panel pnlBmpInfo;
        private WelleRexLabel lblInfoDragDrop;
        private NORVERIXButton btnBmpFile;
        private C1.Win.C1Input.C1Label lblBmpUpload;
    }
}
