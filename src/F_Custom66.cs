using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public partial class F_Custom66 : Form
    {
        public F_Custom66()
        {
            InitializeComponent();
        }

        public void Set(CSODALib SODA, int ID)
        {
            throw new NotImplementedException("F_Custom66.Set");
        }

        public void SetColors(Color Window, Color Button)
        {
            throw new NotImplementedException("F_Custom66.SetColors");
        }
    }
}
