namespace SODA
{
    partial class F_ImportTextAJ
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "F_ImportTextAJ";
            this.ResumeLayout(false);
        }
    }
}
