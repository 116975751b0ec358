/*
 * Shows a small fixed dialog with a progress bar and a status label. Once the window is first
 * shown, it passes UpdateProgress to UpdateManager.StartUpdateAsync as the progress callback. The
 * callback may run on any thread, so it moves itself onto the UI thread before touching the
 * controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalveVik
{
    /// <summary>
    /// 업데이트 진행 창: StartUpdateAsync의 진행률(%)과 문구를 보여준다.
    /// </summary>
    public class UpdateForm : Form
    {
        private readonly ProgressBar _progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 24, Minimum = 0, Maximum = 100 };
        private readonly Label _lblStatus = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "업데이트 준비 중..." };

        public UpdateForm()
        {
            Text = "WelleRex 업데이트";
            ClientSize = new Size(420, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ControlBox = false; // 파일을 바꾸는 중에 닫지 못하게
            StartPosition = FormStartPosition.CenterScreen;
            Padding = new Padding(12);
            // The Fill label is added before the Top-docked bar, so the bar docks first and the
            // label takes the remaining space.
            Controls.Add(_lblStatus);
            Controls.Add(_progressBar);
            // Starting in Shown rather than the constructor means the window is visible before any
            // update work begins.
            Shown += async (s, e) => await UpdateManager.StartUpdateAsync(UpdateProgress);
        }

        private void UpdateProgress(int percent, string text)
        {
            // BeginInvoke queues the same call on the UI thread without blocking the calling
            // thread.
            if (InvokeRequired) { BeginInvoke(new Action<int, string>(UpdateProgress), percent, text); return; }
            // Clamping keeps Value within 0–100, so 120 becomes 100 and -5 becomes 0. The log line
            // still records the raw percent.
            _progressBar.Value = Math.Max(0, Math.Min(100, percent));
            _lblStatus.Text = text;
            UtilApp._ksagent_log("UpdateForm", $"{percent}% {text}");
        }
    }
}
