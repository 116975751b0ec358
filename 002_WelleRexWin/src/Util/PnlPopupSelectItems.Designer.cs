namespace WelleRex
{
    partial class PnlPopupSelectItems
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.gbLayout = new GlassPanel();
            this.userSmallTitleBar1 = new GlassPanel();
            this.gbBtnConfirm = new GlassButton();
            this.gbBtnClose = new GlassButton();
            this.ksCheckBox1 = new KSCheckBox();
            this.SuspendLayout();
            // 
            // gbLayout
            // 
            this.gbLayout.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.gbLayout.Clickable = false;
            this.gbLayout.GlowColor = System.Drawing.Color.FromArgb(65, 0, 153);
            this.gbLayout.InnerBorderColor = System.Drawing.Color.Transparent;
            this.gbLayout.Location = new System.Drawing.Point(8, 49);
            this.gbLayout.Margin = new System.Windows.Forms.Padding(0);
            this.gbLayout.Name = "gbLayout";
            this.gbLayout.OuterBorderColor = System.Drawing.Color.Transparent;
            this.gbLayout.OuterBorderWidth = 0;
            this.gbLayout.Radius = 10;
            this.gbLayout.RadiusStyle = System.Windows.Forms.DockStyle.Fill;
            this.gbLayout.Size = new System.Drawing.Size(406, 178);
            this.gbLayout.TabIndex = 548;
            this.gbLayout.Text2Align = System.Drawing.ContentAlignment.TopLeft;
            this.gbLayout.Text2Color = System.Drawing.Color.Black;
            this.gbLayout.Text2Font = new System.Drawing.Font("나눔고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.gbLayout.Text2Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.gbLayout.ToggleOnColor = System.Drawing.Color.Empty;
            // 
            // userSmallTitleBar1
            // 
            this.userSmallTitleBar1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.userSmallTitleBar1.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.userSmallTitleBar1.Clickable = false;
            this.userSmallTitleBar1.GlowColor = System.Drawing.Color.FromArgb(65, 0, 153);
            this.userSmallTitleBar1.InnerBorderColor = System.Drawing.Color.Transparent;
            this.userSmallTitleBar1.Location = new System.Drawing.Point(1, 1);
            this.userSmallTitleBar1.Margin = new System.Windows.Forms.Padding(0);
            this.userSmallTitleBar1.Name = "userSmallTitleBar1";
            this.userSmallTitleBar1.OuterBorderColor = System.Drawing.Color.Transparent;
            this.userSmallTitleBar1.OuterBorderWidth = 0;
            this.userSmallTitleBar1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.userSmallTitleBar1.Radius = 10;
            this.userSmallTitleBar1.RadiusStyle = System.Windows.Forms.DockStyle.Bottom;
            this.userSmallTitleBar1.Size = new System.Drawing.Size(420, 41);
            this.userSmallTitleBar1.TabIndex = 541;
            this.userSmallTitleBar1.Text2 = "항목을 선택하세요.";
            this.userSmallTitleBar1.Text2Align = System.Drawing.ContentAlignment.MiddleLeft;
            this.userSmallTitleBar1.Text2Color = System.Drawing.Color.FromArgb(64, 0, 153);
            this.userSmallTitleBar1.Text2Font = new System.Drawing.Font("나눔고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.userSmallTitleBar1.Text2Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.userSmallTitleBar1.ToggleOnColor = System.Drawing.Color.Empty;
            // 
            // gbBtnConfirm
            // 
            this.gbBtnConfirm.BackColor = System.Drawing.Color.FromArgb(0, 180, 143);
            this.gbBtnConfirm.Font = new System.Drawing.Font("나눔고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.gbBtnConfirm.Glowable = true;
            this.gbBtnConfirm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.gbBtnConfirm.InnerBorderColor = System.Drawing.Color.Transparent;
            this.gbBtnConfirm.Location = new System.Drawing.Point(244, 243);
            this.gbBtnConfirm.Margin = new System.Windows.Forms.Padding(0);
            this.gbBtnConfirm.Name = "gbBtnConfirm";
            this.gbBtnConfirm.OuterBorderColor = System.Drawing.Color.Transparent;
            this.gbBtnConfirm.OuterBorderWidth = 0;
            this.gbBtnConfirm.Radius = 10;
            this.gbBtnConfirm.RadiusStyle = System.Windows.Forms.DockStyle.Fill;
            this.gbBtnConfirm.Size = new System.Drawing.Size(82, 60);
            this.gbBtnConfirm.TabIndex = 511;
            this.gbBtnConfirm.TabStop = false;
            this.gbBtnConfirm.Text = "확인";
            this.gbBtnConfirm.Text2 = null;
            this.gbBtnConfirm.Text2Color = System.Drawing.Color.Empty;
            this.gbBtnConfirm.Text2Font = null;
            this.gbBtnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.gbBtnConfirm.ToggleOnColor = System.Drawing.Color.Empty;
            this.gbBtnConfirm.Click += new System.EventHandler(this.gbBtnConfirm_Click);
            // 
            // gbBtnClose
            // 
            this.gbBtnClose.BackColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.gbBtnClose.Font = new System.Drawing.Font("나눔고딕", 11.25F, System.Drawing.FontStyle.Bold);
            this.gbBtnClose.Glowable = true;
            this.gbBtnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.gbBtnClose.InnerBorderColor = System.Drawing.Color.Transparent;
            this.gbBtnClose.Location = new System.Drawing.Point(332, 243);
            this.gbBtnClose.Margin = new System.Windows.Forms.Padding(0);
            this.gbBtnClose.Name = "gbBtnClose";
            this.gbBtnClose.OuterBorderColor = System.Drawing.Color.Transparent;
            this.gbBtnClose.OuterBorderWidth = 0;
            this.gbBtnClose.Radius = 10;
            this.gbBtnClose.RadiusStyle = System.Windows.Forms.DockStyle.Fill;
            this.gbBtnClose.Size = new System.Drawing.Size(82, 60);
            this.gbBtnClose.TabIndex = 510;
            this.gbBtnClose.TabStop = false;
            this.gbBtnClose.Text = "취소";
            this.gbBtnClose.Text2 = null;
            this.gbBtnClose.Text2Color = System.Drawing.Color.Empty;
            this.gbBtnClose.Text2Font = null;
            this.gbBtnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.gbBtnClose.ToggleOnColor = System.Drawing.Color.Empty;
            this.gbBtnClose.Click += new System.EventHandler(this.gbBtnClose_Click);
            // 
            // ksCheckBox1
            // 
            this.ksCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.ksCheckBox1.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.ksCheckBox1.Font = new System.Drawing.Font("나눔고딕", 12F, System.Drawing.FontStyle.Bold);
            this.ksCheckBox1.ForeColor = System.Drawing.Color.White;
            this.ksCheckBox1.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.ksCheckBox1.KsColor = System.Drawing.Color.Black;
            this.ksCheckBox1.Location = new System.Drawing.Point(14, 246);
            this.ksCheckBox1.Name = "ksCheckBox1";
            this.ksCheckBox1.Padding = new System.Windows.Forms.Padding(1000, 0, 0, 0);
            this.ksCheckBox1.Size = new System.Drawing.Size(216, 31);
            this.ksCheckBox1.TabIndex = 461;
            this.ksCheckBox1.Text = "항목별 커팅";
            this.ksCheckBox1.UseVisualStyleBackColor = false;
            this.ksCheckBox1.Visible = false;
            this.ksCheckBox1.CheckedChanged += new System.EventHandler(this.ksCheckBox1_CheckedChanged);
            // 
            // PnlPopupSelectItems
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gbLayout);
            this.Controls.Add(this.userSmallTitleBar1);
            this.Controls.Add(this.gbBtnConfirm);
            this.Controls.Add(this.gbBtnClose);
            this.Controls.Add(this.ksCheckBox1);
            this.DoubleBuffered = true;
            this.Name = "PnlPopupSelectItems";
            this.Size = new System.Drawing.Size(422, 313);
            this.Tag = "417, 308";
            this.Load += new System.EventHandler(this.PnlPopupSelectItems_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PnlPopupSelectItems_Paint);
            this.ResumeLayout(false);

        }

        #endregion

        public KSCheckBox ksCheckBox1;
        private GlassButton gbBtnClose;
        private GlassButton gbBtnConfirm;
        private GlassPanel userSmallTitleBar1;
        private GlassPanel gbLayout;
    }
}
