namespace GsmLib
{
    partial class UC_MyText
    {
        public System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.Label label1;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 20);
            // 
            // textBox
            // 
            this.textBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBox.Location = new System.Drawing.Point(130, 0);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(254, 20);
            // 
            // UC_MyText
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox);
            this.Name = "UC_MyText";
            this.Size = new System.Drawing.Size(386, 24);
            this.ResumeLayout(false);
        }
    }
}
