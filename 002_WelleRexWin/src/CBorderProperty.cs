/*
 * Paints a UserGroupBox border as one solid shape filling the whole stored bounds, so only the
 * edge the background leaves uncovered shows as border. Draw reads only the rectangle given by
 * SetRect, so SetRect must be called first; the pressed state swaps in PressBorderColor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelleRex
{
    /// <summary>
    /// UserGroupBox 의 테두리 설정과 그리기 (모서리 둥근 사각형을 테두리 색으로 채운다; 배경이 그 안쪽을 덮는다)
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CBorderProperty
    {
        private Rectangle rect;

        public Color Color { get; set; } = Color.Silver;
        public Color PressBorderColor { get; set; } = Color.Black;
        public int Width { get; set; } = 1;
        public bool Visible { get; set; } = true;
        public int Round { get; set; }
        public CornerRoundMode CornerRoundMode { get; set; } = CornerRoundMode.NONE;
        public bool IsPressed { get; set; }

        public void SetRect(Rectangle bounds)
        {
            rect = bounds;
        }

        public void Draw(Graphics g)
        {
            // Nothing is drawn when the border is hidden, when Width is zero or negative, or while
            // no non-empty rectangle has been set.
            if (!Visible || Width <= 0 || rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }

            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush b = new SolidBrush(IsPressed ? PressBorderColor : Color))
            {
                if (Round > 0)
                {
                    // The path is one pixel narrower and shorter than rect, so its right and
                    // bottom edges fall inside the bounds; a Round of 0 or less fills the plain
                    // rectangle instead.
                    using (GraphicsPath path = UserGroupBox.CreateRoundRectangle(new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1), Round, CornerRoundMode))
                    {
                        g.FillPath(b, path);
                    }
                }
                else
                {
                    g.FillRectangle(b, rect);
                }
            }
            g.SmoothingMode = old;
        }
    }
}
