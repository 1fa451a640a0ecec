/*
 * Drives the scanning and batch windows through a Sandbox. Each test loads data and starts the
 * main screen. It then uses Then to queue a callback that receives the window the program opens,
 * and only after that clicks the button that opens it. Private fields and handlers are reached by
 * reflection, so the tests depend on the exact control and method names. Results are read from the
 * window's result label or grid, from the main grid, and from the logbook, read back as type,
 * reference and quantity in LID order.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SoltiLib;
using Xunit;

namespace SODA.Tests
{
    /// <summary>
    /// Scan (F_Keyboard, VALLATRA F_RWJB, TALDEVEL F_ImportTextAJ) and Batch
    /// (F_BatchSODA, DORRABEX Première Vision, OEM_VISION lots).
    /// </summary>
    public class ScanBatchTests
    {
        /// <summary>
        /// Three articles that get IDs 1 to 3 in file order, with quantities 120, 300 and 80. Every
        /// stock figure asserted below starts from these, and rows added later get IDs from 4.
        /// </summary>
        internal const string CSV = "Reference;Designation;Quantite;Emplacement\nA001;Vis;120;A1\nA002;Ecrou;300;A2\nA003;Clou;80;B1\n";

        /// <summary>
        /// Opens its own library instance for one scalar query and closes it before returning the
        /// value, so each check needs no connection kept by the test.
        /// </summary>
        static object Value(string Sql)
        {
            CSODALib lib = new CSODALib();
            object value = lib.GetValue(Sql, true);
            lib.Close();
            return value;
        }

        /// <summary>
        /// Joins every logbook row as type, reference and quantity separated by colons, in LID
        /// order with single spaces, so one string comparison checks both the entries and their
        /// order.
        /// </summary>
        static string Logbook()
        {
            CSODALib lib = new CSODALib();
            string log = string.Join(" ", lib.GetMyStringList("SELECT LogType + ':' + Reference + ':' + Quantite FROM t_logbook ORDER BY LID"));
            lib.Close();
            return log;
        }

        /// <summary>
        /// Closes the dialog the program opened: the clicks that open dialogs of their own are made
        /// on a window of the same kind shown by the test.
        /// </summary>
        static bool Closed<T>(Form Dialog)
        {
            // Fails the test if the program opened a window of another type than the one expected.
            Assert.IsType<T>(Dialog);
            Dialog.Close();
            return true;
        }

        /// <summary>A control of the barcode entry, which F_RWJB inherits.</summary>
        static T Entry<T>(Form Entry, string Name)
        {
            // The field is looked up on F_Keyboard, where it is declared, so the same call works
            // for F_RWJB. A private field of a base class would not be found through the derived
            // type.
            return (T)typeof(F_Keyboard).GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Entry);
        }

        /// <summary>Types the barcode in the entry box and presses Enter, in the mode given.</summary>
        static string Scan(Form Form, string Mode, string Quantity, string Barcode)
        {
            Entry<RadioButton>(Form, Mode).Checked = true;
            Entry<NumericUpDown>(Form, "numericQuantity").Text = Quantity;
            Entry<TextBox>(Form, "textBoxBarcode").Text = Barcode;
            // Calls the private key handler directly, with a null sender and an Enter key, instead
            // of sending keystrokes, so no focus or typing is involved.
            typeof(F_Keyboard).GetMethod("textBoxBarcode_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Form, new object[] { null, new KeyEventArgs(Keys.Enter) });
            // The label holds the reference and resulting quantity, or the unknown-barcode
            // message.
            return Entry<Label>(Form, "labelResult").Text;
        }

        [Fact]
        public void ScanFindsTheRowAndEntersInputsAndOutputs()
        {
            using (Sandbox sb = new Sandbox())
            {
                sb.NewData(CSV);
                sb.Start();
                sb.Then(f =>
                {
                    Assert.IsType<F_Keyboard>(f);
                    // Find only reports A002's 300. Input 5 raises it to 305, and output 2 takes
                    // A001 from 120 to 118, the spaces around the barcode being ignored. The
                    // unknown Z999 changes nothing.
                    Assert.Equal("A002 : 300", Scan(f, "radioButtonFind", "1", "A002"));
                    Assert.Equal("A002 : 305", Scan(f, "radioButtonInput", "5", "A002"));
                    Assert.Equal("A001 : 118", Scan(f, "radioButtonOutput", "2", " A001 "));
                    Assert.Equal("Code-barres inconnu : Z999", Scan(f, "radioButtonInput", "4", "Z999"));
                    f.Close();
                    return true;
                });
                // This click opens the window handed to the callback above, which runs the scans
                // and closes it before the assertions below.
                Sandbox.Call(sb.Screen, "buttonScan_Click", null, EventArgs.Empty);

                // Row 1 is A002 in the three-row grid. The logbook holds only the input and the
                // output, not the find or the unknown code.
                Assert.Equal("305", Sandbox.Field<DataGridView>(sb.Screen, "DGV1").Rows[1].Cells["Quantite"].Value);
                Assert.Equal("Input:A002:305 Output:A001:118", Logbook());
            }
        }

        [Fact]
        public void VallatraScanKeepsToTheRights()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=VALLATRA"))
            {
                sb.NewData(CSV);
                sb.Start();
                // Bit 12 alone is the Output right, as the batch test uses it, so the input mode
                // is disabled and only an output can be entered.
                UC_Mother.m_Rights = 1u << 12;
                sb.Then(f =>
                {
                    Assert.IsType<F_RWJB>(f);
                    Assert.False(Entry<RadioButton>(f, "radioButtonInput").Enabled);
                    // A003 goes from 80 to 79.
                    Assert.Equal("A003 : 79", Scan(f, "radioButtonOutput", "1", "A003"));
                    f.Close();
                    return true;
                });
                Sandbox.Call(sb.Screen, "buttonScan_Click", null, EventArgs.Empty);
                Assert.Equal("Output:A003:79", Logbook());
            }
        }

        [Fact]
        public void TaldevelImportsATextFile()
        {
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=TALDEVEL"))
            {
                sb.NewData(CSV);
                // Two article lines with an empty line between them. The message counts 2 lines,
                // and A005 gets ID 5 after the three CSV rows.
                File.WriteAllText(sb.FilePath("aj.txt"), "A004;Boulon;45;C1\r\n\r\nA005;Rondelle;500;C2\r\n");
                sb.Start();
                sb.Then(f => Closed<F_ImportTextAJ>(f));
                Sandbox.Call(sb.Screen, "buttonScan_Click", null, EventArgs.Empty);
                // A second import window, given the main screen's library instance through Set, is
                // driven directly.
                F_ImportTextAJ import = new F_ImportTextAJ();
                import.Set(Sandbox.Field<CSODALib>(sb.Screen, "m_SODA"));
                import.Show();
                // PickFile is given before the file button and Answer before the import button,
                // each for the dialog that click opens.
                sb.PickFile(sb.FilePath("aj.txt"));
                Sandbox.Call(import, "buttonFile_Click", null, EventArgs.Empty);
                sb.Answer(DialogResult.OK);
                Sandbox.Call(import, "buttonImport_Click", null, EventArgs.Empty);
                import.Close();

                Assert.Equal("2 lignes importées", sb.Messages.Last());
                Assert.Equal("Rondelle", Value("SELECT Designation FROM t_data WHERE ID=5"));
                // Imported rows are logged as New, with their quantity.
                Assert.Equal("New:A004:45 New:A005:500", Logbook());
            }
        }

        [Fact]
        public void BatchUnloadsTheReaderIntoStockAndLogbook()
        {
            using (Sandbox sb = new Sandbox("DIVERS:Batch=1"))
            {
                sb.NewData(CSV);
                // Four reader lines: A001 with 10, A002 with 3, an unknown Z999, and a bare A001
                // with no quantity.
                File.WriteAllText(sb.FilePath(CReadBarCode.MEMORY), "A001;10\r\nA002;3\r\nZ999;4\r\nA001\r\n");
                sb.Start();
                sb.Then(f =>
                {
                    Assert.Equal("4 lignes", Sandbox.Field<Label>(f, "labelCount").Text);
                    return Closed<F_BatchSODA>(f);
                });
                Sandbox.Call(sb.Screen, "buttonBatch_Click", null, EventArgs.Empty);
                F_BatchSODA batch = Reader(UC_Mother.m_Rights);
                sb.Answer(DialogResult.OK);
                Sandbox.Call(batch, "buttonInput_Click", null, EventArgs.Empty);
                // Traced stocks: A001 120+10=130, A002 300+3=303, Z999 marked unknown, and the
                // bare A001 counted as one more, 131.
                Assert.Equal(new object[] { 130, 303, "inconnu", 131 },
                    Sandbox.Field<DataGridView>(batch, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["stock"].Value));
                batch.Close();
                // The unknown code is counted apart and left out of the logbook.
                Assert.Equal("3 lignes enregistrées, 1 codes-barres inconnus", sb.Messages.Last());
                Assert.Equal("Input:A001:130 Input:A002:303 Input:A001:131", Logbook());

                // The reader is now empty: nothing can be entered.
                sb.Answer(DialogResult.OK);
                // Even with all 32 right bits set, the input button stays disabled because the
                // reader has nothing left.
                batch = Reader(0xFFFFFFFF);
                Assert.Equal("Le lecteur est vide", sb.Messages.Last());
                Assert.False(Sandbox.Field<Button>(batch, "buttonInput").Enabled);
                batch.Close();

                // Outputs, with the Output right alone.
                File.WriteAllText(sb.FilePath(CReadBarCode.MEMORY), "A003\t5\r\n");
                // A tab also separates code and quantity. With only the Output right, input is
                // disabled, and the output takes A003 from 80 to 75.
                batch = Reader(1u << 12);
                Assert.False(Sandbox.Field<Button>(batch, "buttonInput").Enabled);
                sb.Answer(DialogResult.OK);
                Sandbox.Call(batch, "buttonOutput_Click", null, EventArgs.Empty);
                batch.Close();
                Assert.EndsWith("Output:A003:75", Logbook());
            }
        }

        /// <summary>
        /// Creates a batch window and applies the rights before showing it. It then pumps messages
        /// so whatever the window does when shown has run before the caller reads it.
        /// </summary>
        static F_BatchSODA Reader(uint Rights)
        {
            F_BatchSODA batch = new F_BatchSODA();
            batch.SetRights(Rights);
            batch.Show();
            Sandbox.Pump();
            return batch;
        }

        [Fact]
        public void PremiereVisionGivesEanCodesForTheLotAndVisionListsTheLots()
        {
            // P001 and P002 have no EAN, while P003 has one. P002 and P003 share lot 012.
            const string Data = "Reference;Designation;EAN;Lot;Image_1;Image_2;Image_3\nP001;Robe;;011;;;\nP002;Veste;;012;;;\nP003;Jupe;3333000001;012;;;\n";
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=DORRABEX", "DIVERS:Batch=1"))
            {
                sb.NewData(Data);
                File.WriteAllText(sb.FilePath("NumeroLot.txt"), "12");
                sb.Start();
                // Yes answers the labelling question, whose text counts the two products without
                // an EAN.
                sb.Answer(DialogResult.Yes);
                Sandbox.Call(sb.Screen, "buttonBatch_Click", null, EventArgs.Empty);

                Assert.Equal("Voulez-vous étiquetter 2 produits ? ", sb.Messages.Last());
                // Both products without an EAN get a generated code, and the third image address
                // of ID 1 is built from that code. ID 3 keeps its own EAN.
                Assert.Equal("333300012002", Value("SELECT EAN FROM t_data WHERE ID=2"));
                Assert.Equal("http://photos.example/333300012001_3.jpg", Value("SELECT Image_3 FROM t_data WHERE ID=1"));
                Assert.Equal("3333000001", Value("SELECT EAN FROM t_data WHERE ID=3"));
            }
            using (Sandbox sb = new Sandbox("SODA:CUSTOM=OEM_VISION"))
            {
                sb.NewData(Data);
                File.WriteAllText(sb.FilePath("NumeroLot.txt"), "12");
                sb.Start();
                // With the other custom setting, the main screen lists the lots with TOUS first,
                // then 012 and 011 in descending order. It selects 012 and relabels the batch
                // button.
                ComboBox lots = Sandbox.Field<ComboBox>(sb.Screen, "comboBoxCustom");
                Assert.Equal(new[] { "TOUS", "012", "011" }, lots.Items.Cast<string>());
                Assert.Equal("012", lots.Text);
                Assert.Equal("Première\nVision", Sandbox.Field<Button>(sb.Screen, "buttonBatch").Text);
            }
        }
    }
}
