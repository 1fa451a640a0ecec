using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public partial class F_Modif : Form
    {
        public F_Modif()
        {
            InitializeComponent();
        }

        public int m_ID = 0;
        public bool m_Create = false;
        public bool m_CheckNew = false;
        public string m_StringCodeBarre = "";
        public bool m_Anomalie = false;

        public void Set(int Col, string Name, string Value, string Type)
        {
            throw new NotImplementedException("F_Modif.Set");
        }

        public void Set(int Etat)
        {
            throw new NotImplementedException("F_Modif.Set");
        }

        public void SetBarcode(string Barcode)
        {
            throw new NotImplementedException("F_Modif.SetBarcode");
        }

        public void SetTextBox(int Col, string Text)
        {
            throw new NotImplementedException("F_Modif.SetTextBox");
        }

        public void SetFocus(int Col)
        {
            throw new NotImplementedException("F_Modif.SetFocus");
        }

        public void SetLogBookMode(bool Logbook)
        {
            throw new NotImplementedException("F_Modif.SetLogBookMode");
        }

        public void SetRights(uint Rights)
        {
            throw new NotImplementedException("F_Modif.SetRights");
        }

        public void SetSolnofen(bool Solnofen)
        {
            throw new NotImplementedException("F_Modif.SetSolnofen");
        }

        public void SetCustomString(string[] Texts)
        {
            throw new NotImplementedException("F_Modif.SetCustomString");
        }

        public void SetCustomString2(string[] Texts)
        {
            throw new NotImplementedException("F_Modif.SetCustomString2");
        }

        public List<CSoDaField> GetData()
        {
            throw new NotImplementedException("F_Modif.GetData");
        }

        public string GetValue(int Col)
        {
            throw new NotImplementedException("F_Modif.GetValue");
        }
    }
}
