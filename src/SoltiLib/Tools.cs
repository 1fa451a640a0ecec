using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace SoltiLib
{
    public static class Tools
    {
        const int MAX_COMBO = 20;

        public static bool ControlKeyPressed()
        {
            return (Control.ModifierKeys & Keys.Control) == Keys.Control;
        }

        public static bool TestBit(uint Value, int Bit)
        {
            return ((Value >> Bit) & 1) != 0;
        }

        public static string ConvToString(object Obj)
        {
            if (Obj == null || Obj == DBNull.Value) return "";
            return Obj.ToString();
        }

        public static List<string> ConvObjListToStringList(List<object> List)
        {
            List<string> res = new List<string>();
            if (List != null)
                foreach (object o in List) res.Add(ConvToString(o));
            return res;
        }

        /// <summary>
        /// A number written with a comma or a dot as decimal separator; 0 when it is not one.
        /// </summary>
        public static decimal ConvToDecimal(object Obj)
        {
            if (Obj == null || Obj == DBNull.Value) return 0;
            if (Obj is decimal) return (decimal)Obj;
            if (Obj is double || Obj is float || Obj is int || Obj is long || Obj is short)
                return Convert.ToDecimal(Obj);
            decimal d;
            string s = Obj.ToString().Trim().Replace(',', '.');
            return decimal.TryParse(s, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        /// <summary>
        /// Same as ConvToDecimal, for amounts written with spaces between thousands or a currency
        /// sign, such as "1 234,50 €".
        /// </summary>
        public static decimal ConvToDecimal3(string Text)
        {
            if (Text == null) return 0;
            return ConvToDecimal(Text.Replace(" ", "").Replace("\u00A0", "").Replace("€", "").Replace("$", ""));
        }

        public static double ConvToDouble(object Obj)
        {
            if (Obj is double) return (double)Obj;
            return (double)ConvToDecimal(Obj);
        }

        public static int ConvToInt(object Obj)
        {
            if (Obj is int) return (int)Obj;
            return (int)ConvToDecimal(Obj);
        }

        /// <summary>
        /// A date from a date or a text in French (dd/MM/yyyy) or ISO (yyyy-MM-dd) form;
        /// DateTime.MinValue when it is neither.
        /// </summary>
        public static DateTime ConvToDate(object Obj)
        {
            if (Obj is DateTime) return (DateTime)Obj;
            DateTime d;
            string s = ConvToString(Obj).Trim();
            if (DateTime.TryParse(s, new CultureInfo("fr-FR"), DateTimeStyles.None, out d)) return d;
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            return DateTime.MinValue;
        }

        /// <summary>
        /// Date and time as they are written in an SQL text literal.
        /// </summary>
        public static string DateSharpToSQL2(DateTime Date)
        {
            return Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The date alone, as it is written in an SQL text literal.
        /// </summary>
        public static string DateSharpToSQL3(DateTime Date)
        {
            return Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public static string DecimalToSQL(decimal Value)
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }

        public static bool IsNum(string Text)
        {
            decimal d;
            return Text != null && decimal.TryParse(Text.Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out d);
        }

        public static bool IsValidString(string Text)
        {
            return !string.IsNullOrEmpty(Text);
        }

        /// <summary>
        /// Like IsValidString, but blank text is not valid either.
        /// </summary>
        public static bool IsValidString2(string Text)
        {
            return !string.IsNullOrWhiteSpace(Text);
        }

        public static bool IsValidList<T>(List<T> List)
        {
            return List != null && List.Count > 0;
        }

        public static string CutString(string Text, int Length)
        {
            if (Text == null || Text.Length <= Length) return Text;
            return Text.Substring(0, Length);
        }

        /// <summary>
        /// The text after the first Pattern, or the whole text when Pattern is absent.
        /// </summary>
        public static string CutStringAfter(string Text, string Pattern)
        {
            int n = Text.IndexOf(Pattern);
            return n < 0 ? Text : Text.Substring(n + Pattern.Length);
        }

        /// <summary>
        /// The text before the first Pattern, or the whole text when Pattern is absent.
        /// </summary>
        public static string CutStringBefore(string Text, string Pattern)
        {
            int n = Text.IndexOf(Pattern);
            return n < 0 ? Text : Text.Substring(0, n);
        }

        /// <summary>
        /// Opens a file or a web address with the program the system gives it (xdg-open outside
        /// Windows). Returns 0 when it was started; Message shows why it was not.
        /// </summary>
        public static int Launcher(string File, bool Message = false)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT) Process.Start(File);
                else Process.Start("xdg-open", "\"" + UnixPath(File) + "\"");
                return 0;
            }
            catch (Exception ex)
            {
                if (Message) Local.MsgBox("Impossible d'ouvrir " + File, "Cannot open " + File, ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// Starts a program with its arguments; a .exe runs under mono outside Windows.
        /// </summary>
        public static int Launcher(string Program, string Arguments)
        {
            try
            {
                if (Environment.OSVersion.Platform != PlatformID.Win32NT && Program.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                    Process.Start("mono", "\"" + UnixPath(Program) + "\" " + Arguments);
                else
                    Process.Start(UnixPath(Program), Arguments);
                return 0;
            }
            catch (Exception ex)
            {
                Local.MsgBox("Impossible de lancer " + Program, "Cannot start " + Program, ex.Message);
                return 1;
            }
        }

        static string UnixPath(string File)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT || File.Contains("://")) return File;
            return File.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Puts the text of the combo at the top of its list, once.
        /// </summary>
        public static void UpdateCombo(ComboBox CB)
        {
            string text = CB.Text;
            if (!IsValidString2(text)) return;
            if (CB.Items.Contains(text)) CB.Items.Remove(text);
            CB.Items.Insert(0, text);
            while (CB.Items.Count > MAX_COMBO) CB.Items.RemoveAt(CB.Items.Count - 1);
            CB.Text = text;
        }

        /// <summary>
        /// Writes the entries of the combo, one a line.
        /// </summary>
        public static void SaveComboBox(ComboBox CB, string FileName)
        {
            List<string> lines = new List<string>();
            foreach (object o in CB.Items) lines.Add(o.ToString());
            try
            {
                SoltiFile.CreateDirectoryIfNotExists(Path.GetDirectoryName(FileName));
                System.IO.File.WriteAllLines(FileName, lines);
            }
            catch (Exception ex)
            {
                CLog.Trace(ex.Message);
            }
        }
    }
}
