/*
 * Starts barcode approval for the shared transaction view model through
 * TransCommon.InitBarcodeApproval.
 */
namespace WelleRex
{
    internal class Sub_BQ_Handler
    {
        readonly TransactionViewModel _viewModel;

        public Sub_BQ_Handler(TransactionViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public void Execute()
        {
            TransCommon.InitBarcodeApproval(_viewModel);
        }
    }
}
