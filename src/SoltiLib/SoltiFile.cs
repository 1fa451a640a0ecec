using System;
using System.Collections.Generic;
using System.IO;

namespace SoltiLib
{
    public static class SoltiFile
    {
        public static void CreateDirectoryIfNotExists(string Dir)
        {
            if (!string.IsNullOrEmpty(Dir) && !Directory.Exists(Dir)) Directory.CreateDirectory(Dir);
        }

        /// <summary>
        /// A new file name in the TEMP folder, starting with Root.
        /// </summary>
        public static string GetTempName(string Root)
        {
            CreateDirectoryIfNotExists("TEMP");
            return Path.Combine("TEMP", Root + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff"));
        }

        public static void StringToFile(string Text, string FileName)
        {
            File.WriteAllText(FileName, Text);
        }

        public static string CreateDirectoryHTML(string Name)
        {
            throw new NotImplementedException("SoltiFile.CreateDirectoryHTML");
        }

        public static List<string> DirToList(string Dir, string Pattern, bool NamesOnly)
        {
            throw new NotImplementedException("SoltiFile.DirToList");
        }

        public static List<string> FileToList(string FileName)
        {
            throw new NotImplementedException("SoltiFile.FileToList");
        }

        public static int FileToStringList(string FileName, List<string> List)
        {
            throw new NotImplementedException("SoltiFile.FileToStringList");
        }

        public static void ReplaceInFile(string FileName, string Old, string New)
        {
            throw new NotImplementedException("SoltiFile.ReplaceInFile");
        }

        public static void ReplaceInFile(string FileName, char Old, char New)
        {
            throw new NotImplementedException("SoltiFile.ReplaceInFile");
        }

        /// <summary>
        /// The separator of a CSV file: whichever of ; tab , | comes most often in its first
        /// line, 0 when there is none.
        /// </summary>
        public static int GetSeparatorCSV(string FileName)
        {
            string line;
            using (StreamReader sr = new StreamReader(FileName)) line = sr.ReadLine() ?? "";
            char best = '\0';
            int max = 0;
            foreach (char c in new char[] { ';', '\t', ',', '|' })
            {
                int n = line.Split(c).Length - 1;
                if (n > max)
                {
                    max = n;
                    best = c;
                }
            }
            return best;
        }

        public static int CSV_InsertColumn(string Source, string Destination, string Name, string Value)
        {
            throw new NotImplementedException("SoltiFile.CSV_InsertColumn");
        }

        public static int CSV_RemoveColumn(string Source, string Destination, int Column)
        {
            throw new NotImplementedException("SoltiFile.CSV_RemoveColumn");
        }

        public static int XCopy(string Source, string Destination, string Pattern, string Exclude, bool SubDirs, bool Overwrite)
        {
            throw new NotImplementedException("SoltiFile.XCopy");
        }
    }
}
