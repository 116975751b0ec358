using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Input;

namespace WelleRex
{
        public class DummyPaymentDlg : Form
        {
            private FormShadow formShadow = new FormShadow();
            private double PageSize = Convert.ToDouble(SelmelorConfig.Instance.DaemonFontRate);
            private bool TagMove = false;
            private int MValX = 0;
            private int MValY = 0;
            private IniFile ini = new IniFile(AppDefine.IniFilePath);
            private Image imgReset;
            private void DummyPaymentDlg_Load(object sender, EventArgs e)
            {
                Image imgBasic = new Bitmap(imgReset, new Size((int)(16 * PageSize), (int)(16 * PageSize)));
                if (SelmelorConfig.Instance.DaemonCardUi == "1")
                {
                    Size = new Size(679, 416 + 35 * 6 / 5 + (ClientSize.Height - btnBasic.Bottom));
                    imgBasic = new Bitmap(imgReset, new Size(24, 24));
                    lblInfoTxt.Font = new Font("맑은 고딕", (float)16.03125 * 1.2f, FontStyle.Bold);
                    lblInfoTxt.Location = new Point((Width - lblInfoTxt.Width) / 2, 234);
                    lblInfoTxt2.Font = new Font("맑은 고딕", (float)16.03125 * 1.2f, FontStyle.Bold);
                    lblInfoTxt2.Location = new Point(lblInfoTxt.Location.X, 162);
                    btnCheck.Size = new Size(85 * 6 / 5, 40 * 6 / 5);
                    btnCheck.Font = new Font("맑은 고딕", (float)17.8125 * 1.2f, FontStyle.Bold);
                    btnBasic.Size = new Size((int)(165 * 6 / 5), (int)(35 * 6 / 5));
                    btnBasic.Font = new Font("맑은 고딕", (float)12.1875 * 1.2f, FontStyle.Bold);
                    btnBasic.Location = new Point((Width - btnBasic.Width) / 2, 416);
                    btnCheck.Location = new Point((Width - btnCheck.Width) / 2, lblInfoTxt2.Bottom + (btnBasic.Top - lblInfoTxt2.Bottom) / 2 + btnCheck.Height / 2);
                }
                else
                {
                    Size = new Size((int)(453 * PageSize), (int)(239 * PageSize));
                    lblInfoTxt.Font = new Font("맑은 고딕", (float)(14.25 * PageSize), FontStyle.Bold);
                    lblInfoTxt.Location = new Point((Width - lblInfoTxt.Width) / 2, (int)(76 * PageSize));
                    lblInfoTxt2.Font = new Font("맑은 고딕", (float)(14.25 * PageSize), FontStyle.Bold);
                    lblInfoTxt2.Location = new Point(lblInfoTxt.Location.X, (int)(108 * PageSize));
                    btnCheck.Size = new Size((int)(68 * PageSize), (int)(32 * PageSize));
                    btnCheck.Font = new Font("맑은 고딕", (float)(11.25 * PageSize), FontStyle.Bold);
                    if (PageSize == 0.75)
                        btnCheck.Font = new Font("맑은 고딕", (float)(10.5 * 0.75), FontStyle.Bold);
                    btnCheck.Location = new Point((Width - btnCheck.Width) / 2, (int)(157 * PageSize));
                    btnBasic.Size = new Size((int)(132 * PageSize), (int)(28 * PageSize));
                    btnBasic.Font = new Font("맑은 고딕", (float)(9.75 * PageSize), FontStyle.Bold);
                    if (PageSize == 0.75)
                        btnBasic.Font = new Font("맑은 고딕", (float)(10.5 * 0.75), FontStyle.Bold);
                    btnBasic.Location = new Point((Width - btnBasic.Width) / 2, (int)(201 * PageSize));
                }
                btnBasic.Image = imgBasic;
                formShadow.ApplyShadow(this);
            }

            public DummyPaymentDlg()
{InitializeComponent();

  SetStyle(ControlStyles.UserPaint |
  ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);     UpdateStyles();
  
            LoadImage();
                StartPosition = FormStartPosition.Manual;
                if (SelmelorConfig.Instance.DaemonPos_x == "-5000")
                {
                    Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
                    int locationX = (workingArea.Width - Width) / 2;
                    int locationY = (workingArea.Height - Height) / 2;
                Location = new Point(locationX, locationY);
                }
                else
                    Location = new Point(int.Parse(SelmelorConfig.Instance.DaemonPos_x), int.Parse(SelmelorConfig.Instance.DaemonPos_y));
            }

            private void LoadImage()
            {
                imgReset = global::WelleRex.Properties.Resources.img_Reset;
            }


            private void btnBasic_Click(object sender, EventArgs e)
            {
                var ScreenRect = Screen.PrimaryScreen.WorkingArea;   // 화면 작업 영역 (전체 화면 크기)

                int posX = (ScreenRect.Width - Width) / 2;   // 중앙정렬을 위한 X좌표
                int posY = (ScreenRect.Height - Height) / 2;  // 중앙정렬을 위한 Y좌표
                Location = new Point(posX, posY);
                SelmelorConfig.Instance.DaemonPos_x = posX.ToString();
                SelmelorConfig.Instance.DaemonPos_y = posY.ToString();
            }

            private void btnCheck_Click(object sender, EventArgs e)
        {
            ini.SelmelorConfigSave();
                if (components != null)
                {
                    components.Dispose();
                }
                base.Dispose();
                Close();
            }

      

            private void DummyPaymentDlg_MouseDown(object sender, MouseEventArgs e)
            {
                TagMove = true;
                MValX = e.X;
                MValY = e.Y;
            }

            private void DummyPaymentDlg_MouseMove(object sender, MouseEventArgs e)
            {
                if (TagMove == true)
                {
                SetDesktopLocation(Control.MousePosition.X - MValX, Control.MousePosition.Y - MValY);
                SelmelorConfig.Instance.DaemonPos_x = System.Convert.ToString(Control.MousePosition.X - MValX);
                SelmelorConfig.Instance.DaemonPos_y = System.Convert.ToString(Control.MousePosition.Y - MValY);    
                }
            }

            private void DummyPaymentDlg_MouseUp(object sender, MouseEventArgs e)
            {
                TagMove = false;
            }

            
            #region Designer

            /// <summary>
            /// 필수 디자이너 변수입니다.
            /// </summary>
            private System.ComponentModel.IContainer components = null;

            #region Windows Form 디자이너에서 생성한 코드

            private C1.Win.C1Input.C1Label lblInfoTxt;
            private C1.Win.C1Input.C1Label lblInfoTxt2;
            



            private NORVERIXButton btnBasic;
            private NORVERIXButton btnCheck;
            /// <summary>
            /// 사용 중인 모든 리소스를 정리합니다.
            /// </summary>
            /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            #region Windows Form Designer generated code

            /// <summary> 
            /// 디자이너 지원에 필요한 메서드입니다. 
            /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
            /// </summary>
            private void InitializeComponent()
            {
            this.lblInfoTxt = new C1.Win.C1Input.C1Label();
            this.lblInfoTxt2 = new C1.Win.C1Input.C1Label();
            this.btnCheck = new WelleRex.NORVERIXButton();
            this.btnBasic = new WelleRex.NORVERIXButton();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoTxt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoTxt2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfoTxt
            // 
            this.lblInfoTxt.AutoSize = true;
            this.lblInfoTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInfoTxt.Font = new System.Drawing.Font("맑은 고딕", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblInfoTxt.Location = new System.Drawing.Point(55, 76);
            this.lblInfoTxt.Name = "lblInfoTxt";
            this.lblInfoTxt.Size = new System.Drawing.Size(318, 25);
            this.lblInfoTxt.TabIndex = 296;
            this.lblInfoTxt.Tag = null;
            this.lblInfoTxt.Text = "창을 드래그하여 위치를 설정하세요";
            this.lblInfoTxt.TextDetached = true;
            this.lblInfoTxt.Value = "창을 드래그하여 위치를 설정하세요";
            // 
            // lblInfoTxt2
            // 
            this.lblInfoTxt2.AutoSize = true;
            this.lblInfoTxt2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInfoTxt2.Font = new System.Drawing.Font("맑은 고딕", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblInfoTxt2.Location = new System.Drawing.Point(55, 108);
            this.lblInfoTxt2.Name = "lblInfoTxt2";
            this.lblInfoTxt2.Size = new System.Drawing.Size(337, 25);
            this.lblInfoTxt2.TabIndex = 297;
            this.lblInfoTxt2.Tag = null;
            this.lblInfoTxt2.Text = "드래그한 위치로 결제창이 실행됩니다";
            this.lblInfoTxt2.TextDetached = true;
            this.lblInfoTxt2.Value = "드래그한 위치로 결제창이 실행됩니다";
            // 
            // btnCheck
            // 
            this.btnCheck.BackColor = System.Drawing.Color.White;
            this.btnCheck.BackgroundColor = System.Drawing.Color.White;
            this.btnCheck.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnCheck.BorderColor = System.Drawing.Color.Silver;
            this.btnCheck.BorderColor2 = System.Drawing.Color.SteelBlue;
            this.btnCheck.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnCheck.BorderRadius = 5;
            this.btnCheck.BorderSize = 2;
            this.btnCheck.FlatAppearance.BorderSize = 0;
            this.btnCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheck.Font = new System.Drawing.Font("맑은 고딕", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheck.ForeColor = System.Drawing.Color.Black;
            this.btnCheck.GradientAngle = 50F;
            this.btnCheck.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCheck.Location = new System.Drawing.Point(189, 157);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnCheck.Size = new System.Drawing.Size(77, 30);
            this.btnCheck.TabIndex = 295;
            this.btnCheck.Text = "확인";
            this.btnCheck.TextColor = System.Drawing.Color.Black;
            this.btnCheck.UnderlinedStyle = false;
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnBasic
            // 
            this.btnBasic.BackColor = System.Drawing.Color.White;
            this.btnBasic.BackgroundColor = System.Drawing.Color.White;
            this.btnBasic.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnBasic.BorderColor = System.Drawing.Color.Black;
            this.btnBasic.BorderColor2 = System.Drawing.Color.Black;
            this.btnBasic.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnBasic.BorderRadius = 1;
            this.btnBasic.BorderSize = 0;
            this.btnBasic.FlatAppearance.BorderSize = 0;
            this.btnBasic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBasic.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnBasic.ForeColor = System.Drawing.Color.Black;
            this.btnBasic.GradientAngle = 50F;
            this.btnBasic.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBasic.Location = new System.Drawing.Point(161, 201);
            this.btnBasic.Name = "btnBasic";
            this.btnBasic.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnBasic.Size = new System.Drawing.Size(132, 28);
            this.btnBasic.TabIndex = 294;
            this.btnBasic.Text = "위치 중앙 설정";
            this.btnBasic.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBasic.TextColor = System.Drawing.Color.Black;
            this.btnBasic.UnderlinedStyle = true;
            this.btnBasic.UseVisualStyleBackColor = true;
            this.btnBasic.Click += new System.EventHandler(this.btnBasic_Click);
            // 
            // DummyPaymentDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(453, 239);
            this.Controls.Add(this.lblInfoTxt2);
            this.Controls.Add(this.lblInfoTxt);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnBasic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DummyPaymentDlg";
            this.ShowInTaskbar = false;
            this.Text = "Position";
            this.Load += new System.EventHandler(this.DummyPaymentDlg_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DummyPaymentDlg_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DummyPaymentDlg_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DummyPaymentDlg_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoTxt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfoTxt2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

            }

            #endregion



            #endregion

            #endregion
        }
    
}
