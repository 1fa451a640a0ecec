using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SoltiLib;
using SoltiSQL;

namespace GP
{
    /// <summary>
    /// A company of the contacts database: the lines of its table t_contacts whose Societe is
    /// the company. The database is the one [DIVERS] CRMConnection names in GSM.ini.
    /// </summary>
    public partial class FormContact : Form
    {
        public FormContact()
        {
            InitializeComponent();
        }

        public void SetColors(Color Window, Color Button)
        {
            BackColor = Window;
            buttonClose.BackColor = Button;
        }

        /// <summary>
        /// Shows the company: 0 when the contacts database holds it, else 1.
        /// </summary>
        public int SetName(string Name)
        {
            string connection = CConfig.GetValue("DIVERS", "CRMConnection");
            if (connection == null) return 1;
            LibSQL contacts = new LibSQL();
            contacts.SetConnexionString(connection);
            DataTable table = new DataTable();
            int ret = contacts.LoadTable("SELECT * FROM t_contacts WHERE Societe = ?", table, Name);
            contacts.Close();
            if (ret != 0 || table.Rows.Count == 0) return 1;
            Text = Name;
            dataGridView1.DataSource = table;
            return 0;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
