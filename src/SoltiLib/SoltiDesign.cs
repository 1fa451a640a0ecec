using System.Windows.Forms;

namespace SoltiLib
{
    public static class SoltiDesign
    {
        /// <summary>
        /// The tool tip of the screens: shown at once and kept a while, for help texts on
        /// several lines.
        /// </summary>
        public static ToolTip MyToolTip()
        {
            ToolTip tip = new ToolTip();
            tip.InitialDelay = 300;
            tip.AutoPopDelay = 10000;
            tip.ShowAlways = true;
            return tip;
        }
    }
}
