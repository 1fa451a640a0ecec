using System;

namespace SoltiLib
{
    public static class Pro
    {
        public static int Auto2(string IniFile, string Key, int Product)
        {
            throw new NotImplementedException("Pro.Auto2");
        }

        public static void MessageL(int MaxProducts)
        {
            throw new NotImplementedException("Pro.MessageL");
        }

        public static string GetS()
        {
            throw new NotImplementedException("Pro.GetS");
        }
    }
}
