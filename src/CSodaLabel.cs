using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using SoltiLabel;
using SoltiLib;

namespace SODA
{
    /// <summary>
    /// Prints the queued labels as the [LABEL] layout of CConfBC says: COLUMNS x ROWS labels of
    /// WIDTH x HEIGHT mm a page from LEFT, TOP, each with its lines then its barcode.
    /// </summary>
    public static class CSodaLabel
    {
        public static List<CLabel4> m_Labels = new List<CLabel4>();

        /// <summary>
        /// Inner margin of a label, in mm; points in a mm (the document is drawn in points).
        /// </summary>
        const float PAD = 2, MM = 72 / 25.4f;

        public static void PrintLabels()
        {
            List<CLabel4> labels = m_Labels.FindAll(l => l != null);
            if (labels.Count == 0) return;
            int next = 0;
            PrintDocument doc = CLinePrinter2.NewDocument();
            doc.PrintPage += (sender, e) =>
            {
                for (int i = 0; i < CConfBC.m_Columns * CConfBC.m_Rows && next < labels.Count; i++)
                    Draw(e.Graphics, labels[next++], CConfBC.m_Left + i % CConfBC.m_Columns * CConfBC.m_Width,
                         CConfBC.m_Top + i / CConfBC.m_Columns * CConfBC.m_Height);
                e.HasMorePages = next < labels.Count;
            };
            CLinePrinter2.Print(doc);
        }

        static void Draw(Graphics G, CLabel4 Label, float X, float Y)
        {
            float width = CConfBC.m_Width - 2 * PAD;
            float y = Y + PAD;
            using (Font font = new Font("Arial", CConfBC.m_FontSize))
            {
                float height = font.GetHeight(G) / MM;
                foreach (string line in Label.m_Lines)
                {
                    if (string.IsNullOrEmpty(line)) continue;
                    G.DrawString(line, font, Brushes.Black, new RectangleF((X + PAD) * MM, y * MM, width * MM, height * MM));
                    y += height;
                }
            }
            // The barcode takes the rest of the label, drawn from a bitmap of 4 pixels a mm.
            float rest = Y + CConfBC.m_Height - PAD - y;
            if (rest <= 0) return;
            Bitmap bmp = PrintLib.PrepareBarcode(Label.m_Barcode, (int)(width * 4), (int)(rest * 4));
            if (bmp != null) G.DrawImage(bmp, (X + PAD) * MM, y * MM, width * MM, rest * MM);
        }
    }
}
