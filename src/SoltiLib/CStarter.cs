using System;
using System.Reflection;

namespace SoltiLib
{
    /// <summary>
    /// The stocks of a multi-stock file: a [StockNN] section a stock, with ButtonText= its name
    /// and Directory= the folder of its data; Launch starts the program on that stock.
    /// </summary>
    public class CStarter
    {
        static CSession m_Ini = null;
        public string ButtonText;
        public string Directory;

        /// <summary>
        /// Reads the file: 0 when it was read, 1 when it is missing.
        /// </summary>
        public static int Open(string FileName)
        {
            CSession ini = new CSession();
            int ret = ini.Open(FileName);
            m_Ini = ret == 0 ? ini : null;
            return ret;
        }

        /// <summary>
        /// The stock of the section Name; its ButtonText is null when there is no such stock.
        /// </summary>
        public static CStarter GetParam(string Name)
        {
            CStarter starter = new CStarter();
            if (m_Ini == null) return starter;
            starter.ButtonText = m_Ini.Get(Name, "ButtonText");
            starter.Directory = m_Ini.Get(Name, "Directory");
            return starter;
        }

        /// <summary>
        /// Starts this program in the stock's folder: 0 when it started, else 1.
        /// </summary>
        public int Launch(string Arguments)
        {
            string dir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Directory;
            int ret = Tools.Launcher(Assembly.GetEntryAssembly().Location, Arguments ?? "");
            Environment.CurrentDirectory = dir;
            return ret;
        }
    }
}
