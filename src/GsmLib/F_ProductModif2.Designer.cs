namespace GsmLib
{
    partial class F_ProductModif2
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "F_ProductModif2";
            this.ResumeLayout(false);
        }
    }
}
