using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public partial class F_InOut : Form
    {
        public F_InOut()
        {
            InitializeComponent();
        }

        public void Set(CSODALib SODA, string Mode)
        {
            throw new NotImplementedException("F_InOut.Set");
        }

        public void SetColors(Color Window, Color Button)
        {
            throw new NotImplementedException("F_InOut.SetColors");
        }
    }
}
