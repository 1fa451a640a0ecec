using System;
using System.Drawing;
using System.Windows.Forms;

namespace SODA {
    partial class F_SelectConfig {
        private System.ComponentModel.IContainer components = null;

        private ListBox listBox1;
        private Button button1;
        private Button buttonRestart;
        private Label label1;
        private Button buttonSave;
        private TextBox textBox1;
        private ComboBox comboBox1;
        private RadioButton radioButtonEnglish;
        private RadioButton radioButtonGerman;
        private RadioButton radioButtonFrench;
        private Button buttonTexts;
        private RadioButton radioButtonSpanish;
        private Button buttonStart;
        private RadioButton radioButtonChinese;
        private Button buttonExplore;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.listBox1 = new ListBox();
            this.button1 = new Button();
            this.buttonRestart = new Button();
            this.label1 = new Label();
            this.buttonSave = new Button();
            this.textBox1 = new TextBox();
            this.comboBox1 = new ComboBox();
            this.radioButtonEnglish = new RadioButton();
            this.radioButtonGerman = new RadioButton();
            this.radioButtonFrench = new RadioButton();
            this.buttonTexts = new Button();
            this.radioButtonSpanish = new RadioButton();
            this.buttonStart = new Button();
            this.radioButtonChinese = new RadioButton();
            this.buttonExplore = new Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 16;
            this.listBox1.Location = new Point(30, 42);
            this.listBox1.Margin = new Padding(3, 4, 3, 4);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(187, 404);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Location = new Point(415, 400);
            this.button1.Margin = new Padding(3, 4, 3, 4);
            this.button1.Name = "button1";
            this.button1.Size = new Size(152, 57);
            this.button1.TabIndex = 1;
            this.button1.Text = "Quitter";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // buttonRestart
            // 
            this.buttonRestart.Location = new Point(245, 401);
            this.buttonRestart.Margin = new Padding(3, 4, 3, 4);
            this.buttonRestart.Name = "buttonRestart";
            this.buttonRestart.Size = new Size(152, 57);
            this.buttonRestart.TabIndex = 2;
            this.buttonRestart.Text = "Restart";
            this.buttonRestart.UseVisualStyleBackColor = true;
            this.buttonRestart.Click += new EventHandler(this.buttonRestart_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(27, 11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(85, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Configurations";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new Point(415, 98);
            this.buttonSave.Margin = new Padding(3, 4, 3, 4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(152, 53);
            this.buttonSave.TabIndex = 6;
            this.buttonSave.Text = "Enregistrer sous";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(245, 369);
            this.textBox1.Margin = new Padding(3, 4, 3, 4);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(152, 21);
            this.textBox1.TabIndex = 7;
            this.textBox1.Visible = false;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(245, 55);
            this.comboBox1.Margin = new Padding(3, 4, 3, 4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(151, 24);
            this.comboBox1.TabIndex = 8;
            // 
            // radioButtonEnglish
            // 
            this.radioButtonEnglish.AutoSize = true;
            this.radioButtonEnglish.Location = new Point(246, 203);
            this.radioButtonEnglish.Margin = new Padding(3, 4, 3, 4);
            this.radioButtonEnglish.Name = "radioButtonEnglish";
            this.radioButtonEnglish.Size = new Size(63, 20);
            this.radioButtonEnglish.TabIndex = 9;
            this.radioButtonEnglish.Text = "Anglais";
            this.radioButtonEnglish.UseVisualStyleBackColor = true;
            this.radioButtonEnglish.CheckedChanged += new EventHandler(this.radioButtonEnglish_CheckedChanged);
            // 
            // radioButtonGerman
            // 
            this.radioButtonGerman.AutoSize = true;
            this.radioButtonGerman.Location = new Point(246, 225);
            this.radioButtonGerman.Margin = new Padding(3, 4, 3, 4);
            this.radioButtonGerman.Name = "radioButtonGerman";
            this.radioButtonGerman.Size = new Size(77, 20);
            this.radioButtonGerman.TabIndex = 10;
            this.radioButtonGerman.Text = "Allemand";
            this.radioButtonGerman.UseVisualStyleBackColor = true;
            this.radioButtonGerman.CheckedChanged += new EventHandler(this.radioButtonGerman_CheckedChanged);
            // 
            // radioButtonFrench
            // 
            this.radioButtonFrench.AutoSize = true;
            this.radioButtonFrench.Location = new Point(246, 250);
            this.radioButtonFrench.Margin = new Padding(3, 4, 3, 4);
            this.radioButtonFrench.Name = "radioButtonFrench";
            this.radioButtonFrench.Size = new Size(70, 20);
            this.radioButtonFrench.TabIndex = 11;
            this.radioButtonFrench.Text = "Francais";
            this.radioButtonFrench.UseVisualStyleBackColor = true;
            this.radioButtonFrench.CheckedChanged += new EventHandler(this.radioButtonFrench_CheckedChanged);
            // 
            // buttonTexts
            // 
            this.buttonTexts.Location = new Point(246, 330);
            this.buttonTexts.Margin = new Padding(3, 4, 3, 4);
            this.buttonTexts.Name = "buttonTexts";
            this.buttonTexts.Size = new Size(152, 32);
            this.buttonTexts.TabIndex = 12;
            this.buttonTexts.Text = "Textes";
            this.buttonTexts.UseVisualStyleBackColor = true;
            this.buttonTexts.Click += new EventHandler(this.buttonTexts_Click);
            // 
            // radioButtonSpanish
            // 
            this.radioButtonSpanish.AutoSize = true;
            this.radioButtonSpanish.Location = new Point(246, 274);
            this.radioButtonSpanish.Margin = new Padding(3, 4, 3, 4);
            this.radioButtonSpanish.Name = "radioButtonSpanish";
            this.radioButtonSpanish.Size = new Size(75, 20);
            this.radioButtonSpanish.TabIndex = 13;
            this.radioButtonSpanish.Text = "Espagnol";
            this.radioButtonSpanish.UseVisualStyleBackColor = true;
            this.radioButtonSpanish.CheckedChanged += new EventHandler(this.radioButtonSpanish_CheckedChanged);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new Point(415, 42);
            this.buttonStart.Margin = new Padding(3, 4, 3, 4);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new Size(152, 49);
            this.buttonStart.TabIndex = 14;
            this.buttonStart.Text = "Démarrer";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new EventHandler(this.buttonStart_Click);
            // 
            // radioButtonChinese
            // 
            this.radioButtonChinese.AutoSize = true;
            this.radioButtonChinese.Location = new Point(247, 302);
            this.radioButtonChinese.Margin = new Padding(3, 4, 3, 4);
            this.radioButtonChinese.Name = "radioButtonChinese";
            this.radioButtonChinese.Size = new Size(64, 20);
            this.radioButtonChinese.TabIndex = 15;
            this.radioButtonChinese.Text = "Chinois";
            this.radioButtonChinese.UseVisualStyleBackColor = true;
            this.radioButtonChinese.CheckedChanged += new EventHandler(this.radioButtonChinese_CheckedChanged);
            // 
            // buttonExplore
            // 
            this.buttonExplore.Location = new Point(415, 159);
            this.buttonExplore.Margin = new Padding(3, 4, 3, 4);
            this.buttonExplore.Name = "buttonExplore";
            this.buttonExplore.Size = new Size(152, 53);
            this.buttonExplore.TabIndex = 16;
            this.buttonExplore.Text = "Explorer";
            this.buttonExplore.UseVisualStyleBackColor = true;
            this.buttonExplore.Click += new EventHandler(this.buttonExplore_Click);
            // 
            // F_SelectConfig
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(602, 479);
            this.ControlBox = false;
            this.Controls.Add(this.buttonExplore);
            this.Controls.Add(this.radioButtonChinese);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.radioButtonSpanish);
            this.Controls.Add(this.buttonTexts);
            this.Controls.Add(this.radioButtonFrench);
            this.Controls.Add(this.radioButtonGerman);
            this.Controls.Add(this.radioButtonEnglish);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonRestart);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listBox1);
            this.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "F_SelectConfig";
            this.Text = "Gestion des configurations";
            this.Load += new EventHandler(this.SelectConfigForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
