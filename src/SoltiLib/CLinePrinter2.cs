using System;
using System.Drawing;

namespace SoltiLib
{
    public class CLinePrinter2
    {
        public void SetSize(int Size)
        {
            throw new NotImplementedException("CLinePrinter2.SetSize");
        }

        public void AddTextX(int X, string Text, bool Bold)
        {
            throw new NotImplementedException("CLinePrinter2.AddTextX");
        }

        public void AddImageX(int X, Bitmap Image)
        {
            throw new NotImplementedException("CLinePrinter2.AddImageX");
        }

        public void AddLine(string Text, bool Bold)
        {
            throw new NotImplementedException("CLinePrinter2.AddLine");
        }

        public int Print()
        {
            throw new NotImplementedException("CLinePrinter2.Print");
        }

        public static void DefaultPrinterSet(string Printer)
        {
            throw new NotImplementedException("CLinePrinter2.DefaultPrinterSet");
        }

        public static void DefaultPrinterRestore()
        {
            throw new NotImplementedException("CLinePrinter2.DefaultPrinterRestore");
        }
    }
}
