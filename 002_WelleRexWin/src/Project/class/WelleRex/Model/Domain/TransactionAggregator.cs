using System;
using System.IO;
using System.Text;

namespace WelleRex
{
    /// <summary>
    /// 당일 거래내역 집계 파일 기록 (TransactionHistory 화면이 읽음)
    /// 파일: {실행폴더}\log\{AggregatorFileName 이름}_yyyyMMdd{확장자}
    /// 한 거래 = 한 줄, 줄 내용은 UTF-8 문자열
    /// "일련번호 | HHmmss | 단말기번호 | 할부 | 총금액 | 부가세 | 공급가 | 승인번호 | VAN거래번호 | 승인/취소 | 상태 | 마스킹카드번호"
    /// 의 Base64
    /// </summary>
    public class TransactionAggregator
    {
        private static readonly object _fileLock = new object();
        private readonly byte[] _resData;

        /// <summary>
        /// </summary>
        /// <param name="resData">VAN 응답전문(NI) 바이트</param>
        public TransactionAggregator(byte[] resData)
        {
            _resData = resData;
        }

        /// <summary>
        /// 오늘 날짜 집계 파일 경로 (TransactionHistory.LoadTransactionHistory 와 같은 규칙)
        /// </summary>
        private static string GetTodayPath()
        {
            string aggName = AppDefine.AggregatorFileName;
            string fileName = $"{Path.GetFileNameWithoutExtension(aggName)}_{DateTime.Now:yyyyMMdd}{Path.GetExtension(aggName)}";
            return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log"), fileName);
        }

        /// <summary>
        /// 응답전문 + 요청전문(금액/할부) 으로 거래 한 줄을 만들어 당일 집계 파일에 추가
        /// </summary>
        public void StoreAndAggregate()
        {
            try
            {
                /* 추가거래옵션(TransFormData)이 없는 응답은 끝부분 길이필드에서 SetData 가 false 를 주므로
                   결과값 대신 앞쪽 필드(단말기번호, 승인번호)가 채워졌는지로 판단 */
                Telegram_NI_Res res = new Telegram_NI_Res();
                if (_resData != null) { res.SetData(_resData); }
                if (string.IsNullOrWhiteSpace(res.TerminalNo) || res.ApprNo == null)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "거래 집계: 응답전문 분석 실패");
                    return;
                }

                /* 금액, 할부는 응답전문에 없으므로 POS 요청전문에서 */
                Telegram_NI req = TelegramChecker.Instance.PosTg as Telegram_NI;
                double total = req != null ? req.TotalAmount : 0;
                double tax = req != null ? req.Tax : 0;
                double supply = req != null ? req.SupplyAmount : 0;
                int installment = req != null ? req.Installment : 0;

                /* 승인일시 yyMMddHHmmss 중 HHmmss */
                string apprDateTime = (res.ApprDateTime ?? "").Trim();
                string tradeTime = apprDateTime.Length == 12 ? apprDateTime.Substring(6, 6) : DateTime.Now.ToString("HHmmss");

                string transType3 = (res.TransType3 ?? "").Trim();
                bool isCancel = transType3 == "0430" || transType3 == "0420"
                    || (req != null && (req.TransType3 ?? "").Trim() == "0420");

                lock (_fileLock)
                {
                    string path = GetTodayPath();
                    Directory.CreateDirectory(Path.GetDirectoryName(path));

                    int seq = 1;
                    if (File.Exists(path))
                    {
                        foreach (string l in File.ReadAllLines(path))
                        {
                            if (l.Trim().Length > 0) { seq++; }
                        }
                    }

                    /* 승인된 취소(상태 O): 오늘 원거래(같은 승인번호의 승인 줄)가 있으면 그 줄을 취소로 바꿈 (TransactionHistory 가 원거래 줄로 취소 확인)
                       거절된 취소는 원거래 줄을 그대로 두고 자기 취소 줄로 남김 */
                    string orgApprNo = (req != null ? req.OrgApprNo ?? "" : "").Trim();
                    if (isCancel && orgApprNo.Length > 0 && (res.Status ?? "").Trim() == "O" && File.Exists(path))
                    {
                        string[] saved = File.ReadAllLines(path);
                        for (int i = 0; i < saved.Length; i++)
                        {
                            byte[] one = Util.Base64ToBytes(saved[i]);
                            string[] f = Encoding.UTF8.GetString(one).TrimEnd('\r', '\n').Split(new[] { " | " }, StringSplitOptions.None);
                            if (f.Length < 12 || f[9] != "승인" || f[7].Trim() != orgApprNo) { continue; }
                            f[9] = "취소";
                            f[10] = (res.Status ?? "").Trim();
                            saved[i] = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Join(" | ", f) + Environment.NewLine));
                            File.WriteAllLines(path, saved, Encoding.ASCII);
                            UtilApp.selmelorLog(LogTag.TRANSACTION, "거래 집계: 원거래 " + f[0] + " 취소 반영, 승인번호 " + orgApprNo);
                            return;
                        }
                    }

                    string[] fields =
                    {
                        seq.ToString("D4"),                         // 거래 일련번호
                        tradeTime,                                  // 거래시간 HHmmss
                        (res.TerminalNo ?? "").Trim(),              // 단말기번호
                        installment.ToString("D2"),                 // 할부개월
                        ((long)Math.Round(total)).ToString("D12"),              // 총거래금액
                        ((long)Math.Round(tax)).ToString("D12"),                // 부가세
                        ((long)Math.Round(supply)).ToString("D12"),             // 공급가
                        res.ApprNo ?? "",                           // 승인번호
                        res.UniqueNo ?? "",                         // VAN 거래번호
                        isCancel ? "취소" : "승인",                 // 원거래 구분
                        (res.Status ?? "").Trim(),                  // 거래상태
                        (res.Filler ?? "").Trim()                   // 마스킹 카드번호
                    };
                    string record = string.Join(" | ", fields) + Environment.NewLine;
                    string line = Convert.ToBase64String(Encoding.UTF8.GetBytes(record)) + Environment.NewLine;
                    File.AppendAllText(path, line, Encoding.ASCII);

                    UtilApp.selmelorLog(LogTag.TRANSACTION, "거래 집계 저장: " + seq.ToString("D4") + " 승인번호 " + (res.ApprNo ?? "").Trim());
                }
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "거래 집계 저장 실패: " + ex.Message);
            }
        }
    }
}
