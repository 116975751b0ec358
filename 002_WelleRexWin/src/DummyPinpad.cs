using System;
using System.Drawing;
using C1.Win.C1Input;
using System.Windows.Forms;
using WelleRex.Properties;

namespace WelleRex
{
    public class DummyPinpad : Form
    {
        // 창 위치
        private bool TagMove;   // 창 이동 Tag
        /// <summary>
        /// Cursor offset inside the form at mouse-down, subtracted from the screen cursor position
        /// so the grabbed point stays under the cursor.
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
        /// StartPosition must be Manual, or the Location read from settings would be replaced when
        /// the form is shown.
        /// </summary>
        public DummyPinpad()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();

            // 이미지 불러오기
            LoadImage();

            // 폼 위치 시작 지점 패턴으로 설정
            StartPosition = FormStartPosition.Manual;

            // 프로그램 시작 시 키패드 창의 위치 가져오기
            this.Location = new Point(Settings.Default.PIN_X, Settings.Default.PIN_Y);
        }
        private void DummyPinpad_Load(object sender, EventArgs e)
        {
            // Scales the reset image to 16x16 so it fits beside the button text.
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
        /// Working area excludes the taskbar; e.g. 0,0,1920x1040 with a 428x388 form gives x =
        /// (1920-428)/2 = 746, y = (1040-388)/2 = 326.
        /// </summary>
        private void btnBasic_Click(object sender, EventArgs e)
        {
            Rectangle w = Screen.PrimaryScreen.WorkingArea;                 // 작업표시줄 포함 영역
            int x = w.Left + (w.Width - Width) / 2;
            int y = w.Top + (w.Height - Height) / 2;

            this.Location = new Point(x, y);
            // Only held in memory here; written to disk when the confirm button calls Save.
            Settings.Default.PIN_X = x;
            Settings.Default.PIN_Y = y;
        }
        #endregion

        #region btnCheck_Click
        private void btnCheck_Click(object sender, EventArgs e)
        {
            Settings.Default.Save();

            if (components != null)
            {
                components.Dispose();
            }
            base.Dispose();
            this.Close();
        }
        #endregion

        #region DummyPinpad_MouseDown
        /// <summary>
        /// With no border, client coordinates match the form's origin, so e.X/e.Y are the grab
        /// offset.
        /// </summary>
        private void DummyPinpad_MouseDown(object sender, MouseEventArgs e)
        {
            TagMove = true;
            MValX = e.X;
            MValY = e.Y;
        }
        #endregion

        #region DummyPinpad_MouseMove
        private void DummyPinpad_MouseMove(object sender, MouseEventArgs e)
        {
            if (TagMove)
            {
                // E.g. grab offset (50,20) and cursor at (800,400) put the form at (750,380).
                SetDesktopLocation(Control.MousePosition.X - MValX, Control.MousePosition.Y - MValY);

                Settings.Default.PIN_X = Control.MousePosition.X - MValX;
                Settings.Default.PIN_Y = Control.MousePosition.Y - MValY;
            }
        }
        #endregion

        #region DummyPinpad_MouseUp
        /// <summary>
        /// Ends the drag, so later mouse moves no longer reposition the form.
        /// </summary>
        private void DummyPinpad_MouseUp(object sender, MouseEventArgs e)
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
        /// Designer layout scaled from 120 DPI.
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
            this.lblInfoTxt2.Font = new Font("맑은 고딕", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lblInfoTxt2.Location = new Point(2, 178);
            this.lblInfoTxt2.Margin = new Padding(4, 0, 4, 0);
            this.lblInfoTxt2.Name = "lblInfoTxt2";
            this.lblInfoTxt2.Size = new Size(422, 32);
            this.lblInfoTxt2.TabIndex = 301;
            this.lblInfoTxt2.Tag = null;
            this.lblInfoTxt2.Text = "드래그한 위치로 키패드가 실행됩니다";
            this.lblInfoTxt2.TextDetached = true;
            this.lblInfoTxt2.Value = "드래그한 위치로 키패드가 실행됩니다";
            // 
            // lblInfoTxt
            // 
            this.lblInfoTxt.AutoSize = true;
            this.lblInfoTxt.BorderStyle = BorderStyle.None;
            this.lblInfoTxt.Font = new Font("맑은 고딕", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lblInfoTxt.Location = new Point(2, 134);
            this.lblInfoTxt.Margin = new Padding(4, 0, 4, 0);
            this.lblInfoTxt.Name = "lblInfoTxt";
            this.lblInfoTxt.Size = new Size(398, 32);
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
            this.btnCheck.Location = new Point(161, 291);
            this.btnCheck.Margin = new Padding(4, 4, 4, 4);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Padding = new Padding(6, 0, 0, 0);
            this.btnCheck.Size = new Size(96, 38);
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
            this.btnBasic.BorderRadius = 1;
            this.btnBasic.BorderSize = 0;
            this.btnBasic.FlatAppearance.BorderSize = 0;
            this.btnBasic.FlatStyle = FlatStyle.Flat;
            this.btnBasic.Font = new Font("맑은 고딕", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnBasic.ForeColor = Color.Black;
            this.btnBasic.GradientAngle = 50F;
            this.btnBasic.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnBasic.Location = new Point(128, 339);
            this.btnBasic.Margin = new Padding(4, 4, 4, 4);
            this.btnBasic.Name = "btnBasic";
            this.btnBasic.Padding = new Padding(6, 0, 0, 0);
            this.btnBasic.Size = new Size(165, 35);
            this.btnBasic.TabIndex = 298;
            this.btnBasic.Text = "위치 중앙 설정";
            this.btnBasic.TextAlign = ContentAlignment.MiddleRight;
            this.btnBasic.TextColor = Color.Black;
            this.btnBasic.UnderlinedStyle = true;
            this.btnBasic.UseVisualStyleBackColor = true;
            this.btnBasic.Click += new EventHandler(this.btnBasic_Click);
            // 
            // DummyPinpad
            // 
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(428, 388);
            this.Controls.Add(this.lblInfoTxt2);
            this.Controls.Add(this.lblInfoTxt);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnBasic);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "DummyPinpad";
            this.ShowInTaskbar = false;
            this.Text = "PIN_Position";
            this.TopMost = true;
            this.Load += new EventHandler(this.DummyPinpad_Load);
            this.MouseDown += new MouseEventHandler(this.DummyPinpad_MouseDown);
            this.MouseMove += new MouseEventHandler(this.DummyPinpad_MouseMove);
            this.MouseUp += new MouseEventHandler(this.DummyPinpad_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoTxt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoTxt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
