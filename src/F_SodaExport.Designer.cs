namespace SODA
{
    partial class F_SodaExport
    {
        private void InitializeComponent()
        {
            this.radioCsvSemi = new System.Windows.Forms.RadioButton();
            this.radioCsvCol = new System.Windows.Forms.RadioButton();
            this.radioCsvTab = new System.Windows.Forms.RadioButton();
            this.radioXls = new System.Windows.Forms.RadioButton();
            this.radioXlsx = new System.Windows.Forms.RadioButton();
            this.radioMySQL = new System.Windows.Forms.RadioButton();
            this.radioWeb = new System.Windows.Forms.RadioButton();
            this.checkBoxOpen = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radioCsvSemi
            // 
            this.radioCsvSemi.Location = new System.Drawing.Point(16, 12);
            this.radioCsvSemi.Name = "radioCsvSemi";
            this.radioCsvSemi.Size = new System.Drawing.Size(260, 24);
            this.radioCsvSemi.Tag = SODA.F_SodaExport.Format.csvSemi;
            this.radioCsvSemi.Text = "CSV (séparateur ;)";
            this.radioCsvSemi.Checked = true;
            // 
            // radioCsvCol
            // 
            this.radioCsvCol.Location = new System.Drawing.Point(16, 40);
            this.radioCsvCol.Name = "radioCsvCol";
            this.radioCsvCol.Size = new System.Drawing.Size(260, 24);
            this.radioCsvCol.Tag = SODA.F_SodaExport.Format.csvCol;
            this.radioCsvCol.Text = "CSV (séparateur ,)";
            // 
            // radioCsvTab
            // 
            this.radioCsvTab.Location = new System.Drawing.Point(16, 68);
            this.radioCsvTab.Name = "radioCsvTab";
            this.radioCsvTab.Size = new System.Drawing.Size(260, 24);
            this.radioCsvTab.Tag = SODA.F_SodaExport.Format.csvTab;
            this.radioCsvTab.Text = "CSV (séparateur tabulation)";
            // 
            // radioXls
            // 
            this.radioXls.Location = new System.Drawing.Point(16, 96);
            this.radioXls.Name = "radioXls";
            this.radioXls.Size = new System.Drawing.Size(260, 24);
            this.radioXls.Tag = SODA.F_SodaExport.Format.xls;
            this.radioXls.Text = "Excel 97-2003 (.xls)";
            // 
            // radioXlsx
            // 
            this.radioXlsx.Location = new System.Drawing.Point(16, 124);
            this.radioXlsx.Name = "radioXlsx";
            this.radioXlsx.Size = new System.Drawing.Size(260, 24);
            this.radioXlsx.Tag = SODA.F_SodaExport.Format.xlsx;
            this.radioXlsx.Text = "Excel (.xlsx)";
            // 
            // radioMySQL
            // 
            this.radioMySQL.Location = new System.Drawing.Point(16, 152);
            this.radioMySQL.Name = "radioMySQL";
            this.radioMySQL.Size = new System.Drawing.Size(260, 24);
            this.radioMySQL.Tag = SODA.F_SodaExport.Format.mySQL;
            this.radioMySQL.Text = "Base MySQL";
            // 
            // radioWeb
            // 
            this.radioWeb.Location = new System.Drawing.Point(16, 180);
            this.radioWeb.Name = "radioWeb";
            this.radioWeb.Size = new System.Drawing.Size(260, 24);
            this.radioWeb.Tag = SODA.F_SodaExport.Format.web_reference;
            this.radioWeb.Text = "Web (FTP)";
            // 
            // checkBoxOpen
            // 
            this.checkBoxOpen.Location = new System.Drawing.Point(16, 212);
            this.checkBoxOpen.Name = "checkBoxOpen";
            this.checkBoxOpen.Size = new System.Drawing.Size(260, 24);
            this.checkBoxOpen.Text = "Ouvrir le fichier après l'export";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(116, 248);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 28);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(197, 248);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 28);
            this.buttonCancel.Text = "Annuler";
            // 
            // F_SodaExport
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(290, 288);
            this.Controls.Add(this.radioCsvSemi);
            this.Controls.Add(this.radioCsvCol);
            this.Controls.Add(this.radioCsvTab);
            this.Controls.Add(this.radioXls);
            this.Controls.Add(this.radioXlsx);
            this.Controls.Add(this.radioMySQL);
            this.Controls.Add(this.radioWeb);
            this.Controls.Add(this.checkBoxOpen);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "F_SodaExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RadioButton radioCsvSemi;
        private System.Windows.Forms.RadioButton radioCsvCol;
        private System.Windows.Forms.RadioButton radioCsvTab;
        private System.Windows.Forms.RadioButton radioXls;
        private System.Windows.Forms.RadioButton radioXlsx;
        private System.Windows.Forms.RadioButton radioMySQL;
        private System.Windows.Forms.RadioButton radioWeb;
        private System.Windows.Forms.CheckBox checkBoxOpen;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
