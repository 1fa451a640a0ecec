using System;
using System.Collections.Generic;

namespace SoltiLabel
{
    public class CLabel4
    {
        public CLabel4()
        {
        }

        public CLabel4(string Line1, string Line2, string Line3, string Line4, string Line5, string Line6)
        {
            Set(Line1, Line2, Line3, Line4, Line5, Line6);
        }

        public void Set(string Line1, string Line2, string Line3, string Line4, string Line5, string Line6)
        {
            throw new NotImplementedException("CLabel4.Set");
        }

        public void Set2(List<string> Lines, string Barcode)
        {
            throw new NotImplementedException("CLabel4.Set2");
        }
    }
}
