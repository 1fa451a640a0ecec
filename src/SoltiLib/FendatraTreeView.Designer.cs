namespace SoltiLib
{
    partial class FendatraTreeView
    {
        private System.Windows.Forms.TreeView treeView1;

        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Name = "treeView1";
            // 
            // FendatraTreeView
            // 
            this.ClientSize = new System.Drawing.Size(400, 500);
            this.Controls.Add(this.treeView1);
            this.Name = "FendatraTreeView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SoDa";
            this.Load += new System.EventHandler(this.FendatraTreeView_Load);
            this.ResumeLayout(false);
        }
    }
}
