/*
 * Holds one set of text drawing settings (font, color, alignment, style, depth and rotation angle)
 * with defaults, and disposes its font when disposed. The copy constructor copies every setting.
 * The Font is a reference, though, so the copy and the source share one Font object, and disposing
 * either one disposes it for both.
 */
using System;
using System.Drawing;

namespace WelleRex.View.KSUserControl
{
    public class TextProperty : IDisposable
    {
        #region 생성자

        public TextProperty()
        {
     
        }

        public TextProperty(TextProperty p)
        {
            Font = p.Font;
            Color = p.Color;
            TextAlignment = p.TextAlignment;
            TextStyle = p.TextStyle;
            TextStyleDepth = p.TextStyleDepth;
            TextAngle = p.TextAngle;
        }

        #endregion


        #region Properties

        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public ContentAlignment TextAlignment
        {
            get { return _align; }
            set { _align = value; }
        }

        public TextStylesEnum TextStyle
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Depths of zero or less are stored as 1, so the stored depth is always at least 1.
        /// </summary>
        public short TextStyleDepth
        {
            get { return _styleDepth; }
            set
            {
                _styleDepth = value;

                if (value <= 0)
                {
                    _styleDepth = 1;
                }
            }
        }

        /// <summary>
        /// Angles of 360 or more are reset to 0 rather than wrapped, so 360 and 450 both give 0;
        /// negative angles are kept as given.
        /// </summary>
        public int TextAngle
        {
            get { return _rotateAngle; }
            set
            {
                _rotateAngle = value;

                if (value >= 360)
                {
                    _rotateAngle = 0;
                }
            }
        }

        #endregion

        #region 외부 인터페이스 구현
        public void Dispose()
        {
            _font.Dispose();
        }

        #endregion

        #region Field

        private TextStylesEnum _style;
        private Font _font = new Font("맑은 고딕", 10);
        private Color _color = Color.Black;
        private ContentAlignment _align = ContentAlignment.TopLeft;
        private short _styleDepth = 1;
        private int _rotateAngle;

        #endregion
    }
}
