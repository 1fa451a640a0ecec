/*
 * Tests the per-client behaviour of the main screen by driving it inside a Sandbox. Each test
 * starts the screen on CSV data under a CUSTOM setting and queues dialog answers with Answer, Then
 * or Pick, in the order the handler is expected to show its dialogs. It then clicks a handler by
 * name and checks the grid columns, the messages, the files written, or the t_data and t_logbook
 * rows read back through Values. Grids list rows newest first (highest ID at row 0), so a Select
 * index counts from the last row of the CSV. Effect records everything one set of custom buttons
 * does, so that two client names can be compared as strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GsmLib;
using SoltiLib;
using SoltiSQL;
using Xunit;

namespace SODA.Tests
{
    /// <summary>
    /// Per-client functions: Custom buttons, outputs, searches, the CRM and RWJB display.
    /// </summary>
    public class ClientJobs2Tests
    {
        // The 24 data columns that CancelOutputDorbeLix puts back, the entry date at column 6.
        const string Tools24 = "Reference;Marque;Machine_link;Designation;Fournisseur;Date_Entree;Date_Sortie;Lieu_de_sortie;" +
            "Numero_serie;Emplacement;Etat;Detectable;Metal;Alimentaire;C15;C16;C17;C18;C19;C20;C21;C22;C23;C24\n" +
            "D001;Bosch;BX-100;Perceuse;F1;{0};;;SN1;A1;Neuf;Oui;Non;Oui;;;;;;;;;;r1\n" +
            "D002;Bosch;BX-200;Visseuse;F1;13/03/2024;;;SN2;A2;Neuf;Non;Oui;Non;;;;;;;;;;r2\n" +
            "D003;Makita;MK-1;Meuleuse;F2;{1};;;SN3;B1;Occasion;Oui;Oui;Non;;;;;;;;;;r3\n";

        /// <summary>
        /// Opens a new LibSQL for each query and closes it before returning, so no connection stays
        /// open between assertions; the result is GetMyStringList's list copied into an array.
        /// </summary>
        static string[] Values(string Sql)
        {
            LibSQL lib = new LibSQL();
            string[] values = lib.GetMyStringList(Sql).ToArray();
            lib.Close();
            return values;
        }

        /// <summary>
        /// Adds a Change line to t_logbook for the data row with this ID and requires 0 back from
        /// InsertLogBook, the code these tests take as success.
        /// </summary>
        static void Log(int ID)
        {
            CSODALib lib = new CSODALib();
            Assert.Equal(0, lib.InsertLogBook(CSODALib.LogType.Change, ID));
            lib.Close();
        }

        /// <summary>
        /// Reaches a control's private designer field by name through Sandbox.Field, for example
        /// buttonCustom1 or comboBox1.
        /// </summary>
        static T Box<T>(Control Owner, string Name)
        {
            return Sandbox.Field<T>(Owner, Name);
        }

        /// <summary>The next SoltiSelectCombo gets this text and OK, or Cancel on null.</summary>
        static void Pick(Sandbox Sb, string Text)
        {
            // With a text, the combo is filled and the dialog closes with OK; with null, the combo
            // is left as it is and the dialog closes with Cancel.
            Sb.Then(f =>
            {
                if (Text != null) Box<ComboBox>(f, "comboBox1").Text = Text;
                f.DialogResult = Text == null ? DialogResult.Cancel : DialogResult.OK;
                return true;
            });
        }

        /// <summary>
        /// Pumps messages first so a form shown without ShowDialog has appeared in OpenForms;
        /// Single then throws if there is no open form of this type, or more than one.
        /// </summary>
        static T Shown<T>() where T : Form
        {
            Sandbox.Pump();
            return Application.OpenForms.OfType<T>().Single();
        }

        /// <summary>
        /// What Custom 1 / Custom 2 do on rows 0 and 1 under a client name, from the program's
        /// start: the caption, the windows opened (each closed with Cancel), the files written,
        /// the rows shown after, or the error.
        /// </summary>
        static string Effect(Sandbox Sb, string Name, int[] Buttons)
        {
            // Restarts the screen under the given client name, so each call starts from the same
            // data and the same program start.
            Sb.Restart(Name);
            // The sandbox's m_Unexpected list is read by reflection; it is cleared after each
            // button so every button's record holds only what that click produced.
            List<string> shown = Sandbox.Field<List<string>>(Sb, "m_Unexpected");
            string effect = "";
            foreach (int b in Buttons)
            {
                // Rows 0 and 1 are selected again before each button, because a button may remove
                // rows or change the selection.
                Sb.Select(0, 1);
                // The file list before the click is what the new files are found against after it.
                string[] before = Directory.GetFiles(Sb.Dir, "*", SearchOption.AllDirectories);
                effect += Box<Button>(Sb.Screen, "buttonCustom" + b).Text + ":";
                // The handler runs through Click, and its own exception is read as the
                // InnerException of what Click throws; only the type name is recorded, so two runs
                // compare equal without matching the message text.
                try { Sb.Click("buttonCustom" + b + "_Click"); }
                catch (Exception ex) { effect += ex.InnerException.GetType().Name; }
                // ToList takes a copy first, because closing a form removes it from OpenForms
                // while the loop would still be walking it; every form except the main one is
                // recorded by type and closed.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Sb.Main).ToList())
                {
                    effect += f.GetType().Name;
                    f.Close();
                }
                // Only files created by this click are kept, and those ending in opened.txt are
                // left out and stay in place.
                foreach (string f in Directory.GetFiles(Sb.Dir, "*", SearchOption.AllDirectories).Except(before).Where(f => !f.EndsWith("opened.txt")))
                {
                    // Digits are stripped so names that carry a counter or a date compare equal
                    // across the two runs, e.g. "out12.csv" becomes "out.csv"; the file is then
                    // deleted so the run under the other name starts on the same directory.
                    effect += Regex.Replace(Path.GetFileName(f), "[0-9]", "");
                    File.Delete(f);
                }
                // One button's record reads caption, ':', any exception type, any form types, any
                // file names, the messages joined by commas, a comma and the grid's row count,
                // then ';' to end it.
                effect += string.Join(",", shown) + "," + Sb.Grid().Rows.Count + ";";
                shown.Clear();
            }
            return effect;
        }

        [Fact]
        public void CustomButtonsDoUnderEitherNameOfAClientTheSameJob()
        {
            // Each entry holds two client names and then the buttons to try: "A B 1 2" compares
            // buttons 1 and 2 under name A against the same buttons under name B, while an entry
            // with a single number compares that button only.
            string[] joins = { "IXVIREN JALTARIO 1 2", "FENVODOR SAGE_FENVODOR 1", "FGPTACH DRATATRO 1 2", "EVLALOR VULCAIN 1 2",
                "SOLNOFEN SOLNOFEN_DESIGN 1 2", "BELVAVIA DORBELIX 1", "ALVORIA ZALVIRIO 1", "NORVIVIO GARDATRO 2",
                "SOLVIMEX EVVADEX 2", "MELMEZA BRAVEVIA 2", "OBMEVIO PELVEVIO 2" };
            using (Sandbox sb = new Sandbox("SODA:Search=1"))
            {
                // One data set serves every name, so any difference in the records comes from the
                // name alone.
                sb.StartOn("Reference;Designation;Client;Quantite;Inventaire;GAMME;PRODUIT;STATUT;N_AFFAIRE;CODE_ANALYTIQUE;CODE_OUVRAGE;Longueur;Largeur\n" +
                    "A1;Vis;Martin;10;8;G1;P1;EN STOCK;AF1;AN1;OUV1;25;4\nA2;Ecrou;Durand;5;5;G1;P2;EN STOCK;AF1;AN1;OUV2;30;2\n");
                // From here, opening a file is noted instead of starting a viewer, so the buttons
                // that open what they write leave no window behind.
                Sandbox.FakeOpener();
                foreach (string join in joins)
                {
                    string[] j = join.Split(' ');
                    int[] buttons = j.Skip(2).Select(int.Parse).ToArray();
                    // The second name's effect is the expected value, and the first name must
                    // produce exactly the same string.
                    Assert.Equal(Effect(sb, j[1], buttons), Effect(sb, j[0], buttons));
                }
            }
        }

        [Fact]
        public void VulcainImportsThenSynthesisOfBoxes4_8_9()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=VULCAIN", "SODA:Search=1"))
            {
                // The import file has four data rows. Two of them (V1 and V4) share AF1, AN10 and
                // OUV-A, the values the synthesis later searches for.
                File.WriteAllText(sb.FilePath("v.csv"), "REFERENCE;DESIGNATION;QUANTITE;N_AFFAIRE;CLIENT;LIVRAISON;MONTANT;CODE_ANALYTIQUE;CODE_OUVRAGE;Longueur;Largeur\n" +
                    "V1;Poutre;4;AF1;Martin;x;1200;AN10;OUV-A\nV2;Tole;10;AF1;Martin;x;300;AN20;OUV-B\n" +
                    "V3;Boulon;200;AF2;Durand;x;80;AN10;OUV-A\nV4;IPN;2;AF1;Martin;x;950;AN10;OUV-A\n");
                sb.Start();
                Assert.Equal("Import", Box<Button>(sb.Screen, "buttonCustom1").Text);
                Assert.Equal("Synthèse", Box<Button>(sb.Screen, "buttonCustom2").Text);
                // The file to import and the OK answer are queued before the click that asks for
                // them.
                sb.PickFile(sb.FilePath("v.csv"));
                sb.Answer(DialogResult.OK);
                sb.Click("buttonCustom1_Click");
                // "4 lignes importées" matches the four data rows of v.csv.
                Assert.Equal("4 lignes importées", sb.Messages.Last());

                // A second Start shows the screen again, now holding the imported rows, before the
                // search boxes are filled.
                sb.Start();
                Box<UC_Search>(sb.Screen, "uC_Search4").comboBox1.Text = "AF1";
                Box<UC_Search>(sb.Screen, "uC_Search8").comboBox1.Text = "AN10";
                Box<UC_Search>(sb.Screen, "uC_Search9").comboBox1.Text = "OUV-A";
                sb.Click("buttonCustom2_Click");
                // Boxes 4, 8 and 9 filter on AF1, AN10 and OUV-A. V2 fails on AN20 and V3 fails on
                // AF2, which leaves V1 and V4, listed newest first.
                Assert.Equal(new[] { "V4", "V1" }, sb.Column("REFERENCE"));
                // The synthesis total appears as a SoltiMessageForm whose text starts with the row
                // count, 2.
                SoltiMessageForm total = Shown<SoltiMessageForm>();
                Assert.StartsWith("2 Lignes", Box<TextBox>(total, "textBox1").Text);
                total.Close();
            }
        }

        [Fact]
        public void DorbelixOutputsWithDateAndPlaceThenCtrlDelPutsTheRowBack()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=DORBELIX", "DIVERS:LogbookModif=1"))
            {
                // The grid lists D003, D002, D001 from row 0, because it puts the highest ID
                // first.
                sb.StartOn(string.Format(Tools24, "12/03/2024", "14/03/2024"));
                // LieuSortie.txt supplies the exit places that Pick chooses from further down.
                File.WriteAllText(sb.FilePath("LieuSortie.txt"), "Atelier\nClient\nRebut\n");
                Assert.Equal("Sortie", Box<Button>(sb.Screen, "buttonCustom1").Text);

                // A cancelled date runs nothing and the row stays.
                sb.Select(2);
                // Yes confirms the output; Cancel then closes the date dialog, which must stop the
                // output before anything is logged.
                sb.Answer(DialogResult.Yes);
                sb.Answer(DialogResult.Cancel);
                sb.Click("buttonCustom1_Click");
                Assert.Equal(3, sb.Grid().Rows.Count);
                Assert.Empty(Values("SELECT LID FROM t_logbook"));

                // Rows 1 and 2 are D002 and D001, so only D003 should remain.
                sb.Select(1, 2);
                sb.Answer(DialogResult.Yes);
                // Each selected row gets its own date dialog and then its own place pick, so two
                // pairs are queued, one for each of the two rows.
                for (int i = 0; i < 2; i++)
                {
                    sb.Then(f =>
                    {
                        Box<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2024, 5, 2);
                        f.DialogResult = DialogResult.OK;
                        return true;
                    });
                    Pick(sb, "Client");
                }
                sb.Click("buttonCustom1_Click");
                Assert.Equal(new[] { "D003" }, sb.Column("Reference"));
                // Each row that goes out leaves an Output line carrying the chosen date (2 May
                // 2024 as dd/MM/yyyy) and the place "Client".
                Assert.Equal(new[] { "D001;02/05/2024;Client", "D002;02/05/2024;Client" },
                    Values("SELECT Reference + ';' + Date_Sortie + ';' + Lieu_de_sortie FROM t_logbook WHERE LogType = 'Output' ORDER BY Reference"));

                // Only an Output line puts its row back; any other line is just deleted.
                Log(3);
                // This deletes D001's Output line and D003's Change line, and keeps D002's Output
                // line.
                foreach (string lid in Values("SELECT LID FROM t_logbook WHERE Reference <> 'D002'"))
                    Sandbox.Call(sb.Screen, "DeleteLineFromLogbook", int.Parse(lid));
                // Deleting a line removes it from t_logbook whatever its type.
                Assert.Equal(new[] { "D002" }, Values("SELECT Reference FROM t_logbook"));
                // D001 comes back with an ID after D003's and gets its entry date and last column
                // (r1) back, with an empty exit date and exit place; D002 stays out because its
                // Output line was kept.
                Assert.Equal(new[] { "D003;;;14/03/2024;r3", "D001;;;12/03/2024;r1" },
                    Values("SELECT Reference + ';' + Date_Sortie + ';' + Lieu_de_sortie + ';' + Date_Entree + ';' + C24 FROM t_data ORDER BY ID"));
            }
        }

        [Fact]
        public void CmSolutionsNewAsksBrandThenItsMachineLinksAndBlanksNon()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=CM_SOLUTIONS_COM"))
            {
                // The same tool rows are loaded with no LogbookModif setting.
                sb.StartOn(string.Format(Tools24, "12/03/2024", "14/03/2024"));
                // In grid order D003, D002, D001, Metal holds Oui, Oui, Non; the Non is shown as
                // an empty cell. The same rule turns D002's Detectable Non into "".
                Assert.Equal(new[] { "Oui", "Oui", "" }, sb.Column("Metal"));
                Assert.Equal(new[] { "Oui", "", "Oui" }, sb.Column("Detectable"));

                string[] links = null;
                // The first dialog chooses the brand Bosch.
                sb.ThenShownAgain(f =>
                {
                    Box<ComboBox>(f, "comboBox1").Text = "Bosch";
                    f.DialogResult = DialogResult.OK;
                    return true;
                });
                // The second dialog must list only the machine links of the chosen brand: rows
                // D001 and D002 give BX-100 and BX-200, and index 1 picks BX-200.
                sb.Then(f =>
                {
                    links = Box<ComboBox>(f, "comboBox1").Items.Cast<string>().ToArray();
                    Box<ComboBox>(f, "comboBox1").SelectedIndex = 1;
                    f.DialogResult = DialogResult.OK;
                    return true;
                });
                // CreateDorbeLix returns the brand and the machine link chosen, in that order.
                Assert.Equal(new[] { "Bosch", "BX-200" }, (string[])Sandbox.Call(sb.Screen, "CreateDorbeLix"));
                Assert.Equal(new[] { "BX-100", "BX-200" }, links);

                // When the brand dialog is cancelled, both values come back null.
                Pick(sb, null);
                Assert.Equal(new string[] { null, null }, (string[])Sandbox.Call(sb.Screen, "CreateDorbeLix"));
            }
        }

        [Fact]
        public void BelvaviaCheckboxesJoinTheSearchAndRefreshClearsThem()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=BELVAVIA", "SODA:Search=1"))
            {
                // Entry dates are given as yyyy-MM-dd, and the next line checks they are shown as
                // dd/MM/yyyy, newest first.
                sb.StartOn(string.Format(Tools24, "2024-03-12", "2024-03-14"));
                Assert.Equal(new[] { "14/03/2024", "13/03/2024", "12/03/2024" }, sb.Column("Date_Entree"));
                UC_CustomSearchBelvaVias boxes = Box<UC_CustomSearchBelvaVias>(sb.Screen, "uC_CustomBelvaVias");
                // The checkbox control is placed inside panelSearch2, among the search boxes.
                Assert.Same(Box<FlowLayoutPanel>(sb.Screen, "panelSearch2"), boxes.Parent);
                CheckBox[] checks = Box<FlowLayoutPanel>(boxes, "flowLayoutPanel1").Controls.Cast<CheckBox>().ToArray();
                Assert.Equal(new[] { "Detectable", "Metal", "Alimentaire" }, checks.Select(c => c.Text));

                checks[0].Checked = checks[1].Checked = true;
                // GetRequest gives one "(column = 'Oui') AND " for each checked box, in order,
                // ending with AND so further conditions can follow.
                Assert.Equal("(Detectable = 'Oui') AND (Metal = 'Oui') AND ", boxes.GetRequest());
                sb.Click("buttonMultiple_Click_1");
                // Detectable and Metal are both Oui only on D003; D001 has Metal Non and D002 has
                // Detectable Non.
                Assert.Equal(new[] { "D003" }, sb.Column("Reference"));

                checks[1].Checked = false;
                // Detectable alone keeps D001 and D003, and the second search box with Bosch keeps
                // D001 and D002, so the two together give D001.
                Box<UC_Search>(sb.Screen, "uC_Search2").comboBox1.Text = "Bosch";
                sb.Click("buttonMultiple_Click_1");
                Assert.Equal(new[] { "D001" }, sb.Column("Reference"));

                // Refresh shows all three rows again and leaves no box checked, so GetRequest
                // returns an empty string.
                sb.Click("buttonRefresh_Click");
                Assert.Equal(3, sb.Grid().Rows.Count);
                Assert.Equal("", boxes.GetRequest());
            }
        }

        [Fact]
        public void LaFactoryOutputKeepsOnlyChantierRows()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=LA_FACTORY_PLEIN_AIR"))
            {
                // The grid lists P3, P2, P1, so row 1 is P2.
                sb.StartOn("Reference;Designation;Longueur;statut;commentaire;numero_bl\nP1;Sport;25;STOCK;;\nP2;Jardin;30;STOCK;;\nP3;Golf;20;STOCK;;\n");
                File.WriteAllText(sb.FilePath("PelousesMotifsSortie.txt"), "Chantier\nVente\n");
                sb.Select(1);
                // Cancelling the reason pick leaves every statut as STOCK.
                Pick(sb, null);
                sb.Click("buttonCustom1_Click");
                Assert.Equal(new[] { "STOCK", "STOCK", "STOCK" }, sb.Column("statut"));

                foreach (string output in new[] { "Chantier", "Vente" })
                {
                    // Chantier is applied to row 2 (P1) and Vente to row 0 (P3); each output is
                    // followed by a dialog for the comment and the delivery note number.
                    sb.Select(output == "Chantier" ? 2 : 0);
                    Pick(sb, output);
                    sb.Then(f =>
                    {
                        Box<TextBox>(f, "textBox1").Text = "pose";
                        Box<TextBox>(f, "textBox2").Text = "BL-" + output;
                        f.DialogResult = DialogResult.OK;
                        return true;
                    });
                    sb.Click("buttonCustom1_Click");
                }
                // The Vente row leaves the grid, while the Chantier row stays with statut Chantier
                // and its delivery note number; P2 is untouched.
                Assert.Equal(new[] { "P2", "P1" }, sb.Column("Reference"));
                Assert.Equal(new[] { "STOCK", "Chantier" }, sb.Column("statut"));
                Assert.Equal(new[] { "", "BL-Chantier" }, sb.Column("numero_bl"));
                // Both outputs are logged as Output lines with the comment "pose".
                Assert.Equal(new[] { "P1;Chantier;pose", "P3;Vente;pose" },
                    Values("SELECT Reference + ';' + statut + ';' + commentaire FROM t_logbook WHERE LogType = 'Output' ORDER BY Reference"));
            }
        }

        [Fact]
        public void GrassUniverseOutputGoesToALogbookClient()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=GRASS_UNIVERSE"))
            {
                sb.StartOn("Reference;Designation;Longueur;client\nG1;Sport;25;Parc\nG2;Jardin;30;\nG3;Golf;20;\n");
                // The Change line for G1 puts its client Parc into t_logbook, which is where the
                // client list for the output comes from.
                Log(1);
                // Rows 0 and 1 are G3 and G2; cancelling the client pick after confirming leaves
                // all three rows.
                sb.Select(0, 1);
                sb.Answer(DialogResult.Yes);
                Pick(sb, null);
                sb.Click("buttonCustom1_Click");
                Assert.Equal(3, sb.Grid().Rows.Count);

                sb.Select(0, 1);
                sb.Answer(DialogResult.Yes);
                string[] clients = null;
                sb.Then(f =>
                {
                    clients = Box<ComboBox>(f, "comboBox1").Items.Cast<string>().ToArray();
                    Box<ComboBox>(f, "comboBox1").SelectedIndex = 0;
                    f.DialogResult = DialogResult.OK;
                    return true;
                });
                sb.Click("buttonCustom1_Click");
                // Only Parc is offered, from the single logbook line; G3 and G2 have no client of
                // their own.
                Assert.Equal(new[] { "Parc" }, clients);
                Assert.Equal(new[] { "G1" }, sb.Column("Reference"));
                // The chosen client is written in upper case (PARC) on each Output line.
                Assert.Equal(new[] { "G2;PARC", "G3;PARC" }, Values("SELECT Reference + ';' + client FROM t_logbook WHERE LogType = 'Output' ORDER BY Reference"));
            }
        }

        [Fact]
        public void ZalvirioResetsInventoryOnlyWhenConfirmed()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=ZALVIRIO"))
            {
                sb.StartOn("Reference;Designation;Quantite;Inventaire\nZ1;Vis;100;98\nZ2;Ecrou;50;51\n");
                // Answering No leaves the counts as they were, shown newest first: Z2's 51, then
                // Z1's 98.
                sb.Answer(DialogResult.No);
                sb.Click("buttonCustom1_Click");
                Assert.Equal(new[] { "51", "98" }, sb.Column("Inventaire"));
                sb.Answer(DialogResult.Yes);
                sb.Click("buttonCustom1_Click");
                Assert.Equal(new[] { "0", "0" }, sb.Column("Inventaire"));
            }
        }

        [Fact]
        public void ArmorPutsTheParentBarcodeInRef3()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=ARMOR"))
            {
                // Row 1002's mother art-100 is in lower case and still matches ART-100, so REF3
                // gets 1001; ART-999 matches no article, so 1003's REF3 stays empty.
                sb.StartOn("CODE_BARRE;CODE_ARTICLE;CODE_ARTICLE_MERE;REF3\n1001;ART-100;;\n1002;ART-100-B;art-100;\n1003;ART-200;ART-999;\n");
                Assert.Equal("ARMOR", Box<Button>(sb.Screen, "buttonCustom1").Text);
                Sandbox.FakeOpener();
                sb.Click("buttonCustom1_Click");
                // The one file handed to the opener must exist in the sandbox directory.
                Assert.True(File.Exists(sb.FilePath(sb.Opened().Single())));
                Assert.Equal(new[] { "", "1001", "" }, Values("SELECT REF3 FROM t_data ORDER BY ID"));
                // The run also writes TEMP/Log.txt, with one line for each mother found or
                // missing.
                string log = File.ReadAllText(sb.FilePath(Path.Combine("TEMP", "Log.txt")));
                Assert.Contains("La mère de 1002  est ART-100", log);
                Assert.Contains("Pas de mère pour: 1003 ART-999", log);
            }
        }

        [Fact]
        public void SageFenvodorExportsOneSmeeLineAFilledCellOfTheFirstRowOfEachGamme()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=SAGE_FENVODOR"))
            {
                // Each GAMME's first row is exported with one line per filled cell, numbered from
                // 10000. The Total row and the second G1 row add nothing, and empty cells are
                // skipped.
                sb.StartOn("GAMME;COL1;COL2;COL3\nG1;A;B;\nG2;C;;D\nTotal;9;9;9\nG1;X;Y;Z\n");
                // The file opens through xdg-open: here one that notes what it was given.
                Sandbox.FakeOpener();
                sb.Answer(DialogResult.OK);
                sb.Click("buttonCustom1_Click");
                Assert.Equal(new[] { "G1;10000;G1;A", "G1;10001;G1;B", "G2;10002;G2;C", "G2;10003;G2;D" },
                    File.ReadAllLines(sb.FilePath("GSM-SMEE.csv")));
                // The written file is the only one handed to the opener.
                Assert.Equal(new[] { "GSM-SMEE.csv" }, sb.Opened());
            }
        }

        [Fact]
        public void FenralioStateFilterOnRefresh()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=FENRALIO", "SODA:Search=1"))
            {
                sb.StartOn("Reference;Etat;Designation;Quantite\nF1;Neuf;Pompe;1\nF2;Occasion;Vanne;2\nF3;HS;Moteur;1\n");
                UC_Search state = Box<UC_Search>(sb.Screen, "uC_Search2");
                // With "&" the value lists several states, and refresh keeps the rows in either
                // state: F3 (HS) and F2 (Occasion).
                state.comboBox1.Text = "Occasion&HS";
                sb.Click("buttonRefresh_Click");
                Assert.Equal(new[] { "F3", "F2" }, sb.Column("Reference"));
                // A single state without "&" gives back all three rows on refresh.
                state.comboBox1.Text = "Occasion";
                sb.Click("buttonRefresh_Click");
                Assert.Equal(3, sb.Grid().Rows.Count);

                // With "|", verifEtat joins LIKE terms with AND; a leading "NOT " turns the term
                // into NOT LIKE; with "&", the terms are joined with OR, and for "a&b&c" the
                // returned query holds terms for a and b only.
                Assert.Equal("SELECT * from t_data WHERE Etat LIKE '%a%' AND Etat LIKE '%b%'", sb.Screen.verifEtat("a|b", "Etat"));
                Assert.Equal("SELECT * from t_data WHERE NOT Etat LIKE '%HS%'", sb.Screen.verifEtat("NOT HS", "Etat"));
                Assert.Equal("SELECT * from t_data WHERE Etat LIKE '%a%' OR Etat LIKE '%b%'", sb.Screen.verifEtat("a&b&c", "Etat"));
            }
        }

        [Fact]
        public void CrmDoubleClickOnSocieteOpensTheCompanyOfTheContactsBase()
        {
            // The base file gets a fresh GUID in its name, so parallel or repeated runs never
            // share a contacts base.
            string contacts = Path.Combine(Path.GetTempPath(), "contacts-" + Guid.NewGuid().ToString("N") + ".mdb");
            File.WriteAllText(contacts, "");
            string connection = LibSQL.GetConnectionOledb4(contacts);
            LibSQL lib = new LibSQL();
            lib.SetConnexionString(connection);
            Assert.Equal(0, lib.NonQuery("CREATE TABLE t_contacts (ID AUTOINCREMENT PRIMARY KEY, Societe VARCHAR(128), Nom VARCHAR(128))"));
            // Acier Plus gets two contacts and Bois one, inserted in the order Martin, Durand,
            // Petit.
            foreach (string row in new[] { "'Acier Plus', 'Martin'", "'Acier Plus', 'Durand'", "'Bois', 'Petit'" })
                lib.NonQuery("INSERT INTO t_contacts (Societe, Nom) VALUES (" + row + ")");
            lib.Close();
            // The contacts base is given to the screen through the CRMConnection setting.
            using (Sandbox sb = new Sandbox("DIVERS:CRM=1", "DIVERS:CRMConnection=" + connection))
            {
                sb.StartOn("Reference;Societe;Designation;Quantite\nC1;Acier Plus;Poutre;4\nC2;Inconnue;Vis;100\n");
                int col = sb.Grid().Columns["Societe"].Index;
                // Row 1 is C1, whose Societe is Acier Plus.
                sb.Click("dataGridView1_CellDoubleClick", sb.Grid(), new DataGridViewCellEventArgs(col, 1));
                GP.FormContact company = Shown<GP.FormContact>();
                Assert.Equal("Acier Plus", company.Text);
                // The company window lists only that company's contacts, in the order they were
                // inserted.
                Assert.Equal(new[] { "Martin", "Durand" }, Box<DataGridView>(company, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Nom"].Value));
                company.Close();

                sb.Answer(DialogResult.OK);
                // Row 0 is C2 with an unknown company; its message is answered with OK.
                sb.Click("dataGridView1_CellDoubleClick", sb.Grid(), new DataGridViewCellEventArgs(col, 0));
                Assert.Equal("La société Inconnue n'existe pas dans Yoda", sb.Messages.Last());
            }
            // The temporary base is deleted only after the sandbox is disposed.
            File.Delete(contacts);
        }

        [Fact]
        public void RwjbShowsTheScanButtonInDataModeOnly()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=RWJB", "SODA:BARCODE=0"))
            {
                sb.StartOn("Reference;Designation;Quantite;Place\nA1;Vis;1;B\n");
                Button scan = Box<Button>(sb.Screen, "buttonScan");
                Assert.True(scan.Visible);
                // The scan button sits 50 pixels below the Export button.
                Assert.Equal(Box<Button>(sb.Screen, "button_Export").Top + 50, scan.Top);
                Box<TabControl>(sb.Screen, "tabControl1").SelectedIndex = 1;
                // Pumping lets the tab change reach its handlers before visibility is read.
                Sandbox.Pump();
                Assert.False(scan.Visible);
            }
            // Without this CUSTOM value, the scan button stays hidden even on the data tab.
            using (Sandbox sb = new Sandbox("SODA:BARCODE=0"))
            {
                sb.StartOn("Reference;Designation;Quantite;Place\nA1;Vis;1;B\n");
                Assert.False(Box<Button>(sb.Screen, "buttonScan").Visible);
            }
        }
    }
}
