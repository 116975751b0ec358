/*
 * Routes a bypass transaction to the admission handler that matches the current telegram in
 * TelegramChecker. Each handler is built fresh around the shared TransactionViewModel and run at
 * once. A QB telegram goes straight to its handler with its transform data. Every other kind first
 * reports status 1333 and is then tested in turn as CI, AP branch or CP, with the generic bypass
 * handler as the fallback. Any exception is logged and reported as status 1391.
 */
using System;

namespace WelleRex
{
    internal class ByPassForkHandler
    {
        readonly TransactionViewModel _viewModel;

        public ByPassForkHandler(TransactionViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public void Execute()
        {
            UtilApp.selmelorLog(LogTag.TRANSACTION, "TelegramDisTribution: ByPass");

            try
            {
                if (TelegramChecker.Instance.IsQBTelegram)
                {
                    // PosTg is cast to Telegram_NI, so a telegram of another type throws
                    // InvalidCastException, which ends in the 1391 path below. The whole transform
                    // data, from offset 0 to its length, is converted with EUC-KR.
                    var transactionData = ((Telegram_NI)TelegramChecker.Instance.PosTg).TransFormData;
                    var qbAdmissionHandler = new QBTelegramAdmissionHandler(_viewModel);
                    qbAdmissionHandler.Execute(Util.ByteArrayToSubByteEucKr(transactionData, 0, transactionData.Length));
                }
                else
                {
                    PaymentDlg.GetInstance().Transactioning(1333);
                    // CI is tested before the AP branch, so a telegram matching both goes to the
                    // CI handler. That handler gets an empty string and the view model's _Args.
                    if (TelegramChecker.Instance.IsCITelegram)
                    {
                        var ciAdmissionHandler = new CIAdmissionHandler(_viewModel);
                        ciAdmissionHandler.Execute(String.Empty, _viewModel._Args);
                    }
                    
                    else if (TelegramChecker.Instance.Branch == TelegramBranch.AP)
                    {
                        var apAdmissionHandler = new APAdmissionHandler(_viewModel);
                        apAdmissionHandler.Execute();
                    }
                    else if (TelegramChecker.Instance.IsCPTelegram)
                    {
                        var cpAdmissionHandler = new CPAdmissionHandler(_viewModel);
                        cpAdmissionHandler.Execute();
                    }
                    else
                    {
                        var admissionByPassHandler = new AdmissionByPassHandler(_viewModel);
                        admissionByPassHandler.Execute();
                    }
                }
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.TRANSACTION, "Bypass Exception: " + ex.Message);
                PaymentDlg.GetInstance().Transactioning(1391);
            }
        }
    }
}
