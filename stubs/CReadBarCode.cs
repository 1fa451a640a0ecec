// Stand-in for the barcode reader (a batch data collector) that F_BatchSODA unloads. The device
// can't be had here: its memory is the text file Reader.txt of the working folder, one line a
// reading as the reader gives it ("barcode;quantity"), made for the run. Unloading gives those
// lines; clearing the reader empties its memory.
using System.Collections.Generic;
using System.IO;

namespace SoltiLib
{
    public class CReadBarCode
    {
        public const string MEMORY = "Reader.txt";

        /// <summary>
        /// The lines kept in the reader, empty when it holds none.
        /// </summary>
        public List<string> Unload()
        {
            List<string> lines = new List<string>();
            if (File.Exists(MEMORY))
                foreach (string line in File.ReadAllLines(MEMORY))
                    if (line.Trim().Length > 0) lines.Add(line);
            return lines;
        }

        public void Clear()
        {
            File.Delete(MEMORY);
        }
    }
}
