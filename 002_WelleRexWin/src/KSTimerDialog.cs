/*
 * Borderless notice window that counts down a given number of seconds and updates a label once per
 * second. It raises OnCountdownFinished when the count reaches zero or OK is pressed, and
 * OnCountdownCanceled on Cancel. GetInstance closes any live previous dialog without raising its
 * events and builds a new one. Callers subscribe to the events and then call StartCountdown. The
 * done flag lets only one of the two events fire per dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 카운트다운 안내 창 (서비스 시작 후 최소화 안내)
    /// 시간이 다 되거나 "확인" = OnCountdownFinished, "취소" = OnCountdownCanceled
    /// </summary>
    public class KSTimerDialog : Form
    {
        private static KSTimerDialog _instance;

        private readonly Label lblMessage;
        private readonly Label lblCount;
        private readonly Timer countTimer;
        private int remainSecond;
        private bool done;

        public event Action OnCountdownFinished;
        public event Action OnCountdownCanceled;

        public static KSTimerDialog GetInstance(string message, int seconds)
        {
            if (_instance != null && !_instance.IsDisposed)
            {
                // Setting done turns any later tick or click on the old dialog into a no-op, so
                // the old dialog raises neither event.
                _instance.done = true;
                _instance.Close();
            }
            _instance = new KSTimerDialog(message, seconds);
            return _instance;
        }

        private KSTimerDialog(string message, int seconds)
        {
            Name = "KSTimerDialog";
            Text = "WelleRex";
            // The count is at least one second, so 0 or a negative value shows 1 once and finishes
            // on the first tick.
            remainSecond = Math.Max(1, seconds);
            DialogLook.Borderless(this, new Size(360, 190));
            StartPosition = FormStartPosition.CenterScreen;
            DialogLook.TitleBar(this, "알림", DialogLook.TitleBlue, 36);

            lblMessage = DialogLook.Text(message ?? "", FontManager.Bold10Font(), new Rectangle(16, 42, 328, 56), ContentAlignment.MiddleCenter);
            lblCount = DialogLook.Text("", FontManager.Bold11Font(), new Rectangle(16, 98, 328, 28), ContentAlignment.MiddleCenter);
            lblCount.ForeColor = DialogLook.TitleBlue;
            Controls.Add(lblMessage);
            Controls.Add(lblCount);

            NORVERIXButton btnOk = DialogLook.Button("확인", true, new Rectangle(70, 138, 100, 36), null);
            NORVERIXButton btnCancel = DialogLook.Button("취소", false, new Rectangle(190, 138, 100, 36), null);
            btnOk.Click += (s, e) => Finish();
            btnCancel.Click += (s, e) => Cancel();
            Controls.Add(btnOk);
            Controls.Add(btnCancel);

            // This is a WinForms timer, so its ticks run on the UI thread and can update the
            // labels directly.
            countTimer = new Timer { Interval = 1000 };
            countTimer.Tick += (s, e) =>
            {
                // With 3 seconds the ticks show 2, then 1, and the third tick reaches 0 and
                // finishes, about 3 seconds after the start.
                remainSecond--;
                if (remainSecond <= 0)
                {
                    Finish();
                }
                else
                {
                    ShowCount();
                }
            };
        }

        private void ShowCount()
        {
            lblCount.Text = remainSecond + "초 후 자동으로 진행됩니다";
        }

        /// <summary>
        /// 창을 띄우고 카운트다운 시작
        /// </summary>
        public void StartCountdown()
        {
            // The label is filled before Show, so it is not blank during the first second.
            ShowCount();
            Show();
            countTimer.Start();
            UtilApp.selmelorLog(LogTag.DIALOG_SHOWN, "KSTimerDialog 카운트다운 시작 : " + remainSecond + "초");
        }

        private void Finish()
        {
            if (done)
            {
                return;
            }
            done = true;
            countTimer.Stop();
            UtilApp.selmelorLog(LogTag.DIALOG_CLOSE, "KSTimerDialog 카운트다운 종료");
            // The window closes before the event is raised, so subscribers see it already closed.
            Close();
            OnCountdownFinished?.Invoke();
        }

        private void Cancel()
        {
            if (done)
            {
                return;
            }
            done = true;
            countTimer.Stop();
            UtilApp.selmelorLog(LogTag.DIALOG_CLOSE, "KSTimerDialog 카운트다운 취소");
            Close();
            OnCountdownCanceled?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is not part of the controls collection, so it is disposed here.
                countTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
