using System;
using System.Windows.Forms;

namespace FontXChange
{
    static class Program
    {
        /// <summary>
        /// Demonstration mode, the program's licence check. No code of this program can register a
        /// copy, so it is always on.
        /// </summary>
        public static bool isWindowCacheMode
        {
            get { return true; }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }
    }
}
