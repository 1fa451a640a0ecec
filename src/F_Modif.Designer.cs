namespace SODA
{
    partial class F_Modif
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "F_Modif";
            this.ResumeLayout(false);
        }
    }
}
