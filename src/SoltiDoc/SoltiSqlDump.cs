using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using SoltiLib;
using SoltiSQL;

namespace SoltiDoc
{
    /// <summary>
    /// Dumps a table of a database as a CSV file.
    /// </summary>
    public static class SoltiSqlDump
    {
        /// <summary>
        /// Writes Dir + Table + ".csv": the column names, then one line a row, ';' between the
        /// values. 0 when it worked, 1 when the table could not be read, 2 when the file could
        /// not be written.
        /// </summary>
        public static int CopyTableToCsv(string Dir, string Connection, string Table)
        {
            LibSQL lib = new LibSQL();
            lib.SetConnexionString(Connection);
            DataTable table = new DataTable();
            int Err = lib.LoadTable("SELECT * FROM " + Table, table);
            lib.Close();
            if (Err != 0)
            {
                CLog.Trace(lib.ErrorMsg);
                return 1;
            }
            List<string> lines = new List<string>();
            lines.Add(string.Join(";", table.Columns.Cast<DataColumn>().Select(c => DGV.Quote(c.ColumnName, ";"))));
            foreach (DataRow row in table.Rows)
                lines.Add(string.Join(";", row.ItemArray.Select(v => DGV.Quote(v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss") : Tools.ConvToString(v), ";"))));
            try
            {
                SoltiFile.CreateDirectoryIfNotExists(Dir);
                Persistant.Set(Dir + Table + ".csv", string.Join("\r\n", lines) + "\r\n");
                return 0;
            }
            catch (Exception ex)
            {
                CLog.Trace(ex.Message);
                return 2;
            }
        }
    }
}
