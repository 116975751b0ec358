using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WelleRex.Tests
{
    /// <summary>단독 결제(MainPayment), 거래내역(TransactionHistory) VAN TR 취소, 부가세 나눔. 포트 27315/27398/9863, tty 86</summary>
    public class MainPaymentTests
    {
        static PosFixture Pos() { return new PosFixture(27315, 27398, 9863, "/dev/ttyUSB86", "--delay 0.3 --card IC:9410851234567890:2812"); }

        static object Get(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>화면 스레드 일(BeginInvoke)을 돌리며 기다린다</summary>
        static bool Pump(Func<bool> done, int ms = 20000)
        {
            // DoEvents runs the BeginInvoke work posted to this thread between polls, at most
            // ms/50 times. done is checked once more after the last poll.
            for (int i = 0; i < ms / 50 && !done(); i++) { Application.DoEvents(); Thread.Sleep(50); }
            return done();
        }

        /// <summary>
        /// A null from Keep means the file did not exist, and Restore then deletes it.
        /// </summary>
        static string Keep(string path) { return File.Exists(path) ? File.ReadAllText(path) : null; }
        static void Restore(string path, string text) { if (text == null) File.Delete(path); else File.WriteAllText(path, text); }

        [Fact]
        public void ManualApprovalWritesItsLedgerLineAndTheHistoryShowsItWithTheVatSplit()
        {
            // Today's ledger is DATA/yyyyMMdd.dat next to the assembly.
            string dat = Path.Combine(Path.GetDirectoryName(typeof(MainPayment).Assembly.Location), "DATA", DateTime.Now.ToString("yyyyMMdd") + ".dat");
            string kept = Keep(dat), biz = SelmelorConfig.Instance.CreditBiznum, type = SelmelorConfig.Instance.VanVatType;
            using (Pos())
            {
                var mp = MainPayment.GetInstance();
                try
                {
                    SelmelorConfig.Instance.CreditBiznum = "1234567890";
                    // With VAT type 0 (included), 1004 splits into 91 VAT (1004/11 = 91.27,
                    // truncated) and a supply of 913.
                    SelmelorConfig.Instance.VanVatType = "0";
                    mp.Show();
                    ((Control)Get(mp, "txtTerminalNo")).Text = "DPT0TEST03";
                    ((Control)Get(mp, "txtBizNO")).Text = "1234567890";
                    ((Control)Get(mp, "txtApprovePrice")).Text = "1,004";
                    // The reply comes back on the UI thread, so the results below are reached
                    // through Pump.
                    Call(mp, "btnPay_Click", null, EventArgs.Empty);

                    // 응답 승인번호로 화면 내역 한 줄 + 전표가 채워진다
                    var history = (Panel)Get(mp, "pnlHistory");
                    Assert.True(Pump(() => history.Controls.OfType<NorverixTextBox>().Any()), "no history row");
                    string line = File.ReadAllLines(dat)[0];
                    string[] f = line.Split(new[] { " | " }, StringSplitOptions.None);
                    // Fields are split on " | "; the amounts are 12-digit and zero-padded, and
                    // field 11 holds the approval number.
                    Assert.Equal(new[] { "1", "0", "000000001004", "000000000091", "000000000913" }, new[] { f[1], f[2], f[7], f[8], f[9] });
                    Assert.Contains(history.Controls.OfType<NorverixTextBox>(), b => (string)b.Tag == f[11]);
                    Assert.Equal(f[11], ((Label)Get(mp, "lblApprNo")).Text);
                    Assert.Equal("91원", ((Label)Get(mp, "lblVatAmount")).Text);
                    Assert.Equal("913원", ((Label)Get(mp, "lblApprAmount")).Text);
                }
                finally
                {
                    mp.Close();
                    mp.Dispose();
                    SelmelorConfig.Instance.CreditBiznum = biz;
                    SelmelorConfig.Instance.VanVatType = type;
                    Restore(dat, kept);
                }
            }
        }

        [Fact]
        public void ApprovalWhileTheHistoryRangeLeavesOutTodayStillShowsItsReceipt()
        {
            string dat = Path.Combine(Path.GetDirectoryName(typeof(MainPayment).Assembly.Location), "DATA", DateTime.Now.ToString("yyyyMMdd") + ".dat");
            string kept = Keep(dat), biz = SelmelorConfig.Instance.CreditBiznum;
            using (Pos())
            {
                var mp = MainPayment.GetInstance();
                try
                {
                    // Deleting the file first makes this approval its only line.
                    File.Delete(dat);
                    SelmelorConfig.Instance.CreditBiznum = "1234567890";
                    mp.Show();
                    ((MonthCalendar)Get(mp, "calStartDate")).SetDate(DateTime.Today.AddDays(-3));
                    ((MonthCalendar)Get(mp, "calLastDate")).SetDate(DateTime.Today.AddDays(-2));
                    ((Control)Get(mp, "txtTerminalNo")).Text = "DPT0TEST03";
                    ((Control)Get(mp, "txtBizNO")).Text = "1234567890";
                    ((Control)Get(mp, "txtApprovePrice")).Text = "1,004";
                    Call(mp, "btnPay_Click", null, EventArgs.Empty);

                    // 내역에 오늘 줄이 없어도 전표는 이번 승인(오늘 파일)으로 채워진다
                    Func<string> apprNo = () => File.Exists(dat) ? File.ReadAllLines(dat).Select(l => l.Split(new[] { " | " }, StringSplitOptions.None)).Where(f => f.Length > 11).Select(f => f[11]).FirstOrDefault() : null;
                    // Each poll re-reads the file. Lines with 11 or fewer fields are skipped, and
                    // the receipt label must match the approval number in today's file.
                    Assert.True(Pump(() => apprNo() != null && apprNo() == ((Label)Get(mp, "lblApprNo")).Text), "no receipt");
                }
                finally
                {
                    mp.Close();
                    mp.Dispose();
                    SelmelorConfig.Instance.CreditBiznum = biz;
                    Restore(dat, kept);
                }
            }
        }

        [Fact]
        public void VanTrCancelFromTheHistoryIsApprovedByTheVanAndMarksTheOriginalRow()
        {
            string agg = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log", "agent_msg_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            string kept = Keep(agg);
            using (var pos = Pos())
            {
                try
                {
                    byte[] raw = pos.Send(new Telegram_NI { TransType = "IC", TransType3 = "0200", TerminalNo = "DPT0TEST03", TotalAmount = 22000, Tax = 2000, SupplyAmount = 20000 }.GetData());
                    var ok = new Telegram_NI_Res();
                    ok.SetData(raw.Concat(new byte[2048]).ToArray());
                    string apprNo = ok.ApprNo.Trim();

                    var th = new TransactionHistory(null);
                    Call(th, "LoadTransactionHistory");
                    // Tag is read dynamically by ApproveNO; Single throws unless exactly one row
                    // carries this approval number.
                    var box = ((Panel)Get(th, "pnlTransactionHistory")).Controls.OfType<NorverixTextBox>().Single(b => ((dynamic)b.Tag).ApproveNO.Trim() == apprNo);
                    Call(th, "transactionInfoBox_Click", box, EventArgs.Empty);
                    Assert.True(((Control)Get(th, "btnVanTr")).Enabled);

                    // btnVanTr_Click 의 확인 뒤: VAN TR 취소 전문(0420, 거래고유번호, 원승인번호/일자)으로 승인
                    string req = th.JsonApproveSetting(box.Tag);
                    Assert.Contains("\"TELEGRAMFLAG\" : \"0420\"", req);
                    // Setting the private requestTelegram and calling Approval directly takes the
                    // path btnVanTr_Click takes after its confirmation.
                    th.GetType().GetField("requestTelegram", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(th, req);
                    Call(th, "Approval");

                    // VAN 스탠드인은 발급한 원거래(승인번호+일자, 거래고유번호)일 때만 취소를 승인(O)한다
                    Func<string[]> row = () => Encoding.UTF8.GetString(Util.Base64ToBytes(File.ReadAllText(agg), agg)).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(l => l.Split(new[] { " | " }, StringSplitOptions.None)).Single(x => x[7].Trim() == apprNo);
                    // The log is Base64 of UTF-8 lines, and each poll re-reads it. Field 7 is the
                    // approval number, 9 the state text and 10 the result.
                    Assert.True(Pump(() => row()[9] == "취소"), "original row not cancelled");
                    Assert.Equal("O", row()[10]);
                    th.Dispose();
                }
                finally { Restore(agg, kept); }
            }
        }

        /// <summary>
        /// From 11,000 at 10%: included gives 11000/11 = 1000 VAT and 10000 supply, separate adds
        /// 1100 on a supply of 11000, and exempt gives 0 VAT.
        /// </summary>
        [Theory]
        [InlineData("0", "000000001000", "000000010000")]   // 포함
        [InlineData("1", "000000001100", "000000011000")]   // 별도
        [InlineData("2", "000000000000", "000000011000")]   // 면세
        public void CalculateTaxSplitsByTheVatTypeOfTheApprovalScreen(string vatType, string vat, string supply)
        {
            // The type and rate are global config, so both are put back even when an assertion
            // fails.
            string type = SelmelorConfig.Instance.VanVatType, rate = SelmelorConfig.Instance.VanVatRate;
            try
            {
                SelmelorConfig.Instance.VanVatType = vatType;
                SelmelorConfig.Instance.VanVatRate = "10";
                new CalculateTax().Calculate("11,000", "10", out string v, out string s);
                Assert.Equal(vat, v);
                Assert.Equal(supply, s);
            }
            finally
            {
                SelmelorConfig.Instance.VanVatType = type;
                SelmelorConfig.Instance.VanVatRate = rate;
            }
        }
    }
}
