using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SoltiLib;

namespace SODA
{
    /// <summary>
    /// Stock entries (Mode "Entrée") or outputs (any other Mode) one after the other: the
    /// barcode read and the quantity add to or take from the quantity of the article, never
    /// more than it holds, with its logbook line Input or Output; each one done is listed.
    /// </summary>
    public partial class F_InOut : Form
    {
        CSODALib m_SODA = null;
        bool m_Input = true;

        public F_InOut()
        {
            InitializeComponent();
        }

        public void Set(CSODALib SODA, string Mode)
        {
            m_SODA = SODA;
            m_Input = Mode == "Entrée";
            Text = Mode;
            labelBarcode.Text = Format.Barcode;
        }

        public void SetColors(Color Window, Color Button)
        {
            BackColor = Window;
            buttonValid.BackColor = Button;
            buttonClose.BackColor = Button;
        }

        /// <summary>
        /// Enter after the barcode goes to the quantity, after the quantity validates.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            e.Handled = true;
            if (sender == textBoxBarcode) ActiveControl = textBoxQuantity;
            else buttonValid.PerformClick();
        }

        private void buttonValid_Click(object sender, EventArgs e)
        {
            string barcode = textBoxBarcode.Text.Trim();
            int quantity = Tools.ConvToInt(textBoxQuantity.Text);
            m_SODA.Open(null);
            int ID = m_SODA.GetID(barcode, Format.Barcode);
            int stock = m_SODA.GetQuantity(ID, Format.Quantite);
            string error = null;
            if (ID == 0) error = Local.Text("Code-barres inconnu : ", "Unknown barcode: ") + barcode;
            else if (quantity <= 0) error = Local.Text("Quantité incorrecte", "Wrong quantity");
            else if (!m_Input && quantity > stock) error = Local.Text("Quantité supérieure au stock : ", "Quantity over the stock: ") + stock;
            int err = 0;
            if (error == null)
            {
                stock += m_Input ? quantity : -quantity;
                err = m_SODA.NonQuery("UPDATE t_data SET " + Format.Quantite + " = ? WHERE ID = ?", stock, ID);
                if (err == 0) err = m_SODA.InsertLogBook(m_Input ? CSODALib.LogType.Input : CSODALib.LogType.Output, ID);
            }
            m_SODA.Close();
            m_SODA.Error(err);
            if (error != null)
            {
                MessageBox.Show(error);
                return;
            }
            listBoxDone.Items.Add(barcode + " : " + (m_Input ? "+" : "-") + quantity + " = " + stock);
            textBoxBarcode.Clear();
            textBoxQuantity.Clear();
            ActiveControl = textBoxBarcode;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
