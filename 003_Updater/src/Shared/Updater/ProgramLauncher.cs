/*
 * Starts the executable at the given path through the shell, using its own folder as the working
 * directory. It then polls until the new process shows a main window, exits, or about five seconds
 * pass. A missing path or a failed start is logged rather than thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace RalveVik
{
    /// <summary>
    /// 업데이트가 끝난 프로그램(WelleRex.exe)을 실행하고 창이 뜰 때까지 기다린다.
    /// </summary>
    public static class ProgramLauncher
    {
        public static async Task StartAndBringToFrontAsync(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                UtilApp._ksagent_log(nameof(ProgramLauncher), $"실행 파일 없음: {path}");
                return;
            }
            try
            {
                Process process = Process.Start(new ProcessStartInfo(path) { WorkingDirectory = Path.GetDirectoryName(path), UseShellExecute = true });
                // Up to 50 checks with a 100 ms pause each caps the wait near 5 seconds. A null
                // process skips the loop entirely.
                for (int i = 0; i < 50 && process != null && !process.HasExited; i++)
                {
                    // Refresh clears the cached process data, so MainWindowHandle is read again on
                    // each pass.
                    process.Refresh();
                    if (process.MainWindowHandle != IntPtr.Zero) break;
                    await Task.Delay(100);
                }
                // This is logged even when the wait timed out without a window appearing.
                UtilApp._ksagent_log(nameof(ProgramLauncher), $"실행: {path}");
            }
            catch (Exception ex)
            {
                UtilApp._ksagent_log(nameof(ProgramLauncher), $"실행 실패: {ex.Message}");
            }
        }
    }
}
