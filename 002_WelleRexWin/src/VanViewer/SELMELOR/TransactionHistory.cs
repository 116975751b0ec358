/*
 * Shows the current day's transaction log as a list of clickable rows, and lets the user cancel a
 * selected approved transaction. The Shown handler reads the day's aggregator file from the "log"
 * folder under the application base directory. It decodes the file from Base64 into UTF-8 lines
 * and turns each line into a read-only row whose Tag keeps the raw fields. Clicking a row stores
 * it in selectedTransactionInfoBox and sets whether the cancel button is enabled, so a row must be
 * clicked before btnVanTr_Click can run. The cancel path builds a telegram from that row's Tag and
 * runs Approval, which is guarded by the shared IsPreveTrading flag. It then rebuilds the list and
 * checks whether the same sequence number now reads "취소".
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace WelleRex
{
    public class TransactionHistory : Form
    {
        /// <summary>
        /// Set only by transactionInfoBox_Click; btnVanTr_Click reads its Tag and relies on the
        /// cancel button being enabled only after a row has been clicked.
        /// </summary>
        private NorverixTextBox selectedTransactionInfoBox;
        /// <summary>
        /// Written by btnVanTr_Click just before Approval, which hands it to
        /// TelegramChecker.InitTelegram.
        /// </summary>
        private string requestTelegram;

        private System.ComponentModel.IContainer components;
        private NORVERIXButton btnClose;
        private NORVERIXButton btnVanTr;
        private System.Windows.Forms.Label label1;
        private C1.Win.C1Input.C1Label lblReceipt;
        private C1.Win.C1Input.C1PictureBox pboReceipt;
        private System.Windows.Forms.Label label12;
        private C1.Win.C1Input.C1Label lblDate;
        private NORVERIXButton btnLastDate;
        private RoundLabel lblTransactionHistory;
        private NorverixTextBox txtNO;
        private NorverixTextBox txtStatus;
        private NorverixTextBox txtAmount;
        private NorverixTextBox txtApproveNO;
        private NorverixTextBox txtFlag;
        private NorverixTextBox txtTID;
        private NorverixTextBox txtTradeTime;
        private RoundLabel roundLabel1;
        private System.Windows.Forms.Panel pnlTransactionHistory;
        private System.Windows.Forms.Label label2;

        //컬럼 길이
        int W_SEQ = 6;
        /// <summary>
        /// Widths in characters that CenterAlign pads each column to; a value longer than its width
        /// is kept whole, which pushes every later column right.
        /// </summary>
        int W_TIME = 10;
        int W_TERMID = 14;
        int W_INSTALL = 5;
        int W_TOT_AMOUNT = 14;
        int W_VAT = 14;
        int W_SUPPLY = 14;
        int W_APPROVE = 12;
        int W_VANTR = 20;
        int W_FLAG = 6;
        int W_STATUS = 3;

        /// <summary>
        /// StartPosition is set to Manual in InitializeComponent, so this Location takes effect: 20
        /// px left of and 210 px above the parent's top-left corner, or screen centre when there is
        /// no parent.
        /// </summary>
        public TransactionHistory(Form parentForm)
        {
            InitializeComponent();

            if (parentForm != null)
            {
                this.Location = new System.Drawing.Point(parentForm.Location.X - 20, parentForm.Location.Y - 210); // 부모 창 위치에 맞게 설정
            }
            else
            {
                this.StartPosition = FormStartPosition.CenterScreen;
            }
        }

        private void TransactionHistory_Load(object sender, EventArgs e)
        {
            
        }

        private void TransactionHistory_Shown(object sender, EventArgs e)
        {
            lblDate.Text = DateTime.Now.ToString("yy-MM-dd");

            txtTID.Font = txtTradeTime.Font = txtNO.Font = txtStatus.Font = txtFlag.Font = txtApproveNO.Font = txtAmount.Font = FontManager.Bold9Font();

            // Any exception while parsing the file (too few fields, a bad time) lands here, and
            // the day's file is then deleted, so the next open finds no file and shows an empty
            // list.
            try
            {
                LoadTransactionHistory();
            }
            catch(Exception ex) 
            {
                //Log성 파일 데이터가 이상하여 Catch 발생 > 당일 Agg 파일 삭제
                UtilApp.selmelorLog(LogTag.ERROR1, "거래 내역 조회 중 이상 데이터 감지 : " + ex.Message);
                string exeFileName = AppDefine.AggregatorFileName;
                // Must build the same path as LoadTransactionHistory: the aggregator name with "_"
                // plus yyyyMMdd inserted before its extension, inside the "log" folder.
                string fileName = $"{Path.GetFileNameWithoutExtension(exeFileName)}_{DateTime.Now:yyyyMMdd}{Path.GetExtension(exeFileName)}";
                string aggFilePath = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log"), fileName);
                File.Delete(aggFilePath);
            }
        }

        private void LoadTransactionHistory()
        {
            string exeFileName = AppDefine.AggregatorFileName;
            string fileName = $"{Path.GetFileNameWithoutExtension(exeFileName)}_{DateTime.Now:yyyyMMdd}{Path.GetExtension(exeFileName)}";
            string aggFilePath = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log"), fileName);

            // Cleared first so a reload does not stack new rows under the old ones.
            pnlTransactionHistory.Controls.Clear();

            if (!File.Exists(aggFilePath))
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "오늘 날짜의 거래 내역 파일이 없습니다.");
                return;
            }

            // The whole file is one Base64 text; a null result leaves the panel empty with no
            // message.
            byte[] data = Util.Base64ToBytes(File.ReadAllText(aggFilePath), aggFilePath);
            if (data == null)
            {
                return;
            }

            var lines = Encoding.UTF8.GetString(data).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            int currentYPos = 3;
            int panelWidth = pnlTransactionHistory.ClientSize.Width;
            // Rows sit 30 px apart from y=3, so 14 rows reach 3+13*30+25=418 px, past the 410 px
            // panel. The AutoScroll bar then appears, and 17 px is taken off each row to stay
            // clear of it; 13 rows end at 388 px and need no bar.
            int adjustedWidth = (lines.Length >= 14) ? panelWidth - 17 : panelWidth;
            
            foreach (var line in lines)
            {
                // At least 12 fields are required because the Tag reads fields[11]; fewer throws
                // IndexOutOfRangeException.
                var fields = line.Split(new[] { " | " }, StringSplitOptions.None);
                // fields[1] must be exactly six digits, e.g. "093015" becomes "09:30:15"; anything
                // else throws FormatException.
                string date = DateTime.ParseExact(fields[1], "HHmmss", null).ToString("HH:mm:ss");
                // Leading zeros are trimmed for display, e.g. "000012" shows as "12"; an all-zero
                // value becomes empty and is shown as blanks.
                string seqNo = CenterAlign(fields[0].TrimStart('0'), W_SEQ);
                string tradeTime = CenterAlign(date, W_TIME);
                string termId = CenterAlign(fields[2], W_TERMID);
                string useMonth = CenterAlign(fields[3], W_INSTALL);
                string totAmt = CenterAlign(fields[4].TrimStart('0'), W_TOT_AMOUNT);     //총거래금액에서 왼쪽 0 제거
                string taxAmt = CenterAlign(fields[5].TrimStart('0'), W_VAT);
                string suplAmt = CenterAlign(fields[6].TrimStart('0'), W_SUPPLY);
                string approveNo = CenterAlign(fields[7].Trim(), W_APPROVE);
                string vanTr = CenterAlign(fields[8].Trim(), W_VANTR);
                string flag = CenterAlign(fields[9] + "거래", W_FLAG);
                string status = CenterAlign(fields[10], W_STATUS);
                // Column order here matches the header boxes laid out at y=113. The rows use the
                // monospaced Consolas font so the fixed-width columns line up.
                string formattedLine = seqNo + tradeTime + termId + flag + approveNo + totAmt + status;

                // Tag keeps the untrimmed fields for the click and cancel handlers, which read
                // them through dynamic. Date is the day the list was loaded, not a value from the
                // file.
                NorverixTextBox transactionInfoBox = new NorverixTextBox
                {
                    UnderlinedStyle = true,
                    BorderSize = 1,
                    BorderColor = ColorManager.DarkGray(),
                    BackColor = ColorManager.White(),
                    AutoSize = false,
                    ReadOnly = true,
                    Size = new System.Drawing.Size(adjustedWidth, 25), // 조정된 폭을 사용
                    Font = new Font("Consolas", 9.75f, FontStyle.Bold),
                    TabStop = false,
                    Text = formattedLine,
                    Tag = new
                    {
                        NO = fields[0],             //거래 일련번호
                        Date = DateTime.Now.ToString("yyMMdd"),
                        Time = fields[1],           //거래시간
                        TID = fields[2],            //단말기번호
                        Installment = fields[3],    //할부개월
                        TotAmount = fields[4],      //총거래금액(금액 + 부가세)
                        Vat = fields[5],            //부가세 금액
                        SupplyAmount = fields[6],   //공급가 금액
                        ApproveNO = fields[7],      //승인번호
                        VanTR = fields[8],          //VAN 거래번호
                        Flag = fields[9],           //원거래 구분(승인/ 취소)
                        Status = fields[10],        //거래상태
                        MaskedCardNO = fields[11]   //마스킹 카드번호
                    }
                };
                transactionInfoBox.Location = new System.Drawing.Point(0, currentYPos);
                pnlTransactionHistory.Controls.Add(transactionInfoBox);
                
                transactionInfoBox.Click += transactionInfoBox_Click;
                // Next row starts 30 px lower: 25 px row height plus 5 px gap.
                currentYPos += 30;
            }
        }

        // 중앙 정렬 도우미 메서드
        private string CenterAlign(string text, int width)
        {
            // Text at or over the width is returned unchanged, never cut.
            if (text.Length >= width)
            {
                return text;
            }
            // Odd padding puts the extra space on the right: "123" at width 6 gives padding 3,
            // left 1, right 2; "12" gives 2 and 2.
            int padding = width - text.Length;
            int left = padding / 2;
            int right = padding - left;
            return "".PadLeft(left) + text + "".PadLeft(right);
        }

        private void transactionInfoBox_Click(object sender, EventArgs e)
        {
            // Moves focus onto the background label so the clicked read-only box does not keep the
            // caret.
            lblTransactionHistory.Focus();
            var clickedTransactionInfoBox = sender as NorverixTextBox;
            if (clickedTransactionInfoBox != null)
            {
                dynamic selectTransactionInfo = clickedTransactionInfoBox.Tag;
                selectedTransactionInfoBox = clickedTransactionInfoBox;
                // Enabled only when Flag is exactly "승인" and Status is "O". Clicking any other row
                // disables it again, so a cancelled row cannot be cancelled twice from here.
                btnVanTr.Enabled = (selectTransactionInfo.Flag == "승인" && selectTransactionInfo.Status == "O") ? true : false;

                // 다른 모든 라벨의 BackColor를 기본으로 설정
                foreach (NorverixTextBox box in pnlTransactionHistory.Controls.OfType<NorverixTextBox>())
                {
                    // Every row is reset to white first so only one row stays highlighted.
                    box.BackColor = ColorManager.White();
                }

                // 현재 클릭한 라벨 노란색으로 표시
                clickedTransactionInfoBox.BackColor = Color.LightYellow;
            }
        }

        /// <summary>
        /// Builds a flat JSON-style text by string concatenation, with each value written as a
        /// quoted string in insertion order. TRADEFLAG "IC" and TELEGRAMFLAG "0420" are fixed; the
        /// other values come from the row Tag.
        /// </summary>
        public string JsonApproveSetting(dynamic tag)
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append("{");

            // Dictionary.Add throws on a repeated key, so each key may be added only once.
            Dictionary<string, string> Telegram_Default = new Dictionary<string, string>();
            Telegram_Default.Add("TRADEFLAG", "IC");
            Telegram_Default.Add("TELEGRAMFLAG", "0420");

            // TermID
            Telegram_Default.Add("TERMID", tag.TID);

            // VanTr
            Telegram_Default.Add("TRADEUNIQUENO", tag.VanTR.PadRight(20, ' '));

            // TRACK2
            Telegram_Default.Add("TRACK2", "KSVTR".PadRight(37, ' '));

            // UseMonth
            Telegram_Default.Add("MONTHS", tag.Installment);

            // TotAmount
            Telegram_Default.Add("AMT", tag.TotAmount);

            // Vat
            Telegram_Default.Add("VAT", tag.Vat);

            // SupplyAmount
            Telegram_Default.Add("SUPPLYAMT", tag.SupplyAmount);

            // ApprovalNo
            Telegram_Default.Add("APPROVALNO", tag.ApproveNO);

            // date < "yyMMdd"
            string ymdString = tag.Date;

            // TRADETIME receives the yyMMdd date stored in the Tag when the list was loaded.
            Telegram_Default.Add("TRADETIME", ymdString);

            // toJson
            foreach (var pair in Telegram_Default)
            {
                // Each pair ends with ", " and the last one is trimmed below.
                stringBuilder.Append("\"" + pair.Key + "\" : \"" + pair.Value + "\", ");
            }

            // 마지막 쉼표 제거
            if (stringBuilder.Length > 1)
            {
                // Drops the final ", ": "{\"A\" : \"1\", " becomes "{\"A\" : \"1\"}". With no
                // pairs the text is just "{", length 1, so nothing is cut.
                stringBuilder.Length -= 2;
            }
            stringBuilder.Append("}");

            return stringBuilder.ToString();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The components container is disposed on close; Dispose(bool) checks it again later.
            if (this.components != null)
                this.components.Dispose();

            // 모달 루프 안에서 Dispose 하면 Mono 가 모달 창 목록에서 이 창을 빼지 못해 메인 창이 입력을 받지 못함: 닫기만 하고 해제는 PasswordDlg 가
            this.Close();
        }

        /// <summary>
        /// Runs in this order: confirm, build telegram, await Approval, remove all rows, reload
        /// from the file, then judge the result by the reloaded row with the same sequence number.
        /// </summary>
        private async void btnVanTr_Click(object sender, EventArgs e)
        {
            dynamic selectTransactionInfo = selectedTransactionInfoBox.Tag;

            string targetNO = selectTransactionInfo.NO;

            string formattedTime = DateTime.ParseExact(selectTransactionInfo.Time, "HHmmss", null).ToString("HH:mm:ss");
            // Leading zeros are trimmed before "원" is added, e.g. "0000015000" shows as "15000원".
            string amount = selectTransactionInfo.TotAmount.TrimStart('0') + "원";

            using (AlarmDlg dlg = new AlarmDlg(this, AlarmDlg.DlgType.Confirm, AlarmDlg.BtnType.Yes_No, "해당 거래를 취소하시겠습니까?",
                $"거래시간 : {formattedTime}\r\n" +
                $"금액 : {amount}\r\n" +
                $"마스킹카드 번호 : {selectTransactionInfo.MaskedCardNO}\r\n" +
                $"승인번호 : {selectTransactionInfo.ApproveNO.Trim()}"))
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                // Create a JSON object containing the necessary information
                requestTelegram = JsonApproveSetting(selectTransactionInfo);

                // If another trade is already running, Approval returns without sending. The
                // reloaded row then still reads "승인", so the failure dialog below is shown.
                await Approval();

                // 거래 정보가 있는 모든 라벨 제거
                foreach (Control control in pnlTransactionHistory.Controls.OfType<NorverixTextBox>().ToList())
                {
                    dynamic controlInfo = control.Tag;
                    if (controlInfo != null)
                    {
                        pnlTransactionHistory.Controls.Remove(control);
                        control.Dispose(); // 리소스 해제
                    }
                }
                this.LoadTransactionHistory();//조회 내역 리로드

                // Matches on the raw, untrimmed sequence number. If no row matches (file missing
                // or line gone), no result dialog is shown at all.
                NorverixTextBox cancelFlagInfoLabel = pnlTransactionHistory.Controls.OfType<NorverixTextBox>().FirstOrDefault(c =>
                {
                    dynamic tagInfo = c.Tag;
                    return tagInfo != null && tagInfo.NO == targetNO;
                });
                
                if (cancelFlagInfoLabel != null)
                {
                    dynamic controlInfo = cancelFlagInfoLabel.Tag;
                    // Only a Flag of "취소" counts as success; any other value shows the failure
                    // dialog.
                    if (controlInfo.Flag != "취소")
                    {
                        //거래 기록 리로드에 실패한 경우, 사용자 혼돈을 방지하기 위해 취소 실패 알람 처리
                        using (AlarmDlg dlgResult = new AlarmDlg(this, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "해당 거래의 취소가 실패했습니다.\r\n상태를 다시 확인해주세요."))
                        {
                            dlgResult.ShowDialog();
                            return;
                        }
                    }
                    else
                    {
                        KSProgressBar.GetInstance().ShowDoneDlg();
                    }
                }
            }
        }

        // requestTelegram 전문데이터로 승인 요청
        private async Task Approval()
        {
            // IsPreveTrading is shared through the TransactionViewModel singleton. It is only set
            // after the check passes, and the finally block clears it even when InitApproval
            // throws. The early return leaves the flag owned by the other trade.
            if (TransactionViewModel.GetInstance().IsPreveTrading)
            {
                UtilApp.selmelorLog(LogTag.START, "이전거래 처리중..");
                return;
            }
            else
                TransactionViewModel.GetInstance().IsPreveTrading = true;

            try
            {
                UtilApp.selmelorLog(LogTag.START, SelmelorConfig.Instance.DaemonTradeCnt);
                UtilApp.selmelorLog(LogTag.TRANSACTION, "단독 결제 : " + requestTelegram);

                // InitTelegram must receive requestTelegram before SetTelegramDetail and
                // InitApproval run.
                TelegramChecker.Instance.InitTelegram(requestTelegram);
                TelegramChecker.Instance.SetTelegramDetail();

                await TransactionViewModel.GetInstance().InitApproval();
            }
            finally
            {
                TransactionViewModel.GetInstance().IsPreveTrading = false;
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

        /// <summary>
        /// Builds the fixed layout: column header boxes at y=113 above the scrolling 488x410 panel
        /// at (14,144). btnVanTr and btnLastDate start disabled, and Manual start position lets the
        /// constructor place the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransactionHistory));
            this.label1 = new System.Windows.Forms.Label();
            this.txtTradeTime = new NorverixTextBox();
            this.txtStatus = new NorverixTextBox();
            this.txtAmount = new NorverixTextBox();
            this.txtApproveNO = new NorverixTextBox();
            this.txtFlag = new NorverixTextBox();
            this.txtTID = new NorverixTextBox();
            this.txtNO = new NorverixTextBox();
            this.lblReceipt = new C1.Win.C1Input.C1Label();
            this.pboReceipt = new C1.Win.C1Input.C1PictureBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lblDate = new C1.Win.C1Input.C1Label();
            this.btnClose = new NORVERIXButton();
            this.btnVanTr = new NORVERIXButton();
            this.btnLastDate = new NORVERIXButton();
            this.lblTransactionHistory = new RoundLabel();
            this.roundLabel1 = new RoundLabel();
            this.pnlTransactionHistory = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.lblReceipt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboReceipt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDate)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(512, 2);
            this.label1.TabIndex = 370;
            // 
            // txtTradeTime
            // 
            this.txtTradeTime.BackColor = System.Drawing.Color.White;
            this.txtTradeTime.BorderColor = System.Drawing.Color.White;
            this.txtTradeTime.BorderSize = 2;
            this.txtTradeTime.Location = new System.Drawing.Point(68, 113);
            this.txtTradeTime.Multiline = false;
            this.txtTradeTime.Name = "txtTradeTime";
            this.txtTradeTime.PasswordChar = false;
            this.txtTradeTime.ReadOnly = false;
            this.txtTradeTime.SelectionLength = 0;
            this.txtTradeTime.SelectionStart = 0;
            this.txtTradeTime.Size = new System.Drawing.Size(62, 23);
            this.txtTradeTime.TabIndex = 379;
            this.txtTradeTime.Text = "거래시간";
            this.txtTradeTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtTradeTime.UnderlinedStyle = false;
            // 
            // txtStatus
            // 
            this.txtStatus.BackColor = System.Drawing.Color.White;
            this.txtStatus.BorderColor = System.Drawing.Color.White;
            this.txtStatus.BorderSize = 2;
            this.txtStatus.Location = new System.Drawing.Point(445, 113);
            this.txtStatus.Multiline = false;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.PasswordChar = false;
            this.txtStatus.ReadOnly = false;
            this.txtStatus.SelectionLength = 0;
            this.txtStatus.SelectionStart = 0;
            this.txtStatus.Size = new System.Drawing.Size(55, 23);
            this.txtStatus.TabIndex = 378;
            this.txtStatus.Text = "거래결과";
            this.txtStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtStatus.UnderlinedStyle = false;
            // 
            // txtAmount
            // 
            this.txtAmount.BackColor = System.Drawing.Color.White;
            this.txtAmount.BorderColor = System.Drawing.Color.White;
            this.txtAmount.BorderSize = 2;
            this.txtAmount.Location = new System.Drawing.Point(394, 113);
            this.txtAmount.Multiline = false;
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.PasswordChar = false;
            this.txtAmount.ReadOnly = false;
            this.txtAmount.SelectionLength = 0;
            this.txtAmount.SelectionStart = 0;
            this.txtAmount.Size = new System.Drawing.Size(38, 23);
            this.txtAmount.TabIndex = 377;
            this.txtAmount.Text = "금액";
            this.txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAmount.UnderlinedStyle = false;
            // 
            // txtApproveNO
            // 
            this.txtApproveNO.BackColor = System.Drawing.Color.White;
            this.txtApproveNO.BorderColor = System.Drawing.Color.White;
            this.txtApproveNO.BorderSize = 2;
            this.txtApproveNO.Location = new System.Drawing.Point(282, 113);
            this.txtApproveNO.Multiline = false;
            this.txtApproveNO.Name = "txtApproveNO";
            this.txtApproveNO.PasswordChar = false;
            this.txtApproveNO.ReadOnly = false;
            this.txtApproveNO.SelectionLength = 0;
            this.txtApproveNO.SelectionStart = 0;
            this.txtApproveNO.Size = new System.Drawing.Size(78, 23);
            this.txtApproveNO.TabIndex = 376;
            this.txtApproveNO.Text = "승인번호";
            this.txtApproveNO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtApproveNO.UnderlinedStyle = false;
            // 
            // txtFlag
            // 
            this.txtFlag.BackColor = System.Drawing.Color.White;
            this.txtFlag.BorderColor = System.Drawing.Color.White;
            this.txtFlag.BorderSize = 2;
            this.txtFlag.Location = new System.Drawing.Point(233, 113);
            this.txtFlag.Multiline = false;
            this.txtFlag.Name = "txtFlag";
            this.txtFlag.PasswordChar = false;
            this.txtFlag.ReadOnly = false;
            this.txtFlag.SelectionLength = 0;
            this.txtFlag.SelectionStart = 0;
            this.txtFlag.Size = new System.Drawing.Size(38, 23);
            this.txtFlag.TabIndex = 375;
            this.txtFlag.Text = "구분";
            this.txtFlag.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtFlag.UnderlinedStyle = false;
            // 
            // txtTID
            // 
            this.txtTID.BackColor = System.Drawing.Color.White;
            this.txtTID.BorderColor = System.Drawing.Color.White;
            this.txtTID.BorderSize = 2;
            this.txtTID.Location = new System.Drawing.Point(142, 113);
            this.txtTID.Multiline = false;
            this.txtTID.Name = "txtTID";
            this.txtTID.PasswordChar = false;
            this.txtTID.ReadOnly = false;
            this.txtTID.SelectionLength = 0;
            this.txtTID.SelectionStart = 0;
            this.txtTID.Size = new System.Drawing.Size(72, 23);
            this.txtTID.TabIndex = 374;
            this.txtTID.Text = "단말기번호";
            this.txtTID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTID.UnderlinedStyle = false;
            // 
            // txtNO
            // 
            this.txtNO.BackColor = System.Drawing.Color.White;
            this.txtNO.BorderColor = System.Drawing.Color.White;
            this.txtNO.BorderSize = 2;
            this.txtNO.Location = new System.Drawing.Point(24, 113);
            this.txtNO.Multiline = false;
            this.txtNO.Name = "txtNO";
            this.txtNO.PasswordChar = false;
            this.txtNO.ReadOnly = false;
            this.txtNO.SelectionLength = 0;
            this.txtNO.SelectionStart = 0;
            this.txtNO.Size = new System.Drawing.Size(35, 23);
            this.txtNO.TabIndex = 373;
            this.txtNO.Text = "번호";
            this.txtNO.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNO.UnderlinedStyle = false;
            // 
            // lblReceipt
            // 
            this.lblReceipt.AutoSize = true;
            this.lblReceipt.BackColor = System.Drawing.Color.White;
            this.lblReceipt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblReceipt.Font = new System.Drawing.Font("Ebrima", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReceipt.Location = new System.Drawing.Point(213, 12);
            this.lblReceipt.Name = "lblReceipt";
            this.lblReceipt.Size = new System.Drawing.Size(145, 30);
            this.lblReceipt.TabIndex = 368;
            this.lblReceipt.Tag = null;
            this.lblReceipt.Text = "거래내역 조회";
            this.lblReceipt.TextDetached = true;
            this.lblReceipt.Value = "결제 내역";
            // 
            // pboReceipt
            // 
            this.pboReceipt.BackColor = System.Drawing.Color.White;
            this.pboReceipt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pboReceipt.BackgroundImage")));
            this.pboReceipt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pboReceipt.Location = new System.Drawing.Point(172, 10);
            this.pboReceipt.Name = "pboReceipt";
            this.pboReceipt.Size = new System.Drawing.Size(37, 40);
            this.pboReceipt.TabIndex = 367;
            this.pboReceipt.TabStop = false;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(4, 92);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(512, 2);
            this.label12.TabIndex = 361;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.BackColor = System.Drawing.Color.White;
            this.lblDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblDate.Font = new System.Drawing.Font("Ebrima", 12F, System.Drawing.FontStyle.Bold);
            this.lblDate.Location = new System.Drawing.Point(248, 62);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(72, 21);
            this.lblDate.TabIndex = 364;
            this.lblDate.Tag = null;
            this.lblDate.Text = "24.06.21";
            this.lblDate.TextDetached = true;
            this.lblDate.Value = "24.06.21";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.BackgroundColor = System.Drawing.Color.White;
            this.btnClose.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnClose.BorderColor = System.Drawing.Color.LightGray;
            this.btnClose.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.btnClose.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnClose.BorderRadius = 0;
            this.btnClose.BorderSize = 0;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.GradientAngle = 50F;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(483, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(28, 30);
            this.btnClose.TabIndex = 372;
            this.btnClose.Text = "X";
            this.btnClose.TextColor = System.Drawing.Color.Black;
            this.btnClose.UnderlinedStyle = false;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnVanTr
            // 
            this.btnVanTr.BackColor = System.Drawing.Color.White;
            this.btnVanTr.BackgroundColor = System.Drawing.Color.White;
            this.btnVanTr.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnVanTr.BorderColor = System.Drawing.Color.LightGray;
            this.btnVanTr.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.btnVanTr.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnVanTr.BorderRadius = 5;
            this.btnVanTr.BorderSize = 2;
            this.btnVanTr.Enabled = false;
            this.btnVanTr.FlatAppearance.BorderSize = 0;
            this.btnVanTr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVanTr.Font = new System.Drawing.Font("Ebrima", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVanTr.ForeColor = System.Drawing.Color.Black;
            this.btnVanTr.GradientAngle = 50F;
            this.btnVanTr.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVanTr.Location = new System.Drawing.Point(394, 559);
            this.btnVanTr.Name = "btnVanTr";
            this.btnVanTr.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnVanTr.Size = new System.Drawing.Size(111, 30);
            this.btnVanTr.TabIndex = 371;
            this.btnVanTr.Text = "무카드취소";
            this.btnVanTr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVanTr.TextColor = System.Drawing.Color.Black;
            this.btnVanTr.UnderlinedStyle = false;
            this.btnVanTr.UseVisualStyleBackColor = true;
            this.btnVanTr.Click += new System.EventHandler(this.btnVanTr_Click);
            // 
            // btnLastDate
            // 
            this.btnLastDate.BackColor = System.Drawing.Color.White;
            this.btnLastDate.BackgroundColor = System.Drawing.Color.White;
            this.btnLastDate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLastDate.BackgroundImage")));
            this.btnLastDate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnLastDate.BorderCapStyle = System.Drawing.Drawing2D.DashCap.Flat;
            this.btnLastDate.BorderColor = System.Drawing.Color.Silver;
            this.btnLastDate.BorderColor2 = System.Drawing.Color.Black;
            this.btnLastDate.BorderLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.btnLastDate.BorderRadius = 0;
            this.btnLastDate.BorderSize = 0;
            this.btnLastDate.Enabled = false;
            this.btnLastDate.FlatAppearance.BorderSize = 0;
            this.btnLastDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLastDate.Font = new System.Drawing.Font("Ebrima", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLastDate.ForeColor = System.Drawing.Color.Black;
            this.btnLastDate.GradientAngle = 50F;
            this.btnLastDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLastDate.Location = new System.Drawing.Point(180, 57);
            this.btnLastDate.Name = "btnLastDate";
            this.btnLastDate.Size = new System.Drawing.Size(29, 31);
            this.btnLastDate.TabIndex = 365;
            this.btnLastDate.TextColor = System.Drawing.Color.Black;
            this.btnLastDate.UnderlinedStyle = false;
            this.btnLastDate.UseVisualStyleBackColor = false;
            // 
            // lblTransactionHistory
            // 
            this.lblTransactionHistory.BackColor = System.Drawing.Color.White;
            this.lblTransactionHistory.BorderColor = System.Drawing.Color.Black;
            this.lblTransactionHistory.BorderColor2 = System.Drawing.Color.Black;
            this.lblTransactionHistory.BorderSize = 2;
            this.lblTransactionHistory.CornerRadius = 15;
            this.lblTransactionHistory.GradientAngle = 50F;
            this.lblTransactionHistory.IsFillLeftBottom = true;
            this.lblTransactionHistory.IsFillLeftTop = true;
            this.lblTransactionHistory.IsFillRightBtm = true;
            this.lblTransactionHistory.IsFillRightTop = true;
            this.lblTransactionHistory.Location = new System.Drawing.Point(-1, 0);
            this.lblTransactionHistory.Name = "lblTransactionHistory";
            this.lblTransactionHistory.ShadowBlur = 0;
            this.lblTransactionHistory.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblTransactionHistory.ShadowOffsetX = 5;
            this.lblTransactionHistory.ShadowOffsetY = 5;
            this.lblTransactionHistory.Size = new System.Drawing.Size(517, 601);
            this.lblTransactionHistory.TabIndex = 360;
            // 
            // roundLabel1
            // 
            this.roundLabel1.BackColor = System.Drawing.Color.White;
            this.roundLabel1.BorderColor = System.Drawing.Color.Black;
            this.roundLabel1.BorderColor2 = System.Drawing.Color.Black;
            this.roundLabel1.BorderSize = 2;
            this.roundLabel1.CornerRadius = 15;
            this.roundLabel1.GradientAngle = 50F;
            this.roundLabel1.IsFillLeftBottom = true;
            this.roundLabel1.IsFillLeftTop = true;
            this.roundLabel1.IsFillRightBtm = true;
            this.roundLabel1.IsFillRightTop = true;
            this.roundLabel1.Location = new System.Drawing.Point(10, 105);
            this.roundLabel1.Name = "roundLabel1";
            this.roundLabel1.ShadowBlur = 10;
            this.roundLabel1.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.roundLabel1.ShadowOffsetX = 5;
            this.roundLabel1.ShadowOffsetY = 5;
            this.roundLabel1.Size = new System.Drawing.Size(495, 451);
            this.roundLabel1.TabIndex = 0;
            // 
            // pnlTransactionHistory
            // 
            this.pnlTransactionHistory.AutoScroll = true;
            this.pnlTransactionHistory.BackColor = System.Drawing.Color.White;
            this.pnlTransactionHistory.Location = new System.Drawing.Point(14, 144);
            this.pnlTransactionHistory.Name = "pnlTransactionHistory";
            this.pnlTransactionHistory.Size = new System.Drawing.Size(488, 410);
            this.pnlTransactionHistory.TabIndex = 380;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(14, 142);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(488, 2);
            this.label2.TabIndex = 381;
            // 
            // TransactionHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 600);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.txtApproveNO);
            this.Controls.Add(this.txtFlag);
            this.Controls.Add(this.txtTID);
            this.Controls.Add(this.txtTradeTime);
            this.Controls.Add(this.txtNO);
            this.Controls.Add(this.pnlTransactionHistory);
            this.Controls.Add(this.roundLabel1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnVanTr);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblReceipt);
            this.Controls.Add(this.pboReceipt);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.btnLastDate);
            this.Controls.Add(this.lblTransactionHistory);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TransactionHistory";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TransactionHistory";
            this.Load += new System.EventHandler(this.TransactionHistory_Load);
            this.Shown += new System.EventHandler(this.TransactionHistory_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.lblReceipt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboReceipt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
