using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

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

        /// <summary>
        /// Makes the folder Name in the working folder and returns its full path.
        /// </summary>
        public static string CreateDirectoryHTML(string Name)
        {
            CreateDirectoryIfNotExists(Name);
            return Path.GetFullPath(Name);
        }

        /// <summary>
        /// The files of Dir that match Pattern, sorted, by name alone or by full path.
        /// </summary>
        public static List<string> DirToList(string Dir, string Pattern, bool NamesOnly)
        {
            if (!Directory.Exists(Dir)) return new List<string>();
            List<string> files = Directory.GetFiles(Dir, Pattern).Select(f => NamesOnly ? Path.GetFileName(f) : f).ToList();
            files.Sort(StringComparer.OrdinalIgnoreCase);
            return files;
        }

        /// <summary>
        /// The lines of the file that are not blank, trimmed; empty when the file is missing.
        /// </summary>
        public static List<string> FileToList(string FileName)
        {
            List<string> list = new List<string>();
            FileToStringList(FileName, list);
            return list;
        }

        /// <summary>
        /// Adds the lines of the file that are not blank to List: 0, or 1 when the file is missing.
        /// </summary>
        public static int FileToStringList(string FileName, List<string> List)
        {
            if (!File.Exists(FileName)) return 1;
            foreach (string line in Persistant.GetAll(FileName).Split('\n'))
                if (line.Trim().Length > 0) List.Add(line.Trim());
            return 0;
        }

        public static void ReplaceInFile(string FileName, string Old, string New)
        {
            Persistant.Set(FileName, Persistant.GetAll(FileName).Replace(Old, New));
        }

        public static void ReplaceInFile(string FileName, char Old, char New)
        {
            Persistant.Set(FileName, Persistant.GetAll(FileName).Replace(Old, New));
        }

        /// <summary>
        /// The separator of a CSV file: whichever of ; tab , | comes most often in its first
        /// line, 0 when there is none.
        /// </summary>
        public static int GetSeparatorCSV(string FileName)
        {
            string line = ReadLines(FileName).FirstOrDefault() ?? "";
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

        static List<string> ReadLines(string FileName)
        {
            return Persistant.GetAll(FileName).Replace("\r", "").Split('\n').Where(l => l.Length > 0).ToList();
        }

        /// <summary>
        /// Copies the CSV file with one more column at its end: Name in the first line and Value
        /// in the others. Returns the number of lines of data.
        /// </summary>
        public static int CSV_InsertColumn(string Source, string Destination, string Name, string Value)
        {
            string sep = ((char)GetSeparatorCSV(Source)).ToString();
            if (sep == "\0") sep = ";";
            List<string> lines = ReadLines(Source);
            for (int i = 0; i < lines.Count; i++) lines[i] += sep + (i == 0 ? Name : Value);
            Persistant.Set(Destination, string.Join("\r\n", lines) + "\r\n");
            return lines.Count - 1;
        }

        /// <summary>
        /// Copies the CSV file without its column Column (from 0). Returns the number of lines.
        /// </summary>
        public static int CSV_RemoveColumn(string Source, string Destination, int Column)
        {
            char sep = (char)GetSeparatorCSV(Source);
            List<string> lines = ReadLines(Source);
            if (sep != '\0')
                for (int i = 0; i < lines.Count; i++)
                {
                    List<string> cells = lines[i].Split(sep).ToList();
                    if (Column < cells.Count) cells.RemoveAt(Column);
                    lines[i] = string.Join(sep.ToString(), cells);
                }
            Persistant.Set(Destination, string.Join("\r\n", lines) + "\r\n");
            return lines.Count;
        }

        /// <summary>
        /// Copies the files of Source that match Pattern into Destination, made when missing,
        /// with the sub-folders when SubDirs is set, except the files matching Exclude. Returns
        /// the number of files that could not be copied.
        /// </summary>
        public static int XCopy(string Source, string Destination, string Pattern, string Exclude, bool SubDirs, bool Overwrite)
        {
            int errors = 0;
            CreateDirectoryIfNotExists(Destination);
            HashSet<string> skip = new HashSet<string>(Exclude == null ? new string[0] : Directory.GetFiles(Source, Exclude));
            foreach (string f in Directory.GetFiles(Source, Pattern))
            {
                if (skip.Contains(f)) continue;
                try { File.Copy(f, Path.Combine(Destination, Path.GetFileName(f)), Overwrite); }
                catch (IOException) { errors++; }
            }
            if (SubDirs)
                foreach (string d in Directory.GetDirectories(Source))
                {
                    if (Path.GetFullPath(d) == Path.GetFullPath(Destination)) continue;
                    errors += XCopy(d, Path.Combine(Destination, Path.GetFileName(d)), Pattern, Exclude, true, Overwrite);
                }
            return errors;
        }
    }
}
