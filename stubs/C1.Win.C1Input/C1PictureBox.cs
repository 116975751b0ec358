// 대역(stand-in): ComponentOne C1.Win.C1Input.C1PictureBox (상용 라이브러리, 여기에는 없음).
// 화면 코드는 PictureBox 기능과 ISupportInitialize(BeginInit/EndInit) 만 쓴다. PictureBox 가 이미 ISupportInitialize 이다.
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class C1PictureBox : PictureBox
    {
    }
}
