using System;
using System.Windows.Forms;

namespace TalnoVan
{
    public static class Program
    {
        /// <summary>
        /// MainForm's constructor reads the settings and logs in. Its Application.Exit (settings
        /// not read, login cancelled) comes before any message loop and ends none, so the window
        /// runs only when a user is logged in.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            MainForm main = new MainForm();
            if (!string.IsNullOrEmpty(TLocal.RealName)) Application.Run(main);
        }
    }
}
