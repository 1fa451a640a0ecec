using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SODA
{
    public static class CDatagridSumSODA
    {
        public static decimal Calculate3(DataGridView Grid, List<string> Names, int Col)
        {
            throw new NotImplementedException("CDatagridSumSODA.Calculate3");
        }
    }
}
