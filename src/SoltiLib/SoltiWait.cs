using System;

namespace SoltiLib
{
    public static class SoltiWait
    {
        public static void Launch(string Text, int Count)
        {
            throw new NotImplementedException("SoltiWait.Launch");
        }
    }
}
