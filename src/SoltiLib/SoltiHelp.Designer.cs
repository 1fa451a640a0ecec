namespace SoltiLib
{
    partial class SoltiHelp
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "SoltiHelp";
            this.ResumeLayout(false);
        }
    }
}
