using System;
using System.Windows.Forms;

namespace ObvoVio
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。参数 upgrade 打开一键升级助手，否则打开导航助手。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0 && args[0] == "upgrade")
            {
                Application.Run(new FrmDownLoadDEMO());
            }
            else
            {
                Application.Run(new FrmLoading());
            }
        }
    }
}
