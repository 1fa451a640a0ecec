/*
 * Event handlers and helpers for the UC_SODA control. They import a ';'-separated file into t_data
 * and turn a CSV or Excel file into a tab-separated temp file. They also set button visibility and
 * layout from the selected tab, run an inactivity exit, handle grid clicks and keys, and run
 * date-range searches. Each batch of SQL opens m_SODA first and closes it afterwards. A tab change
 * sets m_Table and the m_Mode* flags, and button visibility and RefreshAll read them.
 * PrepareDataCSV sets m_CSV_FILE before ImportExcelFile writes to it, and ImportExcelFile sets
 * m_FromXls, which ReadCSVHeader reads. Quoted text values are built into SQL strings through
 * SqlText.
 */
using SoltiDoc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;
using SoltiLib;
using GsmLib;

namespace SODA
{
    public partial class UC_SODA : UC_Mother
    {

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal. Null gives "", and quotes are doubled.
        /// On a MySQL connection backslashes are doubled too, so O'B\x becomes O''B\\x there and
        /// O''B\x otherwise.
        /// </summary>
        private string SqlText(string value)
        {
            if (value == null) return "";
            string result = value;
            if (m_SODA.GetConnexionMySQL()) result = result.Replace("\\", "\\\\");
            return result.Replace("'", "''");
        }

        /// <summary>
        /// Imports a ';'-separated file line by line. Each line whose article contains "C_" adds
        /// one t_data row. The row's barcode is the value read from cptBC.txt, and the counter is
        /// then raised by 1.
        /// </summary>
        private void ImportVallera()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string fileName = fileDialog.FileName;
            if (fileName == null)
            {
                return;
            }
            string line = "";
            string da = "";
            string poste = "";
            string cdeInterne = "";
            string cdeAchat = "";
            string article = "";
            string designation = "";
            string compose = "";
            string emplacement = "";
            string quantite = "";
            // The UTF-7 reader is opened before the database connection and closed with it in the
            // finally block. A failed Open is reported, but the import still goes on.
            StreamReader streamReader = new StreamReader(fileName, Encoding.UTF7);
            int err = m_SODA.Open(null);
            if (err != 0)
            {
                m_SODA.Error();
            }
            // Sets the session character set before any insert is sent.
            m_SODA.NonQuery("SET NAMES UTF8");
            try
            {
                while (!streamReader.EndOfStream)
                {
                    // Lets the form repaint and handle input between lines of a long import.
                    Application.DoEvents();
                    // The counter file is read again on every line, because it is incremented after
                    // each inserted row.
                    int barcodeCounter = Persistant.GetInt(Environment.CurrentDirectory + "\\cptBC.txt");
                    line = streamReader.ReadLine();
                    // Fields are picked by position: 0 is DA, 3 Cde_achat, 4 Poste, 9 Article, 10
                    // Designation, 18 Cde_interne and 21 Compose. A line with fewer than 22 fields
                    // throws, and the finally block still closes the connection and the reader.
                    string[] fields = line.Split(';');
                    da = fields[0];
                    poste = fields[4];
                    cdeInterne = fields[18];
                    cdeAchat = fields[3];
                    article = fields[9];
                    designation = fields[10];
                    compose = fields[21];
                    // Every line needs at least 22 fields, because index 21 is always read. A line
                    // with more than 22 fields gives the location, and its quantity when it has 24.
                    // Shorter lines take an empty location and the quantity "0".
                    if (fields.Length > 22)
                    {
                        if (fields[22] != null)
                        {
                            emplacement = fields[22];
                        }
                        else
                        {
                            emplacement = "";
                        }
                        quantite = fields.Length > 23 ? fields[23] : "0";
                    }
                    else
                    {
                        emplacement = "";
                        quantite = "0";
                    }
                    // Apostrophes in the designation become spaces, so the stored designation
                    // never holds a quote.
                    if (designation.Contains("'"))
                    {
                        designation = designation.Replace("'", " ");
                    }
                    // A line whose article lacks "C_" adds no row and leaves the counter
                    // unchanged.
                    if (!article.Contains("C_"))
                    {
                        continue;
                    }
                    // The lookup decides only which insert path runs. Both paths store the same
                    // columns.
                    string s = "SELECT * FROM t_data WHERE Article = '" + SqlText(article) + "'";
                    List<object> list = m_SODA.ExecuteReader(s);
                    if (list.Count == 0)
                    {
                        // A new article gets position 10,10 and size 30,30. Columns the file does
                        // not provide are stored as empty strings.
                        string command = "INSERT INTO t_data (Article, Code_barre, Designation, DA, Cde_interne, Cde_achat, Poste, Compose, Manutention, Quantite, Unite, Quantite_attente_controle, Quantite_Non_Conform, Longueur, Largeur, Emplacement, PUA, PTA, PositionX, PositionY, SizeX, SizeY) VALUES ('" + SqlText(article) + "', '" + barcodeCounter.ToString() + "', '" + SqlText(designation) + "', '" + SqlText(da) + "','" + SqlText(cdeInterne) + "', '" + SqlText(cdeAchat) + "', '" + SqlText(poste) + "','" + SqlText(compose) + "','','" + SqlText(quantite) + "','','','','','','" + SqlText(emplacement) + "','','','10','10','30','30')";
                        m_SODA.ExecuteReader(command);
                        // The counter rises only after the insert, so the next line reads a new
                        // barcode value.
                        Persistant.Add(Environment.CurrentDirectory + "\\cptBC.txt", 1);
                        continue;
                    }
                    // The article already exists: a row is still inserted, with the next barcode
                    // counter value, and the counter is advanced as for a new article.
                    string command2 = "INSERT INTO t_data (Article, Code_barre, Designation, DA, Cde_interne, Cde_achat, Poste, Compose, Manutention, Quantite, Unite, Quantite_attente_controle, Quantite_Non_Conform, Longueur, Largeur, Emplacement, PUA, PTA, PositionX, PositionY, SizeX, SizeY) VALUES ('" + SqlText(article) + "', '" + barcodeCounter.ToString() + "', '" + SqlText(designation) + "', '" + SqlText(da) + "', '" + SqlText(cdeInterne) + "', '" + SqlText(cdeAchat) + "', '" + SqlText(poste) + "', '" + SqlText(compose) + "', '', '" + SqlText(quantite) + "', '', '', '', '', '', '" + SqlText(emplacement) + "', '', '', '10', '10', '30', '30')";
                    m_SODA.NonQuery(command2);
                    Persistant.Add(Environment.CurrentDirectory + "\\cptBC.txt", 1);
                }
            }
            finally
            {
                m_SODA.Close();
                streamReader.Close();
            }
            // The message shows only when the loop ends without an exception.
            MessageBox.Show("Importation terminées !");
        }

        /// <summary>
        /// Returns 1 when the dialog is cancelled. Otherwise it picks a fresh temp ".csv" name into
        /// m_CSV_FILE, which must come before ImportExcelFile writes there, and returns that
        /// method's result.
        /// </summary>
        private int PrepareDataCSV()
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return 1;
            }
            m_CSV_FILE = SoltiFile.GetTempName("IMPORT") + ".csv";
            return ImportExcelFile(openFileDialog1.FileName);
        }
        
        /// <summary>
        /// Returns the cells of the first line split on tabs, or null after a message when the file
        /// is missing. The encoding follows m_FromXls from the last ImportExcelFile call.
        /// </summary>
        private string[] ReadCSVHeader(string FileName)
        {
            string text = "";
            if (!File.Exists(FileName))
            {
                Local.MsgBox("Le fichier " + FileName + " n'existe pas", "File " + FileName + " does not exist");
                return null;
            }
            StreamReader streamReader = null;
            if (m_FromXls)
            {
                streamReader = new StreamReader(FileName, Encoding.UTF7);
            }
            else
            {
                streamReader = new StreamReader(FileName, Encoding.UTF8);
            }
            text = streamReader.ReadLine();
            streamReader.Close();
            return text.Split('\t');
        }

        /// <summary>
        /// Produces a tab-separated copy of the chosen file in m_CSV_FILE. The result is 0 for CSV,
        /// or the converter's return value otherwise. The wait cursor set here is not reset in this
        /// method.
        /// </summary>
        private int ImportExcelFile(string FileName)
        {
            Cursor.Current = Cursors.WaitCursor;
            int result = 0;
            // The extension test is case-insensitive and matches ".CSV" anywhere in the name. For
            // CSV, the file is copied to m_CSV_FILE, whose quotes are stripped and ';' becomes a tab.
            if (FileName.ToUpper().Contains(".CSV"))
            {
                // Overwrite is allowed, so a repeated import replaces the temp copy. Quotes go
                // first and separators next: the line "a";"b" becomes a, a tab, then b. A ';'
                // inside a quoted value also becomes a tab.
                File.Copy(FileName, m_CSV_FILE, true);
                SoltiFile.ReplaceInFile(m_CSV_FILE, "\"", "");
                SoltiFile.ReplaceInFile(m_CSV_FILE, ';', '\t');
                m_FromXls = false;
            }
            else
            {                
                CExcelDoc cExcelDoc = new CExcelDoc();
                // The converter writes the comma-separated form into m_CSV_FILE.
                result = cExcelDoc.ConvertFromXlsToCsv3(FileName, m_CSV_FILE);
                                
                // Every comma becomes a tab, including commas inside cell values, so a cell "1,5"
                // splits into two cells.
                SoltiFile.ReplaceInFile(m_CSV_FILE, ',', '\t');

                // m_FromXls is true only for non-xlsx Excel files. It selects the UTF-7 reader in
                // ReadCSVHeader.
                m_FromXls = !FileName.ToUpper().Contains(".XLSX");
            }
            return result;
        }
        
        /// <summary>
        /// Replaces the placeholder written as §target§ in the Excel document with data.ToString().
        /// </summary>
        private void MyReplace(CExcelDoc M, string target, object data)
        {
            M.Replace2("§" + target + "§", data.ToString(), true);
        }
        
        private void TabControl1_TabIndexChanged(object sender, EventArgs e)
        {
            RefreshAll(null);
        }       

        /// <summary>
        /// The three label and list buttons show only when label printing is on and the data tab is
        /// selected.
        /// </summary>
        private void ShowButtonsCB()
        {
            bool visible = m_PrintLabel && m_ModeData;
            buttonPrintCB.Visible = visible;
            buttonPrintList.Visible = visible;
            buttonMakeList.Visible = visible;
        }

        /// <summary>
        /// Places a visible button at height Y and returns Y + 50. A hidden button keeps its
        /// position and takes no slot. Example: with Help and Refresh visible and Total hidden,
        /// Help goes to 20 and Refresh to 70, and 120 is returned.
        /// </summary>
        private int NextButton(Button bt, int Y)
        {
            if (!bt.Visible) return Y;
            bt.Location = new Point(bt.Location.X,Y);
            return Y + 50;
        }

        /// <summary>
        /// The order of the calls sets the top-to-bottom order of the buttons. The panel height
        /// ends at 20 plus 50 for each visible button, so five visible buttons give 270.
        /// </summary>
        private void AlignButtons()
        {
            int Y=20;            

            Y = NextButton(button_Help, Y);
            Y = NextButton(buttonTotal, Y);
            Y = NextButton(button_Refresh, Y);
            Y = NextButton(button_Export, Y);
            Y = NextButton(buttonScan, Y);
            Y = NextButton(buttonBatch, Y);            
            Y = NextButton(buttonSoltiscan, Y);
            Y = NextButton(buttonCustom1, Y);
            Y = NextButton(buttonCustom2, Y);
            Y = NextButton(buttonNew, Y);
            Y = NextButton(buttonPrint, Y);
            Y = NextButton(buttonPrintCB, Y);
            Y = NextButton(buttonMakeList, Y);
            Y = NextButton(buttonPrintList, Y);
            Y = NextButton(buttonToolBox, Y);

            panelButtons.Height = Y;

            // For RWJB only, the scan button follows data mode after the layout is done.
            if (CConfig.CUSTOM(CConfig.OEM.RWJB)) DisplayRWJB();
        }

        /// <summary>
        /// RWJB works from its barcode entry (F_RWJB): the scan button shows in data mode, whatever
        /// the BARCODE setting, and the buttons are laid out again with it.
        /// </summary>
        private void DisplayRWJB()
        {
            // This early return ends the recursion with AlignButtons: the second pass finds the
            // scan button already in the wanted state.
            if (buttonScan.Visible == m_ModeData) return;
            buttonScan.Visible = m_ModeData;
            AlignButtons();
        }

        /// <summary>
        /// Stores the selected tab index in SodaMode.txt. It then resets all three mode flags and
        /// sets one flag and m_Table from the tab name. An unknown name shows that name in a
        /// message and leaves every flag false and m_Table unchanged.
        /// </summary>
        private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl tabControl = (TabControl)sender;
            int idx = tabControl1.SelectedIndex;
            Persistant2.Set("SodaMode.txt", idx.ToString());

            m_ModeLogbook = false;
            m_ModeCustom = false;
            m_ModeData = false;
            if (tabControl.SelectedTab != null)
            {
                switch (tabControl.SelectedTab.Name)
                {
                    case "tabPageData":
                        {
                            m_ModeData = true;
                            m_Table = "t_data";                            
                            break;
                        }
                    case "tabPageLogbook":
                        {
                            m_ModeLogbook = true;
                            m_Table = "t_logbook";
                            break;
                        }
                    case "tabPage2":
                        {
                            m_ModeCustom = true;
                            m_Table = "t_custom";
                            break;
                        }
                    default:
                        {
                            MessageBox.Show(tabControl.SelectedTab.Name);
                            break;
                        }
                }
            }

            ShowCustomButtons();

            // Any tab change counts as activity and restarts the inactivity count read by
            // Timer1_Tick.
            m_WatchDogLogout = 0;

            // Visibility is set before ShowButtonsCB and AlignButtons, because the layout skips
            // hidden buttons. RefreshAll runs last, so it reads the new m_Table.
            buttonScan.Visible = m_ModeData;
            buttonPrint.Visible = m_ModeData;

            buttonNew.Visible = m_ModeData;
            if (CConfig.CUSTOM(CConfig.OEM.RGML)) buttonCustom1.Visible = m_ModeData;

            // For these OEMs the New button also shows in the custom tab.
            if (CConfig.CUSTOM(CConfig.OEM.CTRL) || CConfig.CUSTOM(CConfig.OEM.SOLNOFEN_PARTNERS) || CConfig.CUSTOM(CConfig.OEM.SEM_CONTROLE))
            {
                buttonNew.Visible = m_ModeData|m_ModeCustom;
            }

            ShowButtonsCB();            

            AlignButtons();

            RefreshAll(null);            
        }

        /// <summary>
        /// CConfig.Logout counts timer ticks, so the real delay is that count times the timer's
        /// interval.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            // The post-increment compares the old value. The exit happens on the tick where the
            // counter already exceeds Logout, which is tick Logout + 2 after the last reset.
            // Changing tab resets the count (TabControl1_SelectedIndexChanged).
            if (m_WatchDogLogout++ > CConfig.Logout)
            {
                m_WatchDogLogout = 0;
                Application.Exit();
            }
        }

        /// <summary>
        /// Needs exactly one selected row. NoCommande comes from column 1 of the current row, and
        /// the matching rows are removed from both t_data2 and t_temp.
        /// </summary>
        private void ButtonDeleteDemande_Click(object sender, EventArgs e)
        {
            if (DGV3.SelectedRows.Count > 1)
            {
                MessageBox.Show("Vous devez sélectionner une seule demande !");
            }
            else if (DGV3.SelectedRows.Count < 1)
            {
                MessageBox.Show("Vous devez sélectionner au moins une demande !");
            }
            else
            {
                string NoCommande = DGV3.CurrentRow.Cells[1].Value.ToString();
                
                string s = "DELETE FROM t_data2 WHERE NoCommande = '" + SqlText(NoCommande) + "'";
                string s2 = "DELETE FROM t_temp WHERE NoCommande = '" + SqlText(NoCommande) + "'";
                try
                {
                    
                    // The return inside try still runs the finally block, which closes the
                    // connection. If the second delete throws, the first delete has already run.
                    this.m_SODA.Open(null);
                    this.m_SODA.NonQuery(s);
                    this.m_SODA.NonQuery(s2);
                    MessageBox.Show("Demande " + NoCommande + " supprimer !");
                    return;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                finally
                {
                    this.m_SODA.Close();
                }
            }
        }

        /// <summary>
        /// Acts only on a right-click on a data cell. Header clicks give a row or column index of
        /// -1 and are ignored.
        /// </summary>
        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;

            if (e.RowIndex < 0) return;
            if (e.ColumnIndex < 0) return;

            if (CConfig.CUSTOM(CConfig.OEM.CTRL))
            {
                if (DGV1.SelectedRows.Count < 1) return;
    
                List<int> IDs = new List<int>();
                // Column 0 of each selected row must hold an int ID. The message then shows the
                // first one or two IDs.
                foreach (DataGridViewRow row in DGV1.SelectedRows) IDs.Add((int)(row.Cells[0].Value));

                MessageBox.Show(IDs[0].ToString() + "\r\n" + (IDs.Count > 1 ? IDs[1].ToString() : ""));

                string magasin = "magasin";    
                string enseigne = " enseigne";

                SoltiMessageForm F1 = new SoltiMessageForm();

                // The Enseigne prompt comes before the Magasin prompt. Both values are escaped and
                // applied to every collected ID.
                enseigne = F1.GetString("Enseigne", "", null);

                magasin = F1.GetString("Magasin", "", null);

                string sql = "UPDATE t_data SET MAGASIN='" + SqlText(magasin) + "', ENSEIGNE='" + SqlText(enseigne) + "'";
                sql = sql + " WHERE ID = ";

                int nRet = m_SODA.Open(null);
                foreach (int ID in IDs)
                {
                    // nRet adds Open's result and each update's result, and the total is passed to
                    // Error.
                    nRet += m_SODA.NonQuery(sql + ID.ToString());
                }
                m_SODA.Close();
                m_SODA.Error(nRet);

                return;
            }

            // Sums all selected cells, whatever their columns. Example: selected cells 10, 12.5
            // and 0 show "3 articles = 22.5 kg".
            if (DGV1.Columns[e.ColumnIndex].Name == "PoidsPalette")
            {
                double s = 0.0;
                int n = 0;
                foreach (DataGridViewCell sel in DGV1.SelectedCells)
                {
                    s += Tools.ConvToDouble(sel.Value);
                    n++;
                }
                MessageBox.Show(n.ToString() + " articles = " + s.ToString() + " kg");
            }
            // Opens the file path held in the cell with the configured Excel viewer.
            if (DGV1.Columns[e.ColumnIndex].Name == "Fichier")
            {
                string s2 = DGV1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                SoltiProcess.Start(CConfig.ExcelViewer, s2);
                return;
            }
        }

        /// <summary>
        /// Asks for a quantity, with cmd as the default. A quantity above qteEnStock stops before
        /// the database is opened. Zero or a negative value clears the order by passing "", and any
        /// other value is stored as text. Example: stock 5, typing 7 gives the error, and typing 0
        /// clears. The view then reloads m_LastRequest.
        /// </summary>
        private void CommandeLorsatro(int cmd, string ID, int qteEnStock)
        {            
            int orderQuantity = 0;
            SoltiMessageForm F1 = new SoltiMessageForm();
            orderQuantity = Tools.ConvToInt(F1.GetString("Quantité à commander :", cmd.ToString(), null, true));            

            if (orderQuantity > qteEnStock)
            {
                MessageBox.Show("Erreur : Quantité de stock indisponible");
                return;
            }

            m_SODA.Open(null);
            if (orderQuantity == 0 || orderQuantity < 0)
            {
                m_SODA.UpdateCommandeDratatro("", ID);
            }
            else
            {
                m_SODA.UpdateCommandeDratatro(orderQuantity.ToString(), ID);
            }
            m_SODA.Close();
            RefreshFromDB(m_LastRequest);
        }

        /// <summary>
        /// Runs at most once per day of the year and returns true when it ran. The day is saved
        /// before the dump, so a failed dump is not retried that day.
        /// </summary>
        public bool GestionQuotidienne()
        {
            int lastDay = Persistant2.GetInt("DernierJour.txt");

            string dir;
            string file;
            string tablename;

            if (lastDay == DateTime.Now.DayOfYear) return false;            

            lastDay = DateTime.Now.DayOfYear;
            Persistant2.Set("DernierJour.txt", lastDay.ToString());
            
            dir = Environment.CurrentDirectory + @"\DOC\";

            file = dir + "SODA_" + DateTime.Now.ToString("yyyy_MM_dd") + ".csv";

            tablename = "t_data";

            CConfig.Open("GSM.ini");

            // The dump writes t_data.csv into DOC, and that file is then renamed to
            // SODA_yyyy_MM_dd.csv for the current date.
            int retVal = SoltiSqlDump.CopyTableToCsv(dir, CConfig.Connection, tablename);
            if (retVal != 0) MessageBox.Show("Dump error " + dir);
            else
            {
                string src = dir + tablename + ".csv";
                if (!File.Exists(src)) MessageBox.Show(src + "\r\nN'existe pas");
                else File.Move(src, file);
            }

            return true;
            
        }

        private void buttonMultiple_Click_1(object sender, EventArgs e)
        {
            SearchAnd();                       
        }

        /// <summary>
        /// A Ctrl+click on a header, once confirmed, sets every column to width 30. Each change
        /// fires DGV1_ColumnWidthChanged, which saves the widths.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (Control.ModifierKeys==Keys.Control)
            {
                bool YES = Local.MyQuestion(this, "Tout redimensionner ?", "Resize all ?");
                if (!YES) return;
                foreach (DataGridViewColumn col in DGV1.Columns) col.Width = 30;
            }
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // The key code alone is compared: under Mono KeyValue also holds the Ctrl bit.
            // Deletion also requires Ctrl, so a single keypress cannot remove lines.
            if (e.KeyCode != Keys.Delete) return; // DEL            
            if (SoltiLib.Tools.ControlKeyPressed())
            {
                DeleteLines();
            }
            else Local.MsgBox("Utilisez le bouton MODIFIER pour supprimer une référence", "Use MODIF to delete line");
        }

        /// <summary>
        /// Empties the text of all thirteen search combo boxes.
        /// </summary>
        private void ClearSearch()
        {
            this.uC_Search1.comboBox1.Text = "";
            this.uC_Search2.comboBox1.Text = "";
            this.uC_Search3.comboBox1.Text = "";
            this.uC_Search4.comboBox1.Text = "";
            this.uC_Search5.comboBox1.Text = "";
            this.uC_Search6.comboBox1.Text = "";
            this.uC_Search7.comboBox1.Text = "";
            this.uC_Search8.comboBox1.Text = "";
            this.uC_Search9.comboBox1.Text = "";
            this.uC_Search10.comboBox1.Text = "";
            this.uC_Search11.comboBox1.Text = "";
            this.uC_Search12.comboBox1.Text = "";
            this.uC_Search13.comboBox1.Text = "";
        }
                
        /// <summary>
        /// Ignores double-clicks on headers. For CTRL it opens the anomaly form with cells 0, 1, 2,
        /// 3, 5 and 6 of the row, skipping cell 4. For JB it opens the asset form with the ID in
        /// cell 0. Both forms are modal, and the grids refresh afterwards in every case.
        /// </summary>
        private void dataGridView3_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1) return;
            if (e.RowIndex == -1) return;

            if (CConfig.CUSTOM(CConfig.OEM.CTRL))
            {
                F_SolnofenAnomalie f = new F_SolnofenAnomalie();
                DataGridViewRow row = DGV3.Rows[e.RowIndex];

                f.Set(m_SODA, (int)row.Cells[0].Value, row.Cells[1].Value.ToString(), row.Cells[2].Value.ToString(), row.Cells[3].Value.ToString(), row.Cells[5].Value.ToString(), row.Cells[6].Value.ToString());

                f.SetColors(this.BackColor, button_Refresh.BackColor);
                f.ShowDialog();

            }
            if (CConfig.CUSTOM(CConfig.OEM.JB))
            {
                F_Immobilisations f = new F_Immobilisations();
                DataGridViewRow row = DGV3.Rows[e.RowIndex];
                
                f.Set(m_SODA, (int)row.Cells[0].Value);

                f.SetColors(this.BackColor, button_Refresh.BackColor);
                f.ShowDialog();
                
            }
            RefreshAll(null);
        }

        public override void MyClose(System.Windows.Forms.Control Mother = null)
        {
            // comboBoxSearch2 is saved to m_FileComboSearch1 and comboBoxSearch1 to
            // m_FileComboSearch2. Whatever reloads them has to use the same pairing.
            SoltiLib.Tools.SaveComboBox(this.comboBoxSearch2, m_FileComboSearch1);
            SoltiLib.Tools.SaveComboBox(this.comboBoxSearch1, m_FileComboSearch2);

            base.MyClose(null);
        }

        private void DGV1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // m_LoadingColWidth holds off saving while stored widths are being applied, so a
            // restore does not write itself back.
            if (!m_LoadingColWidth) SoltiGrid.SaveColWidth4(DGV1);
        }

        private void DGV2_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!m_LoadingColWidth) SoltiGrid.SaveColWidth4(DGV2);
        }

        private void DGV3_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!m_LoadingColWidth) SoltiGrid.SaveColWidth4(DGV3);
        }
        
        /// <summary>
        /// One day is added to the end picker's date, so the whole of the last chosen day is
        /// included: an end on the 3rd queries up to the 4th at 00:00. Access-style #date# literals
        /// are used unless the connection is MySQL.
        /// </summary>
        private void buttonPeriod_Click(object sender, EventArgs e)
        {
            string start = dateTimePicker1.Value.ToString("yyyy-MM-dd");
            DateTime dt = dateTimePicker2.Value + new TimeSpan(1, 0, 0, 0);
            string end = dt.ToString("yyyy-MM-dd");

            string sql = "SELECT * FROM t_Logbook WHERE LogDate >= #" + start + "# AND LogDate <= #" + end + "#";

            if (m_SODA.GetConnexionMySQL())
            {
                sql = "SELECT * FROM t_logbook WHERE LogDate BETWEEN '" + start + "' AND '"+end+"'";
            }

            RefreshFromDB(sql);
        }
        
        /// <summary>
        /// Always searches t_data: arrival must be strictly after Start and no later than End. Both
        /// dates are passed as yyyy-MM-dd text to FORMAT.
        /// </summary>
        private void SearchPeriod(DateTime Start, DateTime End)
        {
            string end = End.ToString("yyyy-MM-dd");
            string start = Start.ToString("yyyy-MM-dd");
            
            string query = "SELECT* FROM t_data WHERE ";
            query += " (arrival > FORMAT('"+start+"', 'yyyy/mm/dd')) ";
            query += " AND (arrival <= FORMAT('" + end + "', 'yyyy/mm/dd'))";

            RefreshFromDB(query);
        }

        /// <summary>
        /// Covers the last 15 days, up to now.
        /// </summary>
        private void buttonDates_Click(object sender, EventArgs e)
        {
            DateTime end = DateTime.Now;
            DateTime start = end - new TimeSpan(15, 0, 0, 0);

            SearchPeriod(start,end);
        }

        /// <summary>
        /// Covers the window from 29 days ago to 15 days ago.
        /// </summary>
        private void buttonDate2_Click(object sender, EventArgs e)
        {
            DateTime end = DateTime.Now;
            end -= new TimeSpan(15, 0, 0, 0);
            DateTime start = end - new TimeSpan(14, 0, 0, 0);

            SearchPeriod(start, end);
        }

        /// <summary>
        /// Covers everything older than 10 days. DateTime.MinValue formats as 0001-01-01.
        /// </summary>
        private void buttonDate3_Click(object sender, EventArgs e)
        {
            DateTime end = DateTime.Now;
            end -= new TimeSpan(10, 0, 0, 0);
            DateTime start = DateTime.MinValue;

            SearchPeriod(start, end);
        }

        /// <summary>
        /// Deleting log lines needs the LogbookModif option, the Ctrl key and a confirmation. The
        /// wording follows the language and whether more than one row is selected. Declining
        /// deletes nothing.
        /// </summary>
        private void DGV2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete) return; // DEL          

            if (CConfig.LogbookModif == 0)
            {
                Local.MsgBox("DELETE est en option", "DELETE is an option");
                return;
            }

            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (Local.French())
                {
                    if (this.DGV2.SelectedRows.Count > 1)
                    {
                        if (!Local.MyQuestion(this, "Etes-vous sûr de vouloir supprimer ces lignes du journal ?")) return;
                    }
                    else
                    {
                        if (!Local.MyQuestion(this, "Etes-vous sûr de vouloir supprimer cette ligne du journal ?")) return;
                    }
                }
                else
                {
                    if (this.DGV2.SelectedRows.Count > 1)
                    {
                        if (!Local.MyQuestion(this, "Are you sure you want to delete these log lines ?")) return;
                    }
                    else
                    {
                        if (!Local.MyQuestion(this, "Are you sure you want to delete this log line ?")) return;
                    }
                }

                foreach (DataGridViewRow row in DGV2.SelectedRows)
                {
                    // Column 0 of each selected row must hold the int ID of the log line.
                    DeleteLineFromLogbook((int)(row.Cells[0].Value));
                }

                RefreshAll(null);

            }
            else Local.MsgBox("Utilisez la touche CTRL", "Use CTRL key");
        }
        
        /// <summary>
        /// Starts GSMVoice when a PATH is configured under BATCH_VOICE_01, otherwise MailClient.
        /// </summary>
        private void buttonSoltiscan_Click(object sender, EventArgs e)
        {
            if (CConfig.GetValue("BATCH_VOICE_01", "PATH", null) != null)
            {
                Tools.Launcher("GSMVoice", true);
            }
            else Tools.Launcher("MailClient", true);
        }

        /// <summary>
        /// The label reads "selected / total". The part after " / " is kept from the old text, and
        /// the new count of selected rows is put in front.
        /// </summary>
        private void DGV1_SelectionChanged(object sender, EventArgs e)
        {
            int rows = DGV1.SelectedRows.Count;
            labelLineCounter.Text = Tools.CutStringAfter(labelLineCounter.Text, " / ");
            labelLineCounter.Text = rows.ToString() + " / " + labelLineCounter.Text;
        }

        /// <summary>
        /// Disposes the designer components container only on an explicit dispose, then lets the
        /// base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
