namespace SODA
{
    partial class F_InOut
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "F_InOut";
            this.ResumeLayout(false);
        }
    }
}
