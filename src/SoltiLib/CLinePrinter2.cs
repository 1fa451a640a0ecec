using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace SoltiLib
{
    /// <summary>
    /// Prints pages of lines. Each line holds texts and images placed at X, in hundredths of an
    /// inch from the left margin; a line is as high as its font or its tallest image, and a new
    /// page starts when the next line would pass the bottom margin. It prints on the program's
    /// default printer (m_Printer, null for the system's), which DefaultPrinterSet switches.
    /// </summary>
    public class CLinePrinter2
    {
        class Item
        {
            public int X;
            public string Text;
            public bool Bold;
            public Bitmap Image;
        }

        /// <summary>
        /// Points in a hundredth of an inch.
        /// </summary>
        const float POINT = 0.72f;

        public static string m_Printer = null;
        static string m_SavedPrinter = null;

        readonly List<List<Item>> m_Lines = new List<List<Item>>();
        List<Item> m_Current = new List<Item>();
        int m_Size = 10;

        public void SetSize(int Size)
        {
            m_Size = Size;
        }

        public void AddTextX(int X, string Text, bool Bold)
        {
            m_Current.Add(new Item { X = X, Text = Text, Bold = Bold });
        }

        public void AddImageX(int X, Bitmap Image)
        {
            if (Image != null) m_Current.Add(new Item { X = X, Image = Image });
        }

        /// <summary>
        /// Adds Text at the left margin and ends the current line.
        /// </summary>
        public void AddLine(string Text, bool Bold)
        {
            if (!string.IsNullOrEmpty(Text)) AddTextX(0, Text, Bold);
            m_Lines.Add(m_Current);
            m_Current = new List<Item>();
        }

        /// <summary>
        /// Prints all the lines: 0 when printed, 1 when the printer is missing.
        /// </summary>
        public int Print()
        {
            if (m_Current.Count > 0) AddLine("", false);
            int next = 0;
            PrintDocument doc = NewDocument();
            doc.PrintPage += (sender, e) =>
            {
                float y = e.MarginBounds.Top * POINT;
                while (next < m_Lines.Count)
                {
                    float height = LineHeight(m_Lines[next], e.Graphics);
                    if (y + height > e.MarginBounds.Bottom * POINT && y > e.MarginBounds.Top * POINT) break;
                    foreach (Item item in m_Lines[next])
                    {
                        float x = (e.MarginBounds.Left + item.X) * POINT;
                        if (item.Image != null)
                            e.Graphics.DrawImage(item.Image, x, y, item.Image.Width * POINT, item.Image.Height * POINT);
                        else
                            using (Font font = NewFont(item.Bold))
                                e.Graphics.DrawString(item.Text, font, Brushes.Black, x, y);
                    }
                    y += height;
                    next++;
                }
                e.HasMorePages = next < m_Lines.Count;
            };
            return Print(doc);
        }

        Font NewFont(bool Bold)
        {
            return new Font("Arial", m_Size, Bold ? FontStyle.Bold : FontStyle.Regular);
        }

        float LineHeight(List<Item> Line, Graphics G)
        {
            float height;
            using (Font font = NewFont(false)) height = font.GetHeight(G);
            foreach (Item item in Line)
                if (item.Image != null) height = Math.Max(height, item.Image.Height * POINT);
            return height;
        }

        /// <summary>
        /// A document drawn in points (Mono places printed text in points whatever the unit) and
        /// whose images are drawn without smoothing, so bars stay sharp.
        /// </summary>
        public static PrintDocument NewDocument()
        {
            PrintDocument doc = new PrintDocument();
            doc.PrintPage += (sender, e) =>
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            };
            return doc;
        }

        /// <summary>
        /// Prints Doc on the program's default printer: 0 when printed, 1 when that printer is
        /// not installed (the user is told).
        /// </summary>
        public static int Print(PrintDocument Doc)
        {
            string name = string.IsNullOrEmpty(m_Printer) ? Doc.PrinterSettings.PrinterName : m_Printer;
            if (!PrinterSettings.InstalledPrinters.Cast<string>().Contains(name))
            {
                Local.MsgBox("Impression impossible : imprimante " + name + " absente",
                             "Cannot print: no printer " + name);
                return 1;
            }
            Doc.PrinterSettings.PrinterName = name;
            Doc.Print();
            return 0;
        }

        /// <summary>
        /// Makes Printer the default printer of the program until DefaultPrinterRestore.
        /// </summary>
        public static void DefaultPrinterSet(string Printer)
        {
            m_SavedPrinter = m_Printer;
            m_Printer = Printer;
        }

        public static void DefaultPrinterRestore()
        {
            m_Printer = m_SavedPrinter;
        }
    }
}
