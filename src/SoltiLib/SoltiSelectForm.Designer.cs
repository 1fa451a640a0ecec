namespace SoltiLib
{
    partial class SoltiSelectForm
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "SoltiSelectForm";
            this.ResumeLayout(false);
        }
    }
}
