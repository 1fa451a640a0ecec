namespace SODA
{
    partial class F_ImportTextAJ
    {
        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.labelCount = new System.Windows.Forms.Label();
            this.buttonFile = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new System.Drawing.Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(420, 330);
            // 
            // labelCount
            // 
            this.labelCount.Location = new System.Drawing.Point(12, 352);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(120, 20);
            // 
            // buttonFile
            // 
            this.buttonFile.Location = new System.Drawing.Point(446, 12);
            this.buttonFile.Name = "buttonFile";
            this.buttonFile.Size = new System.Drawing.Size(110, 50);
            this.buttonFile.Click += new System.EventHandler(this.buttonFile_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.Enabled = false;
            this.buttonImport.Location = new System.Drawing.Point(446, 72);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(110, 50);
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(446, 292);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(110, 50);
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // F_ImportTextAJ
            // 
            this.ClientSize = new System.Drawing.Size(568, 384);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.buttonFile);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonQuit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "F_ImportTextAJ";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.Button buttonFile;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
