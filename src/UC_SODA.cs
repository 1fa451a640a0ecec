/*
 * Shows a data grid of database records inside a Windows Forms user control, and adds login-based
 * rights, per-variant custom buttons and search combos that build SQL queries. Query text is built
 * from combo or search-field contents and then passed to RefreshFromDB or RefreshTable, which load
 * the grids through their binding sources. ManageRights must run before the rights bits are
 * useful, because SetControlRights reads m_Rights and hides whatever the logged-in user may not
 * use. The mode flags m_ModeData, m_ModeLogbook and m_ModeCustom decide which tables RefreshAll
 * reloads. The shared m_SODA helper is opened before each group of queries and closed after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Manager;
using SoltiLib;
using GsmLib;
using System.Data.OleDb;
using System.Linq;
using System.Threading;
using SoltiDoc;

namespace SODA
{
    public partial class UC_SODA : UC_Mother
    {
        /// <summary>
        /// Caption text that the constructor places in the title bar; ManageRights later appends
        /// the logged-in user name to it.
        /// </summary>
        private const string VERSION = "SoDa v3.61";
        public CLinePrinter2 LP = null;
        private const string ERROR_FILE = ".\\Error.txt";
        public int m_Limit1 = 0;
        public int m_Limit2 = 0;
        private const string M_XLS_FILE = ".\\input.xls";
        public const string FILE_DATA = ".\\GSM.mdb";
        private const string FILE_INI = ".\\GSM.ini";
        
        /// <summary>
        /// Static, so one value is shared by every instance of the control.
        /// </summary>
        public static int m_SelectedField = 0;
        private const int MAX_COLUMN = 150;
        private const int MAX_PRODUCTS_FREE = 30;
        public int m_IDContact = 0;
        private const string FILE_Altador = "AltadorSmart.csv";
        public static int checkEtat;


        /// <summary>
        /// In French, both the button captions and the tooltips are set; in English, only the
        /// tooltips are set, so the captions keep the text given at design time.
        /// </summary>
        private void SetMyToolTips()
        {
            if (Local.IsFrench())
            {
                this.button_Help.Text = "Aide";
                this.buttonNew.Text = "Nouveau";
                this.button_Export.Text = "Exporter";
                this.buttonPrint.Text = "Imprimer";
                this.button_Refresh.Text = "Rafraîchir";
                this.buttonToolBox.Text = "Outils";
                this.buttonSearch.Text = "Rechercher";
                this.buttonTotal.Text = "Total";
                this.buttonPrintCB.Text = "Etiquette";
                this.buttonMakeList.Text = "Liste";
                this.buttonPrintList.Text = "Imprime liste";
                // buttonScan and buttonBatch get a tooltip here but no caption, in either
                // language.
                TP.SetToolTip(this.button_Help, "Manuel et support");
                TP.SetToolTip(this.buttonNew, "Nouvel article");
                TP.SetToolTip(this.button_Export, "Exporter vers Excel");
                TP.SetToolTip(this.button_Refresh, "Rafraîchir l'affichage");
                TP.SetToolTip(this.buttonToolBox, "Outils\r\nCtrl: Outils expert");
                TP.SetToolTip(this.buttonPrint, "Imprime la fiche article");
                TP.SetToolTip(this.buttonScan, "Lecture code-barres");
                TP.SetToolTip(this.buttonBatch, "Déchargement lecteur code-barres");
                TP.SetToolTip(this.buttonMakeList, "Génère une liste d'étiquettes");
                TP.SetToolTip(this.buttonPrintList, "Imprime une liste d'étiquettes");
                TP.SetToolTip(this.buttonSearch, "Recherche un texte");
                TP.SetToolTip(this.buttonTotal, "Total des colonnes numériques");
                TP.SetToolTip(this.buttonPrintCB, "Imprime une étiquette");
            }
            else
            {
                TP.SetToolTip(this.button_Help, "Help functions");
                TP.SetToolTip(this.buttonNew, "New article");
                TP.SetToolTip(this.button_Export, "Export data to file");
                TP.SetToolTip(this.button_Refresh, "Refresh display");
                TP.SetToolTip(this.buttonToolBox, "Tools and settings\r\nCtrl: Advanced tools");
                TP.SetToolTip(this.buttonSearch, "Search specified pattern");
                TP.SetToolTip(this.buttonTotal, "Total of numerical column");
                TP.SetToolTip(this.buttonPrint, "Print product sheet");
                TP.SetToolTip(this.buttonPrintCB, "Print one label");
                TP.SetToolTip(this.buttonScan, "Read barcode");
                TP.SetToolTip(this.buttonBatch, "Upload barcode reader");
                TP.SetToolTip(this.buttonMakeList, "Create excel list of labels");
                TP.SetToolTip(this.buttonPrintList, "Print a list of labels");
            }
        }
        /// <summary>
        /// A field initializer runs before the constructor body, so TP already exists whenever
        /// SetMyToolTips is called.
        /// </summary>
        private ToolTip TP = SoltiDesign.MyToolTip();

        private string m_CSV_FILE = null;

        private bool m_FromXls = false;
        public bool m_Error = true;

        string SecondPrinter = CConfig.PdfPrinter;

        UC_CustomSearchBelvaVias uC_CustomBelvaVias;

        Dictionary<int, decimal> m_DrataTroPartialOutputs;
        Dictionary<int, decimal> m_DrataTroPartialNewQuantities;
        Dictionary<int, decimal> m_DrataTroUnitWeight;

        /// <summary>
        /// Missing.Value is the usual placeholder passed for omitted optional arguments in COM
        /// interop calls.
        /// </summary>
        object MSV = System.Reflection.Missing.Value;
        /// <summary>
        /// Shared database helper. Methods here call Open(null) before their queries and Close()
        /// after them.
        /// </summary>
        CSODALib m_SODA = new CSODALib();
        LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// Starting query and table name, both pointing at t_data.
        /// </summary>
        string m_LastRequest = "select * from t_data";
        string m_Table = "t_data";

        bool m_SuicideValid = false;
        public string m_LastRefresh = null;
        int m_lastSelectedLine = -1;

        /// <summary>
        /// Paths are relative to the current directory, under its TEMP folder.
        /// </summary>
        string m_FileComboSearch1 = ".\\TEMP\\SearchCombo1.txt";
        string m_FileComboSearch2 = ".\\TEMP\\SearchCombo2.txt";
        string m_FileComboSearch3 = ".\\TEMP\\SearchCombo3.txt";
        string m_FileComboRequest = ".\\TEMP\\RequestCombo.txt";

        string COMBO_CUSTOM_CYROTOR1 = "All";
        string COMBO_CUSTOM_CYROTOR2 = "In Pharmacy";
        string COMBO_CUSTOM_CYROTOR3 = "Destroyed";
        string COMBO_CUSTOM_CYROTOR4 = "Picked up";

        int c = 0;
        int m_DrataTroettes = 0;
        int m_ThermoPalettes = 0;
        /// <summary>
        /// RefreshAll skips clearing the search fields on the first data load and clears them on
        /// every later one.
        /// </summary>
        bool firstLoad = true;

        /// <summary>
        /// Thirty slots are allocated, but InitMultiStock fills at most the first twenty.
        /// </summary>
        CStarter[] m_Stocks = new CStarter[30];
        bool m_PrintLabel = true;
        string m_AutoStartRequest = null;
        string m_ExportFile = "";
        bool m_LoadingColWidth = false;
        bool checkMode = false;
        List<int> ListPositions = new List<int>();
        int errcount = 0;
        bool m_FirstLine = false;
        int m_ColPrintBarcode = -1;
        Form m_PhotoForm = null;
        bool m_firstLoad = true;
        string m_req_MachineLink = "";
        ToolTip m_ToolTip = new ToolTip();
        private IContainer components = null;

        protected DataGridView DGV1;
        public Button button_Export;
        private BindingSource bindingSource1;
        private BindingSource bindingSource2;
        private BindingSource bindingSource3;
        private Button button_Refresh;
        private OpenFileDialog openFileDialog1;
        private Button button_Help;
        private Button buttonScan;
        private Panel panelButtons;
        private Button buttonToolBox;
        private Button buttonTotal;
        private Button buttonNew;
        private Button buttonPrintCB;
        private OpenFileDialog openFileDialog2;
        private SaveFileDialog saveFileDialog1;
        private Button buttonPrintList;
        private Button buttonMakeList;
        private Button buttonBatch;
        private Button buttonPrint;
        private Label labelLineCounter;
        private ComboBox comboBoxMultiStock;
        private Button buttonCustom1;
        private Button buttonCustom2;
        private TabControl tabControl1;
        private TabPage tabPageData;
        private TabPage tabPageLogbook;
        private TabPage tabPage2;
        protected DataGridView DGV2;
        private System.Windows.Forms.Timer timer1;
        protected DataGridView DGV3;
        private Panel panelTimeSearch;
        private Label label2;
        private Label label1;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        private Button buttonPeriod;
        private UC_Search uC_Search11;
        private UC_Search uC_Search10;
        private UC_Search uC_Search9;
        private UC_Search uC_Search8;
        private UC_Search uC_Search7;
        private UC_Search uC_Search6;
        private UC_Search uC_Search5;
        private UC_Search uC_Search4;
        private UC_Search uC_Search3;
        private UC_Search uC_Search2;
        private UC_Search uC_Search1;
        private FlowLayoutPanel panelSearch2;
        private UC_Search uC_Search12;
        private FlowLayoutPanel panelSearch1;
        private ComboBox comboBoxSearch1;
        private CheckBox checkBoxSearchAnd;
        private CheckBox checkBoxSearchOr;
        private ComboBox comboBoxSearch2;
        private ComboBox comboBoxSearch3;
        private Button buttonSearch;
        private Button buttonMultiple;
        private ComboBox comboBoxCustom;
        private Panel panelTools;
        private Button buttonSoltiscan;
        private Panel panelTop;
        private Panel panelTabControl;
        private UC_Search uC_Search13;

        public UC_SODA()
        {
            InitializeComponent();
            this.Text = VERSION;
        }

        /// <summary>
        /// Tools.UpdateCombo runs before Tools.SaveComboBox writes the combo to FileName, so the
        /// saved state reflects the update.
        /// </summary>
        void RequestCombo(ComboBox CB, string FileName)
        {
            Tools.UpdateCombo(CB);
            Tools.SaveComboBox(CB, FileName);
        }



        /// <summary>
        /// Returns true, and shows a bilingual message, when the file is absent. A relative name is
        /// resolved against the current directory, which the message shows.
        /// </summary>
        bool FileMissing(string Name)
        {
            if (!File.Exists(Name))
            {
                Local.MsgBox("Le fichier " + Name + " est absent dans " + System.Environment.CurrentDirectory,
                    "File " + Name + " is  missing in " + System.Environment.CurrentDirectory);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only ever hides a control. A control that is already hidden stays hidden even when the
        /// bit is set.
        /// </summary>
        void SetControlRights(Control b, int bit)
        {
            if (!Tools.TestBit(m_Rights, bit)) b.Visible = false;
        }
        /// <summary>
        /// Asks until the password is accepted or the user chooses Exit. Then it stores the user
        /// and their rights and hides each control the rights do not allow.
        /// </summary>
        bool ManageRights()
        {
            CManager Login = new CManager();

            // The login data file and the dialog colours are set before any login call.
            Login.SetFileName("Common.dll");
            Login.SetColors(this.BackColor, this.buttonNew.BackColor);
            if (!Local.French()) Login.Set("Login", "User", "Password", "Change password", "Exit", "Display");
            if (CConfig.Trace) CLog.Trace("Ligne de commande: " + System.Environment.CommandLine);
            // The command line is split on spaces: token 1 is taken as the user and token 2 as the
            // password.
            string[] lignecmd = System.Environment.CommandLine.Split(' ');
            // A fast login needs at least three tokens and the FastLogin setting. Otherwise the
            // dialog is shown, and a return of 1 (Exit) ends the program at once, before the main
            // window is shown.
            if (lignecmd.Length > 2 && CConfig.FastLogin)
            {
                Login.SetUser(lignecmd[1]);
                Login.SetPassword(lignecmd[2]);
            }
            else
            {
                if (Login.ShowLogin() == 1) Environment.Exit(0);
            }
            // The title gets the user name whether the credentials came from the command line or
            // from the dialog.
            this.Text = this.Text + " " + Login.GetUser();
            if (CConfig.Trace) CLog.Trace("User: " + Login.GetUser());
            bool ok = Login.CheckPassword();
            bool exit = false;
            while (!ok)
            {
                // Each failed check shows the message and then shows the dialog again. The loop
                // ends on a correct password or on Exit.
                if (!ok) Local.MsgBox("Mot de passe incorrect", "Incorrect password");
                if (Login.ShowLogin() == 1)
                {
                    exit = true;
                    break;
                }
                ok = Login.CheckPassword();
                m_Rights = Login.GetRights();
            }
            // Exit in the dialog ends the program there too.
            if (exit) Environment.Exit(0);


            // Rights are read from the login object once the check has succeeded.
            if (ok) m_Rights = Login.GetRights();
            else Local.MsgBox("Mot de passe incorrect", "Incorrect password");

            // The user and the user list are stored in CConfig, where other code can read them.
            CConfig.LoginUser = Login.GetUser();
            CConfig.UserList = Login.GetUserList();
            // Bit map: 0 export, 1 scan, 2 batch, 3 and 4 the custom buttons, 5 new, 6 print. Bit
            // 7 covers both label buttons, 8 list printing, and bit 9 covers the toolbox and every
            // search control.
            SetControlRights(button_Export, 0);
            SetControlRights(buttonScan, 1);
            SetControlRights(buttonBatch, 2);
            SetControlRights(buttonCustom1, 3);
            SetControlRights(buttonCustom2, 4);
            SetControlRights(buttonNew, 5);
            SetControlRights(buttonPrint, 6);
            SetControlRights(buttonPrintCB, 7);
            SetControlRights(buttonMakeList, 7);
            SetControlRights(buttonPrintList, 8);
            SetControlRights(buttonToolBox, 9);
            SetControlRights(buttonSearch, 9);
            SetControlRights(comboBoxSearch2, 9);
            SetControlRights(comboBoxSearch1, 9);
            SetControlRights(checkBoxSearchOr, 9);
            SetControlRights(checkBoxSearchAnd, 9);

            // Any path that reaches this point returns true; a refused login ends the process
            // earlier instead.
            return true;
        }

        /// <summary>
        /// With a parent control, this only resizes and lays out. Without one, it reloads the grids
        /// according to the active mode and the configured variant.
        /// </summary>
        public override void RefreshAll(Control Mother = null)
        {
            if (Mother != null)
            {
                // The marker file picks the size. Without it, a 1000x700 parent gives 990x660 and
                // the colours are reapplied; with it, the control takes the parent's full size.
                if (!File.Exists(".\\version5.txt"))
                {
                    this.Width = Mother.Width - 10;
                    this.Height = Mother.Height - 40;
                    this.SetColors();
                }
                else
                {
                    this.Width = Mother.Width;
                    this.Height = Mother.Height;
                }
                MySize();
            }
            else
            {
                // For this variant in data mode, rows are filtered by the LOT chosen in the combo.
                // Choosing "TOUS" performs no refresh at all, so the grid keeps its current rows.
                if (m_ModeData && CConfig.Custom == CConfig.OEM.CYROTOR)
                {
                    String lot = comboBoxCustom.Text;
                    // Quotes are doubled before being placed in the literal, so a lot O'B becomes
                    // 'O''B'.
                    if (lot != "TOUS") RefreshFromDB("SELECT * FROM t_data WHERE LOT = '" + lot.Replace("'", "''") + "' ORDER by ID DESC");
                }
                else
                {
                    // The logbook and data checks are independent, so both tables can reload in a
                    // single call.
                    if (m_ModeLogbook == true)
                    {
                        RefreshFromDB("SELECT * FROM t_logbook");
                        if(CConfig.CUSTOM(CConfig.OEM.BELVAVIA)) ReformatDate_DorbeLix(DGV2);
                    }
                    if (m_ModeData == true)
                    {
                        // SetLastRefresh runs first because the query is built from m_LastRefresh.
                        // The trailing space separates it from an added WHERE.
                        SetLastRefresh();
                        string req = m_LastRefresh + " ";

                        if (CConfig.CUSTOM(CConfig.OEM.ZENVIZA))
                        {
                            // "ALL" in any letter case means no filter. Any other text, for
                            // example Open, adds WHERE STATUS = 'Open'.
                            if (comboBoxCustom.Text.ToUpper() != "ALL")
                                req += " WHERE STATUS = '" + comboBoxCustom.Text.Replace("'", "''") + "'";
                        }
                        RefreshFromDB(req);
                        if (CConfig.CUSTOM(CConfig.OEM.BELVAVIA))
                        {
                            // The search fields are cleared on every refresh except the first,
                            // then the dates in the grid are reformatted.
                            if (!firstLoad)
                            {
                                ClearSearch();
                                uC_CustomBelvaVias.ClearSearch();
                            }
                            firstLoad = false;
                            ReformatDate_DorbeLix(DGV1);
                        }
                    }
                    if (m_ModeCustom) RefreshFromDB("SELECT * FROM t_custom");
                    if (CConfig.Custom == CConfig.OEM.FENRALIO)
                        RefreshFromDB(verifEtat(uC_Search2.comboBox1.Text, uC_Search2.button1.Text));
                    if (CConfig.CUSTOM(CConfig.OEM.ALTADOR))
                    {
                        // Marks the current row as selected again after the reload.
                        if (DGV1.CurrentRow != null) DGV1.CurrentRow.Selected = true;
                    }
                    // Runs after every reload in this branch, including when no mode flag is set.
                    SetButtonsTab();
                }
            }
        }

        /// <summary>
        /// The match is a case-sensitive substring test on the column name. Every matching column
        /// is hidden, and none is ever shown again.
        /// </summary>
        private void HideColumn(string colNamePart)
        {
            foreach (DataGridViewColumn column in DGV1.Columns)
            {
                if (column.Name.Contains(colNamePart))
                {
                    column.Visible = false;
                }
            }
        }

        /// <summary>
        /// Builds a t_data query from the combo text. "&amp;" joins its two parts with OR, "|"
        /// joins them with AND, and "NOT" negates the text after it. For example, "A&amp;B" gives
        /// Condition(A) OR Condition(B). Text with none of these returns the whole table.
        /// </summary>
        public string verifEtat(string combotext, string buttonText)
        {
            // Only the first two parts of a split are used, so "A&B&C" ignores C. The text is
            // tested for & before |, so a text holding both symbols is joined with OR.
            string[] verif;
            if ((combotext.Contains("&")))
            {
                verif = combotext.Split('&');
                return "SELECT * from t_data WHERE " + uC_Search2.Condition(buttonText, verif[0]) + " OR " + uC_Search2.Condition(buttonText, verif[1]);
            }
            else if ((combotext.Contains("|")))
            {
                verif = combotext.Split('|');
                return "SELECT * from t_data WHERE " + uC_Search2.Condition(buttonText, verif[0]) + " AND " + uC_Search2.Condition(buttonText, verif[1]);
            }
            else if ((combotext.Contains("NOT")))
            {
                // The value is the text after the word NOT.
                verif = combotext.Split(new string[] { "NOT" }, StringSplitOptions.None);
                // "NOT X" gives " X", which is trimmed to X. Any text containing the letters NOT,
                // even inside a word, takes this branch.
                return "SELECT * from t_data WHERE NOT " + uC_Search2.Condition(buttonText, verif[1].Trim());
            }
            else
                return "SELECT * FROM t_data";
        }

        /// <summary>
        /// Each call adds another 100 pixels to panelSearch1, so repeated calls keep widening it.
        /// </summary>
        void SetColors() 
        {
            CConfig.ChangeAppearance(this);
            panelSearch1.Width += 100;
        }
        /// <summary>
        /// Set only when the ini file opened successfully.
        /// </summary>
        bool m_InitMultiStockDone = false;

        /// <summary>
        /// Reads Stock01 to Stock20 from the ini file one directory up, stopping at the first entry
        /// whose ButtonText is null. The entry whose directory equals the current directory becomes
        /// the selected text.
        /// </summary>
        void InitMultiStock()
        {
            int ret = CStarter.Open("..\\multistock.ini");
            if (ret != 0) MessageBox.Show("Pas de fichier Multistock.ini");
            else
            {
                string oldpath = System.Environment.CurrentDirectory;
                for (int i = 0; i < 20; i++)
                {
                    // For i = 0, the key is "Stock01"; the "00" format pads the number to two
                    // digits.
                    m_Stocks[i] = CStarter.GetParam("Stock" + (i + 1).ToString("00"));
                    string name = m_Stocks[i].ButtonText;
                    if (name == null) break;
                    comboBoxMultiStock.Items.Add(name);
                    if (oldpath == m_Stocks[i].Directory) comboBoxMultiStock.Text = name;
                }
                m_InitMultiStockDone = true;
            }
        }
        /// <summary>
        /// Clamps the configured index into the column range. For example, with NbCol 40, a setting
        /// of 55 gives 39, and a missing or negative setting gives -1.
        /// </summary>
        int GetColumn(string label)
        {
            int col = CConfig.GetIntValue("COLUMN", label, -1);
            if (col >= Format.NbCol) return Format.NbCol - 1;
            else if (col < 0) return -1;
            return col;
        }

        /// <summary>
        /// A null caption hides its button. Search shows or hides the third search combo.
        /// </summary>
        void CustomVisible(string tx1, string tx2, bool Search)
        {
            buttonCustom1.Visible = tx1 != null;
            buttonCustom1.Text = tx1;
            buttonCustom2.Visible = tx2 != null;
            buttonCustom2.Text = tx2;
            this.comboBoxSearch3.Visible = Search;
        }
        void DisplayIXDARIO()
        {
        }

        /// <summary>
        /// Chooses the custom button captions for the configured variant. The SODA/CUSTOM setting
        /// checked after the switch overrides whatever the switch set.
        /// </summary>
        void ShowCustomButtons()
        {
            switch (CConfig.Custom)
            {
                case CConfig.OEM.IXVIREN:
                case CConfig.OEM.JALTARIO:
                    CustomVisible("Entrée", "Sortie", true);
                    break;
                case CConfig.OEM.DORRANOR:
                    CustomVisible("Facture", null, true);
                    break;
                case CConfig.OEM.FENVODOR:
                case CConfig.OEM.SAGE_FENVODOR:
                    CustomVisible("Export GAMME FENVODOR", null, true);
                    break;
                case CConfig.OEM.NORRITO:
                    CustomVisible("Print Excel", null, true);
                    break;
                case CConfig.OEM.MELRAVIK:
                    CustomVisible(null, null, true);
                    break;
                case CConfig.OEM.GARDATRO:
                    CustomVisible("Importer", "Couper", true);
                    break;
                case CConfig.OEM.FGPTACH:
                case CConfig.OEM.DRATATRO:
                    CustomVisible("Livraison", "Création par code barre", true);
                    break;
                case CConfig.OEM.EVLALOR:
                case CConfig.OEM.VULCAIN:
                    CustomVisible("Import", "Synthèse", true);
                    break;
                case CConfig.OEM.SOLNOFEN:
                case CConfig.OEM.SOLNOFEN_DESIGN:
                    CustomVisible("SOLNOFEN Synthèse", "SOLNOFEN Import", true);
                    // For these variants the third tab is renamed and the button images are
                    // removed, leaving text-only buttons.
                    tabPage2.Text = "Anomalies";
                    buttonCustom1.Image = null;
                    buttonCustom2.Image = null;
                    break;
                case CConfig.OEM.DALDARO:
                    CustomVisible(null, null, true);
                    tabPage2.Text = "Compta";
                    buttonCustom1.Image = null;
                    buttonCustom2.Image = null;
                    break;
                case CConfig.OEM.NORVIVIO:
                    CustomVisible(null, "Couper", true);
                    break;
                case CConfig.OEM.BELVAVIA:
                case CConfig.OEM.DORBELIX:
                    CustomVisible("Sortie", null, true);
                    break;
                case CConfig.OEM.ALTADOR:
                    CustomVisible("Comparer", null, false);
                    break;
                case CConfig.OEM.MELMEZA:
                case CConfig.OEM.LA_FACTORY_PLEIN_AIR:
                case CConfig.OEM.GRASS_UNIVERSE:
                    // Depends on m_ModeData, so the mode must be set before this runs.
                    if (m_ModeData) CustomVisible("Sortie", "Découpe", true); else CustomVisible(null, null, false);
                    break;
                case CConfig.OEM.ALVORIA:
                case CConfig.OEM.ZALVIRIO:
                    CustomVisible("Nouvel\r\ninventaire", null, false);
                    break;
                case CConfig.OEM.SOLVIMEX:
                case CConfig.OEM.EVVADEX:
                case CConfig.OEM.BRAVEVIA:
                case CConfig.OEM.PELVEVIO:
                    CustomVisible(null, "Découpe", true);
                    break;
                case CConfig.OEM.OBMEVIO:
                    CustomVisible("Sortie", "Découpe", true);
                    break;
                default:
                    CustomVisible(null, null, false);
                    break;
            }
            // Runs after the switch, so this setting replaces the captions chosen above.
            if (CConfig.GetValue("SODA", "CUSTOM", null) == "ARMOR") CustomVisible("ARMOR", null, false);
        }

        /// <summary>
        /// Asks for confirmation with the number of selected rows, then deletes each row by the ID
        /// in cell 0. It stops at the first nonzero return, reports a partial count, and always
        /// refreshes afterwards.
        /// </summary>
        void DeleteLines()
        {
            int ret = 0;
            int count = 0;
            int todel = DGV1.SelectedRows.Count;
            bool reply = Local.MyQuestion(this, "Supprimer " + todel.ToString() + " ligne(s)", "Delete " + todel.ToString() + " line(s)", false);
            if (!reply) return;
            m_SODA.Open(null);
            foreach (DataGridViewRow dgvr in DGV1.SelectedRows)
            {
                // The cell must hold a boxed int. Any other type throws InvalidCastException
                // before the uint conversion.
                uint ID = (uint)((int)dgvr.Cells[0].Value);
                ret = m_SODA.Delete("t_data", ID);
                if (ret != 0)
                {
                    break;
                }
                count++;
            }
            m_SODA.Close();
            // Example: with 5 rows selected and a failure on the third, count is 2 and the message
            // says that only 2 lines were deleted.
            if (count != todel)
                Local.MsgBox("Supprimé " + count.ToString() + " lignes seulement",
                " deleted only " + count.ToString() + " lines");
            RefreshAll();
        }

        /// <summary>
        /// Opens no form itself; it calls NewSodaBase(true) on a new toolbox instance.
        /// </summary>
        void CustomEvlalorImport()
        {
            F_ToolBox2 toolbox = new F_ToolBox2();
            toolbox.NewSodaBase(true);
        }

        /// <summary>
        /// Builds LIKE filters from search fields 4, 8 and 9, reloads the grid and then runs Total.
        /// An empty field becomes '%%', which matches any non-null value.
        /// </summary>
        void CustomEvlalorSynthese()
        {
            string req = "SELECT * from t_data ";
            req += "WHERE N_AFFAIRE like '%" + uC_Search4.GetText().Replace("'", "''") + "%'";
            req += "AND CODE_ANALYTIQUE like '%" + uC_Search8.GetText().Replace("'", "''") + "%'";
            req += "AND CODE_OUVRAGE like '%" + uC_Search9.GetText().Replace("'", "''") + "%'";
            RefreshFromDB(req);
            Total();
        }

        /// <summary>
        /// The request ends in "WHERE column", for the search control to complete; the control is
        /// 100 wide. A table other than t_data or t_logbook leaves the control unset.
        /// </summary>
        private void InitCombo(UC_Search combo, int col, string table = "t_data")
        {
            string CB_text = Format.NameCol(col, table);
            if (table == "t_data")
                combo.Set(CB_text, "SELECT * FROM " + table + " WHERE " + CB_text, RefreshFromDB, 100);
            if (table == "t_logbook")
                combo.Set(CB_text, "SELECT * FROM " + table + " WHERE " + CB_text, RefreshFromDB, 100);

        }
        /// <summary>
        /// Clears the grid rows, then reloads the whole of t_data.
        /// </summary>
        private void CompoObmevio()
        {
            List<int> rowsToRemove = new List<int>();
            foreach (DataGridViewRow row in DGV1.Rows)
                rowsToRemove.Add((int)row.Cells[0].Value);
            DGV1.Rows.Clear();
            RefreshFromDB("SELECT * FROM t_data");

        }
        /// <summary>
        /// Lists the components of the composition in search field 6, and one level deeper those of
        /// each component that is itself a composition.
        /// </summary>
        private void RefreshRecursiveCompoObmevio()
        {
            // Only two levels are read. Components of second-level components are not followed.
            // One connection serves every query.
            String compo = uC_Search6.GetText();
            m_SODA.Open(null);
            string req = "SELECT composant from t_compos WHERE composition = '" + compo.Replace("'", "''") + "'";
            List<string> bloc = m_SODA.GetMyStringList(req);
            List<string> tmp = new List<string>();
            foreach (string code in bloc)
            {
                if (m_GSM.IsCompo(code))
                {
                    req = "SELECT composant from t_compos WHERE composition = '" + code.Replace("'", "''") + "'";
                    tmp.AddRange(m_SODA.GetMyStringList(req));
                }
            }
            m_SODA.Close();
            bloc.AddRange(tmp);
            bool first = true;
            // The OR terms are appended after "WHERE ". An empty component list selects no row.
            req = "SELECT * FROM t_data WHERE ";
            // "1=0" keeps the WHERE clause valid when the component list is empty.
            if (bloc.Count == 0) req += "1=0";
            foreach (string code in bloc)
            {
                if (!first) req += " OR ";
                first = false;
                // With components A and B, the query becomes WHERE CodeBarres = 'A' OR CodeBarres
                // = 'B'.
                req += " CodeBarres = '" + code.Replace("'", "''") + "'";
            }
            RefreshTable(bindingSource1, DGV1, req);
        }
        /// <summary>
        /// When Ctrl is held, the recursive listing runs from search field 6 and req is ignored.
        /// Otherwise the composition code is the text between the first and second % of req.
        /// </summary>
        public void RefreshCompo(string req)
        {
            if (Tools.ControlKeyPressed())
            {

                RefreshRecursiveCompoObmevio();
            }
            else
            {
                // For "... LIKE '%X12%'", part 1 is X12. A request with no % returns without
                // changing the grid.
                string[] splitreq = req.Split('%');
                if (splitreq.Length < 2) return;
                string compo = splitreq[1];
                string request = "SELECT t_data.* from t_data, t_compos WHERE t_compos.composant = t_data.CodeBarres AND  composition = '" + compo.Replace("'", "''") + "'";

                RefreshTable(bindingSource1, DGV1, request);
            }
        }

        /// <summary>
        /// Opens a modeless form that receives the same m_GSM and m_SODA instances this control
        /// uses.
        /// </summary>
        void BarCodePalletCreation()
        {
            Soda.F_CreateFromBarcodesDratatro f1 = new SODA.Soda.F_CreateFromBarcodesDratatro();
            f1.Set(m_GSM, m_SODA);
            f1.Show();

        }

        /// <summary>
        /// Same as InitCombo for t_data, but with a control width of 80.
        /// </summary>
        private void InitComboSmall(UC_Search combo, int col)
        {
            string CB_text = Format.NameCol(col, "t_data");
            combo.Set(CB_text, "SELECT * FROM t_data WHERE " + CB_text, RefreshFromDB, 80);
        }
    }

}
