using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using SoltiLib;

namespace GSM
{
    /// <summary>
    /// Sends the files of a folder to a folder of an FTP server and shows the web address where
    /// they can then be read.
    /// </summary>
    public partial class FormFTP : Form
    {
        string m_Dir, m_Ftp, m_User, m_Password;

        public FormFTP()
        {
            InitializeComponent();
            if (!Local.French())
            {
                buttonSend.Text = "Send";
                buttonClose.Text = "Close";
            }
        }

        /// <summary>
        /// Dir goes to the folder Remote of the server Ftp (ftp://host[:port] or host); Url is
        /// the web address of the server's root.
        /// </summary>
        public void Set(string Dir, string Ftp, string Url, string User, string Password, string Remote)
        {
            m_Dir = Dir;
            m_User = User;
            m_Password = Password;
            if (Ftp != null)
                m_Ftp = (Ftp.Contains("://") ? Ftp : "ftp://" + Ftp).TrimEnd('/') + "/" + Remote + "/";
            label1.Text = Dir + "\r\n-> " + m_Ftp;
            if (Url != null) linkLabel1.Text = Url.TrimEnd('/') + "/" + Remote + "/";
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            if (m_Ftp == null)
            {
                Local.MsgBox("Indiquez le serveur FTP dans GSM.ini: [DIVERS] HTML_FTP=", "Set the FTP server in GSM.ini: [DIVERS] HTML_FTP=");
                return;
            }
            int n = 0;
            try
            {
                try { Request(m_Ftp, WebRequestMethods.Ftp.MakeDirectory).GetResponse().Close(); }
                catch (WebException) { } // the folder is already there
                foreach (string file in Directory.GetFiles(m_Dir))
                {
                    FtpWebRequest req = Request(m_Ftp + Path.GetFileName(file), WebRequestMethods.Ftp.UploadFile);
                    byte[] bytes = File.ReadAllBytes(file);
                    using (Stream s = req.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
                    req.GetResponse().Close();
                    n++;
                }
            }
            catch (Exception ex)
            {
                Local.MsgBox("Envoi impossible vers " + m_Ftp, "Cannot send to " + m_Ftp, ex.Message);
            }
            label1.Text = Local.Text(n + " fichiers envoyés", n + " files sent");
        }

        FtpWebRequest Request(string Uri, string Method)
        {
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create(Uri);
            req.Method = Method;
            req.Credentials = new NetworkCredential(m_User ?? "anonymous", m_Password ?? "");
            return req;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Tools.Launcher(linkLabel1.Text, true);
        }
    }
}
