/*
 * Keeps the main window's bottom category bar in step with the app's state. It loads the button
 * images from resources, lays out the version and agent labels at the foot of the form, swaps the
 * connection badge on the home button, and highlights whichever of the three category buttons was
 * chosen. Every member finds its controls by name through a depth-first search of the form's
 * control tree, so nothing is cached and each call walks the tree again. LoadImages must run
 * before InitializeConnectImage, ConnectStateUIChange or the click handlers, because until then
 * the image fields they assign are null.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using C1.Win.C1Input;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using System.IO.Ports;
using System.IO.MemoryMappedFiles;
using System.Runtime.CompilerServices;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Net.NetworkInformation;


namespace WelleRex
{
    public class MainCategoryBarUI
    {
        /// <summary>
        /// Form whose control tree is searched on every call; set once in the constructor.
        /// </summary>
        private Form mainForm;
        /// <summary>
        /// Selected and unselected image pairs for the three category buttons, filled by
        /// LoadImages.
        /// </summary>
        public Image imgClickHome;
        public Image imgNonClickHome;
        public Image imgClickPay;
        public Image imgNonClickPay;
        public Image imgClickOption;
        public Image imgNonClickOption;

        /// <summary>
        /// Corner badges for the home button that show the connection state.
        /// </summary>
        public Image imgDisconnect;
        public Image imgConnect;

        /// <summary>
        /// Background given back to buttons that lose the selection; read from
        /// ColorManager.ButtonGray at construction.
        /// </summary>
        public Color originalButtonBackColor;

        public MainCategoryBarUI(Form form)
        {
            mainForm = form;
            originalButtonBackColor = ColorManager.ButtonGray();
        }

        // 재귀 함수로 지정된 이름의 컨트롤
        private T FindControlRecursive<T>(Control parent , string name) where T : Control
        {
            // Pre-order search: each child is tested before its own subtree, so a match deep under
            // an earlier sibling wins over a later shallow one. Returns null when no control
            // matches both the name and type T, and the callers then throw NullReferenceException
            // on the property set.
            foreach (Control control in parent.Controls)
            {
                // A control with the right name but the wrong type is not returned, but its
                // children are still searched.
                if (control.Name == name && control is T)
                {
                    return control as T;
                }

                // 하위 컨트롤을 재귀적으로 탐색
                T foundControl = FindControlRecursive<T>(control, name);
                if (foundControl != null)
                {
                    return foundControl;
                }
            }
            return null;
        }
        /// <summary>
        /// Must run before any method that assigns these fields to controls.
        /// </summary>
        public void LoadImages()
        {
            imgClickHome = WelleRex.Properties.Resources.img_Click_Home;
            imgNonClickHome = WelleRex.Properties.Resources.img_NonClick_Home;
            imgClickPay = WelleRex.Properties.Resources.img_Click_Pay;
            imgNonClickPay = WelleRex.Properties.Resources.img_NonClick_Pay;
            imgClickOption = WelleRex.Properties.Resources.img_Click_Option;
            imgNonClickOption = WelleRex.Properties.Resources.img_NonClick_Option;
            imgDisconnect = WelleRex.Properties.Resources.img_Disconnect_Corner;
            imgConnect = WelleRex.Properties.Resources.img_Connect_Corner;
        }

        public void SetBottomInfo()
        {
            int lblInfoSeperateX;
            // No reader port puts the separator at y=608 and shows only the daemon version at
            // y=622, with both reader labels hidden. Only the empty string takes this branch; a
            // null ReaderPort goes to the else branch.
            if (SelmelorConfig.Instance.ReaderPort == "")
            {
                FindControlRecursive<Label>(mainForm, "lblInfo_Seperate").Location = new Point(1, 608);
                FindControlRecursive<C1Label>(mainForm, "lblSELMELORVersion").Text = SelmelorConfig.Instance.DaemonVersion;
                FindControlRecursive<C1Label>(mainForm, "lblSELMELORVersion").Location = new Point(15, 622);

                FindControlRecursive<C1Label>(mainForm, "lblConnect_Info1").Visible = FindControlRecursive<C1Label>(mainForm, "lblConnect_Info2").Visible = false;
            }
            else
            {
                // One reader version fills one line, so the separator sits at 590. Two versions
                // are stacked with a newline and need more room, so the separator and label move
                // 20 pixels up, to 570 and 602.
                if (string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderVersion2))
                {
                    FindControlRecursive<Label>(mainForm, "lblInfo_Seperate").Location = new Point(1, 590);
                    FindControlRecursive<C1Label>(mainForm, "lblConnect_Info1").Location = new Point(15, 622);
                    FindControlRecursive<C1Label>(mainForm, "lblConnect_Info1").Text = SelmelorConfig.Instance.ReaderVersion;
                }
                else
                {
                    FindControlRecursive<Label>(mainForm, "lblInfo_Seperate").Location = new Point(1, 570);
                    FindControlRecursive<C1Label>(mainForm, "lblConnect_Info1").Location = new Point(15, 602);
                    FindControlRecursive<C1Label>(mainForm, "lblConnect_Info1").Text = SelmelorConfig.Instance.ReaderVersion + "\n" + SelmelorConfig.Instance.ReaderVersion2;
                }
                FindControlRecursive<C1Label>(mainForm, "lblConnect_Info1").Visible = true;
                FindControlRecursive<C1Label>(mainForm, "lblSELMELORVersion").Text = SelmelorConfig.Instance.DaemonVersion;
                // Provisional spot under the reader label; the centring below replaces it.
                FindControlRecursive<C1Label>(mainForm, "lblSELMELORVersion").Location = new Point(15, FindControlRecursive<C1Label>(mainForm, "lblConnect_Info1").Bottom + 1);

                int lblInfoSeperateBottom = FindControlRecursive<Label>(mainForm, "lblInfo_Seperate").Bottom;
                // Centres the two labels in the space between the separator and y=650. Example:
                // with a separator bottom of 572 there are 78 free pixels, and labels 20 and 36
                // high total 56, so startingY = 572 + 11 = 583. The 3-pixel gap is not part of
                // totalHeight. A negative difference puts startingY above the separator's bottom.
                int availableHeight = 650 - lblInfoSeperateBottom;
                int totalHeight = FindControlRecursive<C1Label>(mainForm, "lblSELMELORVersion").Height + FindControlRecursive<C1Label>(mainForm, "lblConnect_Info1").Height;
                // 총 높이를 고려하여 중앙 위치 계산
                int startingY = lblInfoSeperateBottom + (availableHeight - totalHeight) / 2;
                // Label들의 위치 설정
                FindControlRecursive<C1Label>(mainForm, "lblSELMELORVersion").Top = startingY;
                // The final order has the daemon version on top and the reader label beneath it,
                // the reverse of the provisional placement.
                FindControlRecursive<C1Label>(mainForm, "lblConnect_Info1").Top = FindControlRecursive<C1Label>(mainForm, "lblSELMELORVersion").Bottom + 3;
            }

            // Runs in every branch, and a null agent ID shows as empty text. The agent label is
            // then placed at x=24, 9 pixels above the separator's top, so it follows whichever
            // separator position was chosen above.
            FindControlRecursive<C1Label>(mainForm, "lblAgentID").Text = SelmelorConfig.Instance.DaemonAgentID ?? "";
            // 첫 번째 줄의 Label 위치 설정
            lblInfoSeperateX = 24;

            // 두 번째 줄의 Label 위치 설정
            FindControlRecursive<Label>(mainForm, "lblAgentID").Location = new Point(lblInfoSeperateX, FindControlRecursive<Label>(mainForm, "lblInfo_Seperate").Location.Y - 9);
        }

        // 초기 연결 상태 이미지 설정
        public void InitializeConnectImage()
        {
            // The home button shows the disconnected badge until the first ConnectStateUIChange
            // call.
            FindControlRecursive<HomeButton>(mainForm, "btnMainHome").CornerImage = imgDisconnect;
        }

        // Connect or Disconnect Heart Beat UI
        public void ConnectStateUIChange(bool isConnect)
        {
            // Only the corner badge changes; the main image and colours of the button are left as
            // they are.
            if (isConnect)
            {
                FindControlRecursive<HomeButton>(mainForm, "btnMainHome").CornerImage = imgConnect;
            }
            else
            {
                FindControlRecursive<HomeButton>(mainForm, "btnMainHome").CornerImage = imgDisconnect;
            }
        }

        /// <summary>
        /// Each of the three handlers sets all three buttons: the chosen one gets a white
        /// background and its selected image, and the other two get unselected images and
        /// originalButtonBackColor. Because every button is set, the result does not depend on
        /// which button was selected before.
        /// </summary>
        public void MainHomeClickedUI()
        {
            FindControlRecursive<HomeButton>(mainForm, "btnMainHome").BackColor = ColorManager.White();
            FindControlRecursive<C1.Win.C1Input.C1Button>(mainForm, "btnMainPay").Image = imgNonClickPay;
            FindControlRecursive<C1.Win.C1Input.C1Button>(mainForm, "btnMainOption").Image = imgNonClickOption;
            FindControlRecursive<HomeButton>(mainForm, "btnMainHome").Image = imgClickHome;
            FindControlRecursive<C1Button>(mainForm, "btnMainPay").BackColor = FindControlRecursive<C1Button>(mainForm, "btnMainOption").BackColor = originalButtonBackColor;
        }
        public void MainPaymentClickedUI()
        {
            // The chained assignment turns both the background and the flat border white; the home
            // handler sets no border colour.
            FindControlRecursive<C1Button>(mainForm, "btnMainPay").BackColor = FindControlRecursive<C1Button>(mainForm, "btnMainPay").FlatAppearance.BorderColor = ColorManager.White();

            FindControlRecursive<HomeButton>(mainForm, "btnMainHome").Image = imgNonClickHome;
            FindControlRecursive<C1.Win.C1Input.C1Button>(mainForm, "btnMainOption").Image = imgNonClickOption;
            FindControlRecursive<C1.Win.C1Input.C1Button>(mainForm, "btnMainPay").Image = imgClickPay;
            FindControlRecursive<HomeButton>(mainForm, "btnMainHome").BackColor = FindControlRecursive<C1Button>(mainForm, "btnMainOption").BackColor = originalButtonBackColor;
        }

        public void MainConfigClickedUI()
        {
            FindControlRecursive<HomeButton>(mainForm, "btnMainHome").Image = imgNonClickHome;
            FindControlRecursive<C1.Win.C1Input.C1Button>(mainForm, "btnMainPay").Image = imgNonClickPay;
            FindControlRecursive<C1.Win.C1Input.C1Button>(mainForm, "btnMainOption").Image = imgClickOption;
            // Same as the pay handler: the option button's background and border both become
            // white.
            FindControlRecursive<C1Button>(mainForm, "btnMainOption").BackColor = FindControlRecursive<C1Button>(mainForm, "btnMainOption").FlatAppearance.BorderColor = ColorManager.White();
            FindControlRecursive<HomeButton>(mainForm, "btnMainHome").BackColor = FindControlRecursive<C1Button>(mainForm, "btnMainPay").BackColor = originalButtonBackColor;
        }
    }
}
