namespace SODA
{
    partial class F_ChangeColumn
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "F_ChangeColumn";
            this.ResumeLayout(false);
        }
    }
}
