using C1.Win.C1Input;
using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// Holds no controls of its own. All state lives on mainForm's controls, in the image and slide
    /// fields below, or in SelmelorConfig.Instance and Properties.Settings.Default, which several
    /// methods both read and write.
    /// </summary>
    public class MainHomeUI
    {
        /// <summary>
        /// The window every lookup starts from. SetServiceState and the state-window methods also
        /// cast it to MainHome to reach IconWelleRex and SlideTimer, so on those paths the form
        /// passed to the constructor must be a MainHome.
        /// </summary>
        private Form mainForm;
        /// <summary>
        /// Index of the Desktop Window Manager attribute for window corner preference.
        /// SetFormDisplay passes it to DwmSetWindowAttribute together with a
        /// DwmWindowCornerPreference value.
        /// </summary>
        private const int DWMWA_WINDOW_CORNER_PREFERENCE = 33;
        /// <summary>
        /// SetOwner uses it as the SetWindowLong index that replaces the owner handle of a
        /// top-level window.
        /// </summary>
        private const int GWL_HWNDPARENT = -8; // 부모 윈도우 설정 상수
        /// <summary>
        /// Source images that LoadImages takes unscaled from the project resources. Several of them
        /// also feed the resized copies further down, and disposeImages releases the ones it lists.
        /// </summary>
        public Image imgService;
        public Image imgConnect;
        public Image imgStart;
        public Image imgServiceStart;
        public Image imgResizedReset;
        public Image imgPause;
        public Image imgConnectScreen;
        public Image imgDisconnectScreen;
        public Image imgSearch;
        public Image imgReset;
        public Image imgFalseSearch;
        public Image imgFalseReset;
        public Image imgUp;
        public Image imgPointer;
        public Image imgDown;
        public Image imgbtnReset;
        public Image imgArrow;
        /// <summary>
        /// The image the service button shows in its stopped and idle states. SetFormDisplay points
        /// it at resizedImgStart, so it is null until that method has run.
        /// </summary>
        public Image OriginImage;
        public Image imgLoadingGif;
        public Image imgWifi;

        /// <summary>
        /// Scaled copies made in LoadImages at the pixel sizes fixed there. The UI methods assign
        /// these copies to controls, not the originals.
        /// </summary>
        public Image resizedImgService;
        public Image resizedImgStart;

        public Image resizedImgUp;
        public Image resizedImgArrow;

        public Image resizedImgPause;
        public Image resizedImgSearch;

        public Image resizedImgDown;

        /// <summary>
        /// Left positions for lblFlowText, computed in SetFormDisplay. startX is the form's client
        /// width, so the label starts just past the right edge. endX is minus one and a half label
        /// widths: a 200-pixel label gives -(200 + 100) = -300. This class only writes these
        /// values.
        /// </summary>
        public int startX;
        public int endX ;

        /// <summary>
        /// Slide animation state in pixels. currentHeight moves toward targetHeight by 15 per
        /// slideTimerCalled call and positions pnlOption when opening, or btnStateWindow when
        /// closing. btnCurrent moves toward btnTarget and positions btnStateWindow while opening.
        /// </summary>
        public int currentHeight;
        public int targetHeight;
        public int btnTarget;
        public int btnCurrent;
        public int MValX;
        public int MValY;

        /// <summary>
        /// True while pnlOption is shown. changeStateWindow toggles it, dropStateWindow only clears
        /// it, and slideTimerCalled reads it to choose the direction of travel.
        /// </summary>
        private bool isStateWindowOpen = false;


        /// <summary>
        /// Win32 SetWindowLong import used by SetOwner. SetLastError lets a caller read the failure
        /// code through Marshal.GetLastWin32Error after the call.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);


        /// <summary>
        /// DWM import that sets one attribute on a window. The value is passed by reference with
        /// its size in bytes, here the four bytes of an int-backed enum.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref DwmWindowCornerPreference attrValue, int attrSize);

        /// <summary>
        /// Corner styles accepted by the DWM corner preference attribute. The enum's default int
        /// backing matches the sizeof(int) size passed at the call.
        /// </summary>
        private enum DwmWindowCornerPreference
        {
            DWMWCP_DEFAULT = 0,
            DWMWCP_DONOTROUND = 1,
            DWMWCP_ROUND = 2,
            DWMWCP_ROUNDSMALL = 3
        }

        /// <summary>
        /// Created with the instance and applied to mainForm once, in SetFormDisplay.
        /// </summary>
        FormShadow formShadow = new FormShadow();

        /// <summary>
        /// Stores the form only. Nothing is looked up or loaded here, so LoadImages and
        /// SetFormDisplay must run before the state methods have images and fonts to show.
        /// </summary>
        public MainHomeUI(Form form)
        {
            this.mainForm = form;
        }

        /// <summary>
        /// Loads each source image from the resources and builds the scaled copies with the
        /// Bitmap(Image, Size) constructor, which draws the source into a new bitmap of the given
        /// size.
        /// </summary>
        public void LoadImages()
        {
            imgService = Properties.Resources.img_Btn_Connect;
            imgStart = Properties.Resources.img_ServiceStartwh;
            imgPause = Properties.Resources.img_Pausewh;
            imgConnectScreen = Properties.Resources.img_Connect_Screen;
            imgDisconnectScreen = Properties.Resources.img_DisConnect_Screen;
            imgSearch = Properties.Resources.img_Searchwh;
            imgReset = Properties.Resources.img_Reset;
            imgFalseReset = Properties.Resources.img_False_Reset;
            imgUp = Properties.Resources.img_Up;
            imgDown = Properties.Resources.img_Down;
            imgbtnReset = Properties.Resources.img_Resetwh;
            imgArrow = Properties.Resources.img_Right;
            imgLoadingGif = Properties.Resources.loading1;
            // imgPointer is scaled straight from the resource to 15 by 15 and keeps no unscaled
            // field. SetServiceState uses it as the arrow image while the service runs.
            imgPointer = new Bitmap(Properties.Resources.imgPoint, new Size(15, 15));
            // The reset image is shrunk to 21 by 21 for btnDeviceControl; SetDeviceState assigns
            // it in both of its layouts.
            imgResizedReset = new Bitmap(imgbtnReset, new Size(21, 21));
            resizedImgService = new Bitmap(imgService, new Size(12, 13));
            resizedImgStart = new Bitmap(imgStart, new Size(21, 21));
            resizedImgUp = new Bitmap(imgUp, new Size(17, 17));
            resizedImgArrow = new Bitmap(imgArrow, new Size(20, 20));
            resizedImgPause = new Bitmap(imgPause, new Size(20, 20));
            resizedImgSearch = new Bitmap(imgSearch, new Size(20, 20));
            resizedImgDown = new Bitmap(imgDown, new Size(17, 17));

        }


        /// <summary>
        /// Depth-first search of parent's control tree in Controls order. Each child is tested
        /// before its own children are searched, and the first control whose Name matches and which
        /// is a T is returned. A control with the right name but another type is skipped, and the
        /// search goes on inside it and then its siblings. Returns null when nothing matches,
        /// including when parent has no children; the callers in this class dereference the result
        /// directly.
        /// </summary>
        private T FindControlRecursive<T>(Control parent, string name) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                // Names are compared with string ==, so the match is exact and case-sensitive.
                if (control.Name == name && control is T)
                {
                    return control as T;
                }

                // Every child is recursed into, including leaf controls, which return null at once
                // from the empty loop.
                T foundControl = FindControlRecursive<T>(control, name);
                if (foundControl != null)
                {
                    return foundControl;
                }
            }
            return null;
        }
        /// <summary>
        /// Fills in first-run defaults in the persisted settings and saves them. An empty form
        /// background colour triggers the three colour defaults. DaemonPos strings of "-1" and "-1"
        /// are replaced by the centre of the primary screen's working area for a DummyPaymentDlg.
        /// PIN or Sign coordinates of 0 and 0 are replaced by the centre for a DummyPinpad or
        /// DummySignpad. Each dummy form is created only to read its size and is disposed by its
        /// using block.
        /// </summary>
        public void LoadDefaultDisplay()
        {
            // The three colours are reset together, and only when the stored background colour
            // equals Color.Empty, so the title and info colours are never defaulted on their own.
            if(Properties.Settings.Default.Payment_Form_BackColor == System.Drawing.Color.Empty)
            {
                Properties.Settings.Default.Payment_Form_BackColor = ColorManager.ConfigBlack1();
                Properties.Settings.Default.Payment_Form_TitleForeColor = ColorManager.Silver();
                Properties.Settings.Default.Payment_Form_InfoForeColor = ColorManager.White();
            }
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;

            if (SelmelorConfig.Instance.DaemonPos_x == "-1" && SelmelorConfig.Instance.DaemonPos_y == "-1")
            {
                using (DummyPaymentDlg dp = new DummyPaymentDlg())
                {
                    // Centring example: a working area of 1920 by 1040 and a dialog of 400 by 300
                    // give (1520 / 2, 740 / 2) = (760, 370). Integer division drops a half pixel,
                    // and a dialog larger than the area gives a negative coordinate.
                    int centerX = (workingArea.Width - dp.Width) / 2;
                    int centerY = (workingArea.Height - dp.Height) / 2;
                    // The daemon position is stored as strings in SelmelorConfig, unlike the
                    // integer PIN and Sign settings, so it is converted before it is stored.
                    string tempX = Convert.ToString(centerX);
                    string tempY = Convert.ToString(centerY);

                    SelmelorConfig.Instance.DaemonPos_x = tempX;
                    SelmelorConfig.Instance.DaemonPos_y = tempY;
                }
            }
            // Both coordinates must be zero here. A saved position with only one zero coordinate
            // is kept by this method, while SetFormDisplay recentres it.
            if (Properties.Settings.Default.PIN_X == 0 && Properties.Settings.Default.PIN_Y == 0)
            {
                using (DummyPinpad dp = new DummyPinpad())
                {
                    int centerX = (workingArea.Width - dp.Width) / 2;
                    int centerY = (workingArea.Height - dp.Height) / 2;

                    Properties.Settings.Default.PIN_X = centerX;
                    Properties.Settings.Default.PIN_Y = centerY;
                }
            }
            if (Properties.Settings.Default.Sign_X == 0 && Properties.Settings.Default.Sign_Y == 0)
            {
                using (DummySignpad dp = new DummySignpad())
                {
                    int centerX = (workingArea.Width - dp.Width) / 2;
                    int centerY = (workingArea.Height - dp.Height) / 2;

                    Properties.Settings.Default.Sign_X = centerX;
                    Properties.Settings.Default.Sign_Y = centerY;
                }
            }
            // Save persists Properties.Settings; SelmelorConfig is only assigned in this method,
            // not saved.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Applies the one-off look of the form: layout fixes when the form is exactly 903 by 690,
        /// square corners, button images, window icon, the flow-text start position, the shadow,
        /// fallback positions based on the main form's own size, and finally fonts through
        /// FontApply. LoadImages must run first, because the images assigned here, including
        /// OriginImage, come from its fields.
        /// </summary>
        public void SetFormDisplay()
        {
            using (Graphics graphics = mainForm.CreateGraphics())
            {
                float dpiX = graphics.DpiX;
                float dpiY = graphics.DpiY;
                float scaleX = mainForm.Width / dpiX;
                float scaleY = mainForm.Height / dpiY;

                // The layout fixes apply to this exact size only; any other size leaves the
                // designer layout untouched. pnlOption is hidden and parked at y = 503, the same
                // value changeStateWindow uses as its opening target.
                if (mainForm.Width == 903 && mainForm.Height == 690)
                {
                    this.FindControlRecursive<Label>(mainForm, "lblSeperateLine3").Width = 903;
                    this.FindControlRecursive<Label>(mainForm, "lblSeperateLine").Height = 184;
                    this.FindControlRecursive<Label>(mainForm, "lblSeperateLine2").Height = 184;
                    this.FindControlRecursive<Label>(mainForm, "lblBckSeperate").Width = 149;
                    this.FindControlRecursive<Label>(mainForm, "lblBckSeperate").Height = 25;
                    this.FindControlRecursive<Label>(mainForm, "lblBckSeperate").Location = new Point(1, 677);
                    this.FindControlRecursive<Label>(mainForm, "lblBckSeperate").BringToFront();
                    this.FindControlRecursive<Panel>(mainForm, "pnlOption").Visible = false;
                    this.FindControlRecursive<Panel>(mainForm, "pnlOption").Width = mainForm.Width;
                    this.FindControlRecursive<Panel>(mainForm, "pnlOption").Height = 189;
                    this.FindControlRecursive<Panel>(mainForm, "pnlOption").Location = new Point(0, 503);
                }
            }

            DwmWindowCornerPreference preference = DwmWindowCornerPreference.DWMWCP_DONOTROUND; // 직각으로 변경
            // Uses mainForm.Handle, which creates the window handle if it does not exist yet, so
            // the attribute can be set before the form is shown.
            DwmSetWindowAttribute(mainForm.Handle, DWMWA_WINDOW_CORNER_PREFERENCE, ref preference, sizeof(int));



            this.FindControlRecursive<Label>(mainForm, "lblArrow").Image = resizedImgArrow;
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnReaderConnect").Image = resizedImgService;
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnCATConnect").Image = resizedImgService;
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnSignPadConnect").Image = resizedImgService;
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnStateWindow").Image = resizedImgUp;
            OriginImage = resizedImgStart;
            // Icon.FromHandle wraps the HICON that GetHicon creates from the resource bitmap
            // without taking ownership of it.
            mainForm.Icon = null;
            mainForm.Icon = Icon.FromHandle(Properties.Resources.WELLEREX_Icon.GetHicon());


            // With a client width of 903 the label starts at Left = 903, just off the right edge.
            startX = mainForm.ClientSize.Width;
            // The label is looked up twice, and both lookups read its width as it is at this
            // moment, before FontApply changes its font further down.
            endX = -(this.FindControlRecursive<Label>(mainForm, "lblFlowText").Width + this.FindControlRecursive<Label>(mainForm, "lblFlowText").Width / 2);
            this.FindControlRecursive<Label>(mainForm, "lblFlowText").Left = startX;

            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").FlatAppearance.BorderColor = ColorManager.White();

            formShadow.ApplyShadow(mainForm);

            // These centre values use mainForm's own size, not a dialog's, and serve as the
            // fallback for all three saved positions below.
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            int centerX = (workingArea.Width - mainForm.Width) / 2;
            int centerY = (workingArea.Height - mainForm.Height) / 2;

            // Here the daemon position fallback is triggered by "0" and "0"; LoadDefaultDisplay
            // handles "-1" and "-1". A first run already resolved there normally leaves non-zero
            // strings, so nothing is overwritten here.
            if(SelmelorConfig.Instance.DaemonPos_x == "0" && SelmelorConfig.Instance.DaemonPos_y == "0")
            {
                SelmelorConfig.Instance.DaemonPos_x = centerX.ToString();
                SelmelorConfig.Instance.DaemonPos_y = centerY.ToString();
            }
            
            // Unlike LoadDefaultDisplay this test uses ||, so one zero coordinate is enough to
            // recentre both: a saved (0, 250) becomes the main form's centre.
            if(Properties.Settings.Default.Sign_X == 0 || Properties.Settings.Default.Sign_Y == 0)
            {
                Properties.Settings.Default.Sign_X = centerX;
                Properties.Settings.Default.Sign_Y = centerY;
            }

            if (Properties.Settings.Default.PIN_X == 0 || Properties.Settings.Default.PIN_Y == 0)
            {
                Properties.Settings.Default.PIN_X = centerX;
                Properties.Settings.Default.PIN_Y = centerY;
            }

            Properties.Settings.Default.Save();

            // Fonts are set last, after images and positions.
            FontApply();
        }

        /// <summary>
        /// Assigns shared fonts from FontManager to named controls, grouped by style. Regular 9
        /// goes to the menu buttons, port and baud labels and info labels. The button font goes to
        /// the service and device control buttons, bold 10 to the device titles and connect
        /// buttons, bold 11 to the device boxes and status lines, and bold 8 to the sub-lines and
        /// the state-window button. commonFont is reused, so every control in a group receives the
        /// object returned by one FontManager call. Some controls are fetched into locals before
        /// the font is chosen and others inline; both go through FindControlRecursive and throw if
        /// a name is missing.
        /// </summary>
        private void FontApply()
        {
            // btnMainHome is searched as a HomeButton, so a control with this name but another
            // type is passed over.
            HomeButton btnMainHome = this.FindControlRecursive<HomeButton>(mainForm, "btnMainHome");
            Font commonFont;
            commonFont = FontManager.Regular9Font();
            this.FindControlRecursive<C1Button>(mainForm, "btnMainPay").Font = commonFont;
            this.FindControlRecursive<C1Button>(mainForm, "btnMainOption").Font = commonFont;
            btnMainHome.Font = commonFont;





            NORVERIXButton btnDeviceControl = this.FindControlRecursive<NORVERIXButton>(mainForm, "btnDeviceControl");

            commonFont = FontManager.RegularBtn12Font();
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Font = commonFont;
            btnDeviceControl.Font = commonFont;

            C1Label lblReaderBaudRate = this.FindControlRecursive<C1Label>(mainForm, "lblReaderBaudRate");
            C1Label lblReaderPort = this.FindControlRecursive<C1Label>(mainForm, "lblReaderPort");
            C1Label lblSignPadBaudRate = this.FindControlRecursive<C1Label>(mainForm, "lblSignPadBaudRate");
            C1Label lblSignPadPort = this.FindControlRecursive<C1Label>(mainForm, "lblSignPadPort");

            commonFont = FontManager.Regular9Font();
            this.FindControlRecursive<C1Label>(mainForm, "lblCATBaudRate").Font = commonFont;
            this.FindControlRecursive<C1Label>(mainForm, "lblCATPort").Font = commonFont;

            lblSignPadPort.Font = commonFont;

            lblSignPadBaudRate.Font = commonFont;
            lblReaderPort.Font = commonFont;
            lblReaderBaudRate.Font = commonFont;

            C1Label lblReader = this.FindControlRecursive<C1Label>(mainForm, "lblReader");

            commonFont = FontManager.BoldrBtn10Font();
            this.FindControlRecursive<C1Label>(mainForm, "lblSignPad").Font = commonFont;
            this.FindControlRecursive<C1Label>(mainForm, "lblCAT").Font = commonFont;

            lblReader.Font = commonFont;


            NORVERIXButton btnCATConnect = this.FindControlRecursive<NORVERIXButton>(mainForm, "btnCATConnect");

            commonFont = FontManager.BoldrBtn10Font();
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnReaderConnect").Font = commonFont;
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnSignPadConnect").Font = commonFont;

            btnCATConnect.Font = commonFont;

            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnStateWindow").Font = FontManager.Bold8Font();

            RoundLabel lblPaymentDevice = this.FindControlRecursive<RoundLabel>(mainForm, "lblPaymentDevice");

            commonFont = FontManager.Bold11Font();
            this.FindControlRecursive<RoundLabel>(mainForm, "lblSignPadDevice").Font = commonFont;
            this.FindControlRecursive<RoundLabel>(mainForm, "lblApproveEnv").Font = commonFont;

            lblPaymentDevice.Font = commonFont;

            // lblAgentID is the only control here that gets the bold 10 font from Bold10Font,
            // separate from the BoldrBtn10Font group.
            this.FindControlRecursive<C1Label>(mainForm, "lblAgentID").Font = FontManager.Bold10Font();

            C1Label lblSELMELORVersion = this.FindControlRecursive<C1Label>(mainForm, "lblSELMELORVersion");

            commonFont = FontManager.Regular9Font();
            this.FindControlRecursive<C1Label>(mainForm, "lblConnect_Info1").Font = commonFont;
            this.FindControlRecursive<C1Label>(mainForm, "lblConnect_Info2").Font = commonFont;

            lblSELMELORVersion.Font = commonFont;

            // The scrolling text label takes its own regular 12 font.
            this.FindControlRecursive<Label>(mainForm, "lblFlowText").Font = FontManager.Regular12Font();

            C1Label lblDeviceStatus = this.FindControlRecursive<C1Label>(mainForm, "lblDeviceStatus");

            commonFont = FontManager.MainFont();
            this.FindControlRecursive<C1Label>(mainForm, "lblServiceStatus").Font = commonFont;

            lblDeviceStatus.Font = commonFont;

            WelleRexLabel lblDevStatus1 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1");
            WelleRexLabel lblDevStatus2_1 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1");
            WelleRexLabel lblDevStatus2_2 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2");
            WelleRexLabel lblDevStatus3_1 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_1");
            WelleRexLabel lblDevStatus3_2 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_2");
            WelleRexLabel lblDevStatus3_3 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_3");

            commonFont = FontManager.Bold11Font();
            this.FindControlRecursive<C1Label>(mainForm, "lblSignStatus").Font = commonFont;
            this.FindControlRecursive<C1Label>(mainForm, "lblServerStatus").Font = commonFont;

            lblDevStatus3_2.Font = commonFont;
            lblDevStatus3_3.Font = commonFont;
            lblDevStatus3_1.Font = commonFont;
            lblDevStatus2_2.Font = commonFont;
            lblDevStatus2_1.Font = commonFont;
            lblDevStatus1.Font = commonFont;

            WelleRexLabel lblDevStatus1_Sub1 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1_Sub1");
            WelleRexLabel lblDevStatus1_Sub2 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1_Sub2");
            WelleRexLabel lblDevStatus2_1_Sub1 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1_Sub1");
            WelleRexLabel lblDevStatus2_1_Sub2 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1_Sub2");
            WelleRexLabel lblDevStatus2_2_Sub1 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2_Sub1");
            WelleRexLabel lblDevStatus2_2_Sub2 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2_Sub2");
            WelleRexLabel lblDevStatus3_1_Sub1 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_1_Sub1");
            WelleRexLabel lblDevStatus3_1_Sub2 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_1_Sub2");
            WelleRexLabel lblDevStatus3_2_Sub1 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_2_Sub1");
            WelleRexLabel lblDevStatus3_2_Sub2 = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_2_Sub2");

            commonFont = FontManager.Bold8Font();
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_3_Sub1").Font = commonFont;
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_3_Sub2").Font = commonFont;

            lblDevStatus3_2_Sub2.Font = commonFont;
            lblDevStatus3_2_Sub1.Font = commonFont;
            lblDevStatus3_1_Sub2.Font = commonFont;
            lblDevStatus3_1_Sub1.Font = commonFont;
            lblDevStatus2_2_Sub2.Font = commonFont;
            lblDevStatus2_2_Sub1.Font = commonFont;
            lblDevStatus2_1_Sub2.Font = commonFont;
            lblDevStatus2_1_Sub1.Font = commonFont;
            lblDevStatus1_Sub2.Font = commonFont;
            lblDevStatus1_Sub1.Font = commonFont;
        }

        /// <summary>
        /// Redraws the whole home screen for the service state. It first runs SetDeviceState to lay
        /// out the device area. Then either the stopped branch restores the stopped look,
        /// re-enables the device combo boxes, connect buttons and reset buttons, and returns early,
        /// or the running branch moves the status picture and texts, switches the service button to
        /// a pause image and locks the device settings. Because SetDeviceState runs first, the
        /// running branch overrides some of the positions and texts it just set.
        /// </summary>
        public void SetServiceState(bool isServiceConneted)
        {
            SetDeviceState();

            // blackColor is only a scratch value for chained assignments. C# assigns right to left
            // and each assignment yields its value, so a.BorderColor2 = a.BorderColor = blackColor
            // = X sets all three to X.
            Color blackColor;
            if (!isServiceConneted)
            {
                this.FindControlRecursive<Panel>(mainForm, "pnlFlowText").BackColor = ColorManager.MainGray3();
                this.FindControlRecursive<C1PictureBox>(mainForm, "pboServiceStatus").BackgroundImage = imgDisconnectScreen;
                // In the stopped state the picture is 95 by 105 and keeps the location
                // SetDeviceState just gave it.
                this.FindControlRecursive<C1PictureBox>(mainForm, "pboServiceStatus").Size = new Size(95, 105);
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Image = OriginImage;
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Text = "서비스시작";

                // The stopped look uses Silver fill and border for the three device boxes and a
                // fixed light RGB(242, 246, 245) border for their outlines. The running branch
                // sets the same boxes to CIBlack2.
                this.FindControlRecursive<RoundLabel>(mainForm, "lblPaymentDevice").BorderColor2 = this.FindControlRecursive<RoundLabel>(mainForm, "lblPaymentDevice").BorderColor = blackColor = ColorManager.Silver();
                this.FindControlRecursive<RoundLabel>(mainForm, "lblPaymentDevice").BackColor = blackColor;
                this.FindControlRecursive<RoundLabel>(mainForm, "deviceOutLine").BorderColor2 = blackColor = Color.FromArgb(242, 246, 245);
                this.FindControlRecursive<RoundLabel>(mainForm, "deviceOutLine").BorderColor = blackColor;
                this.FindControlRecursive<RoundLabel>(mainForm, "lblSignPadDevice").BorderColor = this.FindControlRecursive<RoundLabel>(mainForm, "lblSignPadDevice").BorderColor2 = blackColor = ColorManager.Silver();
                this.FindControlRecursive<RoundLabel>(mainForm, "lblSignPadDevice").BackColor = blackColor;
                this.FindControlRecursive<RoundLabel>(mainForm, "signPadOutLine").BorderColor2 = blackColor = Color.FromArgb(242, 246, 245);
                this.FindControlRecursive<RoundLabel>(mainForm, "signPadOutLine").BorderColor = blackColor;
                this.FindControlRecursive<RoundLabel>(mainForm, "lblApproveEnv").BorderColor = this.FindControlRecursive<RoundLabel>(mainForm, "lblApproveEnv").BorderColor2 = blackColor = ColorManager.Silver();
                this.FindControlRecursive<RoundLabel>(mainForm, "lblApproveEnv").BackColor = blackColor;
                this.FindControlRecursive<RoundLabel>(mainForm, "approveOutLine").BorderColor2 = blackColor = Color.FromArgb(242, 246, 245);
                this.FindControlRecursive<RoundLabel>(mainForm, "approveOutLine").BorderColor = blackColor;

                // The port and baud rate pickers, connect buttons and reset buttons are editable
                // only while the service is stopped; the running branch disables the same set.
                this.FindControlRecursive<WelleRexComboBox>(mainForm, "cmbCATBaudRate").Enabled = true;
                this.FindControlRecursive<WelleRexComboBox>(mainForm, "cmbCATPort").Enabled = true;
                this.FindControlRecursive<WelleRexComboBox>(mainForm, "cmbReaderBaudRate").Enabled = true;
                this.FindControlRecursive<WelleRexComboBox>(mainForm, "cmbReaderPort").Enabled = true;
                this.FindControlRecursive<WelleRexComboBox>(mainForm, "cmbSignPadBaudRate").Enabled = true;
                this.FindControlRecursive<WelleRexComboBox>(mainForm, "cmbSignPadPort").Enabled = true;
                this.FindControlRecursive<C1Label>(mainForm, "lblArrow").Visible = true;
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnCATConnect").Enabled = true;
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnReaderConnect").Enabled = true;
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnSignPadConnect").Enabled = true;

                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnResetCAT").Enabled = true;
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnResetReader").Enabled = true;
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnResetSign").Enabled = true;
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnDeviceControl").Visible = true;

                // The chained assignment gives all three reset buttons the enabled reset image.
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnResetCAT").BackgroundImage = this.FindControlRecursive<NORVERIXButton>(mainForm, "btnResetReader").BackgroundImage = this.FindControlRecursive<NORVERIXButton>(mainForm, "btnResetSign").BackgroundImage = imgReset;

                ((MainHome)mainForm).IconWelleRex.Text = "WelleRex 서비스 중지됨";

                this.FindControlRecursive<Label>(mainForm, "lblArrow").Image = resizedImgArrow;

                // Returning here keeps the running-state layout below from overwriting the stopped
                // look.
                return;
            }

            // The running layout enlarges the picture to 105 by 145, places it at (315, 32) and
            // then lifts it by 5 pixels, so its final top is 27.
            this.FindControlRecursive<C1PictureBox>(mainForm, "pboServiceStatus").Size = new Size(105,145);
            this.FindControlRecursive<C1PictureBox>(mainForm, "pboServiceStatus").Location = new Point(315, 32);
            this.FindControlRecursive<C1PictureBox>(mainForm, "pboServiceStatus").BackgroundImage = imgConnectScreen;
            this.FindControlRecursive<C1PictureBox>(mainForm, "pboServiceStatus").Top = this.FindControlRecursive<C1PictureBox>(mainForm, "pboServiceStatus").Top - 5;

            // If the option panel is open, PerformClick raises btnStateWindow's Click event, so
            // whatever handler the form attached runs as if the user had pressed the button.
            if (isStateWindowOpen)
            {
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnStateWindow").PerformClick();
            }

            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnDeviceControl").ForeColor = ColorManager.White();
            this.FindControlRecursive<C1Label>(mainForm, "lblServiceStatus").Text = "WelleRex 서비스가 실행 중 입니다";
            this.FindControlRecursive<C1Label>(mainForm, "lblServiceStatus").Location = new Point(98, 200);
            this.FindControlRecursive<C1Label>(mainForm, "lblServiceStatus").ForeColor = ColorManager.CIBlack2();

            // The device line now tells the user to stop the service before changing devices,
            // replacing the text SetDeviceState set.
            this.FindControlRecursive<C1Label>(mainForm, "lblDeviceStatus").Text = "디바이스 재설정을 위해서는 서비스중지를 해주세요";
            this.FindControlRecursive<C1Label>(mainForm, "lblDeviceStatus").ForeColor = ColorManager.Gray();
            // Centres lblDeviceStatus under the combined width of the status label and the service
            // button, 10 pixels below the status label. For example, X 98, widths 250 and 110, and
            // a 200-wide device label give 98 + (250 + 110 - 200) / 2 = 178. Widths are read as
            // they are at this moment, after the texts set above.
            this.FindControlRecursive<C1Label>(mainForm, "lblDeviceStatus").Location = new Point(this.FindControlRecursive<C1Label>(mainForm, "lblServiceStatus").Location.X + ((this.FindControlRecursive<C1Label>(mainForm, "lblServiceStatus").Width + this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Width - this.FindControlRecursive<C1Label>(mainForm, "lblDeviceStatus").Width) / 2), this.FindControlRecursive<C1Label>(mainForm, "lblServiceStatus").Bottom + 10);

            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Text = "서비스중지";
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Image = resizedImgPause;
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Location = new Point(489, 200);
            // While running, the service button gets CIBlack2 fill and borders and white text, and
            // is enabled whatever SetDeviceState decided.
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").BackColor = this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").BorderColor2 = this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").BorderColor = ColorManager.CIBlack2();
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Enabled = true;
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").ForeColor = ColorManager.White();

            // lblArrow is searched as a Label here and as a C1Label on the next line, so the
            // control with that name must satisfy both type checks, or one lookup returns null.
            this.FindControlRecursive<Label>(mainForm, "lblArrow").Image = imgPointer;
            // Puts the pointer image just left of lblDeviceStatus, overlapping it by 3 pixels and
            // 3 pixels below its top.
            this.FindControlRecursive<C1Label>(mainForm, "lblArrow").Location = new Point(this.FindControlRecursive<C1Label>(mainForm, "lblDeviceStatus").Left - this.FindControlRecursive<C1Label>(mainForm, "lblArrow").Width + 3, this.FindControlRecursive<C1Label>(mainForm, "lblDeviceStatus").Location.Y + 3);


            this.FindControlRecursive<RoundLabel>(mainForm, "lblPaymentDevice").BorderColor2 = this.FindControlRecursive<RoundLabel>(mainForm, "lblPaymentDevice").BorderColor = blackColor = ColorManager.CIBlack2();
            this.FindControlRecursive<RoundLabel>(mainForm, "lblPaymentDevice").BackColor = blackColor;
            this.FindControlRecursive<RoundLabel>(mainForm, "deviceOutLine").BorderColor2 = blackColor = Color.FromArgb(242, 246, 245);
            this.FindControlRecursive<RoundLabel>(mainForm, "deviceOutLine").BorderColor = blackColor;
            this.FindControlRecursive<RoundLabel>(mainForm, "lblSignPadDevice").BorderColor = this.FindControlRecursive<RoundLabel>(mainForm, "lblSignPadDevice").BorderColor2 = blackColor = ColorManager.CIBlack2();
            this.FindControlRecursive<RoundLabel>(mainForm, "lblSignPadDevice").BackColor = blackColor;
            this.FindControlRecursive<RoundLabel>(mainForm, "signPadOutLine").BorderColor2 = blackColor = Color.FromArgb(242, 246, 245);
            this.FindControlRecursive<RoundLabel>(mainForm, "signPadOutLine").BorderColor = blackColor;
            this.FindControlRecursive<RoundLabel>(mainForm, "lblApproveEnv").BorderColor = this.FindControlRecursive<RoundLabel>(mainForm, "lblApproveEnv").BorderColor2 = blackColor = ColorManager.CIBlack2();
            this.FindControlRecursive<RoundLabel>(mainForm, "lblApproveEnv").BackColor = blackColor;
            this.FindControlRecursive<RoundLabel>(mainForm, "approveOutLine").BorderColor2 = blackColor = Color.FromArgb(242, 246, 245);
            this.FindControlRecursive<RoundLabel>(mainForm, "approveOutLine").BorderColor = blackColor;

            // The flow-text strip is CIBlack2 while running and MainGray3 while stopped.
            this.FindControlRecursive<Panel>(mainForm, "pnlFlowText").BackColor = ColorManager.CIBlack2();


            this.FindControlRecursive<WelleRexComboBox>(mainForm, "cmbCATBaudRate").Enabled = false;
            this.FindControlRecursive<WelleRexComboBox>(mainForm, "cmbCATPort").Enabled = false;
            this.FindControlRecursive<WelleRexComboBox>(mainForm, "cmbReaderBaudRate").Enabled = false;
            this.FindControlRecursive<WelleRexComboBox>(mainForm, "cmbReaderPort").Enabled = false;
            this.FindControlRecursive<WelleRexComboBox>(mainForm, "cmbSignPadBaudRate").Enabled = false;
            this.FindControlRecursive<WelleRexComboBox>(mainForm, "cmbSignPadPort").Enabled = false;
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnCATConnect").Enabled = false;
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnReaderConnect").Enabled = false;
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnSignPadConnect").Enabled = false;


            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnResetCAT").Enabled = false;
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnResetReader").Enabled = false;
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnResetSign").Enabled = false;
            // btnDeviceControl is hidden while running; the stopped branch shows it again.
            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnDeviceControl").Visible = false;

            this.FindControlRecursive<NORVERIXButton>(mainForm, "btnResetCAT").BackgroundImage = this.FindControlRecursive<NORVERIXButton>(mainForm, "btnResetReader").BackgroundImage = this.FindControlRecursive<NORVERIXButton>(mainForm, "btnResetSign").BackgroundImage = imgFalseReset;

            ((MainHome)mainForm).IconWelleRex.Text = "WelleRex 서비스 실행중";
        }


        /// <summary>
        /// Chooses between two layouts from the saved ports. When ReaderPort, ReaderPort2 and
        /// CatPort are all exactly "", the screen asks for a device connection, offers automatic
        /// connection on btnDeviceControl and hides pnlConnectState. Otherwise it shows the
        /// connection-complete layout, fills the summary through SetMainStatusInfo and shows
        /// pnlConnectState. A null port is not equal to "", so a null in any of the three leads to
        /// the second layout.
        /// </summary>
        public void SetDeviceState()
        {
            if (SelmelorConfig.Instance.ReaderPort == "" && SelmelorConfig.Instance.ReaderPort2 == "" && SelmelorConfig.Instance.CatPort == "")
            {
                // BringToFront reorders siblings within their parent; pnlMenuBar is raised last,
                // so it ends above pnlInfoText when they share a parent.
                this.FindControlRecursive<Panel>(mainForm, "pnlInfoText").BringToFront();
                this.FindControlRecursive<Panel>(mainForm, "pnlMenuBar").BringToFront();
                // pboServiceStatus is searched as a PictureBox here, while SetServiceState
                // searches it as a C1PictureBox, so the same control must pass both type checks.
                this.FindControlRecursive<PictureBox>(mainForm, "pboServiceStatus").Location = new Point(321, 132);
                this.FindControlRecursive<C1Label>(mainForm, "lblDeviceStatus").Text = "디바이스 연결이 필요합니다";
                this.FindControlRecursive<C1Label>(mainForm, "lblDeviceStatus").ForeColor = ColorManager.Gray();
                this.FindControlRecursive<C1Label>(mainForm, "lblDeviceStatus").Location = new Point(127, 274);

                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnDeviceControl").Text = "자동연결";
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnDeviceControl").Image = imgResizedReset;
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnDeviceControl").Location = new Point(493, 271);

                this.FindControlRecursive<C1Label>(mainForm, "lblServiceStatus").Text = "서비스 시작이 가능합니다";
                this.FindControlRecursive<C1Label>(mainForm, "lblServiceStatus").ForeColor = ColorManager.Gainsboro();
                this.FindControlRecursive<C1Label>(mainForm, "lblServiceStatus").Location = new Point(127, 318);

                // With no device port set, the service can still be started when CatUseAdslPort
                // holds a value: the button is enabled and drawn in Gray. Otherwise it is disabled
                // and drawn in MainGray2. Both cases place it at (493, 318).
                if (!string.IsNullOrEmpty(SelmelorConfig.Instance.CatUseAdslPort))
                {
                    this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Enabled = true;
                    this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Image = OriginImage;
                    this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").BackColor = this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").BorderColor2 = this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").BorderColor = ColorManager.Gray();
                    this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").ForeColor = ColorManager.White();
                    this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Location = new Point(493, 318);
                }
                else
                {
                    this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Enabled = false;
                    this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Image = OriginImage;
                    this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").BackColor = this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").BorderColor2 = this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").BorderColor = ColorManager.MainGray2();
                    this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").ForeColor = ColorManager.White();
                    this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Location = new Point(493, 318);
                }
                this.FindControlRecursive<Panel>(mainForm, "pnlConnectState").Visible = false;
                this.FindControlRecursive<Label>(mainForm, "lblArrow").Location = new Point(113, 280);
            }
            else
            {
                // With at least one port set, the service button is always enabled, in Gray, at
                // (489, 234).
                this.FindControlRecursive<PictureBox>(mainForm, "pboServiceStatus").Location = new Point(326, 48);
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Enabled = true;
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Image = OriginImage;
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").BackColor = this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").BorderColor2 = this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").BorderColor = ColorManager.Gray();
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnServiceControl").Location = new Point(489, 234);
                this.FindControlRecursive<C1Label>(mainForm, "lblDeviceStatus").Text = "디바이스 연결 완료";
                this.FindControlRecursive<C1Label>(mainForm, "lblDeviceStatus").ForeColor = ColorManager.Gainsboro();
                this.FindControlRecursive<C1Label>(mainForm, "lblDeviceStatus").Location = new Point(119, 190);

                // "초기화" has three characters, so btnDeviceSearchPaint uses its short-text factor
                // if it paints this button; "자동연결" in the other layout has four characters.
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnDeviceControl").Text = "초기화";
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnDeviceControl").Image = imgResizedReset;
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnDeviceControl").Location = new Point(489, 187);

                this.FindControlRecursive<C1Label>(mainForm, "lblServiceStatus").Text = "서비스 시작이 가능합니다";
                this.FindControlRecursive<C1Label>(mainForm, "lblServiceStatus").ForeColor = ColorManager.Gray();
                this.FindControlRecursive<C1Label>(mainForm, "lblServiceStatus").Location = new Point(119, 234);

                // SetMainStatusInfo runs before pnlConnectState is brought forward and shown, so
                // the panel appears with its labels already filled.
                SetMainStatusInfo();


                this.FindControlRecursive<Panel>(mainForm, "pnlConnectState").BringToFront();
                this.FindControlRecursive<Panel>(mainForm, "pnlMenuBar").BringToFront();
                this.FindControlRecursive<Panel>(mainForm, "pnlConnectState").Visible = true;
                this.FindControlRecursive<Label>(mainForm, "lblArrow").Location = new Point(107, 239);
            }
        }
        /// <summary>
        /// Fills the status panel from SelmelorConfig after clearing it. It counts the ports set
        /// among ReaderPort, ReaderPort2 and CatPort and shows the label group for one, two or
        /// three devices; with zero devices no group is filled. It then builds the signing text for
        /// lblSignStatus and the server text for lblServerStatus, and centres each label vertically
        /// within its outline.
        /// </summary>
        public void SetMainStatusInfo()
        {
            ClearDeviceStateInfo();

            string deviceText = "";
            bool isPin = false;
            int deviceCount = 0;
            bool isCat = false;
            // Example: ReaderPort "COM3", ReaderPort2 empty and CatPort "COM5" give deviceCount 2
            // with isCat true, so the two-device group shows the reader first and the terminal
            // second.
            if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort))
            {
                deviceCount++;
            }
            if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort2))
            {
                deviceCount++;
            }
            if (!string.IsNullOrEmpty(SelmelorConfig.Instance.CatPort))
            {
                deviceCount++;
                isCat = true;
            }
            if (deviceCount == 1)
            {
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1_Sub1").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1_Sub2").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1").BringToFront();
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1_Sub1").BringToFront();
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1_Sub2").BringToFront();
                // For a single device that is not the terminal, the text comes from ReaderPort,
                // ReaderBaudrate and the category name DeviceCategory derives from ReaderVersion.
                if (!isCat)
                {
                    string deviceCategoryName = DeviceCategory.GetDeviceName(DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion));
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1").Text = "✔ " + deviceCategoryName + " 사용";
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1_Sub1").Text = "포트: " + SelmelorConfig.Instance.ReaderPort;
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1_Sub2").Text = "통신속도: " + SelmelorConfig.Instance.ReaderBaudrate;
                }
                else
                {
                    // Terminal wording: CatVersion "V4" selects the PC-linked text, "V4/V1" the
                    // combined standard and PC-linked text, and any other value, empty included,
                    // the standard text.
                    string temp = SelmelorConfig.Instance.CatVersion == "V4" ? "PC연동 단말기 사용" : "표준 단말기 연동";
                    if (SelmelorConfig.Instance.CatVersion == "V4/V1")
                    {
                        temp = "표준/PC연동 단말기 사용";
                    }
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1").Text = "✔ " + temp;
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1_Sub1").Text = "포트: " + SelmelorConfig.Instance.CatPort;
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1_Sub2").Text = "통신속도: " + SelmelorConfig.Instance.CatBaudrate;
                }

            }
            else if (deviceCount == 2)
            {
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1_Sub1").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1_Sub2").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2_Sub1").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2_Sub2").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1").BringToFront();
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1_Sub1").BringToFront();
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1_Sub2").BringToFront();
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2").BringToFront();
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2_Sub1").BringToFront();
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2_Sub2").BringToFront();
                // With two devices and no terminal, both reader slots are filled; with a terminal,
                // the second slot describes it.
                if (!isCat)
                {
                    string deviceCategoryName = DeviceCategory.GetDeviceName(DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion));
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1").Text = "✔ "+ deviceCategoryName +" 사용";
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1_Sub1").Text = "포트: " + SelmelorConfig.Instance.ReaderPort;
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1_Sub2").Text = "통신속도: " + SelmelorConfig.Instance.ReaderBaudrate;

                    deviceCategoryName = DeviceCategory.GetDeviceName(DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion2));
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2").Text = "✔ " + deviceCategoryName + " 사용";
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2_Sub1").Text = "포트: " + SelmelorConfig.Instance.ReaderPort2;
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2_Sub2").Text = "통신속도: " + SelmelorConfig.Instance.ReaderBaudrate2;
                }
                else
                {
                    string deviceCategoryName = DeviceCategory.GetDeviceName(DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion));
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1").Text = "✔ " + deviceCategoryName + " 사용";
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1_Sub1").Text = "포트: " + SelmelorConfig.Instance.ReaderPort;
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1_Sub2").Text = "통신속도: " + SelmelorConfig.Instance.ReaderBaudrate;

                    string temp = SelmelorConfig.Instance.CatVersion == "V4" ? "PC연동 단말기 사용" : "표준 단말기 연동";

                    if(SelmelorConfig.Instance.CatVersion == "V4/V1")
                    {
                        temp = "표준/PC연동 단말기 사용";
                    }

                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2").Text = "✔ " + temp;
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2_Sub1").Text = "포트: " + SelmelorConfig.Instance.CatPort;
                    this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2_Sub2").Text = "통신속도: " + SelmelorConfig.Instance.CatBaudrate;
                }
            }
            else if (deviceCount == 3)
            {
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_1").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_1_Sub1").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_1_Sub2").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_2").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_2_Sub1").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_2_Sub2").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_3").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_3_Sub1").Visible = true;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_3_Sub2").Visible = true;

                // With three devices the slots are filled in a fixed order: first reader, second
                // reader, then terminal.
                string deviceCategoryName = DeviceCategory.GetDeviceName(DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion));
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_1").Text = "✔ " + deviceCategoryName + " 사용";
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_1_Sub1").Text = "포트: " + SelmelorConfig.Instance.ReaderPort;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_1_Sub2").Text = "통신속도: " + SelmelorConfig.Instance.ReaderBaudrate;

                deviceCategoryName = DeviceCategory.GetDeviceName(DeviceCategory.GetDeviceCategory(SelmelorConfig.Instance.ReaderVersion2));
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_2").Text = "✔ " + deviceCategoryName + " 사용";
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_2_Sub1").Text = "포트: " + SelmelorConfig.Instance.ReaderPort2;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_2_Sub2").Text = "통신속도: " + SelmelorConfig.Instance.ReaderBaudrate2;

                string temp = SelmelorConfig.Instance.CatVersion == "V4" ? "PC연동 단말기 사용" : "표준 단말기 연동";
                if (SelmelorConfig.Instance.CatVersion == "V4/V1")
                {
                    temp = "표준/PC연동 단말기 사용";
                }
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_3").Text = "✔ " + temp;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_3_Sub1").Text = "포트: " + SelmelorConfig.Instance.CatPort;
                this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_3_Sub2").Text = "통신속도: " + SelmelorConfig.Instance.CatBaudrate;
            }

            // The signing text starts with a line about the pad. A non-empty SignpadPort, "USB" or
            // any other value, produces the signpad or multipad line chosen by isPin; an empty or
            // null SignpadPort produces the on-screen touch pad line. Each line ends with two
            // newlines, so the next check mark follows a blank line.
            deviceText = "";
            if (!string.IsNullOrEmpty(SelmelorConfig.Instance.SignpadPort))
            {
                if (SelmelorConfig.Instance.SignpadPort == "USB")
                {
                    deviceText += "✔ ";
                    if (!isPin)
                    {
                        deviceText += "사인패드 서명사용\n\n";
                    }
                    else
                    {
                        deviceText += "멀티패드 서명사용\n\n";
                    }
                }
                else
                {
                    deviceText += "✔ ";
                    if (!isPin)
                    {
                        deviceText += "사인패드 서명사용\n\n";
                    }
                    else
                    {
                        deviceText += "멀티패드 서명사용\n\n";
                    }
                }
            }
            else
            {
                deviceText += "✔ ";
                deviceText += " 화면 터치 사인패드\n\n";
            }

            // When SignpadControl equals AppDefine.USE, the second line shows SignpadStartAmt
            // followed by the won unit; otherwise it says sign control is not used.
            if (SelmelorConfig.Instance.SignpadControl == AppDefine.USE)
            {
                deviceText = deviceText + "✔ 서명 기준금액:  " + SelmelorConfig.Instance.SignpadStartAmt + "원";
            }
            else
            {
                deviceText += "✔ 서명 제어 사용 X";
            }
            this.FindControlRecursive<C1Label>(mainForm, "lblSignStatus").Text = deviceText;
            // Y = (outline height - label height) / 2 + 32; an outline 120 high and a 40-high
            // label give 40 + 32 = 72. X is kept unchanged.
            this.FindControlRecursive<C1Label>(mainForm, "lblSignStatus").Location = new Point(this.FindControlRecursive<C1Label>(mainForm, "lblSignStatus").Location.X, ((this.FindControlRecursive<RoundLabel>(mainForm, "signPadOutLine").Height - this.FindControlRecursive<C1Label>(mainForm, "lblSignStatus").Height) / 2) + 32);

            deviceText = "";
            // VanIP equal to AppDefine.OperateIP selects the operating-IP wording, and any other
            // value the development-IP wording. Both cases then show VanIP itself on the second
            // line.
            if (SelmelorConfig.Instance.VanIP == AppDefine.OperateIP)
            {
                deviceText += "✔ ";
                deviceText = deviceText + "운영IP 사용중 입니다\n\n" + "✔ " + SelmelorConfig.Instance.VanIP;
            }
            else
            {
                deviceText += "✔ ";
                deviceText = deviceText + "개발IP 사용중 입니다\n\n" + "✔ " + SelmelorConfig.Instance.VanIP;
            }
            this.FindControlRecursive<C1Label>(mainForm, "lblServerStatus").Text = deviceText;
            // Centred the same way as lblSignStatus, against approveOutLine's height, with the
            // same 32-pixel offset.
            this.FindControlRecursive<C1Label>(mainForm, "lblServerStatus").Location = new Point(this.FindControlRecursive<C1Label>(mainForm, "lblServerStatus").Location.X, ((this.FindControlRecursive<RoundLabel>(mainForm, "approveOutLine").Height - this.FindControlRecursive<C1Label>(mainForm, "lblServerStatus").Height) / 2) + 32);
        }

        /// <summary>
        /// Empties the text of every device status label and its two sub-lines, and hides the
        /// one-device group and the first row of the two-device group, so SetMainStatusInfo starts
        /// from blank before making its chosen group visible.
        /// </summary>
        public void ClearDeviceStateInfo()
        {
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1_Sub1").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1_Sub2").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1").Visible = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1_Sub1").Visible = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus1_Sub2").Visible = false;
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1_Sub1").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1_Sub2").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1").Visible = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1_Sub1").Visible = this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_1_Sub2").Visible = false;
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2_Sub1").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus2_2_Sub2").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_1").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_1_Sub1").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_1_Sub2").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_2").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_2_Sub1").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_2_Sub2").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_3").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_3_Sub1").Text = "";
            this.FindControlRecursive<WelleRexLabel>(mainForm, "lblDevStatus3_3_Sub2").Text = "";
        }

        /// <summary>
        /// Disposes each listed image that is not null. The fields keep pointing at the disposed
        /// images, so the UI methods that assign them should not run afterwards. After
        /// SetFormDisplay, OriginImage refers to the same bitmap as resizedImgStart, so disposing
        /// it affects both fields.
        /// </summary>
        public void disposeImages()
        {
            if (imgService != null) imgService.Dispose();
            if (imgConnect != null) imgConnect.Dispose();
            if (imgStart != null) imgStart.Dispose();
            if (imgServiceStart != null) imgServiceStart.Dispose();
            if (imgPause != null) imgPause.Dispose();
            if (imgConnectScreen != null) imgConnectScreen.Dispose();
            if (imgDisconnectScreen != null) imgDisconnectScreen.Dispose();
            if (OriginImage != null) OriginImage.Dispose();
            if (imgSearch != null) imgSearch.Dispose();
            if (imgReset != null) imgReset.Dispose();
            if (imgFalseSearch != null) imgFalseSearch.Dispose();
            if (imgFalseReset != null) imgFalseReset.Dispose();
        }

        /// <summary>
        /// Toggles the option panel. Opening hides pnlConnectState, shows pnlOption, sets the slide
        /// to run from 690 to 503 for the panel and from 654 to 470 for btnStateWindow, and starts
        /// SlideTimer. Closing hides pnlOption at once and slides only the button from 470 back to
        /// 654. The button's text and arrow image flip with each state.
        /// </summary>
        public void changeStateWindow()
        {
            if (!isStateWindowOpen)
            {
                this.FindControlRecursive<Panel>(mainForm, "pnlConnectState").Visible = false;
                isStateWindowOpen = true;
                this.FindControlRecursive<Panel>(mainForm, "pnlOption").Visible = true;
                targetHeight = 503;
                currentHeight = 690;
                btnTarget = 470;
                btnCurrent = 654;
                ((MainHome)mainForm).SlideTimer.Start();
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnStateWindow").Text = "디바이스 창 숨기기";
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnStateWindow").Image = resizedImgDown;
            }
            else
            {
                // pnlConnectState is shown again only when ReaderPort or CatPort holds a value;
                // otherwise it stays hidden.
                if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort) || !string.IsNullOrEmpty(SelmelorConfig.Instance.CatPort))
                {
                    this.FindControlRecursive<Panel>(mainForm, "pnlConnectState").Visible = true;
                }

                isStateWindowOpen = false;
                this.FindControlRecursive<Panel>(mainForm, "pnlOption").Visible = false;
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnStateWindow").Text = "디바이스 수동 연결";
                targetHeight = 654;
                currentHeight = 470;
                ((MainHome)mainForm).SlideTimer.Start();
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnStateWindow").Image = resizedImgUp;
            }
        }
        /// <summary>
        /// Closes the option panel the same way as the closing branch of changeStateWindow, but
        /// does nothing when the panel is already closed, so it can be called at any time.
        /// </summary>
        public void dropStateWindow()
        {
            if (isStateWindowOpen)
            {
                if (!string.IsNullOrEmpty(SelmelorConfig.Instance.ReaderPort) || !string.IsNullOrEmpty(SelmelorConfig.Instance.CatPort))
                {
                    this.FindControlRecursive<Panel>(mainForm, "pnlConnectState").Visible = true;
                }

                isStateWindowOpen = false;
                this.FindControlRecursive<Panel>(mainForm, "pnlOption").Visible = false;
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnStateWindow").Text = "디바이스 수동 연결";
                targetHeight = 654;
                currentHeight = 470;
                ((MainHome)mainForm).SlideTimer.Start();
                this.FindControlRecursive<NORVERIXButton>(mainForm, "btnStateWindow").Image = resizedImgUp;
            }
        }

        /// <summary>
        /// Advances the slide one step per call and stops SlideTimer when the target is passed.
        /// Opening subtracts 15 from currentHeight and btnCurrent and clamps with Math.Max, so
        /// drawn positions never pass the targets: from 690 the panel reaches 495 on the 13th call
        /// and is drawn at 503, and on the 14th call 503 &lt; 495 is false, so the timer stops.
        /// Closing adds 15 and clamps with Math.Min: from 470 the 13th call gives 665, drawn at
        /// 654, and the next call stops the timer.
        /// </summary>
        public void slideTimerCalled()
        {
            if (isStateWindowOpen)
            {
                if (targetHeight < currentHeight)
                {
                    currentHeight -= 15;
                    btnCurrent -= 15;
                    this.FindControlRecursive<Panel>(mainForm, "pnlOption").Location = new Point(0, Math.Max(currentHeight, targetHeight));
                    // The button keeps x = 762; its top follows btnCurrent, from 654 down to 470.
                    this.FindControlRecursive<NORVERIXButton>(mainForm, "btnStateWindow").Location = new Point(762, Math.Max(btnCurrent, btnTarget));
                }
                else
                {
                    ((MainHome)mainForm).SlideTimer.Stop();
                }
            }
            else
            {
                if (currentHeight < targetHeight)
                {
                    currentHeight += 15;
                    // When closing, currentHeight drives btnStateWindow's top; pnlOption is not
                    // moved because it is already hidden.
                    this.FindControlRecursive<NORVERIXButton>(mainForm, "btnStateWindow").Location = new Point(762, Math.Min(currentHeight, targetHeight));
                }
                else
                {
                    ((MainHome)mainForm).SlideTimer.Stop();
                }
            }
        }



        /// <summary>
        /// Custom paint for a NORVERIXButton. It fills the button with BackColor, draws Image at x
        /// = 10, centred vertically with a 1-pixel downward nudge, and then draws the text in
        /// white. Dividing the free width by 1.2 instead of 2 pushes the text right of centre to
        /// leave room for the image: a 120-wide button with 60-wide text puts the text at x = 50.
        /// Nothing is drawn when btn is null.
        /// </summary>
        public void btnServiceStartPaint(NORVERIXButton btn,PaintEventArgs e)
        {
            if(btn == null)
            {
                return;
            }

            // 현재 버튼의 배경색만 칠하기
            e.Graphics.Clear(btn.BackColor);

            

            if (btn.Image != null)
            {
                int x = 10; // x 좌표 고정
                // For a 40-high button and a 21-high image, 19 / 2 = 9 by integer division, plus
                // 1, gives y = 10.
                int y = ((btn.Height - btn.Image.Height) / 2) + 1; // y 좌표는 가운데 정렬
                // x 위치는 버튼의 사이즈 고정.
                e.Graphics.DrawImage(btn.Image, new Point(x, y));
            }

            // 버튼의 문자열 그리기
            Color textColor = ColorManager.White(); // 원하는 문자열 색으로 변경 가능
            SizeF textSize = e.Graphics.MeasureString(btn.Text, btn.Font);
            PointF textPosition = new PointF((btn.Width - textSize.Width) / 1.2f, (btn.Height - textSize.Height) / 2);
            // A new SolidBrush is created on every paint.
            e.Graphics.DrawString(btn.Text, btn.Font, new SolidBrush(textColor), textPosition);

        }

        /// <summary>
        /// Same drawing as btnServiceStartPaint with a different horizontal factor: 1.4 normally
        /// and 1.55 for text shorter than four characters. A 120-wide button with 40-wide text
        /// gives 80 / 1.4 ≈ 57.1, or 80 / 1.55 ≈ 51.6 for a short label.
        /// </summary>
        public void btnDeviceSearchPaint(NORVERIXButton btn, PaintEventArgs e)
        {

            if (btn == null)
            {
                return;
            }

            // 현재 버튼의 배경색만 칠하기
            e.Graphics.Clear(btn.BackColor);
            if (btn.Image != null)
            {
                int x = 10; // x 좌표 고정
                int y = (btn.Height - btn.Image.Height) / 2 + 1; // y 좌표는 가운데 정렬
                                                      // x 위치는 버튼의 사이즈 고정.
                e.Graphics.DrawImage(btn.Image, new Point(x, y));
            }

            // 버튼의 문자열 그리기
            Color textColor = ColorManager.White(); // 원하는 문자열 색으로 변경 가능
            SizeF textSize = e.Graphics.MeasureString(btn.Text, btn.Font);
            PointF textPosition = new PointF((btn.Width - textSize.Width) / 1.4f, (btn.Height - textSize.Height) / 2);
            // Text length is counted in characters, not measured width, so only the character
            // count decides which factor applies.
            if(btn.Text.Length < 4)
            {
                textSize = e.Graphics.MeasureString(btn.Text, btn.Font);
                textPosition = new PointF((btn.Width - textSize.Width) / 1.55f, (btn.Height - textSize.Height) / 2);
            }
            e.Graphics.DrawString(btn.Text, btn.Font, new SolidBrush(textColor), textPosition);
        }

        /// <summary>
        /// Sets childForm's owner window to ownerHandle through the GWL_HWNDPARENT index. Reading
        /// childForm.Handle creates the window handle if needed. Under Win32 ownership, an owned
        /// window stays above its owner and is minimized with it.
        /// </summary>
        private void SetOwner(Form childForm, IntPtr ownerHandle)
        {
            SetWindowLong(childForm.Handle, GWL_HWNDPARENT, ownerHandle);
        }
    }
}
