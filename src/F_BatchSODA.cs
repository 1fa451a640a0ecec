using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public partial class F_BatchSODA : Form
    {
        public F_BatchSODA()
        {
            InitializeComponent();
        }

        public void SetRights(uint Rights)
        {
            throw new NotImplementedException("F_BatchSODA.SetRights");
        }

        /// <summary>
        /// A line unloaded from the reader: a barcode and its quantity.
        /// </summary>
        public class SODABatchClass
        {
            public string barcode;
            public int quantity;
        }
    }
}
