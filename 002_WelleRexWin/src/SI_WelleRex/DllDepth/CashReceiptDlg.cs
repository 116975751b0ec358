/*
 * Modal dialog that collects a cash receipt number from the keyboard or an on-screen number pad.
 * Every size comes from base values multiplied by the DialogLook.PageSize factor. Input is limited
 * to digits, at most 18 of them. Confirm accepts 10 to 18 digits, stores them in ReceiptNum and
 * closes with OK. Otherwise it turns the guide text red and leaves the dialog open. The cancel
 * button or Esc closes with Cancel and leaves ReceiptNum empty.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 현금영수증 번호 입력 창 (휴대폰번호 / 현금영수증카드 / 사업자번호)
    /// ShowDialog() : 확인 = OK (ReceiptNum), 취소 = Cancel
    /// </summary>
    public class CashReceiptDlg : Form
    {
        public enum DlgType
        {
            CashReceipt
        }

        private readonly DlgType _dlgType;
        private readonly TextBox txtNum;
        private readonly Label lblGuide;

        /// <summary>
        /// Holds "" until Confirm accepts a number; the OK path is the only place it is set.
        /// </summary>
        public string ReceiptNum { get; private set; }

        public CashReceiptDlg(DlgType dlgType)
        {
            _dlgType = dlgType;
            Name = "CashReceiptDlg";
            Text = "현금영수증";
            ReceiptNum = "";

            double s = DialogLook.PageSize();
            // Scales a base value and truncates it. Example: with s = 1.25, px(360) = 450 and
            // px(94) = 117.
            Func<int, int> px = v => (int)(v * s);
            int width = px(360);
            DialogLook.Borderless(this, new Size(width, px(480)));
            StartPosition = FormStartPosition.CenterScreen;

            Label title = DialogLook.TitleBar(this, "현금영수증", DialogLook.TitleBlue, px(40));
            title.Font = FontManager.LblWelleRex(s);

            lblGuide = DialogLook.Text("휴대폰번호 또는 현금영수증카드 번호를\n입력해 주세요", FontManager.LblGuide(s),
                new Rectangle(px(16), px(48), width - px(32), px(40)), ContentAlignment.MiddleCenter);
            Controls.Add(lblGuide);

            // MaxLength limits typing only, not Text set from code. OnKey therefore checks the
            // length itself.
            txtNum = new TextBox
            {
                Bounds = new Rectangle(px(24), px(94), width - px(48), px(40)),
                Font = FontManager.TxtNum(s),
                TextAlign = HorizontalAlignment.Center,
                MaxLength = 18,
                BorderStyle = BorderStyle.FixedSingle
            };
            // Control characters pass through so Backspace still works. Pasted text is not
            // filtered here, which is why Confirm checks for digits again.
            txtNum.KeyPress += (sender, e) =>
            {
                if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                {
                    e.Handled = true;
                }
            };
            Controls.Add(txtNum);

            // The number pad passes each pressed key as a string to OnKey.
            DialogLook.NumPad(this, new Rectangle(px(24), px(146), width - px(48), px(260)), FontManager.BtnNum(s), OnKey);

            NORVERIXButton btnCancel = DialogLook.Button("취소", false, new Rectangle(px(24), px(420), px(148), px(44)), FontManager.BtnTxt(s));
            NORVERIXButton btnOk = DialogLook.Button("확인", true, new Rectangle(width - px(24) - px(148), px(420), px(148), px(44)), FontManager.BtnTxt(s));
            // Esc triggers this same handler through CancelButton, so it is logged the same way.
            btnCancel.Click += (sender, e) =>
            {
                UtilApp.selmelorLog(LogTag.DIALOG_MSG, "현금영수증 번호 입력 취소");
                DialogResult = DialogResult.Cancel;
            };
            btnOk.Click += (sender, e) => Confirm();
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void OnKey(string key)
        {
            // "C" clears the box and "B" deletes the last character. Any other key string is
            // appended while the length is under MaxLength.
            if (key == "C")
            {
                txtNum.Text = "";
            }
            else if (key == "B")
            {
                if (txtNum.Text.Length > 0)
                {
                    txtNum.Text = txtNum.Text.Substring(0, txtNum.Text.Length - 1);
                }
            }
            else if (txtNum.Text.Length < txtNum.MaxLength)
            {
                txtNum.Text += key;
            }
            // Moving the caret to the end makes later keyboard input follow the pad input.
            txtNum.SelectionStart = txtNum.Text.Length;
        }

        /// <summary>
        /// 휴대폰(10~11), 사업자(10), 현금영수증카드(13~18) 자리수 확인
        /// </summary>
        private void Confirm()
        {
            string num = txtNum.Text.Trim();
            // Only the overall range of 10 to 18 digits is checked. "01012345678" (11 digits) is
            // accepted, a 9-digit entry is rejected, and a 12-digit entry is also accepted.
            if (num.Length < 10 || num.Length > 18 || !num.All(char.IsDigit))
            {
                lblGuide.ForeColor = ColorManager.DarkRed();
                lblGuide.Text = "번호를 다시 확인해 주세요\n(10~18자리 숫자)";
                return;
            }
            ReceiptNum = num;
            // Only the number of digits is logged, not the number itself.
            UtilApp.selmelorLog(LogTag.DIALOG_MSG, "현금영수증 번호 입력 완료 (" + num.Length + "자리)");
            DialogResult = DialogResult.OK;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Activating the form and focusing the box after it is shown sends keyboard input to
            // the box straight away.
            Activate();
            txtNum.Focus();
            UtilApp.selmelorLog(LogTag.DIALOG_SHOWN, "현금영수증 번호 입력 창 : " + _dlgType);
        }
    }
}
