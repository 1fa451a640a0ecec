namespace SODA
{
    partial class F_PhotoMap
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "F_PhotoMap";
            this.ResumeLayout(false);
        }
    }
}
