using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using WelleRex;
using WelleRex.Model.Com.ApprovalHelper;
using Xunit;

namespace WelleRex.Tests
{
    /// <summary>
    /// stubs/servers/start-servers.sh 로 띄운 로컬 서버 (임시 RUN_DIR, 빈 포트)와
    /// 다른 해시키를 가진 크립토 결제 서버 하나 (잘못된 Authorization 용)
    /// </summary>
    public sealed class LocalServers : IDisposable
    {
        public readonly string Root, RunDir;
        /// <summary>
        /// Each port is found free at construction and then released, so another process could take
        /// it before the servers bind.
        /// </summary>
        public readonly int FtpPort = FreePort(), SmtpPort = FreePort(), CryptoPort = FreePort(), OtherKeyPort = FreePort();
        private readonly Process _otherKey;

        public LocalServers()
        {
            Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "stubs/servers/start-servers.sh"))) Root = Path.GetDirectoryName(Root);
            // Every fixture gets its own RunDir, so server state and received mail are never
            // shared between runs. Dispose deletes it.
            RunDir = Path.Combine(Path.GetTempPath(), "wellerex-net-" + Guid.NewGuid().ToString("N"));
            var psi = Script("start-servers.sh");
            psi.EnvironmentVariables["FTP_PORT"] = FtpPort.ToString();
            psi.EnvironmentVariables["SMTP_PORT"] = SmtpPort.ToString();
            psi.EnvironmentVariables["CRYPTO_PORT"] = CryptoPort.ToString();
            // The log server needs a port of its own even though no test here talks to it.
            psi.EnvironmentVariables["LOG_PORT"] = FreePort().ToString();
            psi.EnvironmentVariables["CRYPTO_PAID_AFTER"] = "1";
            using (var p = Process.Start(psi))
            {
                // Both streams are read to the end before waiting, so the script's output becomes
                // the assertion message when it exits non-zero.
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, output);
            }
            // This second crypto server is started directly, with its own hash key. It runs until
            // Dispose kills it, and its output is not redirected.
            _otherKey = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                $"\"{Root}/stubs/servers/crypto_server.py\" --port {OtherKeyPort} --hkey OTHER_HASH_KEY_32_CHARACTERS_XYZ " +
                $"--cert \"{Root}/stubs/servers/tls/server.crt\" --key \"{Root}/stubs/servers/tls/server.key\"") { UseShellExecute = false });
            // Waits up to 50 × 100 ms = 5 s for the server to accept connections. If it never
            // does, the loop just ends and the refusal test fails later.
            for (int i = 0; i < 50; i++)
            {
                try { using (new TcpClient("127.0.0.1", OtherKeyPort)) break; } catch (SocketException) { Task.Delay(100).Wait(); }
            }
        }

        public string Ftp => "ftp://127.0.0.1:" + FtpPort;

        private ProcessStartInfo Script(string name)
        {
            var psi = new ProcessStartInfo("/bin/bash", $"\"{Root}/stubs/servers/{name}\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            psi.EnvironmentVariables["RUN_DIR"] = RunDir;
            return psi;
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited, which is
            // ignored here.
            try { _otherKey.Kill(); } catch (InvalidOperationException) { }
            // The stop script gets the same RUN_DIR through Script, so it finds the servers this
            // fixture started.
            using (var p = Process.Start(Script("stop-servers.sh"))) { p.StandardOutput.ReadToEnd(); p.WaitForExit(); }
            // Only IOException is swallowed. Any other failure to delete fails the teardown.
            try { Directory.Delete(RunDir, true); } catch (IOException) { }
        }
    }

    // WelleRex.ini 와 SelmelorConfig 를 바꾸는 테스트는 한 컬렉션에서 차례로 돈다
    [Collection("WelleRex.ini")]
    public class NetworkClientTests : IClassFixture<LocalServers>
    {
        private readonly LocalServers _srv;

        public NetworkClientTests(LocalServers srv)
        {
            _srv = srv;
            // The constructor runs before every test, so each test starts with the daemon FTP
            // address pointed at this fixture.
            SelmelorConfig.Instance.DaemonFtpServer = srv.Ftp;
        }

        // J25: 리더기(KSR-01, 버전 1100)보다 새 펌웨어를 FTP 목록에서 찾아 내려받는다
        [Fact]
        public async Task FirmwareCheckListsAndDownloadsNewerFileOverFtp()
        {
            // Removing the local file first makes the byte comparison prove a fresh download, not
            // a leftover file.
            File.Delete(DeviceUpdateHelper.fileLocalPath);

            // With the current version at 1100, the newest file on the FTP listing is expected to
            // be 1101.
            int version = await DeviceUpdateHelper.DownloadFirmwareAsync("######KSR-011100", false);

            Assert.Equal(1101, version);
            Assert.Equal(File.ReadAllBytes(Path.Combine(_srv.Root, "stubs/ftp/WelleRex/reader/firmware/KSR-01/KSR-01_1101.bin")),
                File.ReadAllBytes(DeviceUpdateHelper.fileLocalPath));
        }

        // J39: BIN 리스트를 받아 저장하면 DebitCardCheck 가 체크카드(국내 A0)와 신용카드를 가른다
        [Fact]
        public void CardBinListIsSavedAndUsedForDebitCheck()
        {
            Assert.Equal(0, new CardBinRequester().RequestAndSaveBinList());

            Assert.True(TransCommon.DebitCardCheck(TransactionViewModel.GetInstance(), "4048251234567890"));
            Assert.False(TransCommon.DebitCardCheck(TransactionViewModel.GetInstance(), "5409261234567890"));
        }

        // J35: 로그 파일을 첨부한 메일이 SMTP 서버에 도착한다 (서버 주소는 WelleRex.ini [mail])
        [Fact]
        public async Task LogMailArrivesWithAttachment()
        {
            // The ini file is backed up here and restored in finally. If it did not exist, it is
            // deleted afterwards.
            string saved = File.Exists(AppDefine.IniFilePath) ? File.ReadAllText(AppDefine.IniFilePath) : null;
            string log = Path.Combine(_srv.RunDir, "log_20260101.txt");
            File.WriteAllText(log, "승인 로그 한 줄\n");
            try
            {
                var ini = new IniFile(AppDefine.IniFilePath);
                ini.WriteValue("mail", "smtpserver", "127.0.0.1:" + _srv.SmtpPort, true);
                ini.WriteValue("mail", "to", "support@wellerex.test", true);

                var (ok, message) = await MailSender.SendLogMailAsync(log, "[AGENT01] WelleRex 로그 전송", "본문");

                Assert.True(ok, message);
                string[] mails = Directory.GetFiles(Path.Combine(_srv.RunDir, "mail/new"));
                Assert.Single(mails);
                string mail = File.ReadAllText(mails[0]);
                Assert.Contains("filename=log_20260101.txt", mail);
                // The log is 22 UTF-8 bytes, which encode to 32 base64 characters. That stays on
                // one line of the mail, so a plain Contains can find it.
                Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(log)), mail);
            }
            finally
            {
                if (saved == null) File.Delete(AppDefine.IniFilePath); else File.WriteAllText(AppDefine.IniFilePath, saved);
            }
        }

        // CQ: QR 발급 -> 결제 조회 승인 -> 승인한 거래 환불 (HTTPS, Authorization 헤더)
        [Fact]
        public async Task CryptoQrIsApprovedAndRefunded()
        {
            SelmelorConfig.Instance.QrCryptoUrl = "https://localhost:" + _srv.CryptoPort;
            var api = new CryptoApprovalBase();
            string baseUrl = AdmissionCommon.GetCryBaseUrl();

            // Amounts are zero-padded to 7 digits. Tax 91 is 1004 / 11 rounded down.
            var qr = await api.ApprovalHTTP(baseUrl + AdmissionCommon.CRY_PATH_QR_API,
                "{\"platform_code\":\"96\",\"device_numb\":\"DPT0TEST03\",\"currency_code\":\"KRW\",\"free_amt\":\"0000000\"," +
                "\"tax\":\"0000091\",\"pay_amt\":\"0001004\",\"goods_name\":\"crypto+테스트\",\"valid_time\":\"180\"}");
            Assert.True(qr.IsSuccess, qr.ResultMsg);
            var query = await api.ApprovalHTTP(baseUrl + AdmissionCommon.CRY_PATH_QUERY_API,
                "{\"platform_code\":\"96\",\"device_numb\":\"DPT0TEST03\",\"appr_numb\":\"" + qr.ApprNumb + "\",\"pay_amt\":\"0001004\"}");
            Assert.True(query.IsSuccess, query.ResultMsg);

            // Refunds the approval number issued by the QR step. CancAmt must equal the full
            // pay_amt.
            var refund = await new CQAdmissionHandler(null).ExecuteCancelTrans("DPT0TEST03", qr.ApprNumb, "KRW", "0000000", "0000091", "0001004");

            Assert.True(refund.IsSuccess, refund.ResultMsg);
            Assert.Equal("0001004", refund.CancAmt);
        }

        // CQ: 서버의 해시키와 다른 eToken 은 401 로 거절되고 실패 응답이 된다
        [Fact]
        public async Task CryptoCallWithTokenOfOtherKeyIsRefused()
        {
            // An eToken built with the client's key cannot match this server's different key.
            SelmelorConfig.Instance.QrCryptoUrl = "https://localhost:" + _srv.OtherKeyPort;

            var res = await new CQAdmissionHandler(null).ExecuteQrClose("DPT0TEST03", "00000001", "0001004");

            Assert.True(res.IsFailure);
            Assert.Equal(401, res.HttpStatusCode);
        }
    }
}
