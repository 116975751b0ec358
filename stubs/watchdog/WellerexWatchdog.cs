// 스탠드인: 제조사의 워치독 프로그램 WellerexWatchdog.exe (트리에 없음) 대신 쓰는 작은 콘솔 프로그램.
// WelleRex 의 WatchdogHelper 가 WelleRex.exe 옆에서 실행한다 (Mono 에서도 프로세스 이름은 어셈블리 이름 "WellerexWatchdog").
// 주기마다 WelleRex 프로세스가 있는지 보고, 없으면 WelleRex.exe 를 다시 실행한다.
// 사용법: WellerexWatchdog.exe [확인 주기(초), 기본 10] [WelleRex.exe 경로, 기본 이 프로그램 옆]
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace WellerexWatchdog
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int intervalSec = 10;
            int parsed;
            if (args.Length > 0 && int.TryParse(args[0], out parsed) && parsed > 0)
            {
                intervalSec = parsed;
            }
            string target = args.Length > 1 && args[1].Length > 0
                ? Path.GetFullPath(args[1])
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WelleRex.exe");
            string targetName = Path.GetFileNameWithoutExtension(target);

            Log("워치독 시작: 대상 " + target + ", 주기 " + intervalSec + "초");
            while (true)
            {
                Thread.Sleep(intervalSec * 1000);
                if (IsRunning(targetName))
                {
                    continue;
                }

                if (!File.Exists(target))
                {
                    Log("대상 프로그램이 없습니다: " + target);
                    continue;
                }

                try
                {
                    Log(targetName + " 종료 확인 - 재실행");
                    var psi = new ProcessStartInfo(target)
                    {
                        UseShellExecute = false,
                        WorkingDirectory = Path.GetDirectoryName(target)
                    };
                    using (Process.Start(psi)) { }
                    // 다시 뜰 때까지 한 주기 더 기다린다
                    Thread.Sleep(intervalSec * 1000);
                }
                catch (Exception ex)
                {
                    Log("재실행 실패: " + ex.Message);
                }
            }
        }

        private static bool IsRunning(string name)
        {
            Process[] list = Process.GetProcessesByName(name);
            bool running = list.Length > 0;
            foreach (Process p in list)
            {
                p.Dispose();
            }
            if (running || Path.DirectorySeparatorChar == '\\')
            {
                return running;
            }

            // Mono 는 다른 관리 프로세스의 이름을 "mono-sgen" 으로 보이므로
            // /proc/<pid>/cmdline 에서 처음 나오는 .exe 인자(실행한 어셈블리)의 이름을 본다
            string exeName = name + ".exe";
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(dir), out pid))
                {
                    continue;
                }
                string cmdline;
                try { cmdline = File.ReadAllText(Path.Combine(dir, "cmdline")); }
                catch { continue; }
                foreach (string arg in cmdline.Split('\0'))
                {
                    if (arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                    {
                        if (string.Equals(Path.GetFileName(arg), exeName, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                        break;
                    }
                }
            }
            return false;
        }

        private static void Log(string msg)
        {
            Console.WriteLine("[WellerexWatchdog " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "] " + msg);
        }
    }
}
