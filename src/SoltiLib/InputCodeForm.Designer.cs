namespace SoltiLib
{
    partial class InputCodeForm
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "InputCodeForm";
            this.ResumeLayout(false);
        }
    }
}
