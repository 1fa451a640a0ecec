/*
 * On load the form applies CConfig.ChangeAppearance, fills the drop-down list with the names from
 * Format.getListColumns and selects the first one; OK copies the selection into m_Name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SoltiLib;

namespace SODA
{
    /// <summary>
    /// Picks one of the data columns: m_Name when closed with OK.
    /// </summary>
    public partial class F_ChangeColumn : Form
    {
        public F_ChangeColumn()
        {
            InitializeComponent();
        }

        public string m_Name = null;

        private void F_ChangeColumn_Load(object sender, EventArgs e)
        {
            CConfig.ChangeAppearance(this);
            label1.Text = Local.Text("Colonne :", "Column :");
            buttonCancel.Text = Local.Text("Annuler", "Cancel");
            foreach (string name in Format.getListColumns()) comboBox1.Items.Add(name);
            if (comboBox1.Items.Count > 0) comboBox1.SelectedIndex = 0;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            m_Name = (string)comboBox1.SelectedItem;
            // With an empty list nothing is selected, so m_Name stays null and the dialog returns
            // Cancel, the same result as the Cancel button.
            DialogResult = m_Name == null ? DialogResult.Cancel : DialogResult.OK;
        }
    }
}
