/*
 * Custom actions for the stock grid control, chosen by the configured OEM: the two custom buttons
 * dispatch to delivery, import, output, price highlighting, summary and reset routines. Most
 * routines build SQL text by concatenation, quote values with SqlText, and run it through m_SODA
 * between Open(null) and Close(). Delivery and partialOutputDratatro fill three dictionaries keyed
 * by row ID, and buttonCustom1_Click then passes them to the Excel print. Several outputs write a
 * logbook entry before they change or delete the t_data row. Grid rows are read by fixed cell
 * positions, with the row ID in column 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using SoltiLib;
using System.Globalization;
using System.IO;
using GsmLib;

namespace SODA
{
    public partial class UC_SODA : UC_Mother
    {

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal; for example,
        /// O'Brien becomes O''Brien. A null value gives null, which string concatenation turns into
        /// an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return value?.ToString()?.Replace("'", "''");
        }

        /// <summary>
        /// Finds t_data rows whose CODE_ARTICLE contains the upper-cased Equiv and writes the first
        /// matching CODE_BARRE into REF3 of the row whose CODE_BARRE is child. It neither opens nor
        /// closes the connection, so the caller (FiltreArmor) must already hold it open.
        /// </summary>
        private void UpdateEquivalent(string child, string Equiv)
        {
            // Equiv must not be null, since ToUpper would throw.
            Equiv = Equiv.ToUpper();
            // The % wildcards on both sides make this a substring match, so "AB" also matches
            // "XAB1". Only the first value returned is used.
            string request = "SELECT CODE_BARRE FROM t_data where CODE_ARTICLE like '%" + SqlText(Equiv) + "%'";
            List<object> list = m_SODA.ExecuteReader(request);

            // When nothing matches, only a trace line is written and REF3 keeps its value.
            if (list == null || list.Count == 0)
            {
                CLog.Trace("Pas de mère pour: " + child + " " + Equiv);
            }
            else
            {
                CLog.Trace("La mère de " + child + "  est " + Equiv);
                int res = m_SODA.NonQuery("UPDATE t_data set REF3 = '" + SqlText(list[0]) + "' WHERE CODE_BARRE='" + SqlText(child) + "'");
                // The NonQuery result code is passed to m_SODA.Error.
                m_SODA.Error(res);
            }
        }
        /// <summary>
        /// Deletes one logbook entry by ID. For the OEM tested here, an Output entry is first
        /// turned back into a t_data row by CancelOutputDorbeLix, so cancelling an output restores
        /// the stock line. The open and re-insert codes are summed and passed to Error after the
        /// connection is closed.
        /// </summary>
        private void DeleteLineFromLogbook(int LogID)
        {
            int err = m_SODA.Open(null);
            if (CConfig.CUSTOM(CConfig.OEM.DORBELIX))
            {
                object[] log = m_SODA.GetLogbookById(LogID);
                // Index 2 holds the entry type, and only "Output" entries are re-inserted. The
                // array must hold at least 28 items for CancelOutputDorbeLix.
                if (log[2].ToString() == "Output")
                {
                    err += CancelOutputDorbeLix(log);
                }
            }
            // The delete runs whether or not the re-insert succeeded, and its result is not added
            // to err.
            m_SODA.DeleteLogbook(LogID);
            m_SODA.Close();
            m_SODA.Error(err);
        }
        /// <summary>
        /// Fills REF3 for every t_data row with a non-empty CODE_ARTICLE_MERE by calling
        /// UpdateEquivalent under one open connection. It shows a wait cursor while running and
        /// launches TEMP\Log.txt when done.
        /// </summary>
        private void FiltreArmor()
        {
            Cursor.Current = Cursors.WaitCursor;
            m_SODA.Open(null);
            string request = "SELECT code_barre, CODE_ARTICLE_MERE FROM t_data";
            // The two selected columns come back as one flat list that alternates barcode and
            // mother code, which is what the even/odd index below relies on.
            List<object> my_liste = m_SODA.ExecuteReader(request);
            string barcode = "";
            string code_mere = "";
            int nbRow = 0;
            foreach (object row in my_liste)
            {
                // Even positions are barcodes and odd positions are the mother code of the barcode
                // before them. For example, [B1, M1, B2, ""] updates B1 with M1 and skips B2.
                if (nbRow % 2 == 0) barcode = row.ToString();
                else
                {
                    code_mere = row.ToString();
                    if (code_mere != "") UpdateEquivalent(barcode, code_mere);
                }
                nbRow++;
            }
            m_SODA.Close();
            Cursor.Current = Cursors.Default;

            Tools.Launcher("TEMP\\Log.txt");
        }

        /// <summary>
        /// Marks the selected rows as delivered (STATUT = 'LIVREE') after one confirmation and
        /// returns how many rows it processed; rows already delivered are skipped. For clients
        /// listed in DRATATRO_PartialPalets.txt, one question per call enables partial outputs, and
        /// partialOutputDratatro then asks the quantity for each row. The three dictionaries are
        /// recreated on each confirmed call and read afterwards by buttonCustom1_Click for
        /// printing.
        /// </summary>
        private int Delivery()
        {
            int n = 0;
            // restant counts every selected row, including rows already 'LIVREE', so the number
            // shown can exceed the returned count.
            int restant = DGV1.SelectedRows.Count;
            bool validLivraison = Local.MyQuestion(new Form(), "Vous êtes sur le point de sortir " + restant.ToString() + " palettes\r\n\r\nVous confirmez ?");
            // Declining returns 0 before the dictionaries are recreated, so they keep the previous
            // call's contents.
            if (!validLivraison) return n;

            m_DrataTroPartialOutputs = new Dictionary<int, decimal>();
            m_DrataTroPartialNewQuantities = new Dictionary<int, decimal>();
            m_DrataTroUnitWeight = new Dictionary<int, decimal>();

            // Client names are compared with client.ToUpper(), so entries in the file must be
            // upper-case to match.
            List<string> allSplitClients = SoltiFile.FileToList("DRATATRO_PartialPalets.txt");
            bool validPartialOutputs = false;
            // firstTime limits the partial-output question to the first listed client met in this
            // call. That answer then applies to every later listed client, and a No is not asked
            // again.
            bool firstTime = true;
            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                // The cast requires column 0 to hold a boxed int. Column 2 is the client and
                // column 10 the status.
                int id = (int)row.Cells[0].Value;
                string client = row.Cells[2].Value.ToString();
                string status = row.Cells[10].Value.ToString();
                // Rows that are already delivered are not counted in n.
                if (status == "LIVREE") continue;

                n++;
                bool splited = false;
                if (allSplitClients.Contains(client.ToUpper()))
                {
                    if (!validPartialOutputs && firstTime)
                    {
                        string strQuestion = "Le client " + client + " autorise les sorties partielles\r\n";
                        strQuestion += "En aurez vous dans cette série de sorties ?";
                        validPartialOutputs = Local.MyQuestion(new Form(), strQuestion);
                        firstTime = false;
                    }
                    // splited stays false when the user cancels or enters a non-numeric quantity;
                    // the row then gets a full delivery in the else branch.
                    if (validPartialOutputs) splited = partialOutputDratatro(row);
                }

                // The connection is opened and closed once for each row, inside the loop.
                int err = m_SODA.Open(null);

                // A partial output updates the same row twice. The first update sets the delivered
                // quantity, status LIVREE and the output weight. InsertLogBook runs while the row
                // still holds those values. The second update then writes back the remaining
                // quantity and weight.
                if (splited)  // partialOutput
                {
                    string date = DateTime.Now.ToString("dd/MM/yy");
                    // Each weight is quantity times unit weight, rounded to 2 decimals. For
                    // example, taking 4 of 10 units from a 250 kg palette gives a unit weight of
                    // 25, an output weight of 100 and a stock weight of 6 × 25 = 150.
                    decimal outputWeight = Math.Round(m_DrataTroPartialOutputs[id] * m_DrataTroUnitWeight[id], 2);
                    decimal stockWeight = Math.Round(m_DrataTroPartialNewQuantities[id] * m_DrataTroUnitWeight[id], 2);

                    string request = "UPDATE t_data SET STATUT = 'LIVREE', QUANTITE = " + m_DrataTroPartialOutputs[id].ToString();
                    // Access joins strings with + while other databases use CONCAT. Either way the
                    // comment gets "; quantity-dd/MM/yy" appended.
                    if (m_SODA.IsACCESS()) request += ", COMMENTAIRE = COMMENTAIRE + '; " + m_DrataTroPartialOutputs[id].ToString() + "-" + date + "'";
                    else request += ", COMMENTAIRE = CONCAT(COMMENTAIRE, '; " + m_DrataTroPartialOutputs[id].ToString() + "-" + date + "')";
                    request += ", PoidsPalette = '" + outputWeight.ToString() + "'";
                    request += " WHERE ID=" + id;
                    err = m_SODA.NonQuery(request);
                    m_SODA.Error(err);

                    m_SODA.InsertLogBook(CSODALib.LogType.Output, id);

                    // When the remaining quantity is zero or less, the status stays LIVREE;
                    // otherwise it goes back to EN STOCK.
                    bool emptyPalet = (m_DrataTroPartialNewQuantities[id] <= 0);
                    request = "UPDATE t_data SET QUANTITE = " + m_DrataTroPartialNewQuantities[id].ToString();
                    request += ", PoidsPalette = '" + stockWeight.ToString() + "'";
                    if (!emptyPalet) request += ", STATUT = 'EN STOCK'";

                    request += " WHERE ID=" + id;
                    err = m_SODA.NonQuery(request);
                    m_SODA.Error(err);
                }
                else
                {
                    // err += adds the update code to the open code before Error is called below.
                    string request = "UPDATE t_data SET STATUT = 'LIVREE' WHERE ID=" + id;
                    err += m_SODA.NonQuery(request);
                    m_SODA.InsertLogBook(CSODALib.LogType.Output, id);
                }

                // In the partial branch, Error has already been called with the second update's
                // result, so this call repeats it.
                m_SODA.Error(err);
                m_SODA.Close();
            }
            return n;
        }

        /// <summary>
        /// Asks how many units to take from this palette and records, keyed by row ID, the output
        /// quantity, the remaining quantity and the unit weight in the three delivery dictionaries.
        /// It returns false and records nothing on cancel, empty input or non-numeric input.
        /// Columns read: 0 ID, 1 palette number, 4 product, 7 quantity, 8 weight.
        /// </summary>
        private bool partialOutputDratatro(DataGridViewRow row)
        {
            int id = Tools.ConvToInt(row.Cells[0].Value);
            int idPalet = Tools.ConvToInt(row.Cells[1].Value);
            string product = row.Cells[4].Value.ToString();
            decimal initialQuantity = Tools.ConvToDecimal(row.Cells[7].Value);
            decimal initialWeight = Tools.ConvToDecimal(row.Cells[8].Value);

            // finalOutput starts at the full quantity, which is also the default answer shown in
            // the dialog.
            decimal finalOutput = initialQuantity;

            // Demander quelle quantité sortir
            string msg = "Palette : " + idPalet.ToString() + "\r\n";
            msg += "Produit : " + product + "\r\n";
            msg += "Quantité initiale : " + initialQuantity.ToString() + "\r\n";

            SoltiMessageForm form = new SoltiMessageForm();
            form.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            string caption = "Quelle quantité souhaitez vous faire sortir pour cette palette ? \r\n ";
            form.ShowCancelButton("Annuler");
            string resp = form.GetString(caption + msg, initialQuantity.ToString());
            // m_Resp is false when the dialog was cancelled.
            if (!form.m_Resp) return false;

            if (!Tools.IsValidString(resp)) return false;
            if (!Tools.IsNum(resp)) return false;

            // The value is not bounded. Entering 12 for a quantity of 10 leaves -2, which Delivery
            // treats as an empty palette.
            finalOutput = Tools.ConvToDecimal(resp);
            // Pour le stock
            decimal finalQuantity = initialQuantity - finalOutput;

            // Update les dictionnaires
            m_DrataTroPartialOutputs.Add(id, finalOutput);
            // Dictionary.Add throws on a repeated key. Delivery recreates the dictionaries on each
            // call and visits each selected row only once.
            m_DrataTroPartialNewQuantities.Add(id, finalQuantity);

            decimal poidsUnitaire = 0;
            // The unit weight is total weight divided by quantity, for example 250 / 10 = 25. If
            // either value is zero it stays 0, which avoids dividing by zero and makes the printed
            // weights 0.
            if (initialWeight > 0 && initialQuantity > 0) poidsUnitaire = initialWeight / initialQuantity;
            m_DrataTroUnitWeight.Add(id, poidsUnitaire);

            return true;
        }

        /// <summary>
        /// Shows the PDF import dialog modally, handing it the shared data object.
        /// </summary>
        private void ImportGARDATRO()
        {
            F_ImportPDF f = new F_ImportPDF();
            f.Set(m_SODA);
            f.ShowDialog();
        }

        /// <summary>
        /// Runs its body only on the first call. It adds the custom search control to panelSearch2
        /// at child index 13, puts buttonMultiple at 14, and sets up the custom search lists. The
        /// child index sets z-order, which for docked controls also sets their layout order.
        /// </summary>
        private void LoadCMSolution()
        {
            if (m_firstLoad) // Chargements lors du premier appel de la fonction.
            {
                m_firstLoad = false;
                panelSearch2.Controls.Add(uC_CustomBelvaVias);
                panelSearch2.Controls.SetChildIndex(uC_CustomBelvaVias, 13);
                panelSearch2.Controls.SetChildIndex(buttonMultiple, 14);
                SetCustomSearchDorbeLix();
            }
        }
        /// <summary>
        /// When text is present in uC_Search2, refills uC_Search3 with the distinct Machine_link
        /// values for that brand; empty text leaves uC_Search3 unchanged. Every UC_Search in
        /// panelSearch2 gets this handler, so a change in any of those combos re-runs the query for
        /// uC_Search2's current text.
        /// </summary>
        private void Search_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<object> my_liste;

            List<string> lst = new List<string>();
            if (Tools.IsValidString(uC_Search2.GetText()))
            {
                string marque = uC_Search2.GetText();
                // The query is stored in m_req_MachineLink as well as being run here.
                m_req_MachineLink = "SELECT DISTINCT Machine_link FROM t_data WHERE Marque = '" + SqlText(marque) + "'";
                m_SODA.Open(null);
                my_liste = m_SODA.ExecuteReader(m_req_MachineLink);
                foreach (object row in my_liste) lst.Add(row.ToString());
                uC_Search3.SetDataBaseInfo(lst);
                m_SODA.Close();
            }
        }

        /// <summary>
        /// Gives every UC_Search in panelSearch2 the Search_SelectedIndexChanged handler. Combos
        /// labelled Marque or Fournisseur are also filled with the distinct values of that column.
        /// For other labels the connection is still opened and closed, but nothing is loaded.
        /// </summary>
        private void SetCustomSearchDorbeLix()
        {
            foreach (Control item in panelSearch2.Controls)
            {
                if (item is UC_Search)
                {
                    ((UC_Search)item).comboBox1.SelectedIndexChanged += new EventHandler(Search_SelectedIndexChanged);
                    string request = "";
                    bool custom = false;
                    List<object> my_liste;
                    List<string> lst = new List<string>();
                    m_SODA.Open(null);
                    switch (((UC_Search)item).GetLabel())
                    {
                        case "Marque":
                            request = "SELECT DISTINCT Marque FROM t_data";
                            custom = true;
                            ((UC_Search)item).SetNoLoad();
                            break;
                        case "Fournisseur":
                            request = "SELECT DISTINCT Fournisseur FROM t_data";
                            custom = true;
                            break;
                    }
                    if (custom)
                    {
                        my_liste = m_SODA.ExecuteReader(request);                        
                        foreach (object row in my_liste) lst.Add(row.ToString());
                        ((UC_Search)item).SetDataBaseInfo(lst);
                    }
                    m_SODA.Close();
                }
            }
        }

        /// <summary>
        /// Asks for a brand and then a Machine_link of that brand in two successive read-only combo
        /// dialogs, and returns both in a two-item array. A cancel leaves the unanswered items
        /// null; for example, cancelling the second dialog returns [brand, null].
        /// </summary>
        private string[] CreateDorbeLix()
        {
            string[] output = new string[2];
            m_SODA.Open(null);

            SoltiSelectCombo f = new SoltiSelectCombo();
            f.SetColors(BackColor, buttonNew.BackColor);
            f.Set("SELECT DISTINCT Marque FROM t_data", "Marque du modèle :", "Sélection");
            f.SetSelectedIndex(0);
            f.SetReadOnly();
            DialogResult resp = f.ShowDialog();

            if (resp != DialogResult.OK) { m_SODA.Close(); return output; }

            output[0] = f.GetString(false);
            // The same dialog object is reused: Clear runs before Set loads the brand-filtered
            // query.
            f.Clear();
            f.Set("SELECT DISTINCT Machine_link FROM t_data WHERE Marque = '" + SqlText(output[0]) + "'", "Machine link :", "Sélection");
            f.SetSelectedIndex(0);
            f.SetReadOnly();
            resp = f.ShowDialog();

            if (resp != DialogResult.OK) { m_SODA.Close(); return output; }

            output[1] = f.GetString(false);            
            m_SODA.Close();
            return output;
        }
        /// <summary>
        /// Replaces the text "Non" with an empty string in every cell of DGV1. A cell whose Value
        /// is null makes ToString throw.
        /// </summary>
        private void CheckboxesValueDorbeLix()
        {
            foreach (DataGridViewRow row in DGV1.Rows)
            {
                foreach (DataGridViewColumn col in DGV1.Columns)
                {
                    if (row.Cells[col.Index].Value.ToString() == "Non")
                    {
                        row.Cells[col.Index].Value = "";
                    }
                }
            }
        }
        /// <summary>
        /// Returns the search clause built by the custom checkbox control.
        /// </summary>
        private string CheckboxesSearchDorbeLix()
        {
            return uC_CustomBelvaVias.GetRequest();
        }

        /// <summary>
        /// Re-inserts a logbook entry as a t_data row, using the column list from
        /// Format.GetInsertLabels. The values come from Log[4] to Log[27] in order, except Log[10]
        /// and Log[11], which are written as empty strings: 24 values in all, which must match that
        /// column list in order and count. Returns the NonQuery code.
        /// </summary>
        private int CancelOutputDorbeLix(object[] Log)
        {
            string request = "INSERT INTO ";
            request += "t_data (";
            request += Format.GetInsertLabels();
            request += ") VALUES ('";
            // Log[9] is cut to its first 10 characters, such as the dd/MM/yyyy part of a longer
            // date-time text. Text shorter than 10 characters makes Substring throw.
            request += SqlText(Log[4]) + "','" + SqlText(Log[5]) + "','" + SqlText(Log[6]) + "','" + SqlText(Log[7]) + "','" + SqlText(Log[8]) + "','" + SqlText(Log[9].ToString().Substring(0, 10)) + "','','',";
            request += "'" + SqlText(Log[12]) + "','" + SqlText(Log[13]) + "','" + SqlText(Log[14]) + "','" + SqlText(Log[15]) + "','" + SqlText(Log[16]) + "','" + SqlText(Log[17]) + "','" + SqlText(Log[18]);
            request += "','" + SqlText(Log[19]) + "','" + SqlText(Log[20]) + "','" + SqlText(Log[21]) + "','" + SqlText(Log[22]) + "','" + SqlText(Log[23]) + "','" + SqlText(Log[24]) + "','" + SqlText(Log[25]);
            request += "','" + SqlText(Log[26]) + "','" + SqlText(Log[27]) + "')";
            return m_SODA.NonQuery(request);
        }
        /// <summary>
        /// Rewrites the text of every column whose header contains "Date" in dd/MM/yyyy form,
        /// parsing it with French culture. Only the first Format.NbCol columns that exist in the
        /// grid are checked. Empty cells, and values with a slash in their first three characters,
        /// are left as they are.
        /// </summary>
        private void ReformatDate_DorbeLix(DataGridView DataGrid)
        {
            for (int i = 0; i < Format.NbCol; i++)
            {
                if (i < DataGrid.Columns.Count)
                {
                    if (DataGrid.Columns[i].HeaderText.Contains("Date"))
                    {
                        foreach (DataGridViewRow row in DataGrid.Rows)
                        {
                            // The cell indexer takes a column name, so each date column's header
                            // text must also be its Name.
                            string val = row.Cells[DataGrid.Columns[i].HeaderText].Value.ToString();
                            if(!Tools.IsValidString(val))
                            {
                                continue;
                            }
                            // Substring(0,3) needs at least three characters. A slash this early,
                            // as in "05/...", means day-first text that is kept as it is.
                            if (val.Substring(0,3).Contains("/"))
                            {
                                continue;
                            }
                            // DateTime.Parse throws FormatException on text that fr-FR cannot
                            // read.
                            DateTime res = DateTime.Parse(val, new CultureInfo("fr-FR"), DateTimeStyles.NoCurrentDateDefault);
                            row.Cells[DataGrid.Columns[i].HeaderText].Value = res.ToString("dd/MM/yyyy");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks for an output date and place, writes them to the row and adds a logbook entry. It
        /// then returns a DELETE statement for that row for the caller to run. It returns "" on any
        /// cancel or empty answer, so the caller runs nothing. With multipleOutput false it uses
        /// the first selected row; otherwise row must be given. The caller must have the connection
        /// open.
        /// </summary>
        private string CustomOutputCMSolution(bool multipleOutput, DataGridViewRow row = null)
        {
            string id;
            SoltiDatePicker f = new SoltiDatePicker();
            f.SetColors(BackColor, buttonNew.BackColor);
            if (!multipleOutput) f.Set("Indiquer la date de sortie :", "Date de sortie");
            else f.Set("Indiquer la date de sortie du produit " + row.Cells[2].Value.ToString() + " :", "Date de sortie");

            DialogResult resp = f.ShowDialog();
            if (resp != DialogResult.OK) return "";

            DateTime d = f.GetDate();
            string date = d.ToString("dd/MM/yyyy");


            SoltiSelectCombo f2 = new SoltiSelectCombo();
            f2.SetColors(BackColor, buttonNew.BackColor);
            // The place choices are loaded from LieuSortie.txt.
            f2.SetFromFile("LieuSortie.txt", "Lieu de sortie :", "Sélection", false);
            f2.SetSelectedIndex(0);
            f2.SetReadOnly();
            resp = f2.ShowDialog();
            if (resp != DialogResult.OK) return "";

            string lieu = f2.GetString(false);

            // The formatted date is never empty, so in practice this checks the place.
            if (!Tools.IsValidString(lieu) || !Tools.IsValidString(date)) return "";

            if (!multipleOutput) id = DGV1.SelectedRows[0].Cells[0].Value.ToString();
            else id = row.Cells[0].Value.ToString();
            // update la date + lieu de sortie
            string request = "UPDATE t_data SET Date_Sortie = '" + date + "',Lieu_de_sortie = '" + SqlText(lieu) + "' WHERE ID = " + id;
            // The update runs before InsertLogBook, so when the entry is written the row already
            // holds the date and place.
            int err = m_SODA.NonQuery(request);
            m_SODA.Error(err);
            m_SODA.InsertLogBook(CSODALib.LogType.Output, Tools.ConvToInt(id));
            // The delete is only built here; the row is removed when the caller runs the returned
            // text.
            request = "DELETE FROM t_data WHERE ID = " + id;
            return request;
        }

        /// <summary>
        /// Finds the columns holding the three lowest positive prices in a row. Every column from
        /// index 6 onward counts as a price; null, empty or non-positive cells are ignored. It
        /// returns column indexes, with 0 meaning none. For example, prices 12, 0, 9, 15 in columns
        /// 6–9 give (8, 6, 9).
        /// </summary>
        public Tuple<int,int,int> BestPrice (DataGridViewRow row)
        {
            Dictionary<int, double> priceForLine = new Dictionary<int, double>();
            int n = 0;
            int priceColumnCount = DGV1.ColumnCount - 6;
            for (int i = 0; i < priceColumnCount; i++)
            {
                n = 6 +  i;
                object obj = row.Cells[n].Value;
                if (obj == null)
                {
                    continue;
                }
                if (!Tools.IsValidString(Tools.ConvToString(obj)))
                {
                    continue;
                }
                double res = Tools.ConvToDouble(obj);
                if (res > 0)
                {
                    priceForLine.Add(n, res);
                }
            }
            // OrderBy is stable, so equal prices keep their left-to-right column order.
            priceForLine = priceForLine.OrderBy(d => d.Value).ToDictionary(x => x.Key, y => y.Value);

            // cursor takes positions 1 to 3; entries after the third are passed over.
            int cursor = 1;
            int bestSupplier = 0;
            int secondSupplier = 0;
            int thirdSupplier = 0;

            foreach (KeyValuePair<int,double> bests in priceForLine)
            {
                switch(cursor)
                {
                    case 1:
                        bestSupplier = bests.Key;
                        cursor++;
                        break;
                    case 2:
                        secondSupplier = bests.Key;
                        cursor++;
                        break;
                    case 3:
                        thirdSupplier = bests.Key;
                        cursor++;
                        break;
                    default:
                        break;
                }

            }

            return Tuple.Create(bestSupplier, secondSupplier, thirdSupplier);
        }

        /// <summary>
        /// Clears the selection and, in each visible row, colors the cheapest price cell lime, the
        /// second yellow-green and the third yellow. A 0 index from BestPrice leaves that color
        /// unused. Colors from earlier calls are not reset here.
        /// </summary>
        private void CustomObmevio()
        {
            DGV1.ClearSelection();
            // 3 mini prix seront colorier
            foreach (DataGridViewRow row in DGV1.Rows)
            {
                if(!row.Visible)
                {
                    continue;
                }
                Tuple<int, int, int> tuple = BestPrice(row);
                if (tuple.Item1 > 0) row.Cells[tuple.Item1].Style.BackColor = Color.Lime;
                if (tuple.Item2 > 0) row.Cells[tuple.Item2].Style.BackColor = Color.YellowGreen;
                if (tuple.Item3 > 0) row.Cells[tuple.Item3].Style.BackColor = Color.Yellow;

                
            }

        }

        /// <summary>
        /// Asks for an output type from PelousesMotifsSortie.txt, then for a comment and a delivery
        /// note number. Every selected row gets that status, comment and number plus a logbook
        /// entry; unless the type is "Chantier", the row is then deleted. Each step runs only if
        /// the one before returned 0.
        /// </summary>
        private void CustomOutputPelouses()
        {
            List<string> outputChoices = SoltiFile.FileToList("PelousesMotifsSortie.txt");
            SoltiSelectCombo outputTypeDialog = new SoltiSelectCombo();
            outputTypeDialog.Set(outputChoices, "Selectionnez le type de sortie\r\n(Toute sortie définitive supprimera le produit du stock)\r\n", "Sélection");
            outputTypeDialog.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            outputTypeDialog.ShowDialog(this);
            if (outputTypeDialog.DialogResult == DialogResult.Cancel) return;

            string output = outputTypeDialog.GetString(false);

            SoltiMessageForm commentForm = new SoltiMessageForm();
            commentForm.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            commentForm.ShowCancelButton("ANNULER");

            string captionComment = "Commentaire";
            string defaultComment = "";
            string captionNumBL = "Numéro BL";
            string defaultBL = "";
            // captionComment and captionNumBL are passed by ref. Their values after the call are
            // what get written to the rows as the comment and the delivery note number.
            commentForm.GetString(ref captionComment, defaultComment, ref captionNumBL, defaultBL);

            if (commentForm.DialogResult == DialogResult.Cancel) return;
            // Each row's first step overwrites err, so a failure on one row does not stop the next
            // one.
            int err = 0;

            m_SODA.Open(null);

            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                int id = Tools.ConvToInt(row.Cells[0].Value);

                string request = "UPDATE t_data SET";
                request += " statut = '" + SqlText(output) + "'";
                request += ", commentaire = '" + SqlText(captionComment) + "'";
                request += ", numero_bl = '" + SqlText(captionNumBL) + "'";
                request += " WHERE id=" + id.ToString();

                err = m_SODA.NonQuery(request);
                if (err == 0) err = m_SODA.InsertLogBook(CSODALib.LogType.Output, id);

                // Si c'est un chantier, on garde la ligne
                // Sinon on la supprime car c'est une sortie définitive, une fois notée au journal
                if(output != "Chantier" && err == 0)
                {
                    // The uint cast expects a non-negative ID.
                    err = m_SODA.Delete("t_data", (uint)id);
                }
            }

            m_SODA.Close();
        }

        /// <summary>
        /// After a confirmation, lets the user pick a client from those already in t_logbook. Each
        /// selected row gets that client and a logbook entry, and is deleted when the entry
        /// succeeds.
        /// </summary>
        private void CustomOutputGrassUniverse()
        {
            bool validOutput = Local.MyQuestion(this, "Voulez-vous effectuer une sortie sur les " + DGV1.SelectedRows.Count.ToString() + " produits sélectionnés ?");
            if (!validOutput) return;

            SoltiSelectCombo customerDialog = new SoltiSelectCombo();
            customerDialog.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            
            m_SODA.Open(null);
            // The client list is read through m_GSM between the m_SODA Open and Close calls.
            List<string> clientsList = m_GSM.GetMyList("SELECT DISTINCT client FROM t_logbook");
            m_SODA.Close();
            customerDialog.Set(clientsList, "Selectionnez un client", "Sélection");
            customerDialog.ShowDialog();
            // GetString(true) is read before the cancel check; on cancel the method returns
            // without using it.
            string clientName = customerDialog.GetString(true);
            if (customerDialog.DialogResult == DialogResult.Cancel) return;

            m_SODA.Open(null);
            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                int id = Tools.ConvToInt(row.Cells[0].Value);

                // update 
                string request = "UPDATE t_data SET client = '" + SqlText(clientName) + "' WHERE id = " + id.ToString();
                int err = m_SODA.NonQuery(request);
                // The logbook result overwrites err, so only InsertLogBook returning 0 decides
                // whether the row is deleted.
                err = m_SODA.InsertLogBook(CSODALib.LogType.Output, id);

                if (err == 0)
                    err = m_SODA.Delete("t_data", (uint)id);
            }
            m_SODA.Close();
        }
        /// <summary>
        /// Confirms and runs outputs for the selected rows: one row gets a question naming its
        /// product, several rows share one question. Each row then goes through
        /// CustomOutputCMSolution, and the DELETE it returns is run. Finally the error is reported,
        /// the connection closed and the grid refreshed.
        /// </summary>
        private void CustomCMSolution()
        {
            string unitOut;
            bool validOutput = false;
            bool firstOutput = false;
            bool multipleOutput = false;
            string queryAfterOutput = "";
            int err = 0;

            // This loop only sets the flags. With nothing selected its body does not run,
            // validOutput stays false, and nothing happens.
            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                if (DGV1.SelectedRows.Count == 0) MessageBox.Show("Merci de sélecionner un produit.");
                else if (DGV1.SelectedRows.Count == 1)
                {
                    unitOut = DGV1.SelectedRows[0].Cells[2].Value.ToString();
                    validOutput = Local.MyQuestion(this, "Voulez-vous effectuer une sortie sur le produit " + unitOut + " ?");
                }
                else
                {
                    // firstOutput makes the shared question appear once, however many rows are
                    // selected.
                    if (!firstOutput) validOutput = Local.MyQuestion(this, "Voulez-vous effectuer une sortie sur ces produits ?");
                    multipleOutput = true;
                    firstOutput = true;
                }
            }
            if (validOutput)
            {
                m_SODA.Open(null);
                if (!multipleOutput)
                {
                    queryAfterOutput = CustomOutputCMSolution(multipleOutput);
                    // A cancelled dialog gives no statement to run.
                    if (queryAfterOutput != "") err = m_SODA.NonQuery(queryAfterOutput);
                }
                else
                {
                    foreach (DataGridViewRow row in DGV1.SelectedRows)
                    {
                        queryAfterOutput = CustomOutputCMSolution(multipleOutput, row);
                        if (queryAfterOutput != "") err = m_SODA.NonQuery(queryAfterOutput);
                    }
                }
                // err is overwritten for each row, so only the last NonQuery result reaches Error.
                m_SODA.Error(err);
                m_SODA.Close();
                RefreshAll();                
            }
        }
        /// <summary>
        /// Renames the batch button to "Déchargement".
        /// </summary>
        private void CustomLoadNorvevo()
        {
            buttonBatch.Text = "Déchargement";
        }
        /// <summary>
        /// First custom button. When the SODA/CUSTOM config value is ARMOR, it runs FiltreArmor and
        /// nothing else. Otherwise the action is chosen by CConfig.Custom, with a wait cursor shown
        /// meanwhile.
        /// </summary>
        private void buttonCustom1_Click(object sender, EventArgs e)
        {
            if (CConfig.GetValue("SODA","CUSTOM",null) == "ARMOR")
            {
                FiltreArmor();
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            switch (CConfig.Custom)
            {
                case CConfig.OEM.FGPTACH:
                case CConfig.OEM.DRATATRO:
                    // In logbook mode it prints from DGV2 without delivering. Otherwise it
                    // delivers the selected rows and prints only if at least one row was
                    // processed, passing the dictionaries Delivery filled.
                    if (m_ModeLogbook)
                    {
                        PrintLib.PrintExcelDratatro(m_SODA, DGV2, "BLT", null, null, true);
                    }
                    else
                    {
                        if (Delivery() > 0)
                        {
                            PrintLib.PrintExcelDratatro(m_SODA, DGV1, "BLT", m_DrataTroPartialOutputs, m_DrataTroUnitWeight, false);
                            // Rafrachissement des données après la sortie
                            List<int> listIndex = new List<int>();
                            // The selected row indexes are saved before RefreshFromDB rebuilds the
                            // grid, then reapplied. This restore and scroll only happens when the
                            // refreshed grid has more rows than were selected. For example,
                            // indexes 3 and 7 in a 5-row grid reselect row 3 and scroll to it.
                            foreach (DataGridViewRow item in DGV1.SelectedRows) listIndex.Add(item.Index);
                            RefreshFromDB(m_LastRequest);
                            if (DGV1.Rows.Count > listIndex.Count)
                            {
                                // A row past the end of the refreshed grid is not reselected.
                                foreach (int item in listIndex)
                                {
                                    if (item < DGV1.Rows.Count) DGV1.Rows[item].Selected = true;
                                }
                                // Math.Min keeps the focus row inside the grid.
                                int indexFocus = Math.Min(listIndex.Min(), DGV1.Rows.Count - 1);
                                DGV1.FirstDisplayedCell = DGV1.Rows[indexFocus].Cells[0];
                            }
                        }
                    }
                    break;

                case CConfig.OEM.COPRA:
                    // Calls NewSodaBase(true) on a new F_ToolBox2.
                    F_ToolBox2 f2 = new F_ToolBox2();
                    f2.NewSodaBase(true);
                    break;

                case CConfig.OEM.FENVODOR:
                case CConfig.OEM.SAGE_FENVODOR:
                    Import_SAGE_SMEE();
                    break;
                case CConfig.OEM.IXVIREN:
                case CConfig.OEM.JALTARIO:
                    ApproMetal("Entrée");
                    break;

                case CConfig.OEM.GARDATRO:
                    ImportGARDATRO();
                    break;
                case CConfig.OEM.EVLALOR:
                case CConfig.OEM.VULCAIN:
                    CustomEvlalorImport();
                    break;
                case CConfig.OEM.SOLNOFEN:
                case CConfig.OEM.SOLNOFEN_DESIGN:
                    m_SODA.CustomSolnofenSyntheseStock();
                    break;
                case CConfig.OEM.BELVAVIA:
                case CConfig.OEM.DORBELIX:
                    CustomCMSolution();
                    break;
                case CConfig.OEM.OBMEVIO:
                    CustomObmevio();
                    break;
                case CConfig.OEM.LA_FACTORY_PLEIN_AIR:
                    // The grid is refreshed after this output returns, including when the user
                    // cancelled.
                    CustomOutputPelouses();
                    RefreshAll();
                    break;
                case CConfig.OEM.ALVORIA:
                case CConfig.OEM.ZALVIRIO:
                    ResetInventoryZalvirio();
                    break;
                case CConfig.OEM.GRASS_UNIVERSE:
                    CustomOutputGrassUniverse();
                    RefreshAll();
                    break;
            }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// For each distinct CodeBarre, sums Quantite and Quantite × PUA over its rows. It writes
        /// one "barcode;total quantity;total amount" line per barcode to FILE_Altador and launches
        /// that file. Nothing is written when t_data has no barcodes.
        /// </summary>
        public void CalculAltadorSmart()
        {
            m_SODA.Open(null);
            string request = "SELECT DISTINCT CodeBarre FROM t_data";
            List<object> my_liste = m_SODA.ExecuteReader(request);
            decimal montant = 0;

            List<string> lst = new List<string>();
            foreach(object row in my_liste)
            {
                // DoEvents lets the window process messages between the per-barcode queries.
                Application.DoEvents();
                request = "SELECT Quantite,PUA FROM t_data WHERE CodeBarre = '" + SqlText(row) +"'";
                List<object> my_liste2 = m_SODA.ExecuteReader(request);
                int i = 0;
                decimal total = 0;
                decimal qtyTotal = 0;
                string qty = "";
                string prix = "";
                // Values come back as one flat list of quantity and price pairs. Each item is cast
                // to string, so a non-string value throws InvalidCastException. For example, [2,
                // 3.5, 4, 1] gives quantity 6 and amount 2×3.5 + 4×1 = 11.
                foreach (string row2 in my_liste2)
                {
                    if (i % 2 == 0) qty = row2;
                    else
                    {
                        prix = row2;
                        decimal d_qty = Tools.ConvToDecimal3(qty);
                        decimal d_price = Tools.ConvToDecimal3(prix);

                        total = d_price * d_qty;
                        qtyTotal += d_qty;
                        CLog.Trace("prix : " + prix);
                        CLog.Trace("qty : " + d_qty.ToString());
                        montant += total;
                    }
                    i++;
                }
                lst.Add(row.ToString()+";"+qtyTotal.ToString()+";"+montant.ToString());
                // Both totals are reset for each barcode so nothing carries over to the next one.
                montant = 0;
                qtyTotal = 0;
            }

            if(lst.Count > 0)
            {
                StreamWriter SW;
                // File.CreateText replaces any existing file of that name.
                SW = File.CreateText(FILE_Altador);
                if(SW != null)
                {
                    foreach(string row3 in lst)
                    {
                        SW.WriteLine(row3);
                    }
                    SW.Close();
                    Tools.Launcher(FILE_Altador);
                }

            }
            
            m_SODA.Close();
        }

        /// <summary>
        /// Deletes the selected rows from t_data, at least 1 and at most 5, unless the login user
        /// is USER-GE. It then shows every ID a DELETE was sent for; NonQuery results are not
        /// checked, and the list ends with a trailing comma.
        /// </summary>
        private void Custom2Vallera()
        {
            if (CConfig.LoginUser == "USER-GE")
            {
                MessageBox.Show("Vous n'avez pas les droits");
                return;
            }

            int numberRows = DGV1.SelectedRows.Count;
            if (numberRows > 5)
            {
                MessageBox.Show("Vous pouvez supprimer 5 lignes maximum !");
                return;
            }
            else if (numberRows == 0)
            {
                MessageBox.Show("vous devez sélectionner au moins une ligne !");
                return;
            }

            // The IDs are collected before the connection is opened.
            List<string> ids = new List<string>();


            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                ids.Add(row.Cells[0].Value.ToString());
            }

            string deletedIds = "";
            m_SODA.Open(null);
            foreach (string id in ids)
            {
                string request = "DELETE FROM t_data WHERE ID = " + id;
                m_SODA.NonQuery(request);
                deletedIds += id + ",";
            }
            m_SODA.Close();
            MessageBox.Show("Les articles suivants ont été supprimer : \r\n" + deletedIds);
        }

        /// <summary>
        /// Shows the F_Solnofen dialog modally with the data object and the background color.
        /// </summary>
        private void ImportSolnofenDesign()
        {
            F_Solnofen f = new F_Solnofen();
            f.Set(m_SODA, BackColor);
            f.ShowDialog();
        }

        /// <summary>
        /// After confirmation, sets Inventaire to 0 on every t_data row and refreshes the grid.
        /// </summary>
        private void ResetInventoryZalvirio()
        {
            bool action = Local.MyQuestion(new Form(), "Les données de la colonne inventaire vont être remises à 0.\r\nContinuer ?");
            if (!action) return;
            string req = "UPDATE t_data SET Inventaire = 0";
            m_SODA.Open(null);
            m_SODA.NonQuery(req);
            m_SODA.Close();
            RefreshAll();
        }
        /// <summary>
        /// Second custom button, dispatching on CConfig.Custom. For the listed group of OEMs it
        /// needs a selected row and passes that row's ID to DecoupageGARDATRO.
        /// </summary>
        public void

        buttonCustom2_Click(object sender, EventArgs e)
        {
            DataGridViewRow selectedRow = null;
            // Only the first selected row is used. With none selected, the DecoupageGARDATRO
            // branch returns at once.
            if (DGV1.SelectedRows.Count != 0) selectedRow = DGV1.SelectedRows[0];

            switch (CConfig.Custom)
            {
                case CConfig.OEM.IXVIREN:
                case CConfig.OEM.JALTARIO:
                    ApproMetal("Sortie");
                    break;
                case CConfig.OEM.EVLALOR:
                case CConfig.OEM.VULCAIN:
                    CustomEvlalorSynthese();
                    break;
                case CConfig.OEM.GARDATRO:
                case CConfig.OEM.NORVIVIO:
                case CConfig.OEM.SOLVIMEX:
                case CConfig.OEM.MELMEZA:
                case CConfig.OEM.OBMEVIO:
                case CConfig.OEM.EVVADEX:
                case CConfig.OEM.LA_FACTORY_PLEIN_AIR:
                case CConfig.OEM.BRAVEVIA:
                case CConfig.OEM.GRASS_UNIVERSE:
                case CConfig.OEM.PELVEVIO:
                    if (selectedRow == null) return;
                    // The cast requires column 0 to hold a boxed int.
                    DecoupageGARDATRO((int)selectedRow.Cells[0].Value);
                    break;
                case CConfig.OEM.SOLNOFEN:
                case CConfig.OEM.SOLNOFEN_DESIGN:
                    ImportSolnofenDesign();
                    break;
                case CConfig.OEM.FGPTACH:
                case CConfig.OEM.DRATATRO:
                    BarCodePalletCreation();
                    break;
            }
        }
    }
}
