using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SoltiLib;
using SoltiSQL;

namespace SODA
{
    /// <summary>
    /// Asks where the rows go: a CSV file (; , or tab), an Excel workbook (.xls or .xlsx), the
    /// MySQL database of the settings or the web folder sent by FTP.
    /// </summary>
    public partial class F_SodaExport : Form
    {
        public F_SodaExport()
        {
            InitializeComponent();
            if (!Local.French())
            {
                radioCsvTab.Text = "CSV (tab separator)";
                radioCsvSemi.Text = "CSV (; separator)";
                radioCsvCol.Text = "CSV (, separator)";
                radioMySQL.Text = "MySQL database";
                checkBoxOpen.Text = "Open the file after export";
                buttonCancel.Text = "Cancel";
            }
        }

        public enum Format { none, csvSemi, csvCol, csvTab, xls, xlsx, mySQL, web_reference }

        public Format m_Choice = Format.none;
        public bool m_OpenFile = false;

        public void SetColor(Color Window, Color Button)
        {
            BackColor = Window;
            buttonOK.BackColor = Button;
            buttonCancel.BackColor = Button;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            RadioButton checkedButton = Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked);
            if (checkedButton != null) m_Choice = (Format)checkedButton.Tag;
            m_OpenFile = checkBoxOpen.Checked;
        }

        /// <summary>
        /// Copies t_data of the Access file GSM.mdb to the MySQL database that DIVERS Connection=
        /// names, replacing the table there.
        /// </summary>
        public static void ExportToMySQL()
        {
            LibSQL mySQL = new LibSQL();
            mySQL.SetConnexionString(CConfig.Connection);
            if (!mySQL.GetConnexionMySQL())
            {
                Local.MsgBox("Indiquez la base MySQL dans GSM.ini: [DIVERS] Connection=",
                    "Set the MySQL database in GSM.ini: [DIVERS] Connection=");
                return;
            }
            LibSQL access = new LibSQL();
            access.SetConnexionString(LibSQL.GetConnectionOledb4(".\\GSM.mdb"));
            DataTable table = new DataTable();
            int Err = access.LoadTable("SELECT * FROM t_data", table);
            access.Close();
            if (Err != 0)
            {
                access.Error();
                return;
            }
            if (mySQL.Open() != 0)
            {
                mySQL.Error();
                return;
            }

            List<string> columns = new List<string>();
            List<string> names = new List<string>();
            foreach (DataColumn col in table.Columns)
            {
                string name = "`" + col.ColumnName + "`";
                names.Add(name);
                if (col.ColumnName == "ID") columns.Add(mySQL.CreateTableBegin('X'));
                else columns.Add(name + " " + SqlType(col.DataType));
            }
            string insert = "INSERT INTO t_data (" + string.Join(", ", names) + ") VALUES ("
                + string.Join(", ", names.Select(n => "?")) + ")";

            Err = mySQL.NonQuery("DROP TABLE IF EXISTS t_data");
            if (Err == 0) Err = mySQL.NonQuery("CREATE TABLE t_data (" + string.Join(", ", columns) + ")");
            foreach (DataRow row in table.Rows)
                if (Err == 0) Err = mySQL.NonQuery(insert, row.ItemArray);
            mySQL.Close();
            if (Err != 0)
            {
                mySQL.Error();
                return;
            }
            Local.MsgBox(table.Rows.Count + " lignes copiées dans la base MySQL",
                table.Rows.Count + " rows copied to the MySQL database");
        }

        static string SqlType(Type type)
        {
            if (type == typeof(int) || type == typeof(long) || type == typeof(short)) return "INT";
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal)) return "DOUBLE";
            if (type == typeof(DateTime)) return "DATETIME";
            return "TEXT";
        }
    }
}
