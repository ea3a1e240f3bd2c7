/*
 * Holds fixed values shared across the driver: serial control characters, the hex-dump line width,
 * default lengths, command timeouts, byte patterns sent or matched on the wire, and a frame start
 * byte. Tracer uses CHARACTER_PER_LINE to wrap hex dumps, and Utility checks FrameStartMagicNumber
 * when classifying reply frames.
 */
using System.Linq;

namespace Elnovex.Uhf.Driver
{
    static class Constants
    {
        #region Common Header

        public const string warningcaption = "UHF DLL warning!";

        /// <summary>
        /// STX, EOT, ACK and NAK carry the ASCII control-code values.
        /// </summary>
        internal const int STX = 2;
        internal const int EOT = 4;
        internal const int ACK = 6;
        internal const int NAK = 21;

        /// <summary>
        /// Tracer.ByteArrayToStringLineBreak appends a newline, or a "|" in CSV form, after every
        /// 16th byte, so a 20-byte buffer prints 16 bytes, a break, then 4.
        /// </summary>
        internal const int CHARACTER_PER_LINE = 16;

        internal const double ANTPOW_FACTOR = 0.25;
        internal const double ANTPOW_FACTOR_BISU_6127 = 0.05;

        public const int ID_LENGTH = 64;        //changed from 24 bytes (=96 bit epc) to 64 bytes (512Bit EPC Length)
        public const int DEFAULT_TID_LEN = 8;   //14 changed because of new UHF_IOL Legacy LLRP Protocol
        public const int DEFAULT_UDATA_LEN = 12;

        public const int Command_Timeout_Proto_Legacy_UHF = 23000;
        public const int Command_Timeout_Proto_007 = 30000;
        public const int Command_Timeout_Proto_IOL = 1000;

        public const int Command_Timeout_BIS_U6127_Long = 60000;
        public const int UserData_Timeout_BIS_V = 30000;

        /// <summary>
        /// Readonly fixes only the array references; the elements stay writable and are shared by
        /// every user. The variants named CRC, LFCR and BCC share their leading bytes and differ
        /// only in their trailing bytes.
        /// </summary>
        public static readonly byte[] BaudSearchPattern = new byte[] { 0x4A, 0x78, 0x78 };
        public static readonly byte[] BaudSearchResponsePattern = new byte[] { 0x43, 0x00, 0x01, 0x03, 0x04, 0x07, 0x08, 0x0F, 0x10, 0x30, 0x40, 0x70, 0x80, 0xF0, 0xFF, 0x44, 0x41 };
        public static readonly byte[] BaudSearchResponsePatternBCC = new byte[] { 0x43, 0x00, 0x01, 0x03, 0x04, 0x07, 0x08, 0x0F, 0x10, 0x30, 0x40, 0x70, 0x80, 0xF0, 0xFF, 0x44, 0x41, 0xDF };
        public static readonly byte[] ScanAsyncRunningPatternCRC = new byte[] { 0x15, 0x52, 0xBE, 0x9A, 0x15, 0x52, 0xBE, 0x9A, 0x15, 0x52, 0xBE, 0x9A };
        public static readonly byte[] ScanAsyncRunningPatternLFCR = new byte[] { 0x15, 0x52, 0x0A, 0x0D, 0x15, 0x52, 0x0A, 0x0D, 0x15, 0x52, 0x0A, 0x0D };
        public static readonly byte[] StopAsyncPatternCRC = new byte[] { 0x51, 0x53, 0x31, 0xAA };
        public static readonly byte[] StopAsyncPatternLFCR = new byte[] { 0x51, 0x53, 0x0A, 0x0D };
        public static readonly byte[] StopAsyncPatternBCC = new byte[] { 0x51, 0x53, 0x2 };
        public static readonly byte[] AckCRC = new byte[] { 0x06, 0x30, 0x53, 0x65 };
        public static readonly byte[] AckLFCR = new byte[] { 0x06, 0x30, 0x0A, 0x0D };

        #endregion Common Header

        #region BIS U6127 Header

        public const int BaudSearch_Timeout = 1000;
        public const double k_FACTOR_dBd_dBi = 2.15;

        /// <summary>
        /// Utility.IsOkFrame and IsMemoryErrorFrame accept only a 3-byte frame that starts with
        /// this byte, followed by 0x02 and then 0xA0 or 0xA1 respectively.
        /// </summary>
        public const byte FrameStartMagicNumber = 0x5a;

        #endregion BIS U6127 Header
    }
}
