using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoltiLib
{
    public partial class SoltiDatePicker : Form
    {
        public SoltiDatePicker()
        {
            InitializeComponent();
        }

        public void Set(string Caption, string Title)
        {
            throw new NotImplementedException("SoltiDatePicker.Set");
        }

        public void SetColors(Color Window, Color Button)
        {
            throw new NotImplementedException("SoltiDatePicker.SetColors");
        }

        public DateTime GetDate()
        {
            throw new NotImplementedException("SoltiDatePicker.GetDate");
        }
    }
}
