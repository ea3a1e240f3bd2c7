/*
 * Holds the driver's fixed values: control characters, tag ID lengths and the port count, delays
 * and command timeouts, and byte patterns for baud search, async scan, stop and acknowledge
 * frames, each with variants named for CRC, LF CR or BCC endings. FormatWith_LineBreak is the only
 * method and turns a byte array into a spaced hex dump. T_IOL_Controller uses ID_LENGTH to cap
 * copied tag IDs and DEFAULT_TID_LEN as the default and minimum TID read length.
 */
using System;
using System.Security.Cryptography;

namespace Elnovex.IOL_Driver
{
    /// <summary>
    /// The class is internal, so its public members are still reachable only inside this assembly.
    /// </summary>
    internal static class Constants
    {
        public const string warningcaption = "UHF DLL warning!";

        // ASCII special chars
        internal const Int32 STX = (int)'\x0002'; // UHF command start
        internal const Int32 EOT = (int)'\x0004'; // UHF command and bin data end
        internal const Int32 ACK = (int)'\x0006'; // UHF ack
        internal const Int32 NAK = (int)'\x0015'; // UHF NAK

        //for HEX-dumps
        internal const Int32 CHARACTER_PER_LINE = 16;

        // Conversion constant
        internal const Double ANTPOW_FACTOR         = 0.25;
        internal const Double ANTPOW_FACTOR_BISU_6127 = 0.05;

        // UHF EPC and TID length
        public const Int32    ID_LENGTH            = 64;
        public const Int32    DEFAULT_TID_LEN      = 8;
        public const Int32    DEFAULT_EPC_LEN      = 12;
        public const Int32    MAX_NUM_OF_IOL_PORTS = 8;

        internal const Int32 DELAY_AFTER_COMMAND = 250;
        internal const Int32 DELAY_AFTER_JOB_ERR = 200;

        /// <summary>
        /// Evaluates to 23000, that is four steps of 5000 plus 3000.
        /// </summary>
        public const Int32 Command_Timeout_UHF = (5000 * 4) + 3000;
        public const Int32 Command_Timeout_BIS_V = 30000;
        public const Int32 Command_Timeout_BIS_U6127 = 30000;
        public const Int32 Command_Timeout_BIS_U6127_Long = 60000;

        public const Int32 UserData_Timeout_BIS_V = 30000;

        public const Int32 BaudSearch_Timeout = 1000; // for Baud search

        // Conversation factor for the field strenght using formula.
        public const Double k_FACTOR_dBd_dBi = 2.15;

        /// <summary>
        /// The char 'Z' converts to the byte 0x5A.
        /// </summary>
        public const byte FrameStartMagicNumber = (byte)'Z';

        // Hex dump with a separator after every 8 bytes
        public static string FormatWith_LineBreak(byte[] tmp_ba)
        {
            // The leading "-" gives the split an empty first part, so byte n lands in parts_a[n].
            // For example, {0x01,0x02} becomes "-01-02", which splits into "", "01", "02" and
            // gives the result "  01 02". An empty array still yields two parts and returns two
            // spaces, and a null array makes BitConverter.ToString throw ArgumentNullException.
            string hex_str = "-" + BitConverter.ToString(tmp_ba);
            string result_str = "";
            string[] parts_a = hex_str.Split(new char[] { '-' });
            int count_i = parts_a.Length;

            for (int part_i = 0; part_i < count_i; part_i++)
            {
                // Because part n is byte n, the test is true for n = 9, 17, 25 and so on, so "|  "
                // goes in front of the 9th, 17th, ... byte and each group holds 8 bytes.
                if (part_i > 1 && (part_i - 1) % 8 == 0)
                    result_str += "|  ";

                result_str = result_str + " " + parts_a[part_i];
            }
            return result_str;
        }

        public static readonly byte[] BaudSearchPattern = { (byte)'J', (byte)'x', (byte)'x' };
        public static readonly byte[] BaudSearchResponsePattern = { (byte)'C', 0, 1, 3, 4, 7, 8, 15, 16, 48, 64, 112, 128, 240, 255, (byte)'D', (byte)'A' };
        /// <summary>
        /// Repeats BaudSearchResponsePattern byte for byte and appends 0xdf as one extra final
        /// byte.
        /// </summary>
        public static readonly byte[] BaudSearchResponsePatternBCC = { (byte)'C', 0, 1, 3, 4, 7, 8, 15, 16, 48, 64, 112, 128, 240, 255, (byte)'D', (byte)'A', 0xdf };

        /// <summary>
        /// Made of one four-byte group repeated three times. Its first two bytes equal NAK and
        /// 0x52, the same start as the LFCR variant below, and only the last two bytes of each
        /// group differ.
        /// </summary>
        public static readonly byte[] ScanAsyncRunningPatternCRC = { 0x15, 0x52, 0xbe, 0x9a, 0x15, 0x52, 0xbe, 0x9a, 0x15, 0x52, 0xbe, 0x9a };
        public static readonly byte[] ScanAsyncRunningPatternLFCR = { 0x15, 0x52, 0x0a, 0x0d, 0x15, 0x52, 0x0a, 0x0d, 0x15, 0x52, 0x0a, 0x0d };
        public static readonly byte[] StopAsyncPatternCRC = { 0x51, 0x53, 0x31, 0xaa }; // QS1 + CRC8 = AA
        public static readonly byte[] StopAsyncPatternLFCR = { 0x51, 0x53, 0x0a, 0x0d }; // QS LF CR

        public static readonly byte[] StopAsyncPatternBCC = { 0x51, 0x53, 0x02 }; // QS STX


        /// <summary>
        /// The first byte equals the ACK constant above, and only the last two bytes differ from
        /// AckLFCR.
        /// </summary>
        public static readonly byte[] AckCRC = { 0x06, 0x30, 0x53, 0x65 };
        public static readonly byte[] AckLFCR = { 0x06, 0x30, 0x0a, 0x0d }; // ACK LF CR

    }

}
