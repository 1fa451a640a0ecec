using System;
using System.Windows.Forms;

namespace GsmLib
{
    /// <summary>
    /// A field of a form: its label, then a text box.
    /// </summary>
    public partial class UC_MyText : UserControl
    {
        public UC_MyText()
        {
            InitializeComponent();
        }

        public void SetLabel(string Label)
        {
            label1.Text = Label;
        }

        public void SetText(string Text)
        {
            textBox.Text = Text ?? "";
        }

        public string GetText()
        {
            return textBox.Text;
        }
    }
}
