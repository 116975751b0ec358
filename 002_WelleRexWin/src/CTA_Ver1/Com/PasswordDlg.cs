/*
 * Collects up to four digits from the keyboard and compares them with the last four characters of
 * SelmelorConfig.Instance.DaemonAgentID. A match opens TransactionHistory and anything else opens
 * a failure AlarmDlg. ProcessCmdKey consumes every key and edits txtNum itself, mapping Enter and
 * Escape to the check and cancel handlers. The label keeps focus, so typing never goes into the
 * text box directly.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1Input;
using WelleRex.Properties;

namespace WelleRex
{
    public class PasswordDlg : Form
    {
        private System.ComponentModel.IContainer components;

        private C1Label lblTitle;
        private NorverixTextBox txtNum;
        private NORVERIXButton btnCheck;
        private NORVERIXButton btnCancel;

        /// <summary>
        /// InitializeComponent sets StartPosition to Manual, so the Location assigned here takes
        /// effect. With a parent, the dialog sits 140 pixels right of and 240 pixels below the
        /// parent's top-left corner; without one it is centred on the screen.
        /// </summary>
        public PasswordDlg(Form parentForm)
        {
            InitializeComponent();

            if (parentForm != null)
            {
                Location = new System.Drawing.Point(
                    parentForm.Location.X + 140,
                    parentForm.Location.Y + 240);
            }
            else
            {
                StartPosition = FormStartPosition.CenterScreen;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            this.Hide();
            Close();

            // Only the final four characters of the agent ID count: an ID ending in 1234 is
            // matched by typing 1234.
            if (txtNum.Text == SelmelorConfig.Instance.DaemonAgentID.Substring(SelmelorConfig.Instance.DaemonAgentID.Length - 4, 4))
            {
                using (TransactionHistory dlg = new TransactionHistory(this))
                {
                    dlg.ShowDialog();
                }
            }
            else
            {
                using (AlarmDlg dlg = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "비밀번호 오류!!\n정보 확인 요망!!"))
                {
                    dlg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Focus moves to the label first so the caret stays out of txtNum. Every branch, including
        /// keys not listed, returns true, so no keystroke reaches normal processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            lblTitle.Focus();

            if (keyData == (Keys)Keys.Escape)
            {
                btnCancel_Click(this, EventArgs.Empty);
                return true;
            }
            else if (keyData == (Keys)Keys.Enter)
            {
                btnCheck_Click(this, EventArgs.Empty);
                return true;
            }
            else if (keyData == (Keys)Keys.Back)
            {
                // Backspace on an empty box changes nothing but is still consumed.
                if (txtNum.Text.Length > 0)
                {
                    txtNum.Text = txtNum.Text.Substring(0, txtNum.Text.Length - 1);
                }

                return true;
            }
            else if (keyData >= (Keys)Keys.D0 && keyData <= (Keys)Keys.D9)
            {
                if (txtNum.Text.Length < 4)
                {
                    // The offset from D0 gives the digit: Keys.D7 minus Keys.D0 is 7, and '0' plus
                    // 7 is '7'. Digits past the fourth are dropped.
                    char key = (char)((int)'0' + ((int)keyData - (int)Keys.D0));
                    txtNum.Text += key.ToString();
                }

                return true;
            }
            else if (keyData >= (Keys)Keys.NumPad0 && keyData <= (Keys)Keys.NumPad9)
            {
                if (txtNum.Text.Length < 4)
                {
                    char key = (char)((int)'0' + ((int)keyData - (int)Keys.NumPad0));
                    txtNum.Text += key.ToString();
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// A click on the box moves focus back to the label, keeping the same no-caret state that
        /// ProcessCmdKey sets.
        /// </summary>
        private void txtNum_MouseDown(object sender, MouseEventArgs e)
        {
            lblTitle.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new C1.Win.C1Input.C1Label();
            this.btnCancel = new WelleRex.NORVERIXButton();
            this.btnCheck = new WelleRex.NORVERIXButton();
            this.txtNum = new WelleRex.NorverixTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTitle.Font = new System.Drawing.Font("맑은 고딕", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTitle.ForeColor = System.Drawing.Color.Silver;
            this.lblTitle.Location = new System.Drawing.Point(7, 26);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(88, 23);
            this.lblTitle.TabIndex = 311;
            this.lblTitle.Tag = null;
            this.lblTitle.Text = "Password";
            this.lblTitle.TextDetached = true;
            this.lblTitle.Value = "현금IC 겸용 통보";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.btnCancel.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.btnCancel.BackgroundImage = global::WelleRex.Properties.Resources.x_circle;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnCancel.BorderColor = System.Drawing.Color.Silver;
            this.btnCancel.BorderColor2 = System.Drawing.Color.SteelBlue;
            this.btnCancel.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnCancel.BorderRadius = 0;
            this.btnCancel.BorderSize = 0;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.GradientAngle = 50F;
            this.btnCancel.Location = new System.Drawing.Point(294, 26);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(24, 25);
            this.btnCancel.TabIndex = 314;
            this.btnCancel.TextColor = System.Drawing.Color.Black;
            this.btnCancel.UnderlinedStyle = false;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.btnCheck.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.btnCheck.BackgroundImage = global::WelleRex.Properties.Resources.check;
            this.btnCheck.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCheck.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnCheck.BorderColor = System.Drawing.Color.Silver;
            this.btnCheck.BorderColor2 = System.Drawing.Color.SteelBlue;
            this.btnCheck.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnCheck.BorderRadius = 0;
            this.btnCheck.BorderSize = 0;
            this.btnCheck.FlatAppearance.BorderSize = 0;
            this.btnCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheck.ForeColor = System.Drawing.Color.Black;
            this.btnCheck.GradientAngle = 50F;
            this.btnCheck.Location = new System.Drawing.Point(261, 26);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(24, 25);
            this.btnCheck.TabIndex = 313;
            this.btnCheck.TextColor = System.Drawing.Color.Black;
            this.btnCheck.UnderlinedStyle = false;
            this.btnCheck.UseVisualStyleBackColor = false;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // txtNum
            // 
            this.txtNum.BackColor = System.Drawing.Color.White;
            this.txtNum.BorderColor = System.Drawing.Color.Silver;
            this.txtNum.BorderSize = 2;
            this.txtNum.Font = new System.Drawing.Font("맑은 고딕", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.txtNum.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtNum.Location = new System.Drawing.Point(102, 26);
            this.txtNum.Multiline = false;
            this.txtNum.Name = "txtNum";
            this.txtNum.PasswordChar = false;
            this.txtNum.ReadOnly = false;
            this.txtNum.SelectionLength = 0;
            this.txtNum.SelectionStart = 0;
            this.txtNum.Size = new System.Drawing.Size(150, 25);
            this.txtNum.TabIndex = 312;
            this.txtNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNum.UnderlinedStyle = false;
            this.txtNum.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtNum_MouseDown);
            // 
            // PasswordDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ClientSize = new System.Drawing.Size(328, 78);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.txtNum);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PassWordDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PassWord";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
