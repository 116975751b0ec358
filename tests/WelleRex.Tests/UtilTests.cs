using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace WelleRex.Tests
{
    public class UtilTests
    {
        [Fact]
        public void KeyDownTelegramCarriesXmodemCrcBigEndian()
        {
            // CRC-16/XMODEM 표준 검사값
            Assert.Equal((ushort)0x31C3, Util.ComputeCRC16(Encoding.ASCII.GetBytes("123456789")));

            // 키 다운로드 요청: 02 "0018" "N" "MSAU" "C199999999" "K2" 03 CRC2 (STX 다음 ~ ETX 포함)
            byte[] data = new Telegram_Online_Key().GetData();
            // STX + "0018" + 17 body characters + ETX + 2 CRC bytes = 25. The high CRC byte comes
            // first.
            Assert.Equal(25, data.Length);
            Assert.Equal(0x29, data[23]);
            Assert.Equal(0x7B, data[24]);
        }

        // 당일 집계 파일 (TransactionHistory 가 읽는 이름), 비워 둔다
        static string NewTodayAggregatorFile()
        {
            // The name is the base name + "_" + yyyyMMdd + the extension, under log. The file is
            // deleted so each test starts with an empty day.
            string aggName = AppDefine.AggregatorFileName;
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log",
                $"{Path.GetFileNameWithoutExtension(aggName)}_{DateTime.Now:yyyyMMdd}{Path.GetExtension(aggName)}");
            if (File.Exists(path)) { File.Delete(path); }
            return path;
        }

        [Fact]
        public void AggregatedLineIsReadBackByTransactionHistory()
        {
            NewTodayAggregatorFile();

            // The request is set on the shared checker before each StoreAndAggregate call, so the
            // stored line pairs it with this response.
            TelegramChecker.Instance.PosTg = new Telegram_NI { TransType3 = "0200", TotalAmount = 1004, Tax = 91, SupplyAmount = 913, Installment = 3 };
            byte[] res = new Telegram_NI_Res
            {
                TransType = "IC", TransType2 = "01", TransType3 = "0210", TerminalNo = "DPT0TEST03", Status = "O",
                ApprDateTime = "250101123456", ApprNo = "30012345", UniqueNo = "VANTR0000000001", Filler = "53275012********"
            }.GetData();
            new TransactionAggregator(res).StoreAndAggregate();

            using (TransactionHistory form = new TransactionHistory(null))
            {
                // Private members are reached by name through reflection, so renaming them breaks
                // this test only at run time.
                typeof(TransactionHistory).GetMethod("LoadTransactionHistory", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                Panel pnl = (Panel)typeof(TransactionHistory).GetField("pnlTransactionHistory", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // Exactly one row, because the day's file was emptied first.
                object tag = Assert.Single(pnl.Controls.Cast<Control>()).Tag;
                Func<string, string> get = n => (string)tag.GetType().GetProperty(n).GetValue(tag);
                Assert.Equal("30012345", get("ApproveNO").Trim());
                Assert.Equal("1004", get("TotAmount").TrimStart('0'));
                // Time is the last six digits of ApprDateTime.
                Assert.Equal("123456", get("Time"));
                Assert.Equal("승인", get("Flag"));
            }
        }

        [Fact]
        public void RefusedCancelLeavesTheApprovalStandingAndAnApprovedOneCancelsIt()
        {
            string path = NewTodayAggregatorFile();
            Func<string, string, string, byte[]> res = (t3, status, apprNo) => new Telegram_NI_Res
            {
                TransType = "IC", TransType2 = "01", TransType3 = t3, TerminalNo = "DPT0TEST03", Status = status,
                ApprDateTime = "250101123456", ApprNo = apprNo, UniqueNo = "", Filler = ""
            }.GetData();
            TelegramChecker.Instance.PosTg = new Telegram_NI { TransType3 = "0200", TotalAmount = 7000 };
            new TransactionAggregator(res("0210", "O", "30012345")).StoreAndAggregate();
            TelegramChecker.Instance.PosTg = new Telegram_NI { TransType3 = "0420", TotalAmount = 7000, OrgApprNo = "30012345" };
            // Each line in the file is Base64 of UTF-8 text.
            Func<string> approvalLine = () => File.ReadAllLines(path).Select(l => Encoding.UTF8.GetString(Util.Base64ToBytes(l)))
                .First(l => l.Contains("30012345"));

            // A refused cancel (status X) must leave the approval marked as approved. Only the
            // approved 0430 below flips it.
            new TransactionAggregator(res("0430", "X", "")).StoreAndAggregate(); // VAN 거절 (원거래없음)
            Assert.Contains("| 승인 | O |", approvalLine());

            new TransactionAggregator(res("0430", "O", "30012345")).StoreAndAggregate();
            Assert.Contains("| 취소 | O |", approvalLine());
        }

        [Fact]
        public async Task SelmelorLogReachesLogFileOnlyWhenLogSettingIsOn()
        {
            // Web sending is stopped so only the local file is checked.
            await WebLogManager.Instance.StopAsync(); // 웹 로그 전송 없이 로컬 파일만 확인
            string logName = AppDefine.LogFileName;
            string path = Path.Combine(AppDefine.LogFilePath,
                Path.GetFileNameWithoutExtension(logName) + "_" + DateTime.Now.ToString("yyyyMMdd") + Path.GetExtension(logName));
            string on = "log-on-" + Guid.NewGuid().ToString("N");
            string off = "log-off-" + Guid.NewGuid().ToString("N");

            SelmelorConfig.Instance.LogServer = AppDefine.USE;
            UtilApp.selmelorLog(LogTag.AGENT_MSG, on);
            SelmelorConfig.Instance.LogServer = AppDefine.NONE_USE;
            UtilApp.selmelorLog(LogTag.AGENT_MSG, off);
            // Stopped before reading, so the file is checked after the writer has finished.
            LogText.Instance.Stop();

            string text = File.ReadAllText(path);
            Assert.Contains(on, text);
            Assert.DoesNotContain(off, text);
        }

        [Fact]
        public void CalculateSplitsIncludedVatAndLeavesExemptWhole()
        {
            SelmelorConfig.Instance.VanVatRate = "10";
            CalculateTax calc = new CalculateTax();

            SelmelorConfig.Instance.VanVatType = "0"; // 부가세 포함
            // With VAT included at 10%, 1,100 splits into 1100 / 11 = 100 VAT and 1000 supply.
            // Commas are accepted, and results are zero-padded to 12 digits.
            calc.Calculate("1,100", "10", out string vat, out string supply);
            Assert.Equal("000000000100", vat);
            Assert.Equal("000000001000", supply);

            SelmelorConfig.Instance.VanVatType = "2"; // 면세
            // A tax-exempt amount stays whole as supply with zero VAT.
            calc.Calculate("1100", "10", out vat, out supply);
            Assert.Equal("000000000000", vat);
            Assert.Equal("000000001100", supply);
        }
    }
}
