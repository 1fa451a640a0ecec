// Stand-in for the maker's licence check, which SoltiLib.Pro asks about the licence number kept in
// GSM.ini. That check can't be had here, and a licence check stays in force: this one knows no
// licence, so it refuses every number and knows no company for any.
namespace SoltiLib
{
    static class LicenceCheck
    {
        public static bool Valid(ulong Number, int Product)
        {
            return false;
        }

        public static string Company(ulong Number)
        {
            return null;
        }
    }
}
