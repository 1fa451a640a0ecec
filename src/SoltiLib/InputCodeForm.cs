using System;
using System.Windows.Forms;

namespace SoltiLib
{
    /// <summary>
    /// Asks for the licence number: m_Code holds it after OK, else 0.
    /// </summary>
    public partial class InputCodeForm : Form
    {
        public InputCodeForm()
        {
            InitializeComponent();
            label1.Text = Local.Text("Numéro de licence", "Licence number");
            buttonCancel.Text = Local.Text("Annuler", "Cancel");
        }

        public ulong m_Code = 0;

        /// <summary>
        /// The number can be typed whatever the rights: the licence is asked before the user logs
        /// in.
        /// </summary>
        public void SetRights(uint Rights)
        {
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            ulong.TryParse(textBox1.Text.Trim(), out m_Code);
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)) e.Handled = true;
        }
    }
}
