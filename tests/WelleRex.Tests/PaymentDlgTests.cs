using System;
using System.Collections.Generic;
using Xunit;

namespace WelleRex.Tests
{
    public class PaymentDlgTests
    {
        [Fact]
        public void EndingCodeRepliesToPosAndProgressCodeDoesNot()
        {
            // Fills the TelegramChecker singleton directly, as if a POS NI request for 1004 had
            // been parsed, with no socket involved.
            TelegramChecker ck = TelegramChecker.Instance;
            ck.PosTg = new Telegram_NI
            {
                TransType = "MS", TransType3 = "0200", TerminalNo = "DPT0TEST03", Merchant = "0001",
                TelegramNo = 7, TotalAmount = 1004
            };
            ck.Branch = TelegramBranch.NI;
            ck.CommType = TelegramCommType.Socket;
            ck.DataType = TelegramDataType.ByteArray;
            ck.GetDistribution = TelegramDistribution.Normal;

            var replies = new List<Telegram>();
            EventHandler<Telegram> onEnd = (s, t) => replies.Add(t);
            // OnTransactionEnd is static, so the handler is removed in finally to keep it from
            // catching other tests' replies.
            TransactionViewModel.OnTransactionEnd += onEnd;
            try
            {
                TransactionViewModel.GetInstance().IsPreveTrading = true;

                PaymentDlg.GetInstance().Transactioning(1325);   // 카드를 읽혀주세요 (진행)
                PaymentDlg.GetInstance().Transactioning(1373);   // 잠시만 기다려주세요 (진행)
                Assert.Empty(replies);
                Assert.True(PaymentDlg.GetInstance().IsDialogShow());

                // 1000 ends the trade. Exactly one reply must follow, with 0210 answering the 0200
                // request, and the dialog must close.
                PaymentDlg.GetInstance().Transactioning(1000);   // 사용자 취소 (종료)
                var res = Assert.IsType<Telegram_NI_Res>(Assert.Single(replies));
                Assert.Equal("1000", res.ResCode);
                Assert.Equal("0210", res.TransType3);
                Assert.Equal("F", res.Status);
                Assert.False(PaymentDlg.GetInstance().IsDialogShow());
            }
            finally
            {
                TransactionViewModel.OnTransactionEnd -= onEnd;
                // Clears the singleton trade state for the next test.
                TransactionViewModel.GetInstance().Dispose();
            }
        }
    }
}
