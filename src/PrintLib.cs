using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SoltiLib;
using ZXing;
using ZXing.Common;

namespace SODA
{
    public static class PrintLib
    {
        public static bool m_impressionDratatro = false;

        /// <summary>
        /// The printer the program prints on from now on (the one found at its start, for the
        /// lists, after a label printer was set).
        /// </summary>
        public static void SetMyDefaultPrinter(string Printer)
        {
            CLinePrinter2.m_Printer = Printer;
        }

        /// <summary>
        /// Prints the selected rows of the grid as a slip: a dated title, the column names, then
        /// a line a row, the columns 120 hundredths of an inch apart.
        /// </summary>
        public static void PrintBordereauSoda2(DataGridView Grid)
        {
            CLinePrinter2 LP = new CLinePrinter2();
            LP.SetSize(8);
            LP.AddLine(Local.Text("Bordereau du ", "Slip of ") + DateTime.Now.ToShortDateString(), true);
            LP.AddLine("", false);
            for (int i = 0; i < Grid.Columns.Count; i++)
                LP.AddTextX(i * 120, Grid.Columns[i].HeaderText, true);
            LP.AddLine("", false);
            foreach (DataGridViewRow row in Grid.SelectedRows)
            {
                for (int i = 0; i < Grid.Columns.Count; i++)
                    LP.AddTextX(i * 120, Tools.ConvToString(row.Cells[i].Value), false);
                LP.AddLine("", false);
            }
            LP.Print();
        }

        /// <summary>
        /// A Code 128 barcode of Text, Width x Height pixels or wider when the code needs it;
        /// null when Text is empty or holds a character Code 128 has not.
        /// </summary>
        public static Bitmap PrepareBarcode(string Text, int Width, int Height)
        {
            if (string.IsNullOrEmpty(Text)) return null;
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = Width, Height = Height, PureBarcode = true }
            };
            try
            {
                return writer.Write(Text);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// Prints the sheet of a pallet from the cells of its row (pallet number 1, client 2,
        /// product 4, quantity 7, weight 8): the number in large type and as a barcode, then the
        /// client, product, quantity and weight. Unless the pallets are printed in one go
        /// (m_impressionDratatro), the print dialog first asks for the printer, or to skip it.
        /// </summary>
        public static void PaletteDratatro(List<string> Values)
        {
            string printer = CLinePrinter2.m_Printer;
            if (!m_impressionDratatro)
            {
                PrintDialog dialog = new PrintDialog();
                if (dialog.ShowDialog() != DialogResult.OK) return;
                printer = dialog.PrinterSettings.PrinterName;
            }
            CLinePrinter2 LP = new CLinePrinter2();
            LP.SetSize(20);
            LP.AddLine(Local.Text("PALETTE ", "PALLET ") + Values[1], true);
            LP.AddLine("", false);
            LP.AddImageX(0, PrepareBarcode(Values[1], 500, 120));
            LP.AddLine("", false);
            LP.AddLine("", false);
            LP.AddLine("Client : " + Values[2], false);
            LP.AddLine(Local.Text("Produit : ", "Product : ") + Values[4], false);
            LP.AddLine(Local.Text("Quantité : ", "Quantity : ") + Values[7], false);
            LP.AddLine(Local.Text("Poids : ", "Weight : ") + Values[8] + " kg", false);
            LP.AddLine(DateTime.Now.ToShortDateString(), false);
            CLinePrinter2.DefaultPrinterSet(printer);
            LP.Print();
            CLinePrinter2.DefaultPrinterRestore();
        }

        /// <summary>
        /// Prints the stock of a client (every client when Client is empty), read from the
        /// database: for each product, the pallets not delivered (LIVREE), their quantity and
        /// weight, then the totals. The grid gives the titles of the columns read (client 2,
        /// product 4, quantity 7, weight 8, status 10).
        /// </summary>
        public static void SyntheseDratatro(CSODALib SODA, DataGridView Grid, string Client)
        {
            DataTable table = new DataTable();
            SODA.Open(null);
            int err = SODA.LoadTable("SELECT * FROM t_data", table);
            SODA.Close();
            SODA.Error(err);
            SortedDictionary<string, decimal[]> products = new SortedDictionary<string, decimal[]>();
            decimal[] total = new decimal[3];
            foreach (DataRow row in table.Rows)
            {
                if (Tools.ConvToString(row[10]) == "LIVREE") continue;
                if (Tools.ConvToString(row[2]).IndexOf(Client ?? "", StringComparison.OrdinalIgnoreCase) < 0) continue;
                string product = Tools.ConvToString(row[4]);
                if (!products.ContainsKey(product)) products[product] = new decimal[3];
                decimal[] values = { 1, Tools.ConvToDecimal(row[7]), Tools.ConvToDecimal(row[8]) };
                for (int i = 0; i < 3; i++)
                {
                    products[product][i] += values[i];
                    total[i] += values[i];
                }
            }
            CLinePrinter2 LP = new CLinePrinter2();
            LP.SetSize(10);
            LP.AddLine(Local.Text("Synthèse ", "Synthesis ") + Client + " " + DateTime.Now.ToShortDateString(), true);
            LP.AddLine("", false);
            SyntheseLine(LP, Grid.Columns[4].HeaderText, new[] { Local.Text("Palettes", "Pallets"), Grid.Columns[7].HeaderText, Grid.Columns[8].HeaderText }, true);
            foreach (KeyValuePair<string, decimal[]> product in products)
                SyntheseLine(LP, product.Key, product.Value.Select(v => v.ToString()).ToArray(), false);
            SyntheseLine(LP, "Total", total.Select(v => v.ToString()).ToArray(), true);
            LP.Print();
        }

        static void SyntheseLine(CLinePrinter2 LP, string Product, string[] Values, bool Bold)
        {
            LP.AddTextX(0, Product, Bold);
            for (int i = 0; i < Values.Length; i++)
                LP.AddTextX(250 + i * 150, Values[i], Bold);
            LP.AddLine("", false);
        }

        /// <summary>
        /// Writes the selected rows of the grid as an Excel workbook and opens it: the delivery
        /// note (Type BLT) or the state of the stock (ETAT), dated, one line a row under the
        /// titles of the columns, then the number of rows and the totals of QUANTITE and
        /// PoidsPalette. A delivery note shows its rows LIVREE; from the data (not yet refreshed
        /// after the delivery) it leaves out the rows that were LIVREE before (the delivery
        /// skipped them) and gives a partial output its own quantity and weight (unit weight x
        /// quantity, to the hundredth).
        /// </summary>
        public static void PrintExcelDratatro(CSODALib SODA, DataGridView Grid, string Type, Dictionary<int, decimal> PartialOutputs = null, Dictionary<int, decimal> UnitWeights = null, bool Logbook = false)
        {
            int colId = ColumnIndex(Grid, "ID");
            int colQty = ColumnIndex(Grid, "QUANTITE");
            int colWeight = ColumnIndex(Grid, "PoidsPalette");
            int colStatus = ColumnIndex(Grid, "STATUT");
            IWorkbook workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(Type);
            string title = Type == "BLT" ? Local.Text("Bon de livraison", "Delivery note") : Local.Text("Etat du stock", "Stock state");
            ExcelLine(sheet, 0, new object[] { title, DateTime.Now.ToString("dd/MM/yyyy HH:mm") });
            ExcelLine(sheet, 2, Grid.Columns.Cast<DataGridViewColumn>().Select(c => (object)c.HeaderText).ToArray());
            int line = 3;
            decimal quantity = 0, weight = 0;
            foreach (DataGridViewRow row in Grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index))
            {
                object[] values = row.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
                if (Type == "BLT" && !Logbook && Tools.ConvToString(values[colStatus]) == "LIVREE") continue;
                if (Type == "BLT") values[colStatus] = "LIVREE";
                int id = Tools.ConvToInt(values[colId]);
                if (PartialOutputs != null && PartialOutputs.ContainsKey(id))
                {
                    values[colQty] = PartialOutputs[id];
                    values[colWeight] = Math.Round(PartialOutputs[id] * UnitWeights[id], 2);
                }
                quantity += Tools.ConvToDecimal(values[colQty]);
                weight += Tools.ConvToDecimal(values[colWeight]);
                ExcelLine(sheet, line++, values);
            }
            object[] totals = new object[Grid.Columns.Count];
            totals[0] = "Total " + (line - 3);
            totals[colQty] = quantity;
            totals[colWeight] = weight;
            ExcelLine(sheet, line + 1, totals);
            string file = Path.Combine(Environment.CurrentDirectory, Type + "_" + DateTime.Now.ToString("yyyy_MM_dd_HHmmss") + ".xlsx");
            using (FileStream fs = File.Create(file)) workbook.Write(fs);
            Tools.Launcher(file, true);
        }

        /// <summary>
        /// The column of that name in any case, as the database names it (Mono's grid finds a
        /// name only in its own case).
        /// </summary>
        static int ColumnIndex(DataGridView Grid, string Name)
        {
            return Grid.Columns.Cast<DataGridViewColumn>().First(c => string.Equals(c.Name, Name, StringComparison.OrdinalIgnoreCase)).Index;
        }

        /// <summary>
        /// A row of cells; numbers (with a comma or a dot) become number cells.
        /// </summary>
        static void ExcelLine(ISheet Sheet, int Row, object[] Values)
        {
            IRow row = Sheet.CreateRow(Row);
            for (int i = 0; i < Values.Length; i++)
            {
                string text = Tools.ConvToString(Values[i]);
                double number;
                if (double.TryParse(text.Replace(',', '.'), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
                    row.CreateCell(i).SetCellValue(number);
                else
                    row.CreateCell(i).SetCellValue(text);
            }
        }
    }
}
