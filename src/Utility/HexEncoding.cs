using System;
using System.Text;

namespace Utility
{
    /// <summary>
    /// Converts between byte arrays and strings of hex digit pairs.
    /// </summary>
    public class HexEncoding
    {
        /// <summary>
        /// Reads the hex digits of hexString in pairs. Characters that are not hex digits are
        /// skipped and counted in discarded, and an odd last digit is dropped.
        /// </summary>
        public static byte[] GetBytes(string hexString, out int discarded)
        {
            StringBuilder digits = new StringBuilder();
            discarded = 0;

            foreach (char c in hexString)
            {
                if (Uri.IsHexDigit(c))
                    digits.Append(c);
                else
                    discarded++;
            }

            byte[] bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(digits.ToString(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// Two upper-case hex digits per byte, as Intel HEX records are written.
        /// </summary>
        public static string ToString(byte[] bytes)
        {
            StringBuilder hexString = new StringBuilder();
            foreach (byte b in bytes)
            {
                hexString.Append(b.ToString("X2"));
            }
            return hexString.ToString();
        }
    }
}
