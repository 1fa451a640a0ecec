using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SoltiLib
{
    public static class SoltiProcess
    {
        /// <summary>
        /// The arguments the program restarts with; null: those it was started with.
        /// </summary>
        public static string[] m_Arguments = null;

        /// <summary>
        /// Opens the file with the program given, or with the program the system gives it when
        /// none is.
        /// </summary>
        public static int Start(string Program, string File)
        {
            if (!Tools.IsValidString(Program)) return Tools.Launcher(File, true);
            return Tools.Launcher(Program, "\"" + File + "\"");
        }

        /// <summary>
        /// Ends the program and starts it again Delay ms later, in the same folder and with the
        /// same arguments (m_Arguments when set), so that the new start reads the new settings
        /// and data. Name is the program that restarts, for the log. Where this code runs inside
        /// another program, only its windows are closed.
        /// </summary>
        public static void Suicide(Control Owner, string Name, int Delay = 0)
        {
            Assembly program = Assembly.GetEntryAssembly();
            Application.Exit();
            if (program != typeof(SoltiProcess).Assembly) return;
            string[] args = m_Arguments ?? Environment.GetCommandLineArgs().Skip(1).ToArray();
            CLog.Trace("Restart " + Name + ": " + program.Location);
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                Process.Start(program.Location, string.Join(" ", args.Select(a => "\"" + a + "\"")));
            else
            {
                string sleep = (Delay / 1000.0).ToString(CultureInfo.InvariantCulture);
                string cmd = "sleep " + sleep + "; exec mono '" + program.Location + "'" + string.Concat(args.Select(a => " '" + a + "'"));
                Process.Start("/bin/sh", "-c \"" + cmd + "\"");
            }
            // Called from a dialog, Application.Exit ends only the dialog's loop under Mono.
            Environment.Exit(0);
        }
    }
}
