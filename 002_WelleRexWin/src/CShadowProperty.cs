/*
 * Draws an outer shadow, an inner shadow or both for a UserGroupBox, using two rectangles set
 * through SetRect. The outer shadow first fills its rectangle with the back color, then stacks
 * shrinking filled shapes whose alpha rises toward the center. The inner shadow instead draws
 * shrinking outlines whose alpha falls inward. Each part is skipped when its width is zero or its
 * rectangle has no width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelleRex
{
    /// <summary>
    /// UserGroupBox 의 그림자 설정과 그리기 (바깥 그림자 / 안쪽 그림자)
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CShadowProperty
    {
        public enum Modes
        {
            Outer,
            Inner,
            Both
        }

        private Rectangle rectOuter;
        private Rectangle rectInner;

        public Modes Mode { get; set; } = Modes.Outer;
        /// <summary>바깥 그림자 두께 (0 이면 없음)</summary>
        public int WidthOuter { get; set; }
        /// <summary>안쪽 그림자 두께 (0 이면 없음)</summary>
        public int WidthInner { get; set; }
        public Color ColorOuter { get; set; } = Color.FromArgb(120, Color.Black);
        public Color ColorInner { get; set; } = Color.FromArgb(120, Color.Black);
        public int Round { get; set; }
        public CornerRoundMode CornerRoundMode { get; set; } = CornerRoundMode.NONE;

        /// <summary>
        /// 그림자 영역 지정. outer 가 1 이면 바깥 그림자 영역, 0 이면 안쪽 그림자 영역
        /// </summary>
        public void SetRect(Rectangle rect, int outer)
        {
            // Any value other than 1 sets the inner rectangle.
            if (outer == 1)
            {
                rectOuter = rect;
            }
            else
            {
                rectInner = rect;
            }
        }

        /// <summary>
        /// 그림자를 그린다. backColor 는 바탕색 (바깥 그림자를 바탕 위에 번지게 한다)
        /// </summary>
        public void Draw(Graphics g, Color backColor)
        {
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            if ((Mode == Modes.Outer || Mode == Modes.Both) && WidthOuter > 0 && rectOuter.Width > 0)
            {
                using (Brush bk = new SolidBrush(backColor))
                {
                    // The back color gives the semi-transparent layers below a known base to blend
                    // over.
                    g.FillRectangle(bk, rectOuter);
                }
                // 바깥에서 안쪽으로 갈수록 진해진다
                for (int i = 0; i < WidthOuter; i++)
                {
                    // Layers overlap, so alpha builds up toward the center, and each layer's alpha
                    // is halved. For example, A 120 with WidthOuter 3 gives 30, 60 and 90, drawn
                    // as 15, 30 and 45 with radii Round+3, Round+2 and Round+1.
                    int alpha = ColorOuter.A * (i + 1) / (WidthOuter + 1);
                    Rectangle r = Rectangle.Inflate(rectOuter, -i, -i);
                    FillRound(g, r, Round + WidthOuter - i, Color.FromArgb(alpha / 2, ColorOuter));
                }
            }

            if ((Mode == Modes.Inner || Mode == Modes.Both) && WidthInner > 0 && rectInner.Width > 0)
            {
                // 안쪽 테두리를 따라 선을 겹쳐 그려 안으로 옅어지게 한다
                for (int i = 0; i < WidthInner; i++)
                {
                    // Alpha falls from the outline inward: A 120 with WidthInner 3 gives 90, 60
                    // and 30 for i = 0, 1 and 2, while the radius drops by one per step but not
                    // below 0.
                    int alpha = ColorInner.A * (WidthInner - i) / (WidthInner + 1);
                    Rectangle r = Rectangle.Inflate(rectInner, -i, -i);
                    // Thick shadows on small controls simply stop once the shrunken rectangle
                    // reaches 1 pixel or less.
                    if (r.Width <= 1 || r.Height <= 1)
                    {
                        break;
                    }
                    using (Pen p = new Pen(Color.FromArgb(alpha, ColorInner)))
                    using (GraphicsPath path = Path(new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1), Math.Max(0, Round - i)))
                    {
                        g.DrawPath(p, path);
                    }
                }
            }
            g.SmoothingMode = old;
        }

        private void FillRound(Graphics g, Rectangle r, int round, Color c)
        {
            // Layers shrunk to 1 pixel or less are skipped, but the loop in Draw keeps going.
            if (r.Width <= 1 || r.Height <= 1)
            {
                return;
            }
            using (Brush b = new SolidBrush(c))
            using (GraphicsPath path = Path(r, round))
            {
                g.FillPath(b, path);
            }
        }

        /// <summary>
        /// A radius of 0 or less gives a plain rectangle; the caller owns and disposes the returned
        /// path.
        /// </summary>
        private GraphicsPath Path(Rectangle r, int round)
        {
            if (round > 0)
            {
                return UserGroupBox.CreateRoundRectangle(r, round, CornerRoundMode);
            }
            GraphicsPath p = new GraphicsPath();
            p.AddRectangle(r);
            return p;
        }
    }
}
