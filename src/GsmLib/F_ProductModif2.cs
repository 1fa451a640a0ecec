using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SoltiLib;
using SoltiSQL;

namespace GsmLib
{
    /// <summary>
    /// A product of GSM (t_produits), or a row of another table: a field for each column after
    /// the ID, filled from the row. Saving updates the row, or adds a new one in create mode
    /// (filled from the row given, if any).
    /// </summary>
    public partial class F_ProductModif2 : Form
    {
        protected LibSQL m_Lib = null;
        protected string m_Table = null;
        protected int m_ID = 0;
        protected bool m_Create = false;
        List<string> m_Names = null;
        readonly List<UC_MyText> m_Boxes = new List<UC_MyText>();

        public F_ProductModif2()
        {
            InitializeComponent();
        }

        public void SetCreate(bool Create)
        {
            m_Create = Create;
        }

        public void Set(LibGSM GSM, int ID)
        {
            SetRow(GSM, "t_produits", ID);
        }

        protected void SetRow(LibSQL Lib, string Table, int ID)
        {
            m_Lib = Lib;
            m_Table = Table;
            m_ID = ID;
            m_Lib.Open(null);
            m_Names = m_Lib.GetColumnsFromDB(Table);
            object[] row = m_Lib.GetFromLabelInt(Table, ID, "ID");
            m_Lib.Close();
            for (int i = 1; i < m_Names.Count; i++)
            {
                UC_MyText box = new UC_MyText();
                box.SetLabel(m_Names[i]);
                box.SetText(row == null ? "" : Tools.ConvToString(row[i]));
                box.SetBounds(6, 6 + (i - 1) * 28, ClientSize.Width - 30, box.Height);
                box.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                panelFields.Controls.Add(box);
                m_Boxes.Add(box);
            }
            ClientSize = new Size(ClientSize.Width, Math.Min(m_Boxes.Count * 28 + 12, 600) + panelButtons.Height);
            Text = m_Create ? Local.Text("Nouveau", "New") : Table + " " + ID;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            List<object> values = m_Boxes.Select(b => (object)b.GetText()).ToList();
            IEnumerable<string> columns = m_Names.Skip(1);
            string sql;
            if (m_Create)
                sql = "INSERT INTO " + m_Table + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", columns.Select(c => "?")) + ")";
            else
            {
                sql = "UPDATE " + m_Table + " SET " + string.Join(", ", columns.Select(c => c + " = ?")) + " WHERE ID = ?";
                values.Add(m_ID);
            }
            int err = m_Lib.NonQuery(sql, values.ToArray());
            if (err == 0) err = Saved();
            m_Lib.Close();
            m_Lib.Error(err);
            if (err != 0) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// What else a save writes, on the open connection: 0 when done.
        /// </summary>
        protected virtual int Saved()
        {
            return 0;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
