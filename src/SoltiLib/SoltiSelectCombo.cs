using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoltiLib
{
    public partial class SoltiSelectCombo : Form
    {
        public SoltiSelectCombo()
        {
            InitializeComponent();
        }

        public void Set(string Request, string Caption, string Title)
        {
            throw new NotImplementedException("SoltiSelectCombo.Set");
        }

        public void Set(List<string> List, string Caption, string Title)
        {
            throw new NotImplementedException("SoltiSelectCombo.Set");
        }

        public void SetFromFile(string FileName, string Caption, string Title, bool Sort)
        {
            throw new NotImplementedException("SoltiSelectCombo.SetFromFile");
        }

        public void Clear()
        {
            throw new NotImplementedException("SoltiSelectCombo.Clear");
        }

        public void SetSelectedIndex(int Index)
        {
            throw new NotImplementedException("SoltiSelectCombo.SetSelectedIndex");
        }

        public void SetReadOnly()
        {
            throw new NotImplementedException("SoltiSelectCombo.SetReadOnly");
        }

        public void SetColors(Color Window, Color Button)
        {
            throw new NotImplementedException("SoltiSelectCombo.SetColors");
        }

        public string GetString(bool Upper)
        {
            throw new NotImplementedException("SoltiSelectCombo.GetString");
        }
    }
}
