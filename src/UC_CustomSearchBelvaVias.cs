using System.Collections.Generic;
using System.Windows.Forms;
using SoltiSQL;

namespace SODA
{
    /// <summary>
    /// The search on the Oui / Non columns of t_data, beside the search boxes: one checkbox a
    /// column, and a checked box asks for Oui in its column in the "all criteria" search.
    /// </summary>
    public partial class UC_CustomSearchBelvaVias : UserControl
    {
        public UC_CustomSearchBelvaVias()
        {
            InitializeComponent();
            LibSQL lib = new LibSQL();
            foreach (string column in Format.getListColumns())
            {
                List<string> values = lib.GetMyStringList("SELECT DISTINCT " + column + " FROM t_data");
                values.RemoveAll(v => v == "");
                if (values.Count == 0 || values.Exists(v => v != "Oui" && v != "Non")) continue;
                flowLayoutPanel1.Controls.Add(new CheckBox { Text = column, AutoSize = true });
            }
            lib.Close();
        }

        public void ClearSearch()
        {
            foreach (CheckBox box in flowLayoutPanel1.Controls) box.Checked = false;
        }

        /// <summary>
        /// "(A = 'Oui') AND " for each box A checked, as the search boxes give their parts; empty
        /// when none is.
        /// </summary>
        public string GetRequest()
        {
            string request = "";
            foreach (CheckBox box in flowLayoutPanel1.Controls)
                if (box.Checked) request += "(" + box.Text + " = 'Oui') AND ";
            return request;
        }
    }
}
