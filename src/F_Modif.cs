using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GsmLib;
using SoltiLib;

namespace SODA
{
    /// <summary>
    /// The article form: a field for each column after the ID, with the editor its [COLUMN] type
    /// asks for (TEXT, INT, REAL, DATE, LIST, LISTB, LTEXT). Saving inserts the article in create
    /// mode (m_Create), else updates article m_ID, and writes the logbook line New or Change. In
    /// logbook mode the fields are those of logbook line m_ID.
    /// </summary>
    public partial class F_Modif : Form
    {
        /// <summary>
        /// A logbook line holds LogDate, LogType and the article ID before the article's columns.
        /// </summary>
        const int LOG_COLUMNS = 3;
        const int FIELD_WIDTH = 420;

        public int m_ID = 0;
        public bool m_Create = false;
        /// <summary>
        /// Create mode: a barcode already in t_data is refused.
        /// </summary>
        public bool m_CheckNew = false;
        /// <summary>
        /// Create mode: the barcode of the last article made, offered when no row gives one.
        /// </summary>
        public string m_StringCodeBarre = "";
        /// <summary>
        /// Set when the user asked for the anomalies of the article (SOLNOFEN option).
        /// </summary>
        public bool m_Anomalie = false;

        List<int> m_Cols = new List<int>();
        List<string> m_Names = new List<string>();
        List<string> m_Types = new List<string>();
        List<Control> m_Boxes = new List<Control>();
        CSODALib m_SODA = new CSODALib();
        string m_Barcode = null;
        int m_Focus = -1;
        bool m_LogBook = false;
        bool m_ReadOnly = false;
        bool m_Solnofen = false;
        string m_Marque = null;
        string m_MachineLink = null;

        public F_Modif()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the field of grid column Col (0, the ID, has none: it is m_ID). Value null leaves
        /// the field empty.
        /// </summary>
        public void Set(int Col, string Name, string Value, string Type)
        {
            if (Col == 0) return;
            // The logbook line's columns are shifted from the article's, so they are shown as text.
            if (m_LogBook) Type = "TEXT";
            Control box;
            switch (Type)
            {
                case "DATE":
                    UC_FieldDate date = new UC_FieldDate();
                    date.SetLabel(Name);
                    date.SetDate(Tools.ConvToDate(Value));
                    box = date;
                    break;
                case "LIST":
                case "LISTB":
                    UC_MyCombo combo = new UC_MyCombo();
                    combo.SetLabel(Name);
                    foreach (string s in m_SODA.GetMyStringList("SELECT DISTINCT " + Name + " FROM t_data"))
                        if (s.Length > 0) combo.comboBox.Items.Add(s);
                    // LISTB takes only a value already in the column.
                    if (Type == "LISTB")
                    {
                        combo.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                        if (Tools.IsValidString(Value) && !combo.comboBox.Items.Contains(Value)) combo.comboBox.Items.Add(Value);
                    }
                    combo.SetText(Value);
                    box = combo;
                    break;
                default:
                    UC_MyText text = new UC_MyText();
                    text.SetLabel(Name);
                    if (Type == "LTEXT")
                    {
                        text.textBox.Multiline = true;
                        text.Height = 80;
                        text.textBox.Height = 76;
                        text.textBox.ScrollBars = ScrollBars.Vertical;
                    }
                    text.SetText(Value);
                    box = text;
                    break;
            }
            m_SODA.Close();
            int y = m_Boxes.Count == 0 ? 6 : m_Boxes[m_Boxes.Count - 1].Bottom + 4;
            box.SetBounds(6, y, FIELD_WIDTH, box.Height);
            panelFields.Controls.Add(box);
            m_Cols.Add(Col);
            m_Names.Add(Name);
            m_Types.Add(Type);
            m_Boxes.Add(box);
        }

        /// <summary>
        /// The state checked on the screen (UC_SODA.checkEtat), which no screen sets yet: the form
        /// opens the same for any value.
        /// </summary>
        public void Set(int Etat)
        {
        }

        /// <summary>
        /// The barcode of the article, shown in the title.
        /// </summary>
        public void SetBarcode(string Barcode)
        {
            m_Barcode = Barcode;
        }

        /// <summary>
        /// Puts the text in field Col, counted from 0 after the ID.
        /// </summary>
        public void SetTextBox(int Col, string Text)
        {
            if (Col >= 0 && Col < m_Boxes.Count) SetValue(m_Boxes[Col], Text);
        }

        /// <summary>
        /// The field of grid column Col gets the focus when the form opens.
        /// </summary>
        public void SetFocus(int Col)
        {
            m_Focus = Col;
        }

        public void SetLogBookMode(bool Logbook)
        {
            m_LogBook = Logbook;
        }

        /// <summary>
        /// Without right 13 (modification) the form only shows the article.
        /// </summary>
        public void SetRights(uint Rights)
        {
            if (!Tools.TestBit(Rights, 13)) m_ReadOnly = true;
        }

        /// <summary>
        /// Offers the anomalies of the article (SOLNOFEN, OEM_HEXA).
        /// </summary>
        public void SetSolnofen(bool Solnofen)
        {
            m_Solnofen = Solnofen;
        }

        /// <summary>
        /// {brand, machine link} chosen before a creation: the brand goes in the Marque field.
        /// </summary>
        public void SetCustomString(string[] Texts)
        {
            m_Marque = Texts[0];
        }

        /// <summary>
        /// {brand, machine link} chosen before a creation: the link goes in the Machine_link field.
        /// </summary>
        public void SetCustomString2(string[] Texts)
        {
            m_MachineLink = Texts[1];
        }

        /// <summary>
        /// Type and value of each field, in the order of the columns after the ID.
        /// </summary>
        public List<CSoDaField> GetData()
        {
            List<CSoDaField> data = new List<CSoDaField>();
            for (int i = 0; i < m_Boxes.Count; i++)
                data.Add(new CSoDaField { Type = m_Types[i], Val = GetValue(i) });
            return data;
        }

        /// <summary>
        /// The value of field Col, counted from 0 after the ID; empty when there is no such field.
        /// </summary>
        public string GetValue(int Col)
        {
            if (Col < 0 || Col >= m_Boxes.Count) return "";
            Control box = m_Boxes[Col];
            if (box is UC_FieldDate) return ((UC_FieldDate)box).GetValue();
            if (box is UC_MyCombo) return ((UC_MyCombo)box).GetText();
            return ((UC_MyText)box).GetText();
        }

        static void SetValue(Control Box, string Text)
        {
            if (Box is UC_FieldDate) ((UC_FieldDate)Box).SetDate(Tools.ConvToDate(Text));
            else if (Box is UC_MyCombo) ((UC_MyCombo)Box).SetText(Text);
            else ((UC_MyText)Box).SetText(Text);
        }

        void SetField(string Name, string Text)
        {
            int i = m_Names.IndexOf(Name);
            if (i >= 0 && Text != null) SetValue(m_Boxes[i], Text);
        }

        private void F_Modif_Load(object sender, EventArgs e)
        {
            CConfig.ChangeAppearance(this);
            buttonSave.Text = Local.Text("Enregistrer", "Save");

            if (m_LogBook) Text = Local.Text("Journal ", "Logbook ") + m_ID;
            else if (m_Create) Text = Local.Text("Nouvel article", "New article");
            else Text = Local.Text("Article ", "Article ") + m_Barcode;

            if (m_Create)
            {
                int barcode = m_Names.IndexOf(Format.Barcode);
                if (barcode >= 0 && GetValue(barcode).Length == 0) SetTextBox(barcode, m_StringCodeBarre);
                SetField("Marque", m_Marque);
                SetField("Machine_link", m_MachineLink);
            }
            // Logbook lines are changed only with [DIVERS] LogbookModif, and never their date,
            // type and article.
            if (m_LogBook && CConfig.LogbookModif == 0) m_ReadOnly = true;
            for (int i = 0; i < m_Boxes.Count; i++)
                m_Boxes[i].Enabled = !m_ReadOnly && !(m_LogBook && m_Cols[i] <= LOG_COLUMNS);
            buttonSave.Visible = !m_ReadOnly;
            buttonCancel.Text = m_ReadOnly ? Local.Text("Fermer", "Close") : Local.Text("Annuler", "Cancel");
            buttonAnomalie.Visible = m_Solnofen && !m_Create;

            int height = m_Boxes.Count == 0 ? 0 : m_Boxes[m_Boxes.Count - 1].Bottom + 10;
            ClientSize = new Size(ClientSize.Width, Math.Min(height, 600) + panelButtons.Height);
            int focus = m_Cols.IndexOf(m_Focus);
            if (m_Boxes.Count > 0) ActiveControl = m_Boxes[focus < 0 ? 0 : focus];
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_Boxes.Count; i++)
            {
                string value = GetValue(i);
                if ((m_Types[i] == "INT" || m_Types[i] == "REAL") && value.Length > 0 && !Tools.IsNum(value))
                {
                    Local.MsgBox("Valeur numérique attendue pour " + m_Names[i], "Number expected for " + m_Names[i]);
                    ActiveControl = m_Boxes[i];
                    return;
                }
            }
            int err;
            if (m_LogBook) err = Update("t_logbook", "LID");
            else if (m_Create) err = Create();
            else
            {
                err = Update("t_data", "ID");
                if (err == 0) err = m_SODA.InsertLogBook(CSODALib.LogType.Change, m_ID);
            }
            m_SODA.Close();
            if (err < 0) return;
            if (err != 0)
            {
                m_SODA.Error();
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Inserts the article and its logbook line New: 0 when done, -1 when the barcode is
        /// already used, else the error.
        /// </summary>
        int Create()
        {
            int barcode = m_Names.IndexOf(Format.Barcode);
            if (m_CheckNew && barcode >= 0 && GetValue(barcode).Length > 0 && m_SODA.AlreadyExists(GetValue(barcode)))
            {
                Local.MsgBox("Le code-barres " + GetValue(barcode) + " existe déjà", "Barcode " + GetValue(barcode) + " already exists");
                ActiveControl = m_Boxes[barcode];
                return -1;
            }
            Dictionary<string, string> line = new Dictionary<string, string>();
            for (int i = 0; i < m_Boxes.Count; i++) line[m_Names[i]] = GetValue(i);
            int err = m_SODA.InsertData(line);
            if (err != 0) return err;
            m_ID = m_SODA.GetMaxID("t_data");
            return m_SODA.InsertLogBook(CSODALib.LogType.New, m_ID);
        }

        /// <summary>
        /// Writes the fields into line m_ID of the table (a logbook line keeps its own columns).
        /// </summary>
        int Update(string Table, string Key)
        {
            string set = "";
            List<object> values = new List<object>();
            for (int i = 0; i < m_Boxes.Count; i++)
            {
                if (m_LogBook && m_Cols[i] <= LOG_COLUMNS) continue;
                set += (set.Length == 0 ? "" : ", ") + m_Names[i] + " = ?";
                values.Add(GetValue(i));
            }
            values.Add(m_ID);
            return m_SODA.NonQuery("UPDATE " + Table + " SET " + set + " WHERE " + Key + " = ?", values.ToArray());
        }

        private void buttonAnomalie_Click(object sender, EventArgs e)
        {
            m_Anomalie = true;
            DialogResult = DialogResult.Cancel;
        }
    }
}
