/*
 * A NORVERIXButton that, after the base painting, also draws CornerImage at CornerImageSize near
 * its right edge and centred vertically. Both setters invalidate the button so a change repaints
 * it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 오른쪽 끝에 CornerImage(펼침 표시나 메뉴 아이콘)를 CornerImageSize 크기로 그리는 NORVERIXButton
    /// </summary>
    public class DropDownButton : NORVERIXButton
    {
        private Image cornerImage;
        /// <summary>
        /// Default drawn size is 10 by 13 pixels, whatever the image's own size is.
        /// </summary>
        private Size cornerImageSize = new Size(10, 13);

        [Category("NORVERIX")]
        public Image CornerImage
        {
            get { return cornerImage; }
            set { cornerImage = value; Invalidate(); }
        }

        [Category("NORVERIX")]
        public Size CornerImageSize
        {
            get { return cornerImageSize; }
            set { cornerImageSize = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // Nothing extra is drawn when there is no image or when either side of the size is
            // zero or negative.
            if (cornerImage == null || cornerImageSize.Width <= 0 || cornerImageSize.Height <= 0)
            {
                return;
            }

            // 오른쪽 여백 = 왼쪽 Padding (없으면 10), 세로 가운데
            int margin = Padding.Left > 0 ? Padding.Left : 10;
            // For example, with Width 150, Height 40, no left padding (margin 10) and size 10×13,
            // the image goes at x = 130, y = 13.
            Rectangle r = new Rectangle(Width - margin - cornerImageSize.Width, (Height - cornerImageSize.Height) / 2,
                                        cornerImageSize.Width, cornerImageSize.Height);
            pevent.Graphics.DrawImage(cornerImage, r);
        }
    }
}
