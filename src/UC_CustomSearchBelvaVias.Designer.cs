namespace SODA
{
    partial class UC_CustomSearchBelvaVias
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "UC_CustomSearchBelvaVias";
            this.ResumeLayout(false);
        }
    }
}
