using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 화면 배치/색 변환 공용 함수
    /// </summary>
    public static class UIUtils
    {
        /// <summary>
        /// rect 안에 size 크기 물체를 align 으로 놓을 때의 왼쪽 위 좌표
        /// </summary>
        public static Point CalcTextPosition(ContentAlignment align, Rectangle rect, SizeF size)
        {
            int a = (int)align;
            float x = (a & 0x111) != 0 ? rect.Left : (a & 0x222) != 0 ? rect.Left + (rect.Width - size.Width) / 2f : rect.Right - size.Width;
            float y = (a & 0x00F) != 0 ? rect.Top : (a & 0x0F0) != 0 ? rect.Top + (rect.Height - size.Height) / 2f : rect.Bottom - size.Height;
            return new Point((int)x, (int)y);
        }

        /// <summary>
        /// "#RRGGBB" / "#AARRGGBB" / 색 이름을 Color 로 바꾼다. 잘못된 값이면 Color.Empty
        /// </summary>
        public static Color ConvertToColor(string value)
        {
            try
            {
                string v = (value ?? string.Empty).Trim();
                if (v.StartsWith("#") && v.Length == 9)
                {
                    return Color.FromArgb(System.Convert.ToInt32(v.Substring(1), 16));
                }
                return ColorTranslator.FromHtml(v);
            }
            catch (System.Exception ex)
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "UIUtils.ConvertToColor 변환 실패 : " + value + " " + ex.Message);
                return Color.Empty;
            }
        }

        /// <summary>
        /// 주 화면 작업영역 가운데에 size 크기 창을 놓을 때의 위치
        /// </summary>
        public static Point GetLocCenter(Size size)
        {
            Rectangle wa = Screen.PrimaryScreen.WorkingArea;
            return new Point(wa.Left + (wa.Width - size.Width) / 2, wa.Top + (wa.Height - size.Height) / 2);
        }

        /// <summary>
        /// 주 화면 기준 위치를 POS 화면(활성 창이 있는 화면, 없으면 마우스가 있는 화면) 기준 위치로 옮긴다
        /// </summary>
        public static Point GetPOSLocation(Point primaryLocation)
        {
            Form active = Form.ActiveForm;
            Screen pos = active != null ? Screen.FromControl(active) : Screen.FromPoint(Cursor.Position);
            Rectangle primary = Screen.PrimaryScreen.WorkingArea;
            Rectangle target = pos.WorkingArea;
            return new Point(primaryLocation.X - primary.Left + target.Left + (target.Width - primary.Width) / 2,
                             primaryLocation.Y - primary.Top + target.Top + (target.Height - primary.Height) / 2);
        }
    }
}
