using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Manager
{
    /// <summary>
    /// The login window of CManager: user, password, change of password, exit.
    /// </summary>
    public partial class F_Login : Form
    {
        CManager m_Manager;

        public F_Login()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Texts: title, user, password, change, exit and display, in that order.
        /// </summary>
        public void Set(CManager Manager, string[] Texts, List<string> Users, string User)
        {
            m_Manager = Manager;
            // Texts needs at least six entries, or this throws.
            Text = Texts[0];
            labelUser.Text = Texts[1];
            labelPassword.Text = Texts[2];
            buttonChange.Text = Texts[3];
            buttonExit.Text = Texts[4];
            checkBoxDisplay.Text = Texts[5];
            comboBoxUser.Items.AddRange(Users.ToArray());
            // The user is set as text, so it shows even when it is not among Users.
            comboBoxUser.Text = User;
        }

        public string GetUser()
        {
            return comboBoxUser.Text;
        }

        public string GetPassword()
        {
            return textBoxPassword.Text;
        }

        private void checkBoxDisplay_CheckedChanged(object sender, EventArgs e)
        {
            // '\0' turns masking off so the password shows as typed; '*' hides it again.
            textBoxPassword.PasswordChar = checkBoxDisplay.Checked ? '\0' : '*';
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            // Sends the combo text as it stands, so a typed name that is not in the list is passed
            // on too.
            m_Manager.ChangePassword(comboBoxUser.Text, textBoxPassword.Text);
        }
    }
}
