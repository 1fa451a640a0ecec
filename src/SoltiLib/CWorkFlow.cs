using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoltiLib
{
    /// <summary>
    /// The colours of the status columns. Section [WORKFLOWn] of GSM.ini lists the steps of
    /// status column n in order, "1=EN STOCK;Lime", "2=LIVREE;#C0C0C0"...: a cell holding the text
    /// of a step takes its colour.
    /// </summary>
    public static class CWorkFlow
    {
        static Dictionary<int, List<string>> m_Steps = new Dictionary<int, List<string>>();
        static Dictionary<int, List<Color>> m_Colors = new Dictionary<int, List<Color>>();

        public static void InitColors(int Status)
        {
            List<string> steps = new List<string>();
            List<Color> colors = new List<Color>();
            string line;
            for (int n = 1; (line = CConfig.GetValue("WORKFLOW" + Status, n.ToString())) != null; n++)
            {
                int sep = line.LastIndexOf(';');
                steps.Add((sep < 0 ? line : line.Substring(0, sep)).Trim());
                colors.Add(sep < 0 ? Color.Empty : ReadColor(line.Substring(sep + 1).Trim()));
            }
            m_Steps[Status] = steps;
            m_Colors[Status] = colors;
        }

        static Color ReadColor(string Text)
        {
            try
            {
                return ColorTranslator.FromHtml(Text);
            }
            catch (Exception)
            {
                return Color.Empty;
            }
        }

        /// <summary>
        /// The step (from 1) that the cell holds in the workflow of its status column ([COLUMN]
        /// STATUSn), 0 for a text that is no step.
        /// </summary>
        public static int ColoredCell(DataGridView Grid, int Col, int Row)
        {
            string text = Tools.ConvToString(Grid.Rows[Row].Cells[Col].Value).Trim();
            foreach (KeyValuePair<int, List<string>> workflow in m_Steps)
                if (CConfig.GetIntValue("COLUMN", "STATUS" + workflow.Key, -1) == Col)
                    return workflow.Value.FindIndex(s => string.Equals(s, text, StringComparison.OrdinalIgnoreCase)) + 1;
            return 0;
        }

        /// <summary>
        /// The colour of step Num of the status column, the colour of a plain cell for 0 or a step
        /// without colour.
        /// </summary>
        public static Color GetColorFromNum(int Num, int Status)
        {
            List<Color> colors;
            if (Num > 0 && m_Colors.TryGetValue(Status, out colors) && Num <= colors.Count && !colors[Num - 1].IsEmpty)
                return colors[Num - 1];
            return SystemColors.Window;
        }

        /// <summary>
        /// Inventory: true when the quantity cell equals the quantity counted in the row's
        /// Inventaire column.
        /// </summary>
        public static bool GetCellColor2(DataGridView Grid, int Col, int Row)
        {
            DataGridViewColumn counted = Grid.Columns["Inventaire"];
            if (counted == null || counted.Index == Col) return false;
            DataGridViewRow row = Grid.Rows[Row];
            return Tools.IsValidString(Tools.ConvToString(row.Cells[counted.Index].Value))
                && Tools.ConvToDecimal(row.Cells[Col].Value) == Tools.ConvToDecimal(row.Cells[counted.Index].Value);
        }
    }
}
