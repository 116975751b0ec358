/*
 * A NORVERIXButton that overlays CornerImage at its native size in the top-right corner, after the
 * base painting, and repaints when the image changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 홈 버튼: 오른쪽 위 모서리에 연결 상태 이미지(CornerImage)를 원래 크기로 겹쳐 그리는 NORVERIXButton
    /// </summary>
    public class HomeButton : NORVERIXButton
    {
        private Image cornerImage;

        [Category("NORVERIX")]
        public Image CornerImage
        {
            get { return cornerImage; }
            set { cornerImage = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (cornerImage != null)
            {
                // With BorderSize 2 the margin is 4, so a 16-pixel-wide image on a 150-wide button
                // is drawn at x = 130, y = 4.
                int margin = BorderSize + 2;
                pevent.Graphics.DrawImage(cornerImage, new Rectangle(Width - margin - cornerImage.Width, margin, cornerImage.Width, cornerImage.Height));
            }
        }
    }
}
