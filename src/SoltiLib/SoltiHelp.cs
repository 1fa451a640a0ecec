using System;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;

namespace SoltiLib
{
    /// <summary>
    /// The help window: the manual, the website, a mail to the support, the data files sent to
    /// the support and the update. Files and the website open with the program the system gives
    /// them; mails go through the mail server of the settings ([MAIL] SERVER, PORT, FROM and
    /// SUPPORT, the support's address).
    /// </summary>
    public partial class SoltiHelp : Form
    {
        string m_ZipFile, m_BatchFile, m_Manual, m_WebSite, m_DataFile, m_IniFile;

        public SoltiHelp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The update: the zip file that brings it and the batch file that installs it.
        /// </summary>
        public void SetMajFile(string ZipFile, string BatchFile)
        {
            m_ZipFile = ZipFile;
            m_BatchFile = BatchFile;
        }

        public void Set(string Manual, string WebSite, string DataFile, string IniFile)
        {
            m_Manual = Manual;
            m_WebSite = WebSite;
            m_DataFile = DataFile.Replace('\\', Path.DirectorySeparatorChar);
            m_IniFile = IniFile.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// The texts of the buttons and of the title; a null text hides its button.
        /// </summary>
        public void SetButtons(string Mail, string Manual, string Quit, string WebSite, string Help, string SendFile, string Update)
        {
            SetButton(buttonMail, Mail);
            SetButton(buttonManual, Manual);
            SetButton(buttonQuit, Quit);
            SetButton(buttonWebSite, WebSite);
            SetButton(buttonSendFile, SendFile);
            SetButton(buttonUpdate, Update);
            labelHelp.Text = Help;
        }

        static void SetButton(Button B, string Text)
        {
            B.Visible = Text != null;
            B.Text = Text;
        }

        public void SetTips(string Mail, string Manual, string Quit, string WebSite, string Help)
        {
            toolTip1.SetToolTip(buttonMail, Mail);
            toolTip1.SetToolTip(buttonManual, Manual);
            toolTip1.SetToolTip(buttonQuit, Quit);
            toolTip1.SetToolTip(buttonWebSite, WebSite);
            toolTip1.SetToolTip(labelHelp, Help);
        }

        /// <summary>
        /// Shows the licence number of the settings, in French or English.
        /// </summary>
        public void SetLicense(bool French)
        {
            string number = CConfig.GetValue("DIVERS", "LICENCE1");
            labelLicense.Text = French ? "Numéro de licence : " + (number ?? "aucun") : "Licence number: " + (number ?? "none");
        }

        public void SetColors(Color Window, Color Button)
        {
            BackColor = Window;
            foreach (Control c in Controls)
                if (c is Button) c.BackColor = Button;
        }

        private void buttonManual_Click(object sender, EventArgs e)
        {
            Tools.Launcher(File.Exists(m_Manual) ? m_Manual : m_WebSite, true);
        }

        private void buttonWebSite_Click(object sender, EventArgs e)
        {
            Tools.Launcher(m_WebSite, true);
        }

        private void buttonMail_Click(object sender, EventArgs e)
        {
            SoltiMessageForm form = new SoltiMessageForm();
            form.ShowCancelButton(Local.Text("Annuler", "Cancel"));
            string text = form.GetString(Local.Text("Votre message au support", "Your message to the support"));
            if (text == null) return;
            SendMail("SoDa support", text, m_IniFile);
        }

        private void buttonSendFile_Click(object sender, EventArgs e)
        {
            SendMail("SoDa data", Path.GetFileName(m_DataFile) + ", " + Path.GetFileName(m_IniFile), m_DataFile, m_IniFile);
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            if (!File.Exists(m_ZipFile))
            {
                Local.MsgBox("Pas de mise à jour : " + m_ZipFile + " est absent", "No update: " + m_ZipFile + " is missing");
                return;
            }
            Tools.Launcher(m_BatchFile, true);
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sends the mail and its files to the support through the mail server of the settings,
        /// and tells whether it went.
        /// </summary>
        void SendMail(string Subject, string Body, params string[] Files)
        {
            string server = CConfig.GetValue("MAIL", "SERVER");
            string support = CConfig.GetValue("MAIL", "SUPPORT");
            if (server == null || support == null)
            {
                Local.MsgBox("Réglez le serveur de mail et l'adresse du support dans GSM.ini ([MAIL] SERVER et SUPPORT)",
                    "Set the mail server and the support's address in GSM.ini ([MAIL] SERVER and SUPPORT)");
                return;
            }
            try
            {
                using (SmtpClient smtp = new SmtpClient(server, CConfig.GetIntValue("MAIL", "PORT", 25)))
                using (MailMessage mail = new MailMessage(CConfig.GetValue("MAIL", "FROM", support), support, Subject, Body))
                {
                    foreach (string file in Files)
                        mail.Attachments.Add(new Attachment(file));
                    smtp.Send(mail);
                }
                Local.MsgBox("Message envoyé à " + support, "Mail sent to " + support);
            }
            catch (Exception ex)
            {
                Local.MsgBox("Envoi impossible par " + server, "Could not send through " + server, ex.Message);
            }
        }
    }
}
