using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public partial class F_LabelEdit : Form
    {
        public F_LabelEdit()
        {
            InitializeComponent();
        }

        public void SetFileName(string FileName)
        {
            throw new NotImplementedException("F_LabelEdit.SetFileName");
        }
    }
}
