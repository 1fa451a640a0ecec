using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SoltiLib;

namespace Manager
{
    /// <summary>
    /// The users of the program, their passwords and their rights, kept in a file of the working
    /// folder, a line a user: USER, PASSWORD and RIGHTS separated by tabs. RIGHTS is a number
    /// whose bit n is the n-th right named in Settings.
    /// </summary>
    public class CManager
    {
        string m_FileName = "Common.dll";
        Color m_Window = SystemColors.Control, m_Button = SystemColors.Control;
        string[] m_Texts = { "Connexion", "Utilisateur", "Mot de passe", "Changer le mot de passe", "Quitter", "Afficher" };
        bool m_English = false;
        string m_User = "";
        string m_Password = "";

        public void SetFileName(string FileName)
        {
            m_FileName = FileName;
        }

        public void SetColors(Color Window, Color Button)
        {
            m_Window = Window;
            m_Button = Button;
        }

        /// <summary>
        /// The texts of the login window when it is not in French.
        /// </summary>
        public void Set(string Title, string User, string Password, string Change, string Exit, string Display)
        {
            m_Texts = new string[] { Title, User, Password, Change, Exit, Display };
        }

        public void SetUser(string User)
        {
            m_User = User;
        }

        public void SetPassword(string Password)
        {
            m_Password = Password;
        }

        /// <summary>
        /// The rights settings in English rather than French.
        /// </summary>
        public void SetEnglish(bool English)
        {
            m_English = English;
        }

        internal List<string[]> LoadUsers()
        {
            return SoltiFile.FileToList(m_FileName).Select(l => l.Split('\t')).Where(u => u.Length == 3).ToList();
        }

        internal void SaveUsers(List<string[]> Users)
        {
            Persistant.Set(m_FileName, string.Concat(Users.Select(u => string.Join("\t", u) + "\r\n")));
        }

        internal static string[] Find(List<string[]> Users, string User)
        {
            return Users.Find(u => u[0].Equals(User, StringComparison.OrdinalIgnoreCase));
        }

        internal void Paint(Form Window)
        {
            Window.BackColor = m_Window;
            foreach (Control c in Window.Controls)
                if (c is Button) c.BackColor = m_Button;
        }

        /// <summary>
        /// Asks who logs in: 0 when OK was pressed, 1 when Exit was.
        /// </summary>
        public int ShowLogin()
        {
            F_Login f = new F_Login();
            Paint(f);
            f.Set(this, m_Texts, GetUserList(), m_User);
            bool ok = f.ShowDialog() == DialogResult.OK;
            m_User = f.GetUser();
            m_Password = f.GetPassword();
            return ok ? 0 : 1;
        }

        public string GetUser()
        {
            return m_User;
        }

        public bool CheckPassword()
        {
            string[] user = Find(LoadUsers(), m_User);
            return user != null && user[1] == m_Password;
        }

        /// <summary>
        /// The rights of the user, 0 when the password does not check.
        /// </summary>
        public uint GetRights()
        {
            string[] user = Find(LoadUsers(), m_User);
            uint rights;
            if (user == null || user[1] != m_Password || !uint.TryParse(user[2], out rights)) return 0;
            return rights;
        }

        public List<string> GetUserList()
        {
            return LoadUsers().Select(u => u[0]).ToList();
        }

        /// <summary>
        /// Asks a new password for the user, once the current one checks.
        /// </summary>
        internal void ChangePassword(string User, string Password)
        {
            List<string[]> users = LoadUsers();
            string[] user = Find(users, User);
            if (user == null || user[1] != Password)
            {
                Local.MsgBox("Mot de passe incorrect", "Incorrect password");
                return;
            }
            SoltiMessageForm f = new SoltiMessageForm();
            f.SetColors(m_Window, m_Button);
            string password = f.GetString(m_Texts[3]);
            if (password == null || password.Contains("\t")) return;
            user[1] = password;
            SaveUsers(users);
        }

        /// <summary>
        /// Edits the users: name, password and rights, Rights naming the bits in order.
        /// </summary>
        public void Settings(List<string> Rights)
        {
            F_Rights f = new F_Rights();
            Paint(f);
            f.Set(this, Rights, m_English);
            f.ShowDialog();
        }
    }
}
