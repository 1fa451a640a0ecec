using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public static class PrintLib
    {
        public static bool m_impressionDratatro = false;

        public static void SetMyDefaultPrinter(string Printer)
        {
            throw new NotImplementedException("PrintLib.SetMyDefaultPrinter");
        }

        public static void PrintBordereauSoda2(DataGridView Grid)
        {
            throw new NotImplementedException("PrintLib.PrintBordereauSoda2");
        }

        public static Bitmap PrepareBarcode(string Text, int Width, int Height)
        {
            throw new NotImplementedException("PrintLib.PrepareBarcode");
        }

        public static void PaletteDratatro(List<string> Values)
        {
            throw new NotImplementedException("PrintLib.PaletteDratatro");
        }

        public static void SyntheseDratatro(CSODALib SODA, DataGridView Grid, string Client)
        {
            throw new NotImplementedException("PrintLib.SyntheseDratatro");
        }

        public static void PrintExcelDratatro(CSODALib SODA, DataGridView Grid, string Type, Dictionary<int, decimal> PartialOutputs = null, Dictionary<int, decimal> UnitWeights = null, bool Logbook = false)
        {
            throw new NotImplementedException("PrintLib.PrintExcelDratatro");
        }
    }
}
