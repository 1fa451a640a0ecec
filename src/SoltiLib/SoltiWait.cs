using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoltiLib
{
    /// <summary>
    /// A small window telling what a long task is doing and how much is left.
    /// </summary>
    public static class SoltiWait
    {
        static Form m_Form = null;
        static Label m_Label = null;

        /// <summary>
        /// Shows the text and the count left, in the same window at each call; a count of 0 or
        /// less closes it.
        /// </summary>
        public static void Launch(string Text, int Count)
        {
            if (Count <= 0)
            {
                if (m_Form != null) m_Form.Close();
                m_Form = null;
                return;
            }
            if (m_Form == null || m_Form.IsDisposed)
            {
                m_Form = new Form();
                m_Form.Text = "SoDa";
                m_Form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                m_Form.StartPosition = FormStartPosition.CenterScreen;
                m_Form.ClientSize = new Size(300, 80);
                m_Form.TopMost = true;
                m_Label = new Label();
                m_Label.Dock = DockStyle.Fill;
                m_Label.TextAlign = ContentAlignment.MiddleCenter;
                m_Form.Controls.Add(m_Label);
                m_Form.Show();
            }
            m_Label.Text = Text + Local.Text("Reste : ", "Left: ") + Count.ToString();
            m_Form.Refresh();
            Application.DoEvents();
        }
    }
}
