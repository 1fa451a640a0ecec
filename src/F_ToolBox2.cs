/*
 * Imports a spreadsheet or delimited text file into the t_data table, and offers tools to add,
 * rename, retype and delete columns, reset quantities and clear the logbook or custom table. An
 * import runs through NewSodaBase, then PrepareDataCSV or PrepareDataGalriDor, then
 * ImportDataFile, which writes a tab-separated temporary copy whose path is kept in m_CSV_FILE.
 * ReadCSVHeader and RemoveFirstColumn then read that copy to fix the column list, the tables are
 * rebuilt or checked against Format, and ReadCSVData inserts each line through m_Lib.InsertData.
 * The import steps share state through fields: m_CSV_FILE, m_FromXls, m_RemoveFirstCol, m_Error
 * and m_SysazoEmpty, so they must run in that order. The column tools change t_data and t_logbook
 * together, and update Format only when every SQL statement returned 0.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using SODA;
using GsmLib;
using SoltiLib;
using Manager;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using SoltiDoc;

namespace SODA
{
    public partial class F_ToolBox2 : Form
    {
        /// <summary>
        /// Relative paths, so these files are looked up in the current working directory.
        /// </summary>
        private const string FILE_INI = ".\\GSM.ini";
        private const string ERROR_FILE = ".\\Error.txt";
        private const string FILE_INI_TOOL = ".\\DernierJour.txt";
        /// <summary>
        /// One library instance serves every handler here; each operation opens and closes it on
        /// its own.
        /// </summary>
        CSODALib m_Lib = new CSODALib();
        /// <summary>
        /// Temporary tab-separated copy of the file being imported. It is set by PrepareDataCSV or
        /// PrepareDataGalriDor, written by ImportDataFile, and read by the header and data readers.
        /// </summary>
        string m_CSV_FILE = null;
        public DataGridView m_GridFromParent = new DataGridView();

        public bool m_SuicideValid = false;
        public bool m_Error = true;
        /// <summary>
        /// Counts consecutive short lines for ZALRENO. It is a field, so the count carries over
        /// between imports.
        /// </summary>
        int m_SysazoEmpty = 0;
        /// <summary>
        /// Chooses the encoding for ReadCSVHeader and ReadCSV_FirstLine only. ReadCSVData always
        /// reads UTF-8.
        /// </summary>
        bool m_FromXls = false;
        /// <summary>
        /// Set by RemoveFirstColumn and passed by NewSodaBase to ReadCSVData, so header and data
        /// lines drop the same leading field.
        /// </summary>
        bool m_RemoveFirstCol = false;
        char m_Separator = ';';
        /// <summary>
        /// Target of the database copy that NewSodaBase makes before it drops the tables.
        /// </summary>
        string BACKUP = "GSM_OLD.mdb";

        public F_ToolBox2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the tab-split fields of the first line of FileName, or null when the file does
        /// not exist.
        /// </summary>
        private string[] ReadCSVHeader(string FileName)
        {
            string[] Col = null;
            string Line = "";
            if (!File.Exists(FileName))
            {
                Local.MsgBox("Le fichier " + FileName + " n'existe pas", "File " + FileName + " does not exist");
                return null;
            }
            StreamReader Sr = null;
            // m_FromXls is set by ImportDataFile, true only for .xls sources (not .xlsx). The
            // header must therefore be read after ImportDataFile has run for the current file.
            if (m_FromXls) Sr = new StreamReader(FileName, System.Text.Encoding.UTF7);
            else Sr = new StreamReader(FileName, System.Text.Encoding.UTF8);
            Line = Sr.ReadLine();
            // For ZALRENO, a first line containing "Volume" is joined to the second line with
            // nothing between them, so both lines form one header.
            if (CConfig.Custom == CConfig.OEM.ZALRENO)
            {
                if (Line.Contains("Volume")) Line += Sr.ReadLine();
            }
            Sr.Close();
            Col = Line.Split(new char[] { '\t' });

            if (CConfig.Custom == CConfig.OEM.ZALRENO)
            {
                // When a ZALRENO header has more than 12 fields and fields 10 and 12 both equal
                // field 2, the header read from the file is replaced by the fixed list of nine
                // names below.
                if (Col.Length > 12 && Col[10] == Col[2] && Col[12] == Col[2])
                {
                    Col = new string[9];
                    Col[0] = "NbrColis";
                    Col[1] = "NoDA";
                    Col[2] = "NoFacture";
                    Col[3] = "Barcode";
                    Col[4] = "Designation";
                    Col[5] = "Fournisseur";
                    Col[6] = "Unite";
                    Col[7] = "Quantite";
                    Col[8] = "Fichier";
                }
            }
            return Col;
        }

        /// <summary>
        /// Returns the raw first line, with the same encoding choice as ReadCSVHeader, or null when
        /// the file is missing.
        /// </summary>
        private string ReadCSV_FirstLine(string FileName)
        {
            string Line = "";
            if (!File.Exists(FileName))
            {
                Local.MsgBox("Le fichier " + FileName + " n'existe pas", "File " + FileName + " does not exist");
                return null;
            }

            StreamReader Sr = null;
            if (m_FromXls) Sr = new StreamReader(FileName, System.Text.Encoding.UTF7);
            else Sr = new StreamReader(FileName, System.Text.Encoding.UTF8);
            Line = Sr.ReadLine();
            Sr.Close();
            return Line;
        }

        private void LinetooShort(int count, string Line)
        {
            Local.MsgBox("Ligne " + count.ToString() + " trop courte: " + Line, "Line " + count.ToString() + " too short: " + Line);
        }

        /// <summary>
        /// Inserts every data line of the tab-separated FileName and returns 0, or 1 once the user
        /// has chosen to continue past an error. Lines that fail are written with the library's
        /// message to Error.txt, which is rewritten on every call.
        /// </summary>
        private int ReadCSVData(string FileName, bool RemoveFirstCol, bool reset)
        {
            int nRes = 0;
            string Line = "";
            int nImported = 0;
            int nErrorsContinued = 0;

            Cursor.Current = Cursors.WaitCursor;
            if (File.Exists(FileName))
            {
                StreamReader Sr = new StreamReader(FileName, System.Text.Encoding.UTF8);
                StreamWriter Sw = new StreamWriter(ERROR_FILE);
                int count = 0;
                // The data clone and the shared line counter are reset before the first line, so
                // the library's line numbers start at 1 for each file.
                m_Lib.InitDataClone();
                CSODALib.m_LineNumber = 0;
                while (!Sr.EndOfStream)
                {
                    Line = Sr.ReadLine();
                    count++;
                    CSODALib.m_LineNumber++;
                    // Lines under 2 characters are reported and never inserted. For ZALRENO the
                    // counter is tested before it is incremented: from 0, the first three short
                    // lines in a row are silent and the fourth one onward is reported.
                    if (Line.Length < 2)
                    {
                        if (CConfig.Custom == CConfig.OEM.ZALRENO)
                        {
                            if (m_SysazoEmpty++ > 2) LinetooShort(count, Line);
                        }
                        else LinetooShort(count, Line);
                    }
                    else
                    {
                        m_SysazoEmpty = 0;
                        // The characters are filtered as FilterSimpleLine does, but its quotes are
                        // left single: InsertData doubles them in each field.
                        Line = CSODALib.FilterFrench(Line, true);
                        if (count == 1)
                        {
                            continue;
                        }
                        // IndexOf returns -1 when the line has no tab. Remove(0, 0) then leaves
                        // the line whole.
                        if (RemoveFirstCol)
                        {
                            int nTab = Line.IndexOf('\t');
                            Line = Line.Remove(0, nTab + 1);
                        }

                        // A line made only of tabs plus at most one other character counts as
                        // empty. Outside ZALRENO the user may stop the whole import there.
                        string CheckBlankLines = Line.Replace("\t", "");

                        if (!(CConfig.Custom == CConfig.OEM.ZALRENO))
                        {
                            if (CheckBlankLines.Length < 2)
                            {
                                if (!Local.MyQuestion(this, "Ligne vide: " + count.ToString() + " : " + Line + "\r\nContinuer ?", "Empty line " + count.ToString() + " : " + Line + " \r\nContinue ?, "))
                                {
                                    break;
                                }
                            }
                        }

                        // reset is the EraseData flag from NewSodaBase and goes to InsertData
                        // unchanged.
                        nRes = m_Lib.InsertData(Line, reset);

                        // A return of 1234 skips the line silently. It is counted neither as
                        // imported nor as an error.
                        if (nRes == 1234)
                        {
                            continue;
                        }

                        // The logbook entry uses the largest ID in t_data as the ID of the row
                        // just inserted.
                        if (nRes == 0 && CConfig.TraceImports)
                        {
                            int nId = m_Lib.GetMaxID("t_data");
                            m_Lib.InsertLogBook(CSODALib.LogType.New, nId);
                        }
                        if (nRes == 0)
                            nImported++;
                        if (nRes != 0)
                        {
                            Sw.WriteLine(m_Lib.ErrorMsg + "\r\n" + Line);
                            // m_Error is a field, so a refusal in an earlier import on this form
                            // makes later imports stop at their first error without asking.
                            if (!m_Error)
                            {
                                break;
                            }
                            else
                            {
                                // The user is asked only once. After agreeing to continue,
                                // nErrorsContinued becomes 1 and later errors are only written to
                                // Error.txt. A nonzero return tells NewSodaBase to open that file.
                                if (nErrorsContinued == 0)
                                {
                                    m_Lib.Error();
                                    if (Local.MyQuestion(this, "Erreur ligne " + count.ToString() + "\r\n" + Line, "Error line " + count.ToString() + "\r\n" + Line + "\r\n\r\nVoulez-vous continuer a importer le fichier ?"))
                                    {
                                        m_Error = true;
                                        nErrorsContinued++;
                                    }
                                    else
                                    {
                                        m_Error = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                Sw.Close();
                Sr.Close();
                // Shown even when the loop ended early through a break, with the count of lines
                // inserted so far.
                MessageBox.Show(nImported.ToString() + " lignes importées");
            }
            else
            {
                Local.MsgBox("Le fichier " + FileName + " n'existe pas", "File " + FileName + " don't exist");
            }
            Cursor.Current = Cursors.Default;
            return nErrorsContinued;
        }

        /// <summary>
        /// Reads FileName but always writes the result to m_CSV_FILE. The first replacement in
        /// ImportDataFile therefore copies the source into the temporary file, and the second one
        /// works on that copy.
        /// </summary>
        private void ReplaceInFile(string FileName, string s1, string s2)
        {
            string S = Persistant.GetAll(FileName);
            S = S.Replace(s1, s2);
            Persistant.Set(m_CSV_FILE, S);
        }

        private void ReplaceInFile(string FileName, char c1, char c2)
        {
            string S = Persistant.GetAll(FileName);
            S = S.Replace(c1, c2);
            Persistant.Set(m_CSV_FILE, S);
        }

        /// <summary>
        /// Produces the tab-separated m_CSV_FILE from FileName and returns 0 on success. It returns
        /// 1 when no CSV separator is found; for spreadsheets it returns whatever the Excel
        /// conversion returns.
        /// </summary>
        private int ImportDataFile(string FileName)
        {
            Cursor.Current = Cursors.WaitCursor;
            int nRes = 0;
            // The extension test is a case-insensitive substring match, so a name such as
            // "x.csv.xlsx" also takes this branch.
            if (FileName.ToUpper().Contains(".CSV") ||
                FileName.ToUpper().Contains(".TXT"))
            {
                // Double quotes are removed before the separator is detected, and that happens
                // before the tab replacement.
                ReplaceInFile(FileName, "\"", "");
                char Separator = (char)SoltiLib.SoltiFile.GetSeparatorCSV(FileName);
                // A separator of 0 means none was found, and the import is abandoned.
                if (Separator == 0) return 1;
                if (Separator != '\t')
                {
                    ReplaceInFile(m_CSV_FILE, Separator, '\t');
                }
                m_FromXls = false;
            }
            else
            {
                CExcelDoc excel = new CExcelDoc();
                if (CConfig.Custom == CConfig.OEM.ZALRENO)
                {
                    // For ZALRENO, the data is taken from sheet number 2 of the workbook.
                    excel.m_ExcelSheetNumber = 2;
                }
                // The conversion writes tab-separated lines, so a comma inside a cell stays in it.
                nRes = excel.ConvertFromXlsToCsv3(FileName, m_CSV_FILE, "\t", false);

                // True for every file that is not .csv, .txt or .xlsx, for example .xls. This
                // decides the encoding ReadCSVHeader uses afterwards.
                m_FromXls = !FileName.ToUpper().Contains(".XLSX");
            }
            return nRes;
        }

        /// <summary>
        /// Lets the user pick a source file. Returns 1 on cancel, otherwise ImportDataFile's result
        /// for the chosen file.
        /// </summary>
        private int PrepareDataCSV()
        {
            openFileDialog1.Filter = "Excel (*.xlsx;*.xls;*.csv)|*.xlsx;*.xls;*.csv|All files (*.*)| *.*";
            DialogResult Result = openFileDialog1.ShowDialog();
            if (Result != DialogResult.OK)
            {
                return 1;
            }
            // Each import gets a new temporary name, so a file left by an earlier import is never
            // reused.
            m_CSV_FILE = SoltiFile.GetTempName("IMPORT") + ".csv";
            return ImportDataFile(openFileDialog1.FileName);
        }

        /// <summary>
        /// Like PrepareDataCSV, except the chosen CSV first gets a lot column and is copied to
        /// GalriDor.csv, which is what gets imported.
        /// </summary>
        private int PrepareDataGalriDor()
        {
            openFileDialog1.Filter = "*.csv|*.csv";
            DialogResult Result = openFileDialog1.ShowDialog();
            if (Result != DialogResult.OK)
            {
                return 1;
            }
            // The lot counter is incremented on every import, even if the import later fails. It
            // is written with three digits, e.g. 7 becomes "007", into a new "Lot" column of
            // GalriDor.csv in the current folder.
            int Lot = Persistant.Increment("NumeroLot.txt");
            MessageBox.Show((SoltiFile.CSV_InsertColumn(openFileDialog1.FileName, "GalriDor.csv", "Lot", Lot.ToString("000"))).ToString() + " lignes");
            m_CSV_FILE = SoltiFile.GetTempName("IMPORT") + ".csv";
            return ImportDataFile("GalriDor.csv");
        }

        /// <summary>
        /// Returns the header without its first entry when that entry is an ID column. For example,
        /// {"ID","Ref","Qty"} gives {"Ref","Qty"}.
        /// </summary>
        private string[] RemoveFirstColumn(string[] Col)
        {
            // Only a first column named ID or ID_ (case-insensitive) is dropped. Setting
            // m_RemoveFirstCol makes ReadCSVData drop the first field of every data line too, so
            // header and data stay aligned; it is set again for each file.
            m_RemoveFirstCol = false;
            if (Col[0].ToUpper() != "ID" && Col[0].ToUpper() != "ID_") return Col;
            string[] Col2 = new string[Col.Length - 1];
            for (int i = 0; i < Col2.Length; i++)
            {
                Col2[i] = Col[i + 1];
            }
            m_RemoveFirstCol = true;
            return Col2;
        }

        /// <summary>
        /// Compares the incoming names in order with Format's names, skipping Format's first name
        /// and any incoming "ID". Returns 0, or 1 at the first mismatch. For example, Format
        /// {A,B,C} against {B,C} matches.
        /// </summary>
        private int CheckSameColumnsNames(List<string> ColNames)
        {
            int nErr = 0;
            int num = 0;
            int index = 0;
            List<string> Names = Format.GetNames();
            foreach (string theName in Names)
            {
                if (num > 0)
                {
                    // The loop stops once num passes the incoming count, so extra Format names
                    // beyond the imported columns are not checked.
                    if (num > ColNames.Count)
                    {
                        break;
                    }
                    string name = ColNames[index];
                    if (name.ToUpper() == "ID") name = ColNames[++index];
                    index++;
                    if (theName != name)
                    {
                        Local.MsgBox("Erreur colonne " + name + " différente de " + theName, "Error column " + name + " different from " + theName);
                        nErr++;
                        break;
                    }
                }
                num++;
            }
            return nErr;
        }

        /// <summary>
        /// A yes means NewSodaBase copies the database to BACKUP and then drops the current tables.
        /// </summary>
        private bool Confirm()
        {
            return Local.MyQuestion(this, "Sauvegarde sous " + BACKUP + "\r\nVoulez-vous supprimer les données actuelles", "Data backed up to " + BACKUP + "\r\nDelete current data");
        }

        /// <summary>
        /// Decides whether to replace or append. ZENRIREN erases (after confirmation) only when
        /// t_data is empty, and appends otherwise. PAT always appends. Everyone else is asked. With
        /// auto, no question is asked and EraseData stays true, except for ZALRENO.
        /// </summary>
        public void NewSodaBase(bool auto = false)
        {
            bool EraseData = true;
            bool hasData = true;
            if (!auto)
            {
                if (CConfig.Custom == CConfig.OEM.ZENRIREN)
                {
                    // For ZENRIREN, the table's row count alone decides the mode: it erases only
                    // when empty.
                    m_Lib.Open();
                    string s = "SELECT * FROM t_data";
                    List<object> res = m_Lib.ExecuteReader(s);
                    if (res.Count == 0) hasData = false;
                    m_Lib.Close();
                }

                if (CConfig.Custom == CConfig.OEM.ZENRIREN)
                {
                    if (!hasData)
                        EraseData = Confirm();
                    else
                        EraseData = false;
                }
                else
                {
                    if (CConfig.Custom == CConfig.OEM.PAT)
                        EraseData = false;
                    else EraseData = Confirm();
                }
                // The backup is skipped when auto is true, because this whole block runs only for
                // a manual import.
                if (EraseData)
                {
                    try
                    {
                        // The copy happens before any table is dropped, so the old database
                        // survives in GSM_OLD.mdb. When it fails, the import goes on only if the
                        // user agrees.
                        File.Copy("GSM.mdb", BACKUP, true);
                        File.Copy("GSM.ini", "GSM_OLD.ini", true);
                    }
                    catch (Exception ex)
                    {
                        if (!Local.MyQuestion(this, "Sauvegarde impossible : " + ex.Message + "\r\nContinuer sans sauvegarde ?", "Backup failed: " + ex.Message + "\r\nContinue without backup ?"))
                            return;
                    }
                }
            }

            int nRes = 0;
            if (CConfig.Custom == CConfig.OEM.GALRIDOR)
                nRes = PrepareDataGalriDor();
            else
                nRes = PrepareDataCSV();
            // The library is closed here even when ZENRIREN's check already closed it.
            m_Lib.Close();
            // A cancelled dialog or a failed conversion ends the import before any table is
            // touched.
            if (nRes != 0) return;

            if (CConfig.Custom == CConfig.OEM.ZALRENO)
            {
                // The name used is the file the user picked, not the temporary copy.
                CSODALib.SetFileName(openFileDialog1.FileName);
                if (auto) EraseData = false;
            }

            // Reading the header after preparation matters: it depends on m_CSV_FILE and
            // m_FromXls, which are set in that step.
            string[] Col = ReadCSVHeader(m_CSV_FILE);
            if (Col == null) return;
            Cursor.Current = Cursors.WaitCursor;

            // The order matters: names are filtered first, then RemoveFirstColumn sets
            // m_RemoveFirstCol, which ReadCSVData uses below, and then the header filter builds
            // the final list.
            CSODALib.FilterColumnsNames(ref Col);
            Col = RemoveFirstColumn(Col);
            List<string> ColName = CSODALib.filtre_Header(Col);
            // Fewer than four columns only triggers a warning; the import goes on.
            if (ColName.Count < 4) Local.MsgBox("Moins de 4 colonnes dans la première ligne!", "Less than 4 columns in first line");
            // When erasing, Format is rebuilt from the new header. When appending, the header must
            // match the existing Format or nothing is imported.
            if (EraseData) Format.Init(ColName);
            else
            {
                nRes = CheckSameColumnsNames(ColName);
                if (nRes != 0) return;
            }

            m_Lib.Open();
            if (EraseData)
            {
                // Both tables are dropped and created again. t_logbook is created only when t_data
                // was created without error.
                m_Lib.DropTable("t_data");
                m_Lib.DropTable("t_logbook");
                nRes = m_Lib.Create("t_data");
                if (nRes == 0) nRes = m_Lib.Create("t_logbook");
                if (nRes != 0)
                {
                    m_Lib.Error();
                    m_Lib.Close();
                    Cursor.Current = Cursors.Default;
                    return;
                }
            }

            // ReadCSVData returns 1 when the user continued past errors, and then Error.txt is
            // opened below.
            nRes += ReadCSVData(m_CSV_FILE, m_RemoveFirstCol, EraseData);

            m_Lib.Close();
            Cursor.Current = Cursors.Default;
            if (nRes != 0) Tools.Launcher(ERROR_FILE, true);
            // Reached after every import that gets past the table setup, whether or not lines
            // failed.
            SoltiProcess.Suicide(this, "GSM", 2000);
        }

        /// <summary>
        /// Applies the configured appearance and, in French, the labels and tooltips. The quit,
        /// new-data, delete-column, clear, quantities and type buttons get tooltips in both
        /// languages; rename gets one only in French.
        /// </summary>
        private void ToolBoxForm_Load(object sender, EventArgs e)
        {
            CConfig.ChangeAppearance(this);
            ToolTip toolTip1 = SoltiDesign.MyToolTip();

            if (Local.IsFrench())
            {
                Text = "Outils Expert";
                buttonQuit.Text = "Quitter";
                buttonNew.Text = "Nouvelles données";
                buttonNewColumn.Text = "Nouvelle colonne";
                buttonRename.Text = " Renommer colonne";
                buttonDeleteColumn.Text = "Supprimer colonne";
                buttonClear.Text = "Effacer le journal";
                buttonTypeColumn.Text = "Type colonne";
                buttonClearCustom.Text = "Supprimer spécifique";
                buttonReset.Text = "Quantités";
                toolTip1.SetToolTip(buttonQuit, "Ferme la boîte a outils");
                toolTip1.SetToolTip(buttonNew, "Sélectionne un fichier excel pour créer une nouvelle base");
                toolTip1.SetToolTip(buttonNewColumn, "Ajouter une colonne");
                toolTip1.SetToolTip(buttonRename, "Renommer une colonne");
                toolTip1.SetToolTip(buttonDeleteColumn, "Supprimer une colonne");
                toolTip1.SetToolTip(buttonClear, "Effacer le journal");
                toolTip1.SetToolTip(buttonReset, "Initialise les quantités à zéro ou -1");
                toolTip1.SetToolTip(buttonTypeColumn, "Change le type de la colonne");
            }
            else
            {
                toolTip1.SetToolTip(buttonQuit, "Close ToolBox");
                toolTip1.SetToolTip(buttonNew, "Select Excel file for a new data source");
                toolTip1.SetToolTip(buttonNewColumn, "Add a column");
                toolTip1.SetToolTip(buttonDeleteColumn, "Delete a column");
                toolTip1.SetToolTip(buttonClear, "Clear a logbook");
                toolTip1.SetToolTip(buttonReset, "Reset quantities to zero or -1");
                toolTip1.SetToolTip(buttonTypeColumn, "Change column format");
            }

            // The custom-data button stays hidden for the DEFAULT configuration.
            if (CConfig.Custom == CConfig.OEM.DEFAULT) buttonClearCustom.Visible = false;

            // Clears the placeholder name set in the designer, so the open dialog starts with an
            // empty file name.
            openFileDialog1.FileName = "";
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonBackUp_Click(object sender, EventArgs e)
        {
            SauvegardeQuotidienne("GSM.mdb");
        }

        /// <summary>
        /// Copies the whole current folder into a subfolder named after the weekday, Sunday as 0.
        /// On a Wednesday, for example, the target is DestinationPath\3. Any exception gives the
        /// result 1.
        /// </summary>
        private int SauvegardeDistante(string DestinationPath)
        {
            int day = (int)DateTime.Now.DayOfWeek;
            DestinationPath = DestinationPath + "\\" + day;
            int nErr = 0;
            try
            {
                nErr = SoltiFile.XCopy(Environment.CurrentDirectory, DestinationPath, "*.*", null, true, true);
            }
            catch
            {
                MessageBox.Show("La sauvegarde distante n'est pas implémentée");
                nErr = 1;
            }
            return nErr;
        }

        /// <summary>
        /// Backs up at most once per day of year. It tries the remote copy first, and if that is
        /// not configured or fails, it rotates local copies. It returns false only when the day was
        /// already saved or the user declined.
        /// </summary>
        private bool SauvegardeQuotidienne(string MdbFile)
        {
            // Only the day of year is stored, so the same day number in another year also counts
            // as already saved.
            int DaySaved = Persistant2.GetInt(FILE_INI_TOOL);
            if (DaySaved == DateTime.Now.DayOfYear) return false;
            string DestinationPath = CConfig.GetValue("SAUVEGARDE", "DESTINATION", null);
            if (DestinationPath != null)
            {
                string actual = Environment.CurrentDirectory;
                string[] Tab = actual.Split(new char[] { '\\' });
                int n = Tab.Length;
                bool doit = true;
                // A current folder named 0 to 6, as the weekday folders are, is taken to be a
                // backup folder itself, so the user is asked before backing up from it.
                switch (Tab[n - 1])
                {
                    case "0":
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                        doit = Local.MyQuestion(this, "Nous sommes dans un dossier de sauvegarde. Voulez-vous tout de même effectuer une sauvegarde automatique ?", false);
                        break;
                    default:
                        doit = true;
                        break;
                }
                if (!doit)
                {
                    return false;
                }

                int nErr = SauvegardeDistante(DestinationPath);
                if (nErr == 0)
                {
                    this.Text += " sauvegardé";
                    DaySaved = DateTime.Now.DayOfYear;
                    Persistant2.Set(FILE_INI_TOOL, DaySaved.ToString());
                    return true;
                }
                else
                {
                    MessageBox.Show("Erreurs pendant la sauvegarde vers " + DestinationPath);
                }
            }

            // Local rotation: GSM.mdb is copied to GSM_01.mdb, and the previous GSM_01.mdb becomes
            // GSM_02.mdb.
            string File1 = MdbFile;
            string File2 = MdbFile.Replace(".mdb", "_01.mdb");
            string File3 = MdbFile.Replace(".mdb", "_02.mdb");

            // Failures in deleting and moving are ignored, for example when no GSM_01.mdb exists
            // yet.
            try
            {
                File.Delete(File3);
                File.Move(File2, File3);
            }
            catch { }
            try
            {
                // File.Copy does not overwrite here, so this copy succeeds only when the move
                // above removed GSM_01.mdb. Otherwise the error is shown and the day is not
                // recorded.
                File.Copy(File1, File2);
                DaySaved = DateTime.Now.DayOfYear;
                Persistant2.Set(FILE_INI_TOOL, DaySaved.ToString());
            }
            catch (Exception ex)
            {
                Local.MsgBox("Impossible de sauvegarder la base\n", "Cannot save data base", ex.Message);
            }
            return true;
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("notepad.exe", FILE_INI);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Impossible d'ouvrir le fichier\r\n" + ex.Message);
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            NewSodaBase(false);
        }

        /// <summary>
        /// Drops t_logbook and creates it again, empty. Only the result of Open is passed to Error.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            bool answer = Local.MyQuestion(this, "Supprimer le journal", "Clear logs");
            if (!answer) return;
            int nRes = m_Lib.Open();
            m_Lib.NonQuery("drop table t_logbook");
            m_Lib.Create("t_logbook");
            m_Lib.Close();
            m_Lib.Error(nRes);
        }

        private void buttonLabel_Click(object sender, EventArgs e)
        {
            F_LabelEdit f = new F_LabelEdit();
            f.SetFileName("GSM.ini");
            f.ShowDialog();
        }

        /// <summary>
        /// Wraps a name in brackets after removing any brackets it holds, so "a]b" becomes "[ab]"
        /// and null becomes "[]".
        /// </summary>
        private static string SqlName(string Name)
        {
            return "[" + (Name ?? "").Replace("[", "").Replace("]", "") + "]";
        }

        /// <summary>
        /// Adds a TEXT(48) column to both t_data and t_logbook. The results of Open and both ALTERs
        /// are summed, and Format gets the column only when the sum is 0.
        /// </summary>
        private int CreateColumn(string Name)
        {
            int nErr = m_Lib.Open();
            nErr += m_Lib.NonQuery("ALTER TABLE t_data  ADD COLUMN " + SqlName(Name) + " TEXT(48)");
            nErr += m_Lib.NonQuery("ALTER TABLE t_logbook  ADD COLUMN " + SqlName(Name) + " TEXT(48)");
            m_Lib.Close();
            if (nErr != 0)
            {
                m_Lib.Error();
                return 1;
            }
            else
                Format.InsertColumn(Name, "TEXT");
            return 0;
        }

        private void buttonNewColumn_Click_1(object sender, EventArgs e)
        {
            SoltiMessageForm F = new SoltiMessageForm();
            string answer = F.GetString("Entrez le nom de la colonne");
            CreateColumn(answer);
        }

        /// <summary>
        /// Drops the column from both tables, then from Format, but only when every step returned
        /// 0.
        /// </summary>
        private int DeleteColumn(string Name)
        {
            int nErr = m_Lib.Open();
            string sql = "ALTER TABLE t_data DROP COLUMN " + SqlName(Name);
            nErr += m_Lib.NonQuery(sql);
            string sql2 = "ALTER TABLE t_logbook DROP COLUMN " + SqlName(Name);
            nErr += m_Lib.NonQuery(sql2);
            m_Lib.Close();
            if (nErr != 0)
            {
                m_Lib.Error();
                return 1;
            }
            else
                Format.DeleteColumn(Name);
            return 0;
        }

        private void buttonDeleteColumn_Click(object sender, EventArgs e)
        {
            F_ChangeColumn F = new F_ChangeColumn();
            DialogResult result = F.ShowDialog();
            if (result == DialogResult.OK)
            {
                DeleteColumn(F.m_Name);
            }
        }

        /// <summary>
        /// Sets the quantity column named by Format.Quantite to val in every row of t_data.
        /// </summary>
        private int SetQuantities(int val)
        {
            int nErr = m_Lib.Open();
            string sql = "UPDATE t_data SET " + Format.Quantite + "=" + val.ToString();
            nErr += m_Lib.NonQuery(sql);
            m_Lib.Close();
            if (nErr != 0)
            {
                m_Lib.Error();
                return 1;
            }
            return 0;
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            bool set0 = Local.MyQuestion(this, "Réinitialiser les quantités ?", false);
            if (!set0) return;
            // A yes sets -1 and a no sets 0; cancelling the first question changes nothing.
            set0 = Local.MyQuestion(this, "Valeur -1 (oui) sinon zéro (non)", false);
            if (set0) SetQuantities(-1);
            else SetQuantities(0);
        }

        /// <summary>
        /// A rename creates the new column, copies the old column's values into it, then deletes
        /// the old one. The new column is always TEXT(48).
        /// </summary>
        private int RenameColumn(string OldName, string NewName)
        {
            // CreateColumn opens and closes the library itself. Both copy updates must return 0
            // before the old column is deleted.
            int nErr = CreateColumn(NewName);
            if (nErr == 0) nErr = m_Lib.NonQuery("UPDATE t_data SET " + SqlName(NewName) + " = " + SqlName(OldName)) + m_Lib.NonQuery("UPDATE t_logbook SET " + SqlName(NewName) + " = " + SqlName(OldName));
            m_Lib.Close();
            if (nErr == 0) nErr = DeleteColumn(OldName);
            else m_Lib.Error();
            return nErr;
        }

        /// <summary>
        /// Accepts a type made of one word with an optional size, such as "DOUBLE", "TEXT(48)" or
        /// "DECIMAL(10, 2)", and rejects input such as "TEXT 48". Only t_data is altered, and
        /// Format is left unchanged.
        /// </summary>
        private int ChangeTypeColumn(string Name, string Type)
        {
            if (Type == null || !Regex.IsMatch(Type, @"^\s*[A-Za-z]+\s*(\(\s*\d+\s*(,\s*\d+\s*)?\))?\s*$"))
            {
                Local.MsgBox("Type invalide : " + Type, "Invalid type : " + Type);
                return 1;
            }
            int nErr = m_Lib.Open();
            nErr += m_Lib.NonQuery("ALTER TABLE t_data ALTER COLUMN " + SqlName(Name) + " " + Type);
            m_Lib.Close();
            if (nErr != 0)
            {
                m_Lib.Error();
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// The user picks an existing column from Format's list, then types a new name, which must
        /// pass Tools.IsValidString before the rename runs.
        /// </summary>
        private void buttonRename_Click(object sender, EventArgs e)
        {
            SoltiSelectCombo F = new SoltiSelectCombo();
            F.SetColors(base.BackColor, buttonNew.BackColor);
            F.Set(Format.getListColumns(), Local.Text("Colonne à renommer :", "Column to rename :"), "Sélection");
            F.SetSelectedIndex(0);
            F.SetReadOnly();
            DialogResult result = F.ShowDialog();
            if (result != DialogResult.OK)
                return;
            string name = F.GetString(false);

            SoltiMessageForm F2 = new SoltiMessageForm();
            F2.SetColors(base.BackColor, buttonNew.BackColor);
            string newName = F2.GetString(Local.Text("Nouveau nom de la colonne :", "New column name :"));
            if (!(Tools.IsValidString(newName)))
                return;

            RenameColumn(name, newName);
        }

        /// <summary>
        /// Hands CManager a fixed list of 14 names, the language flag and the file name
        /// "Common.dll".
        /// </summary>
        private void buttonAdmin_Click(object sender, EventArgs e)
        {
            CManager C = new CManager();
            C.SetColors(this.BackColor, buttonNew.BackColor);
            List<string> N = new List<string>() {
                    "Export",
                    "Scanner",
                    "Batch",
                    "Custom1",
                    "Custom2",
                    "New",
                    "Print",
                    "Label",
                    "Labels list",
                    "Tools",
                    "SQL",
                    "Input",
                    "Output",
                    "Modif"};

            C.SetEnglish(Local.IsUS());
            C.SetFileName("Common.dll");
            C.Settings(N);
        }

        /// <summary>
        /// The same select-then-type pattern as the rename handler, but the typed text is a column
        /// type and goes to ChangeTypeColumn.
        /// </summary>
        private void buttonChangeTypeColumn_Click(object sender, EventArgs e)
        {
            SoltiMessageForm F = new SoltiMessageForm();
            SoltiSelectCombo F2 = new SoltiSelectCombo();

            F2.SetColors(base.BackColor, buttonNew.BackColor);
            F2.Set(Format.getListColumns(), Local.Text("Colonne à modifier", "Column to modify"), "Sélection");
            F2.SetSelectedIndex(0);
            F2.SetReadOnly();
            DialogResult result = F2.ShowDialog();
            if (result != DialogResult.OK)
                return;
            string name = F2.GetString(false);
            string newType = F.GetString(Local.Text("Nouveau type TEXT(48) DATE DOUBLE", "New type TEXT(48) DATE DOUBLE"));
            if (!(Tools.IsValidString(newType)))
                return;
            ChangeTypeColumn(name, newType);
        }

        /// <summary>
        /// Drops t_custom and creates it again through the library. The results of Open and
        /// CreateTableCustom are summed and passed to Error.
        /// </summary>
        private void buttonClearCustom_Click(object sender, EventArgs e)
        {
            bool answer = Local.MyQuestion(this, "Supprimer les données spécifiques", "Clear custom data");
            if (!answer) return;
            int nRes = m_Lib.Open();
            m_Lib.NonQuery("drop table t_custom");
            nRes += m_Lib.CreateTableCustom();
            m_Lib.Close();
            m_Lib.Error(nRes);
        }
    }
}
