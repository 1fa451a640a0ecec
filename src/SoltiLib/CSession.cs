using System;
using System.Collections.Generic;
using System.IO;

namespace SoltiLib
{
    /// <summary>
    /// Changes keys of a settings file ([SECTION] lines followed by KEY=VALUE lines) and writes
    /// it back with its other lines as they were.
    /// </summary>
    public class CSession
    {
        string m_FileName = null;
        List<string> m_Lines = new List<string>();

        /// <summary>
        /// Reads the file: 0 when it was read, 1 when it is missing.
        /// </summary>
        public int Open(string FileName)
        {
            m_FileName = FileName.Replace('\\', Path.DirectorySeparatorChar);
            m_Lines = new List<string>(Persistant.GetAll(m_FileName).Replace("\r", "").Split('\n'));
            if (m_Lines[m_Lines.Count - 1].Length == 0) m_Lines.RemoveAt(m_Lines.Count - 1);
            return File.Exists(m_FileName) ? 0 : 1;
        }

        /// <summary>
        /// The value of the key, or null when the key is missing.
        /// </summary>
        public string Get(string Section, string Key)
        {
            int line = FindKey(Section, Key);
            return line < 0 ? null : m_Lines[line].Substring(m_Lines[line].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Gives the key its value; a missing key is added at the end of its section, a missing
        /// section at the end of the file.
        /// </summary>
        public void Set(string Section, string Key, string Value)
        {
            int line = FindKey(Section, Key);
            if (line >= 0)
            {
                m_Lines[line] = Key + "=" + Value;
                return;
            }
            int start = FindSection(Section);
            if (start < 0)
            {
                m_Lines.Add("[" + Section + "]");
                m_Lines.Add(Key + "=" + Value);
                return;
            }
            int end = start + 1;
            while (end < m_Lines.Count && !m_Lines[end].TrimStart().StartsWith("[")) end++;
            while (end > start + 1 && m_Lines[end - 1].Trim().Length == 0) end--;
            m_Lines.Insert(end, Key + "=" + Value);
        }

        /// <summary>
        /// Writes the file: 0 when it was written, else 1.
        /// </summary>
        public int Save()
        {
            try
            {
                File.WriteAllText(m_FileName, string.Join("\r\n", m_Lines) + "\r\n");
                return 0;
            }
            catch (Exception ex)
            {
                CLog.Trace(ex.Message);
                return 1;
            }
        }

        int FindSection(string Section)
        {
            return m_Lines.FindIndex(l => l.Trim().Equals("[" + Section + "]", StringComparison.OrdinalIgnoreCase));
        }

        int FindKey(string Section, string Key)
        {
            int start = FindSection(Section);
            if (start < 0) return -1;
            for (int i = start + 1; i < m_Lines.Count && !m_Lines[i].TrimStart().StartsWith("["); i++)
            {
                int eq = m_Lines[i].IndexOf('=');
                if (eq > 0 && m_Lines[i].Substring(0, eq).Trim().Equals(Key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
