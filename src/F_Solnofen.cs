/*
 * Records a batch of device numbers in t_data under a chosen range and model. On load the range
 * combo is filled from the distinct GAMME values; picking a range refills the model combo with
 * that range's PRODUIT values; Save inserts one row per non-blank line of the text box. Set must
 * be called before the form loads, because every handler uses m_SODA, and each one opens the
 * connection before its queries and closes it afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;    using SoltiLib;
using SoltiDoc;
using GsmLib;
using System.Data.OleDb;
using SODA;


namespace SODA
    {
    public partial class F_Solnofen : Form
        {
        CSODALib m_SODA = null;
        public F_Solnofen()
            {
            InitializeComponent();
            }

        public void Set(CSODALib Soda, Color col)
            {
            m_SODA = Soda;
            this.BackColor = col;
            }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example l'été
        /// becomes l''été, and null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
            {
            return (value ?? "").Replace("'", "''");
            }

        private void buttonSave_Click(object sender, EventArgs e)
            {
        // Splitting on LF, then dropping CR, handles CRLF lines and Mono's LF ones; a blank line,
        // such as the one after a trailing newline, is skipped.
        string[] imeiList = textBox1.Text.Split('\n');
        // hr starts as Open's result and adds each NonQuery result, so the loop stops once the
        // total is nonzero and later lines are not sent.
        int hr = m_SODA.Open();
        foreach (String imei in imeiList)
            {
            String imeiS = imei.Replace("\r","");
            if (imeiS.Trim() == "")
                continue;
            String s = "INSERT into t_data (GAMME, PRODUIT, N_IMEI, N_SERIE) Values ";
            // The same line value fills both N_IMEI and N_SERIE.
            s+="('"+SqlText(comboBoxGamme.Text)+"','"+SqlText(comboBoxModel.Text)+"','"+SqlText(imeiS)+"','"+SqlText(imeiS)+"')";
            hr+=m_SODA.NonQuery (s);
            if (hr!=0) 
                break;
            }

        m_SODA.Close();
        m_SODA.Error(hr);

            }

        private void buttonQuit_Click(object sender, EventArgs e)
            {
            this.Close();
            }

        private void F_Solnofen_Load(object sender, EventArgs e)
            {
            m_SODA.Open();
            m_SODA.FillComboBox2 (comboBoxGamme, "SELECT DISTINCT GAMME FROM t_data",true);
            m_SODA.Close();


            }

        private void comboBoxGamme_SelectedIndexChanged(object sender, EventArgs e)
            {
            m_SODA.Open();
            // The model list is rebuilt from the range text each time the selection changes.
            m_SODA.FillComboBox2(comboBoxModel, "SELECT DISTINCT PRODUIT FROM t_data WHERE GAMME ='"+ SqlText(comboBoxGamme.Text)+"'", true);
            m_SODA.Close();

            }
        }

    }
