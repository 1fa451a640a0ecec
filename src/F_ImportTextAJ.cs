/*
 * Reads the chosen file into a list of non-blank lines and shows them with their count, then
 * inserts them one by one through the CSODALib given by Set, which must be called before Import is
 * clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SoltiLib;

namespace SODA
{
    /// <summary>
    /// Imports a text file into t_data: each line is a new row whose fields, separated by ';' or
    /// a tab, fill the columns after ID in order, with a "New" logbook line.
    /// </summary>
    public partial class F_ImportTextAJ : Form
    {
        CSODALib m_SODA = null;
        List<string> m_Lines = new List<string>();

        public F_ImportTextAJ()
        {
            InitializeComponent();
            buttonFile.Text = Local.Text("Fichier", "File");
            buttonImport.Text = Local.Text("Importer", "Import");
            buttonQuit.Text = Local.Text("Quitter", "Quit");
        }

        public void Set(CSODALib SODA)
        {
            m_SODA = SODA;
        }

        private void buttonFile_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Texte (*.txt)|*.txt|All files (*.*)|*.*";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            m_Lines.Clear();
            listBox1.Items.Clear();
            // Removing carriage returns makes Windows and Unix line ends split alike; blank lines,
            // such as the one after a trailing newline, are skipped.
            foreach (string line in Persistant.GetAll(openFileDialog1.FileName).Replace("\r", "").Split('\n'))
            {
                if (line.Trim().Length == 0) continue;
                m_Lines.Add(line);
                listBox1.Items.Add(line);
            }
            labelCount.Text = m_Lines.Count + Local.Text(" lignes", " lines");
            buttonImport.Enabled = m_Lines.Count > 0;
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            int done = 0;
            m_SODA.Open();
            m_SODA.InitDataClone();
            foreach (string line in m_Lines)
            {
                // The first failed insert shows the error and stops; lines already inserted stay,
                // and done counts only them.
                int ret = m_SODA.InsertData(line, false);
                if (ret != 0)
                {
                    m_SODA.Error();
                    break;
                }
                // The new row is taken as the largest ID in t_data, read just after its insert.
                m_SODA.InsertLogBook(CSODALib.LogType.New, m_SODA.GetMaxID("t_data"));
                done++;
            }
            m_SODA.Close();
            // Disabled after every run, even a partial one, until a file is chosen again.
            buttonImport.Enabled = false;
            Local.MsgBox(done + " lignes importées", done + " lines imported");
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
