/*
 * Draws a label as a rounded rectangle, with an optional soft drop shadow and a gradient border,
 * all painted by hand instead of by the base Label. OnPaintBackground first fills the whole
 * control with the parent's colour. OnPaint then works out a body rectangle that leaves room for
 * the shadow offset and clamps the corner radius to fit. It paints the shadow layers, the filled
 * body, the border and then the text, in that order. GetFigurePath builds the same outline for the
 * shadow and the body, so square corners chosen with the IsFill* flags show up in both.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 모서리 둥근 라벨 (RoundPanel 과 같은 모양): BackColor 로 채우고, BorderColor → BorderColor2 그라데이션 테두리,
    /// IsFill* 가 true 인 모서리는 각지게, ShadowColor 가 투명하지 않으면 ShadowOffset 만큼 밀린 그림자.
    /// </summary>
    public class RoundLabel : Label
    {
        /// <summary>
        /// These fields back the designer properties below. None of them is range-checked on set:
        /// the radius is clamped only while painting, and a border size of zero or less skips the
        /// border.
        /// </summary>
        private int borderSize = 1;
        public int cornerRadius = 10;
        private Color borderColor = Color.Silver;
        private Color borderColor2 = Color.Silver;
        private float gradientAngle = 50F;

        private bool isFillLeftTop = false;
        private bool isFillRightTop = false;
        private bool isFillLeftBtm = false;
        private bool isFillRightBtm = false;

        /// <summary>
        /// The default alpha is zero, so there is no shadow. OnPaint then treats both offsets as
        /// zero, and the body uses the full client area.
        /// </summary>
        private Color shadowColor = Color.FromArgb(0, 0, 0, 0);
        private int shadowOffsetX = 5;
        private int shadowOffsetY = 5;
        private int shadowBlur = 10;

        /// <summary>
        /// Double buffering hides the flicker from painting several layers. AutoSize is turned off
        /// so text changes cannot resize the rounded shape.
        /// </summary>
        public RoundLabel()
        {
            this.DoubleBuffered = true;
            this.AutoSize = false;
            this.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Every setter calls Invalidate, so a change made in the designer or at run time repaints
        /// straight away. The category groups these properties in the property grid.
        /// </summary>
        [Category("Code Advance")]
        public int CornerRadius { get { return cornerRadius; } set { cornerRadius = value; Invalidate(); } }
        [Category("Code Advance")]
        public int BorderSize { get { return borderSize; } set { borderSize = value; Invalidate(); } }
        [Category("Code Advance")]
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }
        [Category("Code Advance")]
        public Color BorderColor2 { get { return borderColor2; } set { borderColor2 = value; Invalidate(); } }
        [Category("Code Advance")]
        public float GradientAngle { get { return gradientAngle; } set { gradientAngle = value; Invalidate(); } }
        [Category("Code Advance")]
        public bool IsFillLeftTop { get { return isFillLeftTop; } set { isFillLeftTop = value; Invalidate(); } }
        [Category("Code Advance")]
        public bool IsFillRightTop { get { return isFillRightTop; } set { isFillRightTop = value; Invalidate(); } }
        [Category("Code Advance")]
        public bool IsFillLeftBottom { get { return isFillLeftBtm; } set { isFillLeftBtm = value; Invalidate(); } }
        [Category("Code Advance")]
        public bool IsFillRightBtm { get { return isFillRightBtm; } set { isFillRightBtm = value; Invalidate(); } }
        [Category("Code Advance")]
        public Color ShadowColor { get { return shadowColor; } set { shadowColor = value; Invalidate(); } }
        [Category("Code Advance")]
        public int ShadowOffsetX { get { return shadowOffsetX; } set { shadowOffsetX = value; Invalidate(); } }
        [Category("Code Advance")]
        public int ShadowOffsetY { get { return shadowOffsetY; } set { shadowOffsetY = value; Invalidate(); } }
        [Category("Code Advance")]
        public int ShadowBlur { get { return shadowBlur; } set { shadowBlur = value; Invalidate(); } }

        /// <summary>
        /// The whole client area is painted with the parent's colour, so the pixels outside the
        /// rounded corners and around the shadow look transparent. With no parent, the system
        /// control colour is used.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // 둥근 모서리 바깥은 부모 배경색
            using (Brush b = new SolidBrush(Parent != null ? Parent.BackColor : SystemColors.Control))
            {
                e.Graphics.FillRectangle(b, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Below 3 pixels in either direction there is no room for a body rectangle with at
            // least one pixel inside it, so nothing is drawn.
            if (Width <= 2 || Height <= 2)
            {
                return;
            }

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            bool hasShadow = shadowColor.A > 0;
            // The absolute offsets reserve space on the right and bottom, whatever the sign of the
            // offset. For a 100x40 label with offsets 5,5 the body becomes 94x34.
            int sx = hasShadow ? System.Math.Abs(shadowOffsetX) : 0;
            int sy = hasShadow ? System.Math.Abs(shadowOffsetY) : 0;
            // The extra minus one keeps the path's right and bottom edges, which sit at X+Width
            // and Y+Height, inside the client area.
            Rectangle body = new Rectangle(0, 0, Width - 1 - sx, Height - 1 - sy);
            // The radius can be at most half the shorter side of the body, so opposite arcs never
            // overlap. With a 94x34 body, a CornerRadius of 10 stays 10, but 30 becomes 17. A
            // negative value becomes 0, which gives a plain rectangle.
            int radius = System.Math.Max(0, System.Math.Min(cornerRadius, System.Math.Min(body.Width, body.Height) / 2));

            if (hasShadow)
            {
                // 번짐(ShadowBlur) 단계만큼 옅게 겹쳐 그린다
                int steps = System.Math.Max(1, shadowBlur);
                // Each layer gets 1/steps of the shadow alpha, and the layers stack. The centre
                // therefore ends up darkest and the edges lighter. For example, alpha 200 with
                // blur 10 gives 20 per layer. A positive offset moves the layers right or down; a
                // negative offset pins them at 0.
                for (int i = steps; i >= 1; i--)
                {
                    Rectangle sr = new Rectangle(shadowOffsetX > 0 ? shadowOffsetX : 0, shadowOffsetY > 0 ? shadowOffsetY : 0, body.Width, body.Height);
                    // Later layers shrink by (steps-i)/2 pixels on each side, with integer
                    // division. With blur 10, the first layer is full size and the last is inset
                    // by 4 pixels, which makes the soft edge.
                    sr.Inflate(-(steps - i) / 2, -(steps - i) / 2);
                    using (GraphicsPath sp = GetFigurePath(sr, radius))
                    using (Brush sb = new SolidBrush(Color.FromArgb(shadowColor.A / steps, shadowColor)))
                    {
                        g.FillPath(sb, sp);
                    }
                }
            }

            using (GraphicsPath path = GetFigurePath(body, radius))
            {
                using (Brush b = new SolidBrush(BackColor))
                {
                    g.FillPath(b, path);
                }

                if (borderSize > 0)
                {
                    // The gradient covers the whole control rather than just the body, so the
                    // angle and colours run across the full label area.
                    using (LinearGradientBrush lb = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), borderColor, borderColor2, gradientAngle))
                    using (Pen pen = new Pen(lb, borderSize))
                    {
                        // An inset pen keeps the stroke inside the path, so a thick border does
                        // not spill past the body onto the shadow or get clipped at the edge.
                        pen.Alignment = PenAlignment.Inset;
                        g.DrawPath(pen, path);
                    }
                }
            }

            // Text is placed inside the body minus Padding, so the shadow strip never holds text.
            // A disabled label draws its text in the system gray colour.
            Rectangle textRect = new Rectangle(body.X + Padding.Left, body.Y + Padding.Top,
                                               body.Width - Padding.Horizontal, body.Height - Padding.Vertical);
            TextRenderer.DrawText(g, Text, Font, textRect, Enabled ? ForeColor : SystemColors.GrayText, ToTextFlags(TextAlign));
        }

        private static TextFormatFlags ToTextFlags(ContentAlignment align)
        {
            // ContentAlignment uses one bit per cell: the low nibble is the top row, the next
            // nibble the middle row and the third the bottom row. Within a nibble, 1 means left, 2
            // centre and 4 right. For MiddleCenter (0x20), 0x20&0x111 is 0 and 0x20&0x222 is
            // nonzero, giving HorizontalCenter; 0x20&0x00F is 0 and 0x20&0x0F0 is nonzero, giving
            // VerticalCenter.
            int a = (int)align;
            TextFormatFlags f = TextFormatFlags.WordBreak;
            f |= (a & 0x111) != 0 ? TextFormatFlags.Left : (a & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Right;
            f |= (a & 0x00F) != 0 ? TextFormatFlags.Top : (a & 0x0F0) != 0 ? TextFormatFlags.VerticalCenter : TextFormatFlags.Bottom;
            return f;
        }

        private GraphicsPath GetFigurePath(Rectangle rect, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            // A radius of zero, or below, would make zero-size arcs, so a plain rectangle is added
            // instead.
            if (radius <= 0)
            {
                path.AddRectangle(rect);
                return path;
            }

            int x = rect.X, y = rect.Y, right = rect.Right, bottom = rect.Bottom, d = radius * 2;

            // Corners are added clockwise from top left: top-left, top-right, bottom-right,
            // bottom-left. GraphicsPath joins each segment to the next with a straight line. A
            // filled corner swaps its quarter arc for two lines that meet at the real corner
            // point.
            if (isFillLeftTop) { path.AddLine(x, y + radius, x, y); path.AddLine(x, y, x + radius, y); }
            else path.AddArc(x, y, d, d, 180, 90);

            if (isFillRightTop) { path.AddLine(right - radius, y, right, y); path.AddLine(right, y, right, y + radius); }
            else path.AddArc(right - d, y, d, d, 270, 90);

            if (isFillRightBtm) { path.AddLine(right, bottom - radius, right, bottom); path.AddLine(right, bottom, right - radius, bottom); }
            else path.AddArc(right - d, bottom - d, d, d, 0, 90);

            if (isFillLeftBtm) { path.AddLine(x + radius, bottom, x, bottom); path.AddLine(x, bottom, x, bottom - radius); }
            else path.AddArc(x, bottom - d, d, d, 90, 90);

            // Closing the figure adds the left edge from the bottom-left corner back to the start,
            // so the path can be filled and stroked as one closed shape.
            path.CloseAllFigures();
            return path;
        }
    }
}
