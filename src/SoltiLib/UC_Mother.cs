using System.Windows.Forms;

namespace SoltiLib
{
    /// <summary>
    /// Base of the screens that a main window hosts.
    /// </summary>
    public class UC_Mother : UserControl
    {
        /// <summary>
        /// One bit a right of the logged user.
        /// </summary>
        public static uint m_Rights = 0;

        /// <summary>
        /// Set when an action has already shown what the screen must keep.
        /// </summary>
        protected bool NoRefresh = false;

        /// <summary>
        /// Called with the main window when it is resized, without it to reload the data.
        /// </summary>
        public virtual void RefreshAll(Control Mother = null)
        {
        }

        /// <summary>
        /// Called when the main window closes.
        /// </summary>
        public virtual void MyClose(Control Mother = null)
        {
        }
    }
}
