namespace SODA
{
    partial class F_InOut
    {
        private System.Windows.Forms.Label labelBarcode;
        private System.Windows.Forms.TextBox textBoxBarcode;
        private System.Windows.Forms.Label labelQuantity;
        private System.Windows.Forms.TextBox textBoxQuantity;
        private System.Windows.Forms.Button buttonValid;
        private System.Windows.Forms.ListBox listBoxDone;
        private System.Windows.Forms.Button buttonClose;

        private void InitializeComponent()
        {
            this.labelBarcode = new System.Windows.Forms.Label();
            this.textBoxBarcode = new System.Windows.Forms.TextBox();
            this.labelQuantity = new System.Windows.Forms.Label();
            this.textBoxQuantity = new System.Windows.Forms.TextBox();
            this.buttonValid = new System.Windows.Forms.Button();
            this.listBoxDone = new System.Windows.Forms.ListBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelBarcode
            // 
            this.labelBarcode.Location = new System.Drawing.Point(12, 15);
            this.labelBarcode.Name = "labelBarcode";
            this.labelBarcode.Size = new System.Drawing.Size(110, 20);
            // 
            // textBoxBarcode
            // 
            this.textBoxBarcode.Location = new System.Drawing.Point(130, 12);
            this.textBoxBarcode.Name = "textBoxBarcode";
            this.textBoxBarcode.Size = new System.Drawing.Size(220, 20);
            this.textBoxBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // labelQuantity
            // 
            this.labelQuantity.Location = new System.Drawing.Point(12, 45);
            this.labelQuantity.Name = "labelQuantity";
            this.labelQuantity.Size = new System.Drawing.Size(110, 20);
            this.labelQuantity.Text = "Quantité";
            // 
            // textBoxQuantity
            // 
            this.textBoxQuantity.Location = new System.Drawing.Point(130, 42);
            this.textBoxQuantity.Name = "textBoxQuantity";
            this.textBoxQuantity.Size = new System.Drawing.Size(100, 20);
            this.textBoxQuantity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // buttonValid
            // 
            this.buttonValid.Location = new System.Drawing.Point(240, 38);
            this.buttonValid.Name = "buttonValid";
            this.buttonValid.Size = new System.Drawing.Size(110, 28);
            this.buttonValid.Text = "Valider";
            this.buttonValid.Click += new System.EventHandler(this.buttonValid_Click);
            // 
            // listBoxDone
            // 
            this.listBoxDone.Location = new System.Drawing.Point(12, 76);
            this.listBoxDone.Name = "listBoxDone";
            this.listBoxDone.Size = new System.Drawing.Size(338, 160);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(240, 246);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(110, 28);
            this.buttonClose.Text = "Fermer";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // F_InOut
            // 
            this.ClientSize = new System.Drawing.Size(362, 286);
            this.Controls.Add(this.labelBarcode);
            this.Controls.Add(this.textBoxBarcode);
            this.Controls.Add(this.labelQuantity);
            this.Controls.Add(this.textBoxQuantity);
            this.Controls.Add(this.buttonValid);
            this.Controls.Add(this.listBoxDone);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "F_InOut";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
