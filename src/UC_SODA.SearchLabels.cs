/*
 * Handles record creation, search, grid loading and barcode-label printing for the stock control,
 * with the active mode flags (m_ModeData, m_ModeLogbook, m_ModeCustom) choosing which table, grid
 * and binding source are used. A search turns the combo texts into a quote-escaped SQL request,
 * either through GetWhereFromCombo chains or a fixed t_custom query. It then goes to
 * RefreshFromDB, which maps the logical table names to m_Table, adds a client filter, a column
 * list and an ordering as configured, and binds the result through RefreshTable. Label printing
 * opens the barcode configuration first. It then fills the shared CSodaLabel.m_Labels list, row by
 * row or in one batch depending on the custom variant, before each PrintLabels call; OpenList
 * refills that same list from a semicolon-separated file. Column positions for labels come from
 * the [ETIQUETTE] ini section through GetLabelColumn.
 */
using SODA;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GsmLib;
using SoltiLib;
using SoltiLabel;

namespace SODA
{
    public partial class UC_SODA : SoltiLib.UC_Mother
    {

        /// <summary>
        /// Opens the custom-table dialog for the row selected in DGV3, the dialog depending on
        /// which custom variant tests true; the two tests are independent, so if both pass both
        /// dialogs open in turn. Returns 1 when no row is selected, otherwise 0.
        /// </summary>
        int CreateCustom()
        {
            if (CConfig.CUSTOM(CConfig.OEM.SOLNOFEN_PARTNERS))
            {
                if (DGV3.SelectedRows.Count == 0)
                {
                    MessageBox.Show("Choisissez une ligne");
                    return 1;
                }
                F_SolnofenAnomalie f = new F_SolnofenAnomalie();
                // t_custom's columns: ID, Gamme, Produit, IMEI...
                string NumInter = DGV3.SelectedRows[0].Cells[3].Value.ToString();
                string Resultat = DGV3.SelectedRows[0].Cells[1].Value.ToString();
                string Detail = DGV3.SelectedRows[0].Cells[2].Value.ToString();
                // Cells 3, 1 and 2 of the selected row are handed over in that order, with 0 and
                // two empty strings as the remaining arguments.
                f.Set(m_SODA, 0, NumInter, Resultat, Detail, "", "");
                f.SetColors(this.BackColor, button_Refresh.BackColor);
                f.ShowDialog();
            }
            if (CConfig.CUSTOM(CConfig.OEM.SEM_CONTROLE))
            {
                if (DGV3.SelectedRows.Count == 0)
                {
                    MessageBox.Show("Choisissez une ligne");
                    return 1;
                }
                F_Immobilisations f = new F_Immobilisations();
                string NumInter = DGV3.SelectedRows[0].Cells[1].Value.ToString();
                string Resultat = DGV3.SelectedRows[0].Cells[1].Value.ToString();
                string Detail = DGV3.SelectedRows[0].Cells[1].Value.ToString();
                f.Set(m_SODA, 0);
                f.SetColors(this.BackColor, button_Refresh.BackColor);
                f.ShowDialog();
            }
            return 0;
        }

        /// <summary>
        /// Opens F_Modif in creation mode. With exactly one DGV1 row selected, every field is
        /// prefilled from that row; otherwise fields get only their header text and configured
        /// name. The grid is reloaded whatever the dialog result. On Cancel it returns 1. On OK it
        /// stores the new barcode value in m_SearchedString and returns 0.
        /// </summary>
        int CreateData()
        {
            F_Modif f = new F_Modif();
            f.SetRights(m_Rights);
            f.SetLogBookMode(m_ModeLogbook);
            f.m_Create = true;
            f.Set(checkEtat);
            if (CConfig.Custom == CConfig.OEM.SOLNOFEN_PARTNERS) f.SetSolnofen(true);
            if (CConfig.CUSTOM(CConfig.OEM.CM_SOLUTIONS_COM))
            {
                // Under this variant the same string array feeds both custom string setters.
                string[] BoxTexts = CreateDorbeLix();
                f.SetCustomString(BoxTexts);
                f.SetCustomString2(BoxTexts);
            }
            f.m_CheckNew = true;
            f.m_StringCodeBarre = m_SearchedString;
            if (DGV1.SelectedRows.Count == 1)
            {
                // For each column i up to Format.NbCol, the dialog gets the header text, the
                // selected cell's value and the COLUMN/i/TEXT ini value, so column i of the grid
                // maps to field i of the dialog.
                for (int col = 0; col < Format.NbCol; col++)
                {
                    // Stops at the grid width, as below.
                    if (col >= DGV1.ColumnCount) break;
                    string name = CConfig.GetValue("COLUMN", col.ToString(), "TEXT");
                    string Text = DGV1.Columns[col].HeaderCell.Value.ToString();
                    string Select = DGV1.SelectedRows[0].Cells[col].Value.ToString();
                    f.Set(col, Text, Select, name);
                }
            }
            else
            {
                // Reached with no row or several rows selected, so there is no value to copy;
                // field 0 is not set at all.
                for (int col = 0; col < Format.NbCol; col++)
                {
                    if (col >= DGV1.ColumnCount) break;
                    string name = CConfig.GetValue("COLUMN", col.ToString(), "TEXT");
                    string Text = DGV1.Columns[col].HeaderCell.Value.ToString();
                    if (col != 0) // champ 0 : codebarre auto
                        f.Set(col, Text, null, name);
                }
            }
            {
                // Format.ColBarCode is one-based while dialog fields are zero-based, so ColBarCode
                // 1 addresses field 0.
                int col = Format.ColBarCode - 1;
                if (CConfig.Custom == CConfig.OEM.OBNEVAN)
                {
                    // The stored number from Dossier.txt followed by SAV prefills the barcode
                    // field when IsValidString2 accepts it. The counter is incremented only after
                    // the dialog returns OK, so cancelling reuses the same number.
                    string NumDossier = Persistant.Get("Dossier.txt");
                    if (Tools.IsValidString2(NumDossier))
                        f.SetTextBox(col, NumDossier + "SAV");
                }
            }
            DialogResult Result = f.ShowDialog();
            // RefreshAll runs before the Cancel test, so the grid is reloaded on both outcomes.
            RefreshAll(null);
            if (Result == DialogResult.Cancel) return 1;

            if (CConfig.Custom == CConfig.OEM.OBNEVAN)
                Persistant.Increment("Dossier.txt");
            
            // The barcode just entered becomes the current search string.
            m_SearchedString = f.GetValue(Format.ColBarCode - 1);
            return 0;
        }

        /// <summary>
        /// Dispatches creation: custom mode goes to CreateCustom, one variant opens F_Obmevio, and
        /// everything else goes to CreateData. In the F_Obmevio branch, a single selected row
        /// passes its cell 0 cast to int with true, and none or several pass 0 with false. That
        /// branch returns 0, so buttonAdd_Click then refreshes.
        /// </summary>
        int ItemCreate(string Ref)
        {
            if (m_ModeCustom)
                return CreateCustom();
            else if (CConfig.CUSTOM(CConfig.OEM.BELBEVIA_VAGUE))
            {
                Soda.F_Obmevio f = new Soda.F_Obmevio();
                if (DGV1.SelectedRows.Count == 1)
                    f.Set((int)DGV1.SelectedRows[0].Cells[0].Value, true);
                else
                    f.Set(0, false);
                f.ShowDialog();
                return 0;
            }
            else
                return CreateData();
        }

        /// <summary>
        /// Builds an OR chain testing whether any of the Format.NbCol columns contains the combo
        /// text, with single quotes doubled so the text stays inside the SQL literal. Example with
        /// two columns and text O'K: (c0 like '%O''K%') OR (c1 like '%O''K%'). In logbook mode a
        /// LogType test is placed first. The caller wraps the chain in parentheses.
        /// </summary>
        private string GetWhereFromCombo(ComboBox CB)
        {
            int NumCol = Format.NbCol;
            string Text = CB.Text.Replace("'", "''");

            string where = "";
            if (m_ModeLogbook)
            {
                where += "(LogType like '%" + Text + "%') OR ";
            }
            for (int i = 0; i < NumCol; i++)
            {
                where += "(" + Format.NameCol(i, "t_data") + " like '%" + Text + "%')";
                if (i < NumCol - 1)
                    where += " OR ";
            }
            return where;
        }

        /// <summary>
        /// Only one variant has a custom search: the first combo's quote-escaped text is matched
        /// with LIKE against eight t_custom columns joined by OR. Under every other variant nothing
        /// is loaded.
        /// </summary>
        void CustomSearch()
        {
            if (CConfig.CUSTOM(CConfig.OEM.SEM_CONTROLE))
            {
                string Key = " LIKE '%" + comboBoxSearch1.Text.Replace("'", "''") + "%'";
                string req = "SELECT * from t_custom WHERE ";
                req += "CodeBarres" + Key + " OR ";
                req += "NoContrat" + Key + " OR ";
                req += "NoSerie" + Key + " OR ";
                req += "RefFournisseur" + Key + " OR ";
                req += "NoFacture" + Key + " OR ";
                req += "Garantie" + Key + " OR ";
                req += "CodeImmmo" + Key + " OR ";
                req += "TypeAmort" + Key;
                RefreshFromDB(req);
            }
        }

        /// <summary>
        /// In data or logbook mode, builds SELECT * FROM the mode's table WHERE (...). With And or
        /// Or checked, the condition is the combo 2 chain then the combo 1 chain, each in
        /// parentheses and joined by that operator, plus combo 3 for one variant. With neither
        /// checked only combo 1 is used. Example with Or: WHERE ((chain2) OR (chain1)).
        /// </summary>
        void Search()
        {
            if (m_ModeCustom)
            {
                CustomSearch();
            }
            else
            {
                bool AutoPrint = false;
                // Cas particulier télescopage
                if (comboBoxSearch1.Text.Contains("°"))
                {
                    // A degree sign becomes a hyphen in the visible text before the request is
                    // built, and it flags the results for automatic label printing below.
                    comboBoxSearch1.Text = comboBoxSearch1.Text.Replace("°", "-");
                    AutoPrint = true;
                }
                string req = "SELECT * FROM ";
                if (m_ModeLogbook)
                    req += " t_logbook ";
                if (m_ModeData)
                    req += " t_data ";
                req += " WHERE (";
                if (checkBoxSearchAnd.Checked)
                {
                    req += "(" + GetWhereFromCombo(comboBoxSearch2) + ")";
                    req += " AND ";
                    req += "(" + GetWhereFromCombo(comboBoxSearch1) + ")";
                    if (CConfig.Custom == CConfig.OEM.SOLTI)
                    {
                        req += " AND ";
                        req += "(" + GetWhereFromCombo(comboBoxSearch3) + ")";
                    }
                }
                else if (checkBoxSearchOr.Checked)
                {
                    req += "(" + GetWhereFromCombo(comboBoxSearch2) + ")";
                    req += " OR ";
                    req += "(" + GetWhereFromCombo(comboBoxSearch1) + ")";
                    if (CConfig.Custom == CConfig.OEM.SOLTI)
                    {
                        req += " OR ";
                        req += "(" + GetWhereFromCombo(comboBoxSearch3) + ")";
                    }

                }
                else req += GetWhereFromCombo(comboBoxSearch1);
                req += ")";

                // A lot condition is ANDed after the closing parenthesis unless the lot combo
                // reads TOUS, with its quotes doubled like the search text.
                if (m_ModeData && CConfig.Custom == CConfig.OEM.OBNEVAN)
                {
                    string LOT = comboBoxCustom.Text;
                    if (LOT != "TOUS") req += " AND (LOT = '" + LOT.Replace("'", "''") + "')";
                }
                // The request runs only when Open returns 0; Close is called in either case.
                if (m_SODA.Open(null) == 0)
                {
                    m_SODA.Open(null);
                    CLog.Trace(req);
                    RefreshFromDB(req);
                }
                m_SODA.Close();
                // Cas particulier télescopage
                if (AutoPrint && DGV1.Rows.Count > 0)
                {
                    // Selecting every result row makes PrintCB print a label for each of them.
                    DGV1.SelectAll();
                    PrintCB();
                }
            }
        }
        
        /// <summary>
        /// Paints all cells of a row red when its CELLCHECK column is empty and its COLORCELL
        /// column is not. Both indexes come from the DIVERS section and default to 0. Rows with 11
        /// cells or fewer are skipped. With both left at 0, the same cell would have to be empty
        /// and non-empty, so no row turns red.
        /// </summary>
        public void ColorTextOfCell()
        {
            // Colorier en rouge des les enreg ayant 
            // une valeur dans la ligne GREN et pas de valeur dans QUALIGREN
            int indexCell = CConfig.GetIntValue("DIVERS", "COLORCELL", 0);

            int indexCheck = CConfig.GetIntValue("DIVERS", "CELLCHECK", 0);
            foreach (DataGridViewRow row in DGV1.Rows)
            {
                if (row.Cells.Count > 11)
                {
                    string Check = row.Cells[indexCheck].Value.ToString();
                    if (Check == "")
                    {
                        string resul = row.Cells[indexCell].Value.ToString();
                        if (resul != "")
                        {
                            foreach (DataGridViewCell cell in row.Cells)
                                cell.Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the current error message, then asks before creating t_custom. The open, create
        /// and close run only on Yes, and the returned code is passed to m_SODA.Error.
        /// </summary>
        void CreateCustomTable()
        {
            Local.MsgBox(m_SODA.ErrorMsg);
            bool Yes = Local.MyQuestion(this, "Créer un table t_custom", false);
            if (Yes == true)
            {
                m_SODA.Open(null);
                int Error = m_SODA.CreateTableCustom();
                m_SODA.Close();
                m_SODA.Error(Error);
            }
        }

        /// <summary>
        /// Binds a fresh empty DataTable through BS, fills it with LoadTable and then rebinds. A
        /// positive return code shows ErrorMsg and sets the counter to ?. Otherwise the saved
        /// column widths are restored and the row count is shown in the local language.
        /// </summary>
        void RefreshTable(BindingSource BS, DataGridView DGV, string req)
        {
            DataTable dataTable = new DataTable();
            BS.DataSource = dataTable;
            DGV.DataSource = BS;
            int RC = m_SODA.LoadTable(req, dataTable);
            // Mono's grid makes its columns only when it is bound, so it is bound again once the
            // table is filled.
            DGV.DataSource = null;
            DGV.DataSource = BS;
            if (RC > 0)
            {
                Local.MsgBox(m_SODA.ErrorMsg);
                labelLineCounter.Text = "?";
            }
            else
            {
                // m_LoadingColWidth is true only while LoadColWidth4 applies the saved widths.
                m_LoadingColWidth = true;
                SoltiGrid.LoadColWidth4(DGV);
                m_LoadingColWidth = false;
                labelLineCounter.Text = DGV.RowCount.ToString() + Local.Text(" lignes", " lines");
            }

        }

        /// <summary>
        /// Replaces every * in the request with an explicit list of the Format.NbCol column names,
        /// leaving out any name containing _Delai or _Doc. Example: columns A, B_Doc and C give
        /// SELECT A, C FROM ...
        /// </summary>
        string SpecialReqOBMEVIO(string req)
        {
            string cols = "";
            for (int i = 0; i < Format.NbCol; i++)
            {
                string colname = Format.NameCol(i, "t_data");
                if (colname.Contains("_Delai") || colname.Contains("_Doc"))
                {
                    continue;
                }
                if (i != 0)
                    cols += ", ";
                cols += colname;
            }
            req = req.Replace("*", cols);
            return req;
        }

        /// <summary>
        /// Single entry point for loading a request into the grids. It rewrites the logical table
        /// names to m_Table and records the result in m_LastRequest before any further change. It
        /// then adds the optional client filter, the variant's column list and a default ordering,
        /// and loads each grid whose mode flag is set.
        /// </summary>
        void RefreshFromDB(string req)
        {
            Cursor.Current = Cursors.WaitCursor;
            // All three logical names map to m_Table, so the same request text serves whichever
            // table is open.
            req = req.Replace("t_data", m_Table);
            req = req.Replace("t_logbook", m_Table);
            req = req.Replace("t_custom", m_Table);
            m_LastRequest = req;
            CLog.Trace(req);
            if (m_ThermoPalettes == 1)
            {
                // When m_ThermoPalettes is 1, a fixed CLIENT condition is ANDed in front of the
                // existing condition, or becomes the only WHERE. Example: SELECT * FROM T WHERE
                // (x) becomes SELECT * FROM T WHERE (CLIENT=...) AND (x). The match needs spaces
                // around WHERE.
                if (req.Contains("WHERE"))
                    req = req.Replace(" WHERE ", " WHERE (CLIENT='LORSATRO') AND ");
                else
                    req += " WHERE (CLIENT='LORSATRO')";
            }
            if (CConfig.CUSTOM(CConfig.OEM.BELBEVIA_VAGUE) && m_ModeData)
                req = SpecialReqOBMEVIO(req);
            // A request whose text contains Date anywhere, case-sensitively, gets neither the
            // default ordering nor the AND trimming below.
            if (!req.Contains("Date"))
            {
                if (m_ModeLogbook)
                {
                    req += " ORDER by LID DESC;";
                }
                if (m_ModeData)
                {                    
                    req += " ORDER by ID DESC;";
                }
                // Removes an AND left hanging before ORDER by. It is skipped with the client
                // filter, whose inserted AND is always followed by a condition.
                if (m_ThermoPalettes != 1)
                    req = RemoveLastCondition(req, "AND ");
            }

            if (m_ModeLogbook)
                RefreshTable(bindingSource2, DGV2, req);
            if (m_ModeData)
                RefreshTable(bindingSource1, DGV1, req);
            // Custom mode gets its ORDER by ID DESC here, appended after anything added above.
            if (m_ModeCustom)
                RefreshTable(bindingSource3, DGV3, req + " ORDER by ID DESC;");

            // Styling and checkbox state for specific variants are applied only after the grid has
            // been filled.
            if (CConfig.Custom == CConfig.OEM.SOLTI)
                ColorTextOfCell();

            if (CConfig.CUSTOM(CConfig.OEM.CM_SOLUTIONS_COM))
                CheckboxesValueDorbeLix();
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Removes the last occurrence of wordToFind when only the ordering follows it, as the
        /// dangling "AND " of SearchAnd: "a AND b AND  ORDER by ID DESC;" gives "a AND b  ORDER by
        /// ID DESC;". Any other request is returned unchanged.
        /// </summary>
        private string RemoveLastCondition(string req, string wordToFind) 
        {
            int y = req.LastIndexOf(wordToFind);

            if (y != -1 && req.Substring(y + wordToFind.Length).TrimStart().StartsWith("ORDER"))
            {
                req = req.Remove(y, wordToFind.Length);
            }
            return req;
        }

        /// <summary>
        /// Tab 0 hides the time search and initialises uC_Search13 with 13 and t_data; tab 1 shows
        /// it and uses 2 and t_logbook. Other tab indexes change neither. Afterwards each UC_Search
        /// in panelSearch2 is visible only when its button has text.
        /// </summary>
        void SetButtonsTab()
        {
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    panelTimeSearch.Visible = false;
                    InitCombo(uC_Search13, 13, "t_data");
                    break;
                case 1:
                    panelTimeSearch.Visible = true;
                    InitCombo(uC_Search13, 2, "t_logbook");
                    break;
            }
                
            foreach (Control C in panelSearch2.Controls)
            {
                UC_Search U = C as UC_Search;
                if (U != null)
                {
                    U.Visible = U.button1.Text != "";
                }
            }
        }

        /// <summary>
        /// Stacks the visible panels from the top and sizes panelTop to their total: a 10-pixel
        /// margin plus the counter label, then the tools panel when a custom or multi-stock combo
        /// is visible (it is hidden otherwise), then each visible search panel. Example: label 15,
        /// tools 30 and search1 40 give a height of 95, with tools at 25 and search1 at 55.
        /// </summary>
        void MySize()
        {
            panelTop.Height = 10 + labelLineCounter.Height;
            int TopSearch = panelTop.Height;
            if (comboBoxCustom.Visible || comboBoxMultiStock.Visible)
            {
                panelTop.Height += panelTools.Height;
                panelTools.Location = new Point(panelTools.Location.X, TopSearch);
                TopSearch += panelTools.Height;
            }
            else
                panelTools.Visible = false;
            if (panelSearch1.Visible)
            {
                panelTop.Height += panelSearch1.Height;
                panelSearch1.Location = new Point(panelSearch1.Location.X, TopSearch);
                TopSearch += panelSearch1.Height;
            }
            if (panelSearch2.Visible)
            {
                panelTop.Height += panelSearch2.Height;
                panelSearch2.Location = new Point(panelSearch2.Location.X, TopSearch);
                TopSearch += panelSearch2.Height;
            }
            // The counter sits 100 pixels from the right edge and 20 from the bottom of the
            // resized panel.
            labelLineCounter.Location = new Point(panelTop.Width - 100, panelTop.Height - 20);
        }

        private void Form1_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A Ctrl-click opens F_ToolBox2 when bit 7 of m_Rights is set. Any other click, including
        /// a Ctrl-click without that right, opens F_ToolBox1. Either way the dialog gets DGV1, and
        /// its m_SuicideValid is copied back after it closes.
        /// </summary>
        private void buttonToolBox_Click(object sender, EventArgs e)
        {
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (Tools.TestBit(m_Rights, 7))
                {
                    
                    F_ToolBox2 f = new F_ToolBox2();
                    f.m_GridFromParent = DGV1;
                    f.ShowDialog();
                    m_SuicideValid = f.m_SuicideValid;
                    return;
                }
            }
            {
                F_ToolBox1 f = new F_ToolBox1();
                f.m_GridFromParent = DGV1;
                f.ShowDialog();
                m_SuicideValid = f.m_SuicideValid;
            }
        }

        /// <summary>
        /// Places the search button 40 pixels to the right of combo 1, moved further by a combo
        /// width plus 10 for each visible extra combo. Example: combo 1 at x 10 and every combo 100
        /// wide, with both extras visible, gives 10+100+40+110+110 = 370.
        /// </summary>
        private void MoveSearchButton()
        {
            int x = comboBoxSearch1.Location.X + comboBoxSearch1.Width + 40;
            if (comboBoxSearch2.Visible)
                x += comboBoxSearch1.Width + 10;
            if (comboBoxSearch3.Visible)
                x += comboBoxSearch2.Width + 10;
            buttonSearch.Location = new Point(x, buttonSearch.Location.Y);
        }

        /// <summary>
        /// Saves both checkbox states, then shows combos 2 and 3 only while And or Or is on, and
        /// moves the button to match.
        /// </summary>
        private void SaveSearch()
        {
            Persistant2.SetBool("ComboBoxSearchAnd.txt", checkBoxSearchAnd.Checked);
            Persistant2.SetBool("ComboBoxSearchOr.txt", checkBoxSearchOr.Checked);
            comboBoxSearch2.Visible = (checkBoxSearchOr.Checked || checkBoxSearchAnd.Checked);
            comboBoxSearch3.Visible = comboBoxSearch2.Visible;

            MoveSearchButton();
        }

        /// <summary>
        /// Checking one box unchecks the other, which raises that box's own handler, so SaveSearch
        /// runs for both changes.
        /// </summary>
        private void checkBoxSearchAnd_CheckedChanged_1(object sender, EventArgs e)
        {
            if (checkBoxSearchAnd.Checked)
                checkBoxSearchOr.Checked = false;
            SaveSearch();

        }

        private void checkBoxSearchOr_CheckedChanged_1(object sender, EventArgs e)
        {
            if (checkBoxSearchOr.Checked)
                checkBoxSearchAnd.Checked = false;
            SaveSearch();

        }

        /// <summary>
        /// Enter in any of the three combos runs Search; unlike the search button, it leaves the
        /// combo histories unchanged.
        /// </summary>
        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') Search();
        }

        private void comboBoxSearch2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') Search();
        }

        private void comboBoxSearch3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') Search();
        }


        /// <summary>
        /// Refills CSodaLabel.m_Labels from a semicolon-separated file. With Browse the file is
        /// picked in a dialog, otherwise m_LastFile is reused. The file is read from a copy,
        /// TEMP/importN.txt, where N comes from m_LastTempFile and grows by one per call, and it is
        /// decoded as UTF-7. Returns 1 when the dialog is cancelled, otherwise 0.
        /// </summary>
        public int OpenList(bool Browse)
        {
            openFileDialog1.FileName = m_LastFile;
            openFileDialog1.Filter = "List (*.csv)|*.csv|Text (.txt)|*.txt";
            if (Browse)
            {
                // The working directory is saved and restored around the dialog, since browsing
                // can change it.
                string oldDir = Environment.CurrentDirectory;
                DialogResult Result = openFileDialog1.ShowDialog();
                Environment.CurrentDirectory = oldDir;
                if (Result != DialogResult.OK)
                    return 1;
                m_LastFile = openFileDialog1.FileName;
            }
            // The list is cleared before the copy, so if File.Copy throws, the list stays empty.
            CSodaLabel.m_Labels.Clear();

            // faire une copie du csv dans un txt pour eviter conflit 'autre appli sur le disque
            StreamReader sr = null;
            string TempFile = "TEMP/import" + m_LastTempFile.ToString() + ".txt";
            m_LastTempFile++;
            File.Copy(m_LastFile, TempFile, true);

            sr = new StreamReader(TempFile, Encoding.UTF7);
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                string[] tokens = line.Split(';');
                // Lines with fewer than three fields are skipped. In the third field | stands for
                // ;, because ; separates fields. Example: A;B;x|y;D;E gives a label from A, B, x;y
                // and D plus two empty texts; fields after the fourth are ignored.
                if (tokens.Length < 3)
                {
                }
                else
                {
                    tokens[2] = tokens[2].Replace('|', ';');
                    if (tokens.Length > 3)
                    {
                        CSodaLabel.m_Labels.Add(new CLabel4(tokens[0], tokens[1], tokens[2], tokens[3], "", ""));
                    }
                    else
                    {
                        CSodaLabel.m_Labels.Add(new CLabel4(tokens[0], tokens[1], tokens[2], "", "", ""));
                    }
                }
            }
            sr.Close();
            return 0;
        }

        /// <summary>
        /// Reads the grid column for a label key from [ETIQUETTE], defaulting to 1. A value equal
        /// to or above the DGV1 column count is reported in both languages and replaced by 1.
        /// </summary>
        int GetLabelColumn(string Key)
        {
            int Col = CConfig.GetIntValue("ETIQUETTE", Key, 1);
            if (Col >= DGV1.Columns.Count)
            {
                Local.MsgBox("Incorrect [ETIQUETTE]\r\n" + Key + "=" + Col + " parameter",
                    "Paramètre [ETIQUETTE]\r\n" + Key + "=" + Col + " incorrect");
                Col = 1;
            }
            return Col;
        }

        string GetColumnNameForLabelLine(int NumLine)
        {
            // The key is Line followed by the number, such as Line3.
            int Col = GetLabelColumn("Line" + NumLine.ToString());
            return Format.NameCol(Col, "t_data");
        }


        /// <summary>
        /// Permet de récupérer au démarrage le nom des colonnes affectées par les étiquettes pour le paramétrage des layouts
        /// </summary>
        /// <returns></returns>
        public List<string> GetColumnsFormLabel()
        {
            List<string> ColumnNames = new List<string>();
            // Always collects at least 12 names, more when Format.NbCol is larger. Example: NbCol
            // 8 gives the names for Line1 to Line12, and NbCol 15 gives Line1 to Line15. A bad ini
            // value can raise a message for each lookup.
            for (int NumLine = 0; NumLine < Math.Max(Format.NbCol, 12); NumLine++)
            {
                ColumnNames.Add(GetColumnNameForLabelLine(NumLine + 1));
            }
            return ColumnNames;
        }

        /// <summary>
        /// Opens the scan or import dialog matching the variant. The two grid dialogs receive DGV1
        /// with bindingSource1, and the grid is reloaded after them; after the import dialog it is
        /// not reloaded. The default keyboard path does nothing when Format.Barcode is null.
        /// </summary>
        private void buttonScan_Click(object sender, EventArgs e)
        {
            if (CConfig.Custom == CConfig.OEM.TALDEVEL)
            {
                F_ImportTextAJ f = new F_ImportTextAJ();
                f.Set(m_SODA);
                f.ShowDialog();
            }
            else if (CConfig.Custom == CConfig.OEM.VALLATRA)
            {
                F_RWJB f = new F_RWJB();
                f.SetColors(this.BackColor, button_Help.BackColor);
                f.SetLabel(Format.Barcode);
                f.SetRights(m_Rights);
                f.SetDataGridView(DGV1, bindingSource1);
                f.ShowDialog();
                RefreshAll(null);
            }
            else
            {
                if (Format.Barcode == null) return;
                F_Keyboard f = new F_Keyboard();
                f.SetColors(this.BackColor, button_Help.BackColor);
                f.SetLabel(Format.Barcode);
                f.SetRights(m_Rights);
                f.SetDataGridView(DGV1, bindingSource1);
                f.ShowDialog();
                RefreshAll(null);
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            Export();
        }

        private void buttonColumns_Click(object sender, EventArgs e)
        {
            // Calls Create for each of the three logical tables within a single open and close.
            m_SODA.Open(null);
            m_SODA.Create("t_data");
            m_SODA.Create("t_logbook");
            m_SODA.Create("t_custom");
            m_SODA.Close();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Under this variant the refresh button does nothing.
            if (CConfig.Custom == CConfig.OEM.DLH)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            RefreshAll(null);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Chooses the French or English web page from the current language. In English it also
        /// relabels the buttons and tooltips. The help window is shown modeless with Show.
        /// </summary>
        private void button_Help_Click(object sender, EventArgs e)
        {
            bool France = Local.French();
            SoltiHelp f = new SoltiHelp();
            f.SetMajFile("SODA-MAJ.zip", "soda-update.bat");
            string url = "https://www.stock-vendor.example/gestion-stock-soda.html";
            if(!France) url = "https://en.stock-vendor.example/inventory-software-soda.html";
            f.Set("Soda.pdf", url, FILE_DATA, FILE_INI);
            if (!France)
            {
                f.SetButtons("eMail support", "User manual", "Quit", "Website", "Help window", "Send file", null);
                f.SetTips("Send an mail with attached files to NORDAX", "Open local or online user manual", "Close this window", "Open website", "Quick assistance");
            }
            f.SetLicense(France);
            f.SetColors(this.BackColor, buttonNew.BackColor);
            f.Show();
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // Each combo's history is updated after the search, with combo 2 paired with
            // m_FileComboSearch1 and combo 1 with m_FileComboSearch2.
            Search();
            RequestCombo(comboBoxSearch2, m_FileComboSearch1);
            RequestCombo(comboBoxSearch1, m_FileComboSearch2);
            RequestCombo(comboBoxSearch3, m_FileComboSearch3);
        }

        int GetNumberOfLabelToPrint()
        {
            // One label per row under OBNEVAN. Otherwise the selected quantity column gives the
            // count, and 0 or a value that is not a number counts as 1.
            if (CConfig.Custom == CConfig.OEM.OBNEVAN)
                return 1;
            int Number = 1;
            if (Format.ColQty != -1)
            {
                // The quantity is read through DGV_GetSelectedObject on DGV1. Example: a quantity
                // of 3 asks whether to print 3 times, where Yes returns 3 and No returns 1.
                object QtyApres = DGV.DGV_GetSelectedObject(DGV1, Format.ColQty);
                Number = Tools.ConvToInt(QtyApres);
            }
            if (Number == 0) Number = 1;
            // TALDEVEL always prints once. Elsewhere, a count other than 1 needs confirmation, and
            // declining prints a single label.
            if (CConfig.CUSTOM(CConfig.OEM.TALDEVEL))
                Number = 1;
        else
            if (Number != 1)
            {
                bool Yes = Local.MyQuestion(this, "Imprimer " + Number.ToString() + " fois ? ", "Print " + Number.ToString() + " times ? ", false);
                if (!Yes) Number = 1;
            }
            return Number;
        }

        /// <summary>
        /// Builds one label from the six configured columns of the row, adjusted per variant. It
        /// then fills the shared list with Number references to that same label object and prints
        /// them, switching the default printer temporarily when CConfBC names one.
        /// </summary>
        public void PrintLabelStandard(DataGridViewRow row)
        {
            List<string> Values = GetValuesForLabel(row);
            if (CConfig.CUSTOM(CConfig.OEM.SOLNOFEN_PARTNERS))
            {
                // Under this variant a third value shorter than 5 characters is shown, then
                // replaced by the second value.
                if (Values[2].Length < 5)
                {
                    MessageBox.Show(Values[1] + "\r\n" + Values[2]);
                    Values[2] = Values[1];
                }
            }
            if (CConfig.CUSTOM(CConfig.OEM.TALDEVEL))
            {
                // The second and fourth values get metre suffixes: 2 and 3 become 2m X and 3m.
                Values[1] = Values[1] + "m X ";
                Values[3] = Values[3] + "m";
            }
        
            if (Values == null || Values[1] == null)
                MessageBox.Show("Pas de données à imprimer");
            else
            {

                CLabel4 label = new CLabel4();
                // This variant prints cell 0 of the row as the third value.
                if (CConfig.CUSTOM(CConfig.OEM.CERS)) Values[2] = row.Cells[0].Value.ToString();
                label.Set2(Values, null);

                // The list is cleared for every row, so each row in PrintCB's loop prints as its
                // own job.
                CSodaLabel.m_Labels.Clear();
                int Number = GetNumberOfLabelToPrint();
                while (Number-- > 0)
                    CSodaLabel.m_Labels.Add(label);

                if (CConfBC.m_Printer != null)
                {
                    // The previous default printer is restored right after PrintLabels, so later
                    // printing is unaffected.
                    CLinePrinter2.DefaultPrinterSet(CConfBC.m_Printer);
                    CSodaLabel.PrintLabels();
                    CLinePrinter2.DefaultPrinterRestore();
                }
                else
                    CSodaLabel.PrintLabels();

            }
        }

        /// <summary>
        /// Batch path: one label per selected row from four configured columns. When Format has an
        /// ean column, it replaces the third label line. All labels go out in a single PrintLabels
        /// call, with no count prompt.
        /// </summary>
        private void PrintLabelGalriDor()
        {
            int COL_LINE1 = GetLabelColumn("LINE1");
            int COL_LINE2 = GetLabelColumn("LINE2");
            int COL_LINE3 = GetLabelColumn("LINE3");
            int COL_LINE4 = GetLabelColumn("LINE4");

            int ColEAN = Format.GetNumColumn("ean");
            if (ColEAN != -1)
                COL_LINE3 = ColEAN;

            CSodaLabel.m_Labels.Clear();
            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                CLabel4 label = GetLabel(row, COL_LINE1, COL_LINE2, COL_LINE3, COL_LINE4);
                CSodaLabel.m_Labels.Add(label);
            }
            CSodaLabel.PrintLabels();
        }

        /// <summary>
        /// Same as the four-column batch path, with a fifth configured column in each label.
        /// </summary>
        private void PrintLabelITP()
        {
            int COL_LINE1 = GetLabelColumn("LINE1");
            int COL_LINE2 = GetLabelColumn("LINE2");
            int COL_LINE3 = GetLabelColumn("LINE3");
            int COL_LINE4 = GetLabelColumn("LINE4");
            int COL_LINE5 = GetLabelColumn("LINE5");

            int ColEAN = Format.GetNumColumn("ean");
            if (ColEAN != -1)
                COL_LINE3 = ColEAN;

            CSodaLabel.m_Labels.Clear();
            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                CLabel4 label = GetLabelITP(row, COL_LINE1, COL_LINE2, COL_LINE3, COL_LINE4, COL_LINE5);
                CSodaLabel.m_Labels.Add(label);
            }
            CSodaLabel.PrintLabels();
        }

        /// <summary>
        /// Asks for a selection when none exists, and returns silently when CConfBC.Open on
        /// FILE_INI fails. Two variants print every selected row in one batch. All others print row
        /// by row through PrintLabelStandard, and each row there may ask for a copy count.
        /// </summary>
        public void PrintCB()
        {
            if (DGV1.SelectedRows.Count == 0)
            {
                if (!Local.French()) MessageBox.Show("Please select line(s)");
                else MessageBox.Show("Merci de sélectionner au moins une ligne");
            }
            else
            {
                int RC = CConfBC.Open(FILE_INI);
                if (RC != 0) return;
                if (CConfig.Custom == CConfig.OEM.OBNEVAN)
                {
                    PrintLabelGalriDor();
                }
                else if (CConfig.Custom == CConfig.OEM.ITP)
                {
                    PrintLabelITP();
                }
                else
                { 
                        foreach (DataGridViewRow row in DGV1.SelectedRows)
                        {
                            PrintLabelStandard(row);
                        }
                }
            }
        }

        private void buttonPrintCB_Click(object sender, EventArgs e)
        {
            PrintCB();
        }

        /// <summary>
        /// Stores the base request for the active mode, using the logical table names that
        /// RefreshFromDB maps to m_Table. In data mode a nonzero CConfig.Display limits the rows:
        /// Display 500 gives SELECT TOP 500 * FROM t_data.
        /// </summary>
        void SetLastRefresh()
        {
            if (m_ModeLogbook)
                m_LastRefresh = "SELECT * FROM t_logbook";
            else if (m_ModeCustom)
                m_LastRefresh = "SELECT * FROM t_custom";
            else
            {
                if (CConfig.Display != 0) //check ini for request line
                    m_LastRefresh = "SELECT TOP "+CConfig.Display.ToString()+" * FROM t_data";
                else
                 m_LastRefresh = "SELECT * FROM t_data";
            }
        }

        /// <summary>
        /// Puts the table into bindingSource1 for whatever grid is passed, and binds the grid to
        /// the table itself; the counter and checkMode are updated afterwards.
        /// </summary>
        private void SetSource(string req, DataTable table, DataGridView DGV)
        {
            bindingSource1.DataSource = (table);
            DGV.DataSource = bindingSource1.DataSource;
            string rowCount = DGV.RowCount.ToString();
            if (Local.French())
                labelLineCounter.Text = rowCount + " lignes";
            else
                labelLineCounter.Text = rowCount + " lines";
            checkMode = true;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The grid is reloaded only when creation returns 0.
            int RC = ItemCreate(null);
            if (RC != 0) return;
            RefreshAll(null);
        }

        /// <summary>
        /// Reads five configured label columns from DGV1's selection. Returns null when the first
        /// value is null, otherwise five strings in the order LINE1 to LINE5.
        /// </summary>
        List<string> GetValuesForLabel()
        {
            int COL_LINE1 = GetLabelColumn("LINE1");
            int COL_LINE2 = GetLabelColumn("LINE2");
            int COL_LINE3 = GetLabelColumn("LINE3");
            int COL_LINE4 = GetLabelColumn("LINE4");
            int COL_LINE5 = GetLabelColumn("LINE5");
            
            List<string> Values = new List<string>();
            object Value1 = DGV.DGV_GetSelectedObject(DGV1, COL_LINE1);
            object Value2 = DGV.DGV_GetSelectedObject(DGV1, COL_LINE2);
            object Value3 = DGV.DGV_GetSelectedObject(DGV1, COL_LINE3);
            object Value4 = DGV.DGV_GetSelectedObject(DGV1, COL_LINE4);
            object Value5 = DGV.DGV_GetSelectedObject(DGV1, COL_LINE5);
            if (Value1 == null) return null;
            Values.Add(Value1.ToString());
            Values.Add(Value2.ToString());
            Values.Add(Value3.ToString());
            Values.Add(Value4.ToString());
            Values.Add(Value5.ToString());


            return Values;
        }

        /// <summary>
        /// Reads six configured columns from the given row in the order LINE1 to LINE6, so index 1
        /// holds LINE2 and index 3 holds LINE4, which PrintLabelStandard relies on.
        /// </summary>
        List<string> GetValuesForLabel(DataGridViewRow row)
        {
            int COL_LINE1 = GetLabelColumn("LINE1");
            int COL_LINE2 = GetLabelColumn("LINE2");
            int COL_LINE3 = GetLabelColumn("LINE3");
            int COL_LINE4 = GetLabelColumn("LINE4");
            int COL_LINE5 = GetLabelColumn("LINE5");
            int COL_LINE6 = GetLabelColumn("LINE6");
            List<string> Values = new List<string>();
            Values.Add(row.Cells[COL_LINE1].Value.ToString());
            Values.Add(row.Cells[COL_LINE2].Value.ToString());
            Values.Add(row.Cells[COL_LINE3].Value.ToString());
            Values.Add(row.Cells[COL_LINE4].Value.ToString());
            Values.Add(row.Cells[COL_LINE5].Value.ToString());
            Values.Add(row.Cells[COL_LINE6].Value.ToString());
            return Values;
        }

        /// <summary>
        /// Reads six given columns from DGV1's selection. When the first value is null, it falls
        /// back to the five configured columns, which may itself return null.
        /// </summary>
        List<string> GetValuesForLabel_10(int c5, int c6, int c7, int c8, int c9, int c10)
        {
            object Value1 = DGV.DGV_GetSelectedObject(DGV1, c5);
            object Value2 = DGV.DGV_GetSelectedObject(DGV1, c6);
            object Value3 = DGV.DGV_GetSelectedObject(DGV1, c7);
            object Value4 = DGV.DGV_GetSelectedObject(DGV1, c8);
            object Value5 = DGV.DGV_GetSelectedObject(DGV1, c9);
            object Value6 = DGV.DGV_GetSelectedObject(DGV1, c10);
            List<string> Values = new List<string>();
            if (Value1 != null)
            {
                Values.Add(Value1.ToString());
                Values.Add(Value2.ToString());
                Values.Add(Value3.ToString());
                Values.Add(Value4.ToString());
                Values.Add(Value5.ToString());
                Values.Add(Value6.ToString());
            }
            else
                Values = GetValuesForLabel();

            return Values;
        }

        /// <summary>
        /// Casts four cells to string. When the first is null it shows a message and returns null;
        /// otherwise it returns a label whose last two texts are empty.
        /// </summary>
        CLabel4 GetLabel(DataGridViewRow dataRow, int col1, int col2, int col3, int col4)
        {
            string Text1 = (string)dataRow.Cells[col1].Value;
            string Text2 = (string)dataRow.Cells[col2].Value;
            string Text3 = (string)dataRow.Cells[col3].Value;
            string Text4 = (string)dataRow.Cells[col4].Value;

            if (Text1 == null)
            {
                MessageBox.Show("No column to print\r\nCheck your settings");
                return null;
            }
            CLabel4 label = new CLabel4();
            label.Set(Text1, Text2, Text3, Text4, "", "");
            return label;
        }

        /// <summary>
        /// Same as GetLabel with a fifth text; only the sixth text is left empty.
        /// </summary>
        CLabel4 GetLabelITP(DataGridViewRow dataRow, int col1, int col2, int col3, int col4, int col5)
        {
            string Text1 = (string)dataRow.Cells[col1].Value;
            string Text2 = (string)dataRow.Cells[col2].Value;
            string Text3 = (string)dataRow.Cells[col3].Value;
            string Text4 = (string)dataRow.Cells[col4].Value;
            string Text5 = (string)dataRow.Cells[col5].Value;

            if (Text1 == null)
            {
                MessageBox.Show("No column to print\r\nCheck your settings");
                return null;
            }
            CLabel4 label = new CLabel4();
            label.Set(Text1, Text2, Text3, Text4, Text5, "");
            return label;
        }
    }
}
