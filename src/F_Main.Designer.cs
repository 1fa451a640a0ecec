namespace SODA
{
    partial class F_Main
    {
        private void InitializeComponent()
        {
            this.uC_SODA1 = new SODA.UC_SODA();
            this.SuspendLayout();
            // 
            // uC_SODA1
            // 
            this.uC_SODA1.Location = new System.Drawing.Point(0, 0);
            this.uC_SODA1.Name = "uC_SODA1";
            // 
            // F_Main
            // 
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.uC_SODA1);
            this.Name = "F_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Shown += new System.EventHandler(this.F_Main_Shown);
            this.Resize += new System.EventHandler(this.F_Main_Resize);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.F_Main_FormClosing);
            this.ResumeLayout(false);
        }

        private UC_SODA uC_SODA1;
    }
}
