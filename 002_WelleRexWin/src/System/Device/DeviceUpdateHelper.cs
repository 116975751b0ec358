/*
 * Finds the reader's firmware file on the configured FTP server and compares the four-digit
 * version at the end of its name with the version carried in the reader's 16-character identifier.
 * It downloads the file to one fixed local path only when the server's file is newer. The work
 * runs in three stages: list the remote folder, parse and compare, then download with a second FTP
 * client. The parsed version passes from the second stage to the last through the static
 * newVersion field.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using WelleRex;

namespace WelleRex
{
    public class DeviceUpdateHelper
    {
        /// <summary>
        /// Returns -1 on any listing, parsing or download failure and 0 when the reader already has
        /// the same or a newer version. Otherwise it returns the parsed version of the file just
        /// downloaded, which is -1 if the file name had no dot.
        /// </summary>
        public static async Task<int> DownloadFirmwareAsync(string readerSort, bool showProgress = true)
        {
            string name = DeviceCategory.GetDeviceName(DeviceCategory.GetDeviceCategory(readerSort));
            string remotePath = "/WelleRex/reader/firmware/" + name;

            string directoryPath = FtpServer + remotePath;
            int version = -1;
            string fileName = "";
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "Download FirmwareAsync Start()");

            using (KsFtpClient ftpClient = new KsFtpClient(directoryPath))
            {
                try
                {
                    var resultList = await ftpClient.GetFileListAsync();
                    if (resultList.Count == 0)
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "펌웨어 파일이 없습니다.");
                        KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Error, "펌웨어 파일이 없습니다.");
                        await Task.Delay(1000);
                        KSProgressBar.GetInstance().CloseProgressBar();
                        return -1;
                    }
                    // Takes the second '/'-separated segment of the first listed entry, e.g.
                    // "fw/RD_0107.bin" gives "RD_0107.bin"; an entry without '/' throws here and
                    // the catch returns -1.
                    fileName = resultList[0].Split('/')[1];
                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "Bin파일 검색 실패: " + ex.Message);
                    if (showProgress)
                    {
                        KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Error, "Bin파일 검색 실패");
                        await Task.Delay(1000);
                        KSProgressBar.GetInstance().CloseProgressBar();
                    }
                    return version;
                }
            }

            try
            {
                if (!fileName.Contains("."))
                {
                    newVersion = version;
                }
                else
                {
                    // Uses the last four characters before the first dot: "RD_0107.bin" gives
                    // "RD_0107", then "0107", then 107. A base name shorter than four characters,
                    // or non-digit characters, throws into the format-error branch.
                    newVersion = int.Parse(fileName.Split('.')[0].Substring(fileName.Split('.')[0].Length - 4));
                }
                if (readerSort.Length == 16 && fileName.Contains("."))
                {
                    // Characters 12 to 15 of the identifier hold the reader's version, e.g.
                    // "...0107" gives 107, and 107 >= 107 skips the download with 0.
                    int readerFwVer = int.Parse(readerSort.Substring(12));

                    if (readerFwVer >= newVersion)
                    {
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "리더기 최신 버전 사용중입니다");
                        return 0;
                    }
                }
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "파일 포맷 오류 : " + ex.Message);
                KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Error, "파일 포맷 오류");
                await Task.Delay(1000);
                KSProgressBar.GetInstance().CloseProgressBar();
                return version;
            }

            string file_path = directoryPath + "/" + fileName;
            // An entry such as "fw/" yields an empty name, which stops here with -1 before any
            // download.
            if (string.IsNullOrEmpty(fileName)) return version;

            using (KsFtpClient ftpClient = new KsFtpClient(file_path))
            {
                try
                {
                    UtilApp.selmelorLog(LogTag.SERIAL_MSG, "펌웨어 다운로드 시작 : " + fileLocalPath);
                    await ftpClient.DownloadFileAsync(fileLocalPath);

                    if (showProgress)
                    {
                        KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Complete, "Bin파일 다운로드 완료");
                        await Task.Delay(1000);
                        KSProgressBar.GetInstance().CloseProgressBar();
                    }
                    version = newVersion;
                    return version;
                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "Bin파일 다운로드 실패 : " + ex.Message);
                    if (showProgress)
                    {
                        KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Error, "Bin파일 다운로드 실패");
                        await Task.Delay(1000);
                        KSProgressBar.GetInstance().CloseProgressBar();
                    }
                    return version;
                }
            }

        }
        /// <summary>
        /// Every download targets this single file under the application path; it is built from a
        /// const, so field declaration order does not matter.
        /// </summary>
        public static string fileLocalPath = System.IO.Path.Combine(AppDefine.ApplicationPath, BinFileName);
        /// <summary>
        /// Read from configuration on each access, so a changed server setting is used by the next
        /// call.
        /// </summary>
        private static string FtpServer => SelmelorConfig.Instance.DaemonFtpServer;
        private const string BinFileName = "tempReaderFw.bin";
        private static int newVersion = 0;
    }

}
