using System.IO;
using WelleRex;
using Xunit;

namespace WelleRex.Tests
{
    public class ConfigTests
    {
        // 환경설정 저장(암호화)과 업데이터의 평문 기록(forceNotEncrypted)이 다음 시작 때 함께 읽힌다
        [Fact]
        public void SavedEncryptedAndUpdaterPlainValuesAreLoadedAtStart()
        {
            string path = AppDefine.IniFilePath;
            string saved = File.Exists(path) ? File.ReadAllText(path) : null;
            try
            {
                // Starting from no file means the file then holds only what these two writes put
                // there.
                File.Delete(path);
                SelmelorConfig.Instance.VanIP = "127.0.0.1";
                new IniFile(path).SelmelorConfigSave();
                new IniFile(path).WriteValue("daemon", "version", "2.0.1", forceNotEncrypted: true);
                string text = File.ReadAllText(path);
                // SelmelorConfigSave must not leave VanIP as plain text, while the
                // forceNotEncrypted write stays readable as version=2.0.1.
                Assert.DoesNotContain("127.0.0.1", text);
                Assert.Contains("version=2.0.1", text);

                // VanIP is cleared so that only the reload from the file can bring the value back.
                SelmelorConfig.Instance.VanIP = "";
                AppDefine.LoadAgentBaseConfig();

                Assert.Equal("127.0.0.1", SelmelorConfig.Instance.VanIP);
                Assert.Equal("2.0.1", SelmelorConfig.Instance.DaemonVersion);
            }
            finally
            {
                // The earlier ini, or its absence, is put back, and the config is reloaded from
                // it.
                if (saved == null) File.Delete(path); else File.WriteAllText(path, saved);
                AppDefine.LoadAgentBaseConfig();
            }
        }
    }
}
