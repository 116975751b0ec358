/*
 * Checks that a terminal connection exists on the view model and asks it to request the amount
 * carried in the shared request telegram; it reports true only when that request succeeds.
 */
namespace WelleRex
{

    class AdmissionTermHandler
    {
        TransactionViewModel _viewModel;

        public AdmissionTermHandler(TransactionViewModel viewModel)
        {
            this._viewModel = viewModel;
        }

        public bool Execute()
        {
            bool failure = false;
            var datetime = UtilApp.GetSystemDateTime();
            byte[] SendData = new byte[0];
            Telegram_CT ctTg = new Telegram_CT();
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "AdmissionTerm Start");

            // With no terminal connection, code 2201 is shown and false is returned at once.
            if (_viewModel._ecsr == null)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "단말기가 연결되어 있지 않습니다. (AdmissionTerm)");
                PaymentDlg.GetInstance().Transactioning(2201);
                return false;
            }

            if (_viewModel._ecsr.RequestAmount(TelegramChecker.Instance.ReqeustTelegram))
            {
                failure = true;
            }
            return failure;
        }

    }
}
