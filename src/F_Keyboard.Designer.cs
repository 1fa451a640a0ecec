namespace SODA
{
    partial class F_Keyboard
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "F_Keyboard";
            this.ResumeLayout(false);
        }
    }
}
