using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;

namespace SODA.Tests
{
    /// <summary>
    /// Printing: the rows the program starts on, and what the CUPS PDF printer (the default
    /// printer, queue PDF) leaves in ~/PDF.
    /// </summary>
    public sealed partial class Sandbox
    {
        static readonly string PdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        /// <summary>
        /// Makes the tables from Csv (expert tools, New data) and starts the program on them.
        /// </summary>
        public UC_SODA StartOn(string Csv)
        {
            File.WriteAllText(FilePath("in.csv"), Csv);
            using (F_ToolBox2 tools = new F_ToolBox2())
            {
                tools.Show();
                Pump();
                Answer(DialogResult.Yes);
                PickFile(FilePath("in.csv"));
                Answer(DialogResult.OK);
                tools.NewSodaBase(false);
            }
            Start();
            Messages.Clear();
            return Screen;
        }

        /// <summary>
        /// The next save dialog saves as File: typed in its file name box (PickFile's box test also
        /// takes the "*.csv" type box of a save dialog).
        /// </summary>
        public void SaveFile(string File)
        {
            Then(f =>
            {
                Find(f, c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = File;
                ((Button)Find(f, c => c is Button && c.Text == "Save")).PerformClick();
                return true;
            });
        }

        /// <summary>Selects these rows of the data grid only.</summary>
        public DataGridView Select(params int[] Rows)
        {
            DataGridView grid = Field<DataGridView>(Screen, "DGV1");
            grid.ClearSelection();
            foreach (int r in Rows) grid.Rows[r].Selected = true;
            return grid;
        }

        /// <summary>
        /// Runs Action and gives the PDF that the printer leaves for it (null after 30 s).
        /// </summary>
        public static string NewPdf(Action Action)
        {
            Directory.CreateDirectory(PdfFolder);
            HashSet<string> before = new HashSet<string>(Directory.GetFiles(PdfFolder));
            Action();
            for (int i = 0; i < 300; i++)
            {
                string pdf = Directory.GetFiles(PdfFolder, "*.pdf").FirstOrDefault(f => !before.Contains(f));
                if (pdf != null && Run("pdfinfo", pdf).Contains("Pages:")) return pdf;
                Thread.Sleep(100);
            }
            return null;
        }

        public static string Run(string Program, string Arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(Program, Arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>The text of the PDF, laid out as on its pages.</summary>
        public static string PdfText(string Pdf)
        {
            return Run("pdftotext", "-layout \"" + Pdf + "\" -");
        }

        /// <summary>
        /// Each word of the PDF with its page (from 1) and left edge in points.
        /// </summary>
        public static List<Tuple<int, float, string>> PdfWords(string Pdf)
        {
            List<Tuple<int, float, string>> words = new List<Tuple<int, float, string>>();
            int page = 0;
            foreach (string line in Run("pdftotext", "-bbox \"" + Pdf + "\" -").Split('\n'))
            {
                if (line.Contains("<page ")) page++;
                int x = line.IndexOf("xMin=\"");
                if (x < 0) continue;
                float left = float.Parse(line.Substring(x + 6, line.IndexOf('"', x + 6) - x - 6), System.Globalization.CultureInfo.InvariantCulture);
                string text = line.Substring(line.IndexOf('>') + 1, line.LastIndexOf('<') - line.IndexOf('>') - 1);
                words.Add(Tuple.Create(page, left, System.Net.WebUtility.HtmlDecode(text)));
            }
            return words;
        }

        /// <summary>
        /// The codes of the barcodes ZXing reads on the pages (pdftoppm at 300 dpi), each once.
        /// </summary>
        public static List<string> PdfBarcodes(string Pdf)
        {
            string prefix = Path.Combine(Path.GetTempPath(), "soda-pdf-" + Guid.NewGuid().ToString("N"));
            Run("pdftoppm", "-r 300 -png \"" + Pdf + "\" " + prefix);
            BarcodeReader reader = new BarcodeReader
            {
                Options = new DecodingOptions { TryHarder = true, PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.CODE_128 } }
            };
            List<string> codes = new List<string>();
            foreach (string png in Directory.GetFiles(Path.GetDirectoryName(prefix), Path.GetFileName(prefix) + "*.png"))
            {
                using (Bitmap page = new Bitmap(png))
                    codes.AddRange((reader.DecodeMultiple(page) ?? new Result[0]).Select(r => r.Text));
                File.Delete(png);
            }
            return codes.Distinct().OrderBy(c => c, StringComparer.Ordinal).ToList();
        }
    }
}
