using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace WelleRex.Tests
{
    /// <summary>
    /// 승인 전송: ApprovalHelper -> ksnetcomm 스탠드인 (libksnetcomm.so) -> VAN 스탠드인 (stubs/van/van_server.py)
    /// </summary>
    public class ApprovalTransportTests
    {
        const string RefusedCard = "9410999999990009";

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static Process StartVan(int port)
        {
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/van/van_server.py"));
            var psi = new ProcessStartInfo("python3", "\"" + script + "\" --port " + port + " --refuse-card " + RefusedCard)
            { UseShellExecute = false };
            var p = Process.Start(psi);
            for (int i = 0; i < 50; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return p; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            p.Kill();
            throw new Exception("VAN stand-in did not start");
        }

        static Telegram_NI Ni(string card)
        {
            var t = new Telegram_NI();
            t.TransType = "MS";
            t.TransType3 = "0200";
            t.TerminalNo = "DPT0TEST03";
            t.TelegramNo = 17;
            t.CardNo = card;
            t.TotalAmount = 1004;
            return t;
        }

        [Fact]
        public void ApprovalGoesThroughKsnetcommToVanAndMapsConnectFailure()
        {
            int port = FreePort();
            SelmelorConfig.Instance.VanFlag = "0";
            SelmelorConfig.Instance.VanCount = "0";
            var helper = new ApprovalHelper(VANType.NORVERIX) { ServerIP = "127.0.0.1", ServerPort = port };
            try
            {
                using (Process van = StartVan(port))
                {
                    ApprovalResult ok = helper.Approval(Ni("9410123456781234"));
                    Assert.Equal(ApprovalResultType.Success, ok.Type);
                    var okRes = (Telegram_NI_Res)ok.Response;
                    Assert.Equal("O", okRes.Status);
                    Assert.Matches(@"^\d{8}$", okRes.ApprNo.Trim());

                    ApprovalResult refused = helper.Approval(Ni(RefusedCard));
                    Assert.Equal("X", ((Telegram_NI_Res)refused.Response).Status);

                    van.Kill();
                    van.WaitForExit();
                }

                // VAN 이 멈추면 연결 실패: 비상 서버(루프백 아님)에도 스탠드인은 연결하지 않는다
                ApprovalResult down = helper.Approval(Ni("9410123456781234"));
                Assert.Equal(ApprovalResultType.Error, down.Type);
                Assert.Equal(3103, down.Code);
            }
            finally
            {
                // 비상 서버 전환 표시(VanFlag=1)를 INI 에 남기지 않는다
                SelmelorConfig.Instance.VanFlag = "0";
                SelmelorConfig.Instance.VanCount = "0";
                new IniFile(AppDefine.IniFilePath).SelmelorConfigSave();
            }
        }

        [Fact]
        public void AfterAConnectFailureApprovalsGoToTheEmergencyServerSetInVanEmergencyHost()
        {
            int port = FreePort();
            SelmelorConfig.Instance.VanFlag = "0";
            SelmelorConfig.Instance.VanCount = "0";
            string host = SelmelorConfig.Instance.VanEmergencyHost;
            SelmelorConfig.Instance.VanEmergencyHost = "127.0.0.1";
            // 승인서버 127.0.0.3 에는 아무도 없다 (연결 거부), VAN 스탠드인은 비상 서버 127.0.0.1 에
            var helper = new ApprovalHelper(VANType.NORVERIX) { ServerIP = "127.0.0.3", ServerPort = port };
            try
            {
                using (Process van = StartVan(port))
                {
                    ApprovalResult first = helper.Approval(Ni("9410123456781234"));
                    Assert.Equal("O", ((Telegram_NI_Res)first.Response).Status);
                    Assert.Equal("1", SelmelorConfig.Instance.VanFlag);

                    ApprovalResult next = helper.Approval(Ni("9410123456781234"));
                    Assert.Equal("O", ((Telegram_NI_Res)next.Response).Status);
                    Assert.Equal("127.0.0.1", AppDefine.TempIpInfo);
                    Assert.Equal("2", SelmelorConfig.Instance.VanCount);
                    van.Kill();
                }
            }
            finally
            {
                SelmelorConfig.Instance.VanEmergencyHost = host;
                SelmelorConfig.Instance.VanFlag = "0";
                SelmelorConfig.Instance.VanCount = "0";
                new IniFile(AppDefine.IniFilePath).SelmelorConfigSave();
            }
        }
    }
}
