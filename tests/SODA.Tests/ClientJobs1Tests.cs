/*
 * Runs per-client variants of the SODA screen, each chosen by a SODA:CUSTOM setting given to a
 * Sandbox, and checks the t_data, t_logbook and t_custom rows, the messages, the PDFs, the
 * workbooks and the CSV files they leave. Each test sets up its dialog responses (Answer, Then,
 * ThenLater) before the click that raises the dialogs, and these are used in the order given, so a
 * new prompt on a screen shifts every later response. Grids list rows newest first, so a row index
 * counts down from the highest ID, and the indexes move when a row is added or the screen
 * restarts.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GsmLib;
using SODA.Soda;
using Xunit;
using static SODA.Tests.Sandbox;

namespace SODA.Tests
{
    /// <summary>
    /// Per-client functions: pallets, OBMEVIO, SOLNOFEN, fixed assets, cutting, in / out.
    /// </summary>
    public class ClientJobs1Tests
    {
        // Newest first on the screen: row 0 pallet 104 (LIVREE) to row 3 pallet 101.
        const string PALLETS = "Palette;CLIENT;C;Produit;L;E;Quantite;PoidsPalette;Commande;STATUT;COMMENTAIRE\n101;CARFOUR;x;Pommes;x;x;10;400;;EN STOCK;ok\n" +
            "102;CARFOUR;x;Poires;x;x;20;500;;EN STOCK;\n103;LECLAIR;x;Pommes;x;x;8;320;;EN STOCK;\n104;LECLAIR;x;Kiwis;x;x;12;240;;LIVREE;\n";
        /// <summary>
        /// Shown as rows 0 to 3 for IDs 4 down to 1. Only 350001 and 350004 carry OUI under
        /// ANOMALIE, and the GAMME, PRODUIT and STATUT mix gives the stock synthesis its totals of
        /// 2, 1, 3, 1 and 4.
        /// </summary>
        const string PHONES = "GAMME;PRODUIT;N_IMEI;N_SERIE;STATUT;ENSEIGNE;MAGASIN;DATE;ANOMALIE\nPHONE;P10;350001;S1;MAGASIN;LANMERIO;Lyon;1;OUI\n" +
            "PHONE;P10;350002;S2;STOCK;LANMERIO;Paris;2;NON\nPHONE;P20;350003;S3;MAGASIN;BORVA;Nice;3;NON\nTAB;T5;350004;S4;MAGASIN;BORVA;Lyon;4;OUI\n";

        /// <summary>
        /// Pump runs after the index change so that the tab switch has taken effect before the next
        /// step reads the screen.
        /// </summary>
        static void Tab(UC_SODA Screen, int Index)
        {
            Field<TabControl>(Screen, "tabControl1").SelectedIndex = Index;
            Pump();
        }

        /// <summary>
        /// Walks the control tree depth first, listing each UC_MyText before its own children.
        /// Indexes such as Fields(f)[5] and Fields(product)[1] therefore follow the order of each
        /// form's Controls collections, and a change to a form's layout shifts them.
        /// </summary>
        static UC_MyText[] Fields(Control Parent)
        {
            return Parent.Controls.Cast<Control>().SelectMany(c => (c is UC_MyText ? new[] { (UC_MyText)c } : new UC_MyText[0]).Concat(Fields(c))).ToArray();
        }

        /// <summary>
        /// Invokes the named handler directly with a null sender, so it suits only handlers that
        /// don't read their sender.
        /// </summary>
        static void Click(Form Form, string Handler)
        {
            Call(Form, Handler, null, EventArgs.Empty);
        }

        static void Save(Form Form)
        {
            ((Button)Find(Form, c => c.Text == "Enregistrer")).PerformClick();
        }

        /// <summary>Partial outputs are asked once for the clients of DRATATRO_PartialPalets.txt.</summary>
        static Sandbox Delivery(string Csv, Func<string, string> Output)
        {
            Sandbox sb = new Sandbox("SODA:CUSTOM=DRATATRO");
            sb.StartOn(Csv);
            // CARFOUR is the only client written to the partial list.
            File.WriteAllText(sb.FilePath("DRATATRO_PartialPalets.txt"), "CARFOUR\n");
            // All four rows are selected, including 104, which is already LIVREE.
            sb.Select(0, 1, 2, 3);
            sb.Answer(DialogResult.Yes);
            sb.Answer(DialogResult.Yes);
            // Three prompts are queued, one for each CARFOUR pallet still EN STOCK in both tests
            // below. Each reads its pallet from label1, is cancelled when Output gives null, and
            // otherwise gets Output's text as its reply.
            for (int i = 0; i < 3; i++)
                sb.Then(f => { string output = Output(Field<Label>(f, "label1").Text); f.DialogResult = DialogResult.Cancel; return output == null || Reply(f, output); });
            Sandbox.FakeOpener();
            sb.Click("buttonCustom1_Click");
            return sb;
        }

        [Fact]
        public void DeliveryNotesThenPalletsFromBarcodes()
        {
            // With 103 moved to CARFOUR, the prompts go to 101, 102 and 103: 101 gets 4 and the
            // others 20. Weight follows unit weight, so 101 at 400 / 10 = 40 a unit keeps 6 and
            // 240 and logs 4 and 160. 102 gives all of its 20 and 500. 103 gives 20 × 40 = 800,
            // leaving 8 - 20 = -12 and 320 - 800 = -480.
            using (Sandbox sb = Delivery(PALLETS.Replace("103;LECLAIR", "103;CARFOUR"), t => t.Contains(": 101") ? "4" : "20"))
            {
                Assert.Equal("101|6|240|EN STOCK;102|0|0|LIVREE;103|-12|-480|LIVREE;104|12|240|LIVREE",
                    Rows("SELECT Palette, Quantite, PoidsPalette, STATUT FROM t_data ORDER BY ID"));
                Assert.Equal("101|4|160;102|20|500;103|20|800", Rows("SELECT Palette, Quantite, PoidsPalette FROM t_logbook ORDER BY Palette"));
                // The note lists the three delivered pallets with the highest ID first and leaves
                // out 104. Its total sums the logged outputs: 4 + 20 + 20 = 44 and 160 + 500 + 800
                // = 1460. Partly delivered 101 shows LIVREE on the note while its row stays EN
                // STOCK.
                string[] note = sb.WorkbookLines("BLT_*.xlsx");
                Assert.StartsWith("Bon de livraison|", note[0]);
                Assert.Equal(new[] { "3|103|CARFOUR|x|Pommes|x|x|20|800||LIVREE|", "2|102|CARFOUR|x|Poires|x|x|20|500||LIVREE|",
                    "1|101|CARFOUR|x|Pommes|x|x|4|160||LIVREE|ok", "", "Total 3|||||||44|1460|||" }, note.Skip(3));

                // Deleting the first note leaves the next click's note as the only match for
                // BLT_*.xlsx.
                File.Delete(Directory.GetFiles(sb.Dir, "BLT_*.xlsx").Single());
                // Delivering again from all rows of DGV2 on the second tab gives the same three
                // pallets and totals, three columns further right.
                Tab(sb.Screen, 1);
                foreach (DataGridViewRow row in sb.Grid("DGV2").Rows) row.Selected = true;
                Sandbox.FakeOpener();
                sb.Click("buttonCustom1_Click");
                Assert.Equal("Total 3||||||||||44|1460|||", sb.WorkbookLines("BLT_*.xlsx").Last());

                // POM and POI exist in t_produits and XXX does not. Scanning XXX therefore raises
                // the message answered OK below and adds no grid line, which leaves rows 0 and 1
                // for POM and POI.
                Exec("CREATE TABLE t_produits (ID AUTOINCREMENT PRIMARY KEY, reference VARCHAR(48))", "INSERT INTO t_produits (reference) VALUES ('POM')", "INSERT INTO t_produits (reference) VALUES ('POI')");
                sb.Click("buttonCustom2_Click");
                // The barcode form stays open after the click, so the test fetches it from
                // Application.OpenForms and closes it itself.
                F_CreateFromBarcodesDratatro f = Application.OpenForms.OfType<F_CreateFromBarcodesDratatro>().Single();
                Field<ComboBox>(f, "comboBoxClient").Text = "LECLAIR";
                sb.Answer(DialogResult.OK);
                foreach (string code in new[] { "POM", "XXX", "POI" })
                {
                    Field<TextBox>(f, "textBoxBarcode").Text = code;
                    // Each code is submitted by passing Enter ('\r') to the KeyPress handler.
                    Call(f, "textBoxBarcode_KeyPress", null, new KeyPressEventArgs('\r'));
                }
                DataGridView grid = Field<DataGridView>(f, "dataGridView1");
                grid.Rows[0].SetValues("POM", "10", "400");
                grid.Rows[1].SetValues("POI", "12", "300");
                Click(f, "buttonCreate_Click");
                f.Close();
                Assert.Equal("Produit XXX inconnu dans GSM", sb.Messages.Last());
                // The new pallets take the numbers after the highest one, 104, and get IDs 5 and
                // 6, each logged as New.
                Assert.Equal("105|LECLAIR|POM|10|400|EN STOCK;106|LECLAIR|POI|12|300|EN STOCK", Rows("SELECT Palette, CLIENT, Produit, Quantite, PoidsPalette, STATUT FROM t_data WHERE ID > 4"));
                Assert.Equal("New|5;New|6", Rows("SELECT LogType, ID FROM t_logbook WHERE LogType = 'New'"));

                // Delivered from a search, the last pallet found leaves the rows found again.
                Tab(sb.Screen, 0);
                ComboBox search = Field<ComboBox>(sb.Screen, "comboBoxSearch1");
                search.Text = "EN STOCK";
                Raise(search, "OnKeyPress", new KeyPressEventArgs('\r'));
                // The EN STOCK search finds 106, 105 and 101 (101 kept 6 of its 10), newest first,
                // so row 2 is 101.
                sb.Select(2);
                sb.Answer(DialogResult.Yes);
                sb.Answer(DialogResult.No);
                sb.Click("buttonCustom1_Click");
                Assert.Equal(new[] { "106", "105" }, sb.Column("Palette"));
            }
        }

        [Fact]
        public void PartialOutputArithmetic()
        {
            // No weight gives weights 0, a prompt cancelled delivers the whole pallet.
            using (Sandbox sb = Delivery(PALLETS.Replace(";400;", ";0;").Replace("LECLAIR", "CARFOUR"), t => t.Contains(": 101") ? "4" : t.Contains(": 103") ? "x" : null))
            {
                // Only 101 contains ;400;, so it alone loses its weight, and with LECLAIR renamed
                // every pallet is CARFOUR. The prompts go to 101, 102 and 103, since 104 is
                // already LIVREE. 101 gives 4 at 0 / 10 a unit, keeping 6 and 0. 102 gets null, is
                // cancelled and goes whole. 103 gets the text x and also goes whole, with 8 and
                // 320. The ID < 4 filter leaves out 104.
                Assert.Equal("101|6|0|EN STOCK;102|20|500|LIVREE;103|8|320|LIVREE", Rows("SELECT Palette, Quantite, PoidsPalette, STATUT FROM t_data WHERE ID < 4 ORDER BY ID"));
                Assert.Equal("101|4|0;102|20|500;103|8|320", Rows("SELECT Palette, Quantite, PoidsPalette FROM t_logbook ORDER BY Palette"));
            }
        }

        [Fact]
        public void PrintMenuThenOrderQuantityNeverAboveStock()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=ZALRITRO", "SODA:Search=1"))
            {
                UC_SODA screen = sb.StartOn(PALLETS);
                // Rows show 104, 103, 102 and 101, so row 1 is pallet 103, and its sheet shows 8
                // units and 320 kg.
                sb.Select(1);
                sb.Then(f => Pick(f, "Fiche palette"));
                sb.Answer(DialogResult.Yes);
                string sheet = PdfText(NewPdf(() => sb.Click("buttonPrint_Click_1")));
                Assert.True(new[] { "PALETTE 103", "Client : LECLAIR", "Produit : Pommes", "Quantité : 8", "Poids : 320 kg" }.All(sheet.Contains));

                sb.Select(1, 3);
                Field<UC_Search>(screen, "uC_Search2").comboBox1.Text = "CARFOUR";
                // Rows 1 and 3 (103 and 101) are selected, yet the synthesis counts the CARFOUR
                // pallets typed into uC_Search2, 101 and 102: one Poires and one Pommes, 20 + 10 =
                // 30 units and 500 + 400 = 900 kg.
                sb.Then(f => Pick(f, "Synthèse"));
                string synthesis = Regex.Replace(PdfText(NewPdf(() => sb.Click("buttonPrint_Click_1"))), @"\s+", " ");
                Assert.Contains("Produit Palettes Quantite PoidsPalette Poires 1 20 500 Pommes 1 10 400 Total 2 30 900", synthesis);

                // The Excel export takes the two selected rows, 103 then 101, and totals 8 + 10 =
                // 18 units and 320 + 400 = 720 kg.
                sb.Then(f => Pick(f, "Excel"));
                Sandbox.FakeOpener();
                sb.Click("buttonPrint_Click_1");
                Assert.Equal(new[] { "3|103|LECLAIR|x|Pommes|x|x|8|320||EN STOCK|", "1|101|CARFOUR|x|Pommes|x|x|10|400||EN STOCK|ok", "", "Total 2|||||||18|720|||" },
                    sb.WorkbookLines("ETAT_*.xlsx").Skip(3));

                DataGridView grid = sb.Grid();
                int col = grid.Columns["Commande"].Index;
                // The three double-clicks use these responses in order. Row 1 (103, with 8 in
                // stock) is asked 15, which is refused with the error answered OK. The same row is
                // then asked again and takes 7. Row 3 (101, with 10 in stock) takes 10, equal to
                // its stock.
                sb.Then(f => Reply(f, "15"));
                sb.Answer(DialogResult.OK);
                sb.Then(f => Reply(f, "7"));
                sb.Then(f => Reply(f, "10"));
                foreach (int row in new[] { 1, 1, 3 })
                {
                    grid.CurrentCell = grid.Rows[row].Cells[col];
                    // A left-button event with a click count of 2 stands in for the double-click
                    // on the Commande cell.
                    Call(screen, "dataGridView1_CellMouseDown", grid, new DataGridViewCellMouseEventArgs(col, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                }
                Assert.Equal("Erreur : Quantité de stock indisponible", sb.Messages.Last());
                Assert.Equal("1|10;3|7", Rows("SELECT ID, Commande FROM t_data WHERE Commande <> ''"));
            }
        }

        [Fact]
        public void GazDailyDumpAndLorsatroFilter()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=OEM_GAZ"))
            {
                // Every CARFOUR pallet becomes LORSATRO, so 101 and 102 are LORSATRO and 103 and
                // 104 stay LECLAIR.
                sb.NewData(PALLETS.Replace("CARFOUR", "LORSATRO"));
                // New data ends with a restart, which ends the dialogs until it is done.
                Pump();
                sb.Answer(DialogResult.OK);
                sb.Start();
                Assert.Equal("LORSATRO", sb.Messages.Last());
                // The screen keeps only the two LORSATRO pallets, yet the SODA_*.csv under DOC has
                // five lines: a header and all four rows.
                Assert.Equal(new[] { "102", "101" }, sb.Column("Palette"));
                Assert.Equal(5, File.ReadAllLines(Directory.GetFiles(sb.FilePath("DOC"), "SODA_*.csv").Single()).Length);
            }
        }

        [Fact]
        public void BestPricesColouredCheapestFirst()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=OBMEVIO"))
            {
                // Grid columns 6 to 9 hold Prix_A to Prix_D, and rows run S4, S3, S2 and S1.
                // BestPrice gives the columns of the three cheapest prices. S4 has 13 in B, then
                // 14 in A, and no third. S3 drops the 0 in D, and its two 0,80 prices keep A
                // before C, with B last. S2 drops abc and ranks 11,5 < 12 < 15.
                UC_SODA screen = sb.StartOn("STYLO;Code;D;C;T;Prix_A;Prix_B;Prix_C;Prix_D\nS1;C1;x;x;x;1,20;0,95;;1.10\nS2;C2;x;x;x;12;15;11,5;abc\nS3;C3;x;x;x;0,80;0,85;0,80;0\nS4;K1;x;x;x;14;13;;\n");
                sb.Click("buttonCustom1_Click");
                // Row 3 is S1, with prices 1,20, 0,95, empty and 1.10, read with a decimal comma
                // and a decimal point alike. The ranking is B, D, A, so Lime marks the cheapest,
                // YellowGreen the second and Yellow the third, while the empty C cell gets no
                // colour.
                DataGridViewRow row = sb.Grid().Rows[3];
                Assert.Equal(new[] { Color.Yellow, Color.Lime, Color.Empty, Color.YellowGreen }, Enumerable.Range(6, 4).Select(i => row.Cells[i].Style.BackColor));
                // Text, empty and 0 are no price; equal prices keep their column order; a missing rank is 0.
                Assert.Equal(new[] { Tuple.Create(7, 6, 0), Tuple.Create(6, 8, 7), Tuple.Create(8, 6, 7), Tuple.Create(7, 9, 6) },
                    sb.Grid().Rows.Cast<DataGridViewRow>().Select(screen.BestPrice));
            }
        }

        [Fact]
        public void ObmevioArticleFormsProductLinkAndCompositions()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=OEM_OBMEVIO", "SODA:Search=4"))
            {
                // Rows show ST4, ST3, ST2 and ST1 from the top.
                UC_SODA screen = sb.StartOn("STYLO;CodeBarres;D;Prix_A;Prix_A_Delai;Prix_B_Doc\nST1;C1;x;1;15;a.pdf\nST2;C2;x;2;30;\nST3;C3;x;3;5;\nST4;KIT1;x;4;;\n");
                string insert = "INSERT INTO t_compos (composition, composant) VALUES ";
                // KIT2 holds KIT1, C3 and KIT3, and KIT3 holds C9, which no data row carries.
                Exec("CREATE TABLE t_produits (ID AUTOINCREMENT PRIMARY KEY, reference VARCHAR(48), prix VARCHAR(16))", "INSERT INTO t_produits (reference, prix) VALUES ('ST1', '1.50')",
                    "CREATE TABLE t_compos (ID AUTOINCREMENT PRIMARY KEY, composition VARCHAR(48), composant VARCHAR(48))",
                    insert + "('KIT1', 'C1')", insert + "('KIT1', 'C2')", insert + "('KIT2', 'KIT1')", insert + "('KIT2', 'C3')",
                    insert + "('KIT2', 'KIT3')", insert + "('KIT3', 'C9')");
                DataGridView grid = sb.Grid();
                // Double-clicking column 3 of row 2 (ST2) opens the article form. The sixth text
                // field in Fields order is saved into Prix_B_Doc, and the save is logged as a
                // Change of ID 2.
                sb.ThenLater(f => { Fields(f)[5].SetText("b.pdf"); Save(f); });
                Call(screen, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(3, 2));
                Assert.Equal("ST2|30|b.pdf", Rows("SELECT STYLO, Prix_A_Delai, Prix_B_Doc FROM t_data WHERE ID = 2"));
                Assert.Equal("Change|2", Rows("SELECT LogType, ID FROM t_logbook"));

                // Column 1 of row 3 (ST1) opens the GSM product ST1 instead, and its second text
                // field is the price.
                Call(screen, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 3));
                F_ProductModif2 product = Application.OpenForms.OfType<F_ProductModif2>().Single();
                Fields(product)[1].SetText("1.65");
                Save(product);
                Assert.Equal("ST1|1.65", Rows("SELECT reference, prix FROM t_produits"));
                sb.Answer(DialogResult.OK);
                // ST3 has no t_produits row, so this double-click only shows the message.
                Call(screen, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 1));
                Assert.Equal("Produit introuvable dans GSM", sb.Messages.Single());

                UC_Search compositions = Field<UC_Search>(screen, "uC_Search6");
                compositions.comboBox1.Text = "KIT1";
                // Searching KIT1 shows its direct components that have a row, C1 and C2.
                compositions.button1.PerformClick();
                Assert.Equal(new[] { "C1", "C2" }, sb.Column("CodeBarres").OrderBy(c => c));
                compositions.comboBox1.Text = "KIT2";
                // The recursive refresh follows KIT2 into KIT1 and KIT3. KIT1, C3, C1 and C2 have
                // rows and are shown, while KIT3 and C9 have none.
                Call(screen, "RefreshRecursiveCompoObmevio");
                Assert.Equal(new[] { "C1", "C2", "C3", "KIT1" }, sb.Column("CodeBarres").OrderBy(c => c));

                // The BELBEVIA_VAGUE grid hides Prix_A_Delai. Even so, adding from the selected
                // ST1 (row 3) with the new STYLO ST5 copies CodeBarres, the hidden 15 and a.pdf
                // into ID 5.
                sb.Restart("BELBEVIA_VAGUE");
                Assert.False(sb.Grid().Columns.Contains("Prix_A_Delai"));
                sb.Select(3);
                sb.ThenLater(f => { Fields(f)[0].SetText("ST5"); Save(f); });
                sb.Click("buttonAdd_Click");
                Assert.Equal("ST5|C1|15|a.pdf", Rows("SELECT STYLO, CodeBarres, Prix_A_Delai, Prix_B_Doc FROM t_data WHERE ID = 5"));
                Assert.Equal("New|5", Rows("SELECT LogType, ID FROM t_logbook WHERE LID = 2"));
            }
        }

        [Fact]
        public void SolnofenAnomaliesStoreBrandJumpSynthesisAndImport()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=SOLNOFEN_PARTNERS"))
            {
                // PHONES rows appear as IDs 4 to 1 from the top, and the anomalies in DGV3 are
                // also listed newest first.
                UC_SODA screen = sb.StartOn(PHONES);
                CSODALib lib = new CSODALib();
                lib.CreateTableCustomSolnofen();
                lib.InsertCustom(new CSODALib.CAnomalie { Gamme = "PHONE", IMEI = "350001", Type = "VOL" });
                lib.InsertCustom(new CSODALib.CAnomalie { Gamme = "TAB", Produit = "T5", IMEI = "350004", Type = "PRODUIT" });
                lib.Close();
                Tab(screen, 2);
                sb.Answer(DialogResult.OK);
                // The first Add, made with no DGV3 row selected, only raises the Choisissez une
                // ligne message answered OK. The second Add copies the selected row 0, anomaly 2,
                // into anomaly 3 with its type changed to SECU.
                sb.Click("buttonAdd_Click");
                sb.Grid("DGV3").Rows[0].Selected = true;
                sb.ThenLater(f =>
                {
                    Assert.Equal("PRODUIT", Field<UC_MyCombo>(f, "uC_MyComboType").GetText());
                    Field<UC_MyCombo>(f, "uC_MyComboType").SetText("SECU");
                    Click(f, "buttonSave_Click");
                });
                sb.Click("buttonAdd_Click");
                Assert.Equal("Choisissez une ligne", sb.Messages.Single());
                Assert.Equal("1|PHONE||350001|VOL;2|TAB|T5|350004|PRODUIT;3|TAB|T5|350004|SECU", Rows("SELECT ID, Gamme, Produit, IMEI, Type FROM t_custom"));

                screen = sb.Restart("CTRL");
                sb.ThenLater(f => { Field<UC_MyText>(f, "uC_MyTextTracking").SetText("TRK9"); Click(f, "buttonSave_Click"); });
                // Under CTRL, row 2 of DGV3 is anomaly 1, and its form saves the tracking number.
                Call(screen, "dataGridView3_CellDoubleClick", sb.Grid("DGV3"), new DataGridViewCellEventArgs(1, 2));
                Assert.Equal("1|VOL|TRK9", Rows("SELECT ID, Type, Tracking FROM t_custom WHERE ID = 1"));

                Tab(screen, 0);
                // Rows 2 and 3 are phones 2 and 1. The right-click changes ENSEIGNE and MAGASIN on
                // both, while phone 3, which is not selected, stays BORVA, Nice.
                sb.Select(2, 3);
                sb.Answer(DialogResult.OK);
                sb.Then(f => sb.Again(f, Reply(f, "FNOC")));
                sb.Then(f => Reply(f, "Bordeaux"));
                Call(screen, "dataGridView1_CellMouseClick", sb.Grid(), new DataGridViewCellMouseEventArgs(6, 0, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                Assert.Equal("1|FNOC|Bordeaux;2|FNOC|Bordeaux;3|BORVA|Nice", Rows("SELECT ID, ENSEIGNE, MAGASIN FROM t_data WHERE ID < 4"));
                // Row 1 is phone 3.
                sb.Select(1);
                sb.Answer(DialogResult.OK);
                sb.Then(f => sb.Again(f, Reply(f, "LANMERIO")));
                sb.Then(f => Reply(f, "Nice"));
                Call(screen, "dataGridView1_CellMouseClick", sb.Grid(), new DataGridViewCellMouseEventArgs(6, 1, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                Assert.Equal("3|LANMERIO|Nice", Rows("SELECT ID, ENSEIGNE, MAGASIN FROM t_data WHERE ID = 3"));

                screen = sb.Restart("OEM_HEXA");
                // Double-clicking column 9 of row 3, phone 350001, switches to tab 2, where DGV3
                // lists only that IMEI's anomaly, although 350004 has two.
                Call(screen, "dataGridView1_CellDoubleClick", sb.Grid(), new DataGridViewCellEventArgs(9, 3));
                Assert.Equal(2, Field<TabControl>(screen, "tabControl1").SelectedIndex);
                Assert.Equal(new[] { "350001" }, sb.Column("IMEI", "DGV3"));

                Tab(screen, 0);
                sb.Restart("SOLNOFEN_DESIGN");
                Sandbox.FakeOpener();
                // For each GAMME, PRODUIT and STATUT the synthesis writes a count, then a TOTAL
                // PRODUIT line after each product and a TOTAL GAMME line after each range, and
                // ends with the grand total. P10 has 1 + 1 = 2, PHONE has 2 + 1 = 3, TAB has 1,
                // and the grand total is 3 + 1 = 4.
                sb.Click("buttonCustom1_Click");
                string stock = Directory.GetFiles(sb.FilePath("TEMP"), "STOCK*.csv").Single();
                Assert.Equal(new[] { "GAMME;PRODUIT;STATUT;TOTAL;TOTAL PRODUIT;TOTAL GAMME", "PHONE;P10;MAGASIN;1", "PHONE;P10;STOCK;1", ";;;;2",
                    "PHONE;P20;MAGASIN;1", ";;;;1", ";;;;;3", "TAB;T5;MAGASIN;1", ";;;;1", ";;;;;1", ";;;;;4" }, File.ReadAllLines(stock));
                // Deleting the file leaves the second synthesis as the only STOCK*.csv in TEMP.
                File.Delete(stock);
                sb.ThenLater(f =>
                {
                    Field<ComboBox>(f, "comboBoxGamme").Text = "PHONE";
                    Field<ComboBox>(f, "comboBoxModel").Text = "P20";
                    // One IMEI per line. The trailing newline adds no row, and each IMEI is also
                    // stored as the N_SERIE of new IDs 5 and 6.
                    Field<TextBox>(f, "textBox1").Text = "350020\n350021\n";
                    Click(f, "buttonSave_Click");
                    f.Close();
                });
                sb.Click("buttonCustom2_Click");
                Assert.Equal("PHONE|P20|350020|350020;PHONE|P20|350021|350021", Rows("SELECT GAMME, PRODUIT, N_IMEI, N_SERIE FROM t_data WHERE ID > 4"));
                // The imported phones have no status: the synthesis still writes every line.
                sb.Click("buttonCustom1_Click");
                Assert.Contains("PHONE;P20;;0", File.ReadAllLines(Directory.GetFiles(sb.FilePath("TEMP"), "STOCK*.csv").Single()));
            }
        }

        [Fact]
        public void FixedAssetsNewEditAndSearch()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=SEM_CONTROLE"))
            {
                UC_SODA screen = sb.StartOn("CodeBarres;Designation;Service;Lieu\nPC-001;Portable;Compta;A1\n");
                CSODALib lib = new CSODALib();
                lib.CreateTableCustomImmo();
                lib.InsertCustomImmo(new CSODALib.CImmo { CodeBarres = "PC-001", NoSerie = "SN-AAA", PrixAchatHT = 1000 });
                lib.Close();
                Tab(screen, 2);
                // With row 0 (asset 1) selected, Add saves a new asset 2 with the serial and price
                // typed, while its CodeBarres stays empty.
                sb.Grid("DGV3").Rows[0].Selected = true;
                sb.ThenLater(f =>
                {
                    Field<UC_MyCombo>(f, "uC_MyCombo3").SetText("SN-BBB");
                    Field<UC_MyCombo>(f, "uC_MyCombo12").SetText("500");
                    Click(f, "buttonSave_Click");
                });
                sb.Click("buttonAdd_Click");
                Assert.Equal("1|PC-001|SN-AAA|1000;2||SN-BBB|500", Rows("SELECT ID, CodeBarres, NoSerie, PrixAchatHT FROM t_custom"));
                // Searching BBB matches part of SN-BBB and keeps only asset 2.
                Field<ComboBox>(screen, "comboBoxSearch1").Text = "BBB";
                sb.Click("buttonSearch_Click");
                Assert.Equal(new[] { "2" }, sb.Column("ID", "DGV3"));

                // Asset 2 sits on top, so row 1 of DGV3 is asset 1, and uC_MyCombo16 is saved into
                // its VNC.
                screen = sb.Restart("JB");
                sb.ThenLater(f => { Field<UC_MyCombo>(f, "uC_MyCombo16").SetText("600"); Click(f, "buttonSave_Click"); });
                Call(screen, "dataGridView3_CellDoubleClick", sb.Grid("DGV3"), new DataGridViewCellEventArgs(1, 1));
                Assert.Equal("1|SN-AAA|600", Rows("SELECT ID, NoSerie, VNC FROM t_custom WHERE ID = 1"));
            }
        }

        [Fact]
        public void GardatroImportThenCuttingWithLabel()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=GARDATRO", "ETIQUETTE:LINE1=1", "ETIQUETTE:LINE2=3", "ETIQUETTE:LINE3=1", "ETIQUETTE:LINE4=6",
                "ETIQUETTE:LINE5=2", "ETIQUETTE:LINE6=2", "LABEL:WIDTH=70", "LABEL:HEIGHT=37", "LABEL:COLUMNS=3", "LABEL:ROWS=8"))
            {
                // Rows 1 and 2 are GR1 (25 by 4, 100 m2, at Depot) and GR2 (30 by 2, at Chantier).
                sb.StartOn("CodeBarres;ReferenceFournisseur;Reference_GAZON;Arrivee;Longueur;Largeur;m2;C;D;Emplacement\nGR1;GRASS inc;Turf;2026;25;4;100;x;x;Depot\nGR2;G;Luxe;2026;30;2;60;x;x;Chantier\n");
                // The first line is a title; short lines, lines without FUNgrass or with too many words are not rolls.
                // A second analysis replaces the rows of the first.
                foreach (string text in new[] { "BL 12\nProduct: title\nSoft Turf 40 GT1 4 25\r\nToo short\n",
                    "Votre référence: 88\n1 FUNgrass Prestige FG1 25,5 400/CM 12.50\nSans FG9 1 2 3\n2 FUNgrass A B C D E F G H I J\n3 FUNgrass X Y\n4 FUNgrass\n" })
                {
                    // Soft Turf 40 GT1 4 25 gives reference Soft Turf 40, code GT1, width 4 and
                    // length 25. The FUNgrass line gives Prestige and FG1, reads 25,5 as 25.5 and
                    // takes 400/CM as width 400. Imported rolls get Arrivee 3000-01-01.
                    Clipboard.SetText(text);
                    sb.ThenLater(f => { Click(f, "buttonAnalyse_Click"); Click(f, "buttonAnalyse_Click"); Click(f, "buttonSave_Click"); f.Close(); });
                    sb.Click("buttonCustom1_Click");
                }
                Assert.Equal("GRASS inc|Soft Turf 40|GT1|3000-01-01|25|4;FUN GRASS|Prestige|FG1|3000-01-01|25.5|400",
                    Rows("SELECT ReferenceFournisseur, Reference_GAZON, CodeBarres, Arrivee, Longueur, Largeur FROM t_data WHERE ID > 2"));
                // Types a length, sets printing and presses Cut, so one open form can take several
                // cuts.
                Action<Form, string, bool> cut = (f, length, print) =>
                {
                    Field<TextBox>(f, "textBoxCut").Text = length;
                    ((F_Custom66)f).checkBoxPrint.Checked = print;
                    Click(f, "buttonCut_Click");
                };
                sb.Click("buttonRefresh_Click");
                sb.Grid().ClearSelection();
                // No row is selected for this click, and, as Messages.Single shows below, it
                // raises no message.
                sb.Click("buttonCustom2_Click");
                // Row 3 is GR1 (IDs 4 to 1 from the top). A cut of 30 is above its 25 and is
                // refused with the message answered OK. Then 10 is cut off as GR1_1, 10 × 4 = 40
                // m2, and printed.
                sb.Select(3);
                sb.ThenLater(f => { cut(f, "30", true); cut(f, "10", true); });
                sb.Answer(DialogResult.OK);
                Assert.Contains("GRASS inc", PdfText(NewPdf(() => sb.Click("buttonCustom2_Click"))));
                // The new GR1_1 row now sits on top, so GR1, left with 15, is row 4. An unprinted
                // cut of 5 gives GR1_2 with 20 m2 and leaves GR1 at 15 - 5 = 10 and 40 m2.
                sb.Select(4);
                sb.ThenLater(f => cut(f, "5", false));
                sb.Click("buttonCustom2_Click");
                Assert.Equal("Longueur à couper entre 0 et 25", sb.Messages.Single());
                Assert.Equal("GR1|10|40;GR1_1|10|40;GR1_2|5|20", Rows("SELECT CodeBarres, Longueur, m2 FROM t_data WHERE CodeBarres LIKE 'GR1%'"));
                // Each cut logs the new piece as New, then the shortened roll as Change.
                Assert.Equal("New|GT1;New|FG1;New|GR1_1;Change|GR1;New|GR1_2;Change|GR1", Rows("SELECT LogType, CodeBarres FROM t_logbook"));

                sb.Restart("PELVEVIO");
                // After the restart six rows show, so row 4 is GR2, and its Emplacement of
                // Chantier refuses the cut.
                sb.Select(4);
                sb.Answer(DialogResult.OK);
                sb.Click("buttonCustom2_Click");
                Assert.Equal("Découpe impossible sur un rouleau en chantier", sb.Messages.Last());
            }
        }

        [Fact]
        public void JaltarioEntriesAndOutputs()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=JALTARIO"))
            {
                sb.StartOn("Code;Designation;Quantite;Emplacement\nTUB;Tube;50;R1\nPL'A;Plaque;10;R2\nCOR;Corniere;5;R3\n");
                // Both callbacks are queued before any click. The first fills the entry form
                // opened by buttonCustom1 and the second the output form opened by buttonCustom2,
                // each submitting code and quantity pairs.
                foreach (string[] moves in new[] { new[] { "TUB", "5", "PL'A", "3" }, new[] { "COR", "8", "COR", "2", "TUB", "15" } })
                    sb.ThenLater(f =>
                    {
                        for (int i = 0; i < moves.Length; i += 2)
                        {
                            Field<TextBox>(f, "textBoxBarcode").Text = moves[i];
                            Field<TextBox>(f, "textBoxQuantity").Text = moves[i + 1];
                            Click(f, "buttonValid_Click");
                        }
                        f.Close();
                    });
                sb.Click("buttonCustom1_Click");
                sb.Answer(DialogResult.OK);
                sb.Click("buttonCustom2_Click");
                // Entries bring TUB to 50 + 5 = 55 and PL'A to 10 + 3 = 13. Outputs refuse 8 from
                // COR's 5 with the message answered OK, then take 2 from COR, leaving 3, and 15
                // from TUB, leaving 40.
                Assert.Equal("Quantité supérieure au stock : 5", sb.Messages.Single());
                Assert.Equal("TUB|40;PL'A|13;COR|3", Rows("SELECT Code, Quantite FROM t_data"));
                // The logbook's Quantite is the stock after each move, not the amount moved.
                Assert.Equal("Input|TUB|55;Input|PL'A|13;Output|COR|3;Output|TUB|40", Rows("SELECT LogType, Code, Quantite FROM t_logbook"));
            }
        }
    }
}
