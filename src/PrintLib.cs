using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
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

        public static void PaletteDratatro(List<string> Values)
        {
            throw new NotImplementedException("PrintLib.PaletteDratatro");
        }

        public static void SyntheseDratatro(CSODALib SODA, DataGridView Grid, string Client)
        {
            throw new NotImplementedException("PrintLib.SyntheseDratatro");
        }

        public static void PrintExcelDratatro(CSODALib SODA, DataGridView Grid, string Type, Dictionary<int, decimal> PartialOutputs = null, Dictionary<int, decimal> UnitWeights = null, bool Logbook = false)
        {
            throw new NotImplementedException("PrintLib.PrintExcelDratatro");
        }
    }
}
