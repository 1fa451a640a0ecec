using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SoltiSQL;

namespace GsmLib
{
    public partial class UC_MyCombo : UserControl
    {
        public UC_MyCombo()
        {
            InitializeComponent();
        }

        public void SetLabel(string Label)
        {
            throw new NotImplementedException("UC_MyCombo.SetLabel");
        }

        public void SetText(string Text)
        {
            throw new NotImplementedException("UC_MyCombo.SetText");
        }

        public void SetText(decimal Value)
        {
            throw new NotImplementedException("UC_MyCombo.SetText");
        }

        public string GetText()
        {
            throw new NotImplementedException("UC_MyCombo.GetText");
        }

        public decimal GetDecimal()
        {
            throw new NotImplementedException("UC_MyCombo.GetDecimal");
        }
    }
}
