namespace GsmLib
{
    partial class UC_MyCombo
    {
        public System.Windows.Forms.ComboBox comboBox;
        private System.Windows.Forms.Label label1;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 20);
            // 
            // comboBox
            // 
            this.comboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBox.Location = new System.Drawing.Point(130, 0);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(220, 21);
            // 
            // UC_MyCombo
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox);
            this.Name = "UC_MyCombo";
            this.Size = new System.Drawing.Size(353, 25);
            this.ResumeLayout(false);
        }
    }
}
