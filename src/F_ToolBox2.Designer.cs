namespace SODA
{
    partial class F_ToolBox2
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonNewColumn;
        private System.Windows.Forms.Button buttonDeleteColumn;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Button buttonRename;
        private System.Windows.Forms.Button buttonAdmin;
        private System.Windows.Forms.Button buttonTypeColumn;
        private System.Windows.Forms.Button buttonClearCustom;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_ToolBox2));
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonNewColumn = new System.Windows.Forms.Button();
            this.buttonDeleteColumn = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonRename = new System.Windows.Forms.Button();
            this.buttonAdmin = new System.Windows.Forms.Button();
            this.buttonTypeColumn = new System.Windows.Forms.Button();
            this.buttonClearCustom = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonQuit
            // 
            this.buttonQuit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonQuit.Location = new System.Drawing.Point(178, 346);
            this.buttonQuit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(148, 54);
            this.buttonQuit.TabIndex = 21;
            this.buttonQuit.Text = "Quit";
            this.buttonQuit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // buttonNew
            // 
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.Location = new System.Drawing.Point(12, 15);
            this.buttonNew.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(148, 54);
            this.buttonNew.TabIndex = 24;
            this.buttonNew.Text = "New data file";
            this.buttonNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClear.Location = new System.Drawing.Point(12, 139);
            this.buttonClear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(148, 54);
            this.buttonClear.TabIndex = 25;
            this.buttonClear.Text = "Clear logbook";
            this.buttonClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonNewColumn
            // 
            this.buttonNewColumn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNewColumn.Location = new System.Drawing.Point(178, 15);
            this.buttonNewColumn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonNewColumn.Name = "buttonNewColumn";
            this.buttonNewColumn.Size = new System.Drawing.Size(148, 54);
            this.buttonNewColumn.TabIndex = 27;
            this.buttonNewColumn.Text = "New column";
            this.buttonNewColumn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNewColumn.UseVisualStyleBackColor = true;
            this.buttonNewColumn.Click += new System.EventHandler(this.buttonNewColumn_Click_1);
            // 
            // buttonDeleteColumn
            // 
            this.buttonDeleteColumn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDeleteColumn.Location = new System.Drawing.Point(178, 201);
            this.buttonDeleteColumn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDeleteColumn.Name = "buttonDeleteColumn";
            this.buttonDeleteColumn.Size = new System.Drawing.Size(148, 54);
            this.buttonDeleteColumn.TabIndex = 29;
            this.buttonDeleteColumn.Text = "Delete column";
            this.buttonDeleteColumn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDeleteColumn.UseVisualStyleBackColor = true;
            this.buttonDeleteColumn.Click += new System.EventHandler(this.buttonDeleteColumn_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonReset.Location = new System.Drawing.Point(12, 77);
            this.buttonReset.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(148, 54);
            this.buttonReset.TabIndex = 30;
            this.buttonReset.Text = "Quantities";
            this.buttonReset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonRename
            // 
            this.buttonRename.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRename.Location = new System.Drawing.Point(178, 77);
            this.buttonRename.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRename.Name = "buttonRename";
            this.buttonRename.Size = new System.Drawing.Size(148, 54);
            this.buttonRename.TabIndex = 31;
            this.buttonRename.Text = "Rename column";
            this.buttonRename.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRename.UseVisualStyleBackColor = true;
            this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
            // 
            // buttonAdmin
            // 
            this.buttonAdmin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdmin.Location = new System.Drawing.Point(12, 201);
            this.buttonAdmin.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonAdmin.Name = "buttonAdmin";
            this.buttonAdmin.Size = new System.Drawing.Size(148, 54);
            this.buttonAdmin.TabIndex = 32;
            this.buttonAdmin.Text = "Administration";
            this.buttonAdmin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAdmin.UseVisualStyleBackColor = true;
            this.buttonAdmin.Click += new System.EventHandler(this.buttonAdmin_Click);
            // 
            // buttonTypeColumn
            // 
            this.buttonTypeColumn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonTypeColumn.Location = new System.Drawing.Point(178, 139);
            this.buttonTypeColumn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonTypeColumn.Name = "buttonTypeColumn";
            this.buttonTypeColumn.Size = new System.Drawing.Size(148, 54);
            this.buttonTypeColumn.TabIndex = 33;
            this.buttonTypeColumn.Text = "Type Column";
            this.buttonTypeColumn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonTypeColumn.UseVisualStyleBackColor = true;
            this.buttonTypeColumn.Click += new System.EventHandler(this.buttonChangeTypeColumn_Click);
            // 
            // buttonClearCustom
            // 
            this.buttonClearCustom.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClearCustom.Location = new System.Drawing.Point(12, 263);
            this.buttonClearCustom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonClearCustom.Name = "buttonClearCustom";
            this.buttonClearCustom.Size = new System.Drawing.Size(148, 54);
            this.buttonClearCustom.TabIndex = 34;
            this.buttonClearCustom.Text = "Clear Custom";
            this.buttonClearCustom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClearCustom.UseVisualStyleBackColor = true;
            this.buttonClearCustom.Click += new System.EventHandler(this.buttonClearCustom_Click);

            // 
            // F_ToolBox2
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 413);
            this.ControlBox = false;
            this.Controls.Add(this.buttonClearCustom);
            this.Controls.Add(this.buttonTypeColumn);
            this.Controls.Add(this.buttonAdmin);
            this.Controls.Add(this.buttonRename);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonDeleteColumn);
            this.Controls.Add(this.buttonNewColumn);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonQuit);
            this.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximumSize = new System.Drawing.Size(500, 641);
            this.MinimumSize = new System.Drawing.Size(186, 200);
            this.Name = "F_ToolBox2";
            this.Text = "ToolBox";
            this.Load += new System.EventHandler(this.ToolBoxForm_Load);
            this.ResumeLayout(false);
        }
    }
}
