using System;
using System.Drawing;
using System.Threading;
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

        /// <summary>
        /// 모달 표시. 작업 스레드(스레드 풀: 리더기 타이머 등)에서 띄우면 Mono 는 그 스레드에 WinForms 동기화 컨텍스트를 남겨,
        /// 창이 닫힌 뒤 그 스레드에서 도는 await(HTTP/소켓 수신 등)가 메시지 루프 없는 스레드로 돌아가 멈춘다 → 닫힌 뒤 지운다
        /// </summary>
        public new DialogResult ShowDialog()
        {
            try { return base.ShowDialog(); }
            finally { if (Thread.CurrentThread.IsThreadPoolThread) SynchronizationContext.SetSynchronizationContext(null); }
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
