using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public partial class UC_CustomSearchBelvaVias : UserControl
    {
        public UC_CustomSearchBelvaVias()
        {
            InitializeComponent();
        }

        public void ClearSearch()
        {
            throw new NotImplementedException("UC_CustomSearchBelvaVias.ClearSearch");
        }

        public string GetRequest()
        {
            throw new NotImplementedException("UC_CustomSearchBelvaVias.GetRequest");
        }
    }
}
