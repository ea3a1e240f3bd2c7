using System;
using System.Collections.Generic;

namespace Elnovex.Uhf.UhfManager.Utility
{
    /// <summary>
    /// This class contains static functions to support array operations.
    /// </summary>
    public static class ArrayHelper
    {
        private const char HEX_BYTE_SEPARATOR = ' ';

        /// <summary>
        /// Compares the contents of two arrays.
        /// </summary>
        /// <typeparam name="T">Type for the array elements.</typeparam>
        /// <param name="a">First input array.</param>
        /// <param name="b">Second input array.</param>
        /// <returns>True when the array are equal.</returns>
        public static bool ArrayEquals<T>(T[] a, T[] b)
        {
            // Covers both arrays being the same instance and both being null.
            if (Object.Equals(a, b))
            {
                return true;
            }

            // Only one side can be null here, so they differ.
            if (a == null || b == null)
            {
                return false;
            }

            if (a.Length != b.Length)
            {
                return false;
            }

            // Uses Equals of the element type, so null elements compare equal to each other
            // without throwing.
            EqualityComparer<T> equalityComparer = EqualityComparer<T>.Default;
            for (int i = 0; i < a.Length; i++)
            {
                if (!equalityComparer.Equals(a[i], b[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// validate char by char for a string array, at any position that is not a number (or not a
        /// num-hex-char if 'is_hexnum' is true, set it to character '0' or '9'
        /// </summary>
        public static string StringIsValidNumber(string instr, int maxlength, bool is_hexnum)
        {
            String rc_str = "";

            if (instr == null) return rc_str;

            if (instr.Length == 0) return rc_str;

            // Input longer than maxlength is cut first; a maxlength of zero or less throws from
            // Substring.
            if (instr.Length > maxlength)
            {
                instr = instr.Substring(0, maxlength);
            }

            char[] instrArr = instr.ToCharArray();

            // A do loop is only safe because empty input has already returned.
            int i = 0;
            do
            {
                // Characters below '0' become '0' and punctuation between '9' and 'A' becomes '9';
                // letters are left as they are unless is_hexnum is set.
                if (instrArr[i] < '0') instrArr[i] = '0';
                if ((instrArr[i] > '9') && (instrArr[i] < 'A')) instrArr[i] = '9';

                if (is_hexnum)
                {
                    // In hex mode 'G' to '`' becomes 'F', lower-case hex letters become upper
                    // case, and anything above 'f' becomes 'F'. For example "1g-z" with hex gives
                    // "1F0F".
                    if (instrArr[i] > 'F' && instrArr[i] < 'a') instrArr[i] = 'F';

                    switch (instrArr[i])
                    {
                        case 'a':
                            instrArr[i] = 'A';
                            break;
                        case 'b':
                            instrArr[i] = 'B';
                            break;
                        case 'c':
                            instrArr[i] = 'C';
                            break;
                        case 'd':
                            instrArr[i] = 'D';
                            break;
                        case 'e':
                            instrArr[i] = 'E';
                            break;
                        case 'f':
                            instrArr[i] = 'F';
                            break;
                        default:
                            break;
                    }

                    if (instrArr[i] > 'f') instrArr[i] = 'F';
                }

                ++i;
            } while (i < instrArr.Length);

            rc_str = new string(instrArr);

            return rc_str;
        }

        /// <summary>
        /// Each byte is written as "0x" with two upper-case digits and a trailing comma, separated
        /// by spaces, e.g. {1, 255} gives "0x01, 0xFF,". A null array throws and an empty one gives
        /// "".
        /// </summary>
        public static String BytesToHexString(byte[] in_b)
        {
            String hexstr = "";
            foreach (byte i in in_b)
            {
                if (hexstr.Length > 0) hexstr += " ";
                hexstr += "0x" + i.ToString("X2") + ",";
            }

            return hexstr;
        }
    } 
}
