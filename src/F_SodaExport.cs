using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public partial class F_SodaExport : Form
    {
        public F_SodaExport()
        {
            InitializeComponent();
        }

        public enum Format { none, csvSemi, csvCol, csvTab, xls, xlsx, mySQL, web_reference }

        public Format m_Choice = Format.none;
        public bool m_OpenFile = false;

        public void SetColor(Color Window, Color Button)
        {
            throw new NotImplementedException("F_SodaExport.SetColor");
        }

        public static void ExportToMySQL()
        {
            throw new NotImplementedException("F_SodaExport.ExportToMySQL");
        }
    }
}
