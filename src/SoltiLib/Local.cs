using System;
using System.IO;
using System.Windows.Forms;

namespace SoltiLib
{
    /// <summary>
    /// Language of the messages: French, or the language of Messages.txt (English by default).
    /// </summary>
    public static class Local
    {
        const string CAPTION = "SoDa";
        static int m_Language = 0;
        static string[] m_Texts = null;

        /// <summary>
        /// 0 is French; any other value takes the texts of Messages.txt.
        /// </summary>
        public static void SetLocal(int Language)
        {
            m_Language = Language;
            m_Texts = Language != 0 && File.Exists("Messages.txt") ? Persistant.GetAll("Messages.txt").Replace("\r", "").Split('\n') : null;
        }

        public static bool French()
        {
            return m_Language == 0;
        }

        public static bool IsFrench()
        {
            return French();
        }

        public static bool IsUS()
        {
            return !French();
        }

        public static string Text(string French, string English)
        {
            return Local.French() || English == null ? French : English;
        }

        public static string Msg(string French, string English)
        {
            return Text(French, English);
        }

        /// <summary>
        /// The text of line Num of Messages.txt, empty when there is none.
        /// </summary>
        public static string Text(int Num)
        {
            if (m_Texts == null || Num < 0 || Num >= m_Texts.Length) return "";
            return m_Texts[Num];
        }

        public static void MsgBox(string French, string English = null, string Detail = null)
        {
            string text = Text(French, English);
            if (Detail != null) text += "\r\n" + Detail;
            MessageBox.Show(text, CAPTION);
        }

        public static bool MyQuestion(IWin32Window Owner, string French)
        {
            return MyQuestion(Owner, French, null, true);
        }

        public static bool MyQuestion(IWin32Window Owner, string French, bool YesDefault)
        {
            return MyQuestion(Owner, French, null, YesDefault);
        }

        /// <summary>
        /// Asks a yes / no question; true on yes. YesDefault false makes No the default button.
        /// </summary>
        public static bool MyQuestion(IWin32Window Owner, string French, string English, bool YesDefault = true)
        {
            MessageBoxDefaultButton def = YesDefault ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2;
            return MessageBox.Show(Owner, Text(French, English), CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, def) == DialogResult.Yes;
        }
    }
}
