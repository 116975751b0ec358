using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 결제창 : 거래 진행 메시지 표시, 거래 종료 코드이면 TransactionViewModel.CompleteTransact 로 POS 응답을 보낸다.
    /// 위치 DaemonPos_x/_y, 크기 DaemonCardUi/DaemonFontRate, 색상 Payment_Form_* (ConfigWelleRex / DummyPaymentDlg 저장값)
    /// </summary>
    public class PaymentDlg : Form
    {
        /// <summary>
        /// There is one dialog per process. It is recreated only after the previous one has been
        /// disposed.
        /// </summary>
        private static PaymentDlg _instance;
        private static readonly object _lock = new object();

        private const string UNDEFINED_MESSAGE = "정의되지 않은 메시지";

        private Label lblTitle;
        private Label lblInfo;
        private Label lblSubInfo;
        private Label lblCount;
        private NORVERIXButton btnCancel;
        private readonly Timer countTimer;

        private double pageSize = 1.0;
        private int remainSecond;
        private volatile bool isShown;
        private int lastCode;

        public static PaymentDlg GetInstance()
        {
            PaymentDlg inst = _instance;
            if (inst != null && !inst.IsDisposed)
            {
                return inst;
            }

            // 결제창은 UI 스레드에서 만든다 (작업 스레드에서 처음 불린 경우)
            Form ui = null;
            // Creation is moved onto the thread that owns another live form, so the dialog's
            // handle belongs to that thread's message loop. If no such form exists, the dialog is
            // created on the calling thread.
            foreach (Form f in Application.OpenForms)
            {
                if (!f.IsDisposed && f.IsHandleCreated && !(f is PaymentDlg))
                {
                    ui = f;
                    break;
                }
            }
            if (ui != null && ui.InvokeRequired)
            {
                PaymentDlg created = null;
                // Invoke blocks until the recursive call has run on the UI thread. There
                // InvokeRequired is false, so the call reaches the lock below.
                ui.Invoke((MethodInvoker)(() => { created = GetInstance(); }));
                return created;
            }

            // The instance is re-checked under the lock so two threads cannot each create a
            // dialog.
            lock (_lock)
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new PaymentDlg();
                    UtilApp.selmelorLog(LogTag.DIALOG_INIT, "결제창 생성");
                }
                return _instance;
            }
        }

        private PaymentDlg()
        {
            Name = "PaymentDlg";
            Text = "WelleRex 결제";
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();

            lblTitle = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, BackColor = Color.Transparent, Text = "WelleRex" };
            lblInfo = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.Transparent };
            lblSubInfo = new Label { AutoSize = false, TextAlign = ContentAlignment.TopCenter, BackColor = Color.Transparent };
            lblCount = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleRight, BackColor = Color.Transparent };
            btnCancel = DialogLook.Button("취소", false, new Rectangle(0, 0, 80, 32), null);
            btnCancel.Click += BtnCancel_Click;

            Controls.Add(lblTitle);
            Controls.Add(lblInfo);
            Controls.Add(lblSubInfo);
            Controls.Add(lblCount);
            Controls.Add(btnCancel);

            DialogLook.Borderless(this, new Size(453, 239));
            DialogLook.EnableDrag(lblTitle, this);
            StartPosition = FormStartPosition.Manual;

            countTimer = new Timer { Interval = 1000 };
            countTimer.Tick += CountTimer_Tick;

            ApplySettings();
        }

        /// <summary>
        /// 결제창 설정값 반영 (위치, 크기, 색상)
        /// </summary>
        private void ApplySettings()
        {
            pageSize = DialogLook.PageSize();

            bool cardUi = SelmelorConfig.Instance.DaemonCardUi == AppDefine.USE;
            // In card mode the width stays fixed at 679 and only the height scales. With pageSize
            // 1.5 the normal size is 679x358, and card mode is also 679x358.
            Size size = cardUi ? new Size(679, (int)(239 * pageSize)) : new Size((int)(453 * pageSize), (int)(239 * pageSize));
            ClientSize = size;
            // Card mode lays out the controls at a fixed 1.2 scale, whatever pageSize is.
            double scale = cardUi ? 1.2 : pageSize;

            Color back = Properties.Settings.Default.Payment_Form_BackColor;
            Color titleColor = Properties.Settings.Default.Payment_Form_TitleForeColor;
            Color infoColor = Properties.Settings.Default.Payment_Form_InfoForeColor;
            BackColor = back.IsEmpty ? Color.White : back;
            lblTitle.ForeColor = titleColor.IsEmpty ? ColorManager.DialogBlue1() : titleColor;
            lblInfo.ForeColor = infoColor.IsEmpty ? ColorManager.CIBlack() : infoColor;
            lblSubInfo.ForeColor = lblInfo.ForeColor;
            lblCount.ForeColor = lblTitle.ForeColor;

            lblTitle.Font = cardUi ? FontManager.PaymentTitleFontBig() : FontManager.PaymentTitleFont(pageSize);
            lblInfo.Font = cardUi ? FontManager.PaymentInfoFontBig() : FontManager.PaymentInfoFont(pageSize);
            lblSubInfo.Font = FontManager.PaymentLogoFont(scale);
            lblCount.Font = cardUi ? FontManager.CountFontCardUI() : FontManager.CountFont(pageSize);
            btnCancel.Font = cardUi ? FontManager.PaymentBtnFontBig() : FontManager.PaymentBtnFont(pageSize);

            // At scale 1.0 on 453x239: pad 16 and title 36. lblInfo spans y 52 to 132, lblSubInfo
            // is 239-132-32-32 = 43 high, and the 80x32 button sits at (186, 191).
            int pad = (int)(16 * scale);
            int titleHeight = (int)(36 * scale);
            int btnWidth = (int)(80 * scale);
            int btnHeight = (int)(32 * scale);
            lblTitle.Bounds = new Rectangle(pad, (int)(8 * scale), size.Width / 2, titleHeight);
            lblCount.Bounds = new Rectangle(size.Width / 2, (int)(8 * scale), size.Width / 2 - pad, titleHeight);
            lblInfo.Bounds = new Rectangle(pad, titleHeight + (int)(16 * scale), size.Width - pad * 2, (int)(80 * scale));
            lblSubInfo.Bounds = new Rectangle(pad, lblInfo.Bottom, size.Width - pad * 2, size.Height - lblInfo.Bottom - btnHeight - pad * 2);
            btnCancel.Bounds = new Rectangle((size.Width - btnWidth) / 2, size.Height - btnHeight - pad, btnWidth, btnHeight);

            // 결제창 위치 (숨기기 설정은 -5000 / 5000 으로 화면 밖에 둔다)
            int x, y;
            if (int.TryParse(SelmelorConfig.Instance.DaemonPos_x, out x) && int.TryParse(SelmelorConfig.Instance.DaemonPos_y, out y))
            {
                // Only x == -5000 skips OnScreen. That keeps the hidden position instead of
                // pulling it back onto a screen.
                Location = x == -5000 ? new Point(x, y) : DialogLook.OnScreen(new Point(x, y), size);
            }
            else
            {
                Location = DialogLook.OnScreen(new Point(int.MinValue / 2, 0), size);
            }
        }

        /// <summary>
        /// CompleteTransact 가 거래를 종료하는 코드인지 (리더기 오류, KSCAT 정의 코드, 1391, 미정의 코드, 승인완료 1390/1392/1399, 보조기능 1401)
        /// </summary>
        internal static bool IsEndCode(int msgCode)
        {
            // The undefined-code test relies on UNDEFINED_MESSAGE matching exactly the text
            // GetStrMessage returns for unknown codes.
            return TelegramWelleRexCode.IsReaderErrorCode(msgCode)
                || TelegramWelleRexCode.IsKSCATCode(msgCode)
                || msgCode == 1391
                || TelegramWelleRexCode.GetStrMessage(msgCode) == UNDEFINED_MESSAGE
                || msgCode == 1390 || msgCode == 1392 || msgCode == 1399
                || msgCode == 1401;
        }

        /// <summary>
        /// 카드/바코드 입력 대기 코드 (카운트 표시)
        /// </summary>
        private static bool IsWaitInputCode(int msgCode)
        {
            switch (msgCode)
            {
                case 1325:
                case 1326:
                case 1327:
                case 1328:
                case 1372:
                case 1374:
                case 1378:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 거래 진행 메시지 표시, 종료 코드이면 거래 종료 처리
        /// </summary>
        public void Transactioning(int msgCode)
        {
            lastCode = msgCode;
            string message = TelegramWelleRexCode.GetStrMessage(msgCode);
            bool isEnd = IsEndCode(msgCode);
            UtilApp.selmelorLog(LogTag.DIALOG_MSG, "결제창 메시지 [" + msgCode + "] " + message.Replace("\n", " ") + (isEnd ? " (거래종료)" : ""));

            // Reading Handle forces the window handle to be created without showing the form.
            // Later RunUi calls can then BeginInvoke onto it.
            if (msgCode == 1400)
            {
                // 결제창 초기 세팅 : 핸들만 만들고 보이지 않는다
                RunUi(() =>
                {
                    ApplySettings();
                    IntPtr h = Handle;
                });
                return;
            }

            if (!isEnd)
            {
                // isShown is set before the UI update is queued, so IsDialogShow reports true
                // while the update is still pending.
                isShown = true;
                RunUi(() => ShowMessage(msgCode, message, ""));
                return;
            }

            // 종료 코드 : 실패 사유 표시 후 거래 종료 응답
            if (message == UNDEFINED_MESSAGE)
            {
                message = "오류가 발생했습니다 (" + msgCode + ")";
            }
            // Approval-complete codes, 1401 and user cancel 1000 show no sub message. The other
            // end codes show the failure detail.
            string subMessage = (msgCode == 1390 || msgCode == 1392 || msgCode == 1399 || msgCode == 1401 || msgCode == 1000)
                ? "" : TelegramWelleRexCode.GetStrSubMessage(msgCode);
            RunUi(() => ShowEndMessage(message, subMessage));

            // CompleteTransact runs on the calling thread right after the update is queued. The
            // POS response can therefore go out before the end message is painted.
            TransactionViewModel.GetInstance().CompleteTransact(msgCode);
        }

        private void ShowMessage(int msgCode, string message, string subMessage)
        {
            lblInfo.Text = message;
            lblSubInfo.Text = subMessage;
            btnCancel.Enabled = true;

            // The countdown starts only for wait-input codes with CountTimer == 1. A missing,
            // non-numeric or non-positive ReaderTimeout gives 30 seconds, and a repeated wait code
            // restarts it from the full value.
            if (IsWaitInputCode(msgCode) && Properties.Settings.Default.CountTimer == 1)
            {
                if (!int.TryParse(SelmelorConfig.Instance.ReaderTimeout, out remainSecond) || remainSecond <= 0)
                {
                    remainSecond = 30;
                }
                lblCount.Text = remainSecond + "초";
                countTimer.Start();
            }
            else if (!IsWaitInputCode(msgCode))
            {
                countTimer.Stop();
                lblCount.Text = "";
            }

            // 서명/비밀번호 창(ShadowForm)이 이미 떠 있으면 그 위를 덮지 않는다 (BeginInvoke 로 늦게 온 1365 가 서명창을 가려 거래가 멈춤)
            if (TransactionViewModel.GetInstance().f1?.Visible == true) return;
            if (!Visible)
            {
                Show();
                UtilApp.selmelorLog(LogTag.DIALOG_SHOWN, "결제창 표시");
            }
            // TopMost is reapplied on every message so the dialog stays above windows opened
            // since.
            TopMost = true;
            BringToFront();
            Refresh();
        }

        private void ShowEndMessage(string message, string subMessage)
        {
            countTimer.Stop();
            lblCount.Text = "";
            lblInfo.Text = message;
            lblSubInfo.Text = subMessage;
            // Cancel is disabled once the trade has ended, so no second 1000 can be sent after
            // completion.
            btnCancel.Enabled = false;
            if (Visible)
            {
                Refresh();
            }
        }

        private void CountTimer_Tick(object sender, EventArgs e)
        {
            // The value is decremented before it is shown: starting from 30, the first tick shows
            // 29. At 0 the label is cleared instead of showing "0초".
            remainSecond--;
            if (remainSecond <= 0)
            {
                countTimer.Stop();
                lblCount.Text = "";
                return;
            }
            lblCount.Text = remainSecond + "초";
        }

        /// <summary>
        /// 취소 버튼 : 사용자 취소(1000)로 거래 종료
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            TransactionViewModel vm = TransactionViewModel.GetInstance();
            if (!vm.IsPreveTrading)
            {
                // 거래중이 아니면 (미리보기) 창만 닫는다
                UtilApp.selmelorLog(LogTag.DIALOG_CLOSE, "결제창 미리보기 닫기");
                HideDialog();
                return;
            }
            // While approval is being requested the cancel is refused. Only a note is shown, and
            // the trade continues.
            if (vm.isRequestApproving)
            {
                UtilApp.selmelorLog(LogTag.DIALOG_MSG, "승인 요청중 취소 불가");
                lblSubInfo.Text = "승인 요청중에는 취소할 수 없습니다";
                return;
            }

            UtilApp.selmelorLog(LogTag.TRANSACTION, "결제창 사용자 취소");
            btnCancel.Enabled = false;
            // The work runs off the UI thread so NotifyUserCancel and CompleteTransact do not
            // block it. NotifyUserCancel must come before the 1000 end code.
            Task.Run(() =>
            {
                vm.NotifyUserCancel();
                Transactioning(1000);
            });
        }

        /// <summary>
        /// 다른 창(서명, 선택 창)을 띄우기 전에 결제창을 숨긴다
        /// </summary>
        public void HideDialog()
        {
            isShown = false;
            RunUi(() =>
            {
                countTimer.Stop();
                if (Visible)
                {
                    Hide();
                    UtilApp.selmelorLog(LogTag.DIALOG_HIDE, "결제창 숨김");
                }
            });
        }

        /// <summary>
        /// 거래 종료시 결제창 닫기
        /// </summary>
        public void CloseDialog(int msgCode)
        {
            isShown = false;
            UtilApp.selmelorLog(LogTag.DIALOG_CLOSE, "결제창 종료 : " + msgCode);
            RunUi(() =>
            {
                countTimer.Stop();
                lblCount.Text = "";
                if (Visible)
                {
                    Hide();
                }
            });
        }

        public bool IsDialogShow()
        {
            return isShown;
        }

        /// <summary>
        /// POS 거래중지(ST) 요청 : 진행중인 거래를 취소(1000)로 종료
        /// </summary>
        public void TransactionStop()
        {
            UtilApp.selmelorLog(LogTag.TRANSACTION, "POS 거래중지 요청으로 거래 종료");
            Transactioning(1000);
        }

        /// <summary>
        /// UI 갱신은 결제창 스레드로 (작업 스레드를 막지 않도록 BeginInvoke)
        /// </summary>
        private void RunUi(Action action)
        {
            // Updates for a disposed dialog are dropped silently.
            if (IsDisposed)
            {
                return;
            }
            if (!IsHandleCreated)
            {
                // 핸들이 아직 없으면 다른 UI 창의 스레드로 넘겨 결제창 핸들이 UI 스레드에서 만들어지게 한다
                foreach (Form f in Application.OpenForms)
                {
                    // Without a handle, the action is posted to another form's thread. The Handle
                    // read in the 1400 setup then creates the handle there.
                    if (!f.IsDisposed && f.IsHandleCreated && !(f is PaymentDlg) && f.InvokeRequired)
                    {
                        try
                        {
                            f.BeginInvoke(action);
                        }
                        catch (InvalidOperationException) { }
                        return;
                    }
                }
            }
            // With no handle and no other form to post to, the action runs inline on the caller's
            // thread.
            if (IsHandleCreated && InvokeRequired)
            {
                try
                {
                    BeginInvoke(action);
                }
                catch (InvalidOperationException) { }
            }
            else
            {
                action();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 사용자가 Alt+F4 로 닫는 경우는 숨기기만 한다
            if (e.CloseReason == CloseReason.UserClosing && TransactionViewModel.GetInstance().IsPreveTrading)
            {
                e.Cancel = true;
                return;
            }
            countTimer.Stop();
            isShown = false;
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                countTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
