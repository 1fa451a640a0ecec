using System;
using System.Collections.Generic;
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
    /// Jobs C1 to C6: pallets, OBMEVIO, SOLNOFEN, fixed assets, cutting, in / out.
    /// </summary>
    public class ClientJobs1Tests
    {
        // Newest first on the screen: row 0 pallet 104 (already LIVREE), row 3 pallet 101.
        const string PALLETS = "Palette;CLIENT;D3;Produit;L5;E6;Quantite;PoidsPalette;Commande;STATUT;COMMENTAIRE\n" +
            "101;CARFOUR;x;Pommes;x;x;10;400;;EN STOCK;ok\n102;CARFOUR;x;Poires;x;x;20;500;;EN STOCK;\n" +
            "103;LECLAIR;x;Pommes;x;x;8;320;;EN STOCK;\n104;LECLAIR;x;Kiwis;x;x;12;240;;LIVREE;\n";
        const string ARTICLES = "STYLO;CodeBarres;Designation;Couleur;Taille;Prix_A;Prix_A_Delai;Prix_B;Prix_B_Doc\n" +
            "ST-100;C1;Bille;Bleu;M;1,20;15;0,95;devis.pdf\nST-200;C2;Plume;Noir;L;12;30;15;\nST-300;C3;Feutre;Rouge;S;0,8;5;0,85;\nST-400;KIT1;Trousse;Noir;M;14;;13;\n";
        const string PHONES = "GAMME;PRODUIT;N_IMEI;N_SERIE;STATUT;ENSEIGNE;MAGASIN;DATE_ENTREE;ANOMALIE\n" +
            "PHONE;P10;350001;S1;MAGASIN;LANMERIO;Lyon;1;OUI\nPHONE;P10;350002;S2;STOCK;LANMERIO;Paris;2;NON\n" +
            "PHONE;P20;350003;S3;MAGASIN;BORVA;Nice;3;NON\nTAB;T5;350004;S4;MAGASIN;BORVA;Lyon;4;OUI\n";

        static void Tab(UC_SODA Screen, int Index)
        {
            Field<TabControl>(Screen, "tabControl1").SelectedIndex = Index;
            Pump();
        }

        static UC_MyText[] Fields(Control Parent)
        {
            return Parent.Controls.Cast<Control>().SelectMany(c => (c is UC_MyText ? new[] { (UC_MyText)c } : new UC_MyText[0]).Concat(Fields(c))).ToArray();
        }

        static void Save(Form Form)
        {
            ((Button)Find(Form, c => c.Text == "Enregistrer")).PerformClick();
        }

        [Fact]
        public void DeliveryWithPartialOutputsThenDeliveryNotes()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=DRATATRO"))
            {
                UC_SODA screen = sb.StartOn(PALLETS);
                File.WriteAllText(sb.FilePath("DRATATRO_PartialPalets.txt"), "CARFOUR\n");
                sb.Select(0, 1, 2, 3);
                sb.Answer(DialogResult.Yes);
                sb.Answer(DialogResult.Yes);
                for (int i = 0; i < 2; i++)
                    sb.Then(f => Reply(f, Field<Label>(f, "label1").Text.Contains("Palette : 101") ? "4" : "20"));
                sb.NoViewer(() => sb.Click("buttonCustom1_Click"));
                Assert.Equal("101|6|240|EN STOCK;102|0|0|LIVREE;103|8|320|LIVREE;104|12|240|LIVREE",
                    Rows("SELECT Palette, Quantite, PoidsPalette, STATUT FROM t_data ORDER BY ID"));
                Assert.Equal("101|4|160;102|20|500;103|8|320", Rows("SELECT Palette, Quantite, PoidsPalette FROM t_logbook ORDER BY Palette"));
                string[] note = sb.Workbook("BLT_*.xlsx");
                Assert.StartsWith("Bon de livraison|", note[0]);
                Assert.Equal(new[] { "3|103|LECLAIR|x|Pommes|x|x|8|320||LIVREE|", "2|102|CARFOUR|x|Poires|x|x|20|500||LIVREE|",
                    "1|101|CARFOUR|x|Pommes|x|x|4|160||LIVREE|ok", "", "Total 3|||||||32|980|||" }, note.Skip(3));

                File.Delete(Directory.GetFiles(sb.Dir, "BLT_*.xlsx").Single());
                Tab(screen, 1);
                foreach (DataGridViewRow row in sb.Grid("DGV2").Rows) row.Selected = true;
                sb.NoViewer(() => sb.Click("buttonCustom1_Click"));
                Assert.Equal("Total 3||||||||||32|980|||", sb.Workbook("BLT_*.xlsx").Last());
            }
        }

        [Fact]
        public void PartialOutputArithmetic()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=DRATATRO"))
            {
                sb.StartOn("Palette;CLIENT;D3;Produit;L5;E6;Quantite;PoidsPalette;Commande;STATUT;COMMENTAIRE\n" +
                    "201;CARFOUR;x;A;x;x;10;0;;EN STOCK;\n202;CARFOUR;x;B;x;x;5;100;;EN STOCK;\n203;CARFOUR;x;C;x;x;6;60;;EN STOCK;\n");
                File.WriteAllText(sb.FilePath("DRATATRO_PartialPalets.txt"), "CARFOUR\n");
                sb.Select(0, 1, 2);
                sb.Answer(DialogResult.Yes);
                sb.Answer(DialogResult.Yes);
                for (int i = 0; i < 3; i++)
                    sb.Then(f =>
                    {
                        string text = Field<Label>(f, "label1").Text;
                        if (text.Contains("203")) f.DialogResult = DialogResult.Cancel;
                        return text.Contains("203") || Reply(f, text.Contains("201") ? "4" : "8");
                    });
                sb.NoViewer(() => sb.Click("buttonCustom1_Click"));
                // No weight: weights 0. More than the pallet: LIVREE below 0. Cancelled: the whole pallet.
                Assert.Equal("201|6|0|EN STOCK;202|-3|-60|LIVREE;203|6|60|LIVREE", Rows("SELECT Palette, Quantite, PoidsPalette, STATUT FROM t_data ORDER BY ID"));
                Assert.Equal("201|4|0;202|8|160;203|6|60", Rows("SELECT Palette, Quantite, PoidsPalette FROM t_logbook ORDER BY Palette"));
            }
        }

        [Fact]
        public void PalletsFromScannedBarcodes()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=DRATATRO"))
            {
                sb.StartOn(PALLETS);
                Exec("CREATE TABLE t_produits (ID AUTOINCREMENT PRIMARY KEY, reference VARCHAR(48))",
                    "INSERT INTO t_produits (reference) VALUES ('POM-GALA')", "INSERT INTO t_produits (reference) VALUES ('POIRE-W')");
                sb.Click("buttonCustom2_Click");
                F_CreateFromBarcodesDratatro f = Shown<F_CreateFromBarcodesDratatro>();
                Field<ComboBox>(f, "comboBoxClient").Text = "LECLAIR";
                sb.Answer(DialogResult.OK);
                foreach (string code in new[] { "POM-GALA", "XXX", "POIRE-W" })
                {
                    Field<TextBox>(f, "textBoxBarcode").Text = code;
                    Call(f, "textBoxBarcode_KeyPress", null, new KeyPressEventArgs('\r'));
                }
                DataGridView grid = Field<DataGridView>(f, "dataGridView1");
                grid.Rows[0].SetValues("POM-GALA", "10", "400");
                grid.Rows[1].SetValues("POIRE-W", "12", "300");
                Call(f, "buttonCreate_Click", null, EventArgs.Empty);
                f.Close();
                Assert.Equal("Produit XXX inconnu dans GSM", sb.Messages.Single());
                Assert.Equal("105|LECLAIR|POM-GALA|10|400|EN STOCK;106|LECLAIR|POIRE-W|12|300|EN STOCK",
                    Rows("SELECT Palette, CLIENT, Produit, Quantite, PoidsPalette, STATUT FROM t_data WHERE ID > 4"));
                Assert.Equal("New|5;New|6", Rows("SELECT LogType, ID FROM t_logbook ORDER BY LID"));
            }
        }

        [Fact]
        public void PrintMenuPalletSheetsSynthesisAndStockWorkbook()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=ZALRITRO", "SODA:Search=1"))
            {
                UC_SODA screen = sb.StartOn(PALLETS);
                sb.Select(1, 3);
                sb.Then(f => Pick(f, "Fiche palette"));
                sb.Answer(DialogResult.Yes);
                List<string> sheets = NewPdfs(2, () => sb.Click("buttonPrint_Click_1"));
                Assert.Contains(sheets, s => s.Contains("PALETTE 103") && s.Contains("Client : LECLAIR") && s.Contains("Quantité : 8") && s.Contains("Poids : 320 kg"));
                Assert.Contains(sheets, s => s.Contains("PALETTE 101") && s.Contains("Produit : Pommes"));

                Field<UC_Search>(screen, "uC_Search2").comboBox1.Text = "CARFOUR";
                sb.Then(f => Pick(f, "Synthèse"));
                string synthesis = Regex.Replace(NewPdfs(1, () => sb.Click("buttonPrint_Click_1"))[0], @"\s+", " ");
                Assert.Contains("Produit Palettes Quantite PoidsPalette Poires 1 20 500 Pommes 1 10 400 Total 2 30 900", synthesis);

                sb.Then(f => Pick(f, "Excel"));
                sb.NoViewer(() => sb.Click("buttonPrint_Click_1"));
                Assert.Equal(new[] { "3|103|LECLAIR|x|Pommes|x|x|8|320||EN STOCK|", "1|101|CARFOUR|x|Pommes|x|x|10|400||EN STOCK|ok", "", "Total 2|||||||18|720|||" },
                    sb.Workbook("ETAT_*.xlsx").Skip(3));
            }
        }

        [Fact]
        public void OrderQuantityOnCommandeNeverAboveStock()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=ZALRITRO"))
            {
                UC_SODA screen = sb.StartOn(PALLETS);
                DataGridView grid = sb.Grid();
                int col = grid.Columns["Commande"].Index;
                sb.Then(f => Reply(f, "15"));
                sb.Answer(DialogResult.OK);
                sb.Then(f => Reply(f, "7"));
                sb.Then(f => Reply(f, "10"));
                foreach (int row in new[] { 1, 1, 3 })
                {
                    grid.CurrentCell = grid.Rows[row].Cells[col];
                    Call(screen, "dataGridView1_CellMouseDown", grid, new DataGridViewCellMouseEventArgs(col, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                }
                Assert.Equal("Erreur : Quantité de stock indisponible", sb.Messages.Single());
                Assert.Equal("1|10;3|7", Rows("SELECT ID, Commande FROM t_data WHERE Commande <> '' ORDER BY ID"));
            }
        }

        [Fact]
        public void BestPricesColouredCheapestFirst()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=OBMEVIO"))
            {
                UC_SODA screen = sb.StartOn("STYLO;CodeBarres;Designation;Couleur;Taille;Prix_A;Prix_B;Prix_C;Prix_D\n" +
                    "ST-100;C1;Bille;Bleu;M;1,20;0,95;;1.10\nST-200;C2;Plume;Noir;L;12;15;11,5;abc\nST-300;C3;Feutre;Rouge;S;0,80;0,85;0,80;0\nST-400;KIT1;Trousse;Noir;M;14;13;;\n");
                sb.Click("buttonCustom1_Click");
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
                UC_SODA screen = sb.StartOn(ARTICLES);
                Exec("CREATE TABLE t_produits (ID AUTOINCREMENT PRIMARY KEY, reference VARCHAR(48), prix VARCHAR(16))", "INSERT INTO t_produits (reference, prix) VALUES ('ST-100', '1.50')",
                    "CREATE TABLE t_compos (ID AUTOINCREMENT PRIMARY KEY, composition VARCHAR(48), composant VARCHAR(48))",
                    "INSERT INTO t_compos (composition, composant) VALUES ('KIT1', 'C1')", "INSERT INTO t_compos (composition, composant) VALUES ('KIT1', 'C2')",
                    "INSERT INTO t_compos (composition, composant) VALUES ('KIT2', 'KIT1')", "INSERT INTO t_compos (composition, composant) VALUES ('KIT2', 'C3')");
                DataGridView grid = sb.Grid();
                sb.ThenLater(f =>
                {
                    Assert.Equal(9, Fields(f).Length);
                    Fields(f)[8].SetText("devis2.pdf");
                    Save(f);
                });
                Call(screen, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(3, 2));
                Assert.Equal("ST-200|15|devis2.pdf", Rows("SELECT STYLO, Prix_B, Prix_B_Doc FROM t_data WHERE ID = 2"));
                Assert.Equal("Change|2", Rows("SELECT LogType, ID FROM t_logbook"));

                Call(screen, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 3));
                F_ProductModif2 product = Shown<F_ProductModif2>();
                Fields(product)[1].SetText("1.65");
                Save(product);
                Assert.Equal("ST-100|1.65", Rows("SELECT reference, prix FROM t_produits"));
                sb.Answer(DialogResult.OK);
                Call(screen, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 1));
                Assert.Equal("Produit introuvable dans GSM", sb.Messages.Single());

                UC_Search compositions = Field<UC_Search>(screen, "uC_Search6");
                compositions.comboBox1.Text = "KIT1";
                compositions.button1.PerformClick();
                Assert.Equal(new[] { "C1", "C2" }, sb.Column("CodeBarres").OrderBy(c => c));
                compositions.comboBox1.Text = "KIT2";
                Call(screen, "RefreshRecursiveCompoObmevio");
                Assert.Equal(new[] { "C1", "C2", "C3", "KIT1" }, sb.Column("CodeBarres").OrderBy(c => c));

                sb.SetIni("SODA:CUSTOM=BELBEVIA_VAGUE");
                sb.Main.Close();
                sb.Start();
                Assert.False(sb.Grid().Columns.Contains("Prix_A_Delai"));
                sb.Select(3);
                sb.ThenLater(f =>
                {
                    Fields(f)[0].SetText("ST-101");
                    Save(f);
                });
                sb.Click("buttonAdd_Click");
                Assert.Equal("ST-101|C1|15|devis.pdf", Rows("SELECT STYLO, CodeBarres, Prix_A_Delai, Prix_B_Doc FROM t_data WHERE ID = 5"));
                Assert.Equal("New|5", Rows("SELECT LogType, ID FROM t_logbook WHERE LID = 2"));
            }
        }
        [Fact]
        public void SolnofenAnomaliesStoreAndBrandAndJumpToAnomalies()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=SOLNOFEN_PARTNERS"))
            {
                UC_SODA screen = sb.StartOn(PHONES);
                CSODALib lib = new CSODALib();
                lib.CreateTableCustomSolnofen();
                lib.InsertCustom(new CSODALib.CAnomalie { Gamme = "PHONE", Produit = "P10", IMEI = "350001", Type = "VOL", Detail = "vitrine" });
                lib.InsertCustom(new CSODALib.CAnomalie { Gamme = "TAB", Produit = "T5", IMEI = "350004", Type = "PRODUIT", Detail = "ecran" });
                lib.Close();
                Tab(screen, 2);
                DataGridView anomalies = sb.Grid("DGV3");
                anomalies.ClearSelection();
                sb.Answer(DialogResult.OK);
                sb.Click("buttonAdd_Click");
                anomalies.Rows[0].Selected = true;
                sb.ThenLater(f =>
                {
                    Field<UC_MyCombo>(f, "uC_MyComboType").SetText("SECU");
                    Field<UC_MyText>(f, "uC_MyTextDetail").SetText("casse");
                    Call(f, "buttonSave_Click", null, EventArgs.Empty);
                });
                sb.Click("buttonAdd_Click");
                Assert.Equal("Choisissez une ligne", sb.Messages.Single());
                Assert.Equal("1|350001|VOL|vitrine;2|350004|PRODUIT|ecran;3|TAB|SECU|casse", Rows("SELECT ID, IMEI, Type, Detail FROM t_custom ORDER BY ID"));

                sb.SetIni("SODA:CUSTOM=CTRL");
                sb.Main.Close();
                screen = (UC_SODA)sb.Start().Controls[0];
                sb.ThenLater(f =>
                {
                    Field<UC_MyText>(f, "uC_MyTextTracking").SetText("TRK9");
                    Call(f, "buttonSave_Click", null, EventArgs.Empty);
                });
                Call(screen, "dataGridView3_CellDoubleClick", sb.Grid("DGV3"), new DataGridViewCellEventArgs(1, 2));
                Assert.Equal("1|VOL|TRK9", Rows("SELECT ID, Type, Tracking FROM t_custom WHERE ID = 1"));

                Tab(screen, 0);
                sb.Select(2, 3);
                sb.Answer(DialogResult.OK);
                sb.Then(f => sb.Again(f, Reply(f, "FNOC")));
                sb.Then(f => Reply(f, "Bordeaux"));
                Call(screen, "dataGridView1_CellMouseClick", sb.Grid(), new DataGridViewCellMouseEventArgs(6, 0, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                Assert.Equal("1|FNOC|Bordeaux;2|FNOC|Bordeaux;3|BORVA|Nice", Rows("SELECT ID, ENSEIGNE, MAGASIN FROM t_data WHERE ID < 4 ORDER BY ID"));

                sb.SetIni("SODA:CUSTOM=OEM_HEXA");
                sb.Main.Close();
                screen = (UC_SODA)sb.Start().Controls[0];
                Call(screen, "dataGridView1_CellDoubleClick", sb.Grid(), new DataGridViewCellEventArgs(9, 3));
                Assert.Equal(2, Field<TabControl>(screen, "tabControl1").SelectedIndex);
                Assert.Equal(new[] { "350001" }, sb.Column("IMEI", "DGV3"));
            }
        }

        [Fact]
        public void SolnofenDesignStockSynthesisAndImport()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=SOLNOFEN_DESIGN"))
            {
                sb.StartOn(PHONES);
                sb.NoViewer(() => sb.Click("buttonCustom1_Click"));
                Assert.Equal(new[] { "GAMME;PRODUIT;STATUT;TOTAL;TOTAL PRODUIT;TOTAL GAMME", "PHONE;P10;MAGASIN;1", "PHONE;P10;STOCK;1", ";;;;2",
                    "PHONE;P20;MAGASIN;1", ";;;;1", ";;;;;3", "TAB;T5;MAGASIN;1", ";;;;1", ";;;;;1", ";;;;;4" },
                    File.ReadAllLines(Directory.GetFiles(sb.FilePath("TEMP"), "STOCK*.csv").Single()));
                sb.ThenLater(f =>
                {
                    Field<ComboBox>(f, "comboBoxGamme").Text = "PHONE";
                    Field<ComboBox>(f, "comboBoxModel").Text = "P20";
                    Field<TextBox>(f, "textBox1").Text = "350020\n350021";
                    Call(f, "buttonSave_Click", null, EventArgs.Empty);
                    f.Close();
                });
                sb.Click("buttonCustom2_Click");
                Assert.Equal("PHONE|P20|350020|350020;PHONE|P20|350021|350021", Rows("SELECT GAMME, PRODUIT, N_IMEI, N_SERIE FROM t_data WHERE ID > 4"));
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
                sb.Grid("DGV3").Rows[0].Selected = true;
                sb.ThenLater(f =>
                {
                    Field<UC_MyCombo>(f, "uC_MyCombo3").SetText("SN-BBB");
                    Field<UC_MyCombo>(f, "uC_MyCombo12").SetText("500");
                    Call(f, "buttonSave_Click", null, EventArgs.Empty);
                });
                sb.Click("buttonAdd_Click");
                Assert.Equal("1|PC-001|SN-AAA|1000;2||SN-BBB|500", Rows("SELECT ID, CodeBarres, NoSerie, PrixAchatHT FROM t_custom ORDER BY ID"));
                Field<ComboBox>(screen, "comboBoxSearch1").Text = "BBB";
                sb.Click("buttonSearch_Click");
                Assert.Equal(new[] { "2" }, sb.Column("ID", "DGV3"));

                sb.SetIni("SODA:CUSTOM=JB");
                sb.Main.Close();
                screen = (UC_SODA)sb.Start().Controls[0];
                sb.ThenLater(f =>
                {
                    Field<UC_MyCombo>(f, "uC_MyCombo16").SetText("600");
                    Call(f, "buttonSave_Click", null, EventArgs.Empty);
                });
                Call(screen, "dataGridView3_CellDoubleClick", sb.Grid("DGV3"), new DataGridViewCellEventArgs(1, 1));
                Assert.Equal("1|SN-AAA|600", Rows("SELECT ID, NoSerie, VNC FROM t_custom WHERE ID = 1"));
            }
        }

        const string PDF1 = "GRASS inc - BL 4512\nProduct: description barcode width length\nSoft Turf 40 GR1001 4 25\r\nToo short\nLuxe 30 GR1002 2 30\n";
        const string PDF2 = "Votre référence: CMD-88\n1 FUNgrass Prestige FG2001 25,5 400/CM 12.50\nSans marque FG9 1 2 3\n" +
            "2 FUNgrass Sport FG2002 30 200/CM 9.90\n3 FUNgrass A B C D E F G H I J\n4 FUNgrass X Y\n";

        [Fact]
        public void GardatroImportsBothPdfTextsFromTheClipboard()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=GARDATRO"))
            {
                sb.StartOn("CodeBarres;ReferenceFournisseur;Reference_GAZON;Arrivee;Longueur;Largeur\nGR0001;GRASS inc;Soft Turf 40;2026-11-02;25;4\n");
                foreach (string text in new[] { PDF1, PDF2 })
                {
                    Clipboard.SetText(text);
                    sb.ThenLater(f =>
                    {
                        Call(f, "buttonAnalyse_Click", null, EventArgs.Empty);
                        Call(f, "buttonSave_Click", null, EventArgs.Empty);
                        f.Close();
                    });
                    sb.Click("buttonCustom1_Click");
                }
                Assert.Equal("GRASS inc|Soft Turf 40|GR1001|3000-01-01|25|4;GRASS inc|Luxe 30|GR1002|3000-01-01|30|2;FUN GRASS|Prestige|FG2001|3000-01-01|25.5|400;FUN GRASS|Sport|FG2002|3000-01-01|30|200",
                    Rows("SELECT ReferenceFournisseur, Reference_GAZON, CodeBarres, Arrivee, Longueur, Largeur FROM t_data WHERE ID > 1 ORDER BY ID"));
                Assert.Equal("New|GR1001;New|GR1002;New|FG2001;New|FG2002", Rows("SELECT LogType, CodeBarres FROM t_logbook ORDER BY LID"));

                // "Product:" must follow some text, "Votre référence:" must start it.
                foreach (string text in new[] { "Product: x\nA B GR1 1 2\n", " Votre référence: x\n1 FUNgrass A B 1 2/CM 3\n" })
                {
                    Clipboard.SetText(text);
                    sb.Answer(DialogResult.OK);
                    using (F_ImportPDF f = new F_ImportPDF())
                    {
                        Call(f, "buttonAnalyse_Click", null, EventArgs.Empty);
                        Assert.Equal(1, Field<DataGridView>(f, "dataGridView1").Rows.Count);
                    }
                }
                Assert.Equal(new[] { "Format de fichier inconnu", "Format de fichier inconnu" }, sb.Messages);
            }
        }

        [Fact]
        public void CuttingMakesPiecesAndPrintsTheLabel()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=GARDATRO", "ETIQUETTE:LINE1=1", "ETIQUETTE:LINE2=3", "ETIQUETTE:LINE3=1", "ETIQUETTE:LINE4=6",
                "ETIQUETTE:LINE5=2", "ETIQUETTE:LINE6=2", "LABEL:WIDTH=70", "LABEL:HEIGHT=37", "LABEL:COLUMNS=3", "LABEL:ROWS=8"))
            {
                sb.StartOn("CodeBarres;ReferenceFournisseur;Reference_GAZON;Arrivee;Longueur;Largeur;m2;C8;C9;Emplacement\n" +
                    "GR0001;GRASS inc;Soft Turf 40;2026-11-02;25;4;100;x;x;Depot\nGR0002;GRASS inc;Luxe 30;2026-11-02;30;2;60;x;x;Chantier\n");
                sb.Grid().ClearSelection();
                sb.Click("buttonCustom2_Click");
                sb.Select(1);
                Action<Form, string, bool> cut = (f, length, print) =>
                {
                    Field<TextBox>(f, "textBoxCut").Text = length;
                    ((F_Custom66)f).checkBoxPrint.Checked = print;
                    Call(f, "buttonCut_Click", null, EventArgs.Empty);
                };
                sb.ThenLater(f =>
                {
                    cut(f, "30", true);
                    cut(f, "10", true);
                });
                sb.Answer(DialogResult.OK);
                string label = PdfText(NewPdf(() => sb.Click("buttonCustom2_Click")));
                Assert.Contains("GRASS inc", label);
                sb.ThenLater(f => cut(f, "5", false));
                sb.Click("buttonCustom2_Click");
                sb.Select(2);
                sb.Click("buttonCustom2_Click");
                Assert.Equal("Longueur à couper entre 0 et 25", sb.Messages.Single());
                Assert.Equal("GR0001|10|40;GR0002|30|60;GR0001_1|10|40;GR0001_2|5|20", Rows("SELECT CodeBarres, Longueur, m2 FROM t_data ORDER BY ID"));
                Assert.Equal("New|GR0001_1;Change|GR0001;New|GR0001_2;Change|GR0001", Rows("SELECT LogType, CodeBarres FROM t_logbook ORDER BY LID"));

                sb.SetIni("SODA:CUSTOM=PELVEVIO");
                sb.Main.Close();
                sb.Start();
                sb.Select(sb.Column("Emplacement").ToList().IndexOf("Chantier"));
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
                sb.StartOn("Code;Designation;Quantite;Emplacement\nTUB-20;Tube;50;R1\nPLA-5;Plaque;10;R2\nCOR-8;Corniere;5;R3\n");
                Action<Form, string, string> move = (f, code, quantity) =>
                {
                    Field<TextBox>(f, "textBoxBarcode").Text = code;
                    Field<TextBox>(f, "textBoxQuantity").Text = quantity;
                    Call(f, "buttonValid_Click", null, EventArgs.Empty);
                };
                sb.ThenLater(f =>
                {
                    move(f, "TUB-20", "5");
                    move(f, "PLA-5", "3");
                    f.Close();
                });
                sb.Click("buttonCustom1_Click");
                sb.ThenLater(f =>
                {
                    move(f, "COR-8", "8");
                    move(f, "COR-8", "2");
                    move(f, "TUB-20", "15");
                    Assert.Equal(new[] { "COR-8 : -2 = 3", "TUB-20 : -15 = 40" }, Field<ListBox>(f, "listBoxDone").Items.Cast<string>());
                    f.Close();
                });
                sb.Answer(DialogResult.OK);
                sb.Click("buttonCustom2_Click");
                Assert.Equal("Quantité supérieure au stock : 5", sb.Messages.Single());
                Assert.Equal("TUB-20|40;PLA-5|13;COR-8|3", Rows("SELECT Code, Quantite FROM t_data ORDER BY ID"));
                Assert.Equal("Input|TUB-20|55;Input|PLA-5|13;Output|COR-8|3;Output|TUB-20|40", Rows("SELECT LogType, Code, Quantite FROM t_logbook ORDER BY LID"));
            }
        }
    }
}
