/*
 * Appends timestamped, tagged lines to a per-day log file in a log folder under the application
 * base directory, and swallows every exception so that logging can never interrupt the caller.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;


namespace RalveVik
{
    public static class UtilApp
    {
        private static readonly object _logLock = new object();
        /// <summary>
        /// UpdateManager builds its download targets from this folder.
        /// </summary>
        public static string ApplicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        public static void _ksagent_log(string tag, string message)
        {
            try
            {
                // 로그 형식 구성
                string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                StringBuilder logMessage = new StringBuilder();
                logMessage.Append($"[{timestamp}]");
                logMessage.Append($"[{tag}] ");
                logMessage.Append(message);

                string logContent = logMessage.ToString();

                // 로그 폴더 생성
                string logFolderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                if (!Directory.Exists(logFolderPath))
                {
                    Directory.CreateDirectory(logFolderPath);
                }

                // 파일명 UpdaterLog(yyyyMMdd).txt 형식으로 생성
                string logFileName = $"UpdaterLog({DateTime.Now:yyyyMMdd}).txt";
                string filePath = Path.Combine(logFolderPath, logFileName);

                // The lock keeps appends from concurrent callers in this process from interleaving
                // within the file.
                lock (_logLock)
                {
                    File.AppendAllText(filePath, logContent + Environment.NewLine, Encoding.UTF8);
                }

            }
            catch
            {
            }
        }
    }
}
