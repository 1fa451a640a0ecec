using System;

namespace SoltiLib
{
    /// <summary>
    /// The licence of the program: the licence number kept in the settings ([DIVERS] LICENCE1),
    /// which the maker's licence check accepts or refuses.
    /// </summary>
    public static class Pro
    {
        /// <summary>
        /// Above 0 when the number kept under Key + "1" in [DIVERS] of the settings file is a
        /// valid licence of the product, else 0.
        /// </summary>
        public static int Auto2(string IniFile, string Key, int Product)
        {
            CSession session = new CSession();
            session.Open(IniFile);
            return LicenceCheck.Valid(Number(session.Get("DIVERS", Key + "1")), Product) ? 1 : 0;
        }

        /// <summary>
        /// Tells that the free use stops at MaxProducts products and that a licence number is
        /// needed beyond.
        /// </summary>
        public static void MessageL(int MaxProducts)
        {
            Local.MsgBox("La version gratuite est limitée à " + MaxProducts + " produits.\r\nDemandez un numéro de licence pour aller au-delà.",
                "The free version is limited to " + MaxProducts + " products.\r\nAsk for a licence number to go beyond.");
        }

        /// <summary>
        /// The company number of the licence, empty when the licence gives none.
        /// </summary>
        public static string GetS()
        {
            return LicenceCheck.Company(Number(CConfig.GetValue("DIVERS", "LICENCE1"))) ?? "";
        }

        static ulong Number(string Text)
        {
            ulong number;
            return ulong.TryParse(Text, out number) ? number : 0;
        }
    }
}
