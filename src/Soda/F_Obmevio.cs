using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GsmLib;

namespace SODA.Soda
{
    public partial class F_Obmevio : Form
    {
        public F_Obmevio()
        {
            InitializeComponent();
        }

        public void Set(int ID, bool Create)
        {
            throw new NotImplementedException("F_Obmevio.Set");
        }
    }
}
