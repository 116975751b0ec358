/*
 * Runs a single payment window that sends one credit or cash-receipt approval or cancellation and
 * records the result in a daily file. btnPay_Click validates the inputs, builds a JSON-like
 * request with JsonApproveSetting and starts Approval, which hands that request to
 * TransactionViewModel. The response comes back through MakeReceiptData, which prepends a " | "
 * separated record to DATA\yyyyMMdd.dat. It then switches to the history page, lists that day
 * range with ShowPayHistory, opens the new record's details and may print a slip over a serial
 * port. Clicking a history row loads a record into the selected* fields, and btnPayCancel_Click
 * feeds those same fields back into btnPay_Click to cancel it. The window also stores the terminal
 * number, business number and printer settings. btnPay_Click must reset _alreadyProcessed before
 * MakeReceiptData will accept the next response.
 */
using WelleRex.Model.Com.ApprovalHelper;
using WelleRex.Model.Com.PrintHeper;
using WelleRex.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;


namespace WelleRex
{
    public partial class MainPayment : Form
    {
        /// <summary>
        /// Reader is set in MainPayment_Load. MakeReceiptData and PaymentRelatedSelectedEvent still
        /// branch on Cat, and btnPay_Click only sends a request when Reader is set.
        /// </summary>
        enum PaymentDevice
        { Reader, Cat }

        /// <summary>
        /// Exposed through the static _paymentMode property; MainPayment_Load always sets
        /// OperateMode.
        /// </summary>
        public enum PaymentMode
        {
            DevMode,
            OperateMode
        }

        /// <summary>
        /// 1 and 2 are the same codes that MakeReceiptData writes as field 1 of a record and that
        /// DisplayTransactionDetails reads back as credit and cash.
        /// </summary>
        private enum TelegramSort
        {
            Credit = 1,
            Cash = 2
        }

        /// <summary>
        /// Single shared window, created and replaced by GetInstance under _lock.
        /// </summary>
        private static MainPayment _instance;
        private static readonly object _lock = new object();
        /// <summary>
        /// Static, so every caller sees the mode of the most recently loaded window.
        /// </summary>
        public static PaymentMode _paymentMode { get; set; }
        private PaymentDevice _paymentDevice;

        /// <summary>
        /// Lets MakeReceiptData accept only one response per payment. It is set before the response
        /// is checked, so a rejected response also uses up the slot until btnPay_Click clears it.
        /// </summary>
        public bool _alreadyProcessed = false;
        AlarmDlg alarmDlg;
        private MainPaymentUI UIHelper;
        private string[] ports;
        /// <summary>
        /// Row that was highlighted last in the history list, so the next click can return it to
        /// white.
        /// </summary>
        private NorverixTextBox lastClickedNorverixTextBox;
        private AlarmDlg notification;
        private CalculateTax calculateTax;
        private PrivateFontCollection privateFonts = new PrivateFontCollection();
        /// <summary>
        /// Handed to calLastDate_DateSelected when the history page opens; the handler reads the
        /// calendar itself, not these dates.
        /// </summary>
        private DateRangeEventArgs dateRangeEventArgs = new DateRangeEventArgs(DateTime.Today, DateTime.Today);
        private MouseEventArgs mouseEventArgs = new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0);
        /// <summary>
        /// Filled by MakeReceiptData as a two-character field, for example "03" or, for a cash
        /// receipt, "0" plus the cash type. ReceiptDataUI reads it to decide whether to print
        /// without asking.
        /// </summary>
        private string installment = "";
        /// <summary>
        /// The selected* fields hold the history record that was clicked last.
        /// DisplayTransactionDetails shows them, and SetCancelDataUI copies them onto the payment
        /// page for a cancellation.
        /// </summary>
        private string selectedTotAmount = "";
        private string selectedAmount = "";
        private string selectedVatAmount = "";
        private string selectedTradeType = "";
        private string selectedTransactionType = "";
        private string selectedInstallment = "";
        private string selectedApproveDate = "";
        private string selectedApproveNum = "";
        NorverixTextBox norverixTextBox;
        /// <summary>
        /// "0" or "1", set by the two cash-receipt toggle buttons. It becomes the second digit of
        /// MONTHS in the request and of the installment field in the stored record.
        /// </summary>
        private string selectedCashType = "0";
        private string selectedMonths = "";
        /// <summary>
        /// True when cmbUnionPay shows item 10 at the moment of payment; passed on to CancelDataUI.
        /// </summary>
        bool selectedUnion;
        private KsService _ksService;
        /// <summary>
        /// Settings file that holds the terminal, business number and printer choices written by
        /// the save and reset buttons.
        /// </summary>
        private IniFile ini = new IniFile(AppDefine.IniFilePath);

        /// <summary>
        /// UIHelper is created before InitializeComponent but only used after it, because
        /// LoadImages and SetFormDisplay work on controls that InitializeComponent creates.
        /// </summary>
        public MainPayment()
        {
            UIHelper = new MainPaymentUI(this);

            InitializeComponent();

            UIHelper.LoadImages();
            UIHelper.SetFormDisplay();

            calculateTax = new CalculateTax();
        }
        /// <summary>
        /// Returns the live window or builds a new one when there is none or the old one was
        /// disposed. Closing the window therefore gives a fresh instance on the next call.
        /// </summary>
        public static MainPayment GetInstance()
        {
            lock (_lock)
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new MainPayment();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Re-enters itself on the parent's thread when called from another thread. It then places
        /// the window at the parent's position plus (151, 36) and makes the parent its owner.
        /// </summary>
        public void Show(Form parentForm)
        {
            if (parentForm.InvokeRequired)
            {
                parentForm.Invoke(new Action<Form>(Show), parentForm);
                return;
            }

            this.Location = new Point(parentForm.Location.X + 151, parentForm.Location.Y + 36);
            this.Owner = parentForm;

            // Payment panel height is the box height plus 53 and its top is (form height − panel
            // height) / 6 − 5 with integer division. Example: a 190 box on a 649 form gives 243
            // and (649 − 243) / 6 − 5 = 67 − 5 = 62.
            pnlPayPageCredit.Size = new Size(pnlPayPageCredit.Width, lblPayBox.Height + 53);
            pnlPayPageCredit.Location = new Point(pnlPayPageCredit.Location.X, ((Height - pnlPayPageCredit.Height) / 6) - 5);
            base.Show();
        }

        #region 기본 세팅
        /// <summary>
        /// Item lists for the three payment combos, the cancel list and the print-count combo. Each
        /// list is filled with fixed ComboBoxItemsManager indexes.
        /// </summary>
        string[] Credit;
        string[] Union;
        string[] Approve;
        string[] Cancel;
        string[] Print;
        /// <summary>
        /// Request text built by JsonApproveSetting in btnPay_Click and read by Approval when it
        /// sends.
        /// </summary>
        string approvalTelegram;
        private void MainPayment_Load(object sender, EventArgs e)
        {
            _paymentMode = PaymentMode.OperateMode;
            _paymentDevice = PaymentDevice.Reader;

            // Each combo gets a fixed pair of items. Later code compares SelectedItem against the
            // same indexes, for example 0/1 here against 22/23 in cmbApprove.
            Credit = new[] { ComboBoxItemsManager.GetComboBoxItems(0), ComboBoxItemsManager.GetComboBoxItems(1) };
            Union = new[] { ComboBoxItemsManager.GetComboBoxItems(9), ComboBoxItemsManager.GetComboBoxItems(10) };
            Approve = new[] { ComboBoxItemsManager.GetComboBoxItems(22), ComboBoxItemsManager.GetComboBoxItems(23) };
            Cancel = new[] { ComboBoxItemsManager.GetComboBoxItems(29), ComboBoxItemsManager.GetComboBoxItems(30), ComboBoxItemsManager.GetComboBoxItems(31) };
            Print = new[] { ComboBoxItemsManager.GetComboBoxItems(32), ComboBoxItemsManager.GetComboBoxItems(33), ComboBoxItemsManager.GetComboBoxItems(34), ComboBoxItemsManager.GetComboBoxItems(35) };

            // Serial port names are sorted so the printer port list shows up in a stable order.
            ports = System.IO.Ports.SerialPort.GetPortNames();
            if (ports != null)
            {
                Array.Sort(ports);
            }
            cmbPrintPort.SetItems(ports);
            cmbPrintBaudRate.SetItems(CommDefine.Baudrates);
            cboPrintCount.SetItems(Print);
            
            // Restores the saved printer port and speed. PrintCountDisplay maps the saved print
            // count back to a combo item.
            cmbPrintPort.SelectedItem = SelmelorConfig.Instance.VanPrintPort;
            cmbPrintBaudRate.SelectedItem = SelmelorConfig.Instance.VanPrintBaudrate;
            PrintCountDisplay();

            // Defaults are selected before the SelectedIndexChanged handlers are attached, so this
            // setup does not run PaymentRelatedSelectedEvent.
            cmbCreditCard.SetItems(Credit);
            cmbCreditCard.SelectedIndex = 0;
            cmbUnionPay.SetItems(Union);
            cmbUnionPay.SelectedIndex = 0;
            cmbApprove.SetItems(Approve);
            cmbApprove.SelectedIndex = 0;
            cmbCreditCard.SelectedIndexChanged += cmbCreditCard_SelectedIndexChanged;
            cmbApprove.SelectedIndexChanged += cmbApprove_SelectedIndexChanged;
            cmbUnionPay.SelectedIndexChanged += cmbUnionPay_SelectedIndexChanged;

            // Replays a click on the toggle so its look matches selectedCashType. The field starts
            // at "0", so on first load the first button is pressed.
            if (selectedCashType == "0")
            {
                btnToggleCashReceipt.PerformButton1Click();
            }
            else
            {
                btnToggleCashReceipt.PerformButton2Click();
            }
        }
        #endregion

        //승인 처리
        private async void Approval(WelleRex.Model.Com.ApprovalHelper.CouponcardTypeEnum cardType)
        {
            // Guard shared through TransactionViewModel. A second approval is only logged and
            // dropped while one is still in progress.
            if (TransactionViewModel.GetInstance().IsPreveTrading)
            {
                UtilApp.selmelorLog(LogTag.START, "이전거래 처리중..");
                return;
            }

            // The flag is raised before the telegram is prepared and cleared in finally, so a
            // failure in InitApproval still lets the next payment through.
            TransactionViewModel.GetInstance().IsPreveTrading = true;

            try
            {
                // 텔레그램 처리
                UtilApp.selmelorLog(LogTag.START, SelmelorConfig.Instance.DaemonTradeCnt);
                UtilApp.selmelorLog(LogTag.TRANSACTION, "단독 결제 : " + approvalTelegram);

                // InitTelegram reads the approvalTelegram text that btnPay_Click set just before
                // this call.
                TelegramChecker.Instance.InitTelegram(approvalTelegram);
                TelegramChecker.Instance.SetTelegramDetail();

                // 승인 요청 처리
                await TransactionViewModel.GetInstance().InitApproval();
            }
            finally
            {
                TransactionViewModel.GetInstance().IsPreveTrading = false;
            }
        }

        //전문 생성
        public void MakeReceiptData(byte[] resTelegram)
        {
            // Only the first response after btnPay_Click is handled. Later calls return at once
            // until the next payment clears the flag.
            if (_alreadyProcessed)
            {
                return;
            }
            _alreadyProcessed = true;
            // For the Reader device, the byte at offset 40 must be "O"; anything else is logged as
            // a rejection and nothing is saved.
            if (_paymentDevice == PaymentDevice.Reader && Util.BytesToSubString(resTelegram, 40, 1) != "O")
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "리더기 승인거절됨. 승인 저장 미처리");
                return;
            }
            else if (_paymentDevice == PaymentDevice.Cat && Util.BytesToSubString(resTelegram, 5, 2) == "NE" || resTelegram == null)
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "단말기 승인거절됨. 승인 저장 미처리");
                return;
            }

            // The whole response is turned into text and searched for "LPAY", so such responses
            // leave no record behind.
            if (Util.BytesToSubString(resTelegram, 0, resTelegram.Length).Contains("LPAY"))
            {
                return;    // LPAY의 경우 Data파일 저장 안함
            }

            // 데이터 폴더 경로 설정
            string exePath = Assembly.GetExecutingAssembly().Location;
            // DATA sits next to the running assembly; ShowPayHistory and NorverixTextBox_Click
            // read from the same folder.
            exePath = Path.GetDirectoryName(exePath);
            byte[] exeName = Encoding.Default.GetBytes(exePath);
            string dataFolderPath = Path.Combine(Encoding.Default.GetString(exeName), "DATA");


            // 1 and 2 become the record's trade-type field: 2 when response bytes 5–6 are "HK",
            // otherwise 1.
            int credit = 1;
            int point = 2;
            // 디렉토리 생성
            if (!Directory.Exists(dataFolderPath))
            {
                Directory.CreateDirectory(dataFolderPath);
            }

            int fileLength = 0;

            // 파일 생성
            string fileName = DateTime.Now.ToString("yyyyMMdd") + ".dat";
            // One file per calendar day. The number of lines already in it gives the sequence
            // number of the new record.
            string filePath = Path.Combine(dataFolderPath, fileName);
            if (File.Exists(filePath))
            {
                fileLength = File.ReadAllLines(filePath).Length;
            }

            string nowdate = DateTime.Now.ToString("yyyyMMddHHmmssfff");  //현재 시간
            string payDate = DateTime.Now.ToString("yyyyMMddHHmmss");     //결제 날짜 14
            // Example: a file that already holds 3 lines gives deseq "0004".
            string deseq = (fileLength + 1).ToString("D4");          //건부여 번호
            // The installment box is padded to two digits ("3" becomes "03"), and the amount has
            // its commas removed and is padded to 12 digits ("12,000" becomes "000000012000").
            installment = txtInstallment.Text.PadLeft(2, '0');
            string totamt = txtApprovePrice.Text.Replace(",", "").PadLeft(12, '0');   //총 결제금액

            // Reads fixed-width fields at fixed byte offsets. Names follow the variables, and
            // ByteArrayToSubByteEucKr is used for the fields that may hold Korean text.
            double vatRate = Util.ToDouble(SelmelorConfig.Instance.VanVatRate);

            string trNum = Util.BytesToSubString(resTelegram, 94, 12);
            string vanTermid = Util.BytesToSubString(resTelegram, 336, 20);
            string mrctnum = Util.BytesToSubString(resTelegram, 14, 10);
            string telegramFlag = Util.BytesToSubString(resTelegram, 5, 2) == "HK" ? Convert.ToString(point) : Convert.ToString(credit);
            string cardType = cmbApprove.SelectedIndex.ToString();
            string cashType = selectedCashType;
            // For an "HK" response the installment field stores "0" plus the cash type, for
            // example "01", instead of months.
            if (telegramFlag == Convert.ToString(point))
            {
                installment = "0" + cashType;
            }
            string authnum = Util.BytesToSubString(resTelegram, 106, 12);
            string cardCompanyCode = Util.ByteArrayToSubByteEucKr(resTelegram, 143, 16);
            string cardCompany = Util.ByteArrayToSubByteEucKr(resTelegram, 161, 16);
            string orgauthnum = Util.BytesToSubString(resTelegram, 126, 15);
            string purchCompanyCode = Util.ByteArrayToSubByteEucKr(resTelegram, 62, 16);
            string purchCompany = Util.ByteArrayToSubByteEucKr(resTelegram, 78, 16);
            string message1 = Util.ByteArrayToSubByteEucKr(resTelegram, 231, 20);
            string message2 = Util.ByteArrayToSubByteEucKr(resTelegram, 251, 40);

            string vatAmt, supplyAmt;
            // Splits the padded total into VAT and supply amounts using the configured VAT rate;
            // both go into fields 8 and 9.
            calculateTax.Calculate(totamt, vatRate, out vatAmt, out supplyAmt);

            // For "HK" responses the last "**" in the terminal field becomes two spaces, which
            // keeps the field width the same.
            int targetIndex = vanTermid.LastIndexOf("**");

            if (Util.BytesToSubString(resTelegram, 5, 2) == "HK")
            {
                if (targetIndex != -1)
                {
                    vanTermid = vanTermid.Remove(targetIndex, 2).Insert(targetIndex, "  ");
                }
            }
            // Field order 0–19 is what ShowPayHistory, NorverixTextBox_Click and
            // ProcessTransaction index into: 1 trade type, 2 approve/cancel index, 3 pay date, 7
            // total, 11 trNum and so on. The trailing "\n" ends the line once WriteApprovalData
            // puts the record in front of older content.
            string[] transactionData = { nowdate, telegramFlag, cardType, payDate, deseq, mrctnum, installment, totamt, vatAmt, supplyAmt, vanTermid, trNum, authnum, cardCompanyCode, cardCompany, orgauthnum, purchCompanyCode, purchCompany, message1, message2 + "\n" };
            string joinedString = string.Join(" | ", transactionData);

            // WriteApprovalData puts the record first, so lines[0] read back here is always the
            // record just written.
            WriteApprovalData(filePath, joinedString);

            string[] lines = File.ReadAllLines(filePath);

            // Only trNum reaches the screen; SetApprovalDataUI moves the work onto the UI thread
            // because a response may arrive on another thread.
            SetApprovalDataUI(lines[0], 1, trNum);
        }
        

        /// <summary>
        /// Reads the whole file and rewrites it with the new line first, so each day file is
        /// ordered newest to oldest. ShowPayHistory's cancel matching depends on that order.
        /// </summary>
        private void WriteApprovalData(string filePath, string newData)
        {
            string existingContent = File.Exists(filePath) ? File.ReadAllText(filePath) : "";
            // 새로운 거래 정보를 기존 데이터 앞에 추가
            string content = newData + existingContent;

            File.WriteAllText(filePath, content);
        }

        //단말기 승인, 승인일 경우 UI에 보이는 전표, 거래내역 변경
        private void SetApprovalDataUI(string trans, int count, string apprNum)
        {
            // BeginInvoke queues the call and returns, so MakeReceiptData ends before the receipt
            // page is drawn.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => SetApprovalDataUI(trans, count, apprNum)));
                return;
            }
            ReceiptDataUI(apprNum);
        }

        //초기화 UI의 Invoke 상속 필터
        private void SetInitiallizeUI()
        {
            // Same thread hop as SetApprovalDataUI; on the UI thread it resets the receipt page
            // right away.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(SetInitiallizeUI));
                return;
            }
            UIHelper.ReceiptInitiallizeUI();
        }

        //취소정보 UI의 Invoke 상속 필터
        private void SetCancelDataUI()
        {
            // Copies the stored selected* values onto the payment page. btnPayCancel_Click calls
            // it before btnPay_Click, so those values are the ones validated and sent.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(SetCancelDataUI));
                return;
            }
            UIHelper.CancelDataUI(selectedTotAmount, selectedApproveDate, selectedApproveNum, selectedTradeType, selectedMonths, selectedUnion);
        }

        //거래내역 데이터
        private void ProcessTransaction(string line)
        {
            // Splits a stored record on " | ". The indexes here do not all line up with the names
            // MakeReceiptData used: field 10 is shown as the card number, field 5 as the terminal
            // ID, and fields 16–19 as messages and notices.
            string[] data = line.Split(new[] { " | " }, StringSplitOptions.None);
            string cardNum = data[10];
            string termID = data[5];
            selectedTradeType = data[1];
            selectedMonths = data[6];
            selectedTransactionType = data[2];
            // The cash type is taken from character 66 of the raw line rather than from a field,
            // so it depends on the fixed widths of the fields before it.
            selectedCashType = line.Substring(66, 1);
            selectedApproveDate = data[3];
            selectedApproveNum = data[11];
            // Amounts are stored zero-padded and shown with thousands separators, for example
            // "000000012000" becomes "12,000".
            selectedTotAmount = string.Format("{0:#,##0}", double.Parse(data[7]));
            selectedAmount = string.Format("{0:#,##0}", double.Parse(data[9]));      // 공급가액 (MakeReceiptData: 총액 | 부가세 | 공급가)
            selectedVatAmount = string.Format("{0:#,##0}", double.Parse(data[8]));   // 부가세
            selectedInstallment = data[6];
            var cardName = data[13];
            var purchaseName = data[14];
            var affiliateId = data[15];
            var NORVERIXTr = data[12];
                      
            var message1 = data[16];
            var message2 = data[17];
            var notice1 = data[18];
            var notice2 = data[19];
            DisplayTransactionDetails(cardNum, selectedInstallment, termID, selectedVatAmount, selectedAmount, cardName, purchaseName, affiliateId, NORVERIXTr, message1, message2, notice1, notice2);
        }

        //데이터 유효성 검사
        private bool chkApprovalInfo(out string errMsg)
        {
            // Checks run in order and the first failure sets errMsg and returns false: reader
            // port, then terminal number, business number, amount, and original-approval data.
            bool isValid = true;
            errMsg = "거래 정보를 확인해 주세요";

            if (SelmelorConfig.Instance.ReaderPort == "" && SelmelorConfig.Instance.ReaderPort2 == "") // 리더기가 연결되지 않았으면
            {
                errMsg = "리더기를 연결해주세요";
                return false;
            }
            else if (txtTerminalNo.Text.Length != 10 || SelmelorConfig.Instance.Vantermid != txtTerminalNo.Text)
            {
                errMsg = "단말기번호를 확인해주세요";
                return false;
            }
            else if (txtBizNO.Text == "" || SelmelorConfig.Instance.CreditBiznum != txtBizNO.Text)
            {
                errMsg = "사업자번호를 확인해주세요";
                return false;
            }
            else if (txtApprovePrice.Text.Length == 0 &&
                      (cmbUnionPay.SelectedItem != ComboBoxItemsManager.GetComboBoxItems(20) &&
                       cmbUnionPay.SelectedItem != ComboBoxItemsManager.GetComboBoxItems(21) &&
                       cmbUnionPay.SelectedItem != ComboBoxItemsManager.GetComboBoxItems(19)))
            {
                errMsg = "승인 금액을 확인해 주세요";
                return false;
            }
            else if (cmbApprove.SelectedIndex == 1) //승인취소일경우
            {
                if (txtOrgApprDate.Text.Length != 6 && txtOrgApprNo.Text == "" )//원승인 정보 미입력
                {
                    errMsg = "원거래 정보를 확인해 주세요";
                    return false;
                }
                else if (txtOrgApprDate.Text.Length == 6 && txtOrgApprNo.Text == "")//승인번호 미입력
                {
                    errMsg = "승인번호를 확인해 주세요";
                    return false;
                }
                else if (txtOrgApprDate.Text.Length != 6 && txtOrgApprNo.Text != "")//승인일자 미입력
                {
                    errMsg = "승인일자를 확인해 주세요";
                    return false;
                }
            }
            return isValid;
        }

        //결제 전문 생성
        public string JsonApproveSetting(string TradeFlag, string TelegramFlag, string TermID)
        {
            // Builds a brace-wrapped list of "KEY" : "VALUE" pairs by hand rather than with a JSON
            // library.
            StringBuilder result = new StringBuilder();
            result.Append("{");

            string RESERVED = "";
            string MONTHS = "";

            // Selecting item 10 in cmbUnionPay adds RESERVED "E    "; otherwise RESERVED stays
            // empty and is dropped below.
            if (cmbUnionPay.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(10))
            {
                RESERVED = "E    ";
            }
            else
            {
                RESERVED = "";
            }

            // For item 1 in cmbCreditCard, MONTHS is "1" or "0" (cancel or approve) followed by
            // the cash type, for example "01". Otherwise it is the installment box padded to two
            // digits.
            if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(1))
            {
                if (cmbApprove.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(23))
                {
                    MONTHS = "1" + selectedCashType;
                }
                else
                {
                    MONTHS = "0" + selectedCashType;
                }
            }
            else
            {
                MONTHS = txtInstallment.Text.PadLeft(2, '0');
            }


            // The amount goes out with commas removed and padded to 12 digits, and the original
            // approval number and date are padded with spaces to 12 and 6 characters.
            var values = new Dictionary<string, string>
            {
                { "TRADEFLAG", TradeFlag },
                { "TELEGRAMFLAG", TelegramFlag },
                { "TERMID", TermID },
                { "MONTHS", MONTHS },
                { "AMT", txtApprovePrice.Text.Replace(",", "").PadLeft(12, '0') },
                { "APPROVALNO", txtOrgApprNo.Text.PadRight(12, ' ') },
                { "TRADETIME", txtOrgApprDate.Text.PadRight(6, ' ') },
                { "RESERVED", RESERVED }
            };
            // Collects the keys to drop: values that are blank or all spaces, "00", or "N". A
            // one-off payment ("00") and unused original fields therefore leave their keys out.
            var notEmptyValues = values.Where(kv => string.IsNullOrWhiteSpace(kv.Value) ||
                                         kv.Value == "00" ||
                                         kv.Value == "N").Select(kv => kv.Key).ToList();
            // Keys are removed after the query has been turned into a list, because the dictionary
            // cannot change while it is being enumerated.
            foreach (var key in notEmptyValues)
            {
                values.Remove(key);
            }

            // Example: TradeFlag "IC", "0200", installment "0" and amount "1,000" give
            // {"TRADEFLAG" : "IC", "TELEGRAMFLAG" : "0200", "TERMID" : "…", "AMT" :
            // "000000001000"}.
            foreach (var keyValue in values)
            {
                result.Append($"\"{keyValue.Key}\" : \"{keyValue.Value}\", ");
            }

            // Cuts the final ", ". When every key was removed only "{" is there, so nothing is cut
            // and the result is "{}".
            if (result.Length > 1)
            {
                result.Length -= 2;
            }

            result.Append("}");

            return result.ToString();
        }


        //승인 버튼 이벤트
        private void btnPay_Click(object sender, EventArgs e)
        {
            // Opens MakeReceiptData for exactly one response to this payment.
            _alreadyProcessed = false;
            // Marks the coming transaction as started from this window. The failure branch clears
            // it again.
            TransactionViewModel.GetInstance().IsSinglePaying = true;
            btnPay.FlatAppearance.BorderColor = ColorManager.White();
            //UnionPay
            if (cmbUnionPay.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(10))
            {
                selectedUnion = true;
            }
            else
            {
                selectedUnion = false;
            }

            string errMsg;
            if (chkApprovalInfo(out errMsg))
            {
                //결제진행 AlarmDlg
                PaymentDlg.GetInstance().Transactioning(1373);

                //승인금액 유효성 검사
                if (txtApprovePrice.Text != null)
                {
                    calculateTax.Calculate(txtApprovePrice.Text, SelmelorConfig.Instance.VanVatRate, out string vatAmt, out string supplyAmt);
                }

                //1: 리더기, 2: 단말기 
                if (_paymentDevice == PaymentDevice.Reader)
                {
                    //신용승인
                    if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(0) && cmbApprove.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(22))
                    {
                        // Only the Reader device builds a request. The combination of
                        // cmbCreditCard item 0 or 1 with cmbApprove item 22 or 23 picks trade flag
                        // "IC" or "HK" and message type "0200" or "0420".
                        if (cmbUnionPay.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(9))
                        {
                            approvalTelegram = JsonApproveSetting("IC", "0200", SelmelorConfig.Instance.Vantermid);
                            Approval(CouponcardTypeEnum.None);
                        }
                        else if (cmbUnionPay.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(10))
                        {
                            approvalTelegram = JsonApproveSetting("IC", "0200", SelmelorConfig.Instance.Vantermid);
                            Approval(CouponcardTypeEnum.None);
                        }
                    }
                    // These blocks are separate ifs rather than else-ifs, but the item tests
                    // exclude one another, so at most one request starts per click.
                    if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(1) && cmbApprove.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(22))
                    {
                        approvalTelegram = JsonApproveSetting("HK", "0200", SelmelorConfig.Instance.Vantermid);
                        Approval(CouponcardTypeEnum.None);
                    }
                    //신용승인취소
                    if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(0) && cmbApprove.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(23))
                    {
                        // The "0420" cancel requests differ from approvals only in the message
                        // type; the original approval number and date come from the boxes through
                        // JsonApproveSetting.
                        if (cmbUnionPay.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(9))
                        {
                            approvalTelegram = JsonApproveSetting("IC", "0420", SelmelorConfig.Instance.Vantermid);
                            Approval(CouponcardTypeEnum.None);
                        }
                        else if (cmbUnionPay.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(10))
                        {
                            approvalTelegram = JsonApproveSetting("IC", "0420", SelmelorConfig.Instance.Vantermid);
                            Approval(CouponcardTypeEnum.None);
                        }
                    }
                    // Like the other branches, Approval is started without being awaited. The
                    // click handler returns while the request is still running.
                    if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(1) && cmbApprove.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(23))
                    {
                        approvalTelegram = JsonApproveSetting("HK", "0420", SelmelorConfig.Instance.Vantermid);
                        Approval(CouponcardTypeEnum.None);
                    }
                }
            }
            else
            {
                TransactionViewModel.GetInstance().IsSinglePaying = false;   // 거래 없음: 다음 POS 요청이 단독 결제로 처리되지 않게
                // 승인 버튼시 유효성 검사
                using (notification = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, errMsg))
                {
                    // Validation failures are shown in a modal dialog, and no request is sent.
                    notification.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Enter anywhere in the window presses btnPay. Returning true stops the key from reaching
        /// the focused control.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                btnPay.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        //취소 버튼 이벤트
        private void btnPayCancel_Click(object sender, EventArgs e)
        {
            // Order matters: the toggle moves to the payment page and resets it through
            // SetInitiallizeUI. The cancel data is then filled in, and the payment runs with those
            // values.
            btnToggleCreditNRecipt_Click(null, EventArgs.Empty);
            SetCancelDataUI();
            btnPay_Click(null, EventArgs.Empty);
        }

        //승인/취소 토글 버튼 이벤트
        private void btnToggleCreditNRecipt_Click(object sender, EventArgs e)
        {
            // The button text decides which page is shown; see PayReceiptToggleUI.
            PayReceiptToggleUI();
        }

        //거래내역 선택 이벤트
        private void NorverixTextBox_Click(object sender, EventArgs e)
        {
            // The detail panel and its buttons are shown before the checks below, so a click that
            // finds no record still leaves the panel visible.
            pnlDetailReceipt.Visible = true;
            btnPayCancel.Visible = btnPrint.Visible = true;

            lblReceipt.Focus();
            NorverixTextBox clickedTextBox = sender as NorverixTextBox;

            if (clickedTextBox == null)
            {
                return;
            }

            // 이전에 클릭된 텍스트박스가 있다면 원래 색상으로 변경
            if (lastClickedNorverixTextBox != null && lastClickedNorverixTextBox != clickedTextBox)
            {
                // Only one row stays highlighted: the previous one goes back to white and the
                // clicked one turns light gray.
                lastClickedNorverixTextBox.BackColor = ColorManager.White();
            }

            // 현재 클릭된 텍스트박스의 색상을 변경
            clickedTextBox.BackColor = ColorManager.LightGray();
            lastClickedNorverixTextBox = clickedTextBox;

            var itemValue = 0.0;  // 기본값을 0.0으로 설정

            try
            {
                // The row's Tag holds the record's field 11. A value that does not parse as a
                // number ends the lookup quietly.
                itemValue = Convert.ToDouble(clickedTextBox.Tag);
            }
            catch (Exception)
            {
                return;  // 값이 잘못되었으므로 리턴
            }

            var numAsString = Convert.ToString(itemValue);  // itemValue를 문자열로 변환

            // 로컬 DATA 폴더의 .dat 파일들을 읽어들임
            string dataFolderPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "DATA");

            // clickedTextBox.Text의 범위에서 날짜를 추출
            string dateFromCheckBox = "20" + clickedTextBox.Text.Substring(19, 8).Replace("-", "");

            // 추출한 날짜를 .dat 파일명으로 변환
            DateTime targetDate;
            // Example: "24-01-05" gives "20240105", which picks the file 20240105.dat.
            try
            {
                targetDate = DateTime.ParseExact(dateFromCheckBox, "yyyyMMdd", null);
            }
            catch
            {
                // 날짜 파싱에 실패하면 적절히 처리
                return;
            }

            string fileName = targetDate.ToString("yyyyMMdd") + ".dat";

            string filePath = Path.Combine(dataFolderPath, fileName);
            if (!File.Exists(filePath))
            {
                return;
            }

            string[] lines = File.ReadAllLines(filePath);
            string targetLine = "";
            foreach (var line in lines)
            {
                string[] fields = line.Split(new[] { " | " }, StringSplitOptions.None);
                // Field 11 is compared as a number, so zero padding and spaces in the stored value
                // do not matter. The first match wins, and since files are newest first that is
                // the most recent record with that number.
                if (fields.Length > 11 && double.TryParse(fields[11], out double lineNum) && lineNum == itemValue)
                {
                    targetLine = line;
                    break;
                }
            }
            if (targetLine == "")
            {
                return;
            }
            ProcessTransaction(targetLine);
        }

        #region 단말기 정보 설정 UI 제어

        //사업자 번호 및 단말기번호 리셋 버튼 이벤트
        private void btnMerhantReset_Click(object sender, EventArgs e)
        {
            // Clears the terminal and business numbers both on screen and in config;
            // Settings.Default.Save() is used here, not the ini file.
            txtTerminalNo.Text = txtBizNO.Text = "";          
            SelmelorConfig.Instance.Vantermid = SelmelorConfig.Instance.CreditBiznum = "";
            Settings.Default.Save();
        }

        // 전표출력 PORT/속도 리셋 버튼 이벤트
        private void btnPrintReset_Click(object sender, EventArgs e)
        {
            // Clears the printer selection and sets the print count back to its first item, which
            // PrintCountDisplay maps to "0".
            cmbPrintPort.SelectedItem = "";
            cmbPrintPort.SelectedIndex = cmbPrintBaudRate.SelectedIndex = -1;
            cboPrintCount.SelectedIndex = 0;
            
            SelmelorConfig.Instance.VanPrintPort = SelmelorConfig.Instance.VanPrintBaudrate = "";
            SelmelorConfig.Instance.VanPrintCount = "0";
            ini.SelmelorConfigSave();
            KSProgressBar.GetInstance().ShowSaveDlg();
        }

        // 프린터 연결 버튼 이벤트
        private void btnPrinterConnect_Click(object sender, EventArgs e)
        {
            // Only stores the selected port, speed and print-count index in the ini file; no port
            // is opened here. The count index 0–3 is what PrintCountDisplay reads back.
            if (cmbPrintPort.SelectedItem != "" && cmbPrintBaudRate.SelectedItem != "")
            {
                SelmelorConfig.Instance.VanPrintPort = cmbPrintPort.SelectedItem;
                SelmelorConfig.Instance.VanPrintBaudrate = cmbPrintBaudRate.SelectedItem;
                SelmelorConfig.Instance.VanPrintCount = cboPrintCount.SelectedIndex.ToString();
                ini.SelmelorConfigSave();
                using (notification = new AlarmDlg(this, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Single, "프린터가 연결되었습니다"))
                {
                    notification.ShowDialog();
                }
            }
            else
            {
                using (notification = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "해당 포트의 장치를 연결할 수 없습니다"))
                {
                    notification.ShowDialog();
                }
            }
        }

        //저장 버튼 이벤트
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Both numbers must be exactly 10 characters. Otherwise an error is shown and nothing
            // is stored, and chkApprovalInfo keeps rejecting payments until the values match.
            if (txtTerminalNo.Text.Length == 10 && txtBizNO.Text.Length == 10)
            {
                SelmelorConfig.Instance.Vantermid = txtTerminalNo.Text;
                SelmelorConfig.Instance.CreditBiznum = txtBizNO.Text;
            }
            else
            {
                using (notification = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "저장 오류!!\n정보 확인 요망!!"))
                {
                    notification.ShowDialog();
                }
                return;
            }
           
            ini.SelmelorConfigSave();
            KSProgressBar.GetInstance().ShowSaveDlg();
            // Sets the fonts of both boxes to the form's standard bold font after a successful
            // save.
            txtBizNO.Font = txtTerminalNo.Font = new Font("맑은 고딕", 9.75f, System.Drawing.FontStyle.Bold);

        }
        #endregion

        #region 거래내역 조회 UI 제어

        //시작날짜 버튼 이벤트
        private void btnStartDate_Click(object sender, EventArgs e)
        {
            // Opens the start-date calendar and hides the end-date one; see StartDateUI.
            StartDateUI();
        }

        //마지막날짜 버튼 이벤트
        private void btnLastDate_Click(object sender, EventArgs e)
        {
            LastDateUI();
        }
        #endregion

        #region 버튼 콤보박스 Index별 비즈니스 로직

        //현금승인 토글버튼
        private void btnToggleCashReceipt_Button1MouseClick(object sender, MouseEventArgs e)
        {
            // Cash type "0" for the first toggle button and "1" for the second. JsonApproveSetting
            // and MakeReceiptData read it for the next payment.
            selectedCashType = "0";
        }

        //현금승인 토글버튼
        private void btnToggleCashReceipt_Button2MouseClick(object sender, MouseEventArgs e)
        {
            selectedCashType = "1";
        }

        //우측 결제내역보기 '전표 인쇄'버튼
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Reprints the customer copy of the detail panel currently on screen.
            PrintFormat("[ 고객용 ]");
           
        }
        /// <summary>
        /// Reformats the amount with thousands separators on each change, then moves the caret by
        /// the change in comma count. Setting Text raises this event again, but the second run
        /// finds text that is already formatted.
        /// </summary>
        private void txtApprovePrice_TextChanged(object sender, EventArgs e)
        {
            if (txtApprovePrice != null)
            {
                int posFromEnd = txtApprovePrice.SelectionStart;
                string textBeforeChange = txtApprovePrice.Text;

                // Text that does not parse, such as an empty box, is left as it is.
                if (double.TryParse(textBeforeChange.Replace(",", ""), out double validAmount))
                {
                    string formattedPrice = string.Format("{0:#,##0}", validAmount);
                    txtApprovePrice.Text = formattedPrice;

                    int oldCommaCount = textBeforeChange.Count(c => c == ',');
                    int newCommaCount = txtApprovePrice.Text.Count(c => c == ',');
                    // Example: typing "1234" with the caret at 4 becomes "1,234"; the comma count
                    // goes from 0 to 1, so the caret moves to 5.
                    int diffCommaCount = newCommaCount - oldCommaCount;

                    int newPosition;

                    // 삭제 동작일 때 (old 값의 쉼표 개수가 new 값의 쉼표 개수보다 많음)
                    if (oldCommaCount - newCommaCount == 1)
                    {
                        // When exactly one comma was lost, for example "1,23" after a deletion
                        // becomes "123", the caret steps one left from its earlier position, kept
                        // within the text.
                        newPosition = posFromEnd - 1;
                        newPosition = Math.Max(0, Math.Min(newPosition, txtApprovePrice.Text.Length));
                        txtApprovePrice.SelectionStart = newPosition;
                        txtApprovePrice.SelectionLength = 0;  // 선택 영역 없음
                        return;
                    }
                    else
                    {
                        // Otherwise the caret moves by the comma difference and is kept between 0
                        // and the text length.
                        newPosition = posFromEnd + diffCommaCount;
                        newPosition = Math.Max(0, Math.Min(newPosition, txtApprovePrice.Text.Length));
                        txtApprovePrice.SelectionStart = newPosition;
                        txtApprovePrice.SelectionLength = 0;  // 선택 영역 없음
                    }
                }
            }
        }
        private void txtApprovePrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtApprovePrice == null)
            {
                return;
            }

            // Backspace is done by hand so that it removes a digit instead of a comma.
            if (e.KeyChar == (char)Keys.Back)
            {
                string textBeforeChange = txtApprovePrice.Text;
                int selectionStart = txtApprovePrice.SelectionStart;

                // When the caret sits right after a comma, the digit before that comma is deleted
                // instead. Example: "1,234" with the caret at 2 removes the "1".
                if (selectionStart > 0 && textBeforeChange[selectionStart - 1] == ',')
                {
                    selectionStart--;
                }
                // A character is not removed when there is nothing before the caret or the
                // character before it is a space.
                if (selectionStart > 0 && textBeforeChange[selectionStart - 1] != ' ')
                {
                    txtApprovePrice.Text = textBeforeChange.Remove(selectionStart - 1, 1);
                    // At caret positions 4 and 8 the caret goes back two places, elsewhere one.
                    // e.Handled stops the normal backspace from deleting a second character.
                    if (selectionStart == 4 || selectionStart == 8)
                    {
                        txtApprovePrice.SelectionStart = selectionStart - 2;

                    }
                    else
                    {
                        txtApprovePrice.SelectionStart = selectionStart - 1;
                    }
                    e.Handled = true;
                }
                return;
            }
            else if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
            else if (txtApprovePrice.Text.Length >= 11)
            {
                // Digits are refused once the text, commas included, is 11 characters long.
                // "999,999,999" is 11 characters, so at most 9 digits can be entered.
                e.Handled = true;
            }
        }

        //승인 시 할부입력이 범위를 벗어나는지 검사
        private void txtInstallment_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace pass, and no more than two characters are allowed.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
            else if (txtInstallment.Text.Length >= 2 && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            // Backspace leaves here so the range checks below do not block it.
            if (e.KeyChar == (char)Keys.Back)
            {
                return;
            }
            // When the text starts with "0", only a key at caret 0 no higher than '1' is let
            // through, so "0" cannot become "05".
            if (txtInstallment.Text.StartsWith("0"))
            {
                if ((txtInstallment.SelectionStart == 0 && e.KeyChar > '1') || txtInstallment.SelectionStart != 0)
                {
                    e.Handled = true;
                }
            }
            // The key is added to the end of the current text and values over 12 are refused.
            // Example: "1" then '3' gives 13 and is blocked, while '2' gives 12 and is accepted.
            if (!int.TryParse(txtInstallment.Text + e.KeyChar, out int result) || result > 12)
            {
                e.Handled = true;
            }

        }
        /// <summary>
        /// Original approval number: digits only, at most 12, which matches the 12-character
        /// padding in JsonApproveSetting.
        /// </summary>
        private void txtOrgApprNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
            else if (txtOrgApprNo.Text.Length >= 12 && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        // 원승인일자 입력시 8자리를 넘어갈시 처리 못함
        private void txtOrgApprDate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only, at most 8 characters; chkApprovalInfo accepts the date only when it is
            // exactly 6 long.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
            else if (txtOrgApprDate.Text.Length >= 8 && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            // Once the text starts with "0", every key except backspace is refused.
            if (txtOrgApprDate.Text.StartsWith("0") && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }

        }
        #endregion

        //UI 활성화 비활성화 이벤트
        private void MainPayment_Resize(object sender, EventArgs e)
        {
            // A minimized window is made fully transparent.
            if (WindowState == FormWindowState.Minimized)
            {
                Opacity = 0;
            }
        }
        /// <summary>
        /// Clearing ActiveControl takes focus away from the inputs when the window loses
        /// activation.
        /// </summary>
        private void MainPayment_Deactivate(object sender, EventArgs e)
        {
            this.ActiveControl = null;
        }
        /// <summary>
        /// Called from outside this window: if the history page is showing, the toggle is pressed
        /// to return to the payment page.
        /// </summary>
        public void ClickPaymentToggle()
        {
            if (pnlPayPageReceipt.Visible)
            {
                btnToggleCreditNRecipt.PerformClick();
            }

        }
        /// <summary>
        /// Forces a garbage collection and waits for finalizers before the normal closing logic
        /// runs.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            base.OnFormClosing(e);
        }



        /// <summary>
        /// Shows the approval that MakeReceiptData just stored. It switches pages, lists the
        /// history, opens the new record through a stand-alone box tagged with trNum, then prints
        /// according to the print-count setting.
        /// </summary>
        private void ReceiptDataUI(string apprNum)
        {
            btnToggleCreditNRecipt_Click(null, EventArgs.Empty);
            UIHelper.ReceiptDataUI(apprNum);
            ShowPayHistory();
            // The 19 leading spaces and today's "yy-MM-dd" match the row text layout that
            // NorverixTextBox_Click cuts its date from.
            NorverixTextBox approvedBox = new NorverixTextBox { Text = "".PadLeft(19) + DateTime.Now.ToString("yy-MM-dd"), Tag = apprNum };
            NorverixTextBox_Click(approvedBox, null);
            // Nothing is printed unless both the on-screen port and the saved port are set.
            if (cmbPrintPort.SelectedItem != "" && SelmelorConfig.Instance.VanPrintPort != "")
            {
                // Item 32 prints nothing, item 34 prints only the merchant copy, item 33 prints
                // the customer copy, and any other item prints both.
                if (cboPrintCount.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(32))
                {

                }
                else if (cboPrintCount.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(34))
                {
                    PrintFormat("[ 카드사용 / 가맹점용 ]");
                }
                else if (cboPrintCount.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(33))
                {
                    // With two or more months, for example "03", the customer copy prints without
                    // asking. For "00", "01" or a cash "0x" value the user is asked first.
                    if (installment != "" && int.Parse(installment) >= 2)
                    {
                        PrintFormat("[ 고객용 ]");
                    }
                    else
                    {
                        using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Dual, "전표를 출력하시겠습니까?"))
                        {
                            if (alarmDlg.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                            PrintFormat("[ 고객용 ]");
                        }
                    }
                }
                else
                {
                    // Here the merchant copy is printed even when the user declines the customer
                    // copy in the dialog.
                    if (installment != "" && int.Parse(installment) >= 2)
                    {
                        PrintFormat("[ 고객용 ]");
                        PrintFormat("[ 카드사용 / 가맹점용 ]");
                    }
                    else
                    {
                        using (alarmDlg = new AlarmDlg(this, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Dual, "전표를 출력하시겠습니까?"))
                        {
                            if (alarmDlg.ShowDialog() == DialogResult.OK)
                            {
                                PrintFormat("[ 고객용 ]");
                            }
                            PrintFormat("[ 카드사용 / 가맹점용 ]");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 거래내역 UI
        /// </summary>
        private void ShowPayHistory()
        {
            // Lists one row per record for every day from the start to the end calendar date; each
            // day's file is read separately.
            pnlDetailReceipt.Visible = false;
            DateTime selectedStartDate = calStartDate.SelectionStart.Date;
            DateTime selectedEndDate = calLastDate.SelectionStart.Date;

            // 결제 및 승인에 대한 경로 설정
            var exePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "DATA");

            // 시작 날짜가 종료 날짜보다 큰 경우 처리
            if (selectedStartDate > selectedEndDate)
            {
                // If the start date is after the end date, the start is moved onto the end date,
                // both in the label and in the loop range.
                lblStartDate.Text = lblLastDate.Text;
                selectedStartDate = selectedEndDate;
            }

            // Y offset of the first row relative to pnlHistory's location. With the panel at Y 119
            // the first row starts at −1, and each row moves the next one down by its own height.
            int num = -120;

            // 날짜 범위에 따른 데이터 처리
            for (DateTime date = selectedStartDate; date <= selectedEndDate; date = date.AddDays(1))
            {
                string fileName = date.ToString("yyyyMMdd") + ".dat";
                string payPath = Path.Combine(exePath, fileName);

                // 파일이 존재할 경우
                if (File.Exists(payPath))
                {
                    // Files are newest first (see WriteApprovalData), so a cancel line is read
                    // before the approval it cancels.
                    string[] data = File.ReadAllLines(payPath);
                    int i = 0;
                    int n = 1;
                    // Collects trNum values of cancellations in this file only, so a cancel hides
                    // an approval only when both are in the same day file.
                    List<string> cancelCheck = new List<string>(data.Length);
              
                    // Counts field 2 values of "0" (approvals) to number the rows from the top
                    // down. Every row shown, cancels included, takes the current count and lowers
                    // it.
                    int historyCount = 0;
                    for (int j = 0; j < data.Length; j++)
                    {
                        string[] parts = data[j].Split(new[] { " | " }, StringSplitOptions.None);
                        // 'TRADETYPE' 값이 '0'인 경우에만 카운트를 증가시킵니다.
                        if (parts.Length >= 1 && parts[2].Trim() == "0")
                        {
                            historyCount++;
                        }
                    }
                    foreach (string line in data)
                    {
                        bool isCancel = false;
                        string[] resData = line.Split(new[] { " | " }, StringSplitOptions.None);

                        // Lines shorter than 17 characters are skipped.
                        if (line.Length >= 17)
                        {
                            // Field 2 is "1" for a cancellation; field 1 is the trade type, where
                            // "1" is shown as credit and anything else as cash.
                            bool isCancelTransaction = (resData[2] == "1" ? true : false);  //취소구분
                            string trdate = resData[0]; //거래일시
                            string trtype = resData[1];  //거래 타입
                            DateTime untTrDate = DateTime.ParseExact(trdate, "yyyyMMddHHmmssfff", null);
                            string parseDate = untTrDate.ToString("yy-MM-dd HH:mm:ss"); // 파싱된 날짜
                            string trAmt = resData[7];  //거래금액

                            // 거래번호
                            string mainTr = resData[11];

                            // 취소건이 리스트에 있다면 listBox에 추가하지 않고 건너뜁니다.
                            if (isCancelTransaction)
                            {
                                // The cancel line itself stays visible; only older approvals with
                                // the same trNum are hidden.
                                cancelCheck.Add(mainTr);
                            }
                            else
                            {
                                // An approval is hidden when its trNum matches a cancellation
                                // already read from this file.
                                foreach (string num2 in cancelCheck)
                                {
                                    if (mainTr == num2)
                                    {
                                        isCancel = true;
                                        break;

                                    }
                                }
                            }

                            if (!isCancel)
                            {
                                if (trtype == "1")
                                {
                                    trtype = "신용(" + (isCancelTransaction ? "취소" : "승인") + ")";
                                }
                                else
                                {
                                    trtype = "현금(" + (isCancelTransaction ? "취소" : "승인") + ")";
                                }
                                // Example: "000000012000" becomes "12000" and then "12,000". An
                                // all-zero amount becomes empty and stays empty.
                                trAmt = trAmt.TrimStart('0');
                                double number;
                                if (trAmt != null && trAmt.Length > 0 && double.TryParse(trAmt, out number))
                                {
                                    trAmt = string.Format("{0:#,##0}", number);
                                }

                                // Example: a file holding, newest first, cancel C of A1, approval
                                // A2 and approval A1 counts 2 approvals. C shows as 0002, A2 as
                                // 0001, and A1 is hidden.
                                int count = historyCount;
                                historyCount--;
                                norverixTextBox = new NorverixTextBox();
                                // Columns are lined up with padding spaces. NorverixTextBox_Click
                                // relies on the date starting at character 19 of this text.
                                norverixTextBox.Text = "".PadLeft(2) + count.ToString().PadLeft(4, '0') + "".PadLeft(13) + parseDate + "".PadLeft(17)
                                                    + trtype + "".PadLeft(10)
                                                    + mainTr + "".PadLeft(8) + trAmt;
                                // A trNum of 9 or more characters once trimmed gets 6 padding
                                // spaces before the amount instead of 8.
                                if (mainTr.Trim().Length >= 9)
                                {
                                    norverixTextBox.Text = "".PadLeft(2) + count.ToString().PadLeft(4, '0') + "".PadLeft(13) + parseDate + "".PadLeft(17)
                                                        + trtype + "".PadLeft(10)
                                                        + mainTr + "".PadLeft(6) + trAmt;
                                }

                                // Rows are placed 13 pixels left of the panel's own X, measured
                                // inside pnlHistory.
                                norverixTextBox.Location = new Point(pnlHistory.Location.X - 13, pnlHistory.Location.Y + num);
                                norverixTextBox.UnderlinedStyle = true;
                                norverixTextBox.BorderSize = 1;
                                norverixTextBox.BorderColor = ColorManager.DarkGray();
                                norverixTextBox.AutoSize = false;
                                norverixTextBox.Size = new Size(507, 25);
                                norverixTextBox.BackColor = ColorManager.White();
                                norverixTextBox.Font = FontManager.PayFont();
                                // The Tag carries trNum so a click can find the record in the day
                                // file.
                                norverixTextBox.Tag = mainTr;
                                n++;
                                // Once 4 rows exist, every row, including this one, is narrowed
                                // from 507 to 473 and the panel scrolls.
                                if (pnlHistory.Controls.OfType<NorverixTextBox>().Count() >= 4)
                                {
                                    foreach (var control in pnlHistory.Controls)
                                    {
                                        ((Control)control).Size = new Size(473, 25);
                                    }

                                    norverixTextBox.Size = new Size(473, 25);
                                    pnlHistory.AutoScroll = true;
                                }
                                norverixTextBox.ReadOnly = true;
                                norverixTextBox.TabStop = false;
                                pnlHistory.Controls.Add(norverixTextBox);
                                norverixTextBox.Click += NorverixTextBox_Click;
                                // i is 0, so rows are stacked with no gap.
                                num = num + norverixTextBox.Height + i;
                                pnlHistory.Invalidate();
                            }
                        }
                    }
                }
            }

            // 내역이 없을 경우 라벨 추가
            if (pnlHistory.Controls.OfType<NorverixTextBox>().Count() == 0)
            {
                // When no row was added, a "no history for that date" label is placed in the panel
                // instead.
                Label label = new Label();
                label.Location = new Point(pnlHistory.Location.X + 120, pnlHistory.Location.Y - 80);
                label.Text = "해당 일자에 내역이 없습니다.";
                label.Font = FontManager.PayFont2();
                label.AutoSize = true;
                pnlHistory.Controls.Add(label);
            }
        }

        /// <summary>
        /// 결제내역UI
        /// </summary>
        private void DisplayTransactionDetails(string cardNum, string installment, string termID, string vatAmount, string apprAmount, string cardName, string purchaseName, string affiliateId, string NORVERIXTr, string message1, string message2, string notice1, string notice2)
        {
            // Trade type "1" is credit and "2" is cash receipt; transaction type "0" is an
            // approval and anything else a cancellation.
            if (selectedTradeType == "1")
            {
                lblDevision.Text = "[신용결제 " + (selectedTransactionType == "0" ? "승인" : "취소") + "]";
                lblCardNum2.Text = "카드번호 :";
                lblCardNum.Text = cardNum;
            }
            else if (selectedTradeType == "2")
            {
                lblDevision.Text = "[현금영수증 " + (selectedTransactionType == "0" ? "승인" : "취소") + "]";
                lblCardNum2.Text = "고객정보";
                lblCardNum.Text = cardNum;
                lblTotAmount.Text = selectedTotAmount + "원" + "   [" + (selectedCashType == "0" ? "소득공제" : "지출증빙") + "]";
            }

            lblCardName.Text = cardName;
            lblPurchaseName.Text = purchaseName;
            lblTermID.Text = termID;
            lblDeviceType.Left = lblTermID.Right + 8;
            lblAffiliateID.Text = affiliateId;
            // Field 3 is the 14-digit pay date written by MakeReceiptData; a value in any other
            // format throws here.
            lblApprDate.Text = DateTime.ParseExact(selectedApproveDate, "yyyyMMddHHmmss", null).ToString("yyyy-MM-dd HH:mm:ss");
            lblApprNo.Text = selectedApproveNum;
            lblTR.Text = NORVERIXTr;
                     
            // For credit, "00" is shown as a lump-sum payment and any other value as months with
            // leading zeros removed, so "03" shows as 3 months.
            if (selectedTradeType == "1" && installment == "00")
            {
                lblTotAmount.Text = selectedTotAmount + "원" + "   [" + "일시불]";
            }
            else if(selectedTradeType == "1" && installment != "00")
            {
                lblTotAmount.Text = selectedTotAmount + "원" + "   [" + selectedInstallment.TrimStart('0') + "개월 할부]";
            }
            lblVatAmount.Text = (vatAmount) + "원";
            lblApprAmount.Text = (apprAmount) + "원";

            lblMessage1.Text = message1;
            lblMessage2.Text = message2;
            lblNotice1.Text = notice1;
            lblNotice2.Text = notice2;

            if (selectedTransactionType != "0") //취소일때
            {
                // A cancellation record cannot be cancelled again, so the cancel button is
                // disabled for it.
                btnPayCancel.Enabled = false;
            }
            else
            {
                btnPayCancel.Enabled = true;
            }

        }

        /// <summary>
        /// The button text is the page state. SetInitiallizeUI resets the receipt page before
        /// either page is shown.
        /// </summary>
        private void PayReceiptToggleUI()
        {
            btnToggleCreditNRecipt.FlatAppearance.BorderColor = ColorManager.White(); ;
            SetInitiallizeUI();
            if (btnToggleCreditNRecipt.Text == "결제 내역 보기")
            {
                pnlPayPageCredit.Visible = false;
                pnlPayPageReceipt.Visible = true;
                object sender = new object();
                // Opening the history page replays an end-date selection. That clears pnlHistory
                // and lists records for the current calendar range.
                calLastDate_DateSelected(sender, dateRangeEventArgs);
                btnToggleCreditNRecipt.Text = "결제 화면 보기"; //결제/내역 toggle Text
            }
            else if (btnToggleCreditNRecipt.Text == "결제 화면 보기")
            {
                pnlPayPageCredit.Visible = true;
                pnlPayPageReceipt.Visible = false;
                btnToggleCreditNRecipt.Text = "결제 내역 보기";//결제/내역 toggle Text
            }
        }

        /// <summary>
        /// Turns the saved count "0"–"2" into items 32–34; any other value selects item 35. This
        /// mirrors the index that btnPrinterConnect_Click saves.
        /// </summary>
        private void PrintCountDisplay()
        {
            if (SelmelorConfig.Instance.VanPrintCount == "0")
            {
                cboPrintCount.SelectedItem = ComboBoxItemsManager.GetComboBoxItems(32);
            }
            else if (SelmelorConfig.Instance.VanPrintCount == "1")
            {
                cboPrintCount.SelectedItem = ComboBoxItemsManager.GetComboBoxItems(33);
            }
            else if (SelmelorConfig.Instance.VanPrintCount == "2")
            {
                cboPrintCount.SelectedItem = ComboBoxItemsManager.GetComboBoxItems(34);
            }
            else
            {
                cboPrintCount.SelectedItem = ComboBoxItemsManager.GetComboBoxItems(35);
            }
        }

        #region 거래내역조회 달력
        /// <summary>
        /// Each date pick clears the list and rebuilds it, so rows never pile up across searches.
        /// </summary>
        private void calStartDate_DateSelected(object sender, DateRangeEventArgs e)
        {
            lblStartDate.Text = calStartDate.SelectionRange.Start.ToString("yy-MM-dd");
            calStartDate.Visible = false;
            pnlHistory.Controls.Clear();
            ShowPayHistory();

        }

        private void calLastDate_DateSelected(object sender, DateRangeEventArgs e)
        {

            lblLastDate.Text = calLastDate.SelectionRange.Start.ToString("yy-MM-dd");
            calLastDate.Visible = false;
            pnlHistory.Controls.Clear();
            ShowPayHistory();

        }
        /// <summary>
        /// Only one calendar is open at a time; opening one hides the other.
        /// </summary>
        private void StartDateUI()
        {
            calStartDate.Visible = true;
            if (calLastDate.Visible)
            {
                calLastDate.Visible = false;
            }
        }
        private void LastDateUI()
        {
            calLastDate.Visible = true;
            if (calStartDate.Visible)
            {
                calStartDate.Visible = false;
            }
        }
        #endregion

        
        /// <summary>
        /// Lays out the payment page for the current pair of credit-card and approve selections,
        /// then re-centres the panel. It also resets cmbApprove and cmbUnionPay, which is why both
        /// handlers detach themselves while it runs.
        /// </summary>
        private void PaymentRelatedSelectedEvent()
        {
            btnPay.Location = new Point(384, 143);
            // Item 0 enables cmbUnionPay with items 9 and 10 and selects 9; item 1 disables it and
            // clears its selection. Both refill cmbApprove with items 22 and 23.
            if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(0))
            {
                cmbUnionPay.Enabled = true;
                Union = new[] { ComboBoxItemsManager.GetComboBoxItems(9), ComboBoxItemsManager.GetComboBoxItems(10) };
                cmbUnionPay.SetItems(Union);
                cmbUnionPay.SelectedItem = ComboBoxItemsManager.GetComboBoxItems(9);
                cmbApprove.Enabled = true;
                Approve = new[] { ComboBoxItemsManager.GetComboBoxItems(22), ComboBoxItemsManager.GetComboBoxItems(23) };
                cmbApprove.SetItems(Approve);

            }
            else if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(1))
            {
                cmbUnionPay.Enabled = false;
                cmbUnionPay.SelectedIndex = -1;  // 현재 선택한 아이템을 선택 해제
                cmbApprove.Enabled = true;
                Approve = new[] { ComboBoxItemsManager.GetComboBoxItems(22), ComboBoxItemsManager.GetComboBoxItems(23) };
                cmbApprove.SetItems(Approve);
            }
            pnlPayPageCredit.Size = new Size(pnlPayPageCredit.Width, lblPayBox.Height + 53);
            pnlPayPageCredit.Location = new Point(pnlPayPageCredit.Location.X, ((Height - pnlPayPageCredit.Height) / 6) - 5);

            // Approval layout (selection contains item 22): a 190-high box. Credit shows
            // installment and hides the original-approval fields; item 1 shows the cash toggle
            // instead. The method returns after re-centring.
            if (cmbApprove.SelectedItem.Contains(ComboBoxItemsManager.GetComboBoxItems(22)))
            {
                if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(0) ||
                    cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(2))
                {
                    lblPayBox.Size = new Size(450, 190);
                    lblMonth.Visible = txtInstallment.Enabled = true;
                    lblInstallment.Visible = txtInstallment.Visible = true;
                    lblOrgApprDate.Visible = lblOrgApprNo.Visible = btnToggleCashReceipt.Visible = txtOrgApprDate.Visible = txtOrgApprNo.Visible = false;
                    txtInstallment.BackColor = ColorManager.White();
                }
                else if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(1))
                {
                    // For item 1 the cash toggle sits at panel X + 173 and 42 pixels above the
                    // amount box, so 181 − 42 = 139 with the designer layout.
                    lblPayBox.Size = new Size(450, 190);
                    btnToggleCashReceipt.Visible = true;
                    Color grayColor = ColorManager.MainGray1();
                    btnToggleCashReceipt.Location = new Point(pnlPayPageCredit.Location.X + 173, txtApprovePrice.Top - 42);
                    lblOrgApprDate.Visible = lblOrgApprNo.Visible = txtInstallment.Visible = lblInstallment.Visible = lblMonth.Visible = txtOrgApprDate.Visible = txtOrgApprNo.Visible = false;
                    txtInstallment.BackColor = txtOrgApprDate.BackColor = txtOrgApprNo.BackColor = grayColor;
                    // With the Cat device, item 1 falls back to the credit layout: installment
                    // shown, toggle hidden.
                    if (_paymentDevice == PaymentDevice.Cat)
                    {
                        lblPayBox.Size = new Size(450, 190);
                        lblMonth.Visible = txtInstallment.Enabled = true;
                        lblInstallment.Visible = txtInstallment.Visible = true;
                        lblOrgApprDate.Visible = lblOrgApprNo.Visible = btnToggleCashReceipt.Visible = txtOrgApprDate.Visible = txtOrgApprNo.Visible = false;
                        txtInstallment.BackColor = ColorManager.White();
                    }
                }
                pnlPayPageCredit.Size = new Size(pnlPayPageCredit.Width, lblPayBox.Height + 53);
                pnlPayPageCredit.Location = new Point(pnlPayPageCredit.Location.X, ((Height - pnlPayPageCredit.Height) / 6) - 5); // UI 가운데 Y 배치 
                return;
            }
            else if (cmbApprove.Enabled)
            {
                // 콤보 박스 바뀔 시 승인 Index Set
                if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(2) && cmbApprove.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(26))
                {
                    // Cancellation path: the item pairs 2/26 and 5/27, 5/28 keep their selection,
                    // otherwise index 1 is selected, or 2 when cmbCreditCard shows item 3.
                    cmbApprove.SelectedItem = ComboBoxItemsManager.GetComboBoxItems(26);
                }
                else if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(5) && cmbApprove.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(27))
                {
                    cmbApprove.SelectedItem = ComboBoxItemsManager.GetComboBoxItems(27);
                }
                else if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(5) && cmbApprove.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(28))
                {
                    cmbApprove.SelectedItem = ComboBoxItemsManager.GetComboBoxItems(28);
                }
                else
                {
                    cmbApprove.SelectedIndex = 1;
                    if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(3))
                    {
                        cmbApprove.SelectedIndex = 2;
                    }
                }
            }

            // cmbUnionPay goes back to its first item when enabled and to no selection when
            // disabled.
            if (cmbUnionPay.Enabled)
            {
                cmbUnionPay.SelectedIndex = 0;
            }
            else
            {
                cmbUnionPay.SelectedIndex = -1;
            }


            // Cancel layout: a 285-high box with the original-approval fields. Credit also shows
            // installment, while item 1 shows the cash toggle and hides installment.
            if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(0) ||
                        cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(2))
            {
                lblPayBox.Size = new Size(450, 285);
                lblOrgApprDate.Visible = lblOrgApprNo.Visible = txtOrgApprDate.Visible = txtInstallment.Visible = lblInstallment.Visible = lblMonth.Visible = txtOrgApprNo.Visible = txtOrgApprDate.Enabled = txtOrgApprNo.Enabled = txtInstallment.Enabled = true;
                btnToggleCashReceipt.Visible = false;
                txtOrgApprDate.BackColor = txtOrgApprNo.BackColor = txtInstallment.BackColor = ColorManager.White();
                
            }
            else if (cmbCreditCard.SelectedItem == ComboBoxItemsManager.GetComboBoxItems(1))
            {
                lblPayBox.Size = new Size(450, 285);
                lblOrgApprDate.Visible = lblOrgApprNo.Visible = btnToggleCashReceipt.Visible = txtOrgApprDate.Visible = txtOrgApprNo.Visible = txtOrgApprDate.Enabled = txtOrgApprNo.Enabled = true;
                lblMonth.Visible = false;
                lblInstallment.Visible = txtInstallment.Visible = false;
                btnToggleCashReceipt.Location = new Point(pnlPayPageCredit.Location.X + 173, txtApprovePrice.Top - 42);
                txtInstallment.BackColor = ColorManager.MainGray1();
                txtOrgApprNo.BackColor = txtOrgApprDate.BackColor = ColorManager.White();

            }
            // Example: a 285 box gives a 338 panel and (649 − 338) / 6 − 5 = 51 − 5 = 46.
            pnlPayPageCredit.Size = new Size(pnlPayPageCredit.Width, lblPayBox.Height + 53);
            pnlPayPageCredit.Location = new Point(pnlPayPageCredit.Location.X, ((Height - pnlPayPageCredit.Height) / 6) - 5); // UI 가운데 Y 배치 

        }

        #region Item Select Event

        /// <summary>
        /// Detaches itself while PaymentRelatedSelectedEvent changes the combos and re-attaches in
        /// finally, even when the layout code throws.
        /// </summary>
        private void cmbCreditCard_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbCreditCard.SelectedIndexChanged -= new System.EventHandler(this.cmbCreditCard_SelectedIndexChanged);

            try
            {
                PaymentRelatedSelectedEvent();
            }
            finally
            {
                cmbCreditCard.SelectedIndexChanged += cmbCreditCard_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Union changes only re-centre the panel and leave the layout as it is.
        /// </summary>
        private void cmbUnionPay_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlPayPageCredit.Size = new Size(pnlPayPageCredit.Width, lblPayBox.Height + 53);
            pnlPayPageCredit.Location = new Point(pnlPayPageCredit.Location.X, ((Height - pnlPayPageCredit.Height) / 6) - 5); // UI 가운데 Y 배치 
        }

        /// <summary>
        /// Same detach and re-attach pattern. If a cmbApprove change made inside
        /// PaymentRelatedSelectedEvent raises this event, the method runs once more with this
        /// handler detached.
        /// </summary>
        private void cmbApprove_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbApprove.SelectedIndexChanged -= new System.EventHandler(this.cmbApprove_SelectedIndexChanged);

            try
            {
                PaymentRelatedSelectedEvent();
            }
            finally
            {
                this.cmbApprove.SelectedIndexChanged += new System.EventHandler(this.cmbApprove_SelectedIndexChanged);
            }
        }
        #endregion

        #region 전표 인쇄
        //전표 선택 별 출력 형식
        private void PrintFormat(string message)
        {
            // The copy title goes into lblPrintType, at the bottom of the detail panel, before the
            // panel text is collected.
            lblPrintType.Text = message;
            // Label controls of the detail panel are read top to bottom, then left to right, to
            // rebuild the slip as plain text lines.
            List<System.Windows.Forms.Label> sortedControls = pnlDetailReceipt.Controls
                             .OfType<System.Windows.Forms.Label>()
                             .OrderBy(l => l.Location.Y)
                             .ThenBy(l => l.Location.X)
                             .ToList();

            StringBuilder sb = new StringBuilder();

            List<string> currentLine = new List<string>();
            int? currentY = null;

            foreach (var control in sortedControls)
            {
                // Each text is trimmed and cut to 40 characters, and empty texts are skipped.
                string txt = control.Text.Trim();
                if (txt.Length > 40)
                    txt = txt.Substring(0, 40);

                if (txt.Length == 0)  // 빈 문자열 건너뛰기
                    continue;

                if (currentY.HasValue)
                {
                    // A Y gap of more than 10 from the previous label starts a new line. Example:
                    // lblTermID and lblDeviceType, both at Y 109, share one line, while
                    // lblApprDate (147) and lblApprNo (166) are 19 apart and fall on separate
                    // lines.
                    if (Math.Abs(control.Location.Y - currentY.Value) > 10)
                    {
                        if (currentLine.Count > 0)  // 현재 라인의 내용이 있을 경우만 구분자 추가
                        {
                            sb.AppendLine(string.Join(" ", currentLine));
                            currentLine.Clear();
                        }
                    }
                }

                currentLine.Add(txt);
                currentY = control.Location.Y;
            }

            // Writes out the last line, which the loop only collects and never flushes.
            if (currentLine.Count > 0)
                sb.AppendLine(string.Join(" ", currentLine));

            string printResults = sb.ToString().Trim();  // 앞뒤 공백 제거

            Thread.Sleep(10);

            // Nothing is sent without a saved port. The saved speed must then parse as an integer,
            // and the using block disposes the PrintHelper after the text is written.
            if (!string.IsNullOrEmpty(SelmelorConfig.Instance.VanPrintPort))
            {
                using (PrintHelper printHelper = new PrintHelper(SelmelorConfig.Instance.VanPrintPort, int.Parse(SelmelorConfig.Instance.VanPrintBaudrate)))
                {
                    printHelper.PrintText(printResults);
                }

            }
        }
        #endregion

        // 폼 리소스 해제
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose. The handlers are detached on
            // every path before base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            this.cmbApprove.SelectedIndexChanged -= new System.EventHandler(this.cmbApprove_SelectedIndexChanged);
            this.cmbCreditCard.SelectedIndexChanged -= new System.EventHandler(this.cmbCreditCard_SelectedIndexChanged);
            this.cmbUnionPay.SelectedIndexChanged -= new System.EventHandler(this.cmbUnionPay_SelectedIndexChanged);
            base.Dispose(disposing);
        }


    }
}
