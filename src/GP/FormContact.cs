using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GP
{
    public partial class FormContact : Form
    {
        public FormContact()
        {
            InitializeComponent();
        }

        public void SetColors(Color Window, Color Button)
        {
            throw new NotImplementedException("FormContact.SetColors");
        }

        public int SetName(string Name)
        {
            throw new NotImplementedException("FormContact.SetName");
        }
    }
}
