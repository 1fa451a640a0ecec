namespace GsmLib
{
    partial class F_ProductModif2
    {
        private System.Windows.Forms.Panel panelFields;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;

        private void InitializeComponent()
        {
            this.panelFields = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFields
            // 
            this.panelFields.AutoScroll = true;
            this.panelFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFields.Name = "panelFields";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonSave);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(460, 44);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(226, 8);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(110, 28);
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(342, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(110, 28);
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // F_ProductModif2
            // 
            this.ClientSize = new System.Drawing.Size(460, 500);
            this.Controls.Add(this.panelFields);
            this.Controls.Add(this.panelButtons);
            this.Name = "F_ProductModif2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
