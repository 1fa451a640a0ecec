using System;
using System.Windows.Forms;
using SoltiLib;

namespace GsmLib
{
    /// <summary>
    /// A field of a form: its label, then a combo where a value is picked or typed.
    /// </summary>
    public partial class UC_MyCombo : UserControl
    {
        public UC_MyCombo()
        {
            InitializeComponent();
        }

        public void SetLabel(string Label)
        {
            label1.Text = Label;
        }

        public void SetText(string Text)
        {
            comboBox.Text = Text ?? "";
        }

        public void SetText(decimal Value)
        {
            comboBox.Text = Value.ToString();
        }

        public string GetText()
        {
            return comboBox.Text;
        }

        /// <summary>
        /// The number typed, with a comma or a dot; 0 when it is not one.
        /// </summary>
        public decimal GetDecimal()
        {
            return Tools.ConvToDecimal(comboBox.Text);
        }
    }
}
