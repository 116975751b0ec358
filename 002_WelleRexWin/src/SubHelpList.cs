/*
 * A small popup help menu, held as one shared instance, with buttons to send logs by mail, open
 * the log folder and show program info. HelpListShow places the menu near the top right of
 * MainHome, or positions it through DialogLook.OnScreen when there is no MainHome, then shows it
 * modelessly. Clicking an item hides the menu, runs that item's modal dialog or folder open, and
 * then closes the menu. The menu also closes when it loses activation while visible. On closing it
 * asks MainHome to restore its help button colour.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace WelleRex
{
    /// <summary>
    /// 메인화면 "?" (기타) 버튼의 도움말 메뉴 : 로그 메일 전송, 로그 폴더, 프로그램 정보
    /// </summary>
    public class SubHelpList : Form
    {
        /// <summary>
        /// Closing this modeless form disposes it, so GetInstance builds a fresh menu after each
        /// close.
        /// </summary>
        private static SubHelpList _instance;

        private MainHome _main;

        public static SubHelpList GetInstance()
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new SubHelpList();
            }
            return _instance;
        }

        private SubHelpList()
        {
            Name = "SubHelpList";
            Text = "도움말";
            DialogLook.Borderless(this, new Size(200, 150));
            StartPosition = FormStartPosition.Manual;
            TopMost = false;

            string[] items = { "로그 메일 전송", "로그 폴더 열기", "프로그램 정보" };
            for (int i = 0; i < items.Length; i++)
            {
                // Each lambda captures its own copy of i. Capturing the loop variable directly
                // would give every button the final value 3, which is the default (program info)
                // branch.
                int index = i;
                // The buttons sit at y = 10, 54 and 98 with height 38, so the last one ends at 136
                // inside the 150-pixel form.
                NORVERIXButton item = DialogLook.Button(items[i], false, new Rectangle(10, 10 + i * 44, 180, 38), FontManager.Bold9Font());
                item.BorderSize = 0;
                item.Click += (s, e) => OnItem(index);
                Controls.Add(item);
            }
        }

        /// <summary>
        /// 메인화면 오른쪽 위에 도움말 메뉴 표시
        /// </summary>
        public void HelpListShow(MainHome main)
        {
            // Remembered so that OnItem can own its dialogs and OnFormClosed can reset the help
            // button.
            _main = main;
            if (main != null)
            {
                Owner = main;
                // Right edge is 20 px inside the main window and top is 60 px below the main
                // window's top, then passed through DialogLook.OnScreen.
                Location = DialogLook.OnScreen(new Point(main.Right - Width - 20, main.Top + 60), Size);
            }
            else
            {
                Location = DialogLook.OnScreen(new Point(int.MinValue / 2, 0), Size);
            }
            UtilApp.selmelorLog(LogTag.DIALOG_SHOWN, "도움말 메뉴");
            Show();
            Activate();
        }

        private void OnItem(int index)
        {
            MainHome main = _main;
            // The menu is hidden before the item's dialog opens; it is not closed until the dialog
            // returns.
            Hide();
            switch (index)
            {
                case 0:
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "SubHelpList : 로그 메일 전송 클릭");
                    using (SubHelpMail mail = new SubHelpMail(main))
                    {
                        mail.ShowDialog(main);
                    }
                    break;
                case 1:
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "SubHelpList : 로그 폴더 열기 클릭");
                    try
                    {
                        // Opens the log folder path through the shell. If that fails, an alarm
                        // shows the path and the exception message instead.
                        Process.Start(AppDefine.LogFilePath);
                    }
                    catch (Exception ex)
                    {
                        using (AlarmDlg dlg = new AlarmDlg(main, AlarmDlg.DlgType.Fail, AlarmDlg.BtnType.Single, "로그 폴더를 열 수 없습니다", AppDefine.LogFilePath + "\r\n" + ex.Message))
                        {
                            dlg.ShowDialog();
                        }
                    }
                    break;
                default:
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "SubHelpList : 프로그램 정보 클릭");
                    using (AlarmDlg dlg = new AlarmDlg(main, AlarmDlg.DlgType.Success, AlarmDlg.BtnType.Single, "WelleRex",
                        "버전 : " + SelmelorConfig.Instance.DaemonVersion + "\r\n업데이트 날짜 : " + SelmelorConfig.Instance.DaemonUpdateDate))
                    {
                        dlg.ShowDialog();
                    }
                    break;
            }
            // Runs after the item's modal dialog has returned.
            Close();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            // After Hide in OnItem, Visible is false, so the deactivation caused by hiding or by
            // the item's dialog does not close the menu while that dialog is running.
            if (Visible)
            {
                Close();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // _main may be null or already disposed by the time this menu closes, so both are
            // checked.
            if (_main != null && !_main.IsDisposed)
            {
                _main.Btn_Help_BackColor();
            }
        }

        /// <summary>
        /// 프로그램 종료시 도움말 메뉴와 메일 창을 닫는다
        /// </summary>
        public void CloseExample()
        {
            // Finds the mail window by its Name in Application.OpenForms, because this menu does
            // not keep a reference to it.
            Form mail = Application.OpenForms["SubHelpMail"];
            if (mail != null)
            {
                mail.Close();
            }
            if (!IsDisposed)
            {
                Close();
            }
        }
    }
}
