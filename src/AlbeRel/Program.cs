using System;
using System.IO;
using System.Windows.Forms;

namespace AlbeRel
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Files"));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LoginForm("0"));
        }
    }
}
