namespace SODA
{
    partial class F_SodaExport
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "F_SodaExport";
            this.ResumeLayout(false);
        }
    }
}
