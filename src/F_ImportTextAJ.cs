using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public partial class F_ImportTextAJ : Form
    {
        public F_ImportTextAJ()
        {
            InitializeComponent();
        }

        public void Set(CSODALib SODA)
        {
            throw new NotImplementedException("F_ImportTextAJ.Set");
        }
    }
}
