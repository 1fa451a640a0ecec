using System;
using System.Windows.Forms;

namespace SODA
{
    /// <summary>
    /// The main window: it hosts the SODA screen, sizes it with the window and, once shown,
    /// fills it when the database holds its tables.
    /// </summary>
    public partial class F_Main : Form
    {
        public F_Main()
        {
            InitializeComponent();
            Text = uC_SODA1.Text;
        }

        private void F_Main_Shown(object sender, EventArgs e)
        {
            uC_SODA1.RefreshAll(this);
            if (Format.NbCol > 0) uC_SODA1.RefreshAll();
        }

        private void F_Main_Resize(object sender, EventArgs e)
        {
            uC_SODA1.RefreshAll(this);
        }

        private void F_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            uC_SODA1.MyClose(this);
        }
    }
}
