using System;
using System.IO;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using System.Threading.Tasks;

namespace WelleRex
{
    /// <summary>
    /// 로그 파일 메일 전송 (SMTP)
    /// 서버/받는 사람은 WelleRex.ini [mail] smtpserver ("호스트:포트"), to, from (없으면 to) 에서 읽는다.
    /// </summary>
    public static class MailSender
    {
        private const string MailSection = "mail";
        private const int DefaultSmtpPort = 25;
        private const int SendTimeoutMs = 30000;

        /// <summary>
        /// 로그 파일을 첨부해서 메일 전송
        /// </summary>
        /// <returns>(성공 여부, 화면에 보여줄 메시지)</returns>
        public static async Task<(bool, string)> SendLogMailAsync(string logPath, string subject, string body)
        {
            if (string.IsNullOrEmpty(logPath) || !File.Exists(logPath))
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "메일 전송 - 로그 파일 없음: " + logPath);
                return (false, "로그 파일을 찾을 수 없습니다.");
            }

            IniFile ini = new IniFile(AppDefine.IniFilePath);
            string server = ini.ReadValue(MailSection, "smtpserver", "").Trim();
            string to = ini.ReadValue(MailSection, "to", "").Trim();
            string from = ini.ReadValue(MailSection, "from", "").Trim();
            // An empty from falls back to the recipient, so setting only "to" is enough for a mail
            // to go out.
            if (from.Length == 0)
            {
                from = to;
            }

            string host;
            int port;
            // A missing or unparsable smtpserver, or an empty "to", fails here before any file or
            // network work. The caller gets false and a message to show.
            if (!ParseServer(server, out host, out port) || to.Length == 0)
            {
                UtilApp.selmelorLog(LogTag.ERROR1, "메일 전송 - 메일 서버 설정 없음 (WelleRex.ini [mail] smtpserver, to)");
                return (false, "메일 서버 설정이 없습니다.");
            }

            try
            {
                // 로그 기록 중인 파일도 읽을 수 있도록 공유 모드로 읽어서 첨부
                byte[] logData;
                // The bytes are copied into memory as a snapshot. Lines written after this point
                // are not attached, and the file is released before the send starts.
                using (var fs = new FileStream(logPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (var ms = new MemoryStream())
                {
                    fs.CopyTo(ms);
                    logData = ms.ToArray();
                }

                // The attachment stream must stay open until SendMailAsync completes. The await
                // sits inside these using blocks for that reason.
                using (var message = new MailMessage(from, to))
                using (var attachStream = new MemoryStream(logData))
                using (var client = new SmtpClient(host, port))
                {
                    message.Subject = subject ?? "";
                    message.SubjectEncoding = Encoding.UTF8;
                    message.Body = body ?? "";
                    // UTF-8 without a byte order mark, so the body text does not start with BOM
                    // bytes.
                    message.BodyEncoding = new UTF8Encoding(false);
                    message.Attachments.Add(new Attachment(attachStream, Path.GetFileName(logPath), MediaTypeNames.Text.Plain));

                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    client.Timeout = SendTimeoutMs;

                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "메일 전송 : " + host + ":" + port + " -> " + to + " (" + Path.GetFileName(logPath) + ", " + logData.Length + " bytes)");
                    await client.SendMailAsync(message);
                }

                UtilApp.selmelorLog(LogTag.AGENT_MSG, "메일 전송 완료");
                return (true, "메일 전송이 완료되었습니다.");
            }
            catch (Exception ex)
            {
                // SmtpClient usually wraps the underlying network error in an SmtpException, so
                // the inner message is shown when there is one.
                string reason = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                UtilApp.selmelorLog(LogTag.ERROR1, "메일 전송 실패 : " + reason);
                return (false, "메일 전송에 실패하였습니다. (" + reason + ")");
            }
        }

        /// <summary>
        /// "호스트" 또는 "호스트:포트"
        /// </summary>
        private static bool ParseServer(string server, out string host, out int port)
        {
            // Both out values are set before any return. Callers must ignore them when the result
            // is false.
            host = server;
            port = DefaultSmtpPort;
            if (string.IsNullOrEmpty(server))
            {
                return false;
            }

            // Splits at the last colon, so "smtp.local:587" gives host "smtp.local" and port 587.
            // "smtp.local:" or "smtp.local:70000" fail, and a value with no colon keeps port 25.
            int idx = server.LastIndexOf(':');
            if (idx > 0)
            {
                host = server.Substring(0, idx);
                if (!int.TryParse(server.Substring(idx + 1), out port) || port <= 0 || port > 65535)
                {
                    return false;
                }
            }
            return host.Length > 0;
        }
    }
}
