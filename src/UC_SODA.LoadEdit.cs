/*
 * Sets up the SODA control when it loads and then serves its grid actions. On load it reads the
 * INI configuration, opens the data connection, maps configured column roles onto the t_data
 * schema, and shows or hides buttons, tabs and search controls by custom build and search mode.
 * Later, SQL search requests are built from the search controls, the licence is checked against
 * the product count, double-clicks on grid cells are routed to launchers, linked forms or the
 * F_Modif editor followed by a refresh, and the shown grid is exported. Shared state lives in
 * CConfig, the Format tables and fields such as m_ModeData, m_ModeLogbook, m_LastRequest and
 * m_AutoStartRequest. Form1_Load must run first, because the other methods read the column count,
 * column roles and mode flags it sets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using SoltiSQL;
using System.IO;
using GsmLib;
using SoltiLib;
using SoltiDoc;
using Manager;
using search = GsmLib.UC_Search;
using box = SoltiLib.Local;

namespace SODA
{
    public partial class UC_SODA : SoltiLib.UC_Mother
    {
        /// <summary>
        /// The order of steps matters. The INI is opened before any CConfig lookup, and the
        /// connection is opened before the schema queries. Format is filled before column roles,
        /// totals and the date-format loop read it. The mode flags are set before the search
        /// controls are initialised.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            button_Refresh.Visible = true;

            // Called before CConfig.Open, so the INI is checked before it is read.
            FileMissing(FILE_INI);

            int ret = CConfig.Open(FILE_INI);

            // The presence of Messages.txt in the working directory selects locale 1, otherwise
            // locale 0. This is set before any of the two-language MsgBox calls below.
            if (File.Exists("Messages.txt"))
                Local.SetLocal(1);
            else
                Local.SetLocal(0);

            SetColors();

            // The OLE DB string built for FILE_DATA is only a fallback; a DIVERS/Connection entry
            // in the INI replaces it.
            string soda = LibSQL.GetConnectionOledb4(FILE_DATA);
            soda = CConfig.GetValue("DIVERS", "Connection", soda);
            m_SODA.SetConnexionString(soda);
            ret = m_SODA.Open();
            // A nonzero return means the connection did not open. Error is shown and the whole
            // rest of the setup is skipped.
            if (ret != 0)
            {
                m_SODA.Error();
                return;
            }

            // For these three customs, the lot combo lists distinct Lot values newest first. It
            // preselects the saved lot number padded to three digits, so lot 7 shows as "007", and
            // then inserts "TOUS" above the database values.
            if (CConfig.Custom == CConfig.OEM.OEM_VISION || CConfig.Custom == CConfig.OEM.OBNEVAN || CConfig.Custom == CConfig.OEM.DORRABEX)
            {
                m_SODA.FillComboBox(comboBoxCustom, "SELECT DISTINCT Lot FROM t_data order by lot desc");
                int lot = SoltiLib.Persistant.GetInt("NumeroLot.txt");
                string slot = lot.ToString("000");
                comboBoxCustom.Text = slot;
                comboBoxCustom.Items.Insert(0, "TOUS");
            }
            else
                comboBoxCustom.Visible = false;

            if (CConfig.CUSTOM(CConfig.OEM.OEM_NORVEVO))
            {
                CustomLoadNorvevo();
            }


            SetMyToolTips();

            // All schema-dependent setup, the licence check and the backup run only when t_data
            // exists.
            if (m_SODA.CheckTableExistance("t_data"))
            {
                Format.Init(m_SODA.GetColumnsFromDB("t_data"));
                Format.m_NameLogbook = m_SODA.GetColumnsFromDB("t_logbook");

                if (Format.NbCol > MAX_COLUMN)
                {
                    Local.MsgBox("Trop de colonnes, pas plus de 70!", "No more than 70 columns!");
                    Application.Exit();
                }

                // Each column takes its type from the COLUMN section, keyed by its index, with
                // TEXT as the default. Index 0 is forced to INT because it holds the row ID, which
                // ItemModif casts to int. m_Type is filled in column order, so m_Type[i] describes
                // column i.
                for (int i = 0; i < Format.NbCol; i++)
                {
                    string str = CConfig.GetValue("COLUMN", i.ToString());
                    if (str == null)
                        str = "TEXT";
                    if (i == 0) // First ID !
                        str = "INT";

                    Format.m_Type.Add(str);
                }

                // GetColumn gives the index of a role and NameCol turns that index into the t_data
                // column name. A quantity index of 0 would point at the ID column, so 0 is taken
                // as no quantity column and the Total button is hidden.
                Format.ColBarCode = GetColumn("BARCODE");
                Format.Barcode = Format.NameCol(Format.ColBarCode, "t_data");

                Format.ColQty = GetColumn("QUANTITY");
                Format.Quantite = Format.NameCol(Format.ColQty, "t_data");
                if (Format.ColQty == 0)
                    buttonTotal.Visible = false;

                Format.ColPlace = GetColumn("PLACE");
                Format.Place = Format.NameCol(Format.ColPlace, "t_data");

                Format.ColStatus1 = GetColumn("STATUS1");
                Format.Status1 = Format.NameCol(Format.ColStatus1, "t_data");

                Format.ColStatus2 = GetColumn("STATUS2");
                Format.Status2 = Format.NameCol(Format.ColStatus2, "t_data");

                Format.ColStatus3 = GetColumn("STATUS3");
                Format.Status3 = Format.NameCol(Format.ColStatus3, "t_data");

                Format.ColLText = GetColumn("LTEXT");
                Format.LText = Format.NameCol(Format.ColLText, "t_data");

                Format.ColTask1 = GetColumn("TASK1");
                Format.Task1 = Format.NameCol(Format.ColTask1, "t_data");

                Format.ColTask2 = GetColumn("TASK2");
                Format.Task2 = Format.NameCol(Format.ColTask2, "t_data");

                // For each column, the first character of its TOTAL entry is stored in m_Total, or
                // '!' when the entry is missing. The ETIQUETTE check does not depend on i; when
                // the option is off, both label buttons are hidden and m_PrintLabel is cleared.
                for (int i = 0; i < Format.NbCol; i++)
                {
                    string str = CConfig.GetValue("TOTAL", i.ToString(), null);
                    if (str == null)
                        str = "!";
                    Format.m_Total.Add(str[0]);

                    if (CConfig.GetBoolValue("SODA", "ETIQUETTE", 0) == false)
                    {
                        buttonPrintCB.Visible = false;
                        buttonMakeList.Visible = false;
                        m_PrintLabel = false;
                    }
                }

                // The scan button stays visible if either the BARCODE key or the CODEBARRE key is
                // set.
                if (!CConfig.GetBoolValue("SODA", "BARCODE", 0) &&
                    !CConfig.GetBoolValue("SODA", "CODEBARRE", 0))
                    buttonScan.Visible = false;

                // The product count is checked against the licence, and a 0 result shows the
                // purchase message. The connection is closed right after, so later database calls
                // open their own.
                int NbProd = m_SODA.GetCount("t_data");
                if (LicenseOK2(NbProd) == 0)
                {
                    Local.MsgBox("Achetez une licence au-delà de " + MAX_PRODUCTS_FREE + " produits",
                        "Buy a license over " + MAX_PRODUCTS_FREE + " products");
                }
                m_SODA.Close();

                CConfig.Inventaire = CConfig.GetBoolValue("DIVERS", "Inventaire", 0);

                SoltiLib.SoltiCombo.LoadComboBox2(comboBoxSearch2, m_FileComboSearch1, true);
                SoltiLib.SoltiCombo.LoadComboBox2(comboBoxSearch1, m_FileComboSearch2, false);
                SoltiLib.SoltiCombo.LoadComboBox2(comboBoxSearch3, m_FileComboSearch3, false);

                checkBoxSearchAnd.Checked = SoltiLib.Persistant2.GetBool("ComboBoxSearchAnd.txt");
                checkBoxSearchOr.Checked = SoltiLib.Persistant2.GetBool("ComboBoxSearchOr.txt");

                // The second and third search combos appear only when AND or OR mode is checked,
                // and combo 3 always follows combo 2.
                comboBoxSearch2.Visible = checkBoxSearchOr.Checked || checkBoxSearchAnd.Checked;
                comboBoxSearch3.Visible = comboBoxSearch2.Visible; // same status !

                MoveSearchButton();

                // The batch button is shown when CConfig.Batch is nonzero; OEM_VISION forces it
                // visible and relabels it.
                buttonBatch.Visible = (CConfig.Batch != 0);

                if (CConfig.Custom == CConfig.OEM.OEM_VISION)
                {
                    buttonBatch.Visible = true;
                    buttonBatch.Text = "Première\nVision";
                }

                buttonSoltiscan.Visible = false;

                // Workflow colours are initialised only for status roles that resolved to a column
                // name.
                if (Format.Status1 != null)
                    CWorkFlow.InitColors(1);
                if (Format.Status2 != null)
                    CWorkFlow.InitColors(2);
                if (Format.Status3 != null)
                    CWorkFlow.InitColors(3);

                // AutoStart may store m_AutoStartRequest; that request is executed only in search
                // mode 0 further down.
                AutoStart();


                saveFileDialog1.FileName = "Etiquette.csv";


                // For OEM_GAZ, m_ThermoPalettes is 2 when Pro.GetS returns one of the listed
                // values. Otherwise a message is shown and it is 1.
                if (CConfig.Custom == CConfig.OEM.OEM_GAZ)
                {
                    string soc = Pro.GetS();
                    GestionQuotidienne();

                    if (soc == "30156" || soc == "11403" || soc == "16233"
                        || soc == "8999" || soc == "77055" || soc == "1548" || soc == "2173")
                    {
                        m_ThermoPalettes = 2;
                    }
                    else
                    {
                        MessageBox.Show("LORSATRO");
                        m_ThermoPalettes = 1;
                    }
                }

                // A backup needs Sauvegarde to be set and valid, and CheckLastBackup to return
                // true. An Access database is backed up by file, anything else through BackupWeb.
                if (CConfig.Sauvegarde != null)
                {
                    if (SoltiLib.Tools.IsValidString(CConfig.Sauvegarde))
                    {
                        if (SoltiLib.SoltiBackup.CheckLastBackup())
                        {
                            if (m_GSM.IsACCESS())
                                SoltiLib.SoltiBackup.Sauvegarde("GSM.mdb");
                            else
                                SoltiLib.SoltiBackup.BackupWeb(CConfig.Connection, true, CConfig.Sauvegarde);
                        }
                    }
                }

            }

            // If any column is typed LTEXT, DGV1 switches to auto-sized rows and wrapped header
            // text.
            for (int i = 0; i < Format.NbCol; i++)
            {
                if (Format.m_Type[i] == "LTEXT") // IMPORTANT !!!!
                {
                    DGV1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                    DGV1.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                }
            }

            comboBoxMultiStock.Visible = false;

            // The custom builds listed in the first cases keep tabPage2. OEM_CMF also hides scan
            // and list printing, OEM_OBMEVIO hides Total, and every other custom has tabPage2
            // removed.
            switch (CConfig.Custom)
            {
                case CConfig.OEM.OEM_HEXA:
                case CConfig.OEM.SOLNOFEN_PARTNERS:
                case CConfig.OEM.CTRL:
                case CConfig.OEM.SEM_CONTROLE:
                case CConfig.OEM.JB:
                    break;
                case CConfig.OEM.OEM_AIT:
                    break;
                case CConfig.OEM.OEM_CMF:
                    buttonScan.Visible = false;
                    buttonPrintList.Visible = false;
                    break;
                case CConfig.OEM.OEM_OBMEVIO:
                    buttonTotal.Visible = false; //Pas fonctionnel pour eux
                    break;
                default:
                    tabControl1.TabPages.Remove(tabPage2);
                    break;
            }


            // The saved tab index restores the mode: index 0 sets data mode, 1 sets logbook mode
            // and 2 sets custom mode, and the three flags are exclusive.
            tabControl1.SelectedIndex = SoltiLib.Persistant2.GetInt("SodaMode.txt");
            m_ModeData = (tabControl1.SelectedIndex == 0);
            m_ModeLogbook = (tabControl1.SelectedIndex == 1);
            m_ModeCustom = (tabControl1.SelectedIndex == 2);

            ShowCustomButtons();

            ShowButtonsCB();

            // Both column limits default to 0 when they are missing from DIVERS.
            m_Limit1 = CConfig.GetIntValue("DIVERS", "COL_LIMIT1", 0);
            m_Limit2 = CConfig.GetIntValue("DIVERS", "COL_LIMIT2", 0);

            AlignButtons();

            // Without login, m_Rights gets every bit set, so each TestBit check, such as bit 13 in
            // the double-click handler, passes.
            if(CConfig.Login)
                ManageRights();
            else
                m_Rights = 0xFFFFFFFF;

            // The SODA/Search value picks which uC_Search control is bound to which t_data column
            // index. Modes 1 and 3 bind controls 1–13 to columns 1–13. Mode 2 binds a reordered
            // subset, for example uC_Search3 to column 5, and refreshes unless the custom is
            // OEM_FOCUS. Mode 4 turns uC_Search6 into a composition search and hides controls
            // 7–13. Any value outside 0–4 matches no case.
            int Mode = CConfig.GetIntValue("SODA", "Search", 0);
            switch (Mode)
            {
                case 1:
                    InitCombo(uC_Search1, 1, "t_data");
                    InitCombo(uC_Search2, 2, "t_data");
                    InitCombo(uC_Search3, 3, "t_data");
                    InitCombo(uC_Search4, 4, "t_data");
                    InitCombo(uC_Search5, 5, "t_data");
                    InitCombo(uC_Search6, 6, "t_data");
                    InitCombo(uC_Search7, 7, "t_data");
                    InitCombo(uC_Search8, 8, "t_data");
                    InitCombo(uC_Search9, 9, "t_data");
                    InitCombo(uC_Search10, 10, "t_data");
                    InitCombo(uC_Search11, 11, "t_data");
                    InitCombo(uC_Search12, 12, "t_data");
                    InitCombo(uC_Search13, 13, "t_data");
                    panelSearch1.Visible = false;
                    break;
                case 2:
                    InitCombo(uC_Search1, 1, "t_data");
                    InitCombo(uC_Search3, 5, "t_data");
                    InitCombo(uC_Search4, 2, "t_data");
                    InitCombo(uC_Search5, 6, "t_data");
                    InitCombo(uC_Search6, 7, "t_data");
                    InitCombo(uC_Search7, 8, "t_data");
                    InitCombo(uC_Search2, 4, "t_data");
                    if (CConfig.Custom != CConfig.OEM.OEM_FOCUS)
                        RefreshAll();
                    panelSearch1.Visible = false;
                    break;
                case 3:
                    InitCombo(uC_Search1, 1, "t_data");
                    InitCombo(uC_Search2, 2, "t_data");
                    InitCombo(uC_Search3, 3, "t_data");
                    InitCombo(uC_Search4, 4, "t_data");
                    InitCombo(uC_Search5, 5, "t_data");
                    InitCombo(uC_Search6, 6, "t_data");
                    InitCombo(uC_Search7, 7, "t_data");
                    InitCombo(uC_Search8, 8, "t_data");
                    InitCombo(uC_Search9, 9, "t_data");
                    InitCombo(uC_Search10, 10, "t_data");
                    InitCombo(uC_Search11, 11, "t_data");
                    InitCombo(uC_Search12, 12, "t_data");
                    InitCombo(uC_Search13, 13, "t_data");
                    panelSearch1.Visible = false;
                    break;
                case 4: // Textile
                    InitCombo(uC_Search1, 1, "t_data");
                    InitCombo(uC_Search2, 2, "t_data");
                    InitCombo(uC_Search3, 3, "t_data");
                    InitCombo(uC_Search4, 4, "t_data");
                    InitCombo(uC_Search5, 5, "t_data");
                    uC_Search6.SetLabel("Compositions");
                    uC_Search6.Set("SELECT * FROM t_compos WHERE composition ", RefreshCompo);

                    uC_Search7.Visible = false;
                    uC_Search8.Visible = false;
                    uC_Search9.Visible = false;
                    uC_Search10.Visible = false;
                    uC_Search11.Visible = false;
                    uC_Search12.Visible = false;
                    uC_Search13.Visible = false;
                    panelSearch1.Visible = false;
                    break;
                case 0:
                    panelSearch2.Visible = false;
                    buttonMultiple.Visible = false;
                    // In mode 0 a pending command-line request runs once and is then cleared.
                    if (m_AutoStartRequest != null)
                        RefreshFromDB(m_AutoStartRequest);
                    m_AutoStartRequest = null;
                    break;
            } // end switch Mode

            if (CConfig.CUSTOM(CConfig.OEM.BELVAVIA))
            {
                uC_CustomBelvaVias = new UC_CustomSearchBelvaVias();
                LoadCMSolution();
            }

            // In French locale, columns configured as DATE display as dd/MM/yyyy HH:mm. The
            // Columns.Count guard skips configured indexes that the grid does not have. In other
            // locales only the tab captions change to English.
            if (Local.French())
            {
                // Forçage date française
                for (int i = 0; i < Format.NbCol; i++)
                {
                    if (i < DGV1.Columns.Count)
                    {
                        string str = CConfig.GetValue("COLUMN", i.ToString());

                        if (str == "DATE")
                            DGV1.Columns[i].DefaultCellStyle.Format = "dd/MM/yyyy HH:mm";
                    }
                }
            }
            else
            {
                tabPageData.Text = " Data";
                tabPageLogbook.Text = "Logs";
            }

            // timer1 runs only when login is enabled.
            if (CConfig.Login)
                timer1.Start();

        }

        /// <summary>
        /// Concatenates one clause per visible search control, each clause ending in " AND ".
        /// uC_SearchN is always paired with column N by index. Column 13 is used only in data mode,
        /// and in logbook mode uC_Search13 filters LogType instead.
        /// </summary>
        private void SearchAnd()
        {
            string request = "";

            if (Format.NbCol > 1)
                request += AndRequest(Format.NameCol(1, "t_data"), uC_Search1);
            if (Format.NbCol > 2)
                request += AndRequest(Format.NameCol(2, "t_data"), uC_Search2);
            if (Format.NbCol > 3)
                request += AndRequest(Format.NameCol(3, "t_data"), uC_Search3);
            if (Format.NbCol > 4)
                request += AndRequest(Format.NameCol(4, "t_data"), uC_Search4);
            if (Format.NbCol > 5)
                request += AndRequest(Format.NameCol(5, "t_data"), uC_Search5);
            if (Format.NbCol > 6)
                request += AndRequest(Format.NameCol(6, "t_data"), uC_Search6);
            if (Format.NbCol > 7)
                request += AndRequest(Format.NameCol(7, "t_data"), uC_Search7);
            if (Format.NbCol > 8)
                request += AndRequest(Format.NameCol(8, "t_data"), uC_Search8);
            if (Format.NbCol > 9)
                request += AndRequest(Format.NameCol(9, "t_data"), uC_Search9);
            if (Format.NbCol > 10)
                request += AndRequest(Format.NameCol(10, "t_data"), uC_Search10);
            if (Format.NbCol > 11)
                request += AndRequest(Format.NameCol(11, "t_data"), uC_Search11);
            if (Format.NbCol > 12)
                request += AndRequest(Format.NameCol(12, "t_data"), uC_Search12);
            if (m_ModeData && Format.NbCol > 13)
                request += AndRequest(Format.NameCol(13, "t_data"), uC_Search13);
            if (m_ModeLogbook)
                request += AndRequest("LogType", uC_Search13);

            if (CConfig.CUSTOM(CConfig.OEM.BELVAVIA))
            {
                request += CheckboxesSearchDorbeLix();
            }


            // An empty request means no criterion was entered, so a prompt is shown and no query
            // runs.
            if (request.Length == 0)
            {
                MessageBox.Show("Saisissez les critères de votre recherche");
                return;
            }

            // The request is traced before it is sent to RefreshFromDB.
            request = "SELECT * from t_data WHERE " + request;
            CLog.Trace(request);
            CLog.Trace("REFRESH");
            RefreshFromDB(request);
        }

        /// <summary> 
        /// Construit une requete unique a partir de parties : 1 partie par combo box
        /// </summary>
        /// <param name="field"></param>
        /// <param name="CB"></param>
        /// <returns></returns>
        private string AndRequest(string field, GsmLib.UC_Search CB)
        {
            // Hidden controls add nothing, and single quotes are doubled before the text is
            // embedded.
            if (!CB.Visible) return "";
            string ST = CB.GetText().Replace("'", "''");
            // The '&' test comes before the NOT test, so "NOT a&b" becomes an equality pair. Only
            // the first two parts are used: "A&B&C" gives "(field = 'A' or field = 'B') AND ", and
            // C is dropped.
            if (ST.Contains("&"))
            {
                string[] strTemp = ST.Split('&');
                return "(" + field + " = '" + strTemp[0] + "' or " + field + " = '" + strTemp[1] + "') AND ";
            }
            else if (ST.Contains("NOT "))
            {
                // Example: "NOT red" keeps the text after "NOT " and gives "( NOT field LIKE
                // '%red%') AND ".
                string str = Tools.CutStringAfter(ST, "NOT ");
                return "( NOT " + field + " LIKE '%" + str + "%') AND ";
            }
            else if (ST.Length < 1)
                return "";
            else if (field.Contains("LONGUEUR"))
                return "(" + field + " >= '" + ST + "') AND ";
            else if (field.Contains("LARGEUR"))
                return "(" + field + " >= '" + ST + "') AND ";
            else if (field.Contains("EPAISEUR"))
                return "(" + field + " >= '" + ST + "') AND ";
            else if (ST.Length >= 1)
                return "(" + field + " like '%" + ST + "%') AND ";
            else
                return "";
        }

        /// <summary>
        /// Returns 1 when the count is within MAX_PRODUCTS_FREE or the custom is OEM_VISION;
        /// otherwise it returns TestProtection's result. If that result is 0, January to May still
        /// returns 1 without a message. From June on, the message is shown and 0 is returned.
        /// </summary>
        private int LicenseOK2(int Nb)
        {
            if (Nb <= MAX_PRODUCTS_FREE)
                return 1;

            if (CConfig.Custom == CConfig.OEM.OEM_VISION)
                return 1;

            int ret = TestProtection();

            if (ret == 0)
            {
                // Licence d'été
                if (DateTime.Now.Month < 6)
                    return 1;
                string MSGF = "Achetez une licence pour plus de " + Nb + " références";
                string MSGA = "Buy a license for more of " + Nb + " references";
                box.MsgBox(MSGF, MSGA);
            }

            return ret;

        }

        /// <summary>
        /// Returns 1 when Pro.Auto2 finds a positive licence key in FILE_INI, else 0. When
        /// unlicensed, it shows MessageL and offers code entry. A nonzero code is written to
        /// DIVERS/LICENCE1 in GSM.ini and the application restarts, so the caller's result no
        /// longer matters.
        /// </summary>
        int TestProtection()
        {
            int License_OK = 0;

            int KEYS1 = SoltiLib.Pro.Auto2(FILE_INI, "LICENCE", 13);
            if (KEYS1 > 0)
            {
                License_OK = 1;
            }


            if (License_OK == 0)
            {
                SoltiLib.Pro.MessageL(MAX_PRODUCTS_FREE);
            }


            if (License_OK == 0)
            {
                bool ret = SoltiLib.Local.MyQuestion(this,
                    "Vous avez déja un No de licence ?", "You already have a licence number ?", false);

                if (ret)
                {

                    SoltiLib.InputCodeForm F1 = new SoltiLib.InputCodeForm();
                    F1.SetRights(SoltiLib.UC_Mother.m_Rights);

                    F1.ShowDialog();
                    ulong val = F1.m_Code;

                    if (val != 0)
                    {
                        SoltiLib.CSession si = new SoltiLib.CSession();
                        int ret2 = si.Open(".\\.\\GSM.ini");
                        string str = val.ToString();
                        si.Set("DIVERS", "LICENCE1", str);
                        si.Save();
                        SoltiLib.Local.MsgBox("L'application va redémarrer", "Application will restart");

                        SoltiLib.SoltiProcess.Suicide(this, "SODA");
                        Application.Exit();
                    }
                }
            }

            return License_OK;
        }

        /// <summary>
        /// Returns the constant 2.
        /// </summary>
        int toto()
        {
            return 2;
        }

        /// <summary>
        /// Returns 0 without using its arguments.
        /// </summary>
        private int AppendAction(int Id, string str)
        {
            return 0;
        }

        /// <summary>
        /// Returns an empty string for any input.
        /// </summary>
        private string GetMailFromYODA(string str)
        {
            return "";
        }

        /// <summary>
        /// Runs only when DIVERS/AUTOSTART is nonzero.
        /// </summary>
        private void AutoStart()
        {
            if (CConfig.GetIntValue("DIVERS", "AUTOSTART", 0) == 0)
                return;

            // The command line is split on spaces and colons. For example, with the argument
            // "Reference:1234" that StartClient sends, a program path like C:\dir\SODA.exe splits
            // into "C", "\dir\SODA.exe", "Reference" and "1234". Element 2 is then the column and
            // element 3 the value. A path containing spaces adds elements and shifts these
            // indexes.
            string[] CmdLn = Environment.CommandLine.Split(new char[] { ' ', ':' });
            if (CmdLn.Length > 3)
            {
                // Only a name that matches an existing t_data column reaches the SQL text, in the
                // schema's own spelling. The value has its quotes doubled.
                string column = FindDataColumn(CmdLn[2]);
                if (column == null)
                    return;
                m_ModeData = true;
                m_AutoStartRequest = "SELECT * from t_data WHERE " + column + "='" + CmdLn[3].Replace("'", "''") + "'";
            }

        }

        /// <summary>
        /// Compares names case-insensitively over every column and returns the spelling from
        /// t_data, or null when nothing matches.
        /// </summary>
        private string FindDataColumn(string name)
        {
            for (int i = 0; i < Format.NbCol; i++)
            {
                string col = Format.NameCol(i, "t_data");
                if (col != null && string.Equals(col, name, StringComparison.OrdinalIgnoreCase))
                    return col;
            }
            return null;
        }

        /// <summary>
        /// The cell is read as a string and becomes the "ProductsColumn:value" argument, which is
        /// the form AutoStart parses. The program path is built from the current directory before
        /// switching to the folder of ProductsApplication, found by removing "/SODA.exe". The
        /// previous directory is restored after the launch.
        /// </summary>
        private void StartClient(int row, int Col)
        {
            string file = (string)DGV1.Rows[row].Cells[Col].Value;
            string file2 = Environment.CurrentDirectory + @"/" + CConfig.ProductsApplication;
            string cur = Directory.GetCurrentDirectory();

            Directory.SetCurrentDirectory(CConfig.ProductsApplication.Replace("/SODA.exe", ""));
            if (CConfig.Trace)
            {
                MessageBox.Show(file2 + " " + CConfig.ProductsColumn + ":" + file);
            }
            Tools.Launcher(file2, CConfig.ProductsColumn + ":" + file);
            Directory.SetCurrentDirectory(cur);
        }


        /// <summary>
        /// Modifications pour OBMEVIO
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private List<CSoDaField> ModifObmevio(int ID)
        {
            // The form is shown modally and the grid is reloaded after it closes. Returning null
            // gives the caller no field list.
            Soda.F_Obmevio F1 = new Soda.F_Obmevio();
            F1.Set(ID, false);
            F1.ShowDialog(this);
            RefreshAll();

            return null;
        }

        /// <summary>
        /// remplit le contenu des champs sur une ligne à modifier
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private List<CSoDaField> ItemModif(int row, int Col)
        {
            // Cell 0 holds the int row ID in both grids.
            DataGridView grid = m_ModeLogbook ? DGV2 : DGV1; // the logbook shows in DGV2
            int ID = (int)grid.Rows[row].Cells[0].Value;

            // Dispatch order: the OBMEVIO form first, then a launch when the clicked column is
            // ProductsColumn and ProductsBase is set, and only otherwise the F_Modif editor.
            if (CConfig.CUSTOM(CConfig.OEM.OEM_OBMEVIO))
            {
                return ModifObmevio(ID);
            }


            if (CConfig.ProductsBase != null)
            {
                if (grid.Columns[Col].Name == CConfig.ProductsColumn)
                {
                    StartClient(row, Col);
                    return null;
                }
            }


            F_Modif MyForm = new F_Modif();
            MyForm.SetLogBookMode(m_ModeLogbook);

            MyForm.SetRights(SoltiLib.UC_Mother.m_Rights);

            if (CConfig.Custom == CConfig.OEM.OEM_HEXA)
            {
                MyForm.SetSolnofen(true);
            }


            MyForm.m_ID = ID;
            // The barcode is cleared first, so it is set only when ModifLine meets the barcode
            // column.
            MyForm.SetBarcode(null);
            int NB = Format.NbCol;
            // In logbook mode the loop reads NbCol + 3 cells, so DGV2 must have at least that many
            // columns.
            if (m_ModeLogbook)
                NB += 3;
            for (int i = 0; i < NB; i++)
            {
                ModifLine(MyForm, i, row);
            }

            // Focus goes to the field of the double-clicked column.
            MyForm.SetFocus(Col);

            if (CConfig.Custom == CConfig.OEM.OEM_HEXA)
            {
                MyForm.SetSolnofen(true);
            }

            MyForm.ShowDialog();

            // Under OEM_HEXA, an anomaly flagged in the dialog switches to the anomaly view. It
            // also sets NoRefresh, so the double-click handler skips its reload and the view is
            // not overwritten.
            if (CConfig.Custom == CConfig.OEM.OEM_HEXA)
            {
                if (MyForm.m_Anomalie)
                {
                    GotoAnomalie(row);
                    base.NoRefresh = true;
                }

            }

            // Returns the edited field values collected by the form.
            return MyForm.GetData();
        }

        public void ModifLine(F_Modif Myform, int i, int row)
        {
            DataGridView grid = m_ModeLogbook ? DGV2 : DGV1; // the logbook shows in DGV2
            // Value and header both come from the grid in the current mode. The type is read from
            // the COLUMN entry for the same index, defaulting to TEXT; unlike Format.m_Type,
            // column 0 is not forced to INT here.
            string ST = grid.Rows[row].Cells[i].Value.ToString();

            string name = grid.Columns[i].HeaderCell.Value.ToString();

            string type = CConfig.GetValue("COLUMN", i.ToString(), "TEXT");

            Myform.Set(i, name, ST, type);


            if (i == Format.ColBarCode)
            {
                Myform.SetBarcode(ST);
            }


        }

        private void GotoAnomalie(int row)
        {
            // The text in cell 3 of DGV1 is used as the IMEI key. The custom tab is selected and
            // t_custom is filtered on that key, with quotes doubled.
            string str = DGV1.Rows[row].Cells[3].Value.ToString();
            tabControl1.SelectedTab = tabPage2;
            RefreshFromDB("SELECT * FROM t_custom WHERE IMEI = '" + str.Replace("'", "''") + "'");
        }


        /// <summary>
        /// Fonction appelée apres chaque modif de ligne pour éviter de relire toute la table
        /// </summary>
        /// <param name="Rownum"></param>
        /// <param name="ItemData"></param>
        private void UpdateRowFromDB(int Rownum, List<CSoDaField> ItemData)
        {
            // ItemData is written starting at column 1, so column 0 (the ID) is never touched. Its
            // order must therefore match the columns that follow the ID.
            DataTable dt = (DataTable)bindingSource1.DataSource;
            dt.AcceptChanges();

            int ret = m_SODA.Open();	// ouvre la connection

            DataRow Rd = dt.Rows[Rownum];
            if (Rd == null)
                return;
            int i = 1;
            foreach (CSoDaField item in ItemData)
            {
                // Each value is converted by its declared type; an unrecognised type writes "?"
                // into the cell.
                switch (item.Type)
                {
                    case "REAL":
                        Rd[i++] = Tools.ConvToDouble(item.Val);
                        break;

                    case "INT":
                        Rd[i++] = Tools.ConvToInt(item.Val);
                        break;
                    case "LIST":
                    case "LISTB":
                    case "TEXT":
                        Rd[i++] = Tools.ConvToString(item.Val);
                        break;

                    case "DATE":
                        Rd[i++] = Tools.ConvToDate(item.Val);
                        break;

                    default:
                        Rd[i++] = "?";
                        break;
                }

            }

            // DGV1 is disabled and re-enabled after the row values change, then the connection is
            // closed.
            DGV1.Enabled = false;
            DGV1.Enabled = true;
            m_SODA.Close();
        }

        private void GSMProduct(String reference)
        {
            LibGSM GSMLib = new LibGSM();

            m_GSM.Open();
            // The product ID is looked up by reference, with quotes doubled, and the connection is
            // closed before the form receives m_GSM.
            object obj = m_GSM.GetValue("SELECT ID FROM t_produits WHERE reference ='" + reference.Replace("'", "''") + "'", true);
            m_GSM.Close();

            // A missing product shows a message and opens no form.
            if (obj == null)
            {
                MessageBox.Show("Produit introuvable dans GSM");
                return;
            }

            // Opens the product form in edit mode (SetCreate(false)) without blocking.
            F_ProductModif2 F = new F_ProductModif2();
            F.SetCreate(false);
            F.Set(m_GSM, (Int32)obj);
            F.Show();
        }

        private void YodaCompany(string name)
        {
            GP.FormContact F = new GP.FormContact();
            F.SetColors(this.BackColor, buttonBatch.BackColor);
            // A nonzero return from SetName means the company was not found, so only the message
            // is shown.
            int ret = F.SetName(name);
            if (ret != 0)
                MessageBox.Show("La société " + name + " n'existe pas dans Yoda");
            else
                F.Show();
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The handler serves both grids, since sender decides which grid is read. Without
            // rights bit 13 nothing happens.
            DataGridView grid = (DataGridView)sender; // DGV2 too: the logbook
            if (!Tools.TestBit(m_Rights, 13))
                return;

            int RowNum = e.RowIndex;
            int ColNum = e.ColumnIndex;

            // Header clicks report -1 as the column or row index.
            if (ColNum == -1) // IMPORTANT, Clic hors tableau !
                return;

            if (RowNum == -1)
                return;


            // Order of checks: OBMEVIO column 1 opens the product, a CRM Societe column opens the
            // company, an OEM_GAZ Commande column is ignored, task columns launch the cell value,
            // and an OEM_HEXA column 9 with "OUI" opens the anomaly. Everything else opens the
            // editor.
            if (CConfig.CUSTOM(CConfig.OEM.OEM_OBMEVIO))
            {
                if (ColNum == 1) // Lien STYLO
                {
                    GSMProduct(grid.Rows[RowNum].Cells[1].Value.ToString());
                    return;
                }
            }

            if (CConfig.CRM == 1)
            {
                string name = grid.Columns[ColNum].Name;
                if (name == "Societe")
                {
                    YodaCompany(grid.Rows[RowNum].Cells[ColNum].Value.ToString());
                    return;
                }
            }

            if (CConfig.CUSTOM(CConfig.OEM.OEM_GAZ))
            {
                if (grid.Columns[ColNum].HeaderText == "Commande")
                {
                    return;
                }
            }

            // Lance le .pgm exe correspondant
            if (ColNum == Format.ColTask1 ||
               ColNum == Format.ColTask2)
            {
                Tools.Launcher(grid.Rows[RowNum].Cells[ColNum].Value.ToString(), true);
                return;
            }


            if (CConfig.CUSTOM(CConfig.OEM.OEM_HEXA))
            {
                if (ColNum == 9)
                {
                    string str = grid.Rows[RowNum].Cells[9].Value.ToString();
                    if (str == "OUI")
                    {
                        GotoAnomalie(RowNum);
                        return;
                    }
                }

            }

            // The scroll position is saved before editing and restored after RefreshFromDB reruns
            // m_LastRequest, so the reloaded grid keeps the same view.
            Int32 first_index = grid.FirstDisplayedScrollingRowIndex;	// main window
            grid.Rows[RowNum].Selected = true;
            m_SelectedField = ColNum;
            var ItemData = ItemModif(RowNum, m_SelectedField);

            if (!NoRefresh)
            {
                RefreshFromDB(m_LastRequest);
                grid.Rows[RowNum].Selected = true;
                grid.FirstDisplayedScrollingRowIndex = first_index;
            }

            // NoRefresh is reset after every edit, so an anomaly only suppresses one refresh.
            NoRefresh = false;
        }

        private void ExportWEB()
        {
            // Writes DGV1 to data.csv with ';' and an index.html linking to it, then hands the
            // folder and the HTML_* settings to the FTP form.
            string d = SoltiLib.SoltiFile.CreateDirectoryHTML("HTML");
            int ret = SoltiLib.DGV.DGV_CopyToCSV2(d + "\\data.csv", DGV1, true, ";");
            SoltiLib.SoltiFile.StringToFile("<a href=\"data.csv\">DATA</a>", d + "\\index.html");
            GSM.FormFTP ftpForm = new GSM.FormFTP();
            ftpForm.Set(d, CConfig.HTML_FTP, CConfig.HTML_URL, CConfig.HTML_USER, CConfig.HTML_PASS, "web3");
            ftpForm.ShowDialog();

        }

        private void Export()
        {
            string separator = ";";
            int Err = 0;   // Code erreur

            F_SodaExport F1 = new F_SodaExport();
            F1.SetColor(this.BackColor, this.button_Export.BackColor);
            F1.ShowDialog();

            // Closing the choice form with none cancels the export before any dialog appears.
            if (F1.m_Choice == F_SodaExport.Format.none)
                return;


            // The previous export name is offered again as the default file name.
            saveFileDialog1.FileName = m_ExportFile;

            if (F1.m_Choice == F_SodaExport.Format.csvSemi)
            {
                saveFileDialog1.Filter = "*.csv|*.csv";
                separator = ";";
            }

            if (F1.m_Choice == F_SodaExport.Format.csvCol)
            {
                saveFileDialog1.Filter = "*.csv|*.csv";
                separator = ",";
            }

            if (F1.m_Choice == F_SodaExport.Format.csvTab)
            {
                saveFileDialog1.Filter = "*.csv|*.csv";
                separator = "\t";
            }
            if (F1.m_Choice == F_SodaExport.Format.xls)
            {
                saveFileDialog1.Filter = "*.xls|*.xls";
            }

            if (F1.m_Choice == F_SodaExport.Format.xlsx)
            {
                saveFileDialog1.Filter = "*.xlsx|*.xlsx";
            }

            // The MySQL and web exports return before the save dialog, so they never use the file
            // name.
            if (F1.m_Choice == F_SodaExport.Format.mySQL)
            {
                SODA.F_SodaExport.ExportToMySQL();
                return;
            }

            if (F1.m_Choice == F_SodaExport.Format.web_reference)
            {
                ExportWEB();
                return;
            }



            DataGridView dat = null;
            // The grid follows m_Table: t_logbook exports DGV2, and any other table exports DGV1.
            switch (m_Table)
            {
                case "t_data": dat = DGV1; break;
                case "t_logbook": dat = DGV2; break;
                default: dat = DGV1; break;
            }


            DialogResult ret = saveFileDialog1.ShowDialog();

            if (ret != DialogResult.OK)
                return;

            m_ExportFile = saveFileDialog1.FileName;

            switch (F1.m_Choice)
            {
                case F_SodaExport.Format.xlsx:
                    {
                        // The grid is written to a temporary CSV with ';' and then converted.
                        // separator is still ';' here, because only the CSV choices change it.
                        string temp1 = SoltiLib.SoltiFile.GetTempName("exportxls") + ".csv";
                        Err = SoltiLib.DGV.DGV_CopyToCSV2(temp1, dat, true, ";");
                        Err = SoltiLib.CExcelDoc.ConvertFromCsvToXls(temp1, m_ExportFile, separator);
                    }
                    break;
                case F_SodaExport.Format.csvSemi:
                case F_SodaExport.Format.csvCol:
                case F_SodaExport.Format.csvTab:
                    {
                        // A TEXT_ONLY value of 0 means none, so column 0 cannot be selected.
                        // Original values are saved by row index, written with a leading
                        // apostrophe, then put back, so the grid still shows unprefixed values.
                        int TextCol = CConfig.GetIntValue("COLUMN", "TEXT_ONLY", 0);
                        // The column is written with a leading ' and given back its values after.
                        object[] TextValues = new object[dat.Rows.Count];
                        if( TextCol != 0)
                        {
                            foreach (DataGridViewRow row in dat.Rows)
                            {
                                TextValues[row.Index] = row.Cells[TextCol].Value;
                                string str = Tools.ConvToString(row.Cells[TextCol].Value);
                                row.Cells[TextCol].Value = "'"+str;
                            }
                        }
                        Err = SoltiLib.DGV.DGV_CopyToCSV2(m_ExportFile, dat, true, separator);
                        if (TextCol != 0)
                            foreach (DataGridViewRow row in dat.Rows)
                                row.Cells[TextCol].Value = TextValues[row.Index];
                        // The file is copied to TEMP.csv and back through CSV_RemoveColumn, each
                        // time with column 0, so the result ends up at m_ExportFile again.
                        if (CConfig.Custom == CConfig.OEM.OEM_VISION) // La colonne id fait trainer excel
                        {
                            SoltiLib.SoltiFile.CSV_RemoveColumn(m_ExportFile, "TEMP.csv", 0);
                            SoltiLib.SoltiFile.CSV_RemoveColumn("TEMP.csv", m_ExportFile, 0);
                        }
                    }
                    break;
                case F_SodaExport.Format.xls:
                    {
                        // creates a log file from datagrid; col headers added; ; as separator
                        string temp2 = SoltiLib.SoltiFile.GetTempName("exportxls") + ".csv";
                        Err = SoltiLib.DGV.DGV_CopyToCSV2(temp2, dat, true, ";");
                        // creates excel file from csv with ; separator
                        Err = SoltiLib.CExcelDoc.ConvertFromCsvToXls(temp2, m_ExportFile, ";");
                    }
                    break;

            }

            // Err holds the code of the last call made. Only 0 shows the success message, and the
            // file is opened only when the user asked for it.
            if (Err == 0)
            {
                Local.MsgBox("Le fichier " + m_ExportFile + " a été créé avec succès",
                    "File " + m_ExportFile + " has been created");
                if (F1.m_OpenFile)
                {
                    Tools.Launcher(m_ExportFile, true);
                }

            }
        }
    }//end class UC_SODA
}//end namespace SODA
