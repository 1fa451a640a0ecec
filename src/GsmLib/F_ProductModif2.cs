using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SoltiSQL;

namespace GsmLib
{
    public partial class F_ProductModif2 : Form
    {
        public F_ProductModif2()
        {
            InitializeComponent();
        }

        public void SetCreate(bool Create)
        {
            throw new NotImplementedException("F_ProductModif2.SetCreate");
        }

        public void Set(LibGSM GSM, int ID)
        {
            throw new NotImplementedException("F_ProductModif2.Set");
        }
    }
}
