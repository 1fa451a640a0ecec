using System;
using System.Globalization;

namespace SoltiLib
{
    /// <summary>
    /// The barcode-label settings, section [LABEL] of GSM.ini (sizes in millimetres):
    ///   FORMAT=1    1: label lists of four lines; 2: lines 4 and 5 joined and the quantity added
    ///   PRINTER=    the label printer; missing or empty: the default printer
    ///   WIDTH=70    HEIGHT=37     size of one label (required)
    ///   COLUMNS=3   ROWS=8        labels across and down a page (required)
    ///   LEFT=0      TOP=0         page margin before the first label (0 when missing)
    ///   FONT=10                   text size in points (10 when missing)
    /// A label prints its non-empty lines, then the barcode of its line 3 below them. Which grid
    /// column goes on each line is [ETIQUETTE] LINE1=.. LINE6= (the column numbers).
    /// </summary>
    public static class CConfBC
    {
        const string SECTION = "LABEL";

        public static int m_Format = 1;
        public static string m_Printer = null;
        public static float m_Width, m_Height, m_Left, m_Top, m_FontSize;
        public static int m_Columns, m_Rows;

        /// <summary>
        /// Reads the settings again from IniFile: 0 when read, 1 (the user is told) when the file
        /// or a required key is missing.
        /// </summary>
        public static int Open(string IniFile)
        {
            if (CConfig.Open(IniFile) != 0)
            {
                Local.MsgBox("Fichier " + IniFile + " introuvable", "File " + IniFile + " not found");
                return 1;
            }
            foreach (string key in new string[] { "WIDTH", "HEIGHT", "COLUMNS", "ROWS" })
            {
                if (GetSize(key, 0) < 1)
                {
                    Local.MsgBox("Réglage des étiquettes manquant : [" + SECTION + "] " + key,
                                 "Label setting missing: [" + SECTION + "] " + key);
                    return 1;
                }
            }
            m_Format = CConfig.GetIntValue(SECTION, "FORMAT", 1);
            m_Printer = CConfig.GetValue(SECTION, "PRINTER");
            m_Width = GetSize("WIDTH", 0);
            m_Height = GetSize("HEIGHT", 0);
            m_Columns = (int)GetSize("COLUMNS", 0);
            m_Rows = (int)GetSize("ROWS", 0);
            m_Left = GetSize("LEFT", 0);
            m_Top = GetSize("TOP", 0);
            m_FontSize = GetSize("FONT", 10);
            return 0;
        }

        /// <summary>
        /// A number of the section, with a point or a comma; Default when missing or not a number.
        /// </summary>
        static float GetSize(string Key, float Default)
        {
            float value;
            string text = CConfig.GetValue(SECTION, Key, "").Replace(',', '.');
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : Default;
        }
    }
}
