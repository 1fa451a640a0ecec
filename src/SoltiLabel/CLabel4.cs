using System;
using System.Collections.Generic;

namespace SoltiLabel
{
    /// <summary>
    /// One label: its text lines and the code its barcode holds.
    /// </summary>
    public class CLabel4
    {
        public List<string> m_Lines = new List<string>();
        public string m_Barcode = null;

        public CLabel4()
        {
        }

        public CLabel4(string Line1, string Line2, string Line3, string Line4, string Line5, string Line6)
        {
            Set(Line1, Line2, Line3, Line4, Line5, Line6);
        }

        /// <summary>
        /// Six lines; the barcode is line 3, the line the callers give the code (EAN) column.
        /// </summary>
        public void Set(string Line1, string Line2, string Line3, string Line4, string Line5, string Line6)
        {
            Set2(new List<string> { Line1, Line2, Line3, Line4, Line5, Line6 }, null);
        }

        /// <summary>
        /// The lines, and the barcode: Barcode, or line 3 when it is null.
        /// </summary>
        public void Set2(List<string> Lines, string Barcode)
        {
            m_Lines = new List<string>(Lines);
            m_Barcode = Barcode ?? (Lines.Count > 2 ? Lines[2] : null);
        }
    }
}
