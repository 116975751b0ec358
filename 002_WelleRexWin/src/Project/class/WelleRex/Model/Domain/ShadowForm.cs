using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 서명/비밀번호/선택 UserControl(SignpadDlg) 을 담는 테두리 없는 모달 창
    /// 제목 "signpad" 는 서명창 위치(Sign_X/_Y), 그 외(union, cashIC, dcc1tr)는 키패드 위치(PIN_X/_Y)
    /// </summary>
    public class ShadowForm : Form
    {
        private readonly FormStartPosition _startPosition;

        public ShadowForm(string title, Size size, FormStartPosition startPosition)
        {
            Name = "ShadowForm";
            Text = title;
            _startPosition = startPosition;
            DialogLook.Borderless(this, size);
            StartPosition = startPosition;
        }

        /// <summary>
        /// 표시할 UserControl 을 창에 올린다
        /// </summary>
        public void SetControl(UserControl control)
        {
            if (control == null)
            {
                return;
            }
            control.Location = new Point(0, 0);
            ClientSize = control.Size;
            Controls.Add(control);
            UtilApp.selmelorLog(LogTag.DIALOG_INIT, "ShadowForm [" + Text + "] 컨트롤 설정 : " + control.GetType().Name);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (_startPosition == FormStartPosition.Manual)
            {
                Point p = Text == "signpad"
                    ? new Point(Properties.Settings.Default.Sign_X, Properties.Settings.Default.Sign_Y)
                    : new Point(Properties.Settings.Default.PIN_X, Properties.Settings.Default.PIN_Y);
                Location = DialogLook.OnScreen(p, Size);
            }
            base.OnLoad(e);
            UtilApp.selmelorLog(LogTag.DIALOG_SHOWN, "ShadowForm [" + Text + "] 표시");
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            UtilApp.selmelorLog(LogTag.DIALOG_CLOSE, "ShadowForm [" + Text + "] 종료 : " + DialogResult);
            base.OnFormClosed(e);
        }
    }
}
