using System;
using System.Windows.Forms;

namespace jalreLin
{
    static class Program
    {
        /// <summary>
        /// Logs in to the listing service, then opens the main window with the map.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (var login = new ImoCommander_Login())
            {
                if (login.ShowDialog() != DialogResult.OK) return;
            }
            Application.Run(new ImoCommander_Main());
        }
    }
}
