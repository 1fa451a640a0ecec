using System;
using System.Globalization;
using System.Windows.Forms;

namespace SODA
{
    /// <summary>
    /// A date field of a form: its label, then a date picker whose box unticked means no date.
    /// </summary>
    public partial class UC_FieldDate : UserControl
    {
        public UC_FieldDate()
        {
            InitializeComponent();
        }

        public void SetLabel(string Label)
        {
            label1.Text = Label;
        }

        /// <summary>
        /// Moves the label, the picker staying just after it.
        /// </summary>
        public void SetLabelPosition(int X, int Y)
        {
            label1.Location = new System.Drawing.Point(X, Y + 3);
            dateTimePicker1.Left = label1.Right + 2;
        }

        /// <summary>
        /// A date the picker cannot show, such as DateTime.MinValue for an empty text, leaves the
        /// field without date.
        /// </summary>
        public void SetDate(DateTime Date)
        {
            bool valid = Date >= DateTimePicker.MinimumDateTime && Date <= DateTimePicker.MaximumDateTime;
            if (valid) dateTimePicker1.Value = Date;
            dateTimePicker1.Checked = valid;
        }

        /// <summary>
        /// The date, DateTime.MinValue when the field has none.
        /// </summary>
        public DateTime GetDate()
        {
            return dateTimePicker1.Checked ? dateTimePicker1.Value.Date : DateTime.MinValue;
        }

        /// <summary>
        /// The date as the program writes it in its tables (dd/MM/yyyy), empty when there is none.
        /// </summary>
        public string GetValue()
        {
            return dateTimePicker1.Checked ? dateTimePicker1.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) : "";
        }
    }
}
