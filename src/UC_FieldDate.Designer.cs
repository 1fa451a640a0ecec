namespace SODA
{
    partial class UC_FieldDate
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "UC_FieldDate";
            this.ResumeLayout(false);
        }
    }
}
