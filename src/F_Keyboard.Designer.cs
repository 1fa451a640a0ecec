namespace SODA
{
    partial class F_Keyboard
    {
        private void InitializeComponent()
        {
            this.labelBarcode = new System.Windows.Forms.Label();
            this.textBoxBarcode = new System.Windows.Forms.TextBox();
            this.radioButtonFind = new System.Windows.Forms.RadioButton();
            this.radioButtonInput = new System.Windows.Forms.RadioButton();
            this.radioButtonOutput = new System.Windows.Forms.RadioButton();
            this.labelQuantity = new System.Windows.Forms.Label();
            this.numericQuantity = new System.Windows.Forms.NumericUpDown();
            this.labelResult = new System.Windows.Forms.Label();
            this.buttonQuit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericQuantity)).BeginInit();
            this.SuspendLayout();
            // 
            // labelBarcode
            // 
            this.labelBarcode.Location = new System.Drawing.Point(12, 12);
            this.labelBarcode.Name = "labelBarcode";
            this.labelBarcode.Size = new System.Drawing.Size(300, 20);
            // 
            // textBoxBarcode
            // 
            this.textBoxBarcode.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.textBoxBarcode.Location = new System.Drawing.Point(12, 35);
            this.textBoxBarcode.Name = "textBoxBarcode";
            this.textBoxBarcode.Size = new System.Drawing.Size(300, 29);
            this.textBoxBarcode.TabIndex = 0;
            this.textBoxBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxBarcode_KeyDown);
            // 
            // radioButtonFind
            // 
            this.radioButtonFind.Checked = true;
            this.radioButtonFind.Location = new System.Drawing.Point(12, 78);
            this.radioButtonFind.Name = "radioButtonFind";
            this.radioButtonFind.Size = new System.Drawing.Size(100, 24);
            this.radioButtonFind.TabStop = true;
            // 
            // radioButtonInput
            // 
            this.radioButtonInput.Location = new System.Drawing.Point(112, 78);
            this.radioButtonInput.Name = "radioButtonInput";
            this.radioButtonInput.Size = new System.Drawing.Size(100, 24);
            // 
            // radioButtonOutput
            // 
            this.radioButtonOutput.Location = new System.Drawing.Point(212, 78);
            this.radioButtonOutput.Name = "radioButtonOutput";
            this.radioButtonOutput.Size = new System.Drawing.Size(100, 24);
            // 
            // labelQuantity
            // 
            this.labelQuantity.Location = new System.Drawing.Point(12, 114);
            this.labelQuantity.Name = "labelQuantity";
            this.labelQuantity.Size = new System.Drawing.Size(100, 20);
            // 
            // numericQuantity
            // 
            this.numericQuantity.Location = new System.Drawing.Point(112, 112);
            this.numericQuantity.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericQuantity.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericQuantity.Name = "numericQuantity";
            this.numericQuantity.Size = new System.Drawing.Size(100, 20);
            this.numericQuantity.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelResult
            // 
            this.labelResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelResult.Location = new System.Drawing.Point(12, 146);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(300, 50);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(212, 206);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(100, 36);
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // F_Keyboard
            // 
            this.ClientSize = new System.Drawing.Size(324, 254);
            this.Controls.Add(this.labelBarcode);
            this.Controls.Add(this.textBoxBarcode);
            this.Controls.Add(this.radioButtonFind);
            this.Controls.Add(this.radioButtonInput);
            this.Controls.Add(this.radioButtonOutput);
            this.Controls.Add(this.labelQuantity);
            this.Controls.Add(this.numericQuantity);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.buttonQuit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "F_Keyboard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Code-barres";
            ((System.ComponentModel.ISupportInitialize)(this.numericQuantity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelBarcode;
        private System.Windows.Forms.TextBox textBoxBarcode;
        private System.Windows.Forms.RadioButton radioButtonFind;
        private System.Windows.Forms.RadioButton radioButtonInput;
        private System.Windows.Forms.RadioButton radioButtonOutput;
        private System.Windows.Forms.Label labelQuantity;
        private System.Windows.Forms.NumericUpDown numericQuantity;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.Button buttonQuit;
    }
}
