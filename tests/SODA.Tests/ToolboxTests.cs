/*
 * Exercises the toolbox windows. This covers importing CSV and Excel files, header rewriting and
 * checks, custom import layouts, column editing, resets, user rights, labels, duplicates, archives
 * and configuration sets. Dialog answers, chosen files and field fills are given to the Sandbox
 * before the click that asks for them, in the order the program asks. Most actions open the expert
 * toolbox through Expert and invoke a private click handler by reflection. Results are checked in
 * the database through Query, in files of the sandbox folder and in the messages shown.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SoltiLib;
using Xunit;

namespace SODA.Tests
{
    /// <summary>
    /// The toolbox, the expert tools and the configuration sets.
    /// </summary>
    public class ToolboxTests
    {
        const string Header = "Reference;Designation;Quantite;Emplacement\n";
        const DialogResult OK = DialogResult.OK, Yes = DialogResult.Yes, No = DialogResult.No;

        static void Click(object Target, string Handler)
        {
            Sandbox.Call(Target, Handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Column names in table order, for comparing schemas.
        /// </summary>
        static string[] Names(DataTable Table)
        {
            return Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
        }

        /// <summary>
        /// First answers whether to replace the data (Yes) or append (No), then gives the file and
        /// any later answers. Only then does it click New in a fresh expert toolbox, which is
        /// disposed after the click.
        /// </summary>
        static void Import(Sandbox Sb, string File, bool Replace, params DialogResult[] Answers)
        {
            Sb.Answer(Replace ? Yes : No);
            Sb.ChooseFile(File);
            foreach (DialogResult a in Answers) Sb.Answer(a);
            using (F_ToolBox2 tools = Sb.Expert()) Click(tools, "buttonNew_Click");
        }

        [Fact]
        public void NewDataFromExcelReplacedThenAppended()
        {
            using (Sandbox sb = new Sandbox())
            {
                // The header has Désignation with an accent, and the table gets the column
                // Designation.
                object[] head = { "Reference", "Désignation", "Quantite", "Emplacement" };
                Import(sb, sb.Workbook("new.xlsx", 1, head, new object[] { "Y1", "Rondelle, M6", 1234.5, "F1" }), true, OK);
                Assert.Equal("1 lignes importées", sb.Messages.Last());
                // Replacing the data leaves a backup, GSM_OLD.mdb.
                Assert.True(File.Exists(sb.FilePath("GSM_OLD.mdb")));
                sb.Start();
                sb.Main.Close();
                Import(sb, sb.Workbook("more.xls", 1, head, new object[] { "X1", "Ecrou é", 5, "E1" }, new object[] { "X2", "Clou", 7, "E2" }), false, OK);
                DataTable t = sb.Query("SELECT * FROM t_data ORDER BY ID");
                Assert.Equal(new[] { "ID", "Reference", "Designation", "Quantite", "Emplacement" }, Names(t));
                Assert.Equal(new[] { "Y1", "X1", "X2" }, Sandbox.Column(t, "Reference"));
                // Quantite is read back as text, with 1234.5 keeping its decimal. The comma inside
                // Rondelle, M6 stays within the designation.
                Assert.Equal(new[] { "1234.5", "5", "7" }, Sandbox.Column(t, "Quantite"));
                Assert.Equal("Ecrou é", t.Rows[1]["Designation"]);
                Assert.Equal("Rondelle, M6", t.Rows[0]["Designation"]);
            }
            using (Sandbox sb = new Sandbox(@"DIVERS:Connection=Provider=Microsoft.Jet.OLEDB.4.0;Data Source=.\base.mdb"))
            {
                // The data elsewhere than in GSM.mdb has no backup: it is replaced only if the user agrees.
                File.Move(sb.FilePath("GSM.mdb"), sb.FilePath("base.mdb"));
                // First run: Yes to both questions, the file, then OK. Second run: Yes then No,
                // which ends in the Sauvegarde impossible message and keeps the single row.
                sb.Answer(Yes);
                sb.Answer(Yes);
                sb.ChooseFile(sb.WriteFile("in.csv", Header + "A1;Vis;1;B1\n"));
                sb.Answer(OK);
                using (F_ToolBox2 tools = sb.Expert()) Click(tools, "buttonNew_Click");
                sb.Answer(Yes);
                sb.Answer(No);
                using (F_ToolBox2 tools = sb.Expert()) Click(tools, "buttonNew_Click");
                Assert.StartsWith("Sauvegarde impossible", sb.Messages.Last());
                Assert.Single(sb.Query("SELECT * FROM t_data").Rows);
            }
        }

        [Fact]
        public void AppendChecksHeaderEmptyLinesAndErrors()
        {
            // After FakeOpener, files the program opens are read back through Opened, as Error.txt
            // is below.
            Sandbox.FakeOpener();
            using (Sandbox sb = new Sandbox())
            {
                sb.NewData(Header + "A1;Vis;1;B1\n");
                sb.Start();
                sb.Main.Close();
                // The same tools refuse a file with an ID column, then take one without it.
                using (F_ToolBox2 tools = sb.Expert())
                {
                    sb.Answer(No);
                    // The header check reports Qte against Quantite, and Z1 is never imported.
                    sb.ChooseFile(sb.WriteFile("bad.csv", "ID;Reference;Designation;Qte;Place\n9;Z1;x;1;y\n"));
                    sb.Answer(OK);
                    Click(tools, "buttonNew_Click");
                    Assert.Equal("Erreur colonne Qte différente de Quantite", sb.Messages.Last());
                    sb.Answer(No);
                    sb.ChooseFile(sb.WriteFile("empty.csv", Header + "C1;Vis;1;C1\n\nC2;Clou;2;C2\n;;;\nC3;Bout;3;C3\n"));
                    foreach (DialogResult a in new[] { OK, Yes, OK }) sb.Answer(a);
                    Click(tools, "buttonNew_Click");
                }
                // Skip(5) drops the messages of the earlier steps, leaving the three of this
                // import. The 4 lines are C1, C2, the empty one and C3.
                Assert.Equal(new[] { "Ligne 3 trop courte: ", "Ligne vide: 5 : \t\t\t\r\nContinuer ?", "4 lignes importées" }, sb.Messages.Skip(5));

                // D2 and D3 have a fifth field, so they are written to Error.txt joined by tabs
                // and that file is opened. Only D1 and D4 are imported.
                Import(sb, sb.WriteFile("err.csv", Header + "D1;Vis;1;D1\nD2;Clou;2;D2;extra\nD3;Bout;3;D3;extra\nD4;Ecrou;4;D4\n"), false, OK, Yes, OK);
                Assert.Equal("2 lignes importées", sb.Messages.Last());
                Assert.Equal(new[] { "D2", "D3" }, File.ReadAllLines(sb.FilePath("Error.txt")).Where(l => l.EndsWith("\textra")).Select(l => l.Substring(0, 2)));
                Assert.Equal("./Error.txt", sb.Opened().Single());
                // All references in ID order after the three imports.
                Assert.Equal(new[] { "A1", "C1", "C2", "", "C3", "D1", "D4" }, Sandbox.Column(sb.Query("SELECT * FROM t_data ORDER BY ID"), "Reference"));
            }
        }

        [Fact]
        public void SeparatorColumnNamesAndHeaderMatch()
        {
            using (Sandbox sb = new Sandbox())
            {
                // The first line has two commas and one semicolon, and the expected separator is
                // the comma.
                Assert.Equal(',', (char)SoltiFile.GetSeparatorCSV(sb.WriteFile("a.csv", "A,B;C,D\n1,2;3,4\n")));
                string one = sb.WriteFile("one.csv", "Reference\nA1\n");
                // A single-column file gives 0, and importing it as a replacement leaves no t_data
                // table.
                Assert.Equal(0, SoltiFile.GetSeparatorCSV(one));
                Import(sb, one, true);
                Assert.False(new CSODALib().CheckTableExistance("t_data"));

                // Headers are rewritten as listed below: the accent is dropped, punctuation and
                // spaces turn into underscores, Date gets a trailing underscore and the number
                // 2024 a leading C.
                sb.NewData("ID;Réf. article;Date;2024;Prix (HT)\n7;A1;01/02/2024;x;9,5\n");
                sb.Start();
                sb.Main.Close();
                // Two columns are fewer than four, so a warning is shown, yet A2 is still appended
                // with an empty price.
                Import(sb, sb.WriteFile("short.csv", "Réf. article;Date\nA2;03/04/2024\n"), false, OK, OK);
                Assert.Equal("Moins de 4 colonnes dans la première ligne!", sb.Messages[sb.Messages.Count - 2]);
                // The header comparison is case-sensitive: ref__article fails against
                // Ref__article, and A3 is not added.
                Import(sb, sb.WriteFile("case.csv", "ref. article;Date\nA3;x\n"), false, OK, OK);
                Assert.Equal("Erreur colonne ref__article différente de Ref__article", sb.Messages.Last());
                DataTable t = sb.Query("SELECT * FROM t_data ORDER BY ID");
                Assert.Equal(new[] { "ID", "Ref__article", "Date_", "C2024", "Prix___HT__" }, Names(t));
                Assert.Equal(new[] { "A1", "A2" }, Sandbox.Column(t, "Ref__article"));
                // The price stays the text 9,5, with no conversion to a number.
                Assert.Equal(new[] { "9,5", "" }, Sandbox.Column(t, "Prix___HT__"));
            }
        }

        [Fact]
        public void GalridorLotAndZalrenoDepartments()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=GALRIDOR"))
            {
                // With this custom setting, an import shows a count first and adds a Lot column
                // set to 001 on each row.
                Import(sb, sb.WriteFile("in.csv", Header + "A1;Vis;1;B1\nA2;Clou;2;B2\n"), true, OK, OK);
                Assert.Equal(new[] { "2 lignes", "2 lignes importées" }, sb.Messages.Skip(1));
                Assert.Equal(new[] { "001", "001" }, Sandbox.Column(sb.Query("SELECT * FROM t_data"), "Lot"));
            }
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=ZALRENO"))
            {
                // A title row of 13 cells. The data rows below have 19 cells, and a null row, a
                // Cut row and a Total row are mixed in, none of which becomes a record.
                object[] title = Enumerable.Repeat((object)"", 13).ToArray();
                title[0] = "Livraisons";
                Func<string, string, string, object[]> line = (da, name, supplier) =>
                    new object[] { "model", "", "Simple 1P", 2, 0, 142886, "4121330", 40, 9269.3, 0, da, "", "F1", name, supplier, "a", "b", 40, "PCE" };
                string xls = sb.Workbook("z.xls", 2, title, line("HG1", "Vis 6.5", "ACME"), null, line("HG2", "Ecrou", "BOLT"), new object[] { "model", "", "Cut", "HG9" },
                    new object[] { "", "", "Total", "", "", "", "", "", "", "", "", "", "", "Total" }, line("HG3", "Vis 6.5", "ACME"));
                // The counter file VRD.txt holds 41, and VRD and CEA are picked in the list box.
                Persistant.Set("VRD.txt", "41");
                sb.Answer(Yes);
                sb.ChooseFile(xls);
                sb.Fill("listBox1", "VRD");
                sb.Fill("listBox1", "CEA");
                sb.Answer(OK);
                using (F_ToolBox2 tools = sb.Expert()) Click(tools, "buttonNew_Click");
                DataTable t = sb.Query("SELECT * FROM t_data ORDER BY ID");
                Assert.Equal(new[] { "ID", "NbrColis", "NoDA", "NoFacture", "Barcode", "Designation", "Fournisseur", "Unite", "Quantite", "Fichier" }, Names(t));
                Assert.Equal(new[] { "HG1", "HG2", "HG3" }, Sandbox.Column(t, "NoDA"));
                // The expected barcodes are 42 for HG1 and HG3, which share designation and
                // supplier, and 1 for HG2.
                Assert.Equal(new[] { "42", "1", "42" }, Sandbox.Column(t, "Barcode"));
                // Each row records the path of the workbook it came from.
                Assert.Equal(xls, t.Rows[0]["Fichier"]);
                Assert.Equal("40|PCE", Sandbox.Column(t, "Quantite")[0] + "|" + Sandbox.Column(t, "Unite")[0]);
                Assert.Equal("3 lignes importées", sb.Messages.Last());
            }
        }

        [Fact]
        public void ColumnsAddedRenamedRetypedDeleted()
        {
            using (Sandbox sb = new Sandbox())
            {
                sb.NewData(Header + "A1;Vis;10;B1\nA2;Clou;20;B2\n");
                sb.Start();
                using F_ToolBox2 tools = sb.Expert();
                sb.Fill("textBox1", "Couleur");
                Click(tools, "buttonNewColumn_Click_1");
                // A new article from a row of the grid not yet refreshed.
                Sandbox.Field<DataGridView>(sb.Screen, "DGV1").Rows[0].Selected = true;
                // The add is cancelled and creates no row, as the two Teinte values below show.
                sb.Answer(DialogResult.Cancel);
                Click(sb.Screen, "buttonAdd_Click");
                Click(sb.Screen, "buttonRefresh_Click");
                Assert.Equal("Couleur", Sandbox.Field<DataGridView>(sb.Screen, "DGV1").Columns[5].Name);
                // Row 2 gets a colour, so the rename can be seen to keep the data.
                new CSODALib().NonQuery("UPDATE t_data SET Couleur = 'Rouge' WHERE ID = 2");

                sb.Fill("comboBox1", "Couleur");
                sb.Fill("textBox1", "Teinte");
                Click(tools, "buttonRename_Click");
                sb.Fill("comboBox1", "Quantite");
                sb.Fill("textBox1", "DOUBLE");
                Click(tools, "buttonChangeTypeColumn_Click");
                sb.Fill("comboBox1", "Emplacement");
                Click(tools, "buttonDeleteColumn_Click");

                DataTable t = sb.Query("SELECT * FROM t_data ORDER BY ID");
                Assert.Equal(new[] { "ID", "Reference", "Designation", "Quantite", "Teinte" }, Names(t));
                Assert.Equal(new[] { "", "Rouge" }, Sandbox.Column(t, "Teinte"));
                Assert.Equal(typeof(double), t.Columns["Quantite"].DataType);
                // The Format names follow the table. After its four own columns, the logbook
                // repeats the data columns other than ID.
                Assert.Equal(Names(t), Format.GetNames());
                Assert.Equal(Names(t).Skip(1), Names(sb.Query("SELECT * FROM t_logbook")).Skip(4));
            }
        }

        [Fact]
        public void QuantitiesLogbookAndCustomDataCleared()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=GORILLA"))
            {
                sb.NewData(Header + "A1;Vis;10;B1\nA2;Clou;20;B2\n");
                sb.Start();
                CSODALib lib = new CSODALib();
                // One New logbook entry for ID 1, so the clearing below has something to remove.
                lib.InsertLogBook(CSODALib.LogType.New, 1);
                lib.Close();
                using F_ToolBox2 tools = sb.Expert();
                // Yes then Yes sets every quantity to -1, while Yes then No sets it to 0.
                sb.Answer(Yes);
                sb.Answer(Yes);
                Click(tools, "buttonReset_Click");
                Assert.Equal(new[] { "-1", "-1" }, Sandbox.Column(sb.Query("SELECT * FROM t_data"), "Quantite"));
                sb.Answer(Yes);
                sb.Answer(No);
                Click(tools, "buttonReset_Click");
                Assert.Equal(new[] { "0", "0" }, Sandbox.Column(sb.Query("SELECT * FROM t_data"), "Quantite"));

                sb.Answer(Yes);
                Click(tools, "buttonClear_Click");
                Assert.Empty(sb.Query("SELECT * FROM t_logbook").Rows);

                sb.Answer(Yes);
                // After the first clear, an insert into t_custom affects no row. After the second
                // clear, the table reads back empty.
                Click(tools, "buttonClearCustom_Click");
                Assert.Equal(0, new CSODALib().NonQuery("INSERT INTO t_custom (CodeBarres) VALUES ('X1')"));
                sb.Answer(Yes);
                Click(tools, "buttonClearCustom_Click");
                Assert.Empty(sb.Query("SELECT * FROM t_custom").Rows);
                Assert.Equal("Supprimer les données spécifiques", sb.Messages.Last());
            }
        }

        [Fact]
        public void RightsStoredPerUserHideTheButtons()
        {
            using (Sandbox sb = new Sandbox("DIVERS:Login=1"))
            {
                sb.NewData(Header + "A1;Vis;10;B1\n");
                // In the admin window, the first user gets every right but the first and the
                // second user only Tools. Both are saved with the same password, and the window is
                // then cancelled.
                sb.Then(f =>
                {
                    CheckedListBox rights = (CheckedListBox)Sandbox.Named(f, "checkedListBoxRights");
                    Sandbox.Named(f, "textBoxUser").Text = "paul";
                    Sandbox.Named(f, "textBoxPassword").Text = "pw";
                    for (int i = 1; i < rights.Items.Count; i++) rights.SetItemChecked(i, true);
                    Sandbox.Press(f, "buttonSave");
                    Sandbox.Named(f, "textBoxUser").Text = "anne";
                    for (int i = 0; i < rights.Items.Count; i++) rights.SetItemChecked(i, (string)rights.Items[i] == "Tools");
                    Sandbox.Press(f, "buttonSave");
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                });
                using (F_ToolBox2 tools = sb.Expert()) Click(tools, "buttonAdmin_Click");
                // 16382 is bits 1 to 13 set and 512 is bit 9, matching the items checked for each
                // user.
                Assert.Equal(new[] { "paul\tpw\t16382", "anne\tpw\t512" }, File.ReadAllLines(sb.FilePath("Common.dll")));

                // Two logins are queued: the bad password brings the error, answered with OK, then
                // the right password.
                sb.Fill("comboBoxUser", "paul", "textBoxPassword", "bad");
                sb.Answer(OK);
                sb.Fill("comboBoxUser", "paul", "textBoxPassword", "pw");
                sb.Start();
                Assert.Equal("Mot de passe incorrect", sb.Messages.Last());
                // With the rights saved for the first user, the export button is hidden and the
                // toolbox button shown.
                Assert.False(Sandbox.Named(sb.Screen, "button_Export").Visible);
                Assert.True(Sandbox.Named(sb.Screen, "buttonToolBox").Visible);
                Assert.Equal("paul", CConfig.LoginUser);
                // No Logout key: the logout timer never ends the program.
                for (int i = 0; i < 3; i++) Sandbox.Call(sb.Screen, "Timer1_Tick", null, EventArgs.Empty);
                Sandbox.Pump();
                Assert.True(sb.Main.Visible);
            }
        }

        [Fact]
        public void QuitAtTheLoginWindowEndsTheProgram()
        {
            using (Sandbox sb = new Sandbox("DIVERS:Login=1"))
            {
                File.WriteAllText(sb.FilePath("Common.dll"), "paul\tpw\t16382\r\n");
                // Runs the program as a separate mono process in the sandbox folder, so its exit
                // can be awaited from the test.
                var start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SODA.exe") + "\"") { WorkingDirectory = sb.Dir, UseShellExecute = false };
                using (System.Diagnostics.Process soda = System.Diagnostics.Process.Start(start))
                {
                    string quit = "";
                    // Polls xdotool up to 300 times, 100 ms apart, for a visible window titled
                    // exactly Quitter. The sleep sits in the loop's step part, so it follows each
                    // failed search.
                    for (int i = 0; i < 300 && quit == ""; i++, System.Threading.Thread.Sleep(100))
                        quit = Sandbox.Run("xdotool", "search --onlyvisible --name ^Quitter$").Split('\n')[0].Trim();
                    // Clicks at 10,10 inside that window, then allows 10 s for the process to
                    // exit. It is killed before the assertion so no process is left running.
                    Sandbox.Run("xdotool", "mousemove --window " + quit + " 10 10 click 1");
                    bool ended = soda.WaitForExit(10000);
                    if (!ended) soda.Kill();
                    Assert.True(ended);
                }
            }
        }

        [Fact]
        public void ToolboxLabelLayoutDuplicatesExpertAndArchive()
        {
            Sandbox.FakeOpener();
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=Valmefen"))
            {
                // A1 appears twice and B2 once, so one duplicate is expected.
                sb.NewData(Header + "A1;Vis;1;B1\nA1;Clou;2;B2\nB2;Ecrou;3;B3\n");
                sb.Start();
                // The toolbox opened from the main screen is checked for the Archive button and
                // cancelled. A separate instance, given the main grid, takes the clicks.
                sb.Then(f =>
                {
                    Assert.True(Sandbox.Named(f, "buttonArchive").Visible);
                    f.DialogResult = DialogResult.Cancel;
                    return f is F_ToolBox1;
                });
                Click(sb.Screen, "buttonToolBox_Click");
                using F_ToolBox1 box = new F_ToolBox1 { m_GridFromParent = Sandbox.Field<DataGridView>(sb.Screen, "DGV1") };
                box.Show();
                // These callbacks answer the label-layout window and then the expert toolbox. The
                // two list fills are taken, in order, by the two archive clicks.
                sb.Then(f =>
                {
                    Sandbox.Find(f, c => c is TextBox).Text = "[ETIQUETTE]\r\nLINE1=2\r\nLINE2=1\r\n[LABEL]\r\nFORMAT=2";
                    Sandbox.Press(f, "buttonSave");
                    return true;
                });
                sb.Then(f => { Assert.IsType<F_ToolBox2>(f); f.DialogResult = DialogResult.Cancel; return true; });
                sb.Fill("listBox1", "Excel (.csv)");
                sb.Fill("listBox1", "Access (.mdb)");
                sb.Answer(OK);
                foreach (string click in new[] { "buttonLabel_Click", "buttonExpert_Click", "ButtonDoubles_Click", "buttonArchive_Click", "buttonArchive_Click" })
                    Click(box, click);

                // The saved layout text ends up in the configuration as LINE1=2 and FORMAT=2.
                Assert.Equal(2, CConfig.GetIntValue("ETIQUETTE", "LINE1", 0));
                Assert.Equal("2", CConfig.GetValue("LABEL", "FORMAT"));
                Assert.Equal("3", CConfig.GetValue("COLUMN", "QUANTITY"));
                Assert.Equal(new[] { "1 doublons trouvés", "A1" }, File.ReadAllLines(sb.FilePath("doublons.txt")));
                Assert.Equal("./doublons.txt", sb.Opened().Single());
                // Archives go under DOC, named with today's date as dd_MM_yyyy followed by
                // _ARCHIVE. There is one .csv of three lines and one .mdb.
                string archive = sb.FilePath(Path.Combine("DOC", DateTime.Now.ToString("dd_MM_yyyy") + "_ARCHIVE"));
                Assert.Equal(3, File.ReadAllLines(archive + ".csv").Length);
                Assert.True(File.Exists(archive + ".mdb"));
                Assert.StartsWith("Enregistrement réussi", sb.Messages.Last());
            }
        }

        [Fact]
        public void ConfigurationSetsSavedStartedAndLanguage()
        {
            using (Sandbox sb = new Sandbox("CONFIG:RUN=sets", "CONFIG:MESSAGES=lang"))
            {
                Directory.CreateDirectory(sb.FilePath("lang"));
                // An English message file that is expected to be copied to Messages.txt once
                // English is chosen.
                File.WriteAllText(sb.FilePath("lang/Messages_US.txt"), "Zero\nOne\n");
                sb.NewData(Header + "A1;Vis;1;B1\n");
                Sandbox.Pump();
                using Timer timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    F_SelectConfig f = Application.OpenForms.OfType<F_SelectConfig>().Single();
                    Sandbox.Named(f, "comboBox1").Text = "full";
                    Click(f, "buttonSave_Click");
                    // The set named empty is copied from the GSM_OLD backups, and starting it
                    // leaves no t_data table, as asserted below.
                    File.Copy(sb.FilePath("GSM_OLD.mdb"), sb.FilePath("sets/empty.mdb"));
                    File.Copy(sb.FilePath("GSM_OLD.ini"), sb.FilePath("sets/empty.ini"));
                    Sandbox.Field<RadioButton>(f, "radioButtonEnglish").Checked = true;
                    Sandbox.Named(f, "comboBox1").Text = "empty";
                    sb.Answer(Yes);
                    Click(f, "buttonStart_Click");
                };
                timer.Start();
                // Program.Main is private and static, so it is reached by reflection and called
                // with the CONFIG argument.
                typeof(F_Main).Assembly.GetType("SODA.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new[] { "CONFIG" } });

                Assert.True(File.Exists(sb.FilePath("sets/full.mdb")));
                Assert.Contains("RUN=sets", File.ReadAllText(sb.FilePath("sets/full.ini")));
                Assert.Equal("Zero\nOne\n", File.ReadAllText(sb.FilePath("Messages.txt")));
                Assert.Equal("EN", Persistant.Get("language.txt"));
                Assert.False(new CSODALib().CheckTableExistance("t_data"));
                // After Main returns, the argument list of SoltiProcess is empty.
                Assert.Empty(SoltiProcess.m_Arguments);
            }
        }
    }
}
