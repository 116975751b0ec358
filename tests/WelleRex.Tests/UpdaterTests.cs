using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace WelleRex.Tests
{
    // RalveVik 의 StartUpdateAsync: 테스트가 띄운 FTP 스탠드인(pyftpdlib)의 매니페스트대로 파일을 바꿔 넣는다.
    // StartUpdateAsync 는 끝에 Application.Exit 와 WelleRex 재실행을 하므로, 임시 설치 폴더에 복사한 RalveVik.exe 를 따로 실행한다.
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own temp tree and FTP
        /// server.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "upd-" + Guid.NewGuid().ToString("N"));
        private readonly string _app;
        private readonly int _port;
        private readonly Process _ftp;

        public UpdaterTests()
        {
            _app = Path.Combine(_root, "app");
            string files = Path.Combine(_root, "ftp", "WelleRex", "update", "files");
            Directory.CreateDirectory(Path.Combine(_app, "data"));
            Directory.CreateDirectory(files);
            // The updater runs from _app, so the JSON library it uses is copied next to it.
            foreach (string f in new[] { "RalveVik.exe", "Newtonsoft.Json.dll" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(_app, f));
            File.WriteAllText(Path.Combine(_app, "data", "one.dat"), "old1");
            File.WriteAllText(Path.Combine(_app, "data", "two.dat"), "old2");
            File.WriteAllText(Path.Combine(files, "one.dat"), "new1");
            File.WriteAllText(Path.Combine(files, "two.dat"), "new2");

            // Binding to port 0 picks a free port, which is released for the FTP stub to use.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            _port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // The updatedate written here is the value the failure test expects to remain.
            File.WriteAllText(Path.Combine(_app, "WelleRex.ini"), $"[daemon]\nftpserver=ftp://127.0.0.1:{_port}\nupdatedate=20260501\n");

            _ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-m pyftpdlib -i 127.0.0.1 -p {_port} -d \"{Path.Combine(_root, "ftp")}\"")
            { UseShellExecute = false, RedirectStandardError = true });
            // The redirected stderr is drained so the server never blocks on a full pipe.
            _ftp.ErrorDataReceived += (s, e) => { };
            _ftp.BeginErrorReadLine();
            // Retries every 100 ms. Once 100 tries have passed or the server has exited, the
            // filter no longer matches and the SocketException fails the constructor.
            for (int i = 0; ; i++)
            {
                try { using (new TcpClient("127.0.0.1", _port)) break; }
                catch (SocketException) when (i < 100 && !_ftp.HasExited) { Thread.Sleep(100); }
            }
        }

        // 매니페스트: data/one.dat ← one.dat, data/two.dat ← second 를 받은 뒤 RalveVik 이 끝날 때까지 기다린다
        private void RunUpdater(string second)
        {
            string url = $"ftp://127.0.0.1:{_port}/WelleRex/update/files/";
            // The version and updated_date in the manifest are what the success test expects to
            // find in the ini afterwards.
            File.WriteAllText(Path.Combine(_root, "ftp", "WelleRex", "update", "updateInfo.json"),
                "{\"updated_date\":20990101,\"version\":\"9.9.9\",\"files\":[" +
                $"{{\"path\":\"data/one.dat\",\"url\":\"{url}one.dat\"}},{{\"path\":\"data/two.dat\",\"url\":\"{url}{second}\"}}]}}");
            string exe = Path.Combine(_app, "RalveVik.exe");
            // Under Mono the exe is started through mono.
            bool mono = Type.GetType("Mono.Runtime") != null;
            using (Process p = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, mono ? $"\"{exe}\"" : "") { UseShellExecute = false, WorkingDirectory = _app }))
            {
                Assert.True(p.WaitForExit(60000), "RalveVik 이 끝나지 않음");
            }
        }

        private string Read(string name) => File.ReadAllText(Path.Combine(_app, "data", name));

        [Fact]
        public void ReplacesListedFilesWritesVersionAndRemovesBackup()
        {
            RunUpdater("two.dat");

            Assert.Equal("new1", Read("one.dat"));
            Assert.Equal("new2", Read("two.dat"));
            var ini = new IniFile(Path.Combine(_app, "WelleRex.ini"));
            Assert.Equal("9.9.9", ini.ReadValue("daemon", "version", ""));
            Assert.Equal("20990101", ini.ReadValue("daemon", "updatedate", ""));
            Assert.False(Directory.Exists(Path.Combine(_app, "backup")));
        }

        [Fact]
        public void FileMissingOnServerPutsOldFilesBack()
        {
            // The second file is not on the server, so both files, including the one already
            // fetched, must hold their old contents, and the ini date must stay unchanged.
            RunUpdater("missing.dat");

            Assert.Equal("old1", Read("one.dat"));
            Assert.Equal("old2", Read("two.dat"));
            Assert.Equal("20260501", new IniFile(Path.Combine(_app, "WelleRex.ini")).ReadValue("daemon", "updatedate", ""));
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException if the server has already exited.
            try { _ftp.Kill(); _ftp.WaitForExit(5000); } catch (InvalidOperationException) { }
            _ftp.Dispose();
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
