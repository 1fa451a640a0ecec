using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SODA;
using SoltiLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SODA.Tests
{
    /// <summary>
    /// Runs the program as a user does, in a copy of the shipped data folder: the main window,
    /// its clicks, and scripted answers to the dialogs it opens.
    /// </summary>
    public sealed partial class Sandbox : IDisposable
    {
        static readonly string Root = FindRoot();
        public readonly string Dir;
        public F_Main Main;
        readonly string m_OldDir;
        readonly Timer m_Timer = new Timer { Interval = 30 };
        readonly Queue<Func<Form, bool>> m_Steps = new Queue<Func<Form, bool>>();
        readonly HashSet<Form> m_Seen = new HashSet<Form>();

        /// <summary>Texts of the message boxes shown, in order.</summary>
        public readonly List<string> Messages = new List<string>();
        readonly List<string> m_Unexpected = new List<string>();

        static string FindRoot()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "SODA.csproj"))) d = Path.GetDirectoryName(d);
            return d;
        }

        /// <summary>
        /// A fresh data folder with the shipped GSM.ini and empty database; Ini lines replace or
        /// add keys ("SECTION:KEY=VALUE").
        /// </summary>
        public Sandbox(params string[] Ini)
        {
            Dir = Path.Combine(Path.GetTempPath(), "soda-test-" + Guid.NewGuid().ToString("N"));
            foreach (string f in Directory.GetFiles(Path.Combine(Root, "data"), "*", SearchOption.AllDirectories))
            {
                string dst = Path.Combine(Dir, f.Substring(Path.Combine(Root, "data").Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(dst));
                File.Copy(f, dst);
            }
            foreach (string s in Ini) SetIni(s);
            // Mono's file dialogs open on the desktop folder when their last folder is gone.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            m_OldDir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Dir;
            CConfig.Open(".\\GSM.ini");
            UC_Mother.m_Rights = 0;
            Format.Init(new List<string>());
            m_Timer.Tick += Tick;
            m_Timer.Start();
        }

        public string FilePath(string Name)
        {
            return Path.Combine(Dir, Name);
        }

        /// <summary>SECTION:KEY=VALUE sets the key in GSM.ini.</summary>
        public void SetIni(string Line)
        {
            string path = Path.Combine(Dir, "GSM.ini");
            string section = Line.Substring(0, Line.IndexOf(':'));
            string kv = Line.Substring(section.Length + 1);
            string key = kv.Substring(0, kv.IndexOf('='));
            List<string> lines = File.ReadAllLines(path).ToList();
            int s = lines.FindIndex(l => l.Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (s < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(kv);
            }
            else
            {
                int end = lines.FindIndex(s + 1, l => l.StartsWith("["));
                if (end < 0) end = lines.Count;
                int k = lines.FindIndex(s + 1, end - s - 1, l => l.StartsWith(key + "=", StringComparison.OrdinalIgnoreCase));
                if (k >= 0) lines[k] = kv; else lines.Insert(s + 1, kv);
            }
            File.WriteAllLines(path, lines);
        }

        /// <summary>
        /// Makes the tables from CSV text through the expert tools' "New data", as a user does
        /// on an empty database.
        /// </summary>
        public void NewData(string Csv)
        {
            string file = FilePath("new-data.csv");
            File.WriteAllText(file, Csv);
            F_ToolBox2 tools = new F_ToolBox2();
            tools.Show();
            Pump();
            Answer(DialogResult.Yes);
            PickFile(file);
            Answer(DialogResult.OK);
            tools.NewSodaBase(false);
            tools.Dispose();
        }

        /// <summary>Starts the program: the main window, shown, loaded and filled.</summary>
        public F_Main Start()
        {
            Main = new F_Main();
            Main.Show();
            Pump();
            return Main;
        }

        public UC_SODA Screen
        {
            get { return (UC_SODA)Main.Controls[0]; }
        }

        public static void Pump(int Times = 5)
        {
            for (int i = 0; i < Times; i++) Application.DoEvents();
        }

        /// <summary>
        /// The next dialog (message box or form shown modal) is handled by Step, which returns
        /// true when it closed it. Steps run in order.
        /// </summary>
        public void Then(Func<Form, bool> Step)
        {
            m_Steps.Enqueue(Step);
        }

        /// <summary>The next dialog is closed with this answer.</summary>
        public void Answer(DialogResult Result)
        {
            Then(f => { f.DialogResult = Result; return true; });
        }

        /// <summary>The next file dialog picks this file.</summary>
        public void PickFile(string File)
        {
            Then(f =>
            {
                Control box = Find(f, c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("("));
                box.Text = File;
                ((Button)Find(f, c => c is Button && (c.Text == "Open" || c.Text == "Save"))).PerformClick();
                return true;
            });
        }

        public static Control Find(Control Parent, Func<Control, bool> Match)
        {
            foreach (Control c in Parent.Controls)
            {
                if (Match(c)) return c;
                Control d = Find(c, Match);
                if (d != null) return d;
            }
            return null;
        }

        void Tick(object sender, EventArgs e)
        {
            m_Seen.RemoveWhere(f => !f.Visible); // a dialog shown again is a new step
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Modal || !f.Visible || m_Seen.Contains(f)) continue;
                m_Seen.Add(f);
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null) Messages.Add((string)text.GetValue(f));
                if (m_Steps.Count > 0)
                {
                    try { m_Steps.Dequeue()(f); }
                    catch (Exception ex)
                    {
                        m_Unexpected.Add(ex.ToString());
                        f.DialogResult = DialogResult.Cancel;
                    }
                }
                else
                {
                    m_Unexpected.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    f.DialogResult = DialogResult.Cancel;
                }
                return;
            }
        }

        /// <summary>Invokes a private member of an object, as its event handler would.</summary>
        public static object Call(object Target, string Method, params object[] Args)
        {
            MethodInfo m = Target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .First(x => x.Name == Method && x.GetParameters().Length == Args.Length);
            return m.Invoke(Target, Args);
        }

        public static T Field<T>(object Target, string Name)
        {
            return (T)Target.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Target);
        }

        public void Dispose()
        {
            m_Timer.Stop();
            if (Main != null && !Main.IsDisposed) Main.Close();
            Pump();
            Environment.CurrentDirectory = m_OldDir;
            try { Directory.Delete(Dir, true); } catch { }
            Assert.Empty(m_Unexpected);
            Assert.Empty(m_Steps);
        }
    }
}
