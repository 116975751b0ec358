/*
 * Panel that paints its own rounded, bordered, gradient-filled look: each paint fills the client
 * area with a diagonal gradient, lays a soft shadow shape over it, then clips the control's Region
 * to a rounded outline and strokes a gradient border just inside that outline. GetFigurePath
 * builds the outline for the clip, the border and the shadow, with each corner either rounded or
 * left square according to the isFill flags. Setting any property calls Invalidate so the next
 * paint picks up the change, but writing the public fields directly does not.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelleRex
{
    public class RoundPanel : Panel
    {
        #region var

        /// <summary>
        /// borderSize is both the border pen width and how far the border outline is inset from
        /// each edge of the client area.
        /// </summary>
        private int borderSize = 2;
        /// <summary>
        /// These public fields can be written without going through the properties, and then no
        /// Invalidate is made until something else repaints the panel.
        /// </summary>
        public int cornerRadius = 15;
        public Color borderColor = Color.Silver;
        public Color borderColor2 = Color.Silver;
        /// <summary>
        /// Steers only the border gradient; the background fill always runs on the forward
        /// diagonal.
        /// </summary>
        private float gradientAngle = 50F;

        public int borderWidth = 2;

        public Color backColor = Color.FromArgb(255, 255, 255);

        public bool isFillLeftTop = false;
        public bool isFillRightTop = false;
        public bool isFillLeftBtm = false;
        public bool isFillRightBtm = false;

        /// <summary>
        /// Alpha 0 at the centre and a transparent outline mean the shadow paints nothing visible
        /// until ShadowColor is given a colour with some opacity.
        /// </summary>
        private Color shadowColor = Color.FromArgb(0, 0, 0, 0);
        private int shadowOffsetX = 5;
        private int shadowOffsetY = 5;
        private int shadowBlur = 10;

        /// <summary>
        /// The two ends of the background fill, running from the top-left corner to the
        /// bottom-right corner.
        /// </summary>
        private Color startColor = Color.FromArgb(60, 60, 60);
        private Color endColor = Color.FromArgb(140, 140, 140);

        #endregion

        #region property
        /// <summary>
        /// Every setter in this region stores the value and calls Invalidate; none checks its
        /// range, so zero or negative sizes and radii reach OnPaint as given.
        /// </summary>
        [Category("Code Advance")]
        public Color StartColor
        {
            get
            {
                return startColor;
            }
            set
            {
                startColor = value;
                this.Invalidate();
            }
        }

        [Category("Code Advance")]
        public Color EndColor
        {
            get
            {
                return endColor;
            }
            set
            {
                endColor = value;
                this.Invalidate();
            }
        }

        [Category("Code Advance")]
        public Color ShadowColor
        {
            get
            {
                return shadowColor;
            }
            set
            {
                shadowColor = value;
                this.Invalidate();
            }
        }

        [Category("Code Advance")]
        public int ShadowOffsetX
        {
            get
            {
                return shadowOffsetX;
            }
            set
            {
                shadowOffsetX = value;
                this.Invalidate();
            }
        }

        [Category("Code Advance")]
        public int CornerRadius
        {
            get
            {
                return cornerRadius;
            }
            set
            {
                cornerRadius = value;
                this.Invalidate();
            }
        }

        [Category("Code Advance")]
        public bool IsFillLeftTop
        {
            get
            {
                return isFillLeftTop;
            }
            set
            {
                isFillLeftTop = value;
                this.Invalidate();
            }
        }

        [Category("Code Advance")]
        public bool IsFillLeftBottom
        {
            get
            {
                return isFillLeftBtm;
            }
            set
            {
                isFillLeftBtm = value;
                this.Invalidate();
            }
        }

        [Category("Code Advance")]
        public bool IsFillRightBtm
        {
            get
            {
                return isFillRightBtm;
            }
            set
            {
                isFillRightBtm = value;
                this.Invalidate();
            }
        }

        [Category("Code Advance")]
        public bool IsFillRightTop
        {
            get
            {
                return isFillRightTop;
            }
            set
            {
                isFillRightTop = value;
                this.Invalidate();
            }
        }

        [Category("Code Advance")]
        public int ShadowOffsetY
        {
            get
            {
                return shadowOffsetY;
            }
            set
            {
                shadowOffsetY = value;
                this.Invalidate();
            }
        }

        [Category("Code Advance")]
        public int ShadowBlur
        {
            get
            {
                return shadowBlur;
            }
            set
            {
                shadowBlur = value;
                this.Invalidate();
            }
        }

        [Category("Code Advance")]
        public int BorderSize
        {
            get
            {
                return borderSize;
            }
            set
            {
                borderSize = value; this.Invalidate();
            }
        }

        [Category("Code Advance")]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
                this.Invalidate();
            }
        }

        [Category("Code Advance")]
        public Color BorderColor2
        {
            get
            {
                return borderColor2;
            }
            set
            {
                borderColor2 = value;
                this.Invalidate();
            }
        }

        [Category("Code Advance")]
        public float GradientAngle
        {
            get
            {
                return gradientAngle;
            }
            set
            {
                gradientAngle = value;
                this.Invalidate();
            }
        }
        #endregion

        public RoundPanel()
        {
            // Double buffering lets the fill, shadow and border be composed off screen and shown
            // at once instead of flickering as each is drawn.
            this.DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            // Antialiasing smooths the arcs of the border and the edge of the shadow shape.
            pevent.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Rectangle rect = this.ClientRectangle;
            // Example: a 200x100 client area with borderSize 2 gives borderRect (2, 2, 196, 96).
            Rectangle borderRect = Rectangle.Inflate(rect, -borderSize, -borderSize);

            using (LinearGradientBrush brush = new LinearGradientBrush(rect, startColor, endColor, LinearGradientMode.ForwardDiagonal))
            {
                pevent.Graphics.FillRectangle(brush, rect);
            }

            // Drawn after the fill so it tints the background, and before the border so the border
            // stays on top of it.
            DrawShadow(pevent.Graphics, rect);

            // Radii of 2 and below take the square branch. The rounded branch clips with
            // cornerRadius and strokes the border with cornerRadius minus borderSize, so radius 15
            // with size 2 gives border arcs of radius 13, and a difference below 1 makes
            // GetFigurePath return a plain rectangle for the border.
            if (cornerRadius > 2)
            {
                using (GraphicsPath path = GetFigurePath(rect, cornerRadius))
                using (GraphicsPath borderPath = GetFigurePath(borderRect, cornerRadius - borderSize))
                using (Pen penBoarder = new Pen(new LinearGradientBrush(borderRect, borderColor, borderColor2, gradientAngle), borderSize))
                {
                    // Rebuilt on every paint so the clip follows size and radius changes; parts of
                    // the fill outside the rounded path, such as the corners, are not shown.
                    this.Region = new Region(path);
                    // A border size of 0 or less skips the stroke, but the clip is still applied.
                    if (borderSize >= 1)
                        pevent.Graphics.DrawPath(penBoarder, borderPath);
                }
            }
            else
            {
                using (GraphicsPath path = new GraphicsPath())
                using (Pen penBoarder = new Pen(new LinearGradientBrush(borderRect, borderColor, borderColor2, gradientAngle), borderSize))
                {
                    path.AddRectangle(rect);
                    this.Region = new Region(path);
                    if (borderSize >= 1)
                    {
                        // Inset alignment keeps the whole pen width inside borderRect instead of
                        // centring it on the rectangle's edge.
                        penBoarder.Alignment = PenAlignment.Inset;
                        pevent.Graphics.DrawRectangle(penBoarder, borderRect);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a closed outline clockwise from the top-left corner. Each corner is a 90-degree
        /// arc with a bounding box of radius times 2, or, when its isFill flag is set, two straight
        /// lines of length radius meeting at the square corner. Consecutive segments are joined by
        /// straight sides, and CloseAllFigures closes the last gap back to the start. The caller
        /// owns the returned path and disposes it.
        /// </summary>
        private GraphicsPath GetFigurePath(Rectangle rect, int radius)
        {
            GraphicsPath path = new GraphicsPath();

            // Below 1 the isFill flags are ignored and the whole rectangle is returned.
            if (radius < 1)
            {
                path.AddRectangle(rect);
                return path;
            }

            int x = rect.X;
            int y = rect.Y;
            int right = rect.Right;
            int bottom = rect.Bottom;

            // Example: rect (0, 0, 100, 50) with radius 10 and no flags places the arcs in the
            // 20x20 boxes at (0, 0), (80, 0), (80, 30) and (0, 30), starting at 180, 270, 0 and 90
            // degrees.
            if (isFillLeftTop)
            {
                path.AddLine(x, y + radius, x, y);
                path.AddLine(x, y, x + radius, y);
            }
            else
                path.AddArc(x, y, radius * 2, radius * 2, 180, 90);

            if (isFillRightTop)
            {
                path.AddLine(right - radius, y, right, y);
                path.AddLine(right, y, right, y + radius);
            }
            else
                path.AddArc(right - radius * 2, y, radius * 2, radius * 2, 270, 90);


            if (isFillRightBtm)
            {
                path.AddLine(right, bottom - radius, right, bottom);
                path.AddLine(right, bottom, right - radius, bottom);
            }
            else
                path.AddArc(right - radius * 2, bottom - radius * 2, radius * 2, radius * 2, 0, 90);


            if (isFillLeftBtm)
            {
                path.AddLine(x + radius, bottom, x, bottom);
                path.AddLine(x, bottom, x, bottom - radius);
            }
            else
                path.AddArc(x, bottom - radius * 2, radius * 2, radius * 2, 90, 90);

            path.CloseAllFigures();
            return path;
        }

        /// <summary>
        /// Fills the same outline, moved by the shadow offsets, with a colour that fades from
        /// shadowColor at its centre to transparent at its edge. The part moved past the right and
        /// bottom edges lies outside the client area and is not seen.
        /// </summary>
        private void DrawShadow(Graphics g, Rectangle rect)
        {
            Rectangle rc = new Rectangle(rect.X + shadowOffsetX, rect.Y + shadowOffsetY, rect.Width, rect.Height);

            using (GraphicsPath path = GetFigurePath(rc, cornerRadius))
            using (PathGradientBrush pthGrBrush = new PathGradientBrush(path))
            {
                pthGrBrush.CenterColor = shadowColor;
                pthGrBrush.SurroundColors = new Color[] { Color.Transparent };

                // Integer division places the centre, so a rectangle 201 wide at X 5 is centred at
                // 105.
                pthGrBrush.CenterPoint = new PointF(rc.Left + rc.Width / 2, rc.Top + rc.Height / 2);
                g.FillPath(pthGrBrush, path);
            }
        }
    }
}
