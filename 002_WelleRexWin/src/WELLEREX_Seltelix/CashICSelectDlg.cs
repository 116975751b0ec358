/*
 * Asks the user whether a card that supports cash-IC payment should be charged as cash-IC or as
 * credit/check. The same form instance is reused through GetInstance. Each button stores its
 * choice in SelectPayment and sets DialogResult, which closes a modal dialog. OnShown clears the
 * previous choice each time the form is shown. CloseDialog lets another thread cancel an open
 * dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 현금IC 겸용 카드의 결제수단 선택 창 (서명패드가 없을 때 화면에서 선택)
    /// ShowDialog() : 선택 = OK (SelectPayment), 취소 = Cancel
    /// </summary>
    public class CashICSelectDlg : Form
    {
        public enum PaymentType
        {
            None,
            CashIC,
            NonCashIC
        }

        /// <summary>
        /// There is one shared instance, guarded by _lock. The private constructor forces every
        /// caller to go through GetInstance.
        /// </summary>
        private static CashICSelectDlg _instance;
        private static readonly object _lock = new object();

        public PaymentType SelectPayment { get; private set; }

        public static CashICSelectDlg GetInstance()
        {
            lock (_lock)
            {
                // A disposed form cannot be shown again, so a fresh one is built after the
                // previous instance was disposed.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new CashICSelectDlg();
                }
                return _instance;
            }
        }

        private CashICSelectDlg()
        {
            Name = "CashICSelectDlg";
            Text = "결제수단 선택";
            DialogLook.Borderless(this, new Size(420, 230));
            StartPosition = FormStartPosition.CenterScreen;
            DialogLook.TitleBar(this, "결제수단 선택", DialogLook.TitleBlue, 36);

            Controls.Add(DialogLook.Text("현금IC 결제가 가능한 카드입니다.\n결제수단을 선택해 주세요", FontManager.Bold10Font(),
                new Rectangle(20, 44, 380, 48), ContentAlignment.MiddleCenter));

            NORVERIXButton btnCashIC = DialogLook.Button("현금IC", true, new Rectangle(40, 104, 160, 56), FontManager.Bold11Font());
            NORVERIXButton btnCredit = DialogLook.Button("신용/체크", true, new Rectangle(220, 104, 160, 56), FontManager.Bold11Font());
            NORVERIXButton btnCancel = DialogLook.Button("취소", false, new Rectangle(160, 176, 100, 36), null);
            btnCashIC.Click += (s, e) => Select(PaymentType.CashIC);
            btnCredit.Click += (s, e) => Select(PaymentType.NonCashIC);
            btnCancel.Click += (s, e) => Select(PaymentType.None);
            Controls.Add(btnCashIC);
            Controls.Add(btnCredit);
            Controls.Add(btnCancel);
            // Pressing Esc clicks btnCancel, which goes through Select(PaymentType.None) just like
            // the Cancel button.
            CancelButton = btnCancel;
        }

        protected override void OnShown(EventArgs e)
        {
            // The instance is reused, so the old choice is cleared here. Without this, a dialog
            // closed without a button press could report the previous selection.
            SelectPayment = PaymentType.None;
            base.OnShown(e);
            UtilApp.selmelorLog(LogTag.DIALOG_SHOWN, "현금IC 결제수단 선택 창");
        }

        private void Select(PaymentType type)
        {
            SelectPayment = type;
            UtilApp.selmelorLog(LogTag.DIALOG_MSG, "현금IC 결제수단 선택 : " + type);
            // Only a real payment choice returns OK. Setting DialogResult on a form shown with
            // ShowDialog closes it.
            DialogResult = type == PaymentType.None ? DialogResult.Cancel : DialogResult.OK;
        }

        /// <summary>
        /// 거래 중단시 열려 있는 선택 창을 닫는다
        /// </summary>
        public void CloseDialog()
        {
            // A disposed or hidden dialog needs nothing, so nothing happens when no transaction is
            // waiting on it.
            if (IsDisposed || !Visible)
            {
                return;
            }
            Action close = () =>
            {
                SelectPayment = PaymentType.None;
                DialogResult = DialogResult.Cancel;
                Hide();
            };
            if (InvokeRequired)
            {
                // Form members must be changed on the UI thread, so the close is marshalled there.
                // An InvalidOperationException, raised for example when the handle is already
                // gone, is swallowed so the caller's abort path does not throw.
                try { Invoke(close); } catch (InvalidOperationException) { }
            }
            else
            {
                close();
            }
        }
    }
}
