using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SoltiLib;

namespace SODA
{
    static class Program
    {
        /// <summary>
        /// "SODA.exe CONFIG" opens the configuration sets (F_SelectConfig) instead of the main
        /// window, and the program restarts without it. Its folders are [CONFIG] of GSM.ini:
        /// STORAGE= the sets, else RUN= (the CONFIG folder by default), and MESSAGES= the
        /// Messages_US.txt, _GER, _ES and _CN files (the working folder by default).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0 && args[0].Equals("CONFIG", StringComparison.OrdinalIgnoreCase))
            {
                CConfig.Open(".\\GSM.ini");
                Local.SetLocal(File.Exists("Messages.txt") ? 1 : 0);
                F_SelectConfig f = new F_SelectConfig();
                f.SetParams(Folder("STORAGE", null), Folder("RUN", "CONFIG"), Folder("MESSAGES", ".") + Path.DirectorySeparatorChar, "GSM");
                SoltiProcess.m_Arguments = args.Skip(1).ToArray();
                Application.Run(f);
            }
            else
                Application.Run(new F_Main());
        }

        static string Folder(string Key, string Default)
        {
            string dir = CConfig.GetValue("CONFIG", Key, Default);
            return dir == null ? null : Path.GetFullPath(dir);
        }
    }
}
