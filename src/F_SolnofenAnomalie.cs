/*
 * Edits one anomaly record for a device. Set either creates the record, when ID is 0, by inserting
 * it and reading back its ID, or loads the record with that ID. Load copies the record into the
 * controls, then labels them and fills the choice lists. Save copies the controls back and updates
 * the record. m_Custom is the state shared by these steps, so Set must run before the form loads.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SoltiLib;
using SoltiDoc;
using GsmLib;
using System.Data.OleDb;
using SODA;


namespace SODA
    {
    public partial class F_SolnofenAnomalie : Form
        {
        CSODALib m_SODA = null;
        CSODALib.CAnomalie m_Custom = null;

        public F_SolnofenAnomalie()
            {
            InitializeComponent();
            }

        public void SetColors(Color Window, Color Button)
            {
            this.BackColor = Window;
            buttonCancel.BackColor = Button;
            buttonSave.BackColor = Button;
            }

        /// <summary>
        /// Magasin and Enseigne default to empty. When ID is nonzero, the IMEI, Gamme, Produit,
        /// Magasin and Enseigne arguments are not used.
        /// </summary>
        public void Set(CSODALib lib, int ID, string IMEI, string Gamme, string Produit, string Magasin ="", string Enseigne ="")
            {
            m_SODA = lib;
            int hr = m_SODA.Open();
            if (ID ==0)
                {
                m_Custom = new CSODALib.CAnomalie();
                m_Custom.IMEI = IMEI;          
                m_Custom.Gamme = Gamme;        
                m_Custom.Magasin = Magasin;     
                m_Custom.Enseigne = Enseigne;   
                m_Custom.Produit =Produit;      
                m_Custom.Detail = "";

                hr+=m_SODA.InsertCustom(m_Custom);
                // The new record takes the largest ID in t_custom, read right after the insert on
                // the same open connection, so later updates can target that row.
                m_Custom.ID = m_SODA.GetMaxID("t_custom");     
                }
            else
                m_Custom=m_SODA.GetCustom(ID);
            m_SODA.Close();
            // For a new record, hr sums the Open and insert results; for an existing one, only
            // Open's result counts.
            m_SODA.Error(hr);
            }
        private void DataToForm()
            {
            this.Text = "Anomalie "+m_Custom.IMEI;

            uC_MyComboType.SetText(m_Custom.Type);
            // Both date fields are stored as strings and turned into dates here. FormToData reads
            // them back with GetValue, while DateCEAT stays plain text.
            uC_FieldDate1.SetDate(CPeriod.StringToDate(m_Custom.DateAnomalie));
            uC_MyTextDetail.SetText(m_Custom.Detail);
            uC_MyComboEnvoi.SetText(m_Custom.EnvoiCEAT);
            uC_MyTextDateCEAT.SetText(m_Custom.DateCEAT);
            uC_FieldDateRetour.SetDate(CPeriod.StringToDate(m_Custom.DateRetour));
            uC_MyTextTracking.SetText(m_Custom.Tracking);
            uC_MyComboEnseigne.SetText(m_Custom.Enseigne);
            uC_MyComboMagasin.SetText(m_Custom.Magasin);
            }
        private void FormToData()
            {
            m_Custom.Type = uC_MyComboType.GetText();
            m_Custom.DateAnomalie= uC_FieldDate1.GetValue();
            m_Custom.Detail = uC_MyTextDetail.GetText();
            m_Custom.EnvoiCEAT = uC_MyComboEnvoi.GetText();
            m_Custom.DateCEAT = uC_MyTextDateCEAT.GetText();
            m_Custom.DateRetour = uC_FieldDateRetour.GetValue();
            m_Custom.Tracking = uC_MyTextTracking.GetText();
            m_Custom.Enseigne = uC_MyComboEnseigne.GetText();
            m_Custom.Magasin = uC_MyComboMagasin.GetText();
            }

        private void F_SolnofenAnomalie_Load(object sender, EventArgs e)
            {
            // The stored values are set before the lists are filled, so the PRODUIT default below
            // only applies when the record has no type.
            DataToForm();
            uC_MyComboType.SetLabel("Type d'anomalie");
            uC_MyComboType.comboBox.Items.Add("SECU");
            uC_MyComboType.comboBox.Items.Add("VOL");
            uC_MyComboType.comboBox.Items.Add("PRODUIT");
            // PRODUIT is the type of an anomaly that has none yet; a stored type stays.
            if (uC_MyComboType.GetText() == "") uC_MyComboType.comboBox.Text = "PRODUIT";

            uC_MyTextDetail.SetLabel("Détail");

            uC_FieldDate1.SetLabel("Date anomalie");

            uC_MyComboEnvoi.SetLabel("Envoi");
            uC_MyComboEnvoi.comboBox.Items.Add("W0");
            uC_MyComboEnvoi.comboBox.Items.Add("W30");
            uC_MyComboEnvoi.comboBox.Items.Add("W33");

            uC_MyTextDateCEAT.SetLabel("Date CEAT");
            uC_MyComboEnvoi.SetLabel("Envoi CEAT");
            uC_MyTextTracking.SetLabel("Tracking");
            uC_FieldDateRetour.SetLabel("Date retour");
            uC_MyComboEnseigne.SetLabel("Enseigne");
            uC_MyComboEnseigne.comboBox.Items.Add("LANMERIO");
            uC_MyComboMagasin.SetLabel("Magasin");
            uC_MyComboMagasin.comboBox.Items.Add("Magasin");

            // Both date fields get the same label offset of 56, so their labels line up.
            int Dx =52+4;
            uC_FieldDate1.SetLabelPosition(Dx,0);
            uC_FieldDateRetour.SetLabelPosition(Dx,0);
            }

        private void buttonCancel_Click(object sender, EventArgs e)
            {
            this.Close();
            }

        private void buttonSave_Click(object sender, EventArgs e)
            {
            // The edited values are copied into m_Custom first, and that object still carries the
            // ID from Set, so the update sends the new values for the same record.
            FormToData();   
            
            int hr= m_SODA.Open();
            hr+= m_SODA.UpdateCustom(m_Custom);
            m_SODA.Close();
            m_SODA.Error(hr);
            // The form closes after the error check whatever hr is.
            this.Close();

            }
        }
    }
