using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GsmLib;
using SoltiLib;

namespace SODA.Soda
{
    /// <summary>
    /// DRATATRO: pallets made from scanned barcodes. Each barcode read (a product reference of
    /// GSM, then Enter) adds a line whose quantity and weight are typed in; Créer makes a pallet
    /// of each line for the client chosen, in the columns the delivery reads (pallet number 1,
    /// client 2, product 4, quantity 7, weight 8, status 10): the next pallet numbers, status EN
    /// STOCK, and a logbook line New.
    /// </summary>
    public partial class F_CreateFromBarcodesDratatro : Form
    {
        LibGSM m_GSM = null;
        CSODALib m_SODA = null;
        List<string> m_Products = null;

        public F_CreateFromBarcodesDratatro()
        {
            InitializeComponent();
        }

        public void Set(LibGSM GSM, CSODALib SODA)
        {
            m_GSM = GSM;
            m_SODA = SODA;
            m_GSM.Open(null);
            m_Products = m_GSM.GetMyList("SELECT reference FROM t_produits");
            m_GSM.Close();
            m_SODA.Open(null);
            m_SODA.FillComboBox(comboBoxClient, "SELECT DISTINCT " + Format.NameCol(2, "t_data") + " FROM t_data");
            m_SODA.Close();
        }

        private void textBoxBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            e.Handled = true;
            string code = textBoxBarcode.Text.Trim();
            textBoxBarcode.Clear();
            if (code.Length == 0) return;
            if (!m_Products.Contains(code))
            {
                Local.MsgBox("Produit " + code + " inconnu dans GSM", "Product " + code + " unknown in GSM");
                return;
            }
            dataGridView1.Rows.Add(code, "", "");
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            if (!Tools.IsValidString(comboBoxClient.Text))
            {
                Local.MsgBox("Choisissez le client", "Choose the client");
                return;
            }
            string columns = string.Join(",", new[] { 1, 2, 4, 7, 8, 10 }.Select(i => Format.NameCol(i, "t_data")));
            string insert = "INSERT INTO t_data (" + columns + ") VALUES (?, ?, ?, ?, ?, 'EN STOCK')";
            int err = m_SODA.Open(null);
            int pallet = m_SODA.GetMyStringList("SELECT " + Format.NameCol(1, "t_data") + " FROM t_data").Select(Tools.ConvToInt).DefaultIfEmpty(0).Max();
            int made = 0;
            while (err == 0 && dataGridView1.Rows.Count > 0)
            {
                DataGridViewRow row = dataGridView1.Rows[0];
                err = m_SODA.NonQuery(insert, (++pallet).ToString(), comboBoxClient.Text, Tools.ConvToString(row.Cells[0].Value),
                    Tools.ConvToString(row.Cells[1].Value), Tools.ConvToString(row.Cells[2].Value));
                if (err != 0) break;
                m_SODA.InsertLogBook(CSODALib.LogType.New, m_SODA.GetMaxID("t_data"));
                dataGridView1.Rows.Remove(row);
                made++;
            }
            m_SODA.Close();
            m_SODA.Error(err);
            labelCount.Text = made.ToString() + Local.Text(" palettes créées", " pallets made");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
