namespace SoltiLib
{
    partial class FendatraTreeView
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "FendatraTreeView";
            this.ResumeLayout(false);
        }
    }
}
