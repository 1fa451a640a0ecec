using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GsmLib
{
    /// <summary>
    /// A search box on one column: the button shows the column and runs the search, the combo
    /// holds the text searched.
    /// </summary>
    public partial class UC_Search : UserControl
    {
        string m_Request = null;
        Action<string> m_Callback = null;
        bool m_NoLoad = false;

        public UC_Search()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Request is the query up to the column, such as "SELECT * FROM t_data WHERE Name".
        /// </summary>
        public void Set(string Label, string Request, Action<string> Callback, int Width)
        {
            SetLabel(Label ?? "");
            Set(Request, Callback);
            comboBox1.Width = Width;
        }

        public void Set(string Request, Action<string> Callback)
        {
            m_Request = Request;
            m_Callback = Callback;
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
        /// The condition that the column holds the text.
        /// </summary>
        public string Condition(string Field, string Value)
        {
            return Field + " LIKE '%" + Value.Replace("'", "''") + "%'";
        }

        public void SetDataBaseInfo(List<string> Values)
        {
            comboBox1.Items.Clear();
            foreach (string s in Values) comboBox1.Items.Add(s);
        }

        /// <summary>
        /// Keeps the list given by SetDataBaseInfo.
        /// </summary>
        public void SetNoLoad()
        {
            m_NoLoad = true;
        }

        void Run()
        {
            if (m_Request == null || m_Callback == null) return;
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
