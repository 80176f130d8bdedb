/*
 * Loads log4net settings from the application config, enables visual styles, then runs MainForm on
 * this STA thread until the form closes.
 */
using System;
using System.Windows.Forms;

namespace DPMWinPEDesktop
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

    }
}
