namespace SoltiLib
{
    /// <summary>
    /// The settings of the screens (mode, search options, last day) kept as Persistant files.
    /// </summary>
    public static class Persistant2
    {
        public static string Get(string FileName)
        {
            return Persistant.Get(FileName);
        }

        public static int GetInt(string FileName)
        {
            return Persistant.GetInt(FileName);
        }

        public static bool GetBool(string FileName)
        {
            return Get(FileName) == "1";
        }

        public static void Set(string FileName, string Text)
        {
            Persistant.Set(FileName, Text);
        }

        public static void SetBool(string FileName, bool Value)
        {
            Set(FileName, Value ? "1" : "0");
        }
    }
}
