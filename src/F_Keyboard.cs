using System;
using System.Drawing;
using System.Windows.Forms;
using SoltiLib;

namespace SODA
{
    /// <summary>
    /// Barcode entry on the grid of the main screen. A barcode typed, or read by a scanner that
    /// types it followed by Enter, finds its row in the barcode column. In Input or Output mode
    /// the quantity typed is added to or taken from the row's quantity column, and the move is
    /// written to the logbook.
    /// </summary>
    public partial class F_Keyboard : Form
    {
        // Bits of the rights, in the order of the list that F_ToolBox2.buttonAdmin_Click gives
        // to CManager.
        const int RIGHT_INPUT = 11;
        const int RIGHT_OUTPUT = 12;

        CSODALib m_SODA = new CSODALib();
        DataGridView m_Grid = null;
        BindingSource m_Source = null;
        string m_Label = null;

        public F_Keyboard()
        {
            InitializeComponent();
            radioButtonFind.Text = Local.Text("Recherche", "Find");
            radioButtonInput.Text = Local.Text("Entrée", "Input");
            radioButtonOutput.Text = Local.Text("Sortie", "Output");
            labelQuantity.Text = Local.Text("Quantité", "Quantity");
            buttonQuit.Text = Local.Text("Quitter", "Quit");
        }

        public void SetColors(Color Window, Color Button)
        {
            BackColor = Window;
            buttonQuit.BackColor = Button;
        }

        /// <summary>
        /// The name of the barcode column.
        /// </summary>
        public void SetLabel(string Label)
        {
            m_Label = Label;
            labelBarcode.Text = Label;
        }

        public void SetRights(uint Rights)
        {
            radioButtonInput.Enabled = Tools.TestBit(Rights, RIGHT_INPUT);
            radioButtonOutput.Enabled = Tools.TestBit(Rights, RIGHT_OUTPUT);
        }

        public void SetDataGridView(DataGridView Grid, BindingSource Source)
        {
            m_Grid = Grid;
            m_Source = Source;
        }

        private void textBoxBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            e.SuppressKeyPress = true;
            Read(textBoxBarcode.Text.Trim());
            textBoxBarcode.Clear();
        }

        /// <summary>
        /// Shows the row of the barcode and moves its quantity as the mode says.
        /// </summary>
        void Read(string Barcode)
        {
            if (Barcode.Length == 0) return;
            DataGridViewRow row = Find(Barcode);
            if (row == null)
            {
                labelResult.Text = Local.Text("Code-barres inconnu : ", "Unknown barcode: ") + Barcode;
                return;
            }
            m_Source.Position = row.Index;
            m_Grid.ClearSelection();
            row.Selected = true;

            // The text, as Mono's NumericUpDown takes a typed value into Value only once it is left.
            int move = Tools.ConvToInt(numericQuantity.Text);
            if (radioButtonOutput.Checked) move = -move;
            else if (!radioButtonInput.Checked)
            {
                labelResult.Text = Barcode + " : " + Tools.ConvToString(row.Cells[Format.Quantite].Value);
                return;
            }

            int id = Tools.ConvToInt(row.Cells[0].Value);
            m_SODA.Open();
            int stock = m_SODA.GetQuantity(id, Format.Quantite) + move;
            int ret = m_SODA.NonQuery("UPDATE t_data SET " + Format.Quantite + " = ? WHERE ID = ?", stock, id);
            if (ret == 0)
                ret = m_SODA.InsertLogBook(radioButtonInput.Checked ? CSODALib.LogType.Input : CSODALib.LogType.Output, id);
            m_SODA.Close();
            if (ret != 0)
            {
                m_SODA.Error();
                return;
            }
            row.Cells[Format.Quantite].Value = stock.ToString();
            labelResult.Text = Barcode + " : " + stock;
        }

        DataGridViewRow Find(string Barcode)
        {
            foreach (DataGridViewRow row in m_Grid.Rows)
                if (Tools.ConvToString(row.Cells[m_Label].Value).Trim() == Barcode) return row;
            return null;
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
