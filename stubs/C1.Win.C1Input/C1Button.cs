// 대역(stand-in): ComponentOne C1.Win.C1Input.C1Button (상용 라이브러리, 여기에는 없음).
// 화면 코드는 Button 기능(FlatStyle, FlatAppearance, Image ...)만 쓴다.
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class C1Button : Button
    {
    }
}
