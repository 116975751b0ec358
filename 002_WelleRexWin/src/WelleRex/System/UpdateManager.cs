/*
 * Decides whether the WelleRex program should be updated by reading one JSON description from the
 * configured FTP server, and hands control over to the updater executable. Each of the three check
 * methods opens its own FTP client, reads and parses the same remote file again, then looks at a
 * different key: "updated_date" against the configured update value, "force_flag", or the "PCID"
 * list against the configured agent ID. Only CheckForUpdateAsync writes the updater to disk, and
 * StarUpdaterAsync just logs and returns unless that file exists, so the download has to come
 * before the launch. Failures inside each check are logged and turn into false.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading.Tasks;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace WelleRex
{
    public class UpdateManager
    {
        private string updaterPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UpdaterFileName); // RalveVik.exe
        /// <summary>
        /// Field initializers read configuration once when the object is built, so this instance
        /// does not see a later change of server.
        /// </summary>
        private string ftpServer = SelmelorConfig.Instance.DaemonFtpServer;
        /// <summary>
        /// Despite its name this is the path of the JSON file itself, appended directly to the
        /// server address.
        /// </summary>
        private string directoryPath = "/WelleRex/update/updateInfo.json";
        private string updaterFTP = SelmelorConfig.Instance.DaemonFtpServer + "//WelleRex/update/files/RalveVik.exe";

        /// <summary>
        /// Win32 calls used after launching the updater to restore and focus its window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        /// <summary>
        /// ShowWindow command value that restores a minimized window.
        /// </summary>
        private const int SW_RESTORE = 9;
        private const string UpdaterFileName = "RalveVik.exe";

        /// <summary>
        /// RalveVik.exe를 실행하고 포그라운드로 가져오는 메서드
        /// </summary>
        public async Task StarUpdaterAsync()
        {
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "Start Updater Async() Start");
            try
            {
                // The updater is launched from the application's base directory, which is where
                // CheckForUpdateAsync downloads it.
                if (!File.Exists(updaterPath))
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, $"Updater file not found: {updaterPath}");
                    return;
                }

                UtilApp.selmelorLog(LogTag.AGENT_MSG, $"Updater found: {updaterPath}");
                // Asks the WinForms message loops to close, but this method keeps running, so the
                // updater is still started below.
                Application.Exit();
                // RalveVik.exe 실행
                Process process = Process.Start(updaterPath);

                if (process != null)
                {
                    // Gives the new process time to create its main window; if none exists yet,
                    // the handle is zero and the restore and focus steps are skipped.
                    await Task.Delay(500); // 실행 대기
                    IntPtr hWnd = process.MainWindowHandle;

                    if (hWnd != IntPtr.Zero)
                    {
                        ShowWindow(hWnd, SW_RESTORE);  // 창을 복원
                        SetForegroundWindow(hWnd);     // 창을 앞으로 가져오기
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so a caller cannot tell whether the updater started.
                UtilApp.selmelorLog(LogTag.ERROR1, "Start And BringToFrontAsync error: "+ex.Message);
            }
        }

        /// <summary>
        /// 최신 버전 체크 및 프로그램 다운로드
        /// </summary>
        /// <returns>
        /// true : 버전 불일치로 인한 updaterFTP 최신 프로그램 내려 받음
        /// false : 최신 버전 사용 중 또는 확인 실패
        /// </returns>
        public async Task<bool> CheckForUpdateAsync()
        {
            bool rtn = false;

            //파일 내려받기
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "directoryPath : " + directoryPath);

            using (KsFtpClient ftpClient = new KsFtpClient(ftpServer + directoryPath))
            {
                try
                {
                    // Any FTP, JSON or missing-key error lands in the outer catch and leaves rtn
                    // false. A missing "updated_date" makes the indexer return null, which throws
                    // on ToString.
                    string jsonString = await ftpClient.ReadFileContentAsync();
                    JObject root = JObject.Parse(jsonString);
                    try
                    {
                        // The configured value is named latest and the server value current. An
                        // update is due when config < server, e.g. 3 < 5, while 5 against 5 means
                        // up to date.
                        int latest = int.Parse(SelmelorConfig.Instance.DaemonUpdateDate); //SELMELOR.ini 에서 가져온 버전
                        int current = int.Parse(root["updated_date"].ToString()); //ftp에서 받은 버전
                        // Stored before the comparison, so it holds the server value whether or
                        // not an update follows.
                        AppDefine.LatestVersion = current.ToString();
                        UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, "현재버전: " + latest +" /  최신버전: " + AppDefine.LatestVersion);

                        //ini파일 버전보다 서버버전이 높은 경우 
                        if (latest < current)
                        {
                            UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, "업데이트 가능한 파일 체크 확인");
                            // RalveVik 프로그램 쓰기
                            using (KsFtpClient kfc = new KsFtpClient(updaterFTP))
                            {
                                // 파일이 이미 존재하면
                                if (File.Exists(updaterPath))
                                {
                                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "업데이터 프로그램 삭제 진행");
                                    File.Delete(updaterPath);
                                }
                                await kfc.DownloadFileAsync(updaterPath);
                            }

                            // Set only after the download finished without an exception.
                            rtn = true;
                        }
                        else
                        {
                            UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, "현재 WelleRex 최신 버전 사용중");
                        }
                    }
                    catch (FormatException fex)
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "CheckForUpdateAsync An error1 occurred: " + fex.Message);
                    }

                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "CheckForUpdateAsync An error2 occurred: " + ex.Message);
                }
            }

            return rtn;
        }

        /// <summary>
        /// 강제 업데이트 수행(업데이트 플래그 확인)
        /// </summary>
        /// <returns>
        /// true : 강제 업데이트 해야하는 경우
        /// false : 강제 업데이트 플래그 없음
        /// </returns>
        public async Task<bool> CheckForForceUpdateAsync()
        {
            bool rtn = false;

            //파일 내려받기
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "directoryPath : " + directoryPath);

            using (KsFtpClient ftpClient = new KsFtpClient(ftpServer + directoryPath))
            {
                try
                {
                    string jsonString = await ftpClient.ReadFileContentAsync();
                    JObject root = JObject.Parse(jsonString);
                    try
                    {
                        // forceFlag == true 는 강제로 ftp 파일(RalveVik.exe) 업데이트 수행
                        bool forceFlag = int.Parse(root["force_flag"].ToString())==1 ? true : false;
                        UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, $"강제 업데이트 파일 확인 플래그 = {root["force_flag"].ToString()} / {forceFlag}");

                        if (forceFlag)
                        {
                            UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, "강제 업데이트 플래그 확인 O");
                            rtn=true;
                        }
                        else
                        {
                            UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, "강제 업데이트 플래그 확인 X");
                        }
                    }
                    catch (FormatException fex)
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "CheckForUpdateAsync An error1 occurred: " + fex.Message);
                    }

                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "CheckForUpdateAsync An error2 occurred: " + ex.Message);
                }
            }

            return rtn;
        }

        /// <summary>
        /// 업데이트 수행(업데이트 PCID 일치 여부)
        /// </summary>
        /// <returns>
        /// true : selmelor.ini 에 명시된 PCID와 updateInfo.json에 명시된 PCID 일치
        /// false : selmelor.ini 에 명시된 PCID와 updateInfo.json에 명시된 PCID가 일치하지 않음
        /// </returns>
        public async Task<bool> CheckForUpdateApplicableAsync()
        {
            bool rtn = false;

            //파일 내려받기
            UtilApp.selmelorLog(LogTag.AGENT_MSG, "directoryPath : " + directoryPath);

            using (KsFtpClient ftpClient = new KsFtpClient(ftpServer + directoryPath))
            {
                try
                {
                    string jsonString = await ftpClient.ReadFileContentAsync();
                    JObject root = JObject.Parse(jsonString);
                    try
                    {
                        bool matchedPCID = false;
                        // Compared as-is against each trimmed JSON entry, so surrounding
                        // whitespace in the configured ID or any case difference prevents a match.
                        string iniPcID = SelmelorConfig.Instance.DaemonAgentID;

                        // A missing "PCID" key also fails this type test and counts as a match. An
                        // empty array matches nothing and returns false.
                        if (root["PCID"] is JArray pcIds)
                        {
                            // Example: ["PC01","ALL"] with configured ID "PC02" logs a mismatch
                            // for PC01, then matches on ALL and stops.
                            foreach (var item in pcIds)
                            {
                                string jsonPcID = item.ToString().Trim();
                                if (jsonPcID == iniPcID || jsonPcID == "ALL")
                                {
                                    UtilApp.selmelorLog(LogTag.AGENT_MSG, $"updateInfo PCID[{jsonPcID}] == iniPCID[{iniPcID}]");
                                    matchedPCID = true;
                                    break;
                                }

                                UtilApp.selmelorLog(LogTag.AGENT_MSG, $"updateInfo PCID[{jsonPcID}] != iniPCID[{iniPcID}]");
                            }
                        }
                        else
                        {
                            // "PCID"가 배열이 아닌 경우 → ALL 대상이라고 간주
                            matchedPCID = true;
                        }
                        UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, $"업데이트 환경 확인 플래그 = {matchedPCID}");

                        if (matchedPCID)
                        {
                            UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, "업데이트 환경 플래그 확인 O");
                            rtn = true;
                        }
                        else
                        {
                            UtilApp.selmelorLog(LogTag.PREV_TRANSACTION, "업데이트 환경 플래그 확인 X");
                        }
                    }
                    catch (FormatException fex)
                    {
                        UtilApp.selmelorLog(LogTag.ERROR1, "CheckForUpdateAsync An error1 occurred: " + fex.Message);
                    }

                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "CheckForUpdateAsync An error2 occurred: " + ex.Message);
                }
            }

            return rtn;
        }
    }
}
