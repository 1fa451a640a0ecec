/*
 * Shows a list and returns the entry picked with OK or a double-click. Set fills the list, the
 * Load handler preselects m_DefaultSelection or else the first entry, and GetString reads the
 * choice once the modal dialog has closed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoltiLib
{
    /// <summary>
    /// Picks one entry of a list.
    /// </summary>
    public partial class SoltiSelectForm : Form
    {
        /// <summary>
        /// The entry selected when the form opens.
        /// </summary>
        public string m_DefaultSelection = null;

        public SoltiSelectForm()
        {
            InitializeComponent();
        }

        public void Set(List<string> List)
        {
            // Clearing first lets a second call replace the entries instead of adding to them.
            listBox1.Items.Clear();
            foreach (string s in List) listBox1.Items.Add(s);
        }

        public void SetText(string Text)
        {
            label1.Text = Text;
        }

        public void SetColors(Color Window)
        {
            BackColor = Window;
        }

        /// <summary>
        /// The entry chosen with OK, else null.
        /// </summary>
        public string GetString()
        {
            // Before the dialog closes, or when it is closed any way other than OK, this gives
            // null.
            if (DialogResult != DialogResult.OK) return null;
            return (string)listBox1.SelectedItem;
        }

        private void SoltiSelectForm_Load(object sender, System.EventArgs e)
        {
            if (m_DefaultSelection != null) listBox1.SelectedItem = m_DefaultSelection;
            else if (listBox1.Items.Count > 0) listBox1.SelectedIndex = 0;
        }

        private void listBox1_DoubleClick(object sender, System.EventArgs e)
        {
            // On a modal form, setting DialogResult closes it, so a double-click acts as OK.
            DialogResult = DialogResult.OK;
        }
    }
}
