namespace GsmLib
{
    partial class UC_MyCombo
    {
        public System.Windows.Forms.ComboBox comboBox;

        private void InitializeComponent()
        {
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            this.Controls.Add(this.comboBox);
            this.Name = "UC_MyCombo";
            this.ResumeLayout(false);
        }
    }
}
