namespace SoltiLib
{
    partial class SoltiDatePicker
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "SoltiDatePicker";
            this.ResumeLayout(false);
        }
    }
}
