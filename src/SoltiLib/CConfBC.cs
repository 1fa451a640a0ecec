using System;

namespace SoltiLib
{
    public static class CConfBC
    {
        public static int m_Format = 1;
        public static string m_Printer = null;

        public static int Open(string IniFile)
        {
            throw new NotImplementedException("CConfBC.Open");
        }
    }
}
