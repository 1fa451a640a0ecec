using System;

namespace SoltiLib
{
    public class CStarter
    {
        public string ButtonText;
        public string Directory;

        public static int Open(string FileName)
        {
            throw new NotImplementedException("CStarter.Open");
        }

        public static CStarter GetParam(string Name)
        {
            throw new NotImplementedException("CStarter.GetParam");
        }

        public int Launch(string Arguments)
        {
            throw new NotImplementedException("CStarter.Launch");
        }
    }
}
