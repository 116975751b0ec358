/*
 * Defines the fixed-layout request and response messages for a card-payment terminal exchange, a
 * borderless WinForms dialog that flashes firmware to a card reader, and a label that draws its
 * own line spacing. Telegram_CT lays out the outgoing request and Telegram_CT_Res the incoming
 * response, whose field list depends on SelmelorConfig.Instance.CatVersion; a response can be
 * copied into a Telegram_Json_CT_Res. When ReaderUpdateDlg is shown it checks the reader and asks
 * it to enter boot mode. It then picks an XModem sender by manufacturer, sends the firmware bytes
 * read when the dialog was built, shows block progress and closes itself. WelleRexLabel paints
 * text line by line and turns a blank line into a wider gap instead of a full empty line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// Response counterpart of Telegram_CT. Every value, amounts included, is kept as a string
    /// here, while the request class holds amounts as double and the telegram number as int.
    /// </summary>
    public class Telegram_CT_Res : Telegram
    {
        private string _stx;
        private string _length;
        private string _etx;
        private string _transType;
        private string _apprNo;
        private string _apprDate;
        private string _cashConsumer;
        private string _cashCancelType;
        private string _installment;
        private string _memberNo;
        private string _issuerCode;
        private string _cardName;
        private string _acquirerCode;
        private string _acquirerName;
        private string _message1;
        private string _message2;
        private string _notice1;
        private string _notice2;
        private string _helpDesk;
        private string _cardno;
        private string _telegramNo;
        private string _reserved;
        private string _totalAmount;
        private string _tips;
        private string _tax;
        private string _free;
        private string _bizNum;

        public string Length
        {
            get { return _length; }
            set { _length = value; }
        }

        /// <summary>
        /// A null or empty value reads back as 13 spaces, which matches the 13-character ApprDate
        /// field width. Any other value loses its last character, so a 13-character value comes
        /// back as its first 12. A one-character value comes back as "".
        /// </summary>
        public string ApprDate
        {
            get { if (String.IsNullOrEmpty(_apprDate))
                    return "             ";
                else
                    return _apprDate.Substring(0, _apprDate.Length - 1); }
            set { _apprDate = value; }
        }


        public string ApprNo
        {
            get { return _apprNo; }
            set { _apprNo = value; }
        }
        public string TransType
        {
            get { return _transType; }
            set { _transType = value; }
        }

        public string Tax
        {
            get { return _tax; }
            set { _tax = value; }
        }
        public string Free
        {
            get { return _free; }
            set { _free = value; }
        }
        public string Tips
        {
            get { return _tips; }
            set { _tips = value; }
        }
        public string TotalAmount
        {
            get { return _totalAmount; }
            set { _totalAmount = value; }
        }
        public string Installment
        {
            get { return _installment; }
            set { _installment = value; }
        }
        public string TelegramNo
        {
            get { return _telegramNo; }
            set { _telegramNo = value; }
        }
        public string CashConsumer
        {
            get { return _cashConsumer; }
            set { _cashConsumer = value; }
        }
        public string CashCancelType
        {
            get { return _cashCancelType; }
            set { _cashCancelType = value; }
        }
        public string AcquirerName
        {
            get { return _acquirerName; }
            set { _acquirerName = value; }
        }

        public string AcquirerCode
        {
            get { return _acquirerCode; }
            set { _acquirerCode = value; }
        }
        public string CardName
        {
            get { return _cardName; }
            set { _cardName = value; }
        }
        public string IssuerCode
        {
            get { return _issuerCode; }
            set { _issuerCode = value; }
        }
        public string MemberNo
        {
            get { return _memberNo; }
            set { _memberNo = value; }
        }

        public string Cardno
        {
            get { return _cardno; }
            set { _cardno = value; }
        }

        public string Notice1
        {
            get { return _notice1; }
            set { _notice1 = value; }
        }

        public string Notice2
        {
            get { return _notice2; }
            set { _notice2 = value; }
        }

        public string Message1
        {
            get { return _message1; }
            set { _message1 = value; }
        }

        public string Message2
        {
            get { return _message2; }
            set { _message2 = value; }
        }
        public string HelpDesk
        {
            get { return _helpDesk; }
            set { _helpDesk = value; }
        }
        public string BizNum
        {
            get { return _bizNum; }
            set { _bizNum = value; }
        }
        public string Reserved
        {
            get { return _reserved; }
            set { _reserved = value; }
        }        
        /// <summary>
        /// Marks this layout as a response. Telegram_CT returns Request for the same TERM format.
        /// </summary>
        protected override TelegramType DefineType()
        {
            return TelegramType.Response;
        }

        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.TERM;
        }

        /// <summary>
        /// Builds the ordered field list. Each field gets a running index, a name, a type, a width
        /// and a default. The set and widths between Length and ETX depend on CatVersion, and
        /// STX/ETX are the control characters 0x02/0x03 framing the message.
        /// </summary>
        protected override List<TelegramField> DefineFields()
        {                        
            List<TelegramField> returnFields = new List<TelegramField>();
            returnFields.Add(new TelegramField(0, "STX", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0002'));
            // The declared Length default tracks the version-specific tail. V4 adds a 100-wide
            // Reserved field and its length rises from 0260 to 0360. MP adds a 10-wide BizNum and
            // its length rises to 0270. Any other CatVersion value adds no Length field, and the
            // list then ends at TelegramNo with no card number or ETX.
            if (SelmelorConfig.Instance.CatVersion == "V1")
            {
                returnFields.Add(new TelegramField(1, "Length", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0260"));
            }
            else if (SelmelorConfig.Instance.CatVersion == "V4")
            {
                returnFields.Add(new TelegramField(1, "Length", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0360"));
            }
            else if (SelmelorConfig.Instance.CatVersion == "MP")
            {
                returnFields.Add(new TelegramField(1, "Length", TelegramFieldType.Charactor, new TelegramFieldLength(4), "0270"));
            }
            // TransType, Installment and the two cash flags are short character codes. Their
            // widths are the same as in the request layout.
            returnFields.Add(new TelegramField(2, "TransType", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
            returnFields.Add(new TelegramField(3, "Installment", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
            returnFields.Add(new TelegramField(4, "CashConsumer", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""));
            returnFields.Add(new TelegramField(5, "CashCancelType", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""));
            // Amounts are declared as character fields here, which fits the string properties.
            // Telegram_CT declares the same 9-wide amounts as Number2.
            returnFields.Add(new TelegramField(6, "TotalAmount", TelegramFieldType.Charactor, new TelegramFieldLength(9), 0));
            returnFields.Add(new TelegramField(7, "Tax", TelegramFieldType.Charactor, new TelegramFieldLength(9), 0));
            returnFields.Add(new TelegramField(8, "Free", TelegramFieldType.Charactor, new TelegramFieldLength(9), 0));
            returnFields.Add(new TelegramField(9, "Tips", TelegramFieldType.Charactor, new TelegramFieldLength(9), 0));
            returnFields.Add(new TelegramField(10, "ApprDate", TelegramFieldType.Charactor, new TelegramFieldLength(13), ""));
            returnFields.Add(new TelegramField(11, "ApprNo", TelegramFieldType.Charactor, new TelegramFieldLength(12), ""));
            returnFields.Add(new TelegramField(12, "MemberNo", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""));
            returnFields.Add(new TelegramField(13, "IssuerCode", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
            returnFields.Add(new TelegramField(14, "CardName", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""));
            returnFields.Add(new TelegramField(15, "AcquirerCode", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""));
            returnFields.Add(new TelegramField(16, "AcquirerName", TelegramFieldType.Charactor, new TelegramFieldLength(16), ""));
            // The message and notice fields default to a single space rather than an empty string,
            // unlike the other text fields.
            returnFields.Add(new TelegramField(17, "Message1", TelegramFieldType.Charactor, new TelegramFieldLength(16), " "));
            returnFields.Add(new TelegramField(18, "Message2", TelegramFieldType.Charactor, new TelegramFieldLength(16), " "));
            returnFields.Add(new TelegramField(19, "Notice1", TelegramFieldType.Charactor, new TelegramFieldLength(40), " "));
            returnFields.Add(new TelegramField(20, "Notice2", TelegramFieldType.Charactor, new TelegramFieldLength(40), " "));
            returnFields.Add(new TelegramField(21, "HelpDesk", TelegramFieldType.Charactor, new TelegramFieldLength(20), ""));
            returnFields.Add(new TelegramField(22, "TelegramNo", TelegramFieldType.Charactor, new TelegramFieldLength(4), 0));

            // The tail after TelegramNo differs per version, so the ETX index is 24 for V1 and 25
            // for V4 and MP. Reserved and Cardno pass true as the second TelegramFieldLength
            // argument, unlike the fixed-width fields above.
            if (SelmelorConfig.Instance.CatVersion == "V1")
            {
                returnFields.Add(new TelegramField(23, "Cardno", TelegramFieldType.Charactor, new TelegramFieldLength(19,true), ""));
                returnFields.Add(new TelegramField(24, "ETX", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0003'));
            }
            else if (SelmelorConfig.Instance.CatVersion == "V4")
            {
                returnFields.Add(new TelegramField(23, "Reserved", TelegramFieldType.Charactor, new TelegramFieldLength(100,true), ""));
                returnFields.Add(new TelegramField(24, "Cardno", TelegramFieldType.Charactor, new TelegramFieldLength(19,true), ""));
                returnFields.Add(new TelegramField(25, "ETX", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0003'));
            }
            else if(SelmelorConfig.Instance.CatVersion == "MP")
            {
                returnFields.Add(new TelegramField(23, "BizNum", TelegramFieldType.Charactor, new TelegramFieldLength(10), ""));
                returnFields.Add(new TelegramField(24, "Cardno", TelegramFieldType.Charactor, new TelegramFieldLength(19,true), ""));
                returnFields.Add(new TelegramField(25, "ETX", TelegramFieldType.Protocol, new TelegramFieldLength(1), '\u0003'));
            }

            return returnFields;
        }

        /// <summary>
        /// Copies from the telegram passed in, not from this instance. APPROVALTIME goes through
        /// the ApprDate getter, so it is either one character shorter than the stored value or 13
        /// spaces. BIZNUM and RESERVEDFIELD are copied for every CatVersion and hold whatever was
        /// assigned to them, or null if nothing was.
        /// </summary>
        public Telegram_Json_CT_Res ConvertResTelegramCTToJson(Telegram_CT_Res orgTelegram)
        {
            return new Telegram_Json_CT_Res
            {
                TELEGRAMFLAG = orgTelegram.TransType,
                INSTALLMENT = orgTelegram.Installment,
                CASHCUSTFLAG = orgTelegram.CashConsumer,
                CASHCANCELFLAG = orgTelegram.CashCancelType,
                TOTAMOUNT = orgTelegram.TotalAmount,
                VATAMOUNT = orgTelegram.Tax,
                TAXFREEAMOUNT = orgTelegram.Free,
                SERVICEAMOUNT = orgTelegram.Tips,
                APPROVALTIME = orgTelegram.ApprDate,
                APPROVALNO = orgTelegram.ApprNo,
                MERCHANTNUMBER = orgTelegram.MemberNo,
                ISSUERCODE = orgTelegram.IssuerCode,
                ISSUERNAME = orgTelegram.CardName,
                PURCHASECODE = orgTelegram.AcquirerCode,
                PURCHASENAME = orgTelegram.AcquirerName,
                MESSAGE1 = orgTelegram.Message1,
                MESSAGE2 = orgTelegram.Message2,
                NOTICE1 = orgTelegram.Notice1,
                NOTICE2 = orgTelegram.Notice2,
                HELPDESK = orgTelegram.HelpDesk,
                TELEGRAMNO = orgTelegram.TelegramNo,
                BIZNUM = orgTelegram.BizNum,
                RESERVEDFIELD = orgTelegram.Reserved,
                CARDNO = orgTelegram.Cardno,
            };
        }
    }

    /// <summary>
    /// Outgoing request telegram. It uses the same TERM format as Telegram_CT_Res but a shorter
    /// layout that refers to an earlier approval by its date and number.
    /// </summary>
    public class Telegram_CT : Telegram
    {
        private string _transType;
        private string _orgApprNo;
        private string _orgApprDate;
        private string _cashConsumer;
        private string _cashCancelType;
        private string _installment;
        private int _telegramNo;
        private double _totalAmount;
        private double _tips;
        private double _tax;
        private double _free;


        protected override TelegramType DefineType()
        {
            return TelegramType.Request;
        }

        protected override TelegramSort DefineFormat()
        {
            return TelegramSort.TERM;
        }

        /// <summary>
        /// The request has no STX field. It starts with a 4-wide Length_All field and ends with the
        /// ETX value referenced from the base class. The original approval date is 6 wide here,
        /// against the 13-wide ApprDate in the response. The amounts use Number2 and the telegram
        /// number uses Number, matching the double and int property types.
        /// </summary>
        protected override List<TelegramField> DefineFields()
        {
            return new List<TelegramField>
            {
                new TelegramField(0, "", TelegramFieldType.Length_All, new TelegramFieldLength(4), 0),
                new TelegramField(1, "TransType", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                new TelegramField(2, "Installment", TelegramFieldType.Charactor, new TelegramFieldLength(2), ""),
                new TelegramField(3, "CashConsumer", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                new TelegramField(4, "CashCancelType", TelegramFieldType.Charactor, new TelegramFieldLength(1), ""),
                new TelegramField(5,  "TotalAmount", TelegramFieldType.Number2, new TelegramFieldLength(9), 0),
                new TelegramField(6, "Tax", TelegramFieldType.Number2, new TelegramFieldLength(9), 0),
                new TelegramField(7, "FreeAmount", TelegramFieldType.Number2, new TelegramFieldLength(9), 0),
                new TelegramField(8, "Tips", TelegramFieldType.Number2, new TelegramFieldLength(9), 0),
                new TelegramField(9, "OrgApprDate", TelegramFieldType.Charactor, new TelegramFieldLength(6), ""),
                new TelegramField(10, "OrgApprNo", TelegramFieldType.Charactor, new TelegramFieldLength(12), ""),
                new TelegramField(11, "TelegramNo", TelegramFieldType.Number, new TelegramFieldLength(4), 0),
                new TelegramField(12, "", TelegramFieldType.Protocol, new TelegramFieldLength(1), ETX),
            };
        }

        public string OrgApprDate
        {
            get { return _orgApprDate; }
            set { _orgApprDate = value; }
        }


        public string OrgApprNo
        {
            get { return _orgApprNo; }
            set { _orgApprNo = value; }
        }
        public string TransType
        {
            get { return _transType; }
            set { _transType = value; }
        }

        public double Tax
        {
            get { return _tax; }
            set { _tax = value; }
        }
        public double Free
        {
            get { return _free; }
            set { _free = value; }
        }
        public double Tips
        {
            get { return _tips; }
            set { _tips = value; }
        }
        public double TotalAmount
        {
            get { return _totalAmount; }
            set { _totalAmount = value; }
        }
        public string Installment
        {
            get { return _installment; }
            set { _installment = value; }
        }
        public int TelegramNo
        {
            get { return _telegramNo; }
            set { _telegramNo = value; }
        }
        public string CashConsumer
        {
            get { return _cashConsumer; }
            set { _cashConsumer = value; }
        }
        public string CashCancelType
        {
            get { return _cashCancelType; }
            set { _cashCancelType = value; }
        }
    }

    /// <summary>
    /// 리더기 업그레이드 수행 결과 및 진행 상황을 표시합니다.
    /// </summary>
    public class ReaderUpdateDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Total block count last reported by the XModem sender through Xmodem_OnSent. It stays 0
        /// until the first block report.
        /// </summary>
        private int totalBlocks = 0;
        /// <summary>
        /// Set again in the constructor, then replaced in SetUpdateStateAsync by the manufacturer
        /// derived from the reader version.
        /// </summary>
        private ManufactureFirmType mType = ManufactureFirmType.NORVERIX;

        /// <summary>
        /// Stays null until SetUpdateStateAsync reaches a supported manufacturer. The
        /// null-conditional dispose in FormClosing covers closes that happen before that point.
        /// </summary>
        private IXModem _xmodem;
        private System.ComponentModel.IContainer components;
        private Label lblTitle;
        private Label lblMessage;
        private Label lblPercent;
        private ProgressBar progressBar;
        private Panel titleBar;
        private string selectedPort = "";
        /// <summary>
        /// Replaced by the constructor argument. The 38400 default is used only if the field is
        /// read before the constructor body runs.
        /// </summary>
        private int selectedBaudRate = 38400;
        private string seletedReaderVer = "";
        /// <summary>
        /// Field initializers run before the constructor body, so the firmware file at
        /// DeviceUpdateHelper.fileLocalPath is read in full whenever the dialog is created. An
        /// exception from ReadAllBytes surfaces from the constructor.
        /// </summary>
        private byte[] _fileData = System.IO.File.ReadAllBytes(DeviceUpdateHelper.fileLocalPath);
        /// <summary>
        /// Stores the port, baud rate and reader name chosen by the caller. The update itself
        /// starts in the Shown handler, not here.
        /// </summary>
        public ReaderUpdateDlg(string port, int baudRate, string selectedReader)
        {
            InitializeComponent();

            // 1. 사용자가 박스 내부를 칠해주도록 권한 부여
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();

            mType = ManufactureFirmType.NORVERIX;
            selectedPort = port;
            selectedBaudRate = baudRate;
            seletedReaderVer = selectedReader;

            // Replaces the Marquee style set in InitializeComponent so that the Value set by
            // UpdateProgress is drawn as a filled bar.
            progressBar.Style = ProgressBarStyle.Continuous;

            // 이벤트 핸들러 등록
            this.Shown += UpdaterDlg_Shown;
            // Work starts on Shown so the window is visible before the reader is contacted.
            // FormClosing releases the XModem sender on every way the dialog closes.
            this.FormClosing += ReaderUpdateDlg_FormClosing;
        }

        /// <summary>
        /// Async void event handler that runs the two phases in order. A firmware transfer starts
        /// only after boot mode was entered and a sender was created. If that fails, it shows a
        /// message for 2 seconds and then closes.
        /// </summary>
        private async void UpdaterDlg_Shown(object sender, EventArgs e)
        {
            bool ret = await SetUpdateStateAsync();
            if (ret == true)
            {
                await StartUpdateAsync();
            }
            else
            {
                this.UpdateProgress(0, "업그레이드 모드 진입에 실패하였습니다");
                await System.Threading.Tasks.Task.Delay(2000);
                this.Close();
            }
        }

        private void ReaderUpdateDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            _xmodem?.Dispose();
        }

        /// <summary>
        /// Opens the reader, asks it to switch into boot mode for the firmware, frees the serial
        /// port and creates the XModem sender that fits the manufacturer. It returns false if any
        /// step fails.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> SetUpdateStateAsync()
        {
            EncMSRManager emsr = null;
            this.UpdateProgress(0, "잠시만 기다려주세요..");


            // KNF_F2 readers skip the integrity check and keep the reader name passed in. All
            // other readers go through CheckEmsr with keepmsr true, so the manager stays open and
            // the reader version is taken from the first element of its result.
            if (DeviceCategory.GetDeviceCategory(seletedReaderVer) != DeviceCategoryEnum.KNF_F2)
            {
                string errMsg;
                string[] readerInfo;
                bool exitApp;
                if (!CheckEmsr(selectedPort, selectedBaudRate, true, out emsr, out errMsg, out exitApp, out readerInfo))
                {
                    this.UpdateProgress(0, "리더기 체크중 오류가 발생하였습니다");
                    await System.Threading.Tasks.Task.Delay(1000);
                    // CheckEmsr always assigns emsr before it can fail, and with keepmsr true it
                    // does not dispose it, so it is disposed here.
                    emsr.Dispose();
                    this.Close();
                    return false;
                }
                seletedReaderVer = readerInfo[0];
            }
            else
            {
                emsr = new EncMSRManager(selectedPort, selectedBaudRate);
            }

            // Derived after the version may have been replaced by the reader's own answer, so the
            // manufacturer follows the connected device.
            mType = DeviceCategory.GetDeviceManufacture(seletedReaderVer);

            // 업그레이드 모드에 진입합니다.
            bool retBootRet = emsr.RequestBootModeByManufacture(seletedReaderVer, mType, _fileData);

            // The shared port is released and the reader manager disposed before an XModem sender
            // is created on the same port name.
            SerialHelper.Instance.Release(selectedPort);
            emsr.Dispose();

            if (retBootRet == false)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "리더기 업그레이드모드 진입 실패");
                return false;
            }

            UtilApp.selmelorLog(LogTag.AGENT_MSG, "리더기 업그레이드모드 진입 완료");

            // NORVERIX and SCSPRO share one sender class, and each other supported manufacturer
            // gets its own. An unsupported type shows a message, waits 1 second and closes the
            // dialog.
            if (mType == ManufactureFirmType.NORVERIX || mType == ManufactureFirmType.SCSPRO)
            {
                _xmodem = new XModemNORVERIX(selectedPort);
            }
            else if (mType == ManufactureFirmType.SCSPRO_KSR)
            {
                _xmodem = new XModem_SCSPro(selectedPort);
            }
            else if (mType == ManufactureFirmType.TITENG_TDR)
            {
                _xmodem = new XmodemTIT_TDR(selectedPort);
            }
            else if (mType == ManufactureFirmType.TITENG_TTM)
            {
                _xmodem = new XModemTIT_TTM(selectedPort);
            }
            else if (mType == ManufactureFirmType.KNF)
            {
                _xmodem = new XModemKNF(selectedPort);
            }
            else
            {
                this.UpdateProgress(0, "업데이트를 지원하지 않는 리더기입니다");
                await System.Threading.Tasks.Task.Delay(1000);
                this.Close();
                return false;
            }

            // XModem 이벤트 연결
            _xmodem.OnSent += Xmodem_OnSent;
            _xmodem.OnComplete += Xmodem_OnComplete;

            return true;
        }

        /// <summary>
        /// Runs the blocking Send on a thread-pool thread so the UI thread stays free to repaint.
        /// After the transfer the dialog waits 2.5 seconds so the final message from
        /// Xmodem_OnComplete stays readable, then closes.
        /// </summary>
        private async System.Threading.Tasks.Task StartUpdateAsync()
        {
            this.UpdateProgress(0, "펌웨어 업데이트 중입니다...");
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "펌웨어 업데이트 중입니다...");
            // XModem 스레드 시작
            try
            {
                await System.Threading.Tasks.Task.Run(() =>
                {
                    _xmodem.Send(_fileData, seletedReaderVer);
                });
            }
            catch
            {
                this.UpdateProgress(0, "업데이트중 오류가 발생하였습니다");
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "업데이트중 오류가 발생하였습니다");
                await System.Threading.Tasks.Task.Delay(2000);
                this.Close();
            }

            await System.Threading.Tasks.Task.Delay(2500);
            this.Close();
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it queues itself onto the UI thread
        /// with BeginInvoke and returns, so the controls are touched only there. Progress must stay
        /// within 0 to 100, the bar's default range, because ProgressBar.Value throws outside its
        /// Minimum and Maximum.
        /// </summary>
        private void UpdateProgress(int progress, string message)
        {
            if (progressBar.InvokeRequired)
            {
                progressBar.BeginInvoke(new Action(() => UpdateProgress(progress, message)));
                return;
            }

            progressBar.Value = progress;
            lblMessage.Text = message;
            lblPercent.Text = progress.ToString() + "%";

            // 메시지가 전체 배경을 덮지 않도록 즉시 갱신
            lblMessage.Refresh();
            progressBar.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Creates a reader manager and initializes it with the current two-digit year without
        /// needing a card. The reader is then accepted only if CheckReader passes for both "K" and
        /// "S" on the first result entry. keepmsr decides whether the manager is disposed before
        /// returning. exitApp is set only when the integrity check fails, not when the reader is
        /// missing.
        /// </summary>
        private bool CheckEmsr(string comport, int baudrate, bool keepmsr, out EncMSRManager emsr, out string errmsg, out bool exitApp, out string[] result)
        {
            errmsg = "";
            exitApp = false;
            emsr = new EncMSRManager(comport, baudrate);
            // 리더기 체크를 진행합니다
            if (emsr.InitializeWithCardNotCheck(DateTime.Now.ToString("yy"), out result))
            {
                if (!emsr.CheckReader(result[0], "K") || !emsr.CheckReader(result[0], "S"))
                {
                    errmsg = "카드리더기 무결성 오류가 발생하였습니다.\r\nKSnCAT을 종료합니다.";
                    exitApp = true;

                    if (!keepmsr)
                        emsr.Dispose();
                    return false;

                }
            }
            else
            {
                errmsg = "카드리더기가 연결되지 않았습니다.";

                if (!keepmsr)
                    emsr.Dispose();
                return false;
            }

            if (!keepmsr)
                emsr.Dispose();
            return true;
        }

        private void Xmodem_OnProgress(int progress)
        {
            if (totalBlocks <= 0) return; // 메시지 모드일 때는 이 이벤트를 완전히 무시
        }

        /// <summary>
        /// Converts the block count to a percentage: block 37 of 200 gives 37 / 200 * 100 = 18.5,
        /// which is truncated to 18. Values above 100, as when the current block passes the
        /// reported total, are clamped to 100.
        /// </summary>
        private void Xmodem_OnSent(int currentBlock, int totalBlocks)
        {
            // 리더기 xmodem 100블록 고정 케이스 대비
            this.totalBlocks = totalBlocks;
            int progress = (int)((double)currentBlock / totalBlocks * 100);
            if (progress > 100)
            {
                progress = 100;
            }
            this.UpdateProgress(progress, "펌웨어 업데이트 중입니다...");
        }

        /// <summary>
        /// Shows the final state and records the outcome in DialogResult: OK on success, Cancel on
        /// failure.
        /// </summary>
        private void Xmodem_OnComplete(bool success)
        {
            if (success)
            {
                this.UpdateProgress(100, "업그레이드가 완료되었습니다");
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.UpdateProgress(0, "업그레이드에 실패하였습니다");
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Disposes the designer container when the form is disposed. The XModem sender is released
        /// separately in FormClosing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a borderless 400x145 form, slightly transparent and centered on screen,
        /// with a dark title panel, a message label, a percent label and a progress bar.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.titleBar = new System.Windows.Forms.Panel();
            this.lblPercent = new System.Windows.Forms.Label();
            this.titleBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(10, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(143, 22);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "리더기 업그레이드";
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold);
            this.lblMessage.ForeColor = System.Drawing.Color.FromArgb(255, 180, 0);
            this.lblMessage.Location = new System.Drawing.Point(40, 42);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(320, 32);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "잠시만 기다려주세요..";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            this.progressBar.ForeColor = System.Drawing.Color.Green;
            this.progressBar.Location = new System.Drawing.Point(40, 107);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(320, 19);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 2;
            // 
            // titleBar
            // 
            this.titleBar.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.titleBar.Controls.Add(this.lblTitle);
            this.titleBar.Location = new System.Drawing.Point(0, 0);
            this.titleBar.Name = "titleBar";
            this.titleBar.Size = new System.Drawing.Size(400, 28);
            this.titleBar.TabIndex = 0;
            // 
            // lblPercent
            // 
            this.lblPercent.AutoSize = true;
            this.lblPercent.Font = new System.Drawing.Font("Arial", 12F);
            this.lblPercent.ForeColor = System.Drawing.Color.Gray;
            this.lblPercent.Location = new System.Drawing.Point(174, 74);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(39, 23);
            this.lblPercent.TabIndex = 3;
            this.lblPercent.Text = "0%";
            // 
            // ReaderUpdateDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.ClientSize = new System.Drawing.Size(400, 145);
            this.Controls.Add(this.lblPercent);
            this.Controls.Add(this.titleBar);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ReaderUpdateDlg";
            this.Opacity = 0.92D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.titleBar.ResumeLayout(false);
            this.titleBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Label that draws its text itself, one line at a time, with adjustable gaps between lines.
    /// </summary>
    public class WelleRexLabel : Label
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Each setter calls Invalidate, so a new spacing takes effect on the next paint.
        /// </summary>
        public int SingleLineSpacing
        {
            get { return singleLineSpacing; }
            set { singleLineSpacing = value; Invalidate(); }
        }

        public int DoubleLineSpacing
        {
            get { return doubleLineSpacing; }
            set { doubleLineSpacing = value; Invalidate(); }
        }
        private int singleLineSpacing = 2; // 일반 줄 간격
        private int doubleLineSpacing = 4; // 공백 줄 간격

        public WelleRexLabel()
        {
        }

        /// <summary>
        /// Draws every line at x = 0 with TextRenderer and does not call base.OnPaint. A line is
        /// followed by a gap of Font.Height + singleLineSpacing, unless the next line is empty;
        /// then the gap is Font.Height + doubleLineSpacing and the empty line is skipped. With the
        /// defaults, "A\n\nB" puts B at H + 4 and "A\nB" puts B at H + 2. In "A\n\n\nB" only the
        /// first blank is skipped and the second gets the normal gap, so B lands at 2H + 6.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);

            // Splits only on "\n" and keeps empty entries, because an empty entry is what marks a
            // blank line.
            string[] lines = Text.Split(new string[] { "\n" }, StringSplitOptions.None);
            int yOffset = 0;

            for (int i = 0; i < lines.Length; i++)
            {
                TextRenderer.DrawText(
                    e.Graphics,
                    lines[i],
                    Font,
                    new Point(0, yOffset),
                    ForeColor,
                    TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding
                );

                // 다음 줄이 공백이면 더 큰 간격을 적용
                if (i < lines.Length - 1 && string.IsNullOrEmpty(lines[i + 1]))
                {
                    yOffset += Font.Height + doubleLineSpacing;
                    i++; // 공백 라인은 건너뜀
                }
                else
                {
                    yOffset += Font.Height + singleLineSpacing;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
