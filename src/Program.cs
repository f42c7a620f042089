/*
 * Enables visual styles, keeps the default text rendering, and runs Form1 as the main window until
 * it closes.
 */
using System;
using System.Windows.Forms;

namespace 身份证号校验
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
            Application.Run(new Form1());
        }
    }
}
