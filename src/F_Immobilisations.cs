/*
 * Edits one fixed-asset record through CSODALib. Set must run before the form is shown: it opens
 * the store, either inserts a blank record or loads an existing one into m_Immo, then closes the
 * store. On Load, DataToForm copies each field of m_Immo into its control. On save, FormToData
 * copies the controls back and UpdateCustomImmo writes the record. The pairing of fields and
 * controls must match in both methods.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GsmLib;
using SoltiDoc;

namespace SODA
{
    public partial class F_Immobilisations : Form
    {
        CSODALib m_SODA = null;
        /// <summary>
        /// Holds the record being edited and is shared by every method below. It is null until Set
        /// runs, so loading the form before Set would fail in DataToForm.
        /// </summary>
        CSODALib.CImmo m_Immo = null;

        public F_Immobilisations()
        {
            InitializeComponent();
        }

        public void SetColors(Color Window, Color Button)
        {
            BackColor = Window;
            buttonCancel.BackColor = Button;
            buttonSave.BackColor = Button;
        }
        public void Set(CSODALib lib, int ID)
        {
            m_SODA = lib;

            // Return codes from Open and InsertCustomImmo are added into ret and reported once,
            // after Close. The result of GetCustomImmo is not added in.
            int ret = m_SODA.Open(null);
            // ID 0 means a new record. Its ID comes from GetMaxID on t_custom after the insert.
            if (ID == 0)
            {
                m_Immo = new CSODALib.CImmo();
                ret += m_SODA.InsertCustomImmo(m_Immo);
                // The ID is read as the highest ID in t_custom while the same connection is still
                // open. This relies on the insert just made being the newest row.
                m_Immo.ID = m_SODA.GetMaxID("t_custom");
            }

            else
                m_Immo = m_SODA.GetCustomImmo(ID);

            m_SODA.Close();
            m_SODA.Error(ret);
        }

        private void DataToForm()
        {
            uC_MyCombo1.SetText(m_Immo.CodeBarres);
            uC_MyCombo2.SetText(m_Immo.NoContrat);
            uC_MyCombo3.SetText(m_Immo.NoSerie);
            uC_MyCombo4.SetText(m_Immo.RefFournisseur);
            uC_MyCombo5.SetText(m_Immo.NoFacture);
            uC_MyCombo6.SetText(m_Immo.Garantie);
            uC_FieldDate7.SetDate(m_Immo.DateAchat);

            uC_MyCombo8.SetText(m_Immo.TypeAmort);
            uC_FieldDate9.SetDate(m_Immo.DebutAmort);
            uC_FieldDate10.SetDate(m_Immo.FinAmort);

            uC_MyCombo11.SetText(m_Immo.CodeImmmo);
            // These amounts are passed to SetText here but come back through GetDecimal in
            // FormToData.
            uC_MyCombo12.SetText(m_Immo.PrixAchatHT);
            uC_MyCombo13.SetText(m_Immo.PrixAchatTTC);
            uC_MyCombo14.SetText(m_Immo.Amortissement);
            uC_MyCombo15.SetText(m_Immo.Solde);
            uC_MyCombo16.SetText(m_Immo.VNC);

        }
        private void FormToData()
        {
            m_Immo.CodeBarres = uC_MyCombo1.GetText();
            m_Immo.NoContrat = uC_MyCombo2.GetText();
            m_Immo.NoSerie = uC_MyCombo3.GetText();
            m_Immo.RefFournisseur = uC_MyCombo4.GetText();
            m_Immo.NoFacture = uC_MyCombo5.GetText();
            m_Immo.Garantie = uC_MyCombo6.GetText();
            m_Immo.DateAchat = uC_FieldDate7.GetDate();

            m_Immo.TypeAmort = uC_MyCombo8.GetText();
            m_Immo.DebutAmort = uC_FieldDate9.GetDate();
            m_Immo.FinAmort = uC_FieldDate10.GetDate();
            m_Immo.CodeImmmo = uC_MyCombo11.GetText();
            // The five amount fields are read as decimals. All other fields are read as text or
            // dates.
            m_Immo.PrixAchatHT = uC_MyCombo12.GetDecimal();
            m_Immo.PrixAchatTTC = uC_MyCombo13.GetDecimal();
            m_Immo.Amortissement = uC_MyCombo14.GetDecimal();
            m_Immo.Solde = uC_MyCombo15.GetDecimal();
            m_Immo.VNC = uC_MyCombo16.GetDecimal();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closing skips FormToData and the update, so edits are dropped. A blank record
            // inserted by Set for ID 0 stays stored.
            Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // FormToData must run before UpdateCustomImmo so the record carries the edited values.
            FormToData();

            int ret = m_SODA.Open(null);
            ret += m_SODA.UpdateCustomImmo(m_Immo);

            m_SODA.Close();
            m_SODA.Error(ret);
            Close();
        }

        private void F_Immobilisations_Load(object sender, EventArgs e)
        {
            DataToForm();
            // The barcode is shown but cannot be edited. FormToData still reads it back unchanged.
            uC_MyCombo1.Enabled = false;


            uC_MyCombo1.SetLabel("Code Barres"); 
            uC_MyCombo2.SetLabel("No Contrat"); 
            uC_MyCombo3.SetLabel("No Série"); 
            uC_MyCombo4.SetLabel("Ref Fournisseur");
            uC_MyCombo5.SetLabel("No Facture");
            uC_MyCombo6.SetLabel("Garantie");
            uC_FieldDate7.SetLabel("Date Achat");

            uC_MyCombo8.SetLabel("Type Amort.");
            uC_FieldDate9.SetLabel("Debut Amort.");
            uC_FieldDate10.SetLabel("Fin Amort.");

            uC_MyCombo11.SetLabel("Code Immmo");         
            uC_MyCombo12.SetLabel("Prix Achat HT");
            uC_MyCombo13.SetLabel("Prix Achat TTC");
            uC_MyCombo14.SetLabel("Amortissement");
            uC_MyCombo15.SetLabel("Solde");
            uC_MyCombo16.SetLabel("VNC");

            int w = 56;

            // The label position is applied only to the three date controls. The combos keep their
            // own layout.
            uC_FieldDate7.SetLabelPosition(w, 0);
            uC_FieldDate9.SetLabelPosition(w, 0);
            uC_FieldDate10.SetLabelPosition(w, 0);

        }
    }
}
