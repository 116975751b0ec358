/*
 * Downloads the debit-card BIN list over FTP, keeps only the lines that have at least eight '|'
 * columns and a six-digit first column, and replaces the local list file with them. The whole
 * remote file is read into one string, filtered, written to a ".tmp" file beside the target, and
 * then moved into place. The return code shows which stage stopped the run. When the download
 * fails or no line is valid, the method returns before touching the disk, so the previous list
 * stays as it was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WelleRex
{
    /// <summary>
    /// 체크카드 BIN 리스트 내려받기 (업데이트 FTP 서버 /WelleRex/card/CardBinList.txt)
    /// 프로그램 폴더의 CardBinList.txt 로 저장하고 TransCommon.DebitCardCheck 가 읽는다.
    /// 한 줄: BIN(6)|카드사|체크카드(Y/N)|카드사코드|카드명|개인/법인|구분(03)|국내구분(A0/AA)
    /// </summary>
    public class CardBinRequester
    {
        /// <summary>
        /// Each failure code matches one stage, in the order the method runs: download, then
        /// validation, then saving.
        /// </summary>
        private const int ResultOk = 0;
        private const int ResultDownloadFail = -1;
        private const int ResultInvalidList = -2;
        private const int ResultSaveFail = -3;

        private const string RemotePath = "/WelleRex/card/CardBinList.txt";
        private const string FileName = "CardBinList.txt";
        private const int MinColumns = 8;

        /// <summary>
        /// BIN 리스트 요청 및 저장
        /// </summary>
        /// <returns>0 : 성공, -1 : 내려받기 실패, -2 : 리스트 형식 오류 (기존 파일 유지), -3 : 저장 실패</returns>
        public int RequestAndSaveBinList()
        {
            // The remote path is appended to the configured server value as is, with no separator
            // added.
            string url = SelmelorConfig.Instance.DaemonFtpServer + RemotePath;
            string content;
            try
            {
                // The using block closes the client even when the read throws; that exception is
                // caught below and reported as -1.
                using (var ftpClient = new KsFtpClient(url))
                {
                    // KsFtpClient 는 자체 스레드에서 동작하므로 UI 스레드에서 기다려도 교착되지 않는다
                    content = ftpClient.ReadFileContentAsync().GetAwaiter().GetResult();
                }
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "체크카드 BIN 리스트 내려받기 실패 : " + url + " " + ex.Message);
                return ResultDownloadFail;
            }

            List<string> lines = new List<string>();
            // Splitting on both "\r\n" and "\n" accepts either line ending, and RemoveEmptyEntries
            // drops blank lines. Lines holding only spaces reach IsValidLine and fail there.
            foreach (string line in content.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (IsValidLine(line))
                {
                    lines.Add(line.Trim());
                }
            }
            // Returning here, before any file is written, keeps the existing list when the
            // download is empty or malformed.
            if (lines.Count == 0)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "체크카드 BIN 리스트 형식 오류 - 유효한 줄 없음");
                return ResultInvalidList;
            }

            string filePath = Path.Combine(AppDefine.ApplicationPath, FileName);
            // A failed write only damages the temp file. File.Move throws if the destination
            // exists, so the old file is deleted first.
            string tempPath = filePath + ".tmp";
            try
            {
                // The file is written without a BOM, so the first line starts directly with its
                // BIN digits.
                File.WriteAllLines(tempPath, lines, new UTF8Encoding(false));
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                File.Move(tempPath, filePath);
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "체크카드 BIN 리스트 저장 실패 : " + filePath + " " + ex.Message);
                // Removing the temp file is best effort; any error is ignored so the method still
                // returns -3.
                try { File.Delete(tempPath); } catch { }
                return ResultSaveFail;
            }

            UtilApp.selmelorLog(LogTag.AGENT_MSG, "체크카드 BIN 리스트 " + lines.Count + "건 저장 : " + filePath);
            return ResultOk;
        }

        /// <summary>
        /// BIN 6자리 숫자로 시작하고 DebitCardCheck 가 보는 열(0, 2, 6, 7)이 있는 줄
        /// </summary>
        private static bool IsValidLine(string line)
        {
            // For example, "123456|A|Y|01|X|P|03|A0" splits into 8 columns and passes. "12345|..."
            // fails the length check, and "12a456|..." fails the digit loop. Columns beyond the
            // eighth are allowed.
            string[] columns = line.Trim().Split('|');
            if (columns.Length < MinColumns || columns[0].Length != 6)
            {
                return false;
            }
            // Only ASCII '0' to '9' count here, whereas char.IsDigit would also accept other
            // Unicode digits.
            foreach (char c in columns[0])
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
