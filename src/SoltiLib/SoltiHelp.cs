using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoltiLib
{
    public partial class SoltiHelp : Form
    {
        public SoltiHelp()
        {
            InitializeComponent();
        }

        public void SetMajFile(string ZipFile, string BatchFile)
        {
            throw new NotImplementedException("SoltiHelp.SetMajFile");
        }

        public void Set(string Manual, string WebSite, string DataFile, string IniFile)
        {
            throw new NotImplementedException("SoltiHelp.Set");
        }

        public void SetButtons(string Mail, string Manual, string Quit, string WebSite, string Help, string SendFile, string Update)
        {
            throw new NotImplementedException("SoltiHelp.SetButtons");
        }

        public void SetTips(string Mail, string Manual, string Quit, string WebSite, string Help)
        {
            throw new NotImplementedException("SoltiHelp.SetTips");
        }

        public void SetLicense(bool French)
        {
            throw new NotImplementedException("SoltiHelp.SetLicense");
        }

        public void SetColors(Color Window, Color Button)
        {
            throw new NotImplementedException("SoltiHelp.SetColors");
        }
    }
}
