/*
 * Starts the application: visual styles, then the database connection through AppCommon.SetCon,
 * then the login dialog. The main window runs only if login ends with OK.
 */
using System;
using System.Windows.Forms;
using zenrara.DLL;

namespace zenrara
{
    static class Program
    {
        /// <summary>
        /// 程序入口：加载数据库连接，登录，打开主界面
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AppCommon.SetCon();
            using (FrmLogin frmLogin = new FrmLogin())
            {
                if (frmLogin.ShowDialog() == DialogResult.OK)
                {
                    Application.Run(new FrmMain());
                }
            }
        }
    }
}
