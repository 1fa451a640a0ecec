/*
 * Keeps the column widths of a DataGridView across sessions in a TEMP file named after the grid:
 * SaveColWidth4 writes a name=width line per column, and LoadColWidth4 applies each line whose
 * column exists and whose width is a positive number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SoltiLib
{
    /// <summary>
    /// Keeps the column widths of each grid in TEMP\ColWidth_grid.txt, a NAME=WIDTH line a column.
    /// </summary>
    public static class SoltiGrid
    {
        static string FileName(DataGridView Grid)
        {
            return Path.Combine("TEMP", "ColWidth_" + Grid.Name + ".txt");
        }

        public static void LoadColWidth4(DataGridView Grid)
        {
            string file = FileName(Grid);
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                // Splitting at the last '=' keeps names holding '=' whole; eq below 1 means no
                // name, so the line is skipped.
                int eq = line.LastIndexOf('=');
                if (eq < 1) continue;
                DataGridViewColumn col = Grid.Columns[line.Substring(0, eq)];
                int width;
                if (col != null && int.TryParse(line.Substring(eq + 1), out width) && width > 0) col.Width = width;
            }
        }

        public static void SaveColWidth4(DataGridView Grid)
        {
            List<string> lines = new List<string>();
            foreach (DataGridViewColumn col in Grid.Columns) lines.Add(col.Name + "=" + col.Width);
            try
            {
                SoltiFile.CreateDirectoryIfNotExists("TEMP");
                File.WriteAllLines(FileName(Grid), lines);
            }
            catch (Exception ex)
            {
                // A failed write is only traced, never thrown to the caller.
                CLog.Trace(ex.Message);
            }
        }
    }
}
