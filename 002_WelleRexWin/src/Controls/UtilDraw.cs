using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelleRex.View.KSUserControl
{
    /// <summary>
    /// 사용자 컨트롤 공용 그리기 함수
    /// </summary>
    public static class UtilDraw
    {
        /// <summary>
        /// 테두리를 그린다. round 는 RoundRectangle 일 때 모서리 반지름.
        /// </summary>
        public static void DrawBorder(Graphics g, Rectangle rect, Brush brush, float width, int round, ShapesEnum shape)
        {
            using (Pen pen = new Pen(brush, width))
            {
                switch (shape)
                {
                    case ShapesEnum.Ellipse:
                        g.DrawEllipse(pen, rect);
                        break;
                    // A radius of 0 or less falls through to a plain rectangle.
                    case ShapesEnum.RoundRectangle:
                        if (round > 0)
                        {
                            using (GraphicsPath path = UserGroupBox.CreateRoundRectangle2(rect, round))
                            {
                                g.DrawPath(pen, path);
                            }
                            break;
                        }
                        g.DrawRectangle(pen, rect);
                        break;
                    default:
                        g.DrawRectangle(pen, rect);
                        break;
                }
            }
        }

        /// <summary>
        /// TextProperty 의 글꼴/색/정렬/각도/꾸밈으로 글자를 그린다. styleBackColor 는 그림자/외곽선 색.
        /// </summary>
        public static void DrawText(Graphics g, Rectangle rect, TextProperty tp, Color styleBackColor, string text)
        {
            if (string.IsNullOrEmpty(text) || tp == null || tp.Font == null)
            {
                return;
            }

            using (StringFormat sf = CreateFormat(tp.TextAlignment))
            {
                // The state is saved before rotating and restored at the end, so the rotation does
                // not carry over to later drawing on g.
                GraphicsState state = g.Save();
                if (tp.TextAngle != 0)
                {
                    // 영역 중심 기준 회전
                    g.TranslateTransform(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
                    g.RotateTransform(tp.TextAngle);
                    g.TranslateTransform(-(rect.X + rect.Width / 2f), -(rect.Y + rect.Height / 2f));
                }

                // Shadow draws once at (+depth, +depth) beneath the text; with depth 0 it lands
                // exactly under it.
                int depth = tp.TextStyleDepth;
                if (tp.TextStyle == TextStylesEnum.Shadow)
                {
                    using (Brush sb = new SolidBrush(styleBackColor))
                    {
                        g.DrawString(text, tp.Font, sb, new RectangleF(rect.X + depth, rect.Y + depth, rect.Width, rect.Height), sf);
                    }
                }
                else if (tp.TextStyle == TextStylesEnum.Outline && depth > 0)
                {
                    using (Brush sb = new SolidBrush(styleBackColor))
                    {
                        // Depth must be above 0 because the loops step by depth. With depth 2, the
                        // outline is drawn at the eight offsets built from -2, 0 and 2, skipping
                        // (0,0).
                        for (int dx = -depth; dx <= depth; dx += depth)
                        {
                            for (int dy = -depth; dy <= depth; dy += depth)
                            {
                                if (dx != 0 || dy != 0)
                                {
                                    g.DrawString(text, tp.Font, sb, new RectangleF(rect.X + dx, rect.Y + dy, rect.Width, rect.Height), sf);
                                }
                            }
                        }
                    }
                }

                // Drawn last so the main text sits on top of the shadow or outline.
                using (Brush b = new SolidBrush(tp.Color))
                {
                    g.DrawString(text, tp.Font, b, rect, sf);
                }
                g.Restore(state);
            }
        }

        private static StringFormat CreateFormat(ContentAlignment align)
        {
            StringFormat sf = new StringFormat();
            // Example: MiddleCenter (0x020) hits 0x222 and 0x0F0, giving Center/Center.
            // BottomRight (0x400) misses the Left, Center, Top and Middle masks, giving Far/Far.
            int a = (int)align;
            // ContentAlignment: 가로 Left(0x111) Center(0x222) Right(0x444), 세로 Top(0x00F) Middle(0x0F0) Bottom(0xF00)
            sf.Alignment = (a & 0x111) != 0 ? StringAlignment.Near : (a & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far;
            sf.LineAlignment = (a & 0x00F) != 0 ? StringAlignment.Near : (a & 0x0F0) != 0 ? StringAlignment.Center : StringAlignment.Far;
            return sf;
        }
    }
}
