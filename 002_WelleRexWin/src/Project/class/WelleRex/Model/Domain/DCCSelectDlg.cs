/*
 * Single shared modal form that asks how to pay a DCC transaction. The KRW button sets
 * DialogResult.No, the home-currency button sets Yes, and Cancel or the Escape key sets Cancel.
 * Each time it is shown, it fills its info label with the total from TelegramChecker and the
 * currency code, amount and rate from TransactionViewModel. CloseDialog lets another thread
 * dismiss an open dialog with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// DCC(자국통화결제) 선택 창 : 원화 결제 = No, 자국 통화 결제 = Yes
    /// 통화/금액은 TransactionViewModel 의 DCC 조회 결과(currCode, currAmount, cnvRate)
    /// </summary>
    public class DCCSelectDlg : Form
    {
        private static DCCSelectDlg _instance;
        private static readonly object _lock = new object();

        private readonly Label lblInfo;

        public static DCCSelectDlg GetInstance()
        {
            // The lock ensures that callers on different threads share one instance; a disposed
            // instance is replaced with a new one.
            lock (_lock)
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new DCCSelectDlg();
                }
                return _instance;
            }
        }

        private DCCSelectDlg()
        {
            Name = "DCCSelectDlg";
            Text = "DCC 선택";
            DialogLook.Borderless(this, new Size(420, 250));
            StartPosition = FormStartPosition.CenterScreen;
            DialogLook.TitleBar(this, "DCC 결제 선택 / Currency", DialogLook.TitleBlue, 36);

            lblInfo = DialogLook.Text("", FontManager.Bold10Font(), new Rectangle(20, 44, 380, 76), ContentAlignment.MiddleCenter);
            Controls.Add(lblInfo);

            NORVERIXButton btnKrw = DialogLook.Button("원화 (KRW)", true, new Rectangle(40, 130, 160, 56), FontManager.Bold11Font());
            NORVERIXButton btnHome = DialogLook.Button("자국 통화", true, new Rectangle(220, 130, 160, 56), FontManager.Bold11Font());
            NORVERIXButton btnCancel = DialogLook.Button("취소", false, new Rectangle(160, 200, 100, 36), null);
            // Setting DialogResult on a modal form closes it, and ShowDialog returns that value.
            btnKrw.Click += (s, e) => DialogResult = DialogResult.No;
            btnHome.Click += (s, e) => DialogResult = DialogResult.Yes;
            btnCancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
            Controls.Add(btnKrw);
            Controls.Add(btnHome);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
        }

        protected override void OnShown(EventArgs e)
        {
            TransactionViewModel vm = TransactionViewModel.GetInstance();
            // Amounts are grouped by thousands. The foreign amount shows up to two decimals, so
            // 12.5 prints as 12.5 and 12 prints as 12.
            lblInfo.Text = string.Format("결제 금액 : {0:#,##0} KRW\n자국 통화 : {1} {2:#,##0.##}\n(환율 {3})",
                TelegramChecker.Instance.TotalAmount, vm.currCode, vm.currAmount, vm.cnvRate);
            base.OnShown(e);
            UtilApp.selmelorLog(LogTag.DIALOG_SHOWN, "DCC 선택 창");
        }

        /// <summary>
        /// 거래 중단시 열려 있는 선택 창을 닫는다
        /// </summary>
        public void CloseDialog()
        {
            if (IsDisposed || !Visible)
            {
                return;
            }
            Action close = () =>
            {
                DialogResult = DialogResult.Cancel;
                // The result is set first, so hiding the modal dialog ends ShowDialog with Cancel.
                Hide();
            };
            if (InvokeRequired)
            {
                // Invoke errors raised when the handle is already gone are ignored.
                try { Invoke(close); } catch (InvalidOperationException) { }
            }
            else
            {
                close();
            }
        }
    }
}
