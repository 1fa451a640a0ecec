/*
 * Handles the stock grid's label lists, printing, cell colours, photos, totals and CSV export.
 * Button and grid handlers open CConfBC or the m_SODA connection around each query, build SQL text
 * from grid values and configured column names, and then reload DGV1, print through PrintLib or
 * LP, or write a file. dataGridView1_CellPainting sends each data cell to LogbookPaint or
 * DataPaint, depending on m_ModeLogbook, and many actions branch on CConfig.Custom. The standard
 * print path first fills ListPositions and m_ColPrintBarcode from the [PRINT] settings and resets
 * LP and m_FirstLine. Only then does it call PrintList for the header and for each selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;

using System.Data.OleDb;
using SoltiLib;
using SoltiDoc;
using Manager;
using GsmLib;
using System.Windows;
using System.Drawing.Printing;

using ListSTR = System.Collections.Generic.List<string>;
using CConfig = SoltiLib.CConfig;
using System.Resources;


namespace SODA
{
    public partial class UC_SODA : UC_Mother
    {

        /// <summary>
        /// Builds a SELECT on t_data from either the search text in comboBoxSearch1 or the IDs of
        /// the selected rows, loads the result into DGV1, and offers to export the displayed rows
        /// as CSV. A checked AND/OR search box only shows a warning; the method then goes on with
        /// the single search text.
        /// </summary>
        private void buttonMakeList_Click(object sender, EventArgs e) {
            string cmd = "";
            if(checkBoxSearchAnd.Checked || checkBoxSearchOr.Checked)
                Local.MsgBox("Pas de recherche combinée pour les étiquettes",
                                 "No combined search for label list");
            // A non-zero result stops the handler before any query is built; CConfBC.m_Format,
            // which is read further down, is only used after this call succeeds.
            int ret = CConfBC.Open(FILE_INI);
            if(ret != 0) return;

            // The query below reads indexes 0 to 11: the list holds at least twelve column names.
            ListSTR listColName = GetColumnsFormLabel();

            // The quantity column name is only used in the select list when m_Format is 2.
            String qty = Format.NameCol(Format.ColQty,"t_data");
            
            string msg = "Do you want to create the list of all labels";
            if(Local.French()) msg = "Voulez-vous créer la liste de toutes les étiquettes";

            // A non-empty search text changes the question from all labels to labels containing
            // that text.
            if(Tools.IsValidString(comboBoxSearch1.Text)) {
                msg = "Do you want to create the list of labels containing ";
                if (Local.French()) msg = "Voulez-vous créer la liste des étiquettes contenant ";
            }

            // Yes searches by text and no falls through to the selection branch, so this one
            // question picks between the two modes. With empty search text the pattern below
            // becomes '%%', which in standard SQL LIKE matches any non-null value.
            bool resp = SoltiLib.Local.MyQuestion(this, msg + comboBoxSearch1.Text+ " ?", false);
            if(resp) {
                // Single quotes are doubled so the search text stays inside the SQL literal; for
                // example O'Neil becomes '%O''Neil%'.
                string endCmd = " LIKE '%" + comboBoxSearch1.Text.Replace("'", "''") + "%' ";
                // With m_Format 2, columns 3 and 4 are joined into one result column with four
                // spaces between them, and the quantity is appended. That gives five result
                // columns instead of four.
                if(CConfBC.m_Format == 2) //Galia 2
                    cmd = "Select " + listColName[0] + "," + listColName[1] + "," + listColName[2] + "," + listColName[3] + "+ '    ' + " + listColName[4] + "," + qty + " from t_data ";
                else //Galia 1
                    cmd = "Select " + listColName[0] + "," + listColName[1] + "," + listColName[2] + "," + listColName[3] + " from t_data ";

                // All twelve columns are tested with the same pattern and the tests are joined
                // with OR, so a row is listed when any of them contains the text.
                cmd += " WHERE (" + listColName[0] + endCmd + ")";
                cmd += " OR (" + listColName[1] + endCmd + ")";
                cmd += " OR (" + listColName[2] + endCmd + ")";
                cmd += " OR (" + listColName[3] + endCmd + ")";
                cmd += " OR (" + listColName[4] + endCmd + ")";
                cmd += " OR (" + listColName[5] + endCmd + ")";
                cmd += " OR (" + listColName[6] + endCmd + ")";
                cmd += " OR (" + listColName[7] + endCmd + ")";
                cmd += " OR (" + listColName[8] + endCmd + ")";
                cmd += " OR (" + listColName[9] + endCmd + ")";
                cmd += " OR (" + listColName[10] + endCmd + ")";
                cmd += " OR (" + listColName[11] + endCmd + ")";

                bool multiple = false;
                if(CConfBC.m_Format == 2) // Galia 2
                    multiple = SoltiLib.Local.MyQuestion(this, "Etiquette multiples (OUI)\r\nUne étiquette par ligne (NON)\r\n",
                                                               "One label per unit (YES)\r\nOne label per line (NO)\r\n", false);
             }else{ 
                // Check that multiple lines are selected
                int no = DGV1.SelectedRows.Count;
                bool bFirst = true;
                // With no selected row nothing is queried, shown or exported.
                if(no<1) return;

                resp = SoltiLib.Local.MyQuestion(this, "Voulez-vous créer une liste d'étiquettes de tous les produits sélectionnés ?",  
                                             "Do you want to create a list of labels foreach selected product ?", false);
                if(resp) {
                    // This branch always selects four columns, whatever m_Format is.
                    cmd = "Select " + listColName[0] + "," + listColName[1] + "," + listColName[2] + "," + listColName[3] + " from t_data ";
                    // The first selected row opens the WHERE clause and each later row adds OR.
                    // For example, rows with IDs 4 and 9 give WHERE ID=4 OR ID=9. Cells[0] of each
                    // row is used as its ID.
                    foreach (DataGridViewRow row in this.DGV1.SelectedRows) {
                        if(bFirst) {
                            cmd += " WHERE ";
                            bFirst = false;
                        }else{
                            cmd += " OR ";
                        }
                        cmd += "ID=" + row.Cells[0].Value.ToString();
                    }
                } else return;
            }

            // The grid is reloaded from the built query while m_SODA is open.
            m_SODA.Open();
            RefreshFromDB(cmd);            
            m_SODA.Close();
            
            // All rows are selected before DGV1 is handed to ExportCSV2.
            DGV1.SelectAll();
            // The save dialog can change the process's current directory, so it is saved and
            // restored. Export_SAGE_SMEE writes a relative path and GetImageFromServer builds its
            // path from Environment.CurrentDirectory, and both rely on it.
            string oldFolder = System.Environment.CurrentDirectory;
            saveFileDialog1.Filter = "*.csv|*.csv";
            DialogResult res = saveFileDialog1.ShowDialog();
            System.Environment.CurrentDirectory = oldFolder;
            if(res == DialogResult.OK) 
                DGV.ExportCSV2(false, saveFileDialog1.FileName, DGV1);
            m_LastFile = saveFileDialog1.FileName;
        }
        /// <summary>
        /// Prints the label list. Holding Ctrl while clicking passes false to OpenList, otherwise
        /// true. A non-zero result from OpenList shows an error and skips printing.
        /// </summary>
        private void buttonPrintList_Click(object sender, EventArgs e) {
            int ret = CConfBC.Open(FILE_INI);
            if(ret!=0) return ;
            bool all = ((ModifierKeys & Keys.Control) == Keys.Control);
            ret = OpenList(!all);
            if(ret!=0) {
                MessageBox.Show("Impossible d'ouvrir la liste d'étiquettes");
                return;
            }
            CSodaLabel.PrintLabels();
        }
        /// <summary>
        /// Gives an EAN and image URLs to every t_data row whose EAN is empty, using the lot chosen
        /// in comboBoxCustom. The IDs are read and the connection closed before the user is asked.
        /// A second connection then runs one UPDATE per ID and stops at the first failure, after
        /// showing the failing SQL.
        /// </summary>
        private void PremiereVision() 
        {
            int i;
            int ret = m_SODA.Open();
            if(ret!=0) {
                m_SODA.Error();
                return;
            }
            // ExecuteReader returns one object per matching ID; a null result is taken to mean
            // there is no product without an EAN.
            List<object> ids = m_SODA.ExecuteReader("SELECT ID from t_data WHERE EAN=''");
            m_SODA.Close();
            if(ids == null) {
                System.Windows.Forms.MessageBox.Show("Aucun produit sans EAN");
                return;
            }
            bool resp = Local.MyQuestion(this,"Voulez-vous étiquetter "+ids.Count.ToString()+" produits ? ", false);
            if(!resp) return;

            // Values come from the [PREMIERE_VISION] section, and each falls back to the default
            // shown when its key is missing.
            string URL = CConfig.GetValue("PREMIERE_VISION", "URL", "http://photos.example/");
            int imageNb = CConfig.GetIntValue("PREMIERE_VISION", "IMAGE_NB", 3);
            string imageName = CConfig.GetValue("PREMIERE_VISION", "IMAGE_NAME", "Image_");
            string EANcodePrefix = CConfig.GetValue("PREMIERE_VISION", "EAN", "3333");
            string lot = comboBoxCustom.Text;
            // The TOUS entry names no single lot, so the method stops before any update.
            if(lot == "TOUS") {
                System.Windows.Forms.MessageBox.Show("Selectionnez un lot");
                return;
            }
            // Convert.ToInt16 throws when the lot text is not a number or falls outside the Int16
            // range.
            int nlot = System.Convert.ToInt16(lot);

            m_SODA.Open();
            foreach (object o in ids) {
                // Unboxing with (int) needs the ID column to come back as a boxed Int32.
                int id = (int)o;
                // The EAN is the prefix plus lot*1000+ID, padded to eight digits. For example,
                // prefix 3333, lot 12 and ID 45 give 12045, so the EAN is 333300012045.
                string EAN = EANcodePrefix + (nlot*1000+id).ToString("00000000");
                string cmd = "UPDATE t_data SET ";
                cmd += "EAN = '" + EAN + "' ";
                // Adds one image column per number from 1 to imageNb. With image name Image_ and
                // EAN E, column Image_2 is set to URL + E + "_2.jpg".
                for(i=0;i<imageNb;i++) {
                    string imageNum = (i+1).ToString();
                    string URL2 = URL + EAN + "_" + imageNum + ".jpg";
                    cmd += "," + imageName + imageNum + " ='"+URL2+"'";
                }
                cmd += "WHERE ID=" + id.ToString();
                ret = m_SODA.NonQuery(cmd);
                if(ret!=0) {
                    System.Windows.Forms.MessageBox.Show(cmd);
                    m_SODA.Error();
                    break;
                }
            }
            m_SODA.Close();
        }
        /// <summary>
        /// For CConfig.OEM.DORRABEX this runs PremiereVision. Otherwise it opens the batch form
        /// with the current rights, but returns without refreshing when Format.Barcode is null.
        /// Both other paths end with a full refresh.
        /// </summary>
        private void buttonBatch_Click(object sender, EventArgs e) {
            if(CConfig.Custom == CConfig.OEM.DORRABEX){
                PremiereVision();
            }else{
                if(Format.Barcode == null) return;
                F_BatchSODA F = new F_BatchSODA();
                F.SetRights(UC_Mother.m_Rights);
                F.ShowDialog();
            }
            RefreshAll(null);
        }
        /// <summary>
        /// Colours a logbook row by the text in its LogType cell. Rows with three or fewer cells,
        /// and types not listed, keep the default style.
        /// </summary>
        private void LogbookPaint(int y, DataGridViewCellPaintingEventArgs e) {
            if (y < 0) return;
            DataGridViewRow dataRow = DGV2.Rows[y];
            if (dataRow != null && dataRow.Cells.Count > 3) {
                switch ((string)dataRow.Cells["LogType"].Value) {
                    case "Input": e.CellStyle.BackColor = Color.Lime; break;
                    case "New": e.CellStyle.BackColor = Color.Yellow; break;
                    case "Output": e.CellStyle.BackColor = Color.Orange; break;
                    case "Change": e.CellStyle.BackColor = Color.Aqua; break;
                }
            }
        }
        /// <summary>
        /// Maps the exact, case-sensitive colour name in the cell to a back colour. For the two
        /// dark colours the text also turns white so it stays readable. Any other text leaves the
        /// style unchanged.
        /// </summary>
        private void ColorColCalmeTias(DataGridViewCellPaintingEventArgs myCell) {
            string txt = Tools.ConvToString(myCell.Value);
            switch(txt) {
                case "ORANGE"       : myCell.CellStyle.BackColor = Color.Orange; break;
                case "BLEU"         : myCell.CellStyle.BackColor = Color.Blue; break;
                case "ROUGE"        : myCell.CellStyle.BackColor = Color.Red; break;
                case "VERT"         : myCell.CellStyle.BackColor = Color.Green; break;
                case "NOIR"         : 
                    myCell.CellStyle.BackColor = Color.Black;
                    myCell.CellStyle.ForeColor = Color.White;
                    break;
                case "JAUNE"        : myCell.CellStyle.BackColor = Color.Yellow; break;
                case "ROSE"         : myCell.CellStyle.BackColor = Color.MistyRose; break;
                case "GRIS"         : myCell.CellStyle.BackColor = Color.Gray; break;
                case "VIOLET"       : myCell.CellStyle.BackColor = Color.MediumPurple; break;
                case "BLEU CIEL"    : myCell.CellStyle.BackColor = Color.AliceBlue; break;
                case "BLEU FONCE"   : 
                    myCell.CellStyle.BackColor = Color.DarkBlue;
                    myCell.CellStyle.ForeColor = Color.White;
                    break;
            }
        }
        /// <summary>
        /// Picks a data cell's back colour by which configured status column it is in. ColStatus1
        /// always uses the workflow colour with table 1; ColStatus2 and ColStatus3 apply
        /// per-customer rules and otherwise fall back to the workflow colour. The checks are
        /// separate ifs, so a column matching several settings gets each rule in turn and the last
        /// colour set wins.
        /// </summary>
        private void DataPaint(int x, int y, DataGridViewCellPaintingEventArgs e) {
            int n = 0;

            if(x == Format.ColStatus1) {
                n = CWorkFlow.ColoredCell(DGV1, x, y);
                e.CellStyle.BackColor = CWorkFlow.GetColorFromNum(n, 1);
            }
            if(x == Format.ColStatus2) {
                switch(CConfig.Custom) {
                    case CConfig.OEM.PELVEVIO :
                        // The bands are tested in order and a later test overrides an earlier one.
                        // For example, 5 is first set to Orange (below 50) and then to MistyRose
                        // (below 10); 30 stays Orange, 50 is Lime and 70 is LightBlue.
                        decimal diff = Tools.ConvToDecimal(DGV1.Rows[y].Cells[x].Value);
                        if(diff == 50) e.CellStyle.BackColor = Color.Lime;
                        if(diff >  50) e.CellStyle.BackColor = Color.LightBlue;
                        if(diff <  50) e.CellStyle.BackColor = Color.Orange;
                        if(diff <  10) e.CellStyle.BackColor = Color.MistyRose;
                        break;
                    default :
                        n = CWorkFlow.ColoredCell(DGV1, x, y);
                        e.CellStyle.BackColor = CWorkFlow.GetColorFromNum(n, 2);
                        break;
                }
            }
            if(x == Format.ColStatus3) {
                switch(CConfig.Custom) {
                    case CConfig.OEM.ZALRITRO:
                        // BIO is a case-sensitive substring match anywhere in the cell text.
                        if(DGV1.Rows[y].Cells[x].Value.ToString().Contains("BIO"))
                            e.CellStyle.BackColor = Color.Lime;
                        break;
                    case CConfig.OEM.PELVEVIO:
                        decimal s =  Tools.ConvToDecimal(DGV1.Rows[y].Cells[x].Value);
                        // 5 and above gives LightBlue and below 5 gives AliceBlue, so every
                        // converted value gets one of the two.
                        if(s >=  5) e.CellStyle.BackColor = Color.LightBlue;
                        if(s <   5) e.CellStyle.BackColor = Color.AliceBlue;  
                        break;
                    case CConfig.OEM.CALMETIA:
                        ColorColCalmeTias(e);
                        break;
                    default :
                        n = CWorkFlow.ColoredCell(DGV1, x, y);
                        e.CellStyle.BackColor = CWorkFlow.GetColorFromNum(n, 3);
                        break;
                }
            }
            // In inventory mode the quantity column turns Lime when GetCellColor2 returns true for
            // that cell.
            if(CConfig.Inventaire) {
                if(x == Format.ColQty) {
                    if(CWorkFlow.GetCellColor2(DGV1, x, y))
                        e.CellStyle.BackColor = Color.Lime;
                }
            }
        }
        /// <summary>
        /// Header cells have index -1 on one axis and are skipped here, so both paint helpers only
        /// receive data cell coordinates.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            int y = e.RowIndex;
            if (y < 0) return;
            int x = e.ColumnIndex;
            if (x < 0) return;
            if (m_ModeLogbook) LogbookPaint(y, e);
            else DataPaint(x, y, e);
        }
        /// <summary>
        /// Places one printed line of cells into LP. Cell n goes to horizontal position
        /// ListPositions[n], and -1 hides that cell. The rightmost position used decides where the
        /// barcode column goes. errcount is a field compared before it is incremented, so the fifth
        /// missing-position warning since it was last zero returns 1 and leaves the line
        /// unfinished.
        /// </summary>
        private int PrintList(List<string> Lst, bool trace = false) {
            int maxpos = 0;
            int n = 0;
            foreach (string txt in Lst) {
                if (trace) MessageBox.Show(txt);
                if (n >= ListPositions.Count) {
                    MessageBox.Show("Settings missing for column " + n.ToString());
                    if (errcount++ > 3) 
                        return 1;
                } else {
                    int pos = ListPositions[n];
                    if (pos != -1) LP.AddTextX(pos, Tools.ConvToString(txt), false);
                    if (pos > maxpos) maxpos = pos;
                }
                n++;
            }
            // With a barcode column configured, the first line (the header) gets a caption 200
            // units right of the rightmost column. Later lines get a barcode image of that row's
            // cell at the same place. m_FirstLine is cleared after the first line.
            if(m_ColPrintBarcode!= -1) {
                if(m_FirstLine) 
                    LP.AddTextX(maxpos + 200, "Code-Barres", false );
                else {
                    Bitmap bmp = PrintLib.PrepareBarcode(Lst[m_ColPrintBarcode], 100, 20);
                    LP.AddImageX(maxpos + 200, bmp);
                }
                m_FirstLine = false;
            }
            // Two empty lines end each record to space the rows on paper.
            LP.AddLine("", false);
            LP.AddLine("", false);
            return 0;
        }

        /// <summary>
        /// Sets DefaultPrinter as the printer before the grid is printed through PrintLib.
        /// </summary>
        public void Print() {
            PrintLib.SetMyDefaultPrinter(DefaultPrinter);
            PrintLib.PrintBordereauSoda2(DGV1);
        }

        /// <summary>
        /// With at least one selected row, prints according to the customer setting. ZALRITRO
        /// offers pallet sheet, summary or Excel output, and the standard path lays out the
        /// selected rows column by column with LP. With no selection the handler does nothing.
        /// </summary>
        private void buttonPrint_Click_1(object sender, EventArgs e) {
            bool all = false;

            if (DGV1.SelectedRows.Count > 0) {
                if(CConfig.CUSTOM(CConfig.OEM.IXNOVEL)) {
                    int ret = 0;
                    if(ret != 0) MessageBox.Show("Erreur lors de l'impression du bon de livraison.");
                } else if(CConfig.Custom == CConfig.OEM.ZALRITRO) {
                    SoltiSelectForm form = new SoltiSelectForm();
                    form.SetColors(this.BackColor);
                    form.Set(new List<string> {
                        "Fiche palette",
                        "Synthèse",
                        "Excel",
                    });
                    form.ShowDialog();
                    // The answer is compared with the same texts given to Set; any other answer
                    // prints nothing.
                    switch(form.GetString()) {
                        case "Fiche palette": 
                            List<string> liste = new List<string>();
                            int n = -1;
                            // Until the user accepts, each row asks whether to print the remaining
                            // rows at once, with a falling count: 3 selected rows ask about 3,
                            // then 2, then 1. Accepting sets PrintLib.m_impressionDratatro and
                            // stops the questions. Every row is still passed to PaletteDratatro
                            // one at a time.
                            foreach (DataGridViewRow row in this.DGV1.SelectedRows) {
                                if (!all) {
                                    n++;
                                    int no = DGV1.SelectedRows.Count - n;
                                    bool resp = Local.MyQuestion(this, "Voulez-vous imprimer "+ no.ToString()+" palettes en une fois ?", false);
                                    if(resp) {
                                        PrintLib.m_impressionDratatro = true;
                                        all = true;
                                    }
                                }
                                // The row's cells are passed as strings in column order. The list
                                // is cleared after each row so rows do not pile up.
                                foreach (DataGridViewCell col in row.Cells) 
                                    liste.Add(col.Value.ToString());
                                PrintLib.PaletteDratatro(liste);
                                liste.Clear();
                            }
                            break;
                        case "Synthèse": 
                            PrintLib.SyntheseDratatro(m_SODA, DGV1, uC_Search2.GetText());
                            break;
                        case "Excel": 
                            PrintLib.PrintExcelDratatro(m_SODA, DGV1, "ETAT");
                            break;
                    }
                } else {
                    // Standard
                    int no = DGV1.SelectedRows.Count;
                    if (no == 0) {
                        string msg1 = "Please select lines with a clic on the left\r\n" +
                                      "and Ctrl or Shift key";
                        string msg2 = "Selectionnez une ou plusieurs lignes en cliquant à gauche\r\n" +
                                      "avec les touches Ctrl ou Maj";
                        SoltiLib.Local.MsgBox(msg2,msg1);
                        return;
                    }

                    int nlist = 0;
                    // Reads positions [PRINT] 1..30, with -1 when a key is missing,
                    // again on each print.
                    ListPositions.Clear();
                    for (int i = 0; i < 30; i++) {
                        int pos = CConfig.GetIntValue("PRINT", (i + 1).ToString(), -1);
                        ListPositions.Add(pos);
                        if (pos != -1) nlist++;
                    }
                    // nlist only counts configured positions so that a warning shows when none
                    // exist; printing still goes on.
                    if (nlist == 0) MessageBox.Show("Please use setting\r\n[PRINT]\r\n1=100\r\n2=200");
                    // BARCODE is an index into each printed list of cells; -1 prints no barcode
                    // column.
                    m_ColPrintBarcode = CConfig.GetIntValue("PRINT", "BARCODE", -1);

                    // A new printer and m_FirstLine = true must be set before the header, so that
                    // PrintList treats the header as the first line and puts the barcode caption
                    // on it.
                    LP = new CLinePrinter2();
                    m_FirstLine = true;

                    LP.SetSize(8);
                    PrintLib.SetMyDefaultPrinter(DefaultPrinter);

                    // Print Header Line
                    List<string> lst = new List<string>();
                    for (int i = 0; i < DGV1.Columns.Count; i++) {
                        lst.Add(DGV1.Columns[i].HeaderText);
                    }
                    // The header uses the same positions as the data. If it reaches the
                    // missing-position limit, nothing is printed.
                    int ret = PrintList(lst);
                    if (ret != 0) return;

                    // Print All Selected lines
                    for (int i = 0; i < DGV1.SelectedRows.Count; i++) {
                        List<string> myLst = new List<string>();
                        for (int j = 0; j < DGV1.Columns.Count; j++) {
                            myLst.Add(Tools.ConvToString(DGV1.SelectedRows[i].Cells[j].Value));
                        }
                        PrintList(myLst);
                    }
                    // Everything added to LP since it was created is printed in one job.
                    LP.Print();
                }
            }
        }
        /// <summary>
        /// Shows the grid data error's context and a message for some contexts. Only a
        /// ConstraintException is marked on the row and the cell and kept from being thrown; for
        /// other exceptions ThrowException stays as the grid set it.
        /// </summary>
        private void dataGridView1_DataError(Object sender, DataGridViewDataErrorEventArgs anError) {
            MessageBox.Show("Error happened " + anError.Context.ToString());

            if (anError.Context == DataGridViewDataErrorContexts.Commit) {
                MessageBox.Show("Commit error");
            }
            if (anError.Context == DataGridViewDataErrorContexts.CurrentCellChange) {
                MessageBox.Show("Cell change");
            }
            if (anError.Context == DataGridViewDataErrorContexts.Parsing) {
            }
            if (anError.Context == DataGridViewDataErrorContexts.LeaveControl) {
                MessageBox.Show("leave control error");
            }

            if ((anError.Exception) is ConstraintException) {
                DataGridView view = (DataGridView)sender;
                view.Rows[anError.RowIndex].ErrorText = "an error";
                view.Rows[anError.RowIndex].Cells[anError.ColumnIndex].ErrorText = "an error";
                anError.ThrowException = false;
            }
        }
        /// <summary>
        /// Hosts the control in a new non-modal window stored in m_PhotoForm, at 50,50 and 20 wider
        /// than the control. PhotoShow uses that field right after this returns.
        /// </summary>
        private void ShowPhoto(Control Ctrl) {
            m_PhotoForm = new Form();
            m_PhotoForm.Text = " Photo";
            m_PhotoForm.Location = new System.Drawing.Point(50, 50);
            m_PhotoForm.ShowIcon = false;
            // The height adds 30 to leave room for the title bar.
            m_PhotoForm.Size = new System.Drawing.Size(Ctrl.Size.Width + 20, Ctrl.Size.Height + 30);
            m_PhotoForm.Controls.Add(Ctrl);
            m_PhotoForm.Show();
        }
        /// <summary>
        /// When a photo file exists for the reference, a Ctrl-click asks before deleting it and a
        /// plain click opens it through Tools.Launcher. When no file is found it shows an error
        /// message.
        /// </summary>
        private int PhotoCreate(string reference) {
            string file = CPhotoAlbum2.GetPhotoFile(reference);
            if(file!= null) {
                if ((ModifierKeys & Keys.Control) == Keys.Control) {
                    bool resp = Local.MyQuestion(this, "Voulez-vous supprimer " + file + " ?", false);
                    if(resp) {
                        File.Delete(file);
                    } else {
                        return 0;
                    }
                }else{
                    Tools.Launcher(file, true);
                }
            } else {
                int ret = 1;
                if(ret != 0) {
                    MessageBox.Show("Impossible de lier la photo, erreur : " + ret.ToString());
                }
            }
            return 0;
        }
        /// <summary>
        /// Closes any earlier photo window so only one stays open, then shows the reference's photo
        /// zoomed into a 400 by 400 box. Returns 1 when there is no photo file, and the caller then
        /// calls PhotoCreate.
        /// </summary>
        private int PhotoShow(string reference) {
            if (m_PhotoForm != null) {
                m_PhotoForm.Close();
                m_PhotoForm = null;
            }
            string file = CPhotoAlbum2.GetPhotoFile(reference);
            if(file == null) return 1;

            PictureBox myPic = new PictureBox();
            myPic.Size = new System.Drawing.Size(400, 400);
            myPic.SizeMode = PictureBoxSizeMode.Zoom;

            // Image.FromFile keeps the file locked until the image is disposed, when its window
            // closes.
            myPic.Image = Image.FromFile(file);
            ShowPhoto(myPic);
            // The handler captures myPic, so closing this window disposes its own image and frees
            // the file.
            m_PhotoForm.FormClosed += delegate { myPic.Image.Dispose(); };
            return 0;
        }

        /// <summary>
        /// Handles presses on data cells. Customer-specific actions run first. Then, when photos
        /// are enabled, a left press on the Emplacement column opens the photo map and a right
        /// press shows or creates the photo for the row's barcode.
        /// </summary>
        private void dataGridView1_CellMouseDown(Object sender, DataGridViewCellMouseEventArgs e) {
            int x = e.ColumnIndex, y = e.RowIndex;
            if(y==-1) return;
            if (x == -1) return;

            switch (CConfig.Custom) {
                case CConfig.OEM.ZALRITRO:
                    // A double click on the Commande column passes the current cell's order
                    // number, the row's ID and its Quantite value to CommandeLorsatro. The grid
                    // must have columns named ID and Quantite, since a missing name gives a null
                    // column here.
                    if(e.Clicks == 2) {
                        if(DGV1.Columns[x].HeaderText == "Commande") {
                            int no = Tools.ConvToInt(DGV1.CurrentCell.Value);

                            int idCol = DGV1.Columns["ID"].Index ;
                            string id = DGV1.CurrentRow.Cells[idCol].Value.ToString();

                            int qtyCol = DGV1.Columns["Quantite"].Index;
                            int quantity = Tools.ConvToInt(DGV1.CurrentRow.Cells[qtyCol].Value.ToString());

                            CommandeLorsatro(no, id, quantity);
                        }
                    }
                    break;
                case CConfig.OEM.PELVEVIO:
                case CConfig.OEM.QUALEREX:
                    // A right press in column 1 sums m2 over the rows whose REFERENCE contains the
                    // cell text as cut by CutStringBefore at '_'. The sum is shown in square
                    // metres.
                    if(e.Button == MouseButtons.Right && x ==1) {
                        string refBarcode = DGV1.Rows[y].Cells[x].Value.ToString();
                        refBarcode = Tools.CutStringBefore(refBarcode, "_" );

                        string cmd = "SELECT SUM(m2) from t_data WHERE REFERENCE LIKE '%" + refBarcode.Replace("'", "''") +"%'";
                        m_SODA.Open();
                        object obj = m_SODA.GetValue(cmd, true);
                        m_SODA.Close();
                        decimal num = Tools.ConvToDecimal(obj);
                        System.Windows.Forms.MessageBox.Show("Total " + refBarcode + " : " + num.ToString() +" m²");
                    }
                    break;
            }

            if (CConfig.Photo != CConfig.Photos.NONE) {
                if (e.Button == MouseButtons.Left) {
                    if (DGV1.Columns[x].HeaderText == "Emplacement") {
                        F_PhotoMap form = new F_PhotoMap();
                        form.ShowDialog();
                    }
                }
                if(e.Button == MouseButtons.Right) {
                    // The photo reference is the row's ColBarCode cell; a null cell ends the
                    // handler without showing anything.
                    CPhotoAlbum2.SetMode(5);
                    object txt = DGV1.Rows[y].Cells[Format.ColBarCode].Value;
                    if(txt == null) return;
                    string str = Tools.ConvToString(txt);
                    int ret = PhotoShow(str);
                    if(ret != 0) PhotoCreate(str);
                }
            }
        }
        /// <summary>
        /// Shows m2 totals as a tree: the overall sum first, then each nom with its sum and, under
        /// it, the sums per bain. ExecuteReader returns names and sums flattened into one list, so
        /// each loop moves its index in the body as well as in the header to read two items per
        /// row. For example, [A, 10, B, 5] gives A -&gt; 10 m² and B -&gt; 5 m².
        /// </summary>
        private void CustomTotalLanleLix() {
            FendatraTreeView TV1 = new FendatraTreeView();

            m_SODA.Open();
            string cmd = "SELECT SUM(m2) FROM t_data";
            decimal total = Tools.ConvToDecimal(m_SODA.GetValue(cmd, true));
            TV1.AddFirstNode("TOTAL  :  " + total.ToString() + " m²");

            cmd = "SELECT nom, SUM(m2) FROM t_data GROUP BY nom";
            List<object> noms = m_SODA.ExecuteReader(cmd);
            for(int n=0;n<noms.Count;n++) {
                string nom = Tools.ConvToString(noms[n++]);
                decimal m2o = Tools.ConvToDecimal(noms[n]);
                TV1.AddNodeToCurrentParentNode(nom + " -> " + m2o.ToString() + " m²", Color.Black);
                TV1.SetNewParentNode();
            
                // The per-nom query reuses the connection opened once for the whole tree, and
                // quotes in the name are doubled.
                cmd = "SELECT bain, SUM(m2) FROM t_data WHERE nom = '"+nom.Replace("'", "''")+"' GROUP BY bain";
                List<object> bains = m_SODA.ExecuteReader(cmd);
                if(Tools.IsValidList(bains)) {
                    for(int n2=0;n2<bains.Count;n2++) {
                        string bain = Tools.ConvToString(bains[n2++]);
                        decimal m2 = Tools.ConvToDecimal(bains[n2]);
                        TV1.AddNodeToCurrentParentNode(bain + " -> " + m2.ToString() + " m²", Color.Black);
                    }
                    // Goes back up to the nom level after the bain nodes are listed.
                    TV1.MoveToParentNode();
                }
            }
            m_SODA.Close();
            TV1.Show();
        }
        /// <summary>
        /// Shows the row count and the sum of each REAL column of DGV1 in a message form. PELVEVIO
        /// or QUALEREX can switch to the per-name tree instead. When CConfig.Display is non-zero
        /// and the user asks for all data, Display is set to 0 and the grid reloaded before
        /// summing, then restored and reloaded afterwards, so the sums cover every row.
        /// </summary>
        private void Total() {
            if(CConfig.CUSTOM(CConfig.OEM.PELVEVIO) || CConfig.CUSTOM(CConfig.OEM.QUALEREX)) {
                bool resp = Local.MyQuestion(this, "Vue détaillée par nom de produit ?", false);
                if(resp) {
                    CustomTotalLanleLix();
                    return;
                }
            }
            int bakdisp=0;
            bool all = false;
            if(CConfig.Display != 0) {
                bool resp = SoltiLib.Local.MyQuestion(this, "Toutes les données ?", false);
                if(resp) {
                    all = true;
                    bakdisp = CConfig.Display;
                    CConfig.Display = 0;
                    SetLastRefresh();
                    // Update 
                    RefreshAll(null);
                }
            }

            ListSTR lst = Format.GetNames();
            if (m_ModeLogbook) lst = Format.m_NameLogbook;
            string crlf = "\r\n";
            int rowcount = DGV1.RowCount;
            string res = rowcount.ToString() + Local.Msg(" Lignes", " Lines ") + crlf;
            // Column 0 is skipped. Only columns typed REAL in Format.m_Type are summed, each
            // labelled with the name at the same index in lst.
            for (int i = 1; i < Format.NbCol; i++) {
                if (Format.m_Type[i] == "REAL") {
                    decimal value = CDatagridSumSODA.Calculate3(DGV1, lst, i);
                    string result =
                        "Total " + lst[i] + " = " + value.ToString("00 000 000.00");
                    result += crlf;
                    res += result;
                }
            }

            if (res != "") {
                SoltiMessageForm msg1 = new SoltiMessageForm();
                msg1.SetColors(this.BackColor, buttonBatch.BackColor);
                msg1.Show(res);
            }

            if(all) {
                CConfig.Display = bakdisp;
                SetLastRefresh();
                // Update
                RefreshAll(null);
            }
        }
        private void buttonTotal_Click(object sender, EventArgs e) {
            Total();
        }
        /// <summary>
        /// Downloads an image from url and saves it as a JPEG. The client, the stream and the
        /// bitmap are disposed when the using blocks end, also on an exception.
        /// </summary>
        public void GetImageFromServer(string url) {
            using (System.Net.WebClient wc = new System.Net.WebClient())
            using (Stream objStream = wc.OpenRead(url))
            using (Bitmap img = new Bitmap(objStream))
            {
                // Saves to the PHOTO folder under the current directory, named by the first cell
                // of the current row, while the stream is still open as the bitmap needs. The
                // directory must already exist.
                img.Save(Environment.CurrentDirectory + "\\PHOTO\\" + DGV1.CurrentRow.Cells[0].Value.ToString() + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }
        /// <summary>
        /// Downloads the current row's image from a fixed base address, named by the row's first
        /// cell. Returns 0 on success; on any exception it shows the message and returns 1.
        /// </summary>
        public int GetFile(string Url) {
            try {
                GetImageFromServer("http://203.0.113.10/img_shop/uploadedimages/" + DGV1.CurrentRow.Cells[0].Value.ToString() + ".jpg");
                return 0;
            }
            catch (Exception x) {
                System.Windows.Forms.MessageBox.Show("La photo " + DGV1.CurrentRow.Cells[0].Value.ToString() + ".jpg n'exite pas ! Vous devez la prendre !"
                    + "\nErreur : " + x.Message);
                return 1;
            }
        }
        /// <summary>
        /// For DORRABEX, clicking a cell in columns 9 to 14 opens its text through Tools.Launcher.
        /// Other customers get no click action.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e) {
            int y = e.RowIndex, x = e.ColumnIndex;
            if (y < 0) return;
            if (x < 0) return;
            switch (CConfig.Custom) {
                case CConfig.OEM.DORRABEX:
                    if(x>8 && x<15) {
                        Tools.Launcher((string) DGV1.Rows[y].Cells[x].Value, true);
                    }
                    break;
            }
        }
        /// <summary>
        /// Ignores changes until m_InitMultiStockDone is set, so filling the combo does not launch
        /// anything. After that, the selected index picks a CStarter in m_Stocks, and if its launch
        /// returns 0 this application exits.
        /// </summary>
        private void comboBoxMulti_SelectedIndexChanged(object sender, EventArgs e) {
            if(!m_InitMultiStockDone) return;
            CStarter starter = m_Stocks[comboBoxMultiStock.SelectedIndex];
            bool resp = SoltiLib.Local.MyQuestion(this,"Lancer "+starter.ButtonText+" ?",
                                                       "Change to " +starter.ButtonText +" ?",false);
            if(resp) {
                int ret = starter.Launch(null);
                if(ret == 0)
                    Application.Exit();
            }
        }
        /// <summary>
        /// Writes GSM-SMEE.csv in the current directory with one line per non-empty value from
        /// column 2 onward of the row returned for each GAMME. Each line is gamme;number;column
        /// 1;value, with the number counting up from 10000 across the whole file. For example, row
        /// [x, 40, red, '', blue] of gamme G gives G;10000;40;red and G;10001;40;blue.
        /// </summary>
        private void Export_SAGE_SMEE() {
            MessageBox.Show("Exportation SMEE avec GAMME,COL1,COL2 etc..");
            StreamWriter file = new StreamWriter("GSM-SMEE.csv");
            m_SODA.Open();
            try {
                int cmdID = 10000;
                List<object> lgamme = m_SODA.ExecuteReader("SELECT distinct GAMME from t_data");
                foreach(string gamme in lgamme) {
                    if(gamme == "Total") continue;
                    List<object> lcol = m_SODA.ExecReadLine("SELECT * FROM t_data WHERE GAMME ='"+gamme.Replace("'", "''")+"'");
                    if(lcol != null) {
                        string dim = Tools.ConvToString(lcol[1]);
                        for(int i=2;i<lcol.Count;i++) {
                            string col = Tools.ConvToString(lcol[i]);
                            if(col.Length>0) {
                                string smee = gamme + ";" + cmdID++ + ";" + dim +";" + col;
                                file.WriteLine(smee);
                            }
                        }
                    }
                }
            }
            finally {
                file.Close();
                m_SODA.Close();
            }
            Tools.Launcher("GSM-SMEE.csv", true);
        }
        /// <summary>
        /// Only runs the export, so it writes and opens the same CSV.
        /// </summary>
        private void Import_SAGE_SMEE() {
            Export_SAGE_SMEE();
        }

        /// <summary>
        /// Opens the in/out form as a modal dialog on the shared connection, with the given text
        /// and the view's colours.
        /// </summary>
        private void ApproMetal(string txt) {
            F_InOut form = new F_InOut();
            form.Set(m_SODA, txt);
            form.SetColors(this.BackColor, buttonNew.BackColor);
            form.ShowDialog();
        }

        /// <summary>
        /// Opens the cutting form for record id. At least one row must be selected, since its first
        /// selected row is read. For PELVEVIO, a row whose column 10 reads Chantier is refused.
        /// After the form closes, PrintCB runs when its print box is checked, except for CALMETIA,
        /// and the grid is refreshed.
        /// </summary>
        private void DecoupageGARDATRO(int id) {
            int i = DGV1.SelectedRows[0].Index;
            if(CConfig.CUSTOM(CConfig.OEM.PELVEVIO)) {
                string emp = DGV1.Rows[i].Cells[10].Value.ToString();
                if(emp == "Chantier") {
                    MessageBox.Show("Découpe impossible sur un rouleau en chantier");
                    return;
                }
            }

            F_Custom66 f = new F_Custom66();
            f.Set(m_SODA, id);
            f.SetColors(this.BackColor, buttonNew.BackColor);
            f.ShowDialog();
            if(!CConfig.CUSTOM(CConfig.OEM.CALMETIA)) {
                if(f.checkBoxPrint.Checked) PrintCB();
            }
            RefreshAll(null);
        }
    }
}
