using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoltiLib
{
    public partial class SoltiSelectForm : Form
    {
        public SoltiSelectForm()
        {
            InitializeComponent();
        }

        public string m_DefaultSelection = null;

        public void Set(List<string> List)
        {
            throw new NotImplementedException("SoltiSelectForm.Set");
        }

        public void SetText(string Text)
        {
            throw new NotImplementedException("SoltiSelectForm.SetText");
        }

        public void SetColors(Color Window)
        {
            throw new NotImplementedException("SoltiSelectForm.SetColors");
        }

        public string GetString()
        {
            throw new NotImplementedException("SoltiSelectForm.GetString");
        }
    }
}
