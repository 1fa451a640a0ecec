using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public partial class F_ChangeColumn : Form
    {
        public F_ChangeColumn()
        {
            InitializeComponent();
        }

        public string m_Name = null;
    }
}
