/*
 * Holds the fill settings for a UserGroupBox background and paints them into a given rectangle.
 * Draw first picks one of three color sets, then fills a path one pixel inside the rectangle with
 * a linear or path gradient. It may then add a clipped shine and glow through DrawShine, and
 * finally a pressed inner shadow. Rounded paths come from UserGroupBox.CreateRoundRectangle and
 * the glow shape from UserGroupBox.CreateBottomRadialPath. Draw saves and restores the caller's
 * smoothing mode, and every clipped step puts the previous clip back, so painting done after it is
 * unaffected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelleRex
{
    /// <summary>
    /// UserGroupBox 의 배경 설정과 그리기 (그라데이션, 눌림/비활성 색, 광택)
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CBackgroundProperty
    {
        public enum PaintingModes
        {
            /// <summary>위(GradientColor1) → 아래(GradientColor2) 직선 그라데이션</summary>
            LinearGradient,
            /// <summary>가운데(InnerColor) → 가장자리(GradientColor1) 그라데이션</summary>
            PathGradient
        }

        public PaintingModes PaintingMode { get; set; } = PaintingModes.LinearGradient;
        public Color GradientColor1 { get; set; } = Color.White;
        public Color GradientColor2 { get; set; } = Color.Gainsboro;
        public Color InnerColor { get; set; } = Color.White;
        public Color PressGradientColor1 { get; set; } = Color.Black;
        public Color PressGradientColor2 { get; set; } = Color.Black;
        public Color PressInnerColor { get; set; } = Color.Black;
        public Color DisableGradientColor1 { get; set; } = Color.Gray;
        public Color DisableGradientColor2 { get; set; } = Color.Gray;
        public Color DisableInnerColor { get; set; } = Color.DimGray;
        public int Round { get; set; }
        public CornerRoundMode CornerRoundMode { get; set; } = CornerRoundMode.NONE;
        public bool IsButtonMode { get; set; }
        public bool IsEnable { get; set; } = true;
        public bool IsPressed { get; set; }
        public bool IsPressInnerShadow { get; set; }
        public bool IsGlowShine { get; set; }
        /// <summary>아래쪽 빛 번짐 불투명도 (0 ~ 255)</summary>
        public double OpacityGlowValue { get; set; } = 60;
        /// <summary>위쪽 광택 불투명도 (0 ~ 255)</summary>
        public int OpacityShainValue { get; set; } = 80;
        /// <summary>광택이 덮는 높이 비율 (0.0 ~ 1.0)</summary>
        public float ShainRate { get; set; } = 0.5f;

        public void Draw(Graphics g, Rectangle rect)
        {
            // Rectangles of width or height 1 or less are skipped, because the one-pixel inset
            // below would leave nothing to fill.
            if (rect.Width <= 1 || rect.Height <= 1)
            {
                return;
            }

            Color c1 = GradientColor1, c2 = GradientColor2, inner = InnerColor;
            // Disabled wins over pressed: a disabled control still marked pressed draws with the
            // Disable colors, and the Press colors apply only when IsButtonMode is also set.
            if (!IsEnable)
            {
                c1 = DisableGradientColor1; c2 = DisableGradientColor2; inner = DisableInnerColor;
            }
            else if (IsPressed && IsButtonMode)
            {
                c1 = PressGradientColor1; c2 = PressGradientColor2; inner = PressInnerColor;
            }

            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // 테두리가 보이도록 1 픽셀 안쪽을 채운다
            Rectangle r = Rectangle.Inflate(rect, -1, -1);
            // The fill radius is one less than Round, but at least 1, to match the one-pixel
            // inset; for example, Round 5 gives radius 4. A Round of 0 or less gives a plain
            // rectangle.
            using (GraphicsPath path = Round > 0 ? UserGroupBox.CreateRoundRectangle(r, Math.Max(1, Round - 1), CornerRoundMode) : RectPath(r))
            {
                if (PaintingMode == PaintingModes.PathGradient)
                {
                    using (PathGradientBrush pb = new PathGradientBrush(path))
                    {
                        pb.CenterColor = inner;
                        // With a single surround color, every edge point of the path takes c1
                        // while the center takes inner.
                        pb.SurroundColors = new Color[] { c1 };
                        g.FillPath(pb, path);
                    }
                }
                else
                {
                    // The brush rectangle reaches one pixel above and below r, so the path's first
                    // and last rows get the end colors instead of the wrapped band a
                    // LinearGradientBrush can draw at its exact edges.
                    using (LinearGradientBrush lb = new LinearGradientBrush(new Rectangle(r.X, r.Y - 1, r.Width, r.Height + 2), c1, c2, LinearGradientMode.Vertical))
                    {
                        g.FillPath(lb, path);
                    }
                }

                // The shine is skipped while disabled, even when IsGlowShine is set.
                if (IsGlowShine && IsEnable)
                {
                    DrawShine(g, r, path);
                }

                if (IsPressed && IsButtonMode && IsPressInnerShadow)
                {
                    // 눌림 안쪽 그림자: 위쪽에서 아래로 옅어지는 어두운 띠
                    Rectangle top = new Rectangle(r.X, r.Y, r.Width, Math.Max(2, r.Height / 4));
                    // The band is a quarter of the inset height, at least 2 pixels, and fades from
                    // alpha 90 black to transparent; an r height of 40 gives a 10-pixel band.
                    using (LinearGradientBrush sb = new LinearGradientBrush(new Rectangle(top.X, top.Y - 1, top.Width, top.Height + 2), Color.FromArgb(90, Color.Black), Color.FromArgb(0, Color.Black), LinearGradientMode.Vertical))
                    {
                        Region clip = g.Clip;
                        // Clipping to the path keeps the rectangular band from spilling past
                        // rounded corners.
                        g.SetClip(path, CombineMode.Intersect);
                        g.FillRectangle(sb, top);
                        g.Clip = clip;
                    }
                }
            }
            g.SmoothingMode = old;
        }

        /// <summary>
        /// Clips to the fill path and paints a top highlight whose height is ShainRate, clamped to
        /// 0..1, times r.Height, fading from OpacityShainValue to a third of it. For example, a
        /// height of 30 with rate 0.5 and opacity 80 gives 15 pixels fading from alpha 80 to 26.
        /// </summary>
        private void DrawShine(Graphics g, Rectangle r, GraphicsPath path)
        {
            Region clip = g.Clip;
            g.SetClip(path, CombineMode.Intersect);

            // 위쪽 광택
            int shineHeight = (int)(r.Height * Math.Max(0f, Math.Min(1f, ShainRate)));
            if (shineHeight > 0)
            {
                int alpha = Math.Max(0, Math.Min(255, OpacityShainValue));
                Rectangle sr = new Rectangle(r.X, r.Y, r.Width, shineHeight);
                using (LinearGradientBrush lb = new LinearGradientBrush(new Rectangle(sr.X, sr.Y - 1, sr.Width, sr.Height + 2), Color.FromArgb(alpha, Color.White), Color.FromArgb(alpha / 3, Color.White), LinearGradientMode.Vertical))
                {
                    g.FillRectangle(lb, sr);
                }
            }

            // 아래쪽 빛 번짐
            int glow = (int)Math.Max(0, Math.Min(255, OpacityGlowValue));
            // The glow is a path gradient centered on the bottom middle of r, going from
            // OpacityGlowValue (clamped to 0..255, fraction dropped) to fully transparent white at
            // the path's edge.
            using (GraphicsPath gp = UserGroupBox.CreateBottomRadialPath(r))
            using (PathGradientBrush pb = new PathGradientBrush(gp))
            {
                pb.CenterColor = Color.FromArgb(glow, Color.White);
                pb.SurroundColors = new Color[] { Color.FromArgb(0, Color.White) };
                pb.CenterPoint = new PointF(r.X + r.Width / 2f, r.Bottom);
                g.FillPath(pb, gp);
            }
            // Restoring the clip here matters because Draw may next set its own clip for the
            // pressed shadow.
            g.Clip = clip;
        }

        /// <summary>
        /// Returns a new path that the caller must dispose; Draw does this with its using block.
        /// </summary>
        private static GraphicsPath RectPath(Rectangle r)
        {
            GraphicsPath p = new GraphicsPath();
            p.AddRectangle(r);
            return p;
        }
    }
}
