using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoltiLib
{
    public static class CWorkFlow
    {
        public static void InitColors(int Status)
        {
            throw new NotImplementedException("CWorkFlow.InitColors");
        }

        public static int ColoredCell(DataGridView Grid, int Col, int Row)
        {
            throw new NotImplementedException("CWorkFlow.ColoredCell");
        }

        public static Color GetColorFromNum(int Num, int Status)
        {
            throw new NotImplementedException("CWorkFlow.GetColorFromNum");
        }

        public static bool GetCellColor2(DataGridView Grid, int Col, int Row)
        {
            throw new NotImplementedException("CWorkFlow.GetCellColor2");
        }
    }
}
