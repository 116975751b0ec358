/*
 * A flat Button subclass. The base Button paints the background, text and image, and OnPaint then
 * adds two layers on top. First, the area outside the rounded shape is covered with the parent's
 * back colour so the button looks rounded. Second, a border is drawn with a gradient pen as an
 * underline, a rounded outline or a plain rectangle. Every NORVERIX property setter invalidates
 * the control so it repaints. BorderSize and BorderRadius turn negative values into 0.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 모서리 둥근 버튼. 테두리는 BorderColor → BorderColor2 그라데이션(GradientAngle), 선 모양(BorderLineStyle/BorderCapStyle),
    /// UnderlinedStyle 이면 아래 선만 그린다. 배경/글자/이미지는 Button(FlatStyle.Flat) 이 그린다.
    /// </summary>
    public class NORVERIXButton : Button
    {
        private int borderSize = 0;
        private int borderRadius = 0;
        private Color borderColor = Color.Silver;
        private Color borderColor2 = Color.Silver;
        private float gradientAngle = 50F;
        private DashStyle borderLineStyle = DashStyle.Solid;
        private DashCap borderCapStyle = DashCap.Flat;
        private bool underlinedStyle = false;

        public NORVERIXButton()
        {
            this.FlatStyle = FlatStyle.Flat;
            // Turns off the built-in flat border, so the only border is the one OnPaint draws.
            this.FlatAppearance.BorderSize = 0;
            this.Size = new Size(150, 40);
            this.BackColor = Color.White;
            this.ForeColor = Color.Black;
        }

        [Category("NORVERIX")]
        public int BorderSize
        {
            get { return borderSize; }
            set { borderSize = value < 0 ? 0 : value; Invalidate(); }
        }

        [Category("NORVERIX")]
        public int BorderRadius
        {
            get { return borderRadius; }
            set { borderRadius = value < 0 ? 0 : value; Invalidate(); }
        }

        [Category("NORVERIX")]
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        [Category("NORVERIX")]
        public Color BorderColor2
        {
            get { return borderColor2; }
            set { borderColor2 = value; Invalidate(); }
        }

        [Category("NORVERIX")]
        public float GradientAngle
        {
            get { return gradientAngle; }
            set { gradientAngle = value; Invalidate(); }
        }

        [Category("NORVERIX")]
        public DashStyle BorderLineStyle
        {
            get { return borderLineStyle; }
            set { borderLineStyle = value; Invalidate(); }
        }

        [Category("NORVERIX")]
        public DashCap BorderCapStyle
        {
            get { return borderCapStyle; }
            set { borderCapStyle = value; Invalidate(); }
        }

        [Category("NORVERIX")]
        public bool UnderlinedStyle
        {
            get { return underlinedStyle; }
            set { underlinedStyle = value; Invalidate(); }
        }

        /// <summary>배경색 (BackColor 와 같다)</summary>
        [Category("NORVERIX")]
        public Color BackgroundColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        /// <summary>글자색 (ForeColor 와 같다)</summary>
        [Category("NORVERIX")]
        public Color TextColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // Skips the corner and border drawing when the button is too small to hold them.
            if (Width <= 1 || Height <= 1)
            {
                return;
            }

            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rect = ClientRectangle;

            if (borderRadius > 1 && !underlinedStyle)
            {
                // 둥근 모서리 바깥은 부모 배경색으로 덮는다
                using (GraphicsPath surface = UserGroupBox.CreateRoundRectangle2(new Rectangle(0, 0, Width - 1, Height - 1), borderRadius))
                using (Region outside = new Region(rect))
                using (Brush parentBrush = new SolidBrush(Parent != null ? Parent.BackColor : BackColor))
                {
                    // The client rectangle minus the rounded shape leaves the four corner pieces.
                    // These are filled with the parent's back colour, or with the button's own
                    // colour when it has no parent.
                    outside.Exclude(surface);
                    g.FillRegion(parentBrush, outside);
                }
            }

            // Corners are already masked at this point, so a radius without a border still gives a
            // rounded button.
            if (borderSize <= 0)
            {
                return;
            }

            // The pen colour blends from BorderColor to BorderColor2 across the client rectangle
            // at GradientAngle degrees. Both colours default to Silver, which gives a single flat
            // colour.
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, borderColor, borderColor2, gradientAngle))
            using (Pen pen = new Pen(brush, borderSize))
            {
                pen.DashStyle = borderLineStyle;
                pen.DashCap = borderCapStyle;
                // A pen is centred on its line, so shifting by half the width keeps the whole
                // stroke inside the control; for example, BorderSize 2 gives an offset of 1.
                float half = borderSize / 2f;
                if (underlinedStyle)
                {
                    // Straight lines are drawn without anti-aliasing so they stay sharp.
                    g.SmoothingMode = SmoothingMode.None;
                    g.DrawLine(pen, 0, Height - half, Width, Height - half);
                }
                else if (borderRadius > 1)
                {
                    // For example, Width 150, Height 40 and BorderSize 2 give the rectangle (1, 1,
                    // 147, 37).
                    RectangleF inner = new RectangleF(half, half, Width - 1 - borderSize, Height - 1 - borderSize);
                    // The radius shrinks by half the border using integer division and never goes
                    // below 1; for example, radius 10 with border 3 becomes 10 − 1 = 9.
                    using (GraphicsPath path = UserGroupBox.CreateRoundRectangle2(inner, System.Math.Max(1, borderRadius - borderSize / 2)))
                    {
                        g.DrawPath(pen, path);
                    }
                }
                else
                {
                    g.SmoothingMode = SmoothingMode.None;
                    // For example, with BorderSize 2 on a 150×40 button, the rectangle (1, 1, 148,
                    // 38) puts the stroke from 0 to 150 and from 0 to 40.
                    g.DrawRectangle(pen, half, half, Width - borderSize, Height - borderSize);
                }
            }
        }
    }
}
