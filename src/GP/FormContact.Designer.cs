namespace GP
{
    partial class FormContact
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "FormContact";
            this.ResumeLayout(false);
        }
    }
}
