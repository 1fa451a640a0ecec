using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoltiLib
{
    /// <summary>
    /// Asks for one or two texts, or shows a text.
    /// </summary>
    public partial class SoltiMessageForm : Form
    {
        /// <summary>
        /// True when the last question was answered with OK.
        /// </summary>
        public bool m_Resp = false;
        bool m_Numeric = false;

        public SoltiMessageForm()
        {
            InitializeComponent();
        }

        public void SetColors(Color Window, Color Button)
        {
            BackColor = Window;
            buttonOK.BackColor = Button;
            buttonCancel.BackColor = Button;
        }

        public void ShowCancelButton(string Text)
        {
            buttonCancel.Text = Text;
            buttonCancel.Visible = true;
        }

        /// <summary>
        /// Asks for a text: the text typed when OK is pressed, else null. Numeric lets only a
        /// number be typed.
        /// </summary>
        public string GetString(string Caption, string Default = "", string Title = null, bool Numeric = false)
        {
            label1.Text = Caption;
            textBox1.Text = Default ?? "";
            if (Title != null) Text = Title;
            m_Numeric = Numeric;
            label2.Visible = textBox2.Visible = false;
            Ask();
            return m_Resp ? textBox1.Text : null;
        }

        /// <summary>
        /// Asks for two texts; when OK is pressed they come back in Caption1 and Caption2.
        /// </summary>
        public void GetString(ref string Caption1, string Default1, ref string Caption2, string Default2)
        {
            label1.Text = Caption1;
            textBox1.Text = Default1 ?? "";
            label2.Text = Caption2;
            textBox2.Text = Default2 ?? "";
            label2.Visible = textBox2.Visible = true;
            Ask();
            if (!m_Resp) return;
            Caption1 = textBox1.Text;
            Caption2 = textBox2.Text;
        }

        /// <summary>
        /// The form can ask again: Mono's ShowDialog keeps the answer of the last time, which
        /// would close it at once.
        /// </summary>
        void Ask()
        {
            DialogResult = DialogResult.None;
            m_Resp = ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Shows the text in a window of its own.
        /// </summary>
        public void Show(string Text)
        {
            label1.Visible = label2.Visible = textBox2.Visible = false;
            textBox1.Multiline = true;
            textBox1.ReadOnly = true;
            textBox1.ScrollBars = ScrollBars.Vertical;
            textBox1.Font = new Font(FontFamily.GenericMonospace, 9);
            textBox1.SetBounds(12, 12, ClientSize.Width - 24, buttonOK.Top - 24);
            textBox1.Text = Text;
            buttonOK.Click += (s, e) => Close();
            Show();
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (m_Numeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && ",.-".IndexOf(e.KeyChar) < 0)
                e.Handled = true;
        }
    }
}
