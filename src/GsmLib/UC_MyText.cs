using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SoltiSQL;

namespace GsmLib
{
    public partial class UC_MyText : UserControl
    {
        public UC_MyText()
        {
            InitializeComponent();
        }

        public void SetLabel(string Label)
        {
            throw new NotImplementedException("UC_MyText.SetLabel");
        }

        public void SetText(string Text)
        {
            throw new NotImplementedException("UC_MyText.SetText");
        }

        public string GetText()
        {
            throw new NotImplementedException("UC_MyText.GetText");
        }
    }
}
