using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoltiLib
{
    public partial class InputCodeForm : Form
    {
        public InputCodeForm()
        {
            InitializeComponent();
        }

        public ulong m_Code = 0;

        public void SetRights(uint Rights)
        {
            throw new NotImplementedException("InputCodeForm.SetRights");
        }
    }
}
