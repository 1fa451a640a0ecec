using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public partial class F_Keyboard : Form
    {
        public F_Keyboard()
        {
            InitializeComponent();
        }

        public void SetColors(Color Window, Color Button)
        {
            throw new NotImplementedException("F_Keyboard.SetColors");
        }

        public void SetLabel(string Label)
        {
            throw new NotImplementedException("F_Keyboard.SetLabel");
        }

        public void SetRights(uint Rights)
        {
            throw new NotImplementedException("F_Keyboard.SetRights");
        }

        public void SetDataGridView(DataGridView Grid, BindingSource Source)
        {
            throw new NotImplementedException("F_Keyboard.SetDataGridView");
        }
    }
}
