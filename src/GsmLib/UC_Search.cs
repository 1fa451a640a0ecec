using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SoltiLib;

namespace GsmLib
{
    /// <summary>
    /// A search box on one column: the button shows the column and runs the search, the combo
    /// holds the text searched and the texts searched before in this column.
    /// </summary>
    public partial class UC_Search : UserControl
    {
        string m_Request = null;
        Action<string> m_Callback = null;
        bool m_NoLoad = false;
        string m_LoadedLabel = null;

        public UC_Search()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Request is the query up to the column, such as "SELECT * FROM t_data WHERE Name". A
        /// null label leaves the box without column: the screen hides it.
        /// </summary>
        public void Set(string Label, string Request, Action<string> Callback, int Width)
        {
            SetLabel(Label ?? "");
            Set(Request, Callback);
            button1.Width = Width;
            comboBox1.Width = Width;
        }

        /// <summary>
        /// The search of the box: Callback gets Request followed by the condition on the text.
        /// </summary>
        public void Set(string Request, Action<string> Callback)
        {
            m_Request = Request;
            m_Callback = Callback;
            string label = GetLabel();
            if (m_NoLoad || label.Length == 0 || label == m_LoadedLabel) return;
            m_LoadedLabel = label;
            comboBox1.Items.Clear();
            SoltiCombo.LoadComboBox2(comboBox1, FileName(), false);
        }

        public void SetLabel(string Label)
        {
            button1.Text = Label;
        }

        public string GetLabel()
        {
            return button1.Text;
        }

        public string GetText()
        {
            return comboBox1.Text;
        }

        /// <summary>
        /// The condition that Field holds the text: Field LIKE '%Value%'.
        /// </summary>
        public string Condition(string Field, string Value)
        {
            return Field + " LIKE '%" + Value.Replace("'", "''") + "%'";
        }

        /// <summary>
        /// The values the combo offers, such as the values of the column in the database.
        /// </summary>
        public void SetDataBaseInfo(List<string> Values)
        {
            comboBox1.Items.Clear();
            foreach (string s in Values) comboBox1.Items.Add(s);
        }

        /// <summary>
        /// Keeps the list given by SetDataBaseInfo: the texts searched are neither loaded into it
        /// nor added to it.
        /// </summary>
        public void SetNoLoad()
        {
            m_NoLoad = true;
        }

        /// <summary>
        /// The texts searched in the column, kept in TEMP as the search boxes of the screen are.
        /// </summary>
        string FileName()
        {
            return Path.Combine("TEMP", "Search_" + GetLabel() + ".txt");
        }

        void Run()
        {
            if (m_Request == null || m_Callback == null) return;
            if (!m_NoLoad && GetLabel().Length > 0)
            {
                Tools.UpdateCombo(comboBox1);
                Tools.SaveComboBox(comboBox1, FileName());
            }
            m_Callback(Condition(m_Request, GetText()));
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Run();
        }

        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') Run();
        }
    }
}
