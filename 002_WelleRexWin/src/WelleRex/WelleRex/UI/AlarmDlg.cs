/*
 * Shows a borderless modal message box with a coloured title bar, a centred main message, an
 * optional shaded sub-message and one or two buttons whose clicks set DialogResult to OK or
 * Cancel. The constructor stores the dialog and button types, builds every control at once in
 * BuildLayout with a height sized to the measured text, and logs the message. OnLoad then places
 * the window over a usable owner or in the middle of the primary screen's working area, and
 * OnFormClosed logs the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// WelleRex 알림 메시지 창 (성공 / 실패 / 확인)
    /// ShowDialog() 결과: 확인·예 = OK, 취소·아니오 = Cancel
    /// </summary>
    public class AlarmDlg : Form
    {
        public enum DlgType
        {
            Success,
            Fail,
            Confirm
        }

        public enum BtnType
        {
            Single,
            Dual,
            Yes_No
        }

        private readonly Form _owner;
        private readonly DlgType _dlgType;
        private readonly BtnType _btnType;

        /// <summary>
        /// With no owner, OnLoad always centres this dialog on the primary screen's working area.
        /// </summary>
        public AlarmDlg(DlgType dlgType, BtnType btnType, string message)
            : this(null, dlgType, btnType, message, null)
        {
        }

        public AlarmDlg(Form owner, DlgType dlgType, BtnType btnType, string message)
            : this(owner, dlgType, btnType, message, null)
        {
        }

        public AlarmDlg(Form owner, DlgType dlgType, BtnType btnType, string message, string subMessage)
        {
            _owner = owner;
            _dlgType = dlgType;
            _btnType = btnType;
            Name = "AlarmDlg";
            Text = "WelleRex";
            // A null message becomes "" for measuring and for the label; subMessage is passed as
            // given, and null or empty means there is no sub-message row.
            BuildLayout(message ?? "", subMessage);
            UtilApp.selmelorLog(LogTag.DIALOG_MSG, "AlarmDlg [" + dlgType + "] " + message + (string.IsNullOrEmpty(subMessage) ? "" : " / " + subMessage));
        }

        private void BuildLayout(string message, string subMessage)
        {
            const int width = 380;
            Font msgFont = FontManager.Bold11Font();
            Font subFont = FontManager.Regular9Font();

            // 문구 높이 계산
            int msgHeight = Math.Min(300, Math.Max(44, DialogLook.MeasureHeight(message, msgFont, width - 40) + 12));
            // The sub-message is measured 76 narrower than the dialog because its label is width -
            // 60 wide with 8 pixels of padding on each side (380 - 60 - 16 = 304). A value of zero
            // drops both the row and its 8-pixel gap.
            int subHeight = string.IsNullOrEmpty(subMessage) ? 0
                : Math.Min(300, DialogLook.MeasureHeight(subMessage, subFont, width - 76) + 16);
            int titleHeight = 36;
            int top = titleHeight + 18;
            // The total is the title, an 18 gap, the message, the sub-message plus an 8 gap, and
            // 70 for the button area. A short message with no sub-message gives 54 + 44 + 0 + 70 =
            // 168.
            int height = top + msgHeight + (subHeight > 0 ? subHeight + 8 : 0) + 70;

            DialogLook.Borderless(this, new Size(width, height));

            string title;
            Color titleColor;
            // Success falls to the default branch, so it shares the "알림" title with Fail but stays
            // blue; only Fail gets the orange bar.
            switch (_dlgType)
            {
                case DlgType.Fail:
                    title = "알림";
                    titleColor = DialogLook.TitleOrange;
                    break;
                case DlgType.Confirm:
                    title = "확인";
                    titleColor = DialogLook.TitleBlue;
                    break;
                default:
                    title = "알림";
                    titleColor = DialogLook.TitleBlue;
                    break;
            }
            DialogLook.TitleBar(this, title, titleColor, titleHeight);

            Label lblMessage = DialogLook.Text(message, msgFont, new Rectangle(20, top, width - 40, msgHeight), ContentAlignment.MiddleCenter);
            // Only Fail shows its main message in dark red; the other types use the normal text
            // colour.
            lblMessage.ForeColor = _dlgType == DlgType.Fail ? ColorManager.DarkRed() : DialogLook.TextColor;
            Controls.Add(lblMessage);

            if (subHeight > 0)
            {
                // The label sits 4 below the message area, inside the 8-pixel gap counted in the
                // height.
                Label lblSub = DialogLook.Text(subMessage, subFont, new Rectangle(30, top + msgHeight + 4, width - 60, subHeight), ContentAlignment.MiddleLeft);
                lblSub.BackColor = ColorManager.MainGray1();
                lblSub.Padding = new Padding(8, 0, 8, 0);
                Controls.Add(lblSub);
            }

            // Buttons are 36 high and end 18 above the bottom. At height 168 they start at 114,
            // which is 16 below the message area ending at 54 + 44 = 98.
            int btnTop = height - 54;
            Font btnFont = FontManager.Bold10Font();
            if (_btnType == BtnType.Single)
            {
                // A 100-wide button is centred at (380 - 100) / 2 = 140.
                NORVERIXButton btnOk = DialogLook.Button("확인", true, new Rectangle((width - 100) / 2, btnTop, 100, 36), btnFont);
                btnOk.Click += (s, e) => { DialogResult = DialogResult.OK; };
                Controls.Add(btnOk);
                // The one button is both Accept and Cancel button, so Enter and Esc both press it
                // and give OK.
                AcceptButton = btnOk;
                CancelButton = btnOk;
            }
            else
            {
                // Yes_No changes only the captions; both two-button types map the left button to
                // OK and the right button to Cancel.
                string okText = _btnType == BtnType.Yes_No ? "예" : "확인";
                string cancelText = _btnType == BtnType.Yes_No ? "아니오" : "취소";
                // The two 100-wide buttons sit at 80 and 200 with a 20 gap, so the pair is centred
                // on width / 2 = 190.
                NORVERIXButton btnOk = DialogLook.Button(okText, true, new Rectangle(width / 2 - 110, btnTop, 100, 36), btnFont);
                NORVERIXButton btnCancel = DialogLook.Button(cancelText, false, new Rectangle(width / 2 + 10, btnTop, 100, 36), btnFont);
                btnOk.Click += (s, e) => { DialogResult = DialogResult.OK; };
                btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; };
                Controls.Add(btnOk);
                Controls.Add(btnCancel);
                AcceptButton = btnOk;
                CancelButton = btnCancel;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // 부모 창 가운데, 부모가 없거나 최소화 상태이면 화면 가운데
            StartPosition = FormStartPosition.Manual;
            // Manual start position keeps the Location computed here. The owner is used only when
            // it still exists, is visible and is not minimised.
            if (_owner != null && !_owner.IsDisposed && _owner.Visible && _owner.WindowState != FormWindowState.Minimized)
            {
                // For example, an owner at Left 100 with Width 800 gives 100 + (800 - 380) / 2 =
                // 310 before the point and size go through DialogLook.OnScreen.
                Location = DialogLook.OnScreen(new Point(_owner.Left + (_owner.Width - Width) / 2, _owner.Top + (_owner.Height - Height) / 2), Size);
            }
            else
            {
                Rectangle wa = Screen.PrimaryScreen.WorkingArea;
                Location = new Point(wa.Left + (wa.Width - Width) / 2, wa.Top + (wa.Height - Height) / 2);
            }
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // This pairs with the constructor's log, so each shown message has a matching result
            // entry.
            UtilApp.selmelorLog(LogTag.DIALOG_CLOSE, "AlarmDlg 결과 : " + DialogResult);
            base.OnFormClosed(e);
        }
    }
}
