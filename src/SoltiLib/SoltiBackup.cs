using System;

namespace SoltiLib
{
    public static class SoltiBackup
    {
        public static bool CheckLastBackup()
        {
            throw new NotImplementedException("SoltiBackup.CheckLastBackup");
        }

        public static int Sauvegarde(string FileName)
        {
            throw new NotImplementedException("SoltiBackup.Sauvegarde");
        }

        /// <summary>
        /// Backs up every table of the MySQL database as CSV files in Destination, in a folder
        /// of the day when Daily. Returns the number of tables that could not be written, -1 when
        /// the database could not be read.
        /// </summary>
        public static int BackupWeb(string Connection, bool Daily, string Destination)
        {
            SoltiSQL.LibSQL lib = new SoltiSQL.LibSQL();
            lib.SetConnexionString(Connection);
            System.Collections.Generic.List<object> tables = lib.ExecuteReader("SHOW TABLES");
            lib.Close();
            if (tables == null) return -1;
            string dir = Daily ? System.IO.Path.Combine(Destination, DateTime.Now.ToString("yyyy_MM_dd")) : Destination;
            int errors = 0;
            foreach (object table in tables)
                if (SoltiDoc.SoltiSqlDump.CopyTableToCsv(dir + System.IO.Path.DirectorySeparatorChar, Connection, table.ToString()) != 0) errors++;
            return errors;
        }
    }
}
