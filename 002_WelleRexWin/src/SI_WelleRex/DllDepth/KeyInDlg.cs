/*
 * A numeric-keypad dialog that collects a card number and an MMYY expiry, checks them, and exposes
 * them as KeyInNum and EffectiveDateNum in YYMM order. Input from the on-screen pad goes through
 * _active, which points at the box that last got focus. The pad moves _active to the expiry box
 * once the card number reaches 19 digits. The OK button, which is also the AcceptButton, runs
 * Confirm. Confirm either shows an error in the guide label and keeps the dialog open, or stores
 * both values and closes it with DialogResult.OK. Cancel closes it with DialogResult.No.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 카드번호 직접 입력(키인) 창 : 카드번호와 유효기간(MM/YY)
    /// ShowDialog() : 확인 = OK (KeyInNum, EffectiveDateNum = YYMM), 취소 = No
    /// </summary>
    public class KeyInDlg : Form
    {
        public enum DlgType
        {
            KeyIn
        }

        private readonly TextBox txtCardNo;
        private readonly TextBox txtExpiry;
        private readonly Label lblGuide;
        /// <summary>
        /// Target of on-screen keypad input. It is set by each box's Enter handler, by OnKey when
        /// the card number fills, and by Confirm when a check fails.
        /// </summary>
        private TextBox _active;

        /// <summary>
        /// DlgType has only KeyIn, and in this class the value is only written to the log in
        /// OnShown.
        /// </summary>
        public DlgType dlgType { get; set; }
        public string KeyInNum { get; private set; }
        public string EffectiveDateNum { get; private set; }

        public KeyInDlg()
        {
            Name = "KeyInDlg";
            Text = "카드번호 입력";
            // Both values start empty, so a caller that reads them after Cancel gets "" rather
            // than null.
            KeyInNum = EffectiveDateNum = "";

            double s = DialogLook.PageSize();
            // Scales a base layout value by s and truncates the result; for example, with s = 1.5,
            // px(360) = 540 and px(41) = 61.
            Func<int, int> px = v => (int)(v * s);
            int width = px(360);
            DialogLook.Borderless(this, new Size(width, px(540)));
            StartPosition = FormStartPosition.CenterScreen;

            Label title = DialogLook.TitleBar(this, "카드번호 입력", DialogLook.TitleBlue, px(40));
            title.Font = FontManager.LblWelleRex(s);

            lblGuide = DialogLook.Text("카드번호와 유효기간(MM/YY)을 입력해 주세요", FontManager.LblGuide(s),
                new Rectangle(px(16), px(46), width - px(32), px(30)), ContentAlignment.MiddleCenter);
            Controls.Add(lblGuide);

            Controls.Add(DialogLook.Text("카드번호", FontManager.LblGuide(s), new Rectangle(px(24), px(80), px(100), px(22)), ContentAlignment.MiddleLeft));
            // MaxLength 19 is the longest card number Confirm accepts, and the expiry box below
            // allows the 4 MMYY digits.
            txtCardNo = NumBox(new Rectangle(px(24), px(102), width - px(48), px(40)), 19, s);
            Controls.Add(DialogLook.Text("유효기간 (MM/YY)", FontManager.LblGuide(s), new Rectangle(px(24), px(148), px(160), px(22)), ContentAlignment.MiddleLeft));
            txtExpiry = NumBox(new Rectangle(px(24), px(170), px(140), px(40)), 4, s);
            Controls.Add(txtCardNo);
            Controls.Add(txtExpiry);
            _active = txtCardNo;

            // The keypad calls OnKey with each key's string; "C" and "B" are handled specially and
            // every other key is appended.
            DialogLook.NumPad(this, new Rectangle(px(24), px(222), width - px(48), px(250)), FontManager.BtnNum(s), OnKey);

            NORVERIXButton btnCancel = DialogLook.Button("취소", false, new Rectangle(px(24), px(484), px(148), px(44)), FontManager.BtnTxt(s));
            NORVERIXButton btnOk = DialogLook.Button("확인", true, new Rectangle(width - px(24) - px(148), px(484), px(148), px(44)), FontManager.BtnTxt(s));
            btnCancel.Click += (sender, e) =>
            {
                UtilApp.selmelorLog(LogTag.DIALOG_MSG, "키인 입력 취소");
                // Setting DialogResult on a modal form closes it, and ShowDialog returns this
                // value.
                DialogResult = DialogResult.No;
            };
            btnOk.Click += (sender, e) => Confirm();
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }

        private TextBox NumBox(Rectangle bounds, int maxLength, double s)
        {
            TextBox box = new TextBox
            {
                Bounds = bounds,
                Font = FontManager.TxtNum(s),
                TextAlign = HorizontalAlignment.Center,
                MaxLength = maxLength,
                BorderStyle = BorderStyle.FixedSingle
            };
            // Drops typed non-digit characters but lets control characters such as backspace
            // through. KeyPress only sees typed characters, so Confirm checks for digits again.
            box.KeyPress += (sender, e) =>
            {
                if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                {
                    e.Handled = true;
                }
            };
            // Records the focused box so the on-screen pad writes to the box the user last chose.
            box.Enter += (sender, e) => _active = box;
            return box;
        }

        /// <summary>
        /// "C" clears the active box, "B" removes its last character, and any other key is appended
        /// unless the box is already at MaxLength. For example, with 18 card digits, pressing "5"
        /// makes 19, which equals MaxLength, so input moves on to the expiry box.
        /// </summary>
        private void OnKey(string key)
        {
            TextBox box = _active;
            if (key == "C")
            {
                box.Text = "";
            }
            else if (key == "B")
            {
                if (box.Text.Length > 0)
                {
                    box.Text = box.Text.Substring(0, box.Text.Length - 1);
                }
            }
            else if (box.Text.Length < box.MaxLength)
            {
                box.Text += key;
                // 카드번호를 다 넣으면 유효기간으로
                if (box == txtCardNo && box.Text.Length == box.MaxLength)
                {
                    _active = txtExpiry;
                }
            }
            // Returns focus to the active box after a keypad press and puts the caret at the end,
            // so keyboard typing continues after the existing text.
            _active.Focus();
            _active.SelectionStart = _active.Text.Length;
        }

        /// <summary>
        /// 카드번호 13~19자리, 유효기간 MMYY (월 01~12) 확인 후 YYMM 으로 변환
        /// </summary>
        private void Confirm()
        {
            string card = txtCardNo.Text.Trim();
            string exp = txtExpiry.Text.Trim();
            int month;
            // Accepts 13 to 19 digits after trimming; on failure the dialog stays open and keypad
            // input goes back to the card box.
            if (card.Length < 13 || card.Length > 19 || !card.All(char.IsDigit))
            {
                ShowError("카드번호를 다시 확인해 주세요");
                _active = txtCardNo;
                return;
            }
            // The expiry must be exactly 4 digits with the first two forming a month from 1 to 12.
            // The year digits are not range-checked, so "0927" passes and "1327" fails.
            if (exp.Length != 4 || !exp.All(char.IsDigit) || !int.TryParse(exp.Substring(0, 2), out month) || month < 1 || month > 12)
            {
                ShowError("유효기간을 MMYY 4자리로 입력해 주세요");
                _active = txtExpiry;
                return;
            }
            KeyInNum = card;
            // Swaps MMYY to YYMM; for example, "0927" becomes "27" + "09" = "2709".
            EffectiveDateNum = exp.Substring(2, 2) + exp.Substring(0, 2);
            UtilApp.selmelorLog(LogTag.DIALOG_MSG, "키인 입력 완료");
            DialogResult = DialogResult.OK;
        }

        private void ShowError(string text)
        {
            // The label stays dark red after an error, even once the input is corrected.
            lblGuide.ForeColor = ColorManager.DarkRed();
            lblGuide.Text = text;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Activate();
            // Puts the caret in the card box when the dialog first appears, to match _active.
            txtCardNo.Focus();
            UtilApp.selmelorLog(LogTag.DIALOG_SHOWN, "키인 입력 창 : " + dlgType);
        }
    }
}
