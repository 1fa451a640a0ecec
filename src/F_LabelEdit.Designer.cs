namespace SODA
{
    partial class F_LabelEdit
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "F_LabelEdit";
            this.ResumeLayout(false);
        }
    }
}
