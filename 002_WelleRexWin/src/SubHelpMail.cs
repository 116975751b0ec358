/*
 * Offers a small dialog for mailing a chosen log file with a typed message. On load it fills the
 * combo box with the file names found in the application's log folder. Pressing send shows a
 * progress bar and awaits the mail task. The task checks the selection, builds the subject and the
 * path, sends, then closes the progress bar and reports the returned message.
 */
using C1.Win.C1Input;
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WelleRex
{
    public partial class SubHelpMail : Form
    {
        public SubHelpMail(Form parentForm)
        {
            InitializeComponent();

            //프로그램을 부드럽게 그리기 위해 설정을 바꿔줌 - 해상도 배율 조작한 경우, depth가 있는 틀이 파편현상 발생 방지
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            //프로그램을 Clean 하게 다시 그림 
            this.UpdateStyles();

            // Places the dialog 200 pixels right of and 100 pixels below the parent's top-left
            // corner, or centres it on screen when there is no parent.
            if (parentForm != null)
            {
                //자식폼 위치 설정
                this.Location = new System.Drawing.Point(parentForm.Location.X + 200, parentForm.Location.Y + 100);
            }
            else
            {
                //중앙에 보이게
                this.StartPosition = FormStartPosition.CenterScreen;
            }
        }

        private void Help_Mail_Load(object sender, EventArgs e)
        {
            lb_Mail_Border.cornerRadius = 5;
            lb_AttachedFile.Font = lb_Content.Font = FontManager.Bold9Font();
            txtContent.Font = lblMailInfo.Font = FontManager.Regular9Font();
            btnTransferMail.Font = FontManager.Bold11Font();

            // Without the log folder the combo box is left empty.
            if (Directory.Exists(AppDefine.LogFilePath))
            {
                string[] files;
                try
                {
                    files = Directory.GetFiles(AppDefine.LogFilePath);
                }
                catch (Exception ex)
                {
                    using (var dlg = new AlarmDlg(AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, ex.Message))
                    {
                        dlg.ShowDialog();
                    }
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "[SubHelpMail] Files처리 예외: " + ex.Message);
                    // A listing failure is shown and logged, then treated as an empty folder so
                    // the combo box is still set.
                    files = new string[0];
                }
                var fileNames = files.Select(f => Path.GetFileName(f)).ToArray();
                // Only bare file names are listed; SendMailAsync rebuilds the full path from them.
                cboLogList.SetItems(fileNames);
            }
        }

        private void norverixButton1_Click(object sender, EventArgs e) { Close(); }

        private async void btnTransferMail_Click(object sender, EventArgs e)
        {
            try
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "메일 전송시작");

                KSProgressBar.GetInstance().Show(KSProgressBar.ImageTypeEnum.Loading, "메일 전송중입니다..");
                LogText.Instance.Stop();

                // Any exception from the send, including the mail call, lands in the catch below.
                await SendMailAsync();
            }
            catch (Exception ex)
            {
                // The progress bar opened above is closed before the error dialog is shown.
                KSProgressBar.GetInstance().Close();
                using (var dlg = new AlarmDlg(AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, ex.Message))
                {
                    dlg.ShowDialog();
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "메일 전송에 실패하였습니다");
                }
            }
        }

        private async Task SendMailAsync()
        {
            // With nothing selected the send stops here and closes the progress bar the caller
            // opened.
            if (string.IsNullOrEmpty(cboLogList.SelectedItem))
            {
                using (var dlg = new AlarmDlg(AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "로그파일을 선택해주세요"))
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "로그파일 선택 안함");
                    dlg.ShowDialog();
                }
                KSProgressBar.GetInstance().Close();
                return;
            }

            string exeDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            var selectedLog = cboLogList.SelectedItem;
            // Resolves the selected name against a "log" folder beside the executable.
            string logPath = Path.Combine(exeDir, "log", selectedLog);

            string subject = $"[{SelmelorConfig.Instance.DaemonAgentID}] WelleRex 로그 전송";
            string body = txtContent.Text ?? "";

            var result = await MailSender.SendLogMailAsync(logPath, subject, body);
            // Only the second item of the result is used: it is shown in a Success-type dialog and
            // logged, whatever the first item holds.
            string message = result.Item2;

            KSProgressBar.GetInstance().Close();

            using (var dlg = new AlarmDlg(AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Single, message))
            {
                dlg.ShowDialog();
                UtilApp.selmelorLog(LogTag.AGENT_MSG, message);
            }
        }
    }
}
