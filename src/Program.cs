using System;
using System.Windows.Forms;

namespace TalnoVan
{
    public static class Program
    {
        /// <summary>
        /// MainForm's constructor reads the settings and logs in; when it has called
        /// Application.Exit, Run ends at once.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
