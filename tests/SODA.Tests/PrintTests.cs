/*
 * Checks list printing, single labels, label list files and page layout by running the screen's
 * print handlers into a PDF and reading back its text, word positions and barcodes. Settings gives
 * the list's column positions, the label line settings and a sheet of 3 by 8 labels of 70 by 37
 * mm. Tests remove or add settings to reach each case. Select picks grid rows by index, and
 * Answer, SaveFile and PickFile set up the dialogs before a handler runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SoltiLabel;
using SoltiLib;
using Xunit;

namespace SODA.Tests
{
    /// <summary>
    /// The list print, labels and label lists, printed on the CUPS PDF printer.
    /// </summary>
    public class PrintTests
    {
        // After the import the grid shows ID, Reference, Designation, Quantite, Emplacement,
        // newest first: row 0 C303X, row 1 B-202, row 2 A001.
        const string CSV = "Reference;Designation;Quantite;Emplacement\nA001;Vis inox;2;A1\nB-202;Ecrou laiton;1;A2\nC303X;Clou acier;0;B1\n";

        /// <summary>
        /// PRINT:n is column n's x position in hundredths of an inch and BARCODE adds a barcode
        /// column; a column with no PRINT setting is not printed.
        /// </summary>
        static readonly string[] Settings =
        {
            "PRINT:2=0", "PRINT:3=100", "PRINT:4=250", "PRINT:5=330", "PRINT:BARCODE=1",
            "ETIQUETTE:LINE1=1", "ETIQUETTE:LINE2=2", "ETIQUETTE:LINE3=1", "ETIQUETTE:LINE4=4",
            "ETIQUETTE:LINE5=4", "ETIQUETTE:LINE6=4",
            "LABEL:WIDTH=70", "LABEL:HEIGHT=37", "LABEL:COLUMNS=3", "LABEL:ROWS=8",
        };

        static int Count(string Text, string Word)
        {
            // Splitting yields one piece more than there are matches: two "Vis inox" give three
            // pieces, so the result is 2.
            return Text.Split(new[] { Word }, StringSplitOptions.None).Length - 1;
        }

        [Fact]
        public void PrintListsTheSelectedRowsWithTheirBarcodes()
        {
            using (Sandbox sb = new Sandbox(Settings))
            {
                UC_SODA screen = sb.StartOn(CSV);
                // Rows 0 and 2 are C303X and A001, so B-202 stays out.
                sb.Select(0, 2);
                string pdf = Sandbox.NewPdf(() => Sandbox.Call(screen, "buttonPrint_Click_1", null, EventArgs.Empty));
                string text = Sandbox.PdfText(pdf);
                Assert.Contains("Reference", text);
                Assert.Contains("Code-Barres", text);
                Assert.Contains("Vis inox", text);
                Assert.Contains("Clou acier", text);
                Assert.DoesNotContain("B-202", text);
                Assert.Equal(new[] { "A001", "C303X" }, Sandbox.PdfBarcodes(pdf));
            }
        }

        [Fact]
        public void PrintPlacesEachColumnAtItsPositionAndHidesTheOthers()
        {
            // Only columns 2, 3 and 5 have positions: Reference at 0, Designation at 200 and
            // Emplacement at 100; Quantite has none and no barcode column is set.
            using (Sandbox sb = new Sandbox("PRINT:2=0", "PRINT:3=200", "PRINT:5=100"))
            {
                UC_SODA screen = sb.StartOn(CSV);
                sb.Select(2);
                string pdf = Sandbox.NewPdf(() => Sandbox.Call(screen, "buttonPrint_Click_1", null, EventArgs.Empty));
                var words = Sandbox.PdfWords(pdf);
                Func<string, float> x = w => words.First(t => t.Item3 == w).Item2;
                // Positions are hundredths of an inch: 100 is 72 points.
                Assert.InRange(x("Emplacement") - x("Reference"), 71, 73);
                // 200 hundredths is 144 points.
                Assert.InRange(x("Designation") - x("Reference"), 143, 145);
                Assert.InRange(x("A1") - x("A001"), 71, 73);
                Assert.DoesNotContain(words, t => t.Item3 == "Quantite" || t.Item3 == "Code-Barres");
                Assert.Empty(Sandbox.PdfBarcodes(pdf));
            }
        }

        [Fact]
        public void LabelPrintsACopyPerUnitOnTheLabelPrinter()
        {
            // The PDF is used as the label printer; the printer in use is noted first to check
            // that it is put back afterwards.
            using (Sandbox sb = new Sandbox(Settings.Concat(new[] { "LABEL:PRINTER=PDF" }).ToArray()))
            {
                UC_SODA screen = sb.StartOn(CSV);
                sb.Select(2);
                string printer = CLinePrinter2.m_Printer;
                sb.Answer(DialogResult.Yes);
                // A001 has quantity 2, so the question offers 2 copies and Yes prints two labels.
                string pdf = Sandbox.NewPdf(() => Sandbox.Call(screen, "buttonPrintCB_Click", null, EventArgs.Empty));
                Assert.Equal("Imprimer 2 fois ? ", sb.Messages.Single());
                Assert.Equal(2, Count(Sandbox.PdfText(pdf), "Vis inox"));
                Assert.Equal(new[] { "A001" }, Sandbox.PdfBarcodes(pdf));
                Assert.Equal(printer, CLinePrinter2.m_Printer);
            }
        }

        [Fact]
        public void LabelCopiesFallBackToOne()
        {
            using (Sandbox sb = new Sandbox(Settings))
            {
                UC_SODA screen = sb.StartOn(CSV);
                // Quantity 2, the user declines: one label.
                sb.Select(2);
                // No to the copies question prints a single label.
                sb.Answer(DialogResult.No);
                string pdf = Sandbox.NewPdf(() => screen.PrintCB());
                Assert.Equal(1, Count(Sandbox.PdfText(pdf), "Vis inox"));
                // Quantity 0: one label, no question.
                sb.Select(0);
                pdf = Sandbox.NewPdf(() => screen.PrintCB());
                Assert.Equal(1, Count(Sandbox.PdfText(pdf), "Clou acier"));
                // Only the first question was shown; the quantity of 0 raised none.
                Assert.Single(sb.Messages);
            }
        }

        [Fact]
        public void LabelNeedsARowItsSettingsAndItsPrinter()
        {
            // HEIGHT is left out so that each label action fails on the missing setting.
            using (Sandbox sb = new Sandbox(Settings.Where(s => s != "LABEL:HEIGHT=37").ToArray()))
            {
                UC_SODA screen = sb.StartOn(CSV);
                // With no row selected, the first message asks for a line.
                sb.Select();
                sb.Answer(DialogResult.OK);
                screen.PrintCB();
                sb.Select(1);
                // Each of the three label actions reports the missing height.
                foreach (string button in new[] { "buttonPrintCB_Click", "buttonMakeList_Click", "buttonPrintList_Click" })
                {
                    sb.Answer(DialogResult.OK);
                    Sandbox.Call(screen, button, null, EventArgs.Empty);
                }
                sb.SetIni("LABEL:HEIGHT=37");
                // With the height restored, an unknown printer fails, and the printer in use is
                // left as it was.
                sb.SetIni("LABEL:PRINTER=Nowhere");
                string printer = CLinePrinter2.m_Printer;
                sb.Answer(DialogResult.OK);
                screen.PrintCB();
                Assert.Equal(new[] { "Merci de sélectionner au moins une ligne",
                    "Réglage des étiquettes manquant : [LABEL] HEIGHT", "Réglage des étiquettes manquant : [LABEL] HEIGHT",
                    "Réglage des étiquettes manquant : [LABEL] HEIGHT", "Impression impossible : imprimante Nowhere absente" }, sb.Messages);
                Assert.Equal(printer, CLinePrinter2.m_Printer);
            }
        }

        [Fact]
        public void ObnevanLabelsTakeTheEanColumnAsBarcode()
        {
            using (Sandbox sb = new Sandbox(Settings.Concat(new[] { "SODA:CUSTOM=OBNEVAN" }).ToArray()))
            {
                // OBNEVAN takes the ean column, not Reference, as the barcode.
                UC_SODA screen = sb.StartOn("Reference;Designation;ean;Emplacement\nA001;Vis inox;3760001;A1\nB-202;Ecrou laiton;3760002;A2\n");
                sb.Select(0, 1);
                string pdf = Sandbox.NewPdf(() => screen.PrintCB());
                string text = Sandbox.PdfText(pdf);
                Assert.Contains("Ecrou laiton", text);
                Assert.Contains("3760001", text);
                Assert.Equal(new[] { "3760001", "3760002" }, Sandbox.PdfBarcodes(pdf));
            }
        }

        [Fact]
        public void MakeListWritesTheLabelsOfTheSearchedRows()
        {
            using (Sandbox sb = new Sandbox(Settings))
            {
                UC_SODA screen = sb.StartOn(CSV);
                // With a search text and no row selected, the list holds the searched rows and is
                // written to the path given to SaveFile.
                Sandbox.Field<ComboBox>(screen, "comboBoxSearch1").Text = "laiton";
                string list = sb.FilePath("list.csv");
                sb.Answer(DialogResult.Yes);
                sb.SaveFile(list);
                Sandbox.Call(screen, "buttonMakeList_Click", null, EventArgs.Empty);
                // Each line is Reference, Designation, Reference again for the barcode, and
                // Emplacement.
                Assert.Equal(new[] { "B-202;Ecrou laiton;B-202;A2" }, File.ReadAllLines(list));
            }
        }

        [Fact]
        public void MakeListOfTheSelectedRows()
        {
            using (Sandbox sb = new Sandbox(Settings))
            {
                UC_SODA screen = sb.StartOn("Reference;Designation;Quantite;Emplacement\nA001;Vis, inox;2;A1\nB-202;Écrou laiton;1;A2\nC303X;Clou acier;0;B1\n");
                sb.Select(0, 2);
                string list = sb.FilePath("list.csv");
                sb.Answer(DialogResult.No);
                sb.Answer(DialogResult.Yes);
                sb.SaveFile(list);
                Sandbox.Call(screen, "buttonMakeList_Click", null, EventArgs.Empty);
                // The selected rows are written newest first, and the comma inside a designation
                // is kept as it is.
                Assert.Equal(new[] { "C303X;Clou acier;C303X;B1", "A001;Vis, inox;A001;A1" }, File.ReadAllLines(list));
            }
        }

        [Fact]
        public void PrintListPrintsTheLinesOfTheFile()
        {
            using (Sandbox sb = new Sandbox(Settings))
            {
                UC_SODA screen = sb.StartOn(CSV);
                string list = sb.FilePath("list.csv");
                // "B|202" prints as "B;202" in both the text and the barcode, and the line with
                // only two fields is skipped.
                File.WriteAllText(list, "A001;Vis inox;A001;A1\nB-202;Écrou laiton;B|202;A2\nshort;line\n", Encoding.UTF8);
                sb.PickFile(list);
                string pdf = Sandbox.NewPdf(() => Sandbox.Call(screen, "buttonPrintList_Click", null, EventArgs.Empty));
                string text = Sandbox.PdfText(pdf);
                Assert.Contains("Écrou laiton", text);
                Assert.Contains("B;202", text);
                Assert.DoesNotContain("short", text);
                Assert.Equal(new[] { "A001", "B;202" }, Sandbox.PdfBarcodes(pdf));
            }
        }

        [Fact]
        public void LabelsFillEachPageAsTheLayoutSays()
        {
            // Two columns and one row per page with 10 mm left and 5 mm top margins, so three
            // labels take two pages.
            using (Sandbox sb = new Sandbox("LABEL:WIDTH=80", "LABEL:HEIGHT=40", "LABEL:COLUMNS=2", "LABEL:ROWS=1", "LABEL:LEFT=10", "LABEL:TOP=5"))
            {
                // Loads the label settings directly; a return of 0 is expected.
                Assert.Equal(0, CConfBC.Open(".\\GSM.ini"));
                // m_Labels is static and shared, so it is cleared before the three labels are
                // added.
                CSodaLabel.m_Labels.Clear();
                foreach (string code in new[] { "L1", "L2", "L3" })
                    CSodaLabel.m_Labels.Add(new CLabel4(code, "", code, "", "", ""));
                string pdf = Sandbox.NewPdf(CSodaLabel.PrintLabels);
                var words = Sandbox.PdfWords(pdf);
                // Labels start 2 mm inside their place, 12 mm (34 points) from the page's edge,
                // the next column 80 mm further.
                Assert.InRange(words[0].Item2, 33.5, 35.5);
                // Each word is reduced to page, column and text, with column = (x − 34) / 226.8
                // points (80 mm): L1 and L2 sit in columns 0 and 1 of page 1, and L3 in column 0
                // of page 2.
                Assert.Equal(new[] { "1 0 L1", "1 1 L2", "2 0 L3" },
                    words.Select(w => w.Item1 + " " + Math.Round((w.Item2 - 34) / (80 * 72 / 25.4)) + " " + w.Item3).Distinct());
                Assert.Equal(new[] { "L1", "L2", "L3" }, Sandbox.PdfBarcodes(pdf));
            }
        }
    }
}
