namespace SODA
{
    partial class F_Custom66
    {
        public System.Windows.Forms.CheckBox checkBoxPrint;
        private System.Windows.Forms.Label labelRoll;
        private System.Windows.Forms.Label labelCut;
        private System.Windows.Forms.TextBox textBoxCut;
        private System.Windows.Forms.Button buttonCut;
        private System.Windows.Forms.Button buttonCancel;

        private void InitializeComponent()
        {
            this.checkBoxPrint = new System.Windows.Forms.CheckBox();
            this.labelRoll = new System.Windows.Forms.Label();
            this.labelCut = new System.Windows.Forms.Label();
            this.textBoxCut = new System.Windows.Forms.TextBox();
            this.buttonCut = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelRoll
            // 
            this.labelRoll.Location = new System.Drawing.Point(12, 12);
            this.labelRoll.Name = "labelRoll";
            this.labelRoll.Size = new System.Drawing.Size(340, 40);
            // 
            // labelCut
            // 
            this.labelCut.Location = new System.Drawing.Point(12, 63);
            this.labelCut.Name = "labelCut";
            this.labelCut.Size = new System.Drawing.Size(130, 20);
            this.labelCut.Text = "Longueur à couper";
            // 
            // textBoxCut
            // 
            this.textBoxCut.Location = new System.Drawing.Point(150, 60);
            this.textBoxCut.Name = "textBoxCut";
            this.textBoxCut.Size = new System.Drawing.Size(100, 20);
            // 
            // checkBoxPrint
            // 
            this.checkBoxPrint.Location = new System.Drawing.Point(12, 92);
            this.checkBoxPrint.Name = "checkBoxPrint";
            this.checkBoxPrint.Size = new System.Drawing.Size(240, 24);
            this.checkBoxPrint.Text = "Imprimer l'étiquette";
            // 
            // buttonCut
            // 
            this.buttonCut.Location = new System.Drawing.Point(126, 126);
            this.buttonCut.Name = "buttonCut";
            this.buttonCut.Size = new System.Drawing.Size(110, 28);
            this.buttonCut.Text = "Découper";
            this.buttonCut.Click += new System.EventHandler(this.buttonCut_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(242, 126);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(110, 28);
            this.buttonCancel.Text = "Annuler";
            // 
            // F_Custom66
            // 
            this.AcceptButton = this.buttonCut;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(364, 166);
            this.Controls.Add(this.labelRoll);
            this.Controls.Add(this.labelCut);
            this.Controls.Add(this.textBoxCut);
            this.Controls.Add(this.checkBoxPrint);
            this.Controls.Add(this.buttonCut);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "F_Custom66";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Découpe";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
