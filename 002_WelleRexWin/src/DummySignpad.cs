using System;
using System.Drawing;
using C1.Win.C1Input;
using System.Windows.Forms;
using WelleRex.Properties;

namespace WelleRex
{
    public class DummySignpad : Form
    {
        // 창 위치
        private bool TagMove;   // 창 이동 Tag
        /// <summary>
        /// Grab offset within the form, captured at mouse-down and kept fixed for the whole drag.
        /// </summary>
        private int MValX, MValY;
        // ※ 이미지 ========================================
        private Image imgReset;

        private System.ComponentModel.IContainer components;
        private C1Label lblInfoTxt2;
        private C1Label lblInfoTxt;
        private NORVERIXButton btnCheck;
        private NORVERIXButton btnBasic;

        FormShadow formShadow = new FormShadow();
        /// <summary>
        /// Manual start position keeps the saved Sign_X/Sign_Y location from being overridden at
        /// show time.
        /// </summary>
        public DummySignpad()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();

            // 이미지 불러오기
            LoadImage();

            // 폼 위치 시작 지점 패턴으로 설정
            StartPosition = FormStartPosition.Manual;

            // 프로그램 시작 시 서명창의 위치 가져오기
            this.Location = new Point(Settings.Default.Sign_X, Settings.Default.Sign_Y);
        }
        private void DummySignpad_Load(object sender, EventArgs e)
        {
            // Resizes the reset image to 16x16 for the centre button's icon.
            Image imgResetX16 = new Bitmap(imgReset, new Size(16, 16));
            btnBasic.Image = imgResetX16;

            formShadow.ApplyShadow(this);
        }

        #region LoadImage
        private void LoadImage()
        {
            // Resource에 입력한 이미지 불러오기

            // ※ 이미지 ==========================================================================
            imgReset = Resources.img_Reset;                     // 초기화 이미지
            // ====================================================================================
        }
        #endregion
        #region btnBasic_Click
        /// <summary>
        /// FromControl picks the display holding most of this form, so a second monitor stays in
        /// use. E.g. working area left 1920, width 1920 with a 357-wide form gives x = 1920 +
        /// 1563/2 = 2701, integer division dropping the half.
        /// </summary>
        private void btnBasic_Click(object sender, EventArgs e)
        {
            Rectangle targetScreen = Screen.FromControl(this).WorkingArea;
            int x = targetScreen.Left + (targetScreen.Width - Width) / 2;
            int y = targetScreen.Top + (targetScreen.Height - Height) / 2;

            this.Location = new Point(x, y);
            Settings.Default.Sign_X = x;
            Settings.Default.Sign_Y = y;

            // Persists immediately rather than waiting for the confirm button.
            Settings.Default.Save();
        }
        #endregion
        #region btnCheck_Click
        private void btnCheck_Click(object sender, EventArgs e)
        {
            // Writes the coordinates set by dragging or centring to disk.
            Settings.Default.Save();

            if (components != null)
            {
                components.Dispose();
            }
            base.Dispose();
            this.Close();
        }
        #endregion
        #region DummySignpad_MouseDown
        /// <summary>
        /// Borderless form, so client coordinates equal the offset from the window's top-left
        /// corner.
        /// </summary>
        private void DummySignpad_MouseDown(object sender, MouseEventArgs e)
        {
            TagMove = true;
            MValX = e.X;
            MValY = e.Y;
        }
        #endregion

        #region DummySignpad_MouseMove
        private void DummySignpad_MouseMove(object sender, MouseEventArgs e)
        {
            if (TagMove)
            {
                // E.g. offset (30,10) with cursor at (500,300) places the form at (470,290). The
                // same values go to the settings.
                SetDesktopLocation(Control.MousePosition.X - MValX, Control.MousePosition.Y - MValY);

                Settings.Default.Sign_X = Control.MousePosition.X - MValX;
                Settings.Default.Sign_Y = Control.MousePosition.Y - MValY;
            }
        }
        #endregion
        #region DummySignpad_MouseUp
        /// <summary>
        /// Clearing the flag stops MouseMove from moving the form.
        /// </summary>
        private void DummySignpad_MouseUp(object sender, MouseEventArgs e)
        {
            TagMove = false;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout scaled from 96 DPI.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInfoTxt2 = new C1Label();
            this.lblInfoTxt = new C1Label();
            this.btnCheck = new NORVERIXButton();
            this.btnBasic = new NORVERIXButton();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoTxt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoTxt)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfoTxt2
            // 
            this.lblInfoTxt2.AutoSize = true;
            this.lblInfoTxt2.BorderStyle = BorderStyle.None;
            this.lblInfoTxt2.Font = new Font("맑은 고딕", 13.25F, FontStyle.Bold);
            this.lblInfoTxt2.Location = new Point(12, 116);
            this.lblInfoTxt2.Name = "lblInfoTxt2";
            this.lblInfoTxt2.Size = new Size(318, 25);
            this.lblInfoTxt2.TabIndex = 301;
            this.lblInfoTxt2.Tag = null;
            this.lblInfoTxt2.Text = "드래그한 위치로 서명창이 실행됩니다";
            this.lblInfoTxt2.TextDetached = true;
            this.lblInfoTxt2.Value = "명드래그한 위치로 서창이 실행됩니다";
            // 
            // lblInfoTxt
            // 
            this.lblInfoTxt.AutoSize = true;
            this.lblInfoTxt.BorderStyle = BorderStyle.None;
            this.lblInfoTxt.Font = new Font("맑은 고딕", 13.25F, FontStyle.Bold);
            this.lblInfoTxt.Location = new Point(22, 58);
            this.lblInfoTxt.Name = "lblInfoTxt";
            this.lblInfoTxt.Size = new Size(300, 25);
            this.lblInfoTxt.TabIndex = 300;
            this.lblInfoTxt.Tag = null;
            this.lblInfoTxt.Text = "창을 드래그하여 위치를 설정하세요";
            this.lblInfoTxt.TextDetached = true;
            this.lblInfoTxt.Value = "창을 드래그하여 위치를 설정하세요";
            // 
            // btnCheck
            // 
            this.btnCheck.BackColor = Color.White;
            this.btnCheck.BackgroundColor = Color.White;
            this.btnCheck.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnCheck.BorderColor = Color.Silver;
            this.btnCheck.BorderColor2 = Color.SteelBlue;
            this.btnCheck.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnCheck.BorderRadius = 5;
            this.btnCheck.BorderSize = 2;
            this.btnCheck.FlatAppearance.BorderSize = 0;
            this.btnCheck.FlatStyle = FlatStyle.Flat;
            this.btnCheck.Font = new Font("Ebrima", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCheck.ForeColor = Color.Black;
            this.btnCheck.GradientAngle = 50F;
            this.btnCheck.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCheck.Location = new Point(140, 167);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Padding = new Padding(5, 0, 0, 0);
            this.btnCheck.Size = new Size(77, 30);
            this.btnCheck.TabIndex = 299;
            this.btnCheck.Text = "확인";
            this.btnCheck.TextColor = Color.Black;
            this.btnCheck.UnderlinedStyle = false;
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            // 
            // btnBasic
            // 
            this.btnBasic.BackColor = Color.White;
            this.btnBasic.BackgroundColor = Color.White;
            this.btnBasic.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnBasic.BorderColor = Color.Black;
            this.btnBasic.BorderColor2 = Color.Black;
            this.btnBasic.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnBasic.BorderRadius = 0;
            this.btnBasic.BorderSize = 1;
            this.btnBasic.FlatAppearance.BorderSize = 0;
            this.btnBasic.FlatStyle = FlatStyle.Flat;
            this.btnBasic.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnBasic.ForeColor = Color.Black;
            this.btnBasic.GradientAngle = 50F;
            this.btnBasic.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnBasic.Location = new Point(111, 208);
            this.btnBasic.Name = "btnBasic";
            this.btnBasic.Padding = new Padding(5, 0, 0, 0);
            this.btnBasic.Size = new Size(132, 28);
            this.btnBasic.TabIndex = 298;
            this.btnBasic.Text = "위치 중앙 설정";
            this.btnBasic.TextAlign = ContentAlignment.MiddleRight;
            this.btnBasic.TextColor = Color.Black;
            this.btnBasic.UnderlinedStyle = true;
            this.btnBasic.UseVisualStyleBackColor = true;
            this.btnBasic.Click += new EventHandler(this.btnBasic_Click);
            // 
            // DummySignpad
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(357, 245);
            this.Controls.Add(this.lblInfoTxt2);
            this.Controls.Add(this.lblInfoTxt);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnBasic);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DummySignpad";
            this.ShowInTaskbar = false;
            this.Text = "Sign_Position";
            this.TopMost = true;
            this.Load += new EventHandler(this.DummySignpad_Load);
            this.MouseDown += new MouseEventHandler(this.DummySignpad_MouseDown);
            this.MouseMove += new MouseEventHandler(this.DummySignpad_MouseMove);
            this.MouseUp += new MouseEventHandler(this.DummySignpad_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoTxt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoTxt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
