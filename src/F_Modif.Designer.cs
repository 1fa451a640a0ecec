namespace SODA
{
    partial class F_Modif
    {
        private System.Windows.Forms.Panel panelFields;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonAnomalie;

        private void InitializeComponent()
        {
            this.panelFields = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAnomalie = new System.Windows.Forms.Button();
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
            this.panelButtons.Controls.Add(this.buttonAnomalie);
            this.panelButtons.Controls.Add(this.buttonSave);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(460, 44);
            // 
            // buttonAnomalie
            // 
            this.buttonAnomalie.Location = new System.Drawing.Point(6, 8);
            this.buttonAnomalie.Name = "buttonAnomalie";
            this.buttonAnomalie.Size = new System.Drawing.Size(110, 28);
            this.buttonAnomalie.Text = "Anomalies";
            this.buttonAnomalie.Visible = false;
            this.buttonAnomalie.Click += new System.EventHandler(this.buttonAnomalie_Click);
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
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(342, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(110, 28);
            this.buttonCancel.Text = "Annuler";
            // 
            // F_Modif
            // 
            this.AcceptButton = this.buttonSave;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(460, 400);
            this.Controls.Add(this.panelFields);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F_Modif";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SoDa";
            this.Load += new System.EventHandler(this.F_Modif_Load);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
