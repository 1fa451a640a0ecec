namespace GsmLib
{
    partial class UC_MyText
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "UC_MyText";
            this.ResumeLayout(false);
        }
    }
}
