namespace SODA
{
    partial class F_BatchSODA
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "F_BatchSODA";
            this.ResumeLayout(false);
        }
    }
}
