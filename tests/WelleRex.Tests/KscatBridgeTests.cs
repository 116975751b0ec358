using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace WelleRex.Tests
{
    public class KscatBridgeTests
    {
        static string Get(string url)
        {
            using (var wc = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                return wc.DownloadString(url);
        }

        [Fact]
        public void BridgeProcessAnswersPingAndMissingReq()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KscatBridge.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var p = Process.Start(psi))
            {
                try
                {
                    string ping = null;
                    for (int i = 0; i < 50 && ping == null; i++)
                    {
                        try { ping = Get("http://127.0.0.1:27099/?callback=cb&REQ=PING"); }
                        catch (WebException) { Thread.Sleep(200); }
                    }
                    Assert.Equal("cb({\"RES\":\"0000\",\"STATUS\":\"O\",\"MSG\":\"bridge alive\",\"BRIDGE\":\"1\"});", ping);
                    string noReq = Get("http://127.0.0.1:27099/?callback=cb");
                    Assert.Contains("\"STATUS\":\"X\"", noReq);
                    Assert.Contains("\"MSG\":\"no REQ\"", noReq);
                }
                finally { p.Kill(); }
            }
        }
    }
}
