using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SoltiLib;

namespace SODA
{
    /// <summary>
    /// Edits the label layout in the settings file: [ETIQUETTE], the grid column of each label
    /// line (LINE1=2 puts column 2 on line 1), and [LABEL], the label settings CConfBC reads.
    /// </summary>
    public partial class F_LabelEdit : Form
    {
        static readonly string[] SECTIONS = { "ETIQUETTE", "LABEL" };
        string m_FileName = null;

        public F_LabelEdit()
        {
            InitializeComponent();
        }

        public void SetFileName(string FileName)
        {
            m_FileName = FileName;
        }

        /// <summary>
        /// Sorts the lines of the file: those of the label sections into Label, the others into
        /// Other. Returns the place in Other of the first label section (the end when none).
        /// </summary>
        int SplitFile(List<string> Label, List<string> Other)
        {
            int index = -1;
            bool inLabel = false;
            foreach (string line in Persistant.GetAll(m_FileName).Replace("\r", "").TrimEnd('\n').Split('\n'))
            {
                string t = line.Trim();
                if (t.StartsWith("[") && t.EndsWith("]"))
                {
                    inLabel = SECTIONS.Contains(t.Trim('[', ']').Trim().ToUpper());
                    if (inLabel && index < 0) index = Other.Count;
                }
                (inLabel ? Label : Other).Add(line);
            }
            return index < 0 ? Other.Count : index;
        }

        private void F_LabelEdit_Load(object sender, EventArgs e)
        {
            CConfig.ChangeAppearance(this);
            Text = Local.Text("Etiquette", "Label") + " - " + m_FileName;
            label1.Text = Local.Text("Colonnes", "Columns");
            buttonSave.Text = Local.Text("Enregistrer", "Save");
            buttonCancel.Text = Local.Text("Annuler", "Cancel");
            List<string> label = new List<string>();
            SplitFile(label, new List<string>());
            if (label.Count == 0) label.Add("[" + SECTIONS[0] + "]");
            textBox1.Text = string.Join("\r\n", label).TrimEnd();
            List<string> names = Format.GetNames();
            for (int i = 0; i < names.Count; i++) listBox1.Items.Add(i + " = " + names[i]);
        }

        /// <summary>
        /// Writes the text in place of the label sections and reads the settings again.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            List<string> other = new List<string>();
            int index = SplitFile(new List<string>(), other);
            List<string> label = textBox1.Text.Replace("\r", "").TrimEnd('\n').Split('\n').ToList();
            if (index < other.Count) label.Add("");
            else if (index > 0 && other[index - 1].Trim().Length > 0) label.Insert(0, "");
            other.InsertRange(index, label);
            Persistant.Set(m_FileName, string.Join("\r\n", other) + "\r\n");
            CConfig.Open(m_FileName);
            DialogResult = DialogResult.OK;
        }
    }
}
