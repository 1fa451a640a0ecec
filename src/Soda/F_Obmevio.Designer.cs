namespace SODA.Soda
{
    partial class F_Obmevio
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "F_Obmevio";
            this.ResumeLayout(false);
        }
    }
}
