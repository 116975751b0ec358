/*
 * Settable data holder for one line of drawn text: position, font, text, alignment, colour, style
 * and style back colour, with defaults of empty text, top-left, black and transparent.
 */
using System.Drawing;

namespace WelleRex
{
    /// <summary>
    /// UserGroupBox 에 덧붙여 그리는 글자 한 줄 (위치/글꼴/색/정렬/꾸밈)
    /// </summary>
    public class KSTextData
    {
        public Point detailLoc { get; set; }
        public Font font { get; set; }
        public string text { get; set; } = string.Empty;
        public ContentAlignment textAlign { get; set; } = ContentAlignment.TopLeft;
        public Color textColor { get; set; } = Color.Black;
        public View.KSUserControl.TextStylesEnum textStyle { get; set; }
        public Color textStyleBackColor { get; set; } = Color.Transparent;
    }
}
