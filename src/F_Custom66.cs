using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SoltiLib;

namespace SODA
{
    /// <summary>
    /// Cutting a roll: the length cut off becomes a new row, a copy of the roll whose barcode
    /// takes the next suffix _1, _2... and whose Longueur is the length cut; the roll keeps
    /// the rest (and each its surface Longueur x Largeur, where there is an m2 column). Logbook
    /// lines: New for the piece, Change for the roll. checkBoxPrint asks the screen to print the
    /// label afterwards.
    /// </summary>
    public partial class F_Custom66 : Form
    {
        CSODALib m_SODA = null;
        int m_ID = 0;
        List<string> m_Names = null;
        object[] m_Roll = null;

        public F_Custom66()
        {
            InitializeComponent();
        }

        public void Set(CSODALib SODA, int ID)
        {
            m_SODA = SODA;
            m_ID = ID;
            m_SODA.Open(null);
            m_Names = m_SODA.GetColumnsFromDB("t_data");
            m_Roll = m_SODA.GetFromLabelInt("t_data", ID, "ID");
            m_SODA.Close();
            labelRoll.Text = Value(Format.Barcode) + "\r\n" + Local.Text("Largeur ", "Width ") + Value("Largeur")
                + "   " + Local.Text("Longueur ", "Length ") + Value("Longueur");
        }

        public void SetColors(Color Window, Color Button)
        {
            BackColor = Window;
            buttonCut.BackColor = Button;
            buttonCancel.BackColor = Button;
        }

        /// <summary>
        /// The index of the column after the ID, -1 when the table has none of that name.
        /// </summary>
        int Column(string Name)
        {
            return m_Names.FindIndex(n => string.Equals(n, Name, StringComparison.OrdinalIgnoreCase)) - 1;
        }

        string Value(string Name)
        {
            return Tools.ConvToString(m_Roll[Column(Name) + 1]);
        }

        private void buttonCut_Click(object sender, EventArgs e)
        {
            decimal length = Tools.ConvToDecimal(Value("Longueur"));
            decimal cut = Tools.ConvToDecimal(textBoxCut.Text);
            if (cut <= 0 || cut > length)
            {
                Local.MsgBox("Longueur à couper entre 0 et " + length, "Length to cut between 0 and " + length);
                return;
            }
            string barcode = Value(Format.Barcode);
            decimal width = Tools.ConvToDecimal(Value("Largeur"));
            m_SODA.Open(null);
            int n = m_SODA.GetMyStringList("SELECT " + Format.Barcode + " FROM t_data").Count(b => b.StartsWith(barcode + "_")) + 1;
            List<string> columns = m_Names.Skip(1).ToList();
            object[] piece = m_Roll.Skip(1).ToArray();
            piece[Column(Format.Barcode)] = barcode + "_" + n;
            piece[Column("Longueur")] = cut.ToString();
            // A surface in m2 is that of each part.
            string set = "Longueur = ?";
            List<object> values = new List<object> { (length - cut).ToString() };
            if (Column("m2") >= 0)
            {
                piece[Column("m2")] = (cut * width).ToString();
                set += ", m2 = ?";
                values.Add(((length - cut) * width).ToString());
            }
            values.Add(m_ID);
            int err = m_SODA.NonQuery("INSERT INTO t_data (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", columns.Select(c => "?")) + ")", piece);
            if (err == 0) err = m_SODA.InsertLogBook(CSODALib.LogType.New, m_SODA.GetMaxID("t_data"));
            if (err == 0) err = m_SODA.NonQuery("UPDATE t_data SET " + set + " WHERE ID = ?", values.ToArray());
            if (err == 0) err = m_SODA.InsertLogBook(CSODALib.LogType.Change, m_ID);
            m_SODA.Close();
            m_SODA.Error(err);
            DialogResult = DialogResult.OK;
        }
    }
}
