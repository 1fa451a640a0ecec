namespace SoltiLib
{
    partial class SoltiSelectCombo
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "SoltiSelectCombo";
            this.ResumeLayout(false);
        }
    }
}
