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

        public static int BackupWeb(string Connection, bool Daily, string Destination)
        {
            throw new NotImplementedException("SoltiBackup.BackupWeb");
        }
    }
}
