namespace SODA
{
    partial class F_RWJB
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "F_RWJB";
            this.ResumeLayout(false);
        }
    }
}
