/*
 * Holds the text settings of a UserGroupBox and draws its label through UtilDraw.DrawText. Each
 * DrawText call builds a fresh TextProperty from the current state. For the color, disabled takes
 * priority over pressed, and pressing drops the text style back to Default.
 */
using System.ComponentModel;
using System.Drawing;
using WelleRex.View.KSUserControl;

namespace WelleRex
{
    /// <summary>
    /// UserGroupBox 의 글자 설정과 그리기
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CLabelProperty
    {
        public string Text { get; set; } = string.Empty;
        public Font Font { get; set; } = new Font("맑은 고딕", 10F);
        public Color Color { get; set; } = Color.Black;
        public Color PressColor { get; set; } = Color.White;
        public Color DisableColor { get; set; } = Color.Gainsboro;
        public TextStylesEnum TextStyle { get; set; } = TextStylesEnum.Default;
        public Color TextStyleBackColor { get; set; } = Color.Transparent;
        public Color DisableTextStyleBackColor { get; set; } = Color.DimGray;
        public ContentAlignment ContentAlignText { get; set; } = ContentAlignment.MiddleCenter;
        /// <summary>글자 영역을 옮기는 간격 (가로, 세로)</summary>
        public Size TextGap { get; set; }
        public bool Visible { get; set; } = true;
        public bool IsEnable { get; set; } = true;
        public bool IsPressed { get; set; }

        public void FontSet(Font font)
        {
            // A null font leaves the current one in place.
            if (font != null)
            {
                Font = font;
            }
        }

        public void FontSetSize(float size)
        {
            if (size > 0)
            {
                // Builds a new Font that keeps the family, style and unit; a size of zero or less
                // leaves the font unchanged.
                Font = new Font(Font.FontFamily, size, Font.Style, Font.Unit);
            }
        }

        /// <summary>
        /// 백버퍼(size) 안, 그림자 두께(shOffset)를 뺀 영역에 글자를 그린다
        /// </summary>
        public void DrawText(Graphics g, Size size, Rectangle bounds, int shOffset)
        {
            if (!Visible || string.IsNullOrEmpty(Text))
            {
                return;
            }

            // The text area is the back-buffer size minus the shadow thickness on each side, then
            // shifted by TextGap without shrinking. For example, size 100x40, shOffset 3 and
            // TextGap (2,0) give a rectangle at (5,3) of 94x34.
            Rectangle rect = new Rectangle(shOffset + TextGap.Width, shOffset + TextGap.Height,
                                           size.Width - shOffset * 2, size.Height - shOffset * 2);
            TextProperty tp = new TextProperty();
            tp.Font = Font;
            tp.TextAlignment = ContentAlignText;
            tp.Color = !IsEnable ? DisableColor : (IsPressed ? PressColor : Color);
            tp.TextStyle = IsPressed ? TextStylesEnum.Default : TextStyle;
            // The literal backslash-r-backslash-n characters in Text become a real line break.
            // While disabled, the style back color switches to DisableTextStyleBackColor.
            UtilDraw.DrawText(g, rect, tp, IsEnable ? TextStyleBackColor : DisableTextStyleBackColor,
                              Text.Replace(@"\r\n", System.Environment.NewLine));
        }

        /// <summary>
        /// An ExpandableObjectConverter shows this string on the collapsed property row, so the row
        /// displays the label text.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
