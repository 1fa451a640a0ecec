using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public partial class F_PhotoMap : Form
    {
        public F_PhotoMap()
        {
            InitializeComponent();
        }
    }
}
