/*
 * Builds a CI approval telegram from the shared request, and for non-bypass flows from the card
 * reader's event data, then sends it through ApprovalHelper and reports the outcome on PaymentDlg.
 * For approved and declined responses outside bypass, the response's CardType is set to a masked
 * card value.
 */
namespace WelleRex
{
    using System;


    class CIAdmissionHandler
    {
        TransactionViewModel _viewModel;

        public CIAdmissionHandler(TransactionViewModel viewModel)
        {
            this._viewModel = viewModel;
        }

        public bool Execute(string signData, EncMSREventArgs args)
        {
            bool failure = false;

            var datetime = UtilApp.GetSystemDateTime();

            // Agent setups use the SybeLio VAN, all others NORVERIX.
            VANType vanType = AppDefine.CreditVANInfo.IsAgent ? VANType.SybeLio : VANType.NORVERIX;
            ApprovalHelper approvalHelper = new ApprovalHelper(vanType);
            approvalHelper.ServerIP = SelmelorConfig.Instance.VanIP;
            approvalHelper.ServerPort = Util.ToInteger(SelmelorConfig.Instance.VanPort);

            // The shared request telegram is edited in place; the as cast gives null if it is not
            // a Telegram_CI.
            var posTg = TelegramChecker.Instance.PosTg as Telegram_CI;
            TelegramDistribution Distribution;

            //ReqeustTelegram => PosTg 전문생성
            Distribution = TelegramChecker.Instance.GetDistribution;
            if (Distribution == TelegramDistribution.ByPass)
            {
                //보안모듈에서 삭제된 데이터는 공백처리 해서 보낸다. (CI)
                posTg.Reserved = "".PadLeft(30, ' ');
            }
            else
            {
                // Reader data is copied across field by field: args.IssuerCode feeds WorkingKey,
                // args.IssuerCodeName feeds IssuerCode and args.Track3 feeds Track2.
                posTg.TradeType = _viewModel.originTradeType;
                posTg.NoEncCard = args.ICSerialNo;
                posTg.WorkingKey = args.IssuerCode;
                posTg.IssuerCode = args.IssuerCodeName;
                posTg.Track2 = args.Track3;
                posTg.EncInfo = args.EncryptInfo;
            }

            ApprovalResult approvalResult = approvalHelper.Approval(posTg);

            if (approvalResult.Type == ApprovalResultType.Success)
            {
                //정상
                _viewModel._resTelegram = approvalResult.Response as Telegram_CI_Res;
                // Approved and declined responses both get CardType masking outside bypass, then
                // show code 1390 or 1392.
                if (_viewModel._resTelegram.Status == "O")
                {
                    UtilApp.selmelorLog(LogTag.APPROVAL_MSG, "정상 승인 완료 [Status : O]");
                    if (Distribution != TelegramDistribution.ByPass)
                    {
                        // The IC serial is read as EUC-KR Base64 text and decoded; a 12-byte value
                        // gives its first 8 characters followed by "********", always 16
                        // characters.
                        byte[] CI_NoEnc = Util.Base64ToBytes(Util.ByteArrayToSubByteEucKr(args.ICSerialNo, 0, args.ICSerialNo.Length));
                        if (CI_NoEnc.Length > 8)
                        {
                            _viewModel._resTelegram.CardType = Util.ByteArrayToSubByteEucKr(CI_NoEnc, 0, CI_NoEnc.Length).Substring(0, 8) + "".PadRight(8, '*');
                        }
                    }
                    PaymentDlg.GetInstance().Transactioning(1390);

                    return failure;
                }
                else
                {
                    if (Distribution != TelegramDistribution.ByPass)
                    {
                        byte[] CI_NoEnc = Util.Base64ToBytes(Util.ByteArrayToSubByteEucKr(args.ICSerialNo, 0, args.ICSerialNo.Length));
                        // Values of 8 bytes or fewer leave CardType as the server sent it.
                        if (CI_NoEnc.Length > 8)
                        {
                            _viewModel._resTelegram.CardType = Util.ByteArrayToSubByteEucKr(CI_NoEnc, 0, CI_NoEnc.Length).Substring(0, 8) + "".PadRight(8, '*');
                        }
                    }

                    UtilApp.selmelorLog(LogTag.APPROVAL_MSG, "승인 거절 [Status : X]");
                    PaymentDlg.GetInstance().Transactioning(1392);
                    return failure;
                }
            }
            else
            {
                //실패
                UtilApp.selmelorLog(LogTag.APPROVAL_MSG, string.Format("승인 실패.. Result Code : {0}]", approvalResult.Code));
                // Any non-Success result logs its code and shows 1391.
                PaymentDlg.GetInstance().Transactioning(1391);
                return failure;
            }
        }
    }
}
