namespace SoltiLib
{
    partial class SoltiMessageForm
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "SoltiMessageForm";
            this.ResumeLayout(false);
        }
    }
}
