namespace SODA
{
    partial class F_Immobilisations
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
            this.uC_MyTextDetail = new GsmLib.UC_MyText();
            this.uC_MyComboType = new GsmLib.UC_MyCombo();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.uC_MyCombo1 = new GsmLib.UC_MyCombo();
            this.uC_MyCombo2 = new GsmLib.UC_MyCombo();
            this.uC_MyCombo3 = new GsmLib.UC_MyCombo();
            this.uC_MyCombo4 = new GsmLib.UC_MyCombo();
            this.uC_MyCombo5 = new GsmLib.UC_MyCombo();
            this.uC_MyCombo6 = new GsmLib.UC_MyCombo();
            this.uC_MyCombo8 = new GsmLib.UC_MyCombo();
            this.uC_FieldDate9 = new UC_FieldDate();
            this.uC_FieldDate10 = new UC_FieldDate();
            this.uC_MyCombo11 = new GsmLib.UC_MyCombo();
            this.uC_MyCombo12 = new GsmLib.UC_MyCombo();
            this.uC_MyCombo13 = new GsmLib.UC_MyCombo();
            this.uC_MyCombo14 = new GsmLib.UC_MyCombo();
            this.uC_MyCombo15 = new GsmLib.UC_MyCombo();
            this.uC_MyCombo16 = new GsmLib.UC_MyCombo();
            this.uC_FieldDate7 = new UC_FieldDate();
            this.SuspendLayout();
            // 
            // uC_MyTextDetail
            // 
            this.uC_MyTextDetail.Location = new System.Drawing.Point(59, 511);
            this.uC_MyTextDetail.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.uC_MyTextDetail.Name = "uC_MyTextDetail";
            this.uC_MyTextDetail.Size = new System.Drawing.Size(386, 31);
            this.uC_MyTextDetail.TabIndex = 2;
            this.uC_MyTextDetail.Visible = false;
            // 
            // uC_MyComboType
            // 
            this.uC_MyComboType.Location = new System.Drawing.Point(76, 472);
            this.uC_MyComboType.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyComboType.Name = "uC_MyComboType";
            this.uC_MyComboType.Size = new System.Drawing.Size(353, 25);
            this.uC_MyComboType.TabIndex = 3;
            this.uC_MyComboType.Visible = false;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(439, 513);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(119, 53);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(439, 443);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(119, 53);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Abandonner";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // uC_MyCombo1
            // 
            this.uC_MyCombo1.Location = new System.Drawing.Point(76, 2);
            this.uC_MyCombo1.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyCombo1.Name = "uC_MyCombo1";
            this.uC_MyCombo1.Size = new System.Drawing.Size(353, 25);
            this.uC_MyCombo1.TabIndex = 7;
            // 
            // uC_MyCombo2
            // 
            this.uC_MyCombo2.Location = new System.Drawing.Point(76, 31);
            this.uC_MyCombo2.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyCombo2.Name = "uC_MyCombo2";
            this.uC_MyCombo2.Size = new System.Drawing.Size(353, 25);
            this.uC_MyCombo2.TabIndex = 8;
            // 
            // uC_MyCombo3
            // 
            this.uC_MyCombo3.Location = new System.Drawing.Point(76, 60);
            this.uC_MyCombo3.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyCombo3.Name = "uC_MyCombo3";
            this.uC_MyCombo3.Size = new System.Drawing.Size(353, 25);
            this.uC_MyCombo3.TabIndex = 9;
            // 
            // uC_MyCombo4
            // 
            this.uC_MyCombo4.Location = new System.Drawing.Point(76, 89);
            this.uC_MyCombo4.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyCombo4.Name = "uC_MyCombo4";
            this.uC_MyCombo4.Size = new System.Drawing.Size(353, 25);
            this.uC_MyCombo4.TabIndex = 10;
            // 
            // uC_MyCombo5
            // 
            this.uC_MyCombo5.Location = new System.Drawing.Point(76, 118);
            this.uC_MyCombo5.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyCombo5.Name = "uC_MyCombo5";
            this.uC_MyCombo5.Size = new System.Drawing.Size(353, 25);
            this.uC_MyCombo5.TabIndex = 11;
            // 
            // uC_MyCombo6
            // 
            this.uC_MyCombo6.Location = new System.Drawing.Point(76, 147);
            this.uC_MyCombo6.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyCombo6.Name = "uC_MyCombo6";
            this.uC_MyCombo6.Size = new System.Drawing.Size(353, 25);
            this.uC_MyCombo6.TabIndex = 13;
            // 
            // uC_MyCombo8
            // 
            this.uC_MyCombo8.Location = new System.Drawing.Point(76, 211);
            this.uC_MyCombo8.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyCombo8.Name = "uC_MyCombo8";
            this.uC_MyCombo8.Size = new System.Drawing.Size(353, 25);
            this.uC_MyCombo8.TabIndex = 14;
            // 
            // uC_FieldDate9
            // 
            this.uC_FieldDate9.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_FieldDate9.Location = new System.Drawing.Point(21, 240);
            this.uC_FieldDate9.Margin = new System.Windows.Forms.Padding(2);
            this.uC_FieldDate9.Name = "uC_FieldDate9";
            this.uC_FieldDate9.Size = new System.Drawing.Size(353, 25);
            this.uC_FieldDate9.TabIndex = 15;
            // 
            // uC_FieldDate10
            // 
            this.uC_FieldDate10.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_FieldDate10.Location = new System.Drawing.Point(21, 269);
            this.uC_FieldDate10.Margin = new System.Windows.Forms.Padding(2);
            this.uC_FieldDate10.Name = "uC_FieldDate10";
            this.uC_FieldDate10.Size = new System.Drawing.Size(353, 25);
            this.uC_FieldDate10.TabIndex = 16;
            // 
            // uC_MyCombo11
            // 
            this.uC_MyCombo11.Location = new System.Drawing.Point(76, 298);
            this.uC_MyCombo11.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyCombo11.Name = "uC_MyCombo11";
            this.uC_MyCombo11.Size = new System.Drawing.Size(353, 25);
            this.uC_MyCombo11.TabIndex = 17;
            // 
            // uC_MyCombo12
            // 
            this.uC_MyCombo12.Location = new System.Drawing.Point(76, 327);
            this.uC_MyCombo12.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyCombo12.Name = "uC_MyCombo12";
            this.uC_MyCombo12.Size = new System.Drawing.Size(353, 25);
            this.uC_MyCombo12.TabIndex = 18;
            // 
            // uC_MyCombo13
            // 
            this.uC_MyCombo13.Location = new System.Drawing.Point(76, 356);
            this.uC_MyCombo13.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyCombo13.Name = "uC_MyCombo13";
            this.uC_MyCombo13.Size = new System.Drawing.Size(353, 25);
            this.uC_MyCombo13.TabIndex = 19;
            // 
            // uC_MyCombo14
            // 
            this.uC_MyCombo14.Location = new System.Drawing.Point(76, 385);
            this.uC_MyCombo14.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyCombo14.Name = "uC_MyCombo14";
            this.uC_MyCombo14.Size = new System.Drawing.Size(353, 25);
            this.uC_MyCombo14.TabIndex = 20;
            // 
            // uC_MyCombo15
            // 
            this.uC_MyCombo15.Location = new System.Drawing.Point(76, 414);
            this.uC_MyCombo15.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyCombo15.Name = "uC_MyCombo15";
            this.uC_MyCombo15.Size = new System.Drawing.Size(353, 25);
            this.uC_MyCombo15.TabIndex = 21;
            // 
            // uC_MyCombo16
            // 
            this.uC_MyCombo16.Location = new System.Drawing.Point(76, 443);
            this.uC_MyCombo16.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyCombo16.Name = "uC_MyCombo16";
            this.uC_MyCombo16.Size = new System.Drawing.Size(353, 25);
            this.uC_MyCombo16.TabIndex = 22;
            // 
            // uC_FieldDate7
            // 
            this.uC_FieldDate7.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_FieldDate7.Location = new System.Drawing.Point(21, 181);
            this.uC_FieldDate7.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.uC_FieldDate7.Name = "uC_FieldDate7";
            this.uC_FieldDate7.Size = new System.Drawing.Size(391, 22);
            this.uC_FieldDate7.TabIndex = 23;
            // 
            // F_Immobilisations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 585);
            this.ControlBox = false;
            this.Controls.Add(this.uC_FieldDate7);
            this.Controls.Add(this.uC_MyCombo16);
            this.Controls.Add(this.uC_MyCombo15);
            this.Controls.Add(this.uC_MyCombo14);
            this.Controls.Add(this.uC_MyCombo13);
            this.Controls.Add(this.uC_MyCombo12);
            this.Controls.Add(this.uC_MyCombo11);
            this.Controls.Add(this.uC_FieldDate10);
            this.Controls.Add(this.uC_FieldDate9);
            this.Controls.Add(this.uC_MyCombo8);
            this.Controls.Add(this.uC_MyCombo6);
            this.Controls.Add(this.uC_MyCombo5);
            this.Controls.Add(this.uC_MyCombo4);
            this.Controls.Add(this.uC_MyCombo3);
            this.Controls.Add(this.uC_MyCombo2);
            this.Controls.Add(this.uC_MyCombo1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.uC_MyComboType);
            this.Controls.Add(this.uC_MyTextDetail);
            this.Name = "F_Immobilisations";
            this.Text = "Imobilisations";
            this.Load += new System.EventHandler(this.F_Immobilisations_Load);
            this.ResumeLayout(false);

        }

        private GsmLib.UC_MyText uC_MyTextDetail;
        private GsmLib.UC_MyCombo uC_MyComboType;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private GsmLib.UC_MyCombo uC_MyCombo1;
        private GsmLib.UC_MyCombo uC_MyCombo2;
        private GsmLib.UC_MyCombo uC_MyCombo3;
        private GsmLib.UC_MyCombo uC_MyCombo4;
        private GsmLib.UC_MyCombo uC_MyCombo5;
        private GsmLib.UC_MyCombo uC_MyCombo6;
        private GsmLib.UC_MyCombo uC_MyCombo8;
        private UC_FieldDate uC_FieldDate9;
        private UC_FieldDate uC_FieldDate10;
        private GsmLib.UC_MyCombo uC_MyCombo11;
        private GsmLib.UC_MyCombo uC_MyCombo12;
        private GsmLib.UC_MyCombo uC_MyCombo13;
        private GsmLib.UC_MyCombo uC_MyCombo14;
        private GsmLib.UC_MyCombo uC_MyCombo15;
        private GsmLib.UC_MyCombo uC_MyCombo16;
        private UC_FieldDate uC_FieldDate7;
    }
}
