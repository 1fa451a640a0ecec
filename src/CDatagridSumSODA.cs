using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SoltiLib;

namespace SODA
{
    public static class CDatagridSumSODA
    {
        /// <summary>
        /// The sum of the column named Names[Col] over the rows of the grid, numbers written with a
        /// comma or a dot; a text that is no number counts 0, as does a column the grid lacks.
        /// </summary>
        public static decimal Calculate3(DataGridView Grid, List<string> Names, int Col)
        {
            DataGridViewColumn column = Col < Names.Count ? Grid.Columns[Names[Col]] : null;
            if (column == null) return 0;
            decimal sum = 0;
            foreach (DataGridViewRow row in Grid.Rows)
                sum += Tools.ConvToDecimal(row.Cells[column.Index].Value);
            return sum;
        }
    }
}
