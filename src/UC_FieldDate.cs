using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public partial class UC_FieldDate : UserControl
    {
        public UC_FieldDate()
        {
            InitializeComponent();
        }

        public void SetLabel(string Label)
        {
            throw new NotImplementedException("UC_FieldDate.SetLabel");
        }

        public void SetLabelPosition(int X, int Y)
        {
            throw new NotImplementedException("UC_FieldDate.SetLabelPosition");
        }

        public void SetDate(DateTime Date)
        {
            throw new NotImplementedException("UC_FieldDate.SetDate");
        }

        public DateTime GetDate()
        {
            throw new NotImplementedException("UC_FieldDate.GetDate");
        }

        public string GetValue()
        {
            throw new NotImplementedException("UC_FieldDate.GetValue");
        }
    }
}
