/*
 * Appends dated lines to TEMP\Log.txt, relative to the current working directory; any exception is
 * swallowed, so Trace never throws.
 */
using System;
using System.IO;

namespace SoltiLib
{
    public static class CLog
    {
        static readonly string LOG_FILE = Path.Combine("TEMP", "Log.txt");

        /// <summary>
        /// Adds a dated line to TEMP\Log.txt.
        /// </summary>
        public static void Trace(string Text)
        {
            try
            {
                // AppendAllText creates a missing file but not a missing folder.
                SoltiFile.CreateDirectoryIfNotExists("TEMP");
                File.AppendAllText(LOG_FILE, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss ") + Text + "\r\n");
            }
            catch { }
        }
    }
}
