using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using SoltiLib;

namespace SODA.Tests
{
    /// <summary>
    /// The per-client functions: the database read back, the files the program opens, its answers.
    /// </summary>
    public sealed partial class Sandbox
    {
        /// <summary>Ends the program and starts it again under this client name.</summary>
        public UC_SODA Restart(string Custom)
        {
            SetIni("SODA:CUSTOM=" + Custom);
            Main.Close();
            Start();
            return Screen;
        }

        /// <summary>The rows of the query: values joined by |, rows by ;.</summary>
        public static string Rows(string Sql)
        {
            CSODALib lib = new CSODALib();
            DataTable table = new DataTable();
            lib.LoadTable(Sql, table);
            lib.Close();
            return string.Join(";", table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(Tools.ConvToString))));
        }

        /// <summary>Statements run on the database before the test, as another program (GSM) leaves it.</summary>
        public static void Exec(params string[] Sql)
        {
            CSODALib lib = new CSODALib();
            foreach (string s in Sql) lib.ExecuteNonQuery(s);
            lib.Close();
        }

        /// <summary>The lines of the only workbook named Pattern: cells joined by |.</summary>
        public string[] WorkbookLines(string Pattern)
        {
            using (FileStream fs = File.OpenRead(Directory.GetFiles(Dir, Pattern).Single()))
            {
                ISheet sheet = WorkbookFactory.Create(fs).GetSheetAt(0);
                DataFormatter format = new DataFormatter();
                return Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => sheet.GetRow(r) == null ? "" :
                    string.Join("|", sheet.GetRow(r).Cells.Select(c => format.FormatCellValue(c)))).ToArray();
            }
        }

        /// <summary>A message form's answer: Text typed, then OK.</summary>
        public static bool Reply(Form Form, string Text)
        {
            Field<TextBox>(Form, "textBox1").Text = Text;
            Form.DialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>Step of a form the program shows again: it is answered again when it comes back.</summary>
        public bool Again(Form Form, bool Done)
        {
            m_Seen.Remove(Form);
            return Done;
        }

        /// <summary>A list form's answer: Item picked, then OK.</summary>
        public static bool Pick(Form Form, string Item)
        {
            Field<ListBox>(Form, "listBox1").SelectedItem = Item;
            Form.DialogResult = DialogResult.OK;
            return true;
        }

    }
}
