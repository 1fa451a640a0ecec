using System;
using System.Windows.Forms;

namespace SoltiLib
{
    public static class DGV
    {
        public static int DGV_CopyToCSV2(string FileName, DataGridView Grid, bool Header, string Separator)
        {
            throw new NotImplementedException("DGV.DGV_CopyToCSV2");
        }

        public static object DGV_GetSelectedObject(DataGridView Grid, int Col)
        {
            throw new NotImplementedException("DGV.DGV_GetSelectedObject");
        }

        public static int ExportCSV(string FileName, DataGridView Grid, bool Header, string Separator)
        {
            throw new NotImplementedException("DGV.ExportCSV");
        }

        public static int ExportCSV2(bool Header, string FileName, DataGridView Grid)
        {
            throw new NotImplementedException("DGV.ExportCSV2");
        }
    }
}
