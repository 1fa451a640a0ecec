using System;
using System.Windows.Forms;

namespace SODA.Tests
{
    /// <summary>
    /// A dialog that the program shows again at once.
    /// </summary>
    public sealed partial class Sandbox
    {
        /// <summary>
        /// As Then, for a dialog that the program shows again as soon as it is closed: Mono keeps
        /// the form and its result, so its next showing is taken as a new dialog.
        /// </summary>
        public void ThenShownAgain(Func<Form, bool> Step)
        {
            Then(f =>
            {
                f.VisibleChanged += Hidden;
                return Step(f);
            });
        }

        void Hidden(object sender, EventArgs e)
        {
            Form f = (Form)sender;
            if (f.Visible) return;
            f.VisibleChanged -= Hidden;
            m_Seen.Remove(f);
        }
    }
}
