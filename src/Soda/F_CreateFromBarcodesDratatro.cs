using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GsmLib;

namespace SODA.Soda
{
    public partial class F_CreateFromBarcodesDratatro : Form
    {
        public F_CreateFromBarcodesDratatro()
        {
            InitializeComponent();
        }

        public void Set(LibGSM GSM, CSODALib SODA)
        {
            throw new NotImplementedException("F_CreateFromBarcodesDratatro.Set");
        }
    }
}
