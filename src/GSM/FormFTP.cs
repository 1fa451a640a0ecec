using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GSM
{
    public partial class FormFTP : Form
    {
        public FormFTP()
        {
            InitializeComponent();
        }

        public void Set(string Dir, string Ftp, string Url, string User, string Password, string Remote)
        {
            throw new NotImplementedException("FormFTP.Set");
        }
    }
}
