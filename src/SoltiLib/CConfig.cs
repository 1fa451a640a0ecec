/*
 * Parses an INI-style file into case-insensitive section and key maps, then copies the common
 * settings into public static fields. Open must run before the getters; each Open discards the
 * previous maps. GetValue treats an empty value as missing, and the integer, boolean and colour
 * readers all build on it. ChangeAppearance then applies the [DESIGN] colours to a window and to
 * every button nested inside it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SoltiSQL;

namespace SoltiLib
{
    /// <summary>
    /// Settings of GSM.ini: [SECTION] lines followed by KEY=VALUE lines. The client (OEM) comes
    /// from [SODA] CUSTOM=, the other common settings from [DIVERS] and [DESIGN].
    /// </summary>
    public static class CConfig
    {
        public enum OEM
        {
            DEFAULT, ALTADOR, ALVORIA, BELBEVIA_VAGUE, BELVAVIA, BRAVEVIA, CALMETIA, CERS, CM_SOLUTIONS_COM,
            COPRA, CTRL, CYROTOR, DALDARO, DLH, DORBELIX, DORRABEX, DORRANOR, DRATATRO, EVLALOR, EVVADEX,
            FENRALIO, FENVODOR, FGPTACH, GALRIDOR, GARDATRO, GORILLA, GRASS_UNIVERSE, ITP, IXNOVEL, IXVIREN,
            JALTARIO, JB, LA_FACTORY_PLEIN_AIR, MELMEZA, MELRAVIK, NORRITO, NORVIVIO, OBMEVIO, OBNEVAN,
            OEM_AIT, OEM_CMF, OEM_DETECTABLE, OEM_FOCUS, OEM_GAZ, OEM_HEXA, OEM_NORVEVO, OEM_OBMEVIO,
            OEM_VISION, PAT, PELVEVIO, PRIRONEX, QUALEREX, RGML, RWJB, SAGE_FENVODOR, SELMEDOR, SEM_CONTROLE,
            SOLNOFEN, SOLNOFEN_DESIGN, SOLNOFEN_PARTNERS, SOLTI, SOLVIMEX, SYSAZO, TALDEVEL, VALLATRA, VULCAIN,
            Valmefen, ZALRENO, ZALRITRO, ZALVIRIO, ZENRIREN, ZENVIZA
        }

        /// <summary>
        /// Photo=1 in [DIVERS] shows the photos of the PHOTO folder.
        /// </summary>
        public enum Photos { NONE, ALBUM }

        /// <summary>
        /// Both levels ignore case, so [divers] with photo=1 matches the lookups of "DIVERS" and
        /// "Photo".
        /// </summary>
        static Dictionary<string, Dictionary<string, string>> m_Sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public static OEM Custom = OEM.DEFAULT;
        public static Photos Photo = Photos.NONE;
        public static int Batch, CRM, Display, LogbookModif, Logout;
        public static bool FastLogin, Inventaire, Login, Trace, TraceImports;
        public static string Connection, ExcelViewer, HTML_FTP, HTML_PASS, HTML_URL, HTML_USER, LoginUser,
            PdfPrinter, ProductsApplication, ProductsBase, ProductsColumn, Sauvegarde;
        public static string SeparatorCSV = ";";
        public static List<string> UserList = new List<string>();
        public static Color DesignColorWindow = SystemColors.Control;
        public static Color DesignColorButton = SystemColors.Control;

        /// <summary>
        /// Reads the file: 0 when it was read, 1 when it is missing.
        /// </summary>
        public static int Open(string FileName)
        {
            // Cleared first so keys of an earlier file cannot linger; when the file is missing the
            // maps stay empty, but the static fields keep the values of the last successful Open.
            m_Sections.Clear();
            if (!System.IO.File.Exists(FileName)) return 1;
            Dictionary<string, string> section = null;
            foreach (string raw in Persistant.GetAll(FileName).Split('\n'))
            {
                // Splitting on '\n' leaves the '\r' of CRLF files, which Trim removes.
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#') continue;
                // "[ DIVERS ]" gives the name "DIVERS"; a section that appears twice merges into
                // one map, and a later key overwrites an earlier one.
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!m_Sections.TryGetValue(name, out section))
                        m_Sections[name] = section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    continue;
                }
                int eq = line.IndexOf('=');
                // Lines before the first section are dropped, as are lines with no key such as
                // "=x". Only the first '=' splits, so "A=b=c" gives A the value "b=c".
                if (section != null && eq > 0)
                    section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }

            OEM oem;
            // A missing, empty or unknown CUSTOM value gives DEFAULT; letter case is ignored.
            Custom = Enum.TryParse(GetValue("SODA", "CUSTOM", ""), true, out oem) ? oem : OEM.DEFAULT;
            // The cast is unchecked: 1 gives ALBUM, and any number other than 0 or 1 gives an
            // unnamed value rather than NONE.
            Photo = (Photos)GetIntValue("DIVERS", "Photo", 0);
            Batch = GetIntValue("DIVERS", "Batch", 0);
            CRM = GetIntValue("DIVERS", "CRM", 0);
            Display = GetIntValue("DIVERS", "Display", 0);
            LogbookModif = GetIntValue("DIVERS", "LogbookModif", 0);
            // With no Logout key the logout timer never ends the program.
            Logout = GetIntValue("DIVERS", "Logout", int.MaxValue);
            FastLogin = GetBoolValue("DIVERS", "FastLogin", 0);
            Login = GetBoolValue("DIVERS", "Login", 0);
            Trace = GetBoolValue("DIVERS", "Trace", 0);
            TraceImports = GetBoolValue("DIVERS", "TraceImports", 0);
            // Without a Connection key, an OLE DB connection to GSM.mdb in the working folder is
            // used.
            Connection = GetValue("DIVERS", "Connection", LibSQL.GetConnectionOledb4(".\\GSM.mdb"));
            ExcelViewer = GetValue("DIVERS", "ExcelViewer");
            HTML_FTP = GetValue("DIVERS", "HTML_FTP");
            HTML_PASS = GetValue("DIVERS", "HTML_PASS");
            HTML_URL = GetValue("DIVERS", "HTML_URL");
            HTML_USER = GetValue("DIVERS", "HTML_USER");
            PdfPrinter = GetValue("DIVERS", "PdfPrinter");
            ProductsApplication = GetValue("DIVERS", "ProductsApplication");
            ProductsBase = GetValue("DIVERS", "ProductsBase");
            ProductsColumn = GetValue("DIVERS", "ProductsColumn");
            Sauvegarde = GetValue("DIVERS", "Sauvegarde");
            // "SeparatorCSV=" with nothing after it still yields ";", because an empty value
            // counts as missing.
            SeparatorCSV = GetValue("DIVERS", "SeparatorCSV", ";");
            DesignColorWindow = GetColor("DESIGN", "ColorWindow", SystemColors.Control);
            DesignColorButton = GetColor("DESIGN", "ColorButton", SystemColors.Control);
            return 0;
        }

        public static bool CUSTOM(OEM Name)
        {
            return Custom == Name;
        }

        /// <summary>
        /// The value of the key, or Default when the key is missing or empty.
        /// </summary>
        public static string GetValue(string Section, string Key, string Default = null)
        {
            Dictionary<string, string> section;
            string value;
            // An empty value is treated like a missing key, so "Key=" returns Default.
            if (m_Sections.TryGetValue(Section, out section) && section.TryGetValue(Key, out value) && value.Length > 0)
                return value;
            return Default;
        }

        public static int GetIntValue(string Section, string Key, int Default)
        {
            int value;
            // Missing, empty or non-numeric text all give Default, since int.TryParse fails on
            // null.
            return int.TryParse(GetValue(Section, Key), out value) ? value : Default;
        }

        /// <summary>
        /// 1, TRUE, YES or OUI are true; any other value is false; a missing key gives Default != 0.
        /// </summary>
        public static bool GetBoolValue(string Section, string Key, int Default)
        {
            string value = GetValue(Section, Key);
            // A key that is present but holds an unlisted value such as "0" or "non" is false,
            // whatever Default says; "Oui" matches after upper-casing.
            if (value == null) return Default != 0;
            switch (value.ToUpperInvariant())
            {
                case "1": case "TRUE": case "YES": case "OUI": return true;
                default: return false;
            }
        }

        /// <summary>
        /// A colour by name, #RRGGBB or R,G,B.
        /// </summary>
        static Color GetColor(string Section, string Key, Color Default)
        {
            string value = GetValue(Section, Key);
            if (value == null) return Default;
            try
            {
                string[] rgb = value.Split(',');
                // Exactly three comma parts are read as red, green and blue: "255,128,0" gives
                // orange. A non-number or a part outside 0-255 throws and falls back to Default.
                if (rgb.Length == 3) return Color.FromArgb(int.Parse(rgb[0]), int.Parse(rgb[1]), int.Parse(rgb[2]));
                // Anything else is taken as a colour name or #RRGGBB; text it cannot read lands in
                // the catch.
                return ColorTranslator.FromHtml(value);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// Gives the window and its buttons the colours of [DESIGN], when they are set.
        /// </summary>
        public static void ChangeAppearance(Control Window)
        {
            // Only the presence of the key decides, so a key naming the system control colour is
            // still applied.
            if (GetValue("DESIGN", "ColorWindow") != null) Window.BackColor = DesignColorWindow;
            if (GetValue("DESIGN", "ColorButton") != null) SetButtons(Window);
        }

        static void SetButtons(Control Parent)
        {
            foreach (Control c in Parent.Controls)
            {
                if (c is Button) c.BackColor = DesignColorButton;
                // Recurses into every child, so buttons inside panels or group boxes are
                // recoloured too.
                SetButtons(c);
            }
        }
    }
}
