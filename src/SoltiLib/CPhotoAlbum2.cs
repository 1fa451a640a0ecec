using System;
using System.IO;

namespace SoltiLib
{
    /// <summary>
    /// The photos of the PHOTO folder of the working folder, one a reference, named by the
    /// reference: PHOTO\A001.jpg is the photo of A001.
    /// </summary>
    public static class CPhotoAlbum2
    {
        const string FOLDER = "PHOTO";

        /// <summary>
        /// The picture types looked for, one bit a type, in this order.
        /// </summary>
        static readonly string[][] TYPES = { new[] { ".jpg", ".jpeg" }, new[] { ".bmp" }, new[] { ".png" } };

        static int m_Mode = 7;

        /// <summary>
        /// The picture types looked for: 1 JPEG, 2 BMP, 4 PNG, added up (5 is JPEG and PNG).
        /// </summary>
        public static void SetMode(int Mode)
        {
            m_Mode = Mode;
        }

        /// <summary>
        /// The file of the reference's photo, or null when there is none.
        /// </summary>
        public static string GetPhotoFile(string Reference)
        {
            for (int bit = 0; bit < TYPES.Length; bit++)
            {
                if (!Tools.TestBit((uint)m_Mode, bit)) continue;
                foreach (string type in TYPES[bit])
                {
                    foreach (string ext in new[] { type, type.ToUpperInvariant() })
                    {
                        string file = Path.Combine(Environment.CurrentDirectory, FOLDER, Reference + ext);
                        if (File.Exists(file)) return file;
                    }
                }
            }
            return null;
        }
    }
}
