using System;
using System.Collections.Generic;

namespace SODA
{
    /// <summary>
    /// The columns of t_data: their names, their types (COLUMN settings), their totals and the
    /// columns that the settings give a role (barcode, quantity, place, status, task).
    /// </summary>
    public static class Format
    {
        static List<string> m_Names = new List<string>();
        public static List<string> m_Type = new List<string>();
        public static List<char> m_Total = new List<char>();
        public static List<string> m_NameLogbook = new List<string>();

        public static string Barcode, Quantite, Place, Status1, Status2, Status3, LText, Task1, Task2;
        public static int ColBarCode = -1, ColQty = -1, ColPlace = -1, ColStatus1 = -1, ColStatus2 = -1,
            ColStatus3 = -1, ColLText = -1, ColTask1 = -1, ColTask2 = -1;

        /// <summary>
        /// Starts a new format with these column names; types and totals are added after.
        /// </summary>
        public static void Init(List<string> Names)
        {
            m_Names = new List<string>(Names);
            m_Type.Clear();
            m_Total.Clear();
        }

        public static int NbCol
        {
            get { return m_Names.Count; }
        }

        public static List<string> GetNames()
        {
            return m_Names;
        }

        /// <summary>
        /// The name of column Col of t_data or t_logbook; null when there is none.
        /// </summary>
        public static string NameCol(int Col, string Table)
        {
            List<string> names = Table == "t_logbook" ? m_NameLogbook : m_Names;
            if (names == null || Col < 0 || Col >= names.Count) return null;
            return names[Col];
        }

        /// <summary>
        /// The index of the column named Name (any case), -1 when there is none.
        /// </summary>
        public static int GetNumColumn(string Name)
        {
            return m_Names.FindIndex(n => string.Equals(n, Name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The data columns, without the ID key.
        /// </summary>
        public static List<string> getListColumns()
        {
            return m_Names.FindAll(n => !IsID(n));
        }

        static bool IsID(string Name)
        {
            return string.Equals(Name, "ID", StringComparison.OrdinalIgnoreCase);
        }

        public static void InsertColumn(string Name, string Type)
        {
            m_Names.Add(Name);
            m_Type.Add(Type);
            m_Total.Add('!');
        }

        public static void DeleteColumn(string Name)
        {
            int n = GetNumColumn(Name);
            if (n < 0) return;
            m_Names.RemoveAt(n);
            if (n < m_Type.Count) m_Type.RemoveAt(n);
            if (n < m_Total.Count) m_Total.RemoveAt(n);
        }

        /// <summary>
        /// "A,B,C": the data columns for an INSERT into t_data or t_logbook.
        /// </summary>
        public static string GetInsertLabels()
        {
            return string.Join(",", getListColumns());
        }

        /// <summary>
        /// ", A VARCHAR(128), B VARCHAR(128)": the data columns that t_logbook keeps.
        /// </summary>
        public static string GetCreateLabelsForLogs()
        {
            string res = "";
            foreach (string name in getListColumns())
                res += ", " + name + " VARCHAR(128)";
            return res;
        }
    }
}
