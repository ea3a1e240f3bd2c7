/*
 * Static helpers for text and byte conversions and for reading current settings from the
 * application's view models. The conversion pairs turn bytes into BCD or hex strings and back,
 * optionally swapping byte order for little-endian data, and turn text into space-separated hex
 * codes and back. The remaining methods read App.ViewModel_MainWindow and the head list to pick
 * the block size, map a head to its localized name, and look up a Termination value by name.
 */
using Elnovex.BIS.Enumerations;
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Elnovex.BISCockpit.ViewModel;
using System.Linq;

namespace Elnovex.BISCockpit.Helpers
{
    internal abstract class Utility
    {
        /// <summary>
        /// Fixed false; the conversions below take byte order as a parameter instead.
        /// </summary>
        public const bool IsLittleEndian = false;

        #region conversions
        public static string UnicodeReplacer(string tempstr)
        {
            MatchEvaluator matchEvaluator = m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.AllowHexSpecifier)).ToString();
            return Regex.Replace(tempstr, @"\\u([a-fA-F0-9]{4})", matchEvaluator);
        }

        public static String ConvertTextToHex(String Input)
        {
            string outstr = "";
            int i = 0;
            if (Input.Length == 0)
                return "";
            for (i = 0; i < Input.Length; i++)
            {
                // Code point 1552 is written as "00", every other character as at least two
                // uppercase hex digits, so "AB" gives "41 42" and characters above 0xFF give
                // longer tokens.
                if (Input[i] == (char)1552)
                    outstr += "00 ";
                else
                    outstr += string.Format("{0:X2} ", (int)Input[i]);
            }
            // Drops the space added after the last token.
            return outstr.Substring(0, outstr.Length - 1);
        }

        public static String ConvertHexToText(String inputstr, bool onErrorInputAsOutput)
        {
            string outstr = "";
            string[] tokens;
            int i = 0;
            char splitsign = ' ';
            tokens = inputstr.Split(splitsign);

            //error field? return with the string
            if (inputstr.Length == 0)
                return "";
            // Example: "41 42" gives "AB"; with onErrorInputAsOutput set, any bad token returns
            // the whole input unchanged instead of throwing.
            for (i = 0; i < tokens.Length; i++)
            {
                // Tokens are split on single spaces, so a double, leading or trailing space gives
                // an empty token, which is an error here.
                if (tokens[i].Length != 2)
                {
                    if (onErrorInputAsOutput) return inputstr;
                    throw new Exception("2 digit HEX values are expected.");
                }
                // A non-hex digit makes Convert.ToUInt16 throw FormatException, a minus sign ArgumentException.
                try
                {
                    outstr += Convert.ToChar(Convert.ToUInt16(tokens[i], 16)).ToString();
                }
                catch (Exception)
                {
                    if (onErrorInputAsOutput) return inputstr;
                    throw;
                }
            }
            return outstr;
        }

        public static String ConvertBytesToBCDString(bool isLittleEndian, bool withSpaces, params byte[] bytes)
        {
            // Capacity estimate: two digits per byte plus a separator when spaces are requested.
            int extra = 2 + (withSpaces ? 1 : 0);

            StringBuilder testString = new StringBuilder(bytes.Length * extra);

            // Each nibble becomes one decimal digit and a nibble above 9 throws; {0x12, 0x34}
            // gives "1234" big-endian and "3412" little-endian, or "12 34" and "34 12" with
            // spaces.
            if (isLittleEndian)
            {
                for (int i = bytes.Length - 1; i >= 0; --i)
                {
                    byte currentByte = bytes[i];
                    int i1 = currentByte >> 4, i2 = currentByte & 0xF;

                    if (i1 > 9 || i2 > 9) { throw new ArgumentException(string.Format("One of the argument bytes was not in binary-coded decimal format: byte[{0}] = 0x{1:X2}.", i, currentByte)); }
                    if (i < bytes.Length - 1 && withSpaces) testString.Append(" ");

                    testString.Append(string.Format("{0}{1}", i1, i2));
                }
            }
            else
            {
                for (int i = 0; i < bytes.Length; ++i)
                {
                    byte currentByte = bytes[i];
                    int i1 = currentByte >> 4, i2 = currentByte & 0xF;

                    if (i1 > 9 || i2 > 9) { throw new ArgumentException(string.Format("One of the argument bytes was not in binary-coded decimal format: byte[{0}] = 0x{1:X2}.", i, currentByte)); }
                    if (i > 0 && withSpaces) testString.Append(" ");

                    testString.Append(string.Format("{0}{1}", i1, i2));
                }
            }

            return testString.ToString();
        }

        public static byte[] ConvertStringToBCDBytes(bool isLittleEndian, string bcdString)
        {
            bool stringIsValid = true;
            //check string
            stringIsValid = stringIsValid && !string.IsNullOrEmpty(bcdString);
            // The pattern has no end anchor, so only a leading digit pair is required and later
            // characters are checked by byte.Parse, which throws FormatException on a non-digit;
            // an empty string fails here.
            stringIsValid = stringIsValid && Regex.IsMatch(bcdString, "^([0-9]{2})+");
            // Spaces are removed after the check, so "12 34" is accepted and read as "1234".
            bcdString = bcdString.Replace(" ", string.Empty);
            byte[] retval;
            if (stringIsValid)                                             //hex string is OK 
            {
                char[] hexChars = bcdString.ToCharArray();
                // An odd digit count drops the last digit: "123" gives one byte, 0x12.
                int i1Len = hexChars.Length / 2;

                retval = new byte[i1Len];

                if (isLittleEndian)
                {
                    for (int i = 0; i < i1Len; ++i)
                    {
                        // Little-endian fills from the last digit pair: "1234" gives {0x34, 0x12}.
                        byte i1 = byte.Parse(hexChars[2 * (i1Len - 1) - 2 * i].ToString());
                        byte i2 = byte.Parse(hexChars[2 * (i1Len - 1) - 2 * i + 1].ToString());
                        retval[i] = ((byte)((i1 << 4) | i2));
                    }
                }
                else
                {
                    for (int i = 0; i < i1Len; ++i)
                    {
                        byte i1 = byte.Parse(hexChars[2 * i].ToString());
                        byte i2 = byte.Parse(hexChars[2 * i + 1].ToString());
                        retval[i] = ((byte)((i1 << 4) | i2));
                    }
                }
            }
            else
            {
                throw new ArgumentException(string.Format("inputstr string ({0}) was invalid.", bcdString));
            }

            return retval;
        }

        public static String ConvertBytesToHEXString(bool isLittleEndian, params byte[] bytes)
        {
            int byteCount = bytes.Count();


            // Little-endian output swaps each pair of bytes as 16-bit words, so an odd count is
            // padded to even with a 0 byte.
            if (byteCount % 2 > 0 && isLittleEndian) byteCount++;




            // An empty array throws ArgumentException.
            if (bytes == null || byteCount == 0) { throw new ArgumentException(string.Format("Zero length byte array")); }

            string retval = "";

            if (isLittleEndian)
            {
                for (int i = 0; i < byteCount; ++i)
                {

                    if (i > 0) retval += " ";

                    // Even positions take the next byte and odd positions the previous one: {0x01,
                    // 0x02, 0x03} gives "02 01 00 03", against "01 02 03" big-endian.
                    if (i % 2 == 0)
                        retval += (i + 1 < bytes.Length ? bytes[i + 1] : (byte)0).ToString("X2");
                    else
                        retval += bytes[i - 1].ToString("X2");        //write back
                }
            }
            else
            {
                for (int i = 0; i < byteCount; ++i)
                {

                    if (i > 0) retval += " ";
                    retval += bytes[i].ToString("X2");        //write back
                }
            }

            return retval;
        }

        public static byte[] ConvertStringToHexBytes(bool isLittleEndian, string hexString)
        {
            bool stringIsValid = true;
            //check string
            stringIsValid = stringIsValid && !string.IsNullOrEmpty(hexString);
            // Checks only that the string starts with one to 32 two-digit hex tokens; the pattern
            // has no end anchor, and a later bad token makes Convert.ToByte throw.
            stringIsValid = stringIsValid && Regex.IsMatch(hexString, "^(?:[0-9A-Fa-f]{2} ){0,31}[0-9A-Fa-f]{2}");
            byte[] retval;
            if (stringIsValid)                                             //hex string is OK 
            {
                string[] hexChars = hexString.Split(' ');
                int byteLen = hexChars.Length;

                // Little-endian swaps byte pairs the same way as ConvertBytesToHEXString, padding
                // an odd count: "01 02 03" gives {0x02, 0x01, 0x00, 0x03}.
                if (byteLen % 2 > 0 && isLittleEndian) byteLen++;

                retval = new byte[byteLen];

                int alogIndex = 0;

                if (isLittleEndian)
                {
                    foreach (string s in hexChars)
                    {
                        if ((alogIndex % 2) == 0)
                            retval[alogIndex + 1] = Convert.ToByte(s, 16);
                        else
                            retval[alogIndex - 1] = Convert.ToByte(s, 16);        //write back

                        alogIndex++;
                    }
                }
                else
                {
                    foreach (string s in hexChars)
                    {
                        retval[alogIndex] = Convert.ToByte(s, 16);
                        alogIndex++;
                    }
                }
            }
            else
            {
                throw new ArgumentException(string.Format("inputstr string ({0}) was invalid.", hexString));
            }

            return retval;
        }

        #endregion
        #region
        /// <summary>
        /// BIS V uses the block size of the currently selected head, BIS L the small block size,
        /// and all other systems the main window value.
        /// </summary>
        public static BlockSize DetermineCurrent_BlockSize()
        {
            BlockSize bs = App.ViewModel_MainWindow.CurrentBlockSize;
            if (App.ViewModel_MainWindow.SystemType == BISSystem.BIS_V) //head index
            {
                // The head index is used directly as a list index, so it must lie within
                // UCViewModel_Head_List.
                int hnum = App.ViewModel_MainWindow.CurrentHeadIndex;
                bs = App.UCViewModel_Head_List[hnum].HeadBlockSize;
            }
            else if (App.ViewModel_MainWindow.SystemType == BISSystem.BIS_L)
            {
                bs = BlockSize._small;
            }
    
            return bs;
        }

        public static string Get_LocalizedHeadString(Heads headin)
        {
            string headString = "";
            // Heads values other than Head1 to Head4 return an empty string.
            switch (headin)
            {
                case Heads.Head1:
                    headString = BISCockpit.View.MainWindow.Resources.MainStrings.MainWindowViewModel_ItemHead1;
                    break;
                case Heads.Head2:
                    headString = BISCockpit.View.MainWindow.Resources.MainStrings.MainWindowViewModel_ItemHead2;
                    break;
                case Heads.Head3:
                    headString = BISCockpit.View.MainWindow.Resources.MainStrings.MainWindowViewModel_ItemHead3;
                    break;
                case Heads.Head4:
                    headString = BISCockpit.View.MainWindow.Resources.MainStrings.MainWindowViewModel_ItemHead4;
                    break;
            }
            return headString;
        }

        /// <summary>
        /// Compares in_name_str with each value's enum name, case-sensitively; null, or a name not
        /// found in the array, gives Termination.BCC. The array is passed by ref but not reassigned
        /// here.
        /// </summary>
        public static Termination GetCurrent_Ending_from_Name(string in_name_str, ref Termination[] available_ending_values)
        {
            Termination current_ending = Termination.BCC;
            if (in_name_str == null) return current_ending;
            foreach (Termination value in available_ending_values)
            {
                if (in_name_str == value.ToString())
                {
                    current_ending = value;
                    break;
                }
            }
            return current_ending;
        }

        #endregion


    }
}
