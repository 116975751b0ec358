/*
 * Starts, detects and stops an external watchdog executable kept in the program folder. Each check
 * lists matching processes through FindWatchdogProcesses, which looks by process name first. If
 * nothing matches and a /proc directory exists, it scans each process's command line, because Mono
 * shows managed programs under its own name. Every Process object fetched here is disposed after
 * use. Kill and Close decide success by running a fresh IsWatchdogAlive check rather than trusting
 * their own calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace WelleRex
{
    /// <summary>
    /// 키오스크 워치독 프로그램(WellerexWatchdog.exe, 프로그램 폴더) 실행/확인/종료
    /// 워치독은 WelleRex 가 종료되면 다시 실행시킨다.
    /// </summary>
    public class WatchdogHelper
    {
        private const string WatchdogName = "WellerexWatchdog";
        private const string WatchdogFileName = "WellerexWatchdog.exe";
        private const string WelleRexFileName = "WelleRex.exe";
        private const int DefaultIntervalSec = 10;
        private const int ExitWaitMs = 3000;

        /// <summary>
        /// 워치독 프로세스 구동 여부
        /// </summary>
        public bool IsWatchdogAlive()
        {
            // The list is disposed before returning so no process handles are kept. Only the count
            // matters here.
            List<Process> list = FindWatchdogProcesses();
            bool alive = list.Count > 0;
            DisposeAll(list);
            return alive;
        }

        /// <summary>
        /// 워치독 실행 (확인 주기 = DaemonWatchdogTime 초, 대상 = 프로그램 폴더의 WelleRex.exe)
        /// </summary>
        public bool WatchdogStart()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string watchdogPath = Path.Combine(baseDir, WatchdogFileName);
            if (!File.Exists(watchdogPath))
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "워치독 프로그램이 없습니다: " + watchdogPath);
                return false;
            }

            int intervalSec;
            // A setting that is not a number, is zero or is negative falls back to 10 seconds. For
            // example, "30" gives 30, while "" or "-5" gives 10.
            if (!int.TryParse(SelmelorConfig.Instance.DaemonWatchdogTime, out intervalSec) || intervalSec <= 0)
            {
                intervalSec = DefaultIntervalSec;
            }
            string target = Path.Combine(baseDir, WelleRexFileName);

            try
            {
                // The arguments are the interval followed by the quoted path of the main program,
                // for example 10 "…\WelleRex.exe". The quotes keep a folder path with spaces as
                // one argument.
                var psi = new ProcessStartInfo(watchdogPath, intervalSec + " \"" + target + "\"")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WorkingDirectory = baseDir
                };
                using (Process p = Process.Start(psi))
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "워치독 실행 (주기 " + intervalSec + "초, pid " + (p != null ? p.Id.ToString() : "-") + ")");
                    // Process.Start can return null when no new process was started, so that
                    // counts as failure. Disposing p here only releases the handle; the watchdog
                    // keeps running.
                    return p != null;
                }
            }
            catch (Exception ex)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "워치독 실행 실패: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 워치독 강제 종료 (업데이트 전)
        /// </summary>
        public bool WatchdogKill()
        {
            List<Process> list = FindWatchdogProcesses();
            foreach (Process p in list)
            {
                try
                {
                    if (!p.HasExited)
                    {
                        // Each process is waited on for up to 3 seconds. A failure on one process
                        // is logged and the loop moves on to the others.
                        p.Kill();
                        p.WaitForExit(ExitWaitMs);
                    }
                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "워치독 강제 종료 실패: " + ex.Message);
                }
            }
            DisposeAll(list);
            // Success is judged by a new scan, so a process that survived, or one that started
            // meanwhile, makes this false.
            return !IsWatchdogAlive();
        }

        /// <summary>
        /// 워치독 종료 (창 닫기 요청, 응답이 없으면 강제 종료)
        /// </summary>
        public bool WatchdogClose()
        {
            List<Process> list = FindWatchdogProcesses();
            foreach (Process p in list)
            {
                try
                {
                    bool closed = false;
                    try
                    {
                        // CloseMainWindow returns false when there is no main window to ask. A
                        // true result only counts when the process also exits within the wait.
                        closed = p.CloseMainWindow() && p.WaitForExit(ExitWaitMs);
                    }
                    catch (Exception)
                    {
                        // 창이 없는 프로세스 (Mono 등)
                    }

                    // A process that refused the close request, had no window, or threw above is
                    // killed instead, unless it has already exited.
                    if (!closed && !p.HasExited)
                    {
                        p.Kill();
                        p.WaitForExit(ExitWaitMs);
                    }
                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "워치독 종료 실패: " + ex.Message);
                }
            }
            DisposeAll(list);

            bool done = !IsWatchdogAlive();
            UtilApp.selmelorLog(LogTag.AGENT_MSG, done ? "워치독 종료" : "워치독 종료 실패");
            return done;
        }

        /// <summary>
        /// 워치독 프로세스 목록.
        /// Mono 는 다른 관리 프로세스의 이름을 "mono-sgen" 으로 보이므로 /proc/&lt;pid&gt;/cmdline 의 첫 .exe 인자로도 찾는다.
        /// </summary>
        private static List<Process> FindWatchdogProcesses()
        {
            // A name match is taken as final. The /proc scan runs only when nothing matched and
            // the directory exists, so on Windows this is the whole search.
            var list = new List<Process>(Process.GetProcessesByName(WatchdogName));
            if (list.Count > 0 || !Directory.Exists("/proc"))
            {
                return list;
            }

            // Only numeric directory names are process ids. A cmdline that cannot be read, for
            // example because the process has exited or access is denied, is skipped.
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(dir), out pid))
                {
                    continue;
                }

                string cmdline;
                try
                {
                    cmdline = File.ReadAllText(Path.Combine(dir, "cmdline"));
                }
                catch (Exception)
                {
                    continue;
                }

                // cmdline holds the arguments separated by NUL characters, such as mono, then
                // …/WellerexWatchdog.exe, then 10. Only the first argument ending in .exe is
                // compared, by file name and ignoring case.
                foreach (string arg in cmdline.Split('\0'))
                {
                    if (!arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    if (string.Equals(Path.GetFileName(arg), WatchdogFileName, StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            list.Add(Process.GetProcessById(pid));
                        }
                        catch (ArgumentException)
                        {
                            // 그 사이에 종료됨
                        }
                    }
                    // The loop stops after the first .exe argument whether or not it matched. A
                    // later argument, such as the WelleRex.exe target path, can therefore never
                    // cause a match.
                    break;
                }
            }
            return list;
        }

        private static void DisposeAll(List<Process> list)
        {
            foreach (Process p in list)
            {
                p.Dispose();
            }
        }
    }
}
