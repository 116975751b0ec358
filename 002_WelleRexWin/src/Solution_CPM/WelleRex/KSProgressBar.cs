/*
 * One shared borderless status window that shows an icon and a message. GetInstance returns it and
 * builds a new one when the previous instance was closed, because closing a form opened with Show
 * disposes it. Show, ShowSaveDlg and UpdateStatus marshal to the UI thread through
 * DialogLook.RunOnUi. Show and ShowSaveDlg lead to Display, which sets the image and text, shows
 * the window if it is hidden, and then either leaves it open (displayMs 0) or starts closeTimer,
 * whose tick closes the window. Each Display call first stops the timer, so a newer message
 * cancels a pending auto-close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 진행 / 저장 완료 / 오류 안내 창 (단일 인스턴스)
    /// Show : 닫을 때까지 표시, ShowSaveDlg / ShowDoneDlg : 잠시 표시 후 자동으로 닫힘
    /// </summary>
    public class KSProgressBar : Form
    {
        public enum ImageTypeEnum
        {
            Loading,
            Error,
            Complete
        }

        private static KSProgressBar _instance;
        private static readonly object _lock = new object();

        private readonly PictureBox pbImage;
        private readonly Label lblStatus;
        private readonly Timer closeTimer;

        public static KSProgressBar GetInstance()
        {
            // Locks so that callers on different threads get the same instance instead of each
            // creating one.
            lock (_lock)
            {
                // The IsDisposed check is needed because CloseProgressBar closes the form, which
                // disposes it.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new KSProgressBar();
                }
                return _instance;
            }
        }

        private KSProgressBar()
        {
            Name = "KSProgressBar";
            Text = "WelleRex";
            DialogLook.Borderless(this, new Size(300, 130));
            StartPosition = FormStartPosition.CenterScreen;

            pbImage = new PictureBox
            {
                Bounds = new Rectangle(126, 18, 48, 48),
                SizeMode = PictureBoxSizeMode.Zoom,
                BackColor = Color.Transparent
            };
            lblStatus = DialogLook.Text("", FontManager.Bold10Font(), new Rectangle(10, 72, 280, 48), ContentAlignment.MiddleCenter);
            Controls.Add(pbImage);
            Controls.Add(lblStatus);

            closeTimer = new Timer();
            // Stops the timer before closing so the tick fires only once per timed message.
            closeTimer.Tick += (s, e) =>
            {
                closeTimer.Stop();
                CloseProgressBar();
            };
        }

        /// <summary>
        /// Any type other than Error or Complete, which means Loading, gets the loading image.
        /// </summary>
        private static Image ImageOf(ImageTypeEnum type)
        {
            switch (type)
            {
                case ImageTypeEnum.Error:
                    return Properties.Resources.img_Cancel;
                case ImageTypeEnum.Complete:
                    return Properties.Resources.check;
                default:
                    return Properties.Resources.loading1;
            }
        }

        /// <summary>
        /// 안내 창 표시 (CloseProgressBar 로 닫는다)
        /// </summary>
        public void Show(ImageTypeEnum imageType, string text)
        {
            // displayMs 0 means no timer, so the window stays until CloseProgressBar is called.
            DialogLook.RunOnUi(this, () => Display(ImageOf(imageType), text, 0));
            UtilApp.selmelorLog(LogTag.DIALOG_SHOWN, "KSProgressBar [" + imageType + "] " + text);
        }

        /// <summary>
        /// 진행 문구 변경
        /// </summary>
        public void UpdateStatus(string text)
        {
            // Changes only the text and does not show the window. Refresh and DoEvents paint the
            // new text before control returns to the caller.
            DialogLook.RunOnUi(this, () =>
            {
                lblStatus.Text = text;
                lblStatus.Refresh();
                Application.DoEvents();
            });
        }

        /// <summary>
        /// 저장 완료 안내 (1초)
        /// </summary>
        public void ShowSaveDlg()
        {
            ShowSaveDlg(Properties.Resources.check, "저장되었습니다", 1000);
        }

        /// <summary>
        /// 이미지와 문구를 지정한 시간(ms) 동안 표시
        /// </summary>
        public void ShowSaveDlg(Image image, string text, int displayMs)
        {
            DialogLook.RunOnUi(this, () => Display(image, text, displayMs));
            UtilApp.selmelorLog(LogTag.DIALOG_SHOWN, "KSProgressBar " + text);
        }

        /// <summary>
        /// 처리 완료 안내 (1초)
        /// </summary>
        public void ShowDoneDlg()
        {
            ShowSaveDlg(Properties.Resources.check, "완료되었습니다", 1000);
        }

        private void Display(Image image, string text, int displayMs)
        {
            if (IsDisposed)
            {
                return;
            }
            // Cancels any auto-close left over from an earlier timed message before the new
            // content is shown.
            closeTimer.Stop();
            pbImage.Image = image;
            lblStatus.Text = text;
            if (!Visible)
            {
                // Calls the parameterless Form show; this class's own Show takes an icon type and
                // a text.
                base.Show();
            }
            TopMost = true;
            BringToFront();
            Refresh();
            Application.DoEvents();
            // For example, ShowSaveDlg() passes 1000, so the tick closes the window about one
            // second after this point.
            if (displayMs > 0)
            {
                closeTimer.Interval = displayMs;
                closeTimer.Start();
            }
        }

        /// <summary>
        /// 안내 창 닫기
        /// </summary>
        public void CloseProgressBar()
        {
            // After Close the instance is disposed, and the next GetInstance call builds a new
            // one.
            DialogLook.RunOnUi(this, () =>
            {
                if (!IsDisposed)
                {
                    closeTimer.Stop();
                    Close();
                }
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer was created directly rather than through a components container, so it
                // is disposed here along with the form.
                closeTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
