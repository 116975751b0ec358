using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace WelleRex.Tests
{
    /// <summary>README 의 시작 명령(scripts/start-wellerex.sh: 스탠드인 + stubs/WelleRex.ini)으로 WelleRex 를 띄우고 POS 의 EX 로 끝낸다. 포트 27015/27098/9563, tty 70-72</summary>
    public class StartTests
    {
        static bool Listening(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        [Fact]
        public void StartScriptBringsUpPosSocketAndExEndsTheProgram()
        {
            // Checked first, or the wait loop below would connect to another process's socket.
            Assert.False(Listening(27015), "27015 is taken by another WelleRex");
            string script = PosFixture.Root + "/scripts/start-wellerex.sh";
            using (var p = Process.Start(new ProcessStartInfo("bash", "\"" + script + "\"") { UseShellExecute = false }))
            {
                try
                {
                    // Polls for up to 120 × 0.5 s = 60 s, and stops early if the script's process
                    // has ended.
                    for (int i = 0; i < 120 && !Listening(27015); i++)
                    {
                        Assert.False(p.HasExited, "WelleRex ended before its POS socket opened");
                        Thread.Sleep(500);
                    }
                    using (var pos = new TcpClient("127.0.0.1", 27015))
                    {
                        byte[] ex = Encoding.ASCII.GetBytes("\x02" + "0004EX\x03\r");   // STX 길이4 EX ETX CR
                        pos.GetStream().Write(ex, 0, ex.Length);
                        // Mono 는 끝날 때 종결자 스레드가 X 연결에 걸리면 40초를 기다린 뒤 끝낸다 (가끔)
                        Assert.True(p.WaitForExit(60000), "EX did not end WelleRex");
                    }
                    // After exit, the POS socket must be closed too.
                    Assert.False(Listening(27015));
                }
                finally
                {
                    if (!p.HasExited) p.Kill();
                    // The script's stop runs in every case, so what the script started does not
                    // outlive the test.
                    Process.Start("bash", "\"" + script + "\" stop").WaitForExit();
                }
            }
        }
    }
}
