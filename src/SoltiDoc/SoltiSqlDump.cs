using System;

namespace SoltiDoc
{
    public static class SoltiSqlDump
    {
        public static int CopyTableToCsv(string Dir, string Connection, string Table)
        {
            throw new NotImplementedException("SoltiSqlDump.CopyTableToCsv");
        }
    }
}
