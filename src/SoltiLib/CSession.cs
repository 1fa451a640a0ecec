using System;

namespace SoltiLib
{
    public class CSession
    {
        public int Open(string FileName)
        {
            throw new NotImplementedException("CSession.Open");
        }

        public void Set(string Section, string Key, string Value)
        {
            throw new NotImplementedException("CSession.Set");
        }

        public int Save()
        {
            throw new NotImplementedException("CSession.Save");
        }
    }
}
