/*
 * Downloads a JSON file list over FTP and replaces each listed file under the application folder,
 * backing up any existing copy first and reporting progress through the supplied callback. The
 * server address comes from WelleRex.ini, and the backup folder mirrors the application's relative
 * paths so that rollback can map files back to where they came from. On success it writes the new
 * version and date into the ini file, deletes the backups, relaunches WelleRex.exe and exits. Any
 * exception ends in the outer catch, which copies the backups back, relaunches the program and
 * exits.
 */
using Newtonsoft.Json.Linq;

using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WelleRex;


namespace RalveVik
{
    public static class UpdateManager
    {
        public static async Task StartUpdateAsync(Action<int, string> updateProgress)
        {
            // The third argument is the default used when the ini file has no daemon/ftpserver
            // value; the manifest path is appended directly, so the setting must not end with a
            // slash.
            string downloadServerIP = new IniFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WelleRex.ini")).ReadValue("daemon", "ftpserver", "ftp://203.0.113.10");
            string downloadPath = @"/WelleRex/update/updateInfo.json";
            string backupFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backup");

            // Set only when a manifest entry named WelleRex.exe is reached, so a failure before
            // that entry relaunches with an empty path.
            string wellerexExePath = "";
            bool hasDownloadFailed = false;

            if (!Directory.Exists(backupFolder))
            {
                Directory.CreateDirectory(backupFolder);
            }
            // This client reads only the manifest; each file gets its own client below.
            using (var ftpClient = new KsFtpClient($"{downloadServerIP}{downloadPath}"))
            {
                try
                {
                    // 매니페스트 읽기
                    string manifestContent = await ftpClient.ReadFileContentAsync();
                    JObject manifest = JObject.Parse(manifestContent);
                    JToken files = manifest["files"];

                    // 총 파일 수 계산
                    int totalFiles = files.Count();
                    int completedFiles = 0;

                    // 파일 다운로드
                    foreach (JToken file in files)
                    {
                        string filePath = file["path"].ToString();
                        string fileUrl = file["url"].ToString();

                        // 로컬 경로 설정
                        string fullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filePath);
                        string backupPath = Path.Combine(backupFolder, filePath);
                        UtilApp._ksagent_log("", $"fullPath: {fullPath}");

                        // 기존 파일 백업
                        if (File.Exists(fullPath))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(backupPath));
                            UtilApp._ksagent_log("", $"백업 디렉터리 생성");

                            // The copy happens before the delete, so the old file survives in the
                            // backup folder if the download later fails.
                            File.Copy(fullPath, backupPath, overwrite: true);
                            UtilApp._ksagent_log("", $"기존파일 백업");

                            File.Delete(fullPath);
                            UtilApp._ksagent_log("", $"기존파일 삭제");
                        }
                        else
                        {
                            // New files may sit in folders that do not exist yet.
                            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
                        }
                        UtilApp._ksagent_log("", $"completedFiles: {completedFiles}");
                        UtilApp._ksagent_log("", $"totalFiles: {totalFiles}");

                        // Downloads go under the executing assembly's folder rather than
                        // BaseDirectory, joined with a double slash.
                        string filePathLocal = $"{UtilApp.ApplicationPath}//{filePath}";

                        if (Path.GetFileName(filePath).Equals("WelleRex.exe", StringComparison.OrdinalIgnoreCase))
                        {
                            wellerexExePath = filePathLocal;
                        }

                        // FTP에서 파일 다운로드
                        using (var kfc = new KsFtpClient($"{fileUrl ?? ""}"))
                        {
                            try
                            {
                                // Progress is reported before each download. With 4 files the
                                // values are 25, 50, 75 and 100.
                                updateProgress((completedFiles + 1) * 100 / totalFiles, "다운로드 중... " + filePath);
                                await kfc.DownloadFileAsync(filePathLocal);
                            }

                            catch (Exception e)
                            {
                                hasDownloadFailed = true;
                                UtilApp._ksagent_log("", $"An error occurred: {e.Message}");
                                // Rethrowing skips the remaining files and the success branch and
                                // hands control to the outer rollback catch.
                                throw;
                            }
                        }
                        UtilApp._ksagent_log("", $"FTP다운로드 로직 종료");

                        completedFiles++;

                        await Task.Delay(200); // USER 화면에서 업데이트 된 프로세스를 볼 수 있도록 지연
                    }

                    if (!hasDownloadFailed)
                    {
                        UtilApp._ksagent_log("", $"FTP다운로드 성공");
                        // 업데이트 버전정보 업데이트
                        UpdateVersionInfo(manifest["version"].ToString(), manifest["updated_date"].ToString());

                        updateProgress(100, "업데이트 완료! 에이전트가 재실행됩니다");
                    }

                    else
                    {
                        updateProgress(0, "업데이트 실패! 복원 중...");
                        UtilApp._ksagent_log("", $"FTP다운로드 실패");
                    }
                    // The pause leaves the final message on screen before the program switches.
                    await Task.Delay(1000);

                    // 백업 폴더 삭제
                    Directory.Delete(backupFolder, true);

                    // Wellerex.exe 실행
                    await ProgramLauncher.StartAndBringToFrontAsync(wellerexExePath);
                    Application.Exit();
                }

                catch (Exception ex)
                {
                    // 롤백 로직
                    updateProgress.Invoke(0, "업데이트 실패! 복원 중...");
                    UtilApp._ksagent_log($"", $"FTP다운로드 로직 중 CATCH");

                    if (Directory.Exists(backupFolder))
                    {
                        UtilApp._ksagent_log($"", $"롤백 단계 진입");

                        string[] backupFiles = Directory.GetFiles(backupFolder, "*", SearchOption.AllDirectories);
                        for (int i = 0; i < backupFiles.Length; i++)
                        {
                            string backupFile1 = backupFiles[i];
                            // Swapping the backup folder prefix for the base directory rebuilds
                            // each file's original location from its relative path.
                            string restorePath = backupFile1.Replace(backupFolder, AppDomain.CurrentDomain.BaseDirectory);
                            Directory.CreateDirectory(Path.GetDirectoryName(restorePath));

                            File.Copy(backupFile1, restorePath, overwrite: true);
                        }
                        updateProgress.Invoke(0, "이전 버전으로 복원 완료.");

                        await Task.Delay(1500);

                        // 복구 후에도 프로그램은 실행
                        await ProgramLauncher.StartAndBringToFrontAsync(wellerexExePath);

                        Application.Exit();
                    }

                    else
                    {

                        updateProgress.Invoke(0, "복원 실패. 관리자에게 문의하세요.");
                        await Task.Delay(1000);
                        // 복구 후에도 프로그램은 실행
                        await ProgramLauncher.StartAndBringToFrontAsync(wellerexExePath);
                        Application.Exit();
                    }
                    // This runs after the relaunch and the exit request, because Application.Exit
                    // does not end the method.
                    UtilApp._ksagent_log(nameof(UpdateManager), $"StartUpdateAsync error occurred: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Writes the manifest's version and date into WelleRex.ini next to the executing assembly,
        /// with encryption turned off for both values.
        /// </summary>
        private static void UpdateVersionInfo(string newVersion, string newDate)
        {
            string wellerexIniFileName = "WelleRex.ini";
            string rootDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);


            string wellerexIniPath = Path.Combine(rootDirectory, wellerexIniFileName);

            var wellerexIni = new IniFile(wellerexIniPath);
            wellerexIni.WriteValue("daemon", "version", newVersion, forceNotEncrypted: true);
            wellerexIni.WriteValue("daemon", "updatedate", newDate, forceNotEncrypted: true);

        }
    }
}
