using System;

namespace SoltiLib
{
    public static class SoltiBackup
    {
        const string LAST_BACKUP = "DerniereSauvegarde.txt";

        /// <summary>
        /// True when no backup has been made today.
        /// </summary>
        public static bool CheckLastBackup()
        {
            return Persistant.Get(LAST_BACKUP) != DateTime.Today.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Copies the file to the backup folder of the settings ([DIVERS] Sauvegarde), in a
        /// sub-folder for each day of the week (0 is Sunday), so each copy stays a week. 0 when
        /// it was copied, else 1 after a message.
        /// </summary>
        public static int Sauvegarde(string FileName)
        {
            string folder = System.IO.Path.Combine(CConfig.Sauvegarde, ((int)DateTime.Now.DayOfWeek).ToString());
            try
            {
                System.IO.Directory.CreateDirectory(folder);
                System.IO.File.Copy(FileName, System.IO.Path.Combine(folder, System.IO.Path.GetFileName(FileName)), true);
                Persistant.Set(LAST_BACKUP, DateTime.Today.ToString("yyyy-MM-dd"));
                return 0;
            }
            catch (Exception ex)
            {
                Local.MsgBox("Sauvegarde impossible vers " + folder, "Backup to " + folder + " failed", ex.Message);
                return 1;
            }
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
