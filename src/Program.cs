/*
 * Starts the WinForms app on an STA thread with visual styles on, running FrmMain's message loop
 * until the window closes.
 */
using System;
using System.Windows.Forms;

namespace Get_Hash
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
