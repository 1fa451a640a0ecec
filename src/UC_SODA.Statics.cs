/*
 * Declares static state shared by every UC_SODA instance: a watchdog counter, the default printer
 * name, a search string, three mode flags, last-file tracking and one bitmap.
 */
using System.Drawing;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Drawing.Printing;

using SoltiLib;
using GsmLib;
using SODA;
using System.Linq.Expressions;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Button;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using static System.Windows.Forms.LinkLabel;

namespace SODA
{
    public partial class UC_SODA : UC_Mother
    {
        #region Fonctions
        static public int m_WatchDogLogout = 0;

        private static PrintDocument prtdoc = new PrintDocument();
        /// <summary>
        /// Static initializers run in textual order, so prtdoc must stay declared above this line
        /// or it would be null here.
        /// </summary>
        private static string DefaultPrinter = prtdoc.PrinterSettings.PrinterName;

        public static string m_SearchedString = "";

        /// <summary>
        /// Static, so every instance sees the same flag value.
        /// </summary>
        public static bool m_ModeData = false;

        public static bool m_ModeLogbook = false;

        public static bool m_ModeCustom = false;

        static int m_LastTempFile = 0;
        static string m_LastFile = "etiquette.csv";
        /// <summary>
        /// Allocated once, when the type initializes.
        /// </summary>
        private static Bitmap Img = new Bitmap(1600, 1600);

        #endregion
    }
}
