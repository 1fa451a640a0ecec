using System.Collections.Generic;
using SoltiSQL;

namespace GsmLib
{
    /// <summary>
    /// The GSM tables (products t_produits, compositions t_compos) and SODA's own tables, in the
    /// database of the settings.
    /// </summary>
    public class LibGSM : LibSQL
    {
        public List<string> GetMyList(string Request)
        {
            return GetMyStringList(Request);
        }

        /// <summary>
        /// True when the code is a composition of t_compos.
        /// </summary>
        public bool IsCompo(string Code)
        {
            return GetCount("t_compos WHERE composition = '" + Code.Replace("'", "''") + "'") > 0;
        }
    }
}
