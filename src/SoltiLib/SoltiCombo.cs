using System.IO;
using System.Windows.Forms;

namespace SoltiLib
{
    public static class SoltiCombo
    {
        /// <summary>
        /// Fills the combo with the entries that Tools.SaveComboBox wrote; SetFirst shows the
        /// first one.
        /// </summary>
        public static void LoadComboBox2(ComboBox CB, string FileName, bool SetFirst)
        {
            if (!File.Exists(FileName)) return;
            CB.Items.Clear();
            foreach (string line in File.ReadAllLines(FileName))
                if (line.Length > 0) CB.Items.Add(line);
            if (SetFirst && CB.Items.Count > 0) CB.Text = CB.Items[0].ToString();
        }
    }
}
