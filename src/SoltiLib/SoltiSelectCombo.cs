using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SoltiSQL;

namespace SoltiLib
{
    /// <summary>
    /// Picks or types a value in a combo, filled from a list, a request or a file.
    /// </summary>
    public partial class SoltiSelectCombo : Form
    {
        public SoltiSelectCombo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The values of the first column of the request, in the database of the settings.
        /// </summary>
        public void Set(string Request, string Caption, string Title)
        {
            Set(new LibSQL().GetMyStringList(Request), Caption, Title);
        }

        public void Set(List<string> List, string Caption, string Title)
        {
            label1.Text = Caption;
            Text = Title;
            foreach (string s in List) comboBox1.Items.Add(s);
        }

        /// <summary>
        /// The lines of the file, sorted when Sort is set.
        /// </summary>
        public void SetFromFile(string FileName, string Caption, string Title, bool Sort)
        {
            comboBox1.Sorted = Sort;
            Set(SoltiFile.FileToList(FileName), Caption, Title);
        }

        public void Clear()
        {
            comboBox1.Items.Clear();
            comboBox1.Text = "";
        }

        public void SetSelectedIndex(int Index)
        {
            if (Index < comboBox1.Items.Count) comboBox1.SelectedIndex = Index;
        }

        /// <summary>
        /// Only the values of the list can be picked.
        /// </summary>
        public void SetReadOnly()
        {
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void SetColors(Color Window, Color Button)
        {
            BackColor = Window;
            buttonOK.BackColor = Button;
            buttonCancel.BackColor = Button;
        }

        /// <summary>
        /// The value chosen, in capitals when Upper is set.
        /// </summary>
        public string GetString(bool Upper)
        {
            string s = comboBox1.Text;
            return Upper ? s.ToUpper() : s;
        }
    }
}
