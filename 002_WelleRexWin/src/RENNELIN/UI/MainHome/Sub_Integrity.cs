/*
 * Builds a borderless dialog that reports a reader integrity check: a key result and a software
 * result, laid out as labelled rows, then an overall message and an OK button. The check counts as
 * a success only when both array entries are "O". A null array, a short array, "X" or any other
 * value makes it a failure, shown with an orange title and dark red summary text. On load the
 * dialog is centred over the parent if the parent is usable; otherwise the position is chosen by
 * DialogLook.OnScreen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 리더기 무결성 점검 결과 창
    /// result[0] = 키(K) 점검, result[1] = S/W(S) 점검 ("O" 정상 / "X" 실패, null 은 미점검)
    /// </summary>
    public class Sub_Integrity : Form
    {
        public enum IntegrityType
        {
            READER
        }

        public enum CheckType
        {
            BOOT,
            USER
        }

        private readonly Form _parent;

        public Sub_Integrity(Form parent, IntegrityType integrityType, CheckType checkType, string[] result)
        {
            _parent = parent;
            Name = "Sub_Integrity";
            Text = "무결성 점검";

            // A null or short array gives null entries. These are shown as "미확인" and written to
            // the log as "-".
            string keyResult = result != null && result.Length > 0 ? result[0] : null;
            string swResult = result != null && result.Length > 1 ? result[1] : null;
            // Example: {"O","X"} gives false, and {"O"} also gives false because swResult is null.
            bool success = keyResult == "O" && swResult == "O";

            UtilApp.selmelorLog(LogTag.AGENT_MSG, string.Format("무결성 점검 [{0}/{1}] K:{2} S:{3}", integrityType, checkType, keyResult ?? "-", swResult ?? "-"));

            DialogLook.Borderless(this, new Size(380, 270));
            // The title colour follows the overall result: blue on success, orange otherwise.
            DialogLook.TitleBar(this, (integrityType == IntegrityType.READER ? "리더기" : "") + " 무결성 점검 결과", success ? DialogLook.TitleBlue : DialogLook.TitleOrange, 36);

            Font font = FontManager.Bold9Font();
            string[,] rows =
            {
                { "점검 구분", checkType == CheckType.BOOT ? "프로그램 시작 점검" : "사용자 점검" },
                { "점검 일시", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                { "장치", string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort) ? "-" : SelmelorConfig.Instance.ReaderVersion + " (" + SelmelorConfig.Instance.ReaderPort + ")" },
                { "암호화 키 무결성", ResultText(keyResult) },
                { "S/W 무결성", ResultText(swResult) }
            };
            // Rows are placed 30 px apart starting at y 48, so row 0 sits at 48 and row 4 at 168.
            // That leaves space for the summary label at 198.
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                int top = 48 + i * 30;
                Label name = DialogLook.Text(rows[i, 0], font, new Rectangle(24, top, 130, 26), ContentAlignment.MiddleLeft);
                name.BackColor = ColorManager.MainGray1();
                Label value = DialogLook.Text(rows[i, 1], FontManager.Regular9Font(), new Rectangle(160, top, 196, 26), ContentAlignment.MiddleLeft);
                // Only rows 3 and 4 hold result text. Anything other than "정상" is dark red, so
                // "미확인" is red too.
                if (i >= 3)
                {
                    value.ForeColor = rows[i, 1] == "정상" ? ColorManager.MainBlue2() : ColorManager.DarkRed();
                    value.Font = font;
                }
                Controls.Add(name);
                Controls.Add(value);
            }

            Label total = DialogLook.Text(success ? "무결성 점검에 성공하였습니다" : "무결성 점검에 실패하였습니다", FontManager.Bold10Font(),
                new Rectangle(16, 198, 348, 22), ContentAlignment.MiddleCenter);
            total.ForeColor = success ? ColorManager.MainBlue2() : ColorManager.DarkRed();
            Controls.Add(total);

            // The OK button is both AcceptButton and CancelButton. Enter and Esc both click it, so
            // the dialog always closes with DialogResult.OK.
            NORVERIXButton btnOk = DialogLook.Button("확인", true, new Rectangle(140, 226, 100, 34), null);
            btnOk.Click += (s, e) => DialogResult = DialogResult.OK;
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnOk;
        }

        private static string ResultText(string value)
        {
            // Only "O" and "X" are mapped; null or any other string becomes "미확인".
            return value == "O" ? "정상" : value == "X" ? "실패" : "미확인";
        }

        protected override void OnLoad(EventArgs e)
        {
            // Manual start position keeps the Location set here. The position is worked out at
            // load time, when the dialog size and the parent's current state are known.
            StartPosition = FormStartPosition.Manual;
            Form p = _parent;
            // The parent is used only if it still exists, is visible and is not minimized.
            if (p != null && !p.IsDisposed && p.Visible && p.WindowState != FormWindowState.Minimized)
            {
                // Centre arithmetic example: a parent at Left 100 with Width 800 and a dialog 380
                // wide gives 100 + (800 - 380) / 2 = 310. The point is then adjusted by
                // DialogLook.OnScreen using the dialog size.
                Location = DialogLook.OnScreen(new Point(p.Left + (p.Width - Width) / 2, p.Top + (p.Height - Height) / 2), Size);
            }
            else
            {
                Location = DialogLook.OnScreen(new Point(int.MinValue / 2, 0), Size);
            }
            base.OnLoad(e);
        }
    }
}
