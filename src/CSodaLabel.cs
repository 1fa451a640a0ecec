using System;
using System.Collections.Generic;
using SoltiLabel;

namespace SODA
{
    public static class CSodaLabel
    {
        public static List<CLabel4> m_Labels = new List<CLabel4>();

        public static void PrintLabels()
        {
            throw new NotImplementedException("CSodaLabel.PrintLabels");
        }
    }
}
