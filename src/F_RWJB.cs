using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public partial class F_RWJB : Form
    {
        public F_RWJB()
        {
            InitializeComponent();
        }

        public void SetColors(Color Window, Color Button)
        {
            throw new NotImplementedException("F_RWJB.SetColors");
        }

        public void SetLabel(string Label)
        {
            throw new NotImplementedException("F_RWJB.SetLabel");
        }

        public void SetRights(uint Rights)
        {
            throw new NotImplementedException("F_RWJB.SetRights");
        }

        public void SetDataGridView(DataGridView Grid, BindingSource Source)
        {
            throw new NotImplementedException("F_RWJB.SetDataGridView");
        }
    }
}
