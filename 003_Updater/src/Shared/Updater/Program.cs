using System;
using System.Windows.Forms;

namespace RalveVik
{
    static class Program
    {
        /// <summary>
        /// RalveVik 업데이터 시작점: 진행 창을 띄우고 창이 보이면 업데이트를 시작한다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            UtilApp._ksagent_log("Program", "RalveVik 시작");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UpdateForm());
        }
    }
}
