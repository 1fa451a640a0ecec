using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SoltiLib;

namespace SODA
{
    /// <summary>
    /// Unloads the barcode reader: its lines of barcode and quantity are shown, then entered as
    /// inputs or outputs on the rows of t_data that have those barcodes, with a logbook line for
    /// each. The reader is cleared once they are entered.
    /// </summary>
    public partial class F_BatchSODA : Form
    {
        // Bits of the rights, in the order of the list that F_ToolBox2.buttonAdmin_Click gives
        // to CManager.
        const int RIGHT_INPUT = 11;
        const int RIGHT_OUTPUT = 12;

        CSODALib m_SODA = new CSODALib();
        CReadBarCode m_Reader = new CReadBarCode();
        List<SODABatchClass> m_Lines = new List<SODABatchClass>();
        uint m_Rights = 0;

        public F_BatchSODA()
        {
            InitializeComponent();
            buttonInput.Text = Local.Text("Entrées", "Inputs");
            buttonOutput.Text = Local.Text("Sorties", "Outputs");
            buttonQuit.Text = Local.Text("Quitter", "Quit");
            dataGridView1.Columns.Add("barcode", Local.Text("Code-barres", "Barcode"));
            dataGridView1.Columns.Add("quantity", Local.Text("Quantité", "Quantity"));
            dataGridView1.Columns.Add("stock", "Stock");
        }

        public void SetRights(uint Rights)
        {
            m_Rights = Rights;
        }

        private void F_BatchSODA_Shown(object sender, EventArgs e)
        {
            foreach (string text in m_Reader.Unload())
            {
                SODABatchClass line = Parse(text);
                if (line == null) continue;
                m_Lines.Add(line);
                dataGridView1.Rows.Add(line.barcode, line.quantity, "");
            }
            labelCount.Text = m_Lines.Count + Local.Text(" lignes", " lines");
            bool any = m_Lines.Count > 0;
            buttonInput.Enabled = any && Tools.TestBit(m_Rights, RIGHT_INPUT);
            buttonOutput.Enabled = any && Tools.TestBit(m_Rights, RIGHT_OUTPUT);
            if (!any) Local.MsgBox("Le lecteur est vide", "The reader is empty");
        }

        /// <summary>
        /// A line of the reader: the barcode, then the quantity after ';' or a tab (1 when there
        /// is none). Null for a line with no barcode.
        /// </summary>
        static SODABatchClass Parse(string Text)
        {
            string[] fields = Text.Split(';', '\t');
            SODABatchClass line = new SODABatchClass();
            line.barcode = fields[0].Trim();
            line.quantity = fields.Length > 1 ? Tools.ConvToInt(fields[1]) : 1;
            return line.barcode.Length > 0 ? line : null;
        }

        private void buttonInput_Click(object sender, EventArgs e)
        {
            Enter(CSODALib.LogType.Input);
        }

        private void buttonOutput_Click(object sender, EventArgs e)
        {
            Enter(CSODALib.LogType.Output);
        }

        /// <summary>
        /// Adds (Input) or takes (Output) the quantity of each line to the stock of its barcode.
        /// A barcode that no row has is marked unknown and left out.
        /// </summary>
        void Enter(CSODALib.LogType Type)
        {
            int done = 0, unknown = 0;
            m_SODA.Open();
            for (int i = 0; i < m_Lines.Count; i++)
            {
                DataGridViewRow row = dataGridView1.Rows[i];
                int id = m_SODA.GetID(m_Lines[i].barcode, Format.Barcode);
                if (id == 0)
                {
                    row.Cells["stock"].Value = Local.Text("inconnu", "unknown");
                    unknown++;
                    continue;
                }
                SODABatchClass stock = m_SODA.GetValueBatch("SELECT " + Format.Barcode + ", " + Format.Quantite + " FROM t_data WHERE ID=" + id);
                int quantity = stock.quantity + (Type == CSODALib.LogType.Output ? -m_Lines[i].quantity : m_Lines[i].quantity);
                int ret = m_SODA.NonQuery("UPDATE t_data SET " + Format.Quantite + " = ? WHERE ID = ?", quantity, id);
                if (ret == 0) ret = m_SODA.InsertLogBook(Type, id);
                if (ret != 0)
                {
                    m_SODA.Close();
                    m_SODA.Error();
                    return;
                }
                row.Cells["stock"].Value = quantity;
                done++;
            }
            m_SODA.Close();
            m_Reader.Clear();
            m_Lines.Clear();
            buttonInput.Enabled = buttonOutput.Enabled = false;
            Local.MsgBox(done + " lignes enregistrées, " + unknown + " codes-barres inconnus",
                done + " lines entered, " + unknown + " unknown barcodes");
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A line unloaded from the reader: a barcode and its quantity.
        /// </summary>
        public class SODABatchClass
        {
            public string barcode;
            public int quantity;
        }
    }
}
