using System;
using System.Windows.Forms;

namespace WindowsFormsApp1webapi
{
    public static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateMainForm());
        }

        /// <summary>
        /// The main window, with the monitor open beside it and handed to it.
        /// </summary>
        public static Form1webapi CreateMainForm()
        {
            Form1webapi frm = new Form1webapi();
            frm.frm实时监控 = new Form4查看版本_websocket();
            frm.frm实时监控.Show();
            return frm;
        }
    }
}
