/*
 * Shows a small tool window whose buttons open a label editor, a second expert toolbox, a
 * duplicate-barcode report and an archive export. On load the archive button is shown only for one
 * OEM setting, the visible buttons are restacked, and texts are switched to French when that
 * locale is active. The archive export writes the parent's grid to a dated CSV file or copies the
 * database file to a dated .mdb. The import helpers and column creation share m_CSV_FILE and
 * m_Lib: m_CSV_FILE must be set before ReplaceInFile runs, because every rewrite lands there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;

using System.Windows.Forms;

using SoltiLib;
using SoltiDoc;
using GsmLib;

namespace SODA
{
    /////////////////////////////////////////////////////////
    ///                         ToolBox1
    /// <summary>
	/// Toolbox form
	/// </summary>
	/////////////////////////////////////////////////////////
	public partial class F_ToolBox1 : System.Windows.Forms.Form
	{
        const string FILE_INI		= ".\\GSM.ini";
        const string ERROR_FILE     = ".\\Error.txt";

        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Button buttonQuit;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private Button buttonLabel;
        private Button buttonExpert;
        private Button buttonDoubles;
        private Button buttonArchive;

        /// <summary>
        /// Database access shared by CreateColumn and the Doubles button; each use opens it and
        /// closes it again.
        /// </summary>
        CSODALib	m_Lib       = new CSODALib();
		/// <summary>
		/// Working file that every ReplaceInFile call writes to; it stays null until
		/// PrepareDataPremiereVision sets a temporary name.
		/// </summary>
		string	m_CSV_FILE	= null;
        /// <summary>
        /// Grid supplied by the caller; it is passed on to F_ToolBox2 and exported by the CSV
        /// archive choice.
        /// </summary>
        public DataGridView m_GridFromParent = new DataGridView();
        /// <summary>
        /// Copied back from F_ToolBox2 after its modal dialog closes, so the caller can read it
        /// once this form ends.
        /// </summary>
        public bool m_SuicideValid = false;
        public bool m_Error = true;
        /// <summary>
        /// Set to true after the spreadsheet conversion path and to false after the CSV path.
        /// </summary>
        bool    m_FromExcel = false;
        private System.ComponentModel.IContainer components = null;

        /////////////////////////////////////////////////////////
        //					Constructor
        /////////////////////////////////////////////////////////
        /// <summary>
        /// Toolbox constructor
        /// </summary>
        public F_ToolBox1()
		{
            InitializeComponent();
        }
        /// <summary>
        /// Reads FileName but always writes to m_CSV_FILE, so the first call copies a transformed
        /// source into the working file and later calls edit that file in place.
        /// </summary>
        void ReplaceInFile(string FileName, string s1, string s2)
        {
            string texte = Persistant.GetAll(FileName);
            texte = texte.Replace(s1, s2);
            Persistant.Set(m_CSV_FILE, texte);
        }
        void ReplaceInFile(string FileName, char c1, char c2)
        {
            string texte = Persistant.GetAll(FileName);
            texte = texte.Replace(c1, c2);
            Persistant.Set(m_CSV_FILE, texte);
        }
        /// <summary>
        /// Any name containing ".csv" in any letter case takes the CSV path and returns 0;
        /// otherwise the converter's return value is returned. Both paths end with tab-separated
        /// text in m_CSV_FILE.
        /// </summary>
        int ImportExcelFile( string FileName )
        {
            Cursor.Current = Cursors.WaitCursor;
            int Nb = 0;
            if (FileName.ToUpper().Contains(".CSV"))
            {
                // Quotes are stripped from the source into m_CSV_FILE, then the next call turns
                // that file's semicolons into tabs.
                ReplaceInFile(FileName, "\"", "");
                ReplaceInFile(m_CSV_FILE, ';', '\t');
                m_FromExcel = false;
            }
            else
            {
                SoltiLib.CExcelDoc ED = new SoltiLib.CExcelDoc();
                Nb = ED.ConvertFromXlsToCsv3(FileName, m_CSV_FILE, ";", false);
                // The converter's semicolons become tabs, as on the CSV path.
                ReplaceInFile(m_CSV_FILE, ';', '\t');
                m_FromExcel = true;
            }
            return Nb;
        }
        int PrepareDataPremiereVision()
        {
            // GetCSV file
            openFileDialog1.Filter = "*.csv|*.csv";
            DialogResult Result = openFileDialog1.ShowDialog();
            // A cancelled dialog returns 1 before the lot counter is incremented.
            if (Result != DialogResult.OK)
                return 1;

            // Fusion avec n° de LOT
            int	N = Persistant.Increment("NumeroLot.txt");
            MessageBox.Show( SoltiFile.CSV_InsertColumn(openFileDialog1.FileName, "Premiere_Vision.csv", "Lot", N.ToString("000")).ToString() + " lignes" );
            // The temporary name must exist before the import, since ReplaceInFile writes there.
            m_CSV_FILE = SoltiFile.GetTempName("IMPORT") + ".csv";
            return ImportExcelFile("Premiere_Vision.csv");
        }
        /// <summary>
        /// A hidden button keeps its place and takes no slot; a visible one is moved to Y, and the
        /// next slot is 60 pixels lower.
        /// </summary>
        int NextButton(Button bt, int Y)
        {
            if (!bt.Visible)
                return Y;
            bt.Location = new Point(bt.Location.X, Y);
            return Y + 60;
        }
        void AlignButtons()
        {
            // With the archive button hidden, Label goes to 20, Doubles to 80, Expert to 140 and
            // Quit to 200; Y ends at 260, so Height becomes 310.
            int Y = 20;

            Y = NextButton(buttonLabel, Y);
            Y = NextButton(buttonDoubles, Y);
            Y = NextButton(buttonExpert, Y);
            Y = NextButton(buttonArchive, Y);
            Y = NextButton(buttonQuit, Y);
            Height = Y + 50;
        }
        /////////////////////////////////////////////////////////
        ///                 Load
        /// <summary>
        /// Load event: loads form
        /// </summary>
        /////////////////////////////////////////////////////////
        private void ToolBoxForm_Load(object sender, System.EventArgs e)
		{
            CConfig.ChangeAppearance(this);
            ToolTip Tip = SoltiDesign.MyToolTip();

            // Visibility must be decided before AlignButtons, which reads Visible to skip hidden
            // buttons.
            if (SoltiLib.CConfig.Custom == SoltiLib.CConfig.OEM.Valmefen)
                buttonArchive.Visible = true;
            else
                buttonArchive.Visible = false;

            AlignButtons();

            // Only the Label, Quit and Expert buttons and the title are translated; Doubles and
            // Archiver keep their designer text and get no tooltip.
            if (Local.French())
            {
                buttonLabel.Text = "Etiquette";
                buttonQuit.Text = "Quitter";
                buttonExpert.Text = " Outils Expert";
                this.Text = "Outils";

                Tip.SetToolTip(buttonQuit, "Ferme la boîte a outils");
                Tip.SetToolTip(buttonLabel, "Imprime un étiquette");
            }
            else
            {
                Tip.SetToolTip(buttonQuit, "Close ToolBox");
                Tip.SetToolTip(buttonLabel, "Print a label");
            }

            // Clears the designer's default file name so the dialog opens with an empty name.
            openFileDialog1.FileName = "";
        }
		/////////////////////////////////////////////////////////
		///                 Quit
		/// <summary>
		/// Quit button: closes form
		/// </summary>
		/////////////////////////////////////////////////////////
		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
        private void SauvegardeArchive( string result )
        {
            string FileName;
            // Same-day archives share one name, so a second save on the same day targets the same
            // file.
            FileName = ".\\DOC\\" + System.DateTime.Now.ToString("dd_MM_yyyy") + "_ARCHIVE";

            // Any other string matches no case and nothing is written.
            switch (result)
            {
                case "Excel (.csv)":
                    // An existing CSV is deleted without asking, unlike the .mdb case.
                    if (File.Exists(FileName + ".csv")) File.Delete(FileName + ".csv");
                    DGV.ExportCSV(FileName + ".csv", m_GridFromParent, false, CConfig.SeparatorCSV);
                    break;

                case "Access (.mdb)":
                    try
                    {
                        bool over = false;
                        if (File.Exists(FileName + ".mdb"))
                        {
                            bool reponse = Local.MyQuestion(this,"Une sauvegarde a déjà été faite aujourd'hui, voulez-vous l'écraser ?", "The database has already been saved today, do you want to replace it ?");
                            // Answering no leaves the switch through break, with no message shown.
                            if (reponse)
                            {
                                over = true;
                                File.Copy(".\\GSM.mdb", FileName + ".mdb", over);
                            }
                            else
                                break;
                        }
                        else
                            File.Copy(".\\GSM.mdb", FileName + ".mdb", over);

                        Local.MsgBox("Enregistrement réussi dans le fichier " + FileName, "Successful saving to file " + FileName);
                    }
                    catch
                    {
                        // Any exception from the copy, such as a missing or locked GSM.mdb, ends
                        // here with a generic message.
                        Local.MsgBox("Erreur lors de la sauvegarde", "Saving error");
                    }

                    break;
            }

        }

        private void buttonLabel_Click(object sender, EventArgs e)
        {
            F_LabelEdit f = new F_LabelEdit();
            f.SetFileName("GSM.ini");
            f.ShowDialog();
            return;
        }

        /// <summary>
        /// Returns 0 on success and 1 otherwise; an empty name or one containing brackets is
        /// refused because the name is wrapped in brackets in the SQL ("Color" becomes "[Color]").
        /// </summary>
        int CreateColumn( string Name )
        {
            if (string.IsNullOrEmpty(Name) || Name.IndexOfAny(new char[] { '[', ']' }) >= 0)
                return 1;
            string Column = "[" + Name + "]";

            // The return codes are summed, so a nonzero result from Open or from either ALTER
            // counts as failure, yet both ALTER statements are still attempted.
            int r = m_Lib.Open(null);
            r += m_Lib.NonQuery("ALTER TABLE t_data  ADD COLUMN " + Column + " TEXT(48)");
            r += m_Lib.NonQuery("ALTER TABLE t_logbook  ADD COLUMN " + Column + " TEXT(48)");
            // Closing before the check releases the connection on the failure path too.
            m_Lib.Close();
            if (r != 0)
            {
                m_Lib.Error();
                return 1;
            }
            // The format entry is added only after both tables accepted the column.
            Format.InsertColumn(Name, "TEXT");
            return 0;
        }

        private void buttonNewColumn_Click_1(object sender, EventArgs e)
        {
            SoltiMessageForm F = new SoltiMessageForm();
            string Nom = F.GetString("Entrez le nom de la colonne", "", null, false);
            // A null or empty name from the dialog is refused by CreateColumn, which returns 1
            // without opening the database.
            CreateColumn(Nom);

        }

        private void buttonExpert_Click(object sender, EventArgs e)
        {
            F_ToolBox2 f = new F_ToolBox2();
            f.m_GridFromParent = m_GridFromParent;
            f.ShowDialog();
            m_SuicideValid = f.m_SuicideValid;
        }


        public static void CheckDoubles( CSODALib Lib)
        {
            string barcodeColumn = Format.Barcode;

            Lib.Open(null);
            // GROUP BY with HAVING count(*) > 1 returns each barcode value that appears more than
            // once, listed a single time; the column name is inserted without brackets.
            string sql = "SELECT " + barcodeColumn + " FROM t_data GROUP BY " + barcodeColumn + " HAVING count(*) > 1 ";
            List<string> duplicates = Lib.ExecReadStringColumn(sql);
            Lib.Close();

            // Only a null result counts as no duplicates; an empty list still writes a report
            // reading "0 doublons trouvés".
            if (duplicates == null)
            {
                MessageBox.Show("Aucun doublon de référence");
                return;
            }

            // The report overwrites any previous doublons.txt and is then opened through
            // Tools.Launcher.
            StreamWriter file = new StreamWriter(".\\doublons.txt");
            file.WriteLine(duplicates.Count.ToString() + " doublons trouvés");

            foreach (string s in duplicates)
            {
                file.WriteLine(s);
            }
            file.Close();

            Tools.Launcher(".\\doublons.txt", true);
        }

        private void ButtonDoubles_Click(object sender, EventArgs e)
        {
            CheckDoubles(m_Lib);
        }

        private void buttonArchive_Click(object sender, EventArgs e)
        {
            SoltiSelectForm f = new SoltiSelectForm();
            // The two strings must match the case labels in SauvegardeArchive exactly, or nothing
            // is saved.
            f.Set(new List<string>() { "Excel (.csv)", "Access (.mdb)"});
            f.m_DefaultSelection = "Excel (.csv)";
            f.ShowDialog();
            string result = f.GetString();
            SauvegardeArchive( result );
        }
    }
}
