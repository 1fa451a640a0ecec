/*
 * Imports product rows into t_data from text the user copies to the clipboard. buttonFile only
 * opens a chosen file with Launcher so its text can be copied. Analyse picks one of two parsers by
 * a marker in the clipboard text. Each parser fills the four grid columns, sets the supplier name
 * and enables Save. Save writes one INSERT per grid row, logs each successful insert, then
 * disables itself until the next analysis.
 */
using SoltiDoc;
using System;
using System.Globalization;
using System.Windows.Forms;


namespace SODA
{
    public partial class F_ImportPDF : Form
    {
        CSODALib m_SODA = null;

        /// <summary>
        /// This supplier name is written into every saved row. It is set by whichever parser ran
        /// last.
        /// </summary>
        string m_Fournisseur = "GRASS inc";

        public F_ImportPDF()
        {
            InitializeComponent();

            // Save reads cells by index, so this column order fixes the mapping: 0 product, 1
            // barcode, 2 width, 3 length.
            dataGridView1.Columns.Add("Produit", "Produit");
            dataGridView1.Columns.Add("CodeBarres", "CodeBarres");
            dataGridView1.Columns.Add("Largeur", "Largeur");
            dataGridView1.Columns.Add("Longueur", "Longueur");
        }

        public void Set(CSODALib SODA)
        {
            m_SODA = SODA;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ImportPDF_Load(object sender, EventArgs e)
        {
            // Save stays disabled until an analysis has filled the grid.
            buttonSave.Enabled = false;
        }

        private void buttonFile_Click(object sender, EventArgs e)
        {


            OpenFileDialog d = new OpenFileDialog();
            if (d.ShowDialog() != DialogResult.OK)
                return;

            string filename = d.FileName;
            if (filename == null)
                return;

            // The file is only handed to Launcher and is not read here. Parsing works on clipboard
            // text alone.
            SoltiLib.Tools.Launcher(filename, true);
        }

        private void Analyse1(string PdfText)
        {
            m_Fournisseur = "GRASS inc";
            // A new analysis replaces the rows of the previous one.
            dataGridView1.Rows.Clear();
            string[] lines = PdfText.Split('\n');
            // Starting at -1 gives the first line index 0, so the marker line is skipped. After
            // the loop, num counts every later line, including skipped ones, not the rows added.
            int num = -1;
            foreach (string line in lines)
            {
                num++;
                if (num == 0)
                {
                    continue;
                }

                // Splitting on '\n' leaves any '\r' on the last token. SqlNumber's Float style
                // accepts trailing whitespace.
                string[] splits = line.Split(' ');
                int count = splits.Length;
                if (count < 3)
                {
                    continue;
                }
                // The last three tokens are barcode, width and length, and the rest form the
                // product. For "Mat Green 123 2 25": count 5, mid 2, product "Mat Green". With
                // exactly three tokens, the product is the same token as the barcode.
                int mid = count - 3;
                string prod = splits[0];
                for (int i = 1; i < mid; i++)
                    prod += " " + splits[i];
                dataGridView1.Rows.Add(new object[] { prod, splits[count - 3], splits[count - 2], splits[count - 1] });

            }
            label1.Text = num.ToString() + " lignes";
            buttonSave.Enabled = true;
        }

        private void Analyse2(string PdfText)
        {
            m_Fournisseur = "FUN GRASS";
            dataGridView1.Rows.Clear();
            string[] lines = PdfText.Split('\n');
            int num = -1;
            foreach (string line in lines)
            {
                num++;
                if (num == 0)
                {
                    continue;
                }

                int ind = line.IndexOf("FUNgrass");
                if (ind < 0)
                {
                    continue;
                }
                // Skips the 9 characters following the start of the match, or up to the end of
                // a line that ends with the match.
                string rest = line.Substring(Math.Min(ind + 9, line.Length));
                string[] splits = rest.Split(' ');
                int count = splits.Length;
                // Only lines with 4 to 9 tokens after the marker are kept.
                if (count > 9)
                {
                    continue;
                }
                if (count < 4)
                {
                    continue;
                }
                // Tokens are read from the end: the last is ignored, then width without "/CM",
                // length with comma to dot, then barcode. For ["P","123","2,5","400/CM","x"] this
                // gives product P, barcode 123, length 2.5, width 400.
                string product = splits[0];
                string width = splits[count - 2];
                width = width.Replace("/CM", "");
                string length = splits[count - 3];
                length = length.Replace(",", ".");
                string barcode = splits[count - 4];
                dataGridView1.Rows.Add(new object[] { product, barcode, width, length });

            }
            label1.Text = num.ToString() + " lignes";
            buttonSave.Enabled = true;
        }

        private void buttonAnalyse_Click(object sender, EventArgs e)
        {


            String PdfText = Clipboard.GetText();
            int ind = PdfText.IndexOf("Product:");
            // Clipboard.GetText returns an empty string when there is no text, so neither test
            // passes. The first format needs "Product:" after position 1 and is parsed from that
            // marker on. The second needs its marker at position 0.
            if (ind > 1)
            {
                Analyse1(PdfText.Substring(ind));
                return;
            }
            ind = PdfText.IndexOf("Votre référence:");
            if (ind == 0)
            {
                Analyse2(PdfText);
                return;
            }

            MessageBox.Show("Format de fichier inconnu");
        }

        private static string SqlText(string value)
        {
            // Doubling quotes lets the value sit inside a quoted SQL literal: l'herbe becomes
            // l''herbe.
            return value.Replace("'", "''");
        }

        private static string SqlNumber(string value)
        {
            double number;
            // Invariant parsing without thousands separators rejects "2,5", which is why Save
            // turns commas into dots first. Text that cannot be parsed becomes an unquoted NULL.
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number.ToString("R", CultureInfo.InvariantCulture);
            return "NULL";
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {

            string request = "INSERT INTO t_data (ReferenceFournisseur, Reference_GAZON, CodeBarres, Arrivee, Longueur, Largeur) ";
            request += " VALUES ";

            string arrivee = "3000-01-01";

            int ret = m_SODA.Open(null);
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // Stops at the first row with an empty product cell, such as the new-row line the
                // grid keeps for user entry.
                if (row.Cells[0].Value == null)
                    break;
                string product = row.Cells[0].Value.ToString();
                string barcode = row.Cells[1].Value.ToString();

                string width = row.Cells[2].Value.ToString();
                width = width.Replace(',', '.');

                string length = row.Cells[3].Value.ToString();
                length = length.Replace(',', '.');

                string sql = request + "('" + SqlText(m_Fournisseur) + "','" + SqlText(product) + "','" + SqlText(barcode) + "','" + arrivee + "'," + SqlNumber(length) + "," + SqlNumber(width) + ")";
                // ret is replaced for each row, so Error reports each insert's code separately and
                // the code from Open is never reported.
                ret = m_SODA.NonQuery(sql);
                if (ret == 0)
                {
                    // The new row's ID is taken as the highest ID in t_data right after the insert
                    // and is recorded in the logbook.
                    int id = m_SODA.GetMaxID("t_data");
                    m_SODA.InsertLogBook(CSODALib.LogType.New, id);
                }
                m_SODA.Error(ret);


            }
            m_SODA.Close();
            // Save stays disabled until another analysis enables it again.
            buttonSave.Enabled = false;
        }
    }
}
