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

        public static int BackupWeb(string Connection, bool Daily, string Destination)
        {
            throw new NotImplementedException("SoltiBackup.BackupWeb");
        }
    }
}
