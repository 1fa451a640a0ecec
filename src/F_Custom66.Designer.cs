namespace SODA
{
    partial class F_Custom66
    {
        public System.Windows.Forms.CheckBox checkBoxPrint;

        private void InitializeComponent()
        {
            this.checkBoxPrint = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.Controls.Add(this.checkBoxPrint);
            this.Name = "F_Custom66";
            this.ResumeLayout(false);
        }
    }
}
