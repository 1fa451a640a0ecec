/*
 * Checks the main screen after start-up: an empty start, loading generated CSV data, the display
 * limit, refresh from the database, the logbook tab, and column widths kept across restarts. Each
 * test builds data through a Sandbox, starts the main window and reads its grids by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SODA.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Builds a CSV of Rows articles numbered from A001, each with quantity i*10. For 3 rows
        /// the last line is A003;Article 3;30;B3.
        /// </summary>
        static string Csv(int Rows)
        {
            return "Reference;Designation;Quantite;Emplacement\n" +
                string.Concat(Enumerable.Range(1, Rows).Select(i => "A" + i.ToString("000") + ";Article " + i + ";" + (i * 10) + ";B" + i + "\n"));
        }

        static DataGridView Grid(Sandbox Sb, string Name)
        {
            return Sandbox.Field<DataGridView>(Sb.Screen, Name);
        }

        [Fact]
        public void NewDataThenStartShowsTheRows()
        {
            using (Sandbox sb = new Sandbox())
            {
                sb.Start();
                // With no data the grid is empty. The main window is closed before each new Start.
                Assert.Equal(0, Grid(sb, "DGV1").Rows.Count);
                sb.Main.Close();
                sb.NewData(Csv(3));
                Assert.Equal("3 lignes importées", sb.Messages.Last());

                sb.Start();
                DataGridView grid = Grid(sb, "DGV1");
                Assert.Equal(3, grid.Rows.Count);
                // Newest first: row 0 is A003, the last row imported.
                Assert.Equal("A003", grid.Rows[0].Cells["Reference"].Value);
                Assert.IsType<int>(grid.Rows[0].Cells["ID"].Value);
            }
        }

        [Fact]
        public void DisplayLimitRefreshTabsAndColumnWidths()
        {
            using (Sandbox sb = new Sandbox("DIVERS:Display=5"))
            {
                sb.NewData(Csv(8));
                sb.Start();
                // Display=5 keeps the five highest of the eight rows, newest first.
                Assert.Equal(new[] { "A008", "A007", "A006", "A005", "A004" },
                    Grid(sb, "DGV1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Reference"].Value));
                Grid(sb, "DGV1").Rows[0].Cells["Designation"].Value = "changed";
                // Refresh reloads from the database, so the cell edit, never saved, is replaced by
                // Article 8 again.
                Sandbox.Call(sb.Screen, "buttonRefresh_Click", null, EventArgs.Empty);
                Assert.Equal("Article 8", Grid(sb, "DGV1").Rows[0].Cells["Designation"].Value);

                TabControl tabs = Sandbox.Field<TabControl>(sb.Screen, "tabControl1");
                tabs.SelectedIndex = 1;
                Sandbox.Pump();
                // The logbook grid starts with LID, LogDate, LogType and ID, then the data
                // columns.
                Assert.Equal(new[] { "LID", "LogDate", "LogType", "ID", "Reference" },
                    Grid(sb, "DGV2").Columns.Cast<DataGridViewColumn>().Take(5).Select(c => c.Name));
                tabs.SelectedIndex = 0;
                Sandbox.Pump();

                // A width set by hand survives closing and starting again.
                Grid(sb, "DGV1").Columns["Designation"].Width = 217;
                sb.Main.Close();
                sb.Start();
                Assert.Equal(217, Grid(sb, "DGV1").Columns["Designation"].Width);
            }
        }
    }
}
