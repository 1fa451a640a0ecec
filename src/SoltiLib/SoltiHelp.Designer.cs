namespace SoltiLib
{
    partial class SoltiHelp
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.labelHelp = new System.Windows.Forms.Label();
            this.buttonManual = new System.Windows.Forms.Button();
            this.buttonWebSite = new System.Windows.Forms.Button();
            this.buttonMail = new System.Windows.Forms.Button();
            this.buttonSendFile = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.labelLicense = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelHelp
            // 
            this.labelHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.labelHelp.Location = new System.Drawing.Point(12, 12);
            this.labelHelp.Name = "labelHelp";
            this.labelHelp.Size = new System.Drawing.Size(280, 30);
            this.labelHelp.Text = "Aide";
            this.toolTip1.SetToolTip(this.labelHelp, "Assistance rapide");
            // 
            // buttonManual
            // 
            this.buttonManual.Location = new System.Drawing.Point(12, 50);
            this.buttonManual.Name = "buttonManual";
            this.buttonManual.Size = new System.Drawing.Size(135, 45);
            this.buttonManual.Text = "Manuel";
            this.toolTip1.SetToolTip(this.buttonManual, "Ouvre le manuel local ou en ligne");
            this.buttonManual.Click += new System.EventHandler(this.buttonManual_Click);
            // 
            // buttonWebSite
            // 
            this.buttonWebSite.Location = new System.Drawing.Point(157, 50);
            this.buttonWebSite.Name = "buttonWebSite";
            this.buttonWebSite.Size = new System.Drawing.Size(135, 45);
            this.buttonWebSite.Text = "Site web";
            this.toolTip1.SetToolTip(this.buttonWebSite, "Ouvre le site web");
            this.buttonWebSite.Click += new System.EventHandler(this.buttonWebSite_Click);
            // 
            // buttonMail
            // 
            this.buttonMail.Location = new System.Drawing.Point(12, 105);
            this.buttonMail.Name = "buttonMail";
            this.buttonMail.Size = new System.Drawing.Size(135, 45);
            this.buttonMail.Text = "Mail au support";
            this.toolTip1.SetToolTip(this.buttonMail, "Envoie un mail et les réglages au support");
            this.buttonMail.Click += new System.EventHandler(this.buttonMail_Click);
            // 
            // buttonSendFile
            // 
            this.buttonSendFile.Location = new System.Drawing.Point(157, 105);
            this.buttonSendFile.Name = "buttonSendFile";
            this.buttonSendFile.Size = new System.Drawing.Size(135, 45);
            this.buttonSendFile.Text = "Envoyer les données";
            this.buttonSendFile.Click += new System.EventHandler(this.buttonSendFile_Click);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(12, 160);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(135, 45);
            this.buttonUpdate.Text = "Mise à jour";
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(157, 160);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(135, 45);
            this.buttonQuit.Text = "Quitter";
            this.toolTip1.SetToolTip(this.buttonQuit, "Ferme cette fenêtre");
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // labelLicense
            // 
            this.labelLicense.Location = new System.Drawing.Point(12, 215);
            this.labelLicense.Name = "labelLicense";
            this.labelLicense.Size = new System.Drawing.Size(280, 20);
            // 
            // SoltiHelp
            // 
            this.ClientSize = new System.Drawing.Size(304, 244);
            this.Controls.Add(this.labelHelp);
            this.Controls.Add(this.buttonManual);
            this.Controls.Add(this.buttonWebSite);
            this.Controls.Add(this.buttonMail);
            this.Controls.Add(this.buttonSendFile);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.labelLicense);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SoltiHelp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SoDa";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelHelp;
        private System.Windows.Forms.Button buttonManual;
        private System.Windows.Forms.Button buttonWebSite;
        private System.Windows.Forms.Button buttonMail;
        private System.Windows.Forms.Button buttonSendFile;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.Label labelLicense;
    }
}
