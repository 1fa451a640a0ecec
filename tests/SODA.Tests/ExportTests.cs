/*
 * Tests the Export button of the main screen. Each test chooses the export kind with ExportChoice,
 * queues the save file and an OK answer, then calls buttonExport_Click, and checks the CSV file,
 * workbook, MySQL tables or FTP folder written. The MySQL tests also run the whole screen on that
 * database: refresh, period search, the daily dump and SoltiBackup.BackupWeb. MySql() drops t_data
 * and t_logbook first, so each of those tests starts with no tables.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using SoltiLib;
using SoltiSQL;
using Xunit;

namespace SODA.Tests
{
    /// <summary>
    /// The Export button (CSV, workbooks, MySQL, web by FTP) and SODA on a MySQL database.
    /// MariaDB and the FTP server are the ones .ci/run starts on 127.0.0.1.
    /// </summary>
    public class ExportTests
    {
        /// <summary>
        /// The leading zero in 0012, the comma in "Ecrou, M6" and the decimal comma in 80,5 are
        /// what the checks below on quoting, text codes and numbers rest on.
        /// </summary>
        const string CSV = "Reference;Designation;Quantite;Emplacement\n0012;Vis inox;120;A1\nA002;Ecrou, M6;300;A2\nA003;Clou;80,5;B1\n";
        const string MYSQL = "Server=127.0.0.1;Database=soda;User ID=soda;Password=soda";
        const string FTP = "ftp://127.0.0.1:2121";

        static DataGridView Grid(Sandbox Sb, string Name)
        {
            return Sandbox.Field<DataGridView>(Sb.Screen, Name);
        }

        static void Export(Sandbox Sb)
        {
            // The handler is called with a null sender, as no button instance is needed.
            Sandbox.Call(Sb.Screen, "buttonExport_Click", null, EventArgs.Empty);
        }

        static LibSQL MySql()
        {
            LibSQL lib = new LibSQL();
            lib.SetConnexionString(MYSQL);
            // Both tables are dropped together; a test that expects an empty grid or exact IDs
            // depends on this.
            Assert.Equal(0, lib.NonQuery("DROP TABLE IF EXISTS t_data, t_logbook"));
            return lib;
        }

        [Fact]
        public void ExportButtonWritesTheGridAsCsv()
        {
            using (Sandbox sb = new Sandbox())
            {
                sb.NewData(CSV);
                sb.Start();
                string file = sb.FilePath("out.csv");
                sb.ExportChoice("radioCsvCol");
                sb.SaveFile(file);
                sb.Answer(DialogResult.OK);
                Export(sb);
                Assert.Equal("Le fichier " + file + " a été créé avec succès", sb.Messages.Last());
                // The grid's order, highest ID first, is kept, ID is the first column, and the
                // comma-separated format quotes any field holding a comma: "80,5" and "Ecrou, M6".
                Assert.Equal(new[] { "ID,Reference,Designation,Quantite,Emplacement", "3,A003,Clou,\"80,5\",B1",
                    "2,A002,\"Ecrou, M6\",300,A2", "1,0012,Vis inox,120,A1" }, File.ReadAllLines(file));
            }
            using (Sandbox sb = new Sandbox("COLUMN:TEXT_ONLY=1"))
            {
                // The TEXT_ONLY column is written as text at each export; the grid keeps its values.
                sb.NewData(CSV);
                // A NULL Reference shows how the text column is written when it has no value.
                new CSODALib().NonQuery("UPDATE t_data SET Reference = NULL WHERE ID = 2");
                sb.Start();
                // The export is run twice and the second file is checked, to show the text marking
                // is not applied a second time.
                foreach (string name in new[] { "1.csv", "2.csv" })
                {
                    sb.ExportChoice("radioCsvSemi");
                    sb.SaveFile(sb.FilePath(name));
                    sb.Answer(DialogResult.OK);
                    Export(sb);
                }
                // Each line is cut at the first ';' after its ID, leaving ID and Reference: a
                // quote is put before each code, and the NULL becomes a lone quote.
                Assert.Equal(new[] { "3;'A003", "2;'", "1;'0012" }, File.ReadAllLines(sb.FilePath("2.csv")).Skip(1).Select(l => l.Substring(0, l.IndexOf(';', 2))));
                Assert.Equal("A003", Grid(sb, "DGV1").Rows[0].Cells[1].Value);
            }
        }

        [Fact]
        public void WorkbooksKeepQuotedTextCodesAndNumbers()
        {
            using (Sandbox sb = new Sandbox())
            {
                sb.NewData(CSV);
                sb.Start();
                CSODALib lib = Sandbox.Field<CSODALib>(sb.Screen, "m_SODA");
                // The semicolon and the double quotes must come through as one cell; refresh puts
                // the new value in the grid before the export.
                Assert.Equal(0, lib.NonQuery("UPDATE t_data SET Designation = 'Vis; \"inox\"' WHERE ID=1"));
                Sandbox.Call(sb.Screen, "buttonRefresh_Click", null, EventArgs.Empty);
                foreach (string ext in new[] { "xls", "xlsx" })
                {
                    string file = sb.FilePath("out." + ext);
                    sb.ExportChoice(ext == "xls" ? "radioXls" : "radioXlsx");
                    sb.SaveFile(file);
                    sb.Answer(DialogResult.OK);
                    Export(sb);
                    using (FileStream fs = File.OpenRead(file))
                    {
                        ISheet sheet = WorkbookFactory.Create(fs).GetSheetAt(0);
                        // LastRowNum counts from zero, so 3 means a header row and three data
                        // rows.
                        Assert.Equal(3, sheet.LastRowNum);
                        Assert.Equal("Designation", sheet.GetRow(0).GetCell(2).StringCellValue);
                        // Row 1 holds ID 3, whose "80,5" is written as the number 80.5.
                        Assert.Equal(80.5, sheet.GetRow(1).GetCell(3).NumericCellValue);
                        IRow first = sheet.GetRow(3);
                        // Row 3 holds ID 1: the code 0012 stays text with its zero, and 120
                        // becomes a number.
                        Assert.Equal("0012", first.GetCell(1).StringCellValue);
                        Assert.Equal("Vis; \"inox\"", first.GetCell(2).StringCellValue);
                        Assert.Equal(120, first.GetCell(3).NumericCellValue);
                    }
                }
            }
        }

        [Fact]
        public void CancelledDialogsWriteNothing()
        {
            using (Sandbox sb = new Sandbox())
            {
                sb.NewData(CSV);
                sb.Start();
                int messages = sb.Messages.Count;
                // The first Cancel closes the export choice itself, and the second closes the
                // dialog that follows a chosen CSV export.
                sb.Answer(DialogResult.Cancel);
                Export(sb);
                sb.ExportChoice("radioCsvSemi");
                sb.Answer(DialogResult.Cancel);
                Export(sb);
                Assert.Equal(messages, sb.Messages.Count);
                // The only CSV in the directory is the new-data file the sandbox wrote.
                Assert.Equal(new[] { sb.FilePath("new-data.csv") }, Directory.GetFiles(sb.Dir, "*.csv"));
            }
        }

        [Fact]
        public void MySqlExportThenTheMainScreenShowsTheMySqlRows()
        {
            LibSQL mysql = MySql();
            using (Sandbox sb = new Sandbox())
            {
                // The backslash checks that the text reaches MySQL without being read as an
                // escape.
                sb.NewData(CSV.Replace("Clou;", "Clou\\acier;"));
                sb.SetIni("DIVERS:Connection=" + MYSQL);
                Format.Init(new System.Collections.Generic.List<string>()); // as the restart after New data
                sb.Start();
                // The emptied MySQL base shows no rows before the export.
                Assert.Equal(0, Grid(sb, "DGV1").Rows.Count);
                sb.ExportChoice("radioMySQL");
                sb.Answer(DialogResult.OK);
                Export(sb);
                Assert.Equal("3 lignes copiées dans la base MySQL", sb.Messages.Last());
                // The value is stored with its backslash, exactly as typed.
                Assert.Equal("Clou\\acier", mysql.GetValue("SELECT Designation FROM t_data WHERE ID=3", true));

                // After refresh the screen reads the MySQL rows, newest first, so 0012 is on row
                // 2.
                Sandbox.Call(sb.Screen, "buttonRefresh_Click", null, EventArgs.Empty);
                DataGridView grid = Grid(sb, "DGV1");
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("0012", grid.Rows[2].Cells["Reference"].Value);
                Assert.Equal("Clou\\acier", grid.Rows[0].Cells["Designation"].Value);
            }
            mysql.Close();
        }

        [Fact]
        public void MySqlMistakesAreShown()
        {
            using (Sandbox sb = new Sandbox())
            {
                sb.NewData(CSV);
                sb.Start();
                sb.ExportChoice("radioMySQL");
                sb.Answer(DialogResult.OK);
                Export(sb);
                // With no Connection setting, the export names the GSM.ini key to fill in.
                Assert.Equal("Indiquez la base MySQL dans GSM.ini: [DIVERS] Connection=", sb.Messages.Last());
            }
            using (Sandbox sb = new Sandbox("DIVERS:Connection=" + MYSQL.Replace("Password=soda", "Password=wrong")))
            {
                // The OK answer is queued before Start, because the connection error is shown
                // while the screen opens.
                sb.Answer(DialogResult.OK);
                sb.Start();
                Assert.StartsWith("Access denied for user 'soda'", sb.Messages.Single());
            }
        }

        [Fact]
        public void MySqlDatabaseTakesNewDataPeriodSearchAndDumps()
        {
            LibSQL mysql = MySql();
            using (Sandbox sb = new Sandbox("DIVERS:Connection=" + MYSQL))
            {
                sb.NewData(CSV);
                sb.Start();
                Assert.Equal(3, Grid(sb, "DGV1").Rows.Count);
                CSODALib lib = Sandbox.Field<CSODALib>(sb.Screen, "m_SODA");
                Assert.Equal(0, lib.InsertLogBook(CSODALib.LogType.New, 1));
                Assert.Equal(0, lib.InsertLogBook(CSODALib.LogType.New, 2));
                // Only the line for ID 2 keeps today's date, and the period search shows only that
                // one.
                Assert.Equal(0, lib.NonQuery("UPDATE t_logbook SET LogDate = '2020-01-01' WHERE ID = 1"));
                Sandbox.Field<TabControl>(sb.Screen, "tabControl1").SelectedIndex = 1;
                Sandbox.Pump();
                Sandbox.Call(sb.Screen, "buttonPeriod_Click", null, EventArgs.Empty);
                DataGridView log = Grid(sb, "DGV2");
                Assert.Equal("Ecrou, M6", log.Rows.Cast<DataGridViewRow>().Single().Cells["Designation"].Value);

                // GestionQuotidienne writes the day's dump to DOC/SODA_yyyy_MM_dd.csv, with rows
                // in ascending ID order and ';' between fields.
                Assert.True(sb.Screen.GestionQuotidienne());
                string[] dump = File.ReadAllLines(Path.Combine(sb.Dir, "DOC", "SODA_" + DateTime.Now.ToString("yyyy_MM_dd") + ".csv"));
                Assert.Equal(new[] { "ID;Reference;Designation;Quantite;Emplacement", "1;0012;Vis inox;120;A1" }, dump.Take(2));

                string backup = Path.Combine(sb.Dir, "backup");
                // BackupWeb writes one CSV per table into a folder named after the day; t_data's
                // file holds a header and three rows.
                Assert.Equal(0, SoltiBackup.BackupWeb(MYSQL, true, backup));
                string day = Path.Combine(backup, DateTime.Now.ToString("yyyy_MM_dd"));
                Assert.Equal(4, File.ReadAllLines(Path.Combine(day, "t_data.csv")).Length);
                Assert.Equal("2;" + DateTime.Today.ToString("yyyy-MM-dd") + " 00:00:00;New;2;A002;Ecrou, M6;300;A2",
                    File.ReadAllLines(Path.Combine(day, "t_logbook.csv"))[2]);
            }
            mysql.Close();
        }

        [Fact]
        public void WebExportSendsTheHtmlFolderByFtp()
        {
            // A random reference keeps the server check from matching a file left by an earlier
            // run.
            string reference = "W" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (Sandbox sb = new Sandbox("DIVERS:HTML_FTP=" + FTP, "DIVERS:HTML_USER=soda", "DIVERS:HTML_PASS=soda", "DIVERS:HTML_URL=http://127.0.0.1/soda"))
            {
                sb.NewData(CSV.Replace("A002", reference));
                sb.Start();
                sb.ExportChoice("radioWeb");
                // The web dialog sends the folder from inside its Then handler and reports the two
                // files sent and their public address before it is closed.
                sb.Then(f =>
                {
                    ((Button)Sandbox.Find(f, c => c.Name == "buttonSend")).PerformClick();
                    Assert.Equal("2 fichiers envoyés", Sandbox.Find(f, c => c.Name == "label1").Text);
                    Assert.Equal("http://127.0.0.1/soda/web3/", Sandbox.Find(f, c => c.Name == "linkLabel1").Text);
                    f.Close();
                    return true;
                });
                Export(sb);
                // The files are read back over FTP with the same user and password, from the web3
                // folder the dialog reported.
                using (WebClient client = new WebClient { Credentials = new NetworkCredential("soda", "soda") })
                {
                    Assert.Contains("2;" + reference + ";Ecrou, M6;300;A2", client.DownloadString(FTP + "/web3/data.csv"));
                    Assert.Equal("<a href=\"data.csv\">DATA</a>", client.DownloadString(FTP + "/web3/index.html"));
                }
            }
        }
    }
}
