/*
 * A fixed dialog asking for one date: Set fills prompt and title, SetColors tints window and
 * buttons, and GetDate gives the picked day.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoltiLib
{
    /// <summary>
    /// Asks for a date.
    /// </summary>
    public partial class SoltiDatePicker : Form
    {
        public SoltiDatePicker()
        {
            InitializeComponent();
        }

        public void Set(string Caption, string Title)
        {
            label1.Text = Caption;
            Text = Title;
        }

        public void SetColors(Color Window, Color Button)
        {
            BackColor = Window;
            buttonOK.BackColor = Button;
            buttonCancel.BackColor = Button;
        }

        public DateTime GetDate()
        {
            // Date drops the time of day, giving midnight of the picked day.
            return dateTimePicker1.Value.Date;
        }
    }
}
