/*
 * Exercises the main stock screen on data imported from a semicolon CSV: quick and per-column
 * searches, adding, editing and deleting articles, the logbook tab, totals and cell colours. Made
 * applies the column types and workflow colours, imports the data and starts the screen. The
 * helpers reach private fields by name and read database values through a new CSODALib that is
 * closed after each query. Grid rows come newest first, so C001 is row 0 and A001 is row 4.
 * Results are checked through the Reference column, the messages, and t_data or t_logbook.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GsmLib;
using SoltiLib;
using Xunit;

namespace SODA.Tests
{
    /// <summary>
    /// The main screen's searches, articles, logbook, totals and colours, on tables made by the program's import.
    /// </summary>
    public class MainScreenTests
    {
        /// <summary>
        /// Five articles. Prix mixes comma and dot decimals and one Statut is "En Stock" in mixed
        /// case; the totals and colours below depend on both. Lot groups the rows as 1, 1, 2, 2, 3.
        /// </summary>
        const string CSV = "Reference;Designation;Quantite;Emplacement;Prix;Statut;Arrivee;Notes;Lot\n" +
            "A001;Vis inox;120;A1;0,5;EN STOCK;02/12/2026;Boite de 100;1\n" +
            "A002;Ecrou M6;300;A2;0.25;EN COMMANDE;05/12/2026;;1\n" +
            "B001;Clou acier;80;B1;0,1;EN STOCK;08/12/2026;Paquet;2\n" +
            "B002;Rondelle;45;B1;0,05;LIVREE;10/12/2026;;2\n" +
            "C001;Cheville;12;C3;1,2;En Stock;11/12/2026;Sachet;3\n";

        /// <summary>
        /// Column types by index, and two workflow states with their colours; STATUS1=6 ties the
        /// workflow to column 6, Statut.
        /// </summary>
        static readonly string[] TYPES = { "COLUMN:STATUS1=6", "COLUMN:3=REAL", "COLUMN:4=LIST", "COLUMN:5=REAL", "COLUMN:6=LISTB",
            "COLUMN:7=DATE", "COLUMN:8=LTEXT", "COLUMN:9=INT", "WORKFLOW1:1=EN COMMANDE;Orange", "WORKFLOW1:2=EN STOCK;Lime" };

        static Sandbox Made(params string[] Ini)
        {
            // The caller's settings are appended after TYPES, adding to those defaults.
            Sandbox sb = new Sandbox(TYPES.Concat(Ini).ToArray());
            sb.NewData(CSV);
            sb.Start();
            return sb;
        }

        static object Value(string Sql)
        {
            // Opens its own connection for each query and closes it, so no connection stays open
            // between asserts.
            CSODALib lib = new CSODALib();
            object v = lib.GetValue(Sql, true);
            lib.Close();
            return v;
        }

        static T Get<T>(Sandbox Sb, string Name)
        {
            return Sandbox.Field<T>(Sb.Screen, Name);
        }

        static void Tab(Sandbox Sb, int Index)
        {
            // Pump lets the tab-change handlers run before the test reads that tab's grid.
            Get<TabControl>(Sb, "tabControl1").SelectedIndex = Index;
            Sandbox.Pump();
        }

        static void Save(F_Modif Form)
        {
            Sandbox.Call(Form, "buttonSave_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void QuickSearchAndOrRemembered()
        {
            using (Sandbox sb = Made())
            {
                ComboBox box1 = Get<ComboBox>(sb, "comboBoxSearch1");
                ComboBox box2 = Get<ComboBox>(sb, "comboBoxSearch2");
                // Enter in the first box searches on it alone: "B0" keeps B002 and B001.
                box1.Text = "B0";
                Sandbox.Raise(box1, "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.Equal(new[] { "B002", "B001" }, sb.Column("Reference"));

                // With AND the second box narrows the result: only B001 matches B0 and is in
                // stock, since B002 is LIVREE.
                Get<CheckBox>(sb, "checkBoxSearchAnd").Checked = true;
                box2.Text = "STOCK";
                sb.Click("buttonSearch_Click");
                Assert.Equal(new[] { "B001" }, sb.Column("Reference"));

                // With OR, C3 adds C001 to the B0 rows.
                Get<CheckBox>(sb, "checkBoxSearchOr").Checked = true;
                box2.Text = "C3";
                sb.Click("buttonSearch_Click");
                Assert.Equal(new[] { "C001", "B002", "B001" }, sb.Column("Reference"));

                // Empty boxes bring back all five rows.
                box1.Text = box2.Text = "";
                sb.Click("buttonSearch_Click");
                Assert.Equal(5, sb.Grid().Rows.Count);

                // After a restart the searched texts are in the boxes' lists, and the second box
                // keeps its last text.
                sb.Main.Close();
                sb.Start();
                Assert.Equal("B0", Get<ComboBox>(sb, "comboBoxSearch1").Items[0]);
                Assert.Equal("C3", Get<ComboBox>(sb, "comboBoxSearch2").Text);
                Assert.Contains("STOCK", Get<ComboBox>(sb, "comboBoxSearch2").Items.Cast<string>());
            }
        }

        [Fact]
        public void SoltiThirdBoxAndObnevanLot()
        {
            // SOLTI adds a third box joined with AND: "0", STOCK and Paquet leave only B001.
            using (Sandbox sb = Made("SODA:CUSTOM=SOLTI"))
            {
                Get<CheckBox>(sb, "checkBoxSearchAnd").Checked = true;
                Get<ComboBox>(sb, "comboBoxSearch1").Text = "0";
                Get<ComboBox>(sb, "comboBoxSearch2").Text = "STOCK";
                Get<ComboBox>(sb, "comboBoxSearch3").Text = "Paquet";
                sb.Click("buttonSearch_Click");
                Assert.Equal(new[] { "B001" }, sb.Column("Reference"));
            }
            using (Sandbox sb = Made("SODA:CUSTOM=OBNEVAN"))
            {
                ComboBox lot = Get<ComboBox>(sb, "comboBoxCustom");
                // OBNEVAN fills the lot box with TOUS, then the lots in descending order.
                Assert.Equal(new[] { "TOUS", "3", "2", "1" }, lot.Items.Cast<string>());
                lot.Text = "1";
                Get<ComboBox>(sb, "comboBoxSearch1").Text = "0";
                sb.Click("buttonSearch_Click");
                Assert.Equal(new[] { "A002", "A001" }, sb.Column("Reference"));
                lot.Text = "TOUS";
                sb.Click("buttonSearch_Click");
                Assert.Equal(5, sb.Grid().Rows.Count);

                // A new article's barcode starts with the folder number, which goes up once it is made.
                File.WriteAllText(sb.FilePath("Dossier.txt"), "41");
                // The form's first value is read before saving, once the barcode has been filled
                // in.
                string barcode = null;
                sb.ThenLater(f =>
                {
                    barcode = ((F_Modif)f).GetValue(0);
                    Save((F_Modif)f);
                });
                sb.Click("buttonAdd_Click");
                // 41 from Dossier.txt followed by SAV; after the save the counter reads 42 and the
                // logbook holds a New line.
                Assert.Equal("41SAV", barcode);
                Assert.Equal(42, Persistant.GetInt("Dossier.txt"));
                Assert.Equal("New", Value("SELECT LogType FROM t_logbook WHERE Reference = '41SAV'"));
            }
        }

        [Fact]
        public void ColumnBoxesAndAllCriteria()
        {
            // Search=1 gives one search box per column; the import has only nine columns, so a
            // tenth box stays hidden.
            using (Sandbox sb = Made("SODA:Search=1"))
            {
                UC_Search reference = Get<UC_Search>(sb, "uC_Search1");
                UC_Search place = Get<UC_Search>(sb, "uC_Search4");
                UC_Search status = Get<UC_Search>(sb, "uC_Search6");
                Assert.Equal("Reference", reference.GetLabel());
                Assert.False(Get<UC_Search>(sb, "uC_Search10").Visible);

                // A box's own button searches on that column alone.
                reference.comboBox1.Text = "B0";
                reference.button1.PerformClick();
                Assert.Equal(new[] { "B002", "B001" }, sb.Column("Reference"));

                // The multiple search joins every filled box: B0 and STOCK give B001.
                status.comboBox1.Text = "STOCK";
                sb.Click("buttonMultiple_Click_1");
                Assert.Equal(new[] { "B001" }, sb.Column("Reference"));

                reference.comboBox1.Text = status.comboBox1.Text = "";
                // "&" joins alternatives: A1&C3 brings the rows at A1 and those at C3.
                place.comboBox1.Text = "A1&C3";
                sb.Click("buttonMultiple_Click_1");
                Assert.Equal(new[] { "C001", "A001" }, sb.Column("Reference"));
                // NOT excludes: every row that is not at B1.
                place.comboBox1.Text = "NOT B1";
                sb.Click("buttonMultiple_Click_1");
                Assert.Equal(new[] { "C001", "A002", "A001" }, sb.Column("Reference"));

                // With every box empty the search asks for criteria, so an OK is set up first.
                place.comboBox1.Text = "";
                sb.Answer(DialogResult.OK);
                sb.Click("buttonMultiple_Click_1");
                Assert.Equal("Saisissez les critères de votre recherche", sb.Messages.Last());

                // Texts searched come back in the box, unless it keeps its list.
                status.SetNoLoad();
                status.SetDataBaseInfo(new List<string> { "EN STOCK", "LIVREE" });
                status.comboBox1.Text = "LIV";
                status.button1.PerformClick();
                Assert.Equal(new[] { "EN STOCK", "LIVREE" }, status.comboBox1.Items.Cast<string>());
                sb.Main.Close();
                sb.Start();
                // After the restart the Reference box lists only B0, the one text searched in it.
                Assert.Equal(new[] { "B0" }, Get<UC_Search>(sb, "uC_Search1").comboBox1.Items.Cast<string>());
            }
            using (Sandbox sb = new Sandbox("SODA:Search=1"))
            {
                // An empty LONGUEUR box adds no condition.
                sb.StartOn("Reference;LONGUEUR;Lieu;Note\nL1;;A;x\nL2;30;B;y\n");
                // LONGUEUR of L1 is forced to NULL in the database, so the empty box is tested
                // against a NULL value.
                new CSODALib().NonQuery("UPDATE t_data SET LONGUEUR = NULL WHERE ID = 1");
                Get<UC_Search>(sb, "uC_Search1").comboBox1.Text = "L";
                sb.Click("buttonMultiple_Click_1");
                Assert.Equal(new[] { "L2", "L1" }, sb.Column("Reference"));
            }
        }

        [Fact]
        public void LogbookPeriod()
        {
            using (Sandbox sb = Made("SODA:Search=1"))
            {
                CSODALib lib = new CSODALib();
                // Logs an Input for ID 1 (A001) and an Output for ID 3 (B001), both dated now.
                lib.InsertLogBook(CSODALib.LogType.Input, 1);
                lib.InsertLogBook(CSODALib.LogType.Output, 3);
                lib.Close();
                Tab(sb, 1);
                DateTimePicker from = Get<DateTimePicker>(sb, "dateTimePicker1");
                DateTimePicker to = Get<DateTimePicker>(sb, "dateTimePicker2");
                // A period of just today lists both lines; a day three days back lists none.
                from.Value = to.Value = DateTime.Today;
                sb.Click("buttonPeriod_Click");
                Assert.Equal(new[] { "A001", "B001" }, sb.Column("Reference", "DGV2"));
                from.Value = to.Value = DateTime.Today.AddDays(-3);
                sb.Click("buttonPeriod_Click");
                Assert.Equal(0, sb.Grid("DGV2").Rows.Count);
            }
        }

        [Fact]
        public void NewArticleFromSelectedRow()
        {
            using (Sandbox sb = Made())
            {
                // A quote in the reference tests the SQL quoting (doubled as '') when the row is
                // copied into the new-article form.
                new CSODALib().NonQuery("UPDATE t_data SET Reference = 'B''001' WHERE Reference = 'B001'");
                sb.Click("buttonRefresh_Click");
                sb.Grid().Rows[sb.RowOf("B'001")].Selected = true;
                string[] given = null;
                sb.ThenLater(f =>
                {
                    F_Modif form = (F_Modif)f;
                    given = form.GetData().Take(3).Select(d => d.Val).ToArray();
                    Save(form);
                    form.SetTextBox(0, "B003");
                    form.SetTextBox(1, "Pièce d'usure");
                    Save(form);
                });
                // OK for the duplicate-barcode message.
                sb.Answer(DialogResult.OK);
                sb.Click("buttonAdd_Click");
                Assert.Equal(new[] { "B'001", "Clou acier", "80" }, given);
                Assert.Equal("Le code-barres B'001 existe déjà", sb.Messages.Last());
                // The new article is row 0, since rows come newest first.
                Assert.Equal("Pièce d'usure", sb.Grid().Rows[0].Cells["Designation"].Value);
                Assert.Equal("80", sb.Grid().Rows[0].Cells["Quantite"].Value);
                Assert.Equal("B003", Value("SELECT Reference FROM t_logbook WHERE LogType = 'New'"));

                // With no row selected the form is empty but for the last barcode made.
                sb.Grid().ClearSelection();
                // Cancel adds nothing, so the grid keeps six rows.
                sb.Then(f =>
                {
                    Assert.Equal(new[] { "B003", "", "" }, ((F_Modif)f).GetData().Take(3).Select(d => d.Val));
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                });
                sb.Click("buttonAdd_Click");
                Assert.Equal(6, sb.Grid().Rows.Count);
            }
        }

        [Fact]
        public void ModifyArticleAndLogbookLine()
        {
            using (Sandbox sb = Made())
            {
                // Index of A002 in the grid; the double click is on column 3, Quantite.
                int row = sb.RowOf("A002");
                sb.ThenLater(f =>
                {
                    F_Modif form = (F_Modif)f;
                    // "12x" fails the REAL check and the form stays open, then "280" saves.
                    form.SetTextBox(2, "12x");
                    Save(form);
                    form.SetTextBox(2, "280");
                    Save(form);
                });
                sb.Answer(DialogResult.OK);
                sb.Click("dataGridView1_CellDoubleClick", sb.Grid(), new DataGridViewCellEventArgs(3, row));
                Assert.Equal("Valeur numérique attendue pour Quantite", sb.Messages.Last());
                Assert.Equal("280", sb.Grid().Rows[row].Cells["Quantite"].Value);
                Assert.True(sb.Grid().Rows[row].Selected);
                // The change is logged with the new quantity under A002's ID 2.
                Assert.Equal("280", Value("SELECT Quantite FROM t_logbook WHERE LogType = 'Change' AND ID = 2"));

                // The logbook line opens read-only without [DIVERS] LogbookModif.
                Tab(sb, 1);
                sb.Then(f =>
                {
                    // Save is hidden, so the form is read-only; value 3 is the copied Reference.
                    Assert.False(Sandbox.Field<Button>(f, "buttonSave").Visible);
                    Assert.Equal("A002", ((F_Modif)f).GetValue(3));
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                });
                Sandbox.Raise(sb.Grid("DGV2"), "OnCellDoubleClick", new DataGridViewCellEventArgs(5, 0));
                Assert.Equal(Color.Aqua, sb.Paint("DGV2", 1, 0));
            }
        }

        [Fact]
        public void DeleteRowsAndLogLines()
        {
            using (Sandbox sb = Made())
            {
                // Rows 0 and 1 are C001 and B002.
                sb.Grid().Rows[0].Selected = sb.Grid().Rows[1].Selected = true;
                sb.Answer(DialogResult.OK);
                // Ctrl+Delete in the grid only points to the edit button; DeleteLines removes the
                // rows after a Yes.
                sb.Click("dataGridView1_KeyDown", sb.Grid(), new KeyEventArgs(Keys.Control | Keys.Delete));
                Assert.Equal("Utilisez le bouton MODIFIER pour supprimer une référence", sb.Messages.Last());
                sb.Answer(DialogResult.Yes);
                Sandbox.Call(sb.Screen, "DeleteLines");
                Assert.Equal(new[] { "B001", "A002", "A001" }, sb.Column("Reference"));
                // With nothing selected, DeleteLines asks about 0 lines and removes nothing.
                sb.Grid().ClearSelection();
                sb.Answer(DialogResult.Yes);
                Sandbox.Call(sb.Screen, "DeleteLines");
                Assert.Equal("Supprimer 0 ligne(s)", sb.Messages.Last());
                Assert.Equal(3, sb.Grid().Rows.Count);

                CSODALib lib = new CSODALib();
                lib.InsertLogBook(CSODALib.LogType.Input, 1);
                lib.Close();
                Tab(sb, 1);
                sb.Answer(DialogResult.OK);
                // In the logbook grid Ctrl+Delete reports that deletion is optional;
                // DeleteLineFromLogbook with the row's LID removes the line directly.
                sb.Click("DGV2_KeyDown", sb.Grid("DGV2"), new KeyEventArgs(Keys.Control | Keys.Delete));
                Assert.Equal("DELETE est en option", sb.Messages.Last());
                sb.Click("DeleteLineFromLogbook", (int)sb.Grid("DGV2").Rows[0].Cells["LID"].Value);
                sb.Click("buttonRefresh_Click");
                Assert.Equal(0, sb.Grid("DGV2").Rows.Count);
            }
        }

        [Fact]
        public void TotalOfRealColumnsOverAllRows()
        {
            // Display=3 shows 3 rows, yet after Yes the total covers all 5 rows.
            using (Sandbox sb = Made("DIVERS:Display=3"))
            {
                sb.Answer(DialogResult.Yes);
                sb.Click("buttonTotal_Click");
                SoltiMessageForm total = Application.OpenForms.OfType<SoltiMessageForm>().Last();
                // Quantite 120+300+80+45+12 = 557 and Prix 0.5+0.25+0.1+0.05+1.2 = 2.10, so comma
                // and dot decimals are both read; the integer part is printed as eight digits in
                // groups of three.
                Assert.Equal("5 Lignes\r\nTotal Quantite = 00 000 557.00\r\nTotal Prix = 00 000 002.10\r\n",
                    Sandbox.Field<TextBox>(total, "textBox1").Text);
                total.Close();
                Assert.Equal(3, sb.Grid().Rows.Count);
            }
        }

        [Fact]
        public void SquareMetreTreeTotalAndColours()
        {
            // PELVEVIO totals the m2 column (column 4, REAL) in a tree by name and then by bath.
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=PELVEVIO", "COLUMN:4=REAL", "COLUMN:STATUS2=5", "COLUMN:STATUS3=6"))
            {
                sb.NewData("REFERENCE;nom;bain;m2;Diff;Epaisseur\nR100_1;Luxe;B1;120;50;6\nR100_2;Luxe;B2;80;60;4\nR200_1;Sport;B1;200;30;5\n");
                sb.Start();
                sb.Answer(DialogResult.Yes);
                sb.Click("buttonTotal_Click");
                TreeView tree = Sandbox.Field<TreeView>(Application.OpenForms.OfType<FendatraTreeView>().Last(), "treeView1");
                TreeNode root = tree.Nodes[0];
                // Luxe 120+80 = 200 and Sport 200, 400 in all; under Luxe, B1 has 120 and B2 has
                // 80.
                Assert.Equal("TOTAL  :  400 m²", root.Text);
                Assert.Equal(new[] { "Luxe -> 200 m²", "Sport -> 200 m²" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "B1 -> 120 m²", "B2 -> 80 m²" }, root.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

                sb.Answer(DialogResult.OK);
                // A right click on R100_2 adds the references sharing the part before "_": R100_1
                // 120 + R100_2 80 = 200.
                sb.Click("dataGridView1_CellMouseDown", sb.Grid(), new DataGridViewCellMouseEventArgs(1, Array.IndexOf(sb.Column("REFERENCE"), "R100_2"), 0, 0,
                    new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                Assert.Equal("Total R100 : 200 m²", sb.Messages.Last());

                // Colours per row of columns 5 and 6, named by STATUS2 and STATUS3.
                Assert.Equal(new[] { Color.Orange, Color.LightBlue, Color.Lime }, new[] { 0, 1, 2 }.Select(r => sb.Paint("DGV1", 5, r)));
                Assert.Equal(new[] { Color.LightBlue, Color.AliceBlue }, new[] { 0, 1 }.Select(r => sb.Paint("DGV1", 6, r)));
            }
        }

        [Fact]
        public void StatusClientAndInventoryColours()
        {
            using (Sandbox sb = Made("COLUMN:STATUS3=2"))
            {
                // Statut down the rows is En Stock, LIVREE, EN STOCK, EN COMMANDE, EN STOCK; the
                // mixed-case "En Stock" still gets Lime, and LIVREE, which is in no workflow,
                // keeps the window colour.
                Assert.Equal(new[] { Color.Lime, SystemColors.Window, Color.Lime, Color.Orange, Color.Lime },
                    Enumerable.Range(0, 5).Select(r => sb.Paint("DGV1", 6, r)));
                // CConfig.Custom is a static setting; these lines switch it to colour Designation
                // by its text.
                CConfig.Custom = CConfig.OEM.ZALRITRO;
                sb.Grid().Rows[0].Cells["Designation"].Value = "Cheville BIO";
                Assert.Equal(Color.Lime, sb.Paint("DGV1", 2, 0));
                CConfig.Custom = CConfig.OEM.CALMETIA;
                sb.Grid().Rows[0].Cells["Designation"].Value = "BLEU FONCE";
                Assert.Equal(Color.DarkBlue, sb.Paint("DGV1", 2, 0));
            }

            // GetCellColor2 is checked on a bare grid: true when Inventaire equals Quantite as a
            // number ("10,0" against "10"), false when it differs or is empty.
            DataGridView grid = new DataGridView();
            grid.Columns.Add("Quantite", "Quantite");
            grid.Columns.Add("Inventaire", "Inventaire");
            grid.Rows.Add("10", "10,0");
            grid.Rows.Add("10", "9");
            grid.Rows.Add("0", "");
            Assert.Equal(new[] { true, false, false }, new[] { 0, 1, 2 }.Select(r => CWorkFlow.GetCellColor2(grid, 0, r)));
        }

        [Fact]
        public void ArticleFormTypesAndLogbookMode()
        {
            using (Sandbox sb = Made("DIVERS:LogbookModif=1"))
            {
                // The form is built by hand; GetData returns five values for the six Set calls,
                // leaving out the INT ID.
                F_Modif form = new F_Modif();
                form.Set(0, "ID", "4", "INT");
                form.Set(4, "Emplacement", "Z9", "LIST");
                form.Set(6, "Statut", "EN STOCK", "LISTB");
                form.Set(7, "Arrivee", "2026-12-08", "DATE");
                form.Set(8, "Notes", "", "LTEXT");
                form.Set(9, "Lot", "", "DATE");
                List<Control> boxes = Sandbox.Field<List<Control>>(form, "m_Boxes");
                // The ISO date comes back day first, and the DATE field set empty stays empty.
                Assert.Equal(new[] { "Z9", "EN STOCK", "08/12/2026", "", "" }, form.GetData().Select(d => d.Val));
                ComboBox place = ((UC_MyCombo)boxes[0]).comboBox;
                // LIST offers the places found in the data, LISTB is a fixed drop-down list, and
                // LTEXT is multi-line.
                Assert.Equal(new[] { "A1", "A2", "B1", "C3" }, place.Items.Cast<string>().OrderBy(s => s));
                Assert.Equal(ComboBoxStyle.DropDownList, ((UC_MyCombo)boxes[1]).comboBox.DropDownStyle);
                Assert.True(((UC_MyText)boxes[3]).textBox.Multiline);

                // A logbook line keeps its date, type and article; its copied columns change.
                CSODALib lib = new CSODALib();
                lib.InsertLogBook(CSODALib.LogType.Input, 1);
                // The log date is kept to compare after the edit.
                string date = Tools.ConvToString(lib.GetValue("SELECT LogDate FROM t_logbook", true));
                lib.Close();
                Tab(sb, 1);
                // Box 0 is the log date and box 4 Designation; after the save only the copied
                // column has changed, and the same line is updated rather than a new one added.
                sb.ThenLater(f =>
                {
                    ((F_Modif)f).SetTextBox(0, "2020-01-01");
                    ((F_Modif)f).SetTextBox(4, "Vis zinguée");
                    Save((F_Modif)f);
                });
                sb.Click("dataGridView1_CellDoubleClick", sb.Grid("DGV2"), new DataGridViewCellEventArgs(5, 0));
                Assert.Equal("Vis zinguée", sb.Grid("DGV2").Rows[0].Cells["Designation"].Value);
                Assert.Equal(date, Tools.ConvToString(Value("SELECT LogDate FROM t_logbook")));
                Assert.Equal(1, Tools.ConvToInt(Value("SELECT COUNT(*) FROM t_logbook")));
                // The article itself in t_data is left unchanged by the logbook edit.
                Assert.Equal("Vis inox", Value("SELECT Designation FROM t_data WHERE ID = 1"));
            }
        }
    }
}
