using System.Windows.Forms;

namespace SODA.Tests
{
    public sealed partial class Sandbox
    {
        /// <summary>The export form (F_SodaExport) is answered with this choice and OK.</summary>
        public void ExportChoice(string Radio)
        {
            Then(f =>
            {
                ((RadioButton)Find(f, c => c.Name == Radio)).Checked = true;
                ((Button)Find(f, c => c.Name == "buttonOK")).PerformClick();
                return true;
            });
        }
    }
}
