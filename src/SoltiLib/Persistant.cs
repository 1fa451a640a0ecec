using System;
using System.IO;
using System.Text;

namespace SoltiLib
{
    /// <summary>
    /// Values kept in small text files of the working folder, such as counters.
    /// </summary>
    public static class Persistant
    {
        /// <summary>
        /// The whole text of the file, read as UTF-8, or as Windows-1252 when it is not UTF-8;
        /// empty when the file is missing.
        /// </summary>
        public static string GetAll(string FileName)
        {
            if (!File.Exists(FileName)) return "";
            byte[] bytes = File.ReadAllBytes(FileName);
            try
            {
                return new UTF8Encoding(false, true).GetString(bytes).TrimStart('\uFEFF');
            }
            catch (DecoderFallbackException)
            {
                return Encoding.GetEncoding(1252).GetString(bytes);
            }
        }

        public static string Get(string FileName)
        {
            return GetAll(FileName).Trim();
        }

        public static int GetInt(string FileName)
        {
            return Tools.ConvToInt(Get(FileName));
        }

        /// <summary>
        /// Writes the text in UTF-8 with its byte order mark, so that every reader finds the
        /// encoding.
        /// </summary>
        public static void Set(string FileName, string Text)
        {
            File.WriteAllText(FileName, Text, Encoding.UTF8);
        }

        public static int Add(string FileName, int Value)
        {
            int n = GetInt(FileName) + Value;
            Set(FileName, n.ToString());
            return n;
        }

        /// <summary>
        /// Adds one to the counter of the file and returns the new value.
        /// </summary>
        public static int Increment(string FileName)
        {
            return Add(FileName, 1);
        }
    }
}
