/*
 * Lets the user pick, save and start named configuration sets, each a pair of .mdb and .ini files
 * kept in a storage directory, and choose the message language. On load, the list and combo box
 * are filled from the .ini files found there, and the stored language's button is checked. Saving
 * copies the working TASK_NAME files into the storage directory; starting copies a chosen set back
 * over them and then ends the application. Language buttons copy a Messages file into the working
 * directory and record the choice through Persistant2.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using SoltiLib;

namespace SODA {
    public partial class F_SelectConfig : Form {
        string TEST_DIRECTORY1 = @"D:\DEVCO\TEST_SODA";
        string MSG_DIRECTORY = @"C:\Users\DEVCO\Documents\PRODUITS\GSM\GSM\REF\";
        string TEST_DIRECTORY2 = @"C:\DEVCO\TEST_SODA";
        string TASK_NAME = "SODA";
        /// <summary>
        /// Chosen between the two directories: the first if it exists, else the second. All list,
        /// save, start and explore actions use it.
        /// </summary>
        string TEST_DIRECTORY = null;
        /// <summary>
        /// True until Load has run RefreshAll. The language handlers return at once while it is
        /// set, so checking the stored language at load does not recopy its file.
        /// </summary>
        bool m_loading = true;
        string test = "AZEFJKDEZZEFJHFDZZFBHDHFDFMLKZDSLFSDFIENFEFNDDSFSDFZ";
        int m_Num = 0;

        public F_SelectConfig() {
            InitializeComponent();
            if (System.IO.Directory.Exists(TEST_DIRECTORY1)) {
                TEST_DIRECTORY = TEST_DIRECTORY1;
            }
            else {
                TEST_DIRECTORY = TEST_DIRECTORY2;
            }
        }

        /// <summary>
        /// Replaces the default paths and task name and re-chooses TEST_DIRECTORY the same way as
        /// the constructor. The lists are filled in Load, so it has to be called before the form is
        /// shown for them to use the new directory.
        /// </summary>
        public void SetParams(string StorageDir, string RunDir, string MsgDir, string TaskName) {
            TEST_DIRECTORY1 = StorageDir;
            TEST_DIRECTORY2 = RunDir;
            MSG_DIRECTORY = MsgDir;
            TASK_NAME = TaskName;
            if (System.IO.Directory.Exists(TEST_DIRECTORY1)) {
                TEST_DIRECTORY = TEST_DIRECTORY1;
            }
            else {
                TEST_DIRECTORY = TEST_DIRECTORY2;
            }

        }
        
        int MyRandom() {
            if (!(m_Num < test.Length)) // Il y a beaucoup plus simple ...
            {
                m_Num = 0;
            }
            
            // Takes the next character of test and subtracts 65, so a letter from A to Z yields 0
            // to 25. The index wraps to 0 after the last character.
            int b = test[m_Num++];
            b -= 65;
            return b;
        }

        void RefreshAll() {
            listBox1.Items.Clear();
            comboBox1.Items.Clear();
            // Each .ini name fills the list as is. The combo box gets the same names with ".ini"
            // removed, so it holds the set names that Save and Start combine with both extensions.
            List<string> list = SoltiFile.DirToList(TEST_DIRECTORY, "*.ini", true);
            foreach (string item in list) {
                listBox1.Items.Add(item);
            }

            foreach (string item in list) {
                comboBox1.Items.Add(item.Replace(".ini", ""));
            }

            // The stored language's button is checked.
            string lang = Persistant2.Get("language.txt");
            // A missing or unknown value checks no button. Checking one button unchecks the
            // others, since they share the form as container.
            switch (lang) {
                case "EN":
                    radioButtonEnglish.Checked = true;
                    break;
                case "DE":
                    radioButtonGerman.Checked = true;
                    break;
                case "FR":
                    radioButtonFrench.Checked = true;
                    break;
                case "ES":
                    radioButtonSpanish.Checked = true;
                    break;
                case "CN":
                    radioButtonChinese.Checked = true;
                    break;
            }

        }

        private void SelectConfigForm_Load(object sender, EventArgs e) {
            RefreshAll();
            m_loading = false;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e) {
            string text = (string)listBox1.SelectedItem;
            if (text == null) {
                MessageBox.Show("Select file");
                return;
            }

            // Picking a list entry only fills the combo box; nothing is loaded until Start is
            // pressed.
            comboBox1.Text = text.Replace(".ini", "");
        }

        private void button1_Click(object sender, EventArgs e) {
            Close();
        }

        private void buttonRestart_Click(object sender, EventArgs e) {
            // Same exit sequence as a successful Start, but without copying any set.
            SoltiProcess.Suicide(this, TASK_NAME, 2000);
            Application.Exit();

        }

        private void buttonSave_Click(object sender, EventArgs e) {
            string text = comboBox1.Text;

            SoltiFile.CreateDirectoryIfNotExists(TEST_DIRECTORY);

            // Copies the working files, relative to the current directory, into the storage
            // directory under the name typed or picked in the combo box. A set of the same name is
            // overwritten, and the lists are then refreshed to show it.
            File.Copy(TASK_NAME + ".mdb", TEST_DIRECTORY + @"\" + text + ".mdb", true);
            File.Copy(TASK_NAME + ".ini", TEST_DIRECTORY + @"\" + text + ".ini", true);

            RefreshAll();
        }
        private void radioButtonEnglish_CheckedChanged(object sender, EventArgs e) {
            if (m_loading) {
                return;
            }

            try {
                // CheckedChanged also fires on the button being unchecked, so the Checked test
                // makes only the newly selected button act. If the copy fails the language is not
                // recorded, since Set comes after it.
                if (radioButtonEnglish.Checked) {
                    File.Copy(MSG_DIRECTORY + @"Messages_US.txt", "Messages.txt", true);
                    Persistant2.Set("language.txt", "EN");
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void radioButtonGerman_CheckedChanged(object sender, EventArgs e) {
            if (m_loading) {
                return;
            }

            try {
                if (radioButtonGerman.Checked) {
                    File.Copy(MSG_DIRECTORY + @"Messages_GER.txt", "Messages.txt", true);
                    Persistant2.Set("language.txt", "DE");
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void radioButtonFrench_CheckedChanged(object sender, EventArgs e) {
            if (m_loading) {
                return;
            }

            try {
                if (radioButtonFrench.Checked) {
                    // French has no source file. The current Messages.txt, if any, is kept as
                    // Messages_OLD.txt and then removed.
                    if (File.Exists("Messages.txt")) File.Copy("Messages.txt", "Messages_OLD.txt", true);
                    // File.Delete does not fail when Messages.txt is already absent.
                    File.Delete("Messages.txt");
                    Persistant2.Set("language.txt", "FR");
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void radioButtonSpanish_CheckedChanged(object sender, EventArgs e) {
            if (m_loading) {
                return;
            }

            try {
                if (radioButtonSpanish.Checked) {
                    File.Copy(MSG_DIRECTORY + @"Messages_ES.txt", "Messages.txt", true);
                    Persistant2.Set("language.txt", "ES");
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonTexts_Click(object sender, EventArgs e) {
            int num = 0;
            // num is shared across the 12 boxes, and each box stops after appending a number
            // divisible by 40. So the first box shows text 0 alone, the second 1 to 40, the third
            // 41 to 80, and the twelfth 401 to 440.
            for (int i = 0; i < 12; i++) {
                string message = "";
                do {
                    message = message + num + "\t" + Local.Text(num) + "\r\n";
                } while (num++ % 40 != 0);

                MessageBox.Show(message);
            }
        }

        private void buttonStart_Click(object sender, EventArgs e) {
            string text = comboBox1.Text;
            bool confirmed = Local.MyQuestion(this, "Voulez-vous démarrer " + text + " ?", false);
            if (!confirmed) {
                return;
            }

            string sourceFileName;
            // The database is copied first, so a missing set aborts before the current .ini is
            // touched; a set without its .ini aborts before the database is.
            try {
                // The catch turns any failure here (a missing .ini, a missing database or a failed
                // copy) into the same message and returns before the .ini is copied.
                sourceFileName = TEST_DIRECTORY + @"\" + text + ".mdb";
                if (!File.Exists(TEST_DIRECTORY + @"\" + text + ".ini")) throw new FileNotFoundException(text + ".ini");
                File.Copy(sourceFileName, TASK_NAME + ".mdb", true);
            }
            catch {
                MessageBox.Show("La base de données n'existe pas encore");
                return;
            }

            // This copy is outside the try, so its failure is not caught here. After both copies
            // the task is handed to SoltiProcess.Suicide with a 2000 value and the application
            // exits.
            sourceFileName = TEST_DIRECTORY + @"\" + text + ".ini";
            File.Copy(sourceFileName, TASK_NAME + ".ini", true);

            SoltiProcess.Suicide(this, TASK_NAME, 2000);
            Application.Exit();
        }

        private void radioButtonChinese_CheckedChanged(object sender, EventArgs e) {

            if (m_loading) {
                return;
            }

            try {
                if (radioButtonChinese.Checked) {
                    File.Copy(MSG_DIRECTORY + @"Messages_CN.txt", "Messages.txt", true);
                    Persistant2.Set("language.txt", "CN");
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonExplore_Click(object sender, EventArgs e) {
            SoltiLib.Tools.Launcher(TEST_DIRECTORY, true);
        }
    }
}
