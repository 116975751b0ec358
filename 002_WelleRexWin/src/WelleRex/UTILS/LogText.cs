using System;
using System.IO;
using System.Text;

namespace WelleRex
{
    /// <summary>
    /// 로컬 로그 파일 기록 (UtilApp.selmelorLog 가 넘겨준 메시지)
    /// 파일: AppDefine.LogFilePath \ {LogFileName 이름}_yyyyMMdd{LogFileName 확장자} (예: log_20250101.txt)
    /// UtilApp.ClearOldLogs 가 같은 이름 규칙으로 지난 로그를 지움
    /// </summary>
    public class LogText
    {
        private static readonly object _instanceLock = new object();
        private static LogText _instance;

        private readonly object _writeLock = new object();
        private StreamWriter _writer;
        private string _currentPath;

        private LogText() { }

        /// <summary>
        /// 로그 기록기 (프로그램 전체에서 하나)
        /// </summary>
        public static LogText Instance
        {
            get
            {
                lock (_instanceLock)
                {
                    if (_instance == null) { _instance = new LogText(); }
                    return _instance;
                }
            }
        }

        /// <summary>
        /// 오늘 날짜 로그 파일 경로
        /// </summary>
        private static string GetTodayPath()
        {
            string logName = string.IsNullOrEmpty(AppDefine.LogFileName) ? "log.txt" : AppDefine.LogFileName;
            string prefix = Path.GetFileNameWithoutExtension(logName);
            string extension = Path.GetExtension(logName);
            return Path.Combine(AppDefine.LogFilePath, prefix + "_" + DateTime.Now.ToString("yyyyMMdd") + extension);
        }

        /// <summary>
        /// 한 줄 기록 (시각 붙임). 날짜가 바뀌면 새 파일로 전환, Stop 이후에는 다시 열어서 이어씀
        /// </summary>
        public void WriteLine(string message)
        {
            lock (_writeLock)
            {
                try
                {
                    string path = GetTodayPath();
                    if (_writer == null || _currentPath != path)
                    {
                        CloseWriter();
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        FileStream fs = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
                        _writer = new StreamWriter(fs, new UTF8Encoding(false)) { AutoFlush = true };
                        _currentPath = path;
                    }
                    _writer.WriteLine("[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "] " + message);
                }
                catch (Exception)
                {
                    // 로그 기록 실패로 거래가 멈추지 않도록 무시 (다음 기록 때 다시 열기)
                    CloseWriter();
                }
            }
        }

        /// <summary>
        /// 거래 종료/메일 전송 전: 버퍼를 비우고 파일을 닫음 (다른 곳에서 파일을 읽거나 첨부할 수 있게)
        /// </summary>
        public void Stop()
        {
            lock (_writeLock)
            {
                CloseWriter();
            }
        }

        private void CloseWriter()
        {
            try
            {
                if (_writer != null)
                {
                    _writer.Flush();
                    _writer.Dispose();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _writer = null;
                _currentPath = null;
            }
        }
    }
}
