/*
 * Shared look and helpers for the app's borderless dialogs. The colour properties read
 * ColorManager on every access. Borderless removes the window frame, paints a one-pixel outline
 * and makes the whole form draggable. Factory methods build a title strip, text labels, styled
 * buttons and a 3x4 keypad. Other helpers keep a saved window position on some screen, measure
 * wrapped text height and read the payment-window scale from config. RunOnUi runs a delegate on a
 * UI thread and falls back to any open form when the given control has no live handle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 다이얼로그 공통 모양 (AlarmDlg 색상 / 버튼 / 테두리) 및 UI 스레드 실행 도우미
    /// </summary>
    internal static class DialogLook
    {
        // AlarmDlg 계열 색상
        public static Color BackColor => ColorManager.DialogWhite1();
        public static Color TitleBlue => ColorManager.DialogBlue1();
        public static Color TitleOrange => ColorManager.DialogOrange1();
        public static Color TextColor => ColorManager.CIBlack();
        public static Color LineColor => ColorManager.MainGray3();

        /// <summary>
        /// 테두리 없는 다이얼로그 기본 설정
        /// </summary>
        public static void Borderless(Form form, Size clientSize)
        {
            // Scaling is turned off, so the fixed pixel sizes that callers pass are used exactly.
            form.AutoScaleMode = AutoScaleMode.None;
            form.FormBorderStyle = FormBorderStyle.None;
            form.ShowInTaskbar = false;
            form.TopMost = true;
            form.BackColor = BackColor;
            form.ClientSize = clientSize;
            // KeyPreview lets the form see key presses before the focused child control does.
            form.KeyPreview = true;
            form.Paint += (s, e) =>
            {
                using (Pen pen = new Pen(LineColor, 1))
                {
                    // Using Width - 1 and Height - 1 keeps the outline inside the client area: a
                    // 360x190 client gets a rectangle from (0,0) to (359,189).
                    e.Graphics.DrawRectangle(pen, 0, 0, form.ClientSize.Width - 1, form.ClientSize.Height - 1);
                }
            };
            // There is no system caption bar, so pressing on the form's own background and
            // dragging moves the window.
            EnableDrag(form, form);
        }

        /// <summary>
        /// 컨트롤을 잡고 창 이동
        /// </summary>
        public static void EnableDrag(Control handle, Form form)
        {
            // The three handlers below capture moving and start, so each call keeps its own drag
            // state for its handle.
            bool moving = false;
            Point start = Point.Empty;
            handle.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) { moving = true; start = e.Location; } };
            handle.MouseMove += (s, e) =>
            {
                if (moving)
                {
                    // e.Location is relative to the handle, which moves with the form, so only the
                    // offset from the press point is applied. Pressing at (10,5) and moving to
                    // (25,8) shifts the form by (15,3).
                    form.Location = new Point(form.Left + e.X - start.X, form.Top + e.Y - start.Y);
                }
            };
            handle.MouseUp += (s, e) => moving = false;
        }

        /// <summary>
        /// 상단 제목 띠
        /// </summary>
        public static Label TitleBar(Form form, string text, Color color, int height)
        {
            // The two leading spaces indent the text from the left edge. The strip is docked at
            // the top and also acts as a drag handle for the form.
            Label title = new Label
            {
                Text = "  " + text,
                AutoSize = false,
                Dock = DockStyle.Top,
                Height = height,
                BackColor = color,
                ForeColor = Color.White,
                Font = FontManager.Bold11Font(),
                TextAlign = ContentAlignment.MiddleLeft
            };
            EnableDrag(title, form);
            form.Controls.Add(title);
            return title;
        }

        /// <summary>
        /// 안내 문구 라벨
        /// </summary>
        public static Label Text(string text, Font font, Rectangle bounds, ContentAlignment align)
        {
            return new Label
            {
                Text = text,
                AutoSize = false,
                Bounds = bounds,
                Font = font,
                ForeColor = TextColor,
                BackColor = Color.Transparent,
                TextAlign = align
            };
        }

        /// <summary>
        /// NORVERIX 버튼 (primary: 파란 바탕 흰 글씨)
        /// </summary>
        public static NORVERIXButton Button(string text, bool primary, Rectangle bounds, Font font)
        {
            NORVERIXButton btn = new NORVERIXButton();
            btn.FlatStyle = FlatStyle.Flat;
            btn.FlatAppearance.BorderSize = 0;
            // A primary button is solid blue with white text and no border. Otherwise the button
            // is white with black text and a 2-pixel silver/steel-blue border.
            btn.BackColor = primary ? TitleBlue : Color.White;
            btn.BackgroundColor = primary ? TitleBlue : Color.White;
            btn.TextColor = primary ? Color.White : Color.Black;
            btn.ForeColor = primary ? Color.White : Color.Black;
            btn.BorderColor = primary ? TitleBlue : Color.Silver;
            btn.BorderColor2 = primary ? TitleBlue : Color.SteelBlue;
            btn.BorderCapStyle = DashCap.Flat;
            btn.BorderLineStyle = DashStyle.Solid;
            btn.BorderRadius = 5;
            btn.BorderSize = primary ? 0 : 2;
            btn.GradientAngle = 50F;
            btn.UnderlinedStyle = false;
            btn.UseVisualStyleBackColor = false;
            // A null font falls back to the bold 10 font.
            btn.Font = font ?? FontManager.Bold10Font();
            btn.Text = text;
            btn.Bounds = bounds;
            // The buttons do not take focus through the Tab key.
            btn.TabStop = false;
            return btn;
        }

        /// <summary>
        /// 화면 밖 좌표면 주 화면 중앙으로 보정
        /// </summary>
        public static Point OnScreen(Point p, Size size)
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                // Only a corner box of at most 50x50 starting at p must lie inside some screen's
                // working area. A window partly off-screen is still accepted while its top-left
                // part can be reached.
                if (screen.WorkingArea.Contains(new Rectangle(p, new Size(Math.Min(size.Width, 50), Math.Min(size.Height, 50)))))
                {
                    return p;
                }
            }
            Rectangle wa = Screen.PrimaryScreen.WorkingArea;
            // Otherwise the window is centred on the primary working area: a 1920x1040 area at
            // (0,0) and a 360x190 window give (780,425).
            return new Point(wa.Left + (wa.Width - size.Width) / 2, wa.Top + (wa.Height - size.Height) / 2);
        }

        /// <summary>
        /// 지정 폭에서 줄바꿈한 문구 높이
        /// </summary>
        public static int MeasureHeight(string text, Font font, int width)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            // The 1x1 bitmap only supplies a Graphics object to measure with. The height is
            // rounded up, so 37.2 becomes 38.
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                return (int)Math.Ceiling(g.MeasureString(text, font, width).Height);
            }
        }

        /// <summary>
        /// 숫자 키패드 (1~9, 지움, 0, ←) : 누른 키를 onKey 로 전달 ("C" = 지움, "B" = 한 글자 지움)
        /// </summary>
        public static void NumPad(Control parent, Rectangle area, Font font, Action<string> onKey)
        {
            // Keys are placed row by row in 3 columns: index i goes to column i % 3 and row i / 3,
            // so 지움 (index 9) sits at row 3, column 0.
            string[] keys = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "지움", "0", "←" };
            int gap = 6;
            // Three columns and four rows share the area with 6-pixel gaps. A 300x240 area gives
            // keys of (300-12)/3 = 96 by (240-18)/4 = 55 pixels.
            int w = (area.Width - gap * 2) / 3;
            int h = (area.Height - gap * 3) / 4;
            for (int i = 0; i < keys.Length; i++)
            {
                string key = keys[i];
                NORVERIXButton btn = Button(key, false, new Rectangle(area.X + (i % 3) * (w + gap), area.Y + (i / 3) * (h + gap), w, h), font);
                // The two edit keys are reported as the codes C and B; digits are passed as their
                // own text.
                string code = key == "지움" ? "C" : key == "←" ? "B" : key;
                // code is a fresh local in each iteration, so each handler reports its own key.
                btn.Click += (s, e) => onKey(code);
                parent.Controls.Add(btn);
            }
        }

        /// <summary>
        /// 결제창 배율 (DaemonFontRate)
        /// </summary>
        public static double PageSize()
        {
            double size;
            // The value is parsed with the invariant culture, so a dot is the decimal separator. A
            // missing, unparsable, zero or negative value gives 1.0.
            if (!double.TryParse(SelmelorConfig.Instance.DaemonFontRate, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out size) || size <= 0)
            {
                size = 1.0;
            }
            return size;
        }

        /// <summary>
        /// 작업 스레드에서 불린 경우 UI 스레드(열린 폼)로 넘겨 실행
        /// </summary>
        public static void RunOnUi(Control target, Action action)
        {
            Control ui = null;
            // The target is used only if it is alive and has a window handle. Otherwise the first
            // other open form with a handle is used.
            if (target != null && !target.IsDisposed && target.IsHandleCreated)
            {
                ui = target;
            }
            else
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!f.IsDisposed && f.IsHandleCreated && f != target)
                    {
                        ui = f;
                        break;
                    }
                }
            }

            // When no form qualifies, or the chosen control is already on the calling thread, the
            // action runs synchronously on the caller's thread.
            if (ui != null && ui.InvokeRequired)
            {
                try
                {
                    // Invoke blocks until the UI thread has run the action. Errors from a form
                    // that is disposed or loses its handle meanwhile are swallowed, and the action
                    // may then not have run.
                    ui.Invoke(action);
                }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
            }
            else
            {
                action();
            }
        }
    }
}
