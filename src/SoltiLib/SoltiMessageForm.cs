using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoltiLib
{
    public partial class SoltiMessageForm : Form
    {
        public SoltiMessageForm()
        {
            InitializeComponent();
        }

        public bool m_Resp = false;

        public void SetColors(Color Window, Color Button)
        {
            throw new NotImplementedException("SoltiMessageForm.SetColors");
        }

        public void ShowCancelButton(string Text)
        {
            throw new NotImplementedException("SoltiMessageForm.ShowCancelButton");
        }

        public string GetString(string Caption, string Default = "", string Title = null, bool Numeric = false)
        {
            throw new NotImplementedException("SoltiMessageForm.GetString");
        }

        public void GetString(ref string Caption1, string Default1, ref string Caption2, string Default2)
        {
            throw new NotImplementedException("SoltiMessageForm.GetString");
        }

        public void Show(string Text)
        {
            throw new NotImplementedException("SoltiMessageForm.Show");
        }
    }
}
