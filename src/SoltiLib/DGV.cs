using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SoltiLib
{
    /// <summary>
    /// Grid helpers: selected values and CSV files of the rows.
    /// </summary>
    public static class DGV
    {
        /// <summary>
        /// Writes every row of the grid, with the column headers first when Header is set: 0 when
        /// the file was written, 1 when it could not be.
        /// </summary>
        public static int DGV_CopyToCSV2(string FileName, DataGridView Grid, bool Header, string Separator)
        {
            return Write(FileName, Grid, Grid.Rows.Cast<DataGridViewRow>(), Header, Separator, v => Quote(v, Separator));
        }

        public static int ExportCSV(string FileName, DataGridView Grid, bool Header, string Separator)
        {
            return DGV_CopyToCSV2(FileName, Grid, Header, Separator);
        }

        /// <summary>
        /// Writes the selected rows as a ';' list, a ';' inside a value written '|', as the label
        /// list reads them back. A row counts as selected when one of its cells is (Mono's
        /// SelectAll selects the cells, not the rows, of a grid that selects rows by the header).
        /// </summary>
        public static int ExportCSV2(bool Header, string FileName, DataGridView Grid)
        {
            IEnumerable<DataGridViewRow> rows = Grid.Rows.Cast<DataGridViewRow>()
                .Where(r => r.Selected || r.Cells.Cast<DataGridViewCell>().Any(c => c.Selected)).OrderBy(r => r.Index);
            return Write(FileName, Grid, rows, Header, ";", v => v.Replace(';', '|'));
        }

        static int Write(string FileName, DataGridView Grid, IEnumerable<DataGridViewRow> Rows, bool Header, string Separator, System.Func<string, string> Cell)
        {
            StringBuilder sb = new StringBuilder();
            if (Header)
                sb.AppendLine(string.Join(Separator, Grid.Columns.Cast<DataGridViewColumn>().Select(c => Cell(c.HeaderText))));
            foreach (DataGridViewRow row in Rows)
            {
                if (row.IsNewRow) continue;
                sb.AppendLine(string.Join(Separator, row.Cells.Cast<DataGridViewCell>().Select(c => Cell(Tools.ConvToString(c.Value)))));
            }
            try
            {
                File.WriteAllText(FileName, sb.ToString(), Encoding.UTF8);
                return 0;
            }
            catch (IOException ex)
            {
                Local.MsgBox("Impossible d'écrire " + FileName, "Cannot write " + FileName, ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// A value holding the separator, a quote or a line break is written between quotes.
        /// </summary>
        internal static string Quote(string Value, string Separator)
        {
            if (!Value.Contains(Separator) && !Value.Contains("\"") && !Value.Contains("\n")) return Value;
            return "\"" + Value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// The value of column Col in the first selected row, null when no row is selected or the
        /// column is not in the grid.
        /// </summary>
        public static object DGV_GetSelectedObject(DataGridView Grid, int Col)
        {
            if (Grid.SelectedRows.Count == 0 || Col < 0 || Col >= Grid.ColumnCount) return null;
            return Grid.SelectedRows[0].Cells[Col].Value;
        }
    }
}
