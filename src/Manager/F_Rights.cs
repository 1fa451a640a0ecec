/*
 * Edits the user list of the manager: names, passwords and a rights mask stored as `string[]`
 * entries. Set must run first: it labels the controls in French or English, lists the rights as
 * check boxes, loads the users and shows their names. Picking a name copies that user into the
 * fields and boxes. Save and Delete change the shared list in place, write it back through the
 * manager, then redraw the names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SoltiLib;

namespace Manager
{
    /// <summary>
    /// The rights settings of CManager: a user is picked in the list or typed, given a password
    /// and the rights ticked, and saved or deleted.
    /// </summary>
    public partial class F_Rights : Form
    {
        CManager m_Manager;
        /// <summary>
        /// Each entry is name, password and the rights mask as decimal text, in that order; the
        /// same list object is handed back to SaveUsers.
        /// </summary>
        List<string[]> m_Users;

        public F_Rights()
        {
            InitializeComponent();
        }

        public void Set(CManager Manager, List<string> Rights, bool English)
        {
            m_Manager = Manager;
            Text = English ? "Rights" : "Droits";
            labelUser.Text = English ? "User" : "Utilisateur";
            labelPassword.Text = English ? "Password" : "Mot de passe";
            buttonSave.Text = English ? "Save" : "Enregistrer";
            buttonDelete.Text = English ? "Delete" : "Supprimer";
            buttonClose.Text = English ? "Close" : "Fermer";
            foreach (string right in Rights) checkedListBoxRights.Items.Add(right);
            m_Users = Manager.LoadUsers();
            RefreshList();
        }

        void RefreshList()
        {
            listBoxUsers.Items.Clear();
            foreach (string[] user in m_Users) listBoxUsers.Items.Add(user[0]);
        }

        private void listBoxUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected an empty name is looked up; when no user matches, the fields
            // keep what they show.
            string[] user = CManager.Find(m_Users, (string)listBoxUsers.SelectedItem ?? "");
            if (user == null) return;
            textBoxUser.Text = user[0];
            textBoxPassword.Text = user[1];
            uint rights;
            // Text that is not a number leaves rights at 0, so every box ends up unticked.
            uint.TryParse(user[2], out rights);
            // Box i follows bit i, as the save builds it: "5" ticks boxes 0 and 2.
            for (int i = 0; i < checkedListBoxRights.Items.Count; i++)
                checkedListBoxRights.SetItemChecked(i, Tools.TestBit(rights, i));
        }

        /// <summary>
        /// Adds the user typed, or changes the one of that name, and writes the file.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            string name = textBoxUser.Text.Trim();
            // A blank name, or a tab in the name or password, ends the save silently before
            // anything changes or is written.
            if (name.Length == 0 || (name + textBoxPassword.Text).Contains("\t")) return;
            uint rights = 0;
            // One bit for each ticked box: boxes 0 and 2 give 1 | 4 = 5, stored as "5".
            foreach (int i in checkedListBoxRights.CheckedIndices) rights |= 1u << i;
            string[] user = CManager.Find(m_Users, name);
            // A new name is appended; an existing entry is overwritten in place and keeps its
            // position in the list.
            if (user == null) m_Users.Add(user = new string[3]);
            user[0] = name;
            user[1] = textBoxPassword.Text;
            user[2] = rights.ToString();
            m_Manager.SaveUsers(m_Users);
            RefreshList();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Removes every entry whose name matches the trimmed box text, ignoring case; the file
            // is rewritten even when nothing matched.
            m_Users.RemoveAll(u => u[0].Equals(textBoxUser.Text.Trim(), StringComparison.OrdinalIgnoreCase));
            m_Manager.SaveUsers(m_Users);
            RefreshList();
        }
    }
}
