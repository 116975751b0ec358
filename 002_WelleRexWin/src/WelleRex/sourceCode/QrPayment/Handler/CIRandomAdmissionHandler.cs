/*
 * Asks the VAN server for a server random value by sending the current Telegram_CI request with
 * TradeType switched to "51". On an approved reply it copies the first 32 characters of Reserved
 * into _viewModel.serverRandom.
 */
using System;

namespace WelleRex
{
    /// <summary>
    /// 서버 랜덤값 요청 핸들러
    /// </summary>
    internal class CIRandomAdmissionHandler
    {
        private readonly TransactionViewModel _viewModel;

        public CIRandomAdmissionHandler(TransactionViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public bool Execute()
        {
            bool result = false;

            #region 승인요청

            UtilApp.GetSystemDateTime();
            // 승인 전문
            ApprovalHelper reqHelper = new ApprovalHelper((AppDefine.CreditVANInfo.IsAgent == true ? VANType.Agent : VANType.Direct));
            reqHelper.ServerIP = SelmelorConfig.Instance.VanIP;
            reqHelper.ServerPort = Util.ToInteger(SelmelorConfig.Instance.VanPort);

            Telegram_CI tg = (Telegram_CI)TelegramChecker.Instance.PosTg;

            // The caller's TradeType is saved on the view model before it is overwritten, because
            // the shared request object keeps "51" afterwards.
            _viewModel.originTradeType = tg.TradeType;
            tg.TradeType = "51";

            ApprovalResult ar = reqHelper.Approval(tg);

            // Execute yields true only for a successful exchange with Status "O". When the
            // exchange fails, _resTelegram is left as it was.
            if (ar.Type == ApprovalResultType.Success)
            {
                _viewModel._resTelegram = (Telegram_CI_Res)ar.Response;

                if(((Telegram_CI_Res)_viewModel._resTelegram).Status == "O")
                {
                    UtilApp.selmelorLog(LogTag.APPROVAL_MSG, "정상 승인 완료 [Status : O]");
                    result = true;
                    // Reserved must hold at least 32 characters, or Substring throws
                    // ArgumentOutOfRangeException.
                    _viewModel.serverRandom = ((Telegram_CI_Res)_viewModel._resTelegram).Reserved.Substring(0, 32);
                }
                else
                {
                    result = false;
                    UtilApp.selmelorLog(LogTag.APPROVAL_MSG, "승인 거절 [Status : X]");
                }
            }
            #endregion

            return result;
        }
    }
}
