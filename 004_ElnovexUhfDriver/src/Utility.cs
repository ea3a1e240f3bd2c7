using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using Elnovex.Uhf.Driver.Parameters.Advanced;

namespace Elnovex.Uhf.Driver
{
    /// <summary>
    /// 
    /// Utilities class
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// An OK reply is exactly the three bytes 0x5A 0x02 0xA0. The memory-error frame below
        /// differs only in its last byte, 0xA1.
        /// </summary>
        public static bool IsOkFrame(byte[] frame)
        {
            return (frame.Length == 3 && frame[0] == Constants.FrameStartMagicNumber && frame[1] == 0x02 && frame[2] == 0xA0);
        }

        public static bool IsMemoryErrorFrame(byte[] frame)
        {
            return (frame.Length == 3 && frame[0] == Constants.FrameStartMagicNumber && frame[1] == 0x02 && frame[2] == 0xA1);
        }

        /// <summary>
        /// The second byte of a frame holds its length. The caller must make sure the frame has at
        /// least 2 bytes, or at least 4 for the remaining-frame count.
        /// </summary>
        public static byte GetFrameLength(byte[] frame)
        {
            return frame[1];
        }

        public static byte GetRemainingNumberOfFrames(byte[] frame)
        {
            return frame[3];
        }
        /// <summary>
        /// 
        /// Read a given number of bytes from a stream
        /// </summary>
        /// <param name="stream">stream to read from</param>
        /// <param name="serializedBytesCount">number of bytes to read</param>
        /// <returns></returns>
        public static byte[] ReadBytesFromStream(System.IO.Stream stream, int serializedBytesCount)
        {
            byte[] serializedBytes = new byte[serializedBytesCount];
            int offset = 0;
            do
            {
                int n = stream.Read(serializedBytes, offset, serializedBytesCount - offset);
                if (n <= 0)
                    break;
                offset = offset + n;
            } while (offset < serializedBytesCount);
            return serializedBytes;
        }

        /// <summary>
        /// helper function to convert a byte array to an integer
        /// </summary>
        /// <param name="intAsBytes">byte array to convert to integer</param>
        /// <returns>the integer parameter</returns>
        public static int ConvertToInteger(byte[] intAsBytes)
        {
            int integerToConvert = 0;
            for (int index = 0; index < intAsBytes.Length; index++)
            {
                integerToConvert <<= 8;
                integerToConvert += intAsBytes[index];
            }
            return integerToConvert;
        }
        /// <summary>
        /// helper function to convert a integer to a byte array
        /// </summary>
        /// <param name="intToConvert">the integer parameter to convert</param>
        /// <param name="numberOfBytes">the number of bytes used</param>
        /// <returns>an byte array</returns>
        public static byte[] ConvertToBytes(int intToConvert, int numberOfBytes)
        {
            int tempInt = intToConvert;
            byte[] tempByteArray = new byte[numberOfBytes];
            for (int index = 0; index < numberOfBytes; index++)
            {
                tempByteArray[numberOfBytes - index - 1] = Convert.ToByte(tempInt & 0xFF);
                tempInt >>= 8;
            }
            return tempByteArray;
        }
        /// <summary>
        /// helper function to check if a type implements a specific interface
        /// </summary>
        /// <param name="type">a type to check</param>
        /// <param name="genericInterface">the interface to check whether th type implements it</param>
        /// <returns>true if it does implement the interface</returns>
        public static bool ImplementsGenericInterface(Type type, Type genericInterface)
        {
            return type.GetInterfaces().Any(x => x.IsGenericType && x.GetGenericTypeDefinition() == genericInterface);
        }
        /// <summary>
        /// <para>converts the result flags into strings</para>
        /// </summary>
        /// <param name="errorCode">the kind of error to convert</param>
        /// <returns>a human readable interpretation of the error passed</returns>
        public static string ConvertToString(ResultFlagEnum errorCode)
        {
            switch (errorCode)
            {
                case ResultFlagEnum.RRUI4RESULTFLAG_NOERROR:
                    return "No error.";
                case ResultFlagEnum.RRUI4RESULTFLAG_NODATA:
                    return "No data.";
                case ResultFlagEnum.RRUI4RESULTFLAG_CRCERROR:
                    return "CRC error.";
                case ResultFlagEnum.RRUI4RESULTFLAG_NOLICENSE:
                    return "No license.";
                case ResultFlagEnum.RRUI4RESULTFLAG_OUTOFRANGE:
                    return "Out of range.";
                case ResultFlagEnum.RRUI4RESULTFLAG_NOSTANDARD:
                    return "No standard.";
                case ResultFlagEnum.RRUI4RESULTFLAG_NOANTENNA:
                    return "No antenna.";
                case ResultFlagEnum.RRUI4RESULTFLAG_NOFREQUENCY:
                    return "No frequency.";
                case ResultFlagEnum.RRUI4RESULTFLAG_NOCARRIER:
                    return "No carrier.";
                case ResultFlagEnum.RRUI4RESULTFLAG_ANTENNAERROR:
                    return "Antenna error.";
                case ResultFlagEnum.RRUI4RESULTFLAG_NOTAG:
                    return "No tag.";
                case ResultFlagEnum.RRUI4RESULTFLAG_MORETHANONETAGINFIELD:
                    return "More than one tag in field.";
                case ResultFlagEnum.RRUI4RESULTFLAG_WRONGLICENSEKEY:
                    return "Wrong license key.";
                case ResultFlagEnum.RRUI4RESULTFLAG_FWREJECTED:
                    return "Firmware rejected.";
                case ResultFlagEnum.RRUI4RESULTFLAG_WRONGCFM:
                    return "Wrong CFM.";
                case ResultFlagEnum.RRUI4RESULTFLAG_NOHANDLE:
                    return "No handle.";
                case ResultFlagEnum.RRUI4RESULTFLAG_NOPROFILE:
                    return "No profile.";
                case ResultFlagEnum.RRUI4RESULTFLAG_NONSPECIFIED:
                    return "Nonspecified error.";
                default:
                    String errorStr = "InvalidOperationException()";
                    Tracer.TraceMessDateTime(TraceEventType.Warning, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().GetMethodName(), MethodInfo.GetCurrentMethod().ToString(), errorStr);
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Each byte is written as " 0xNN" with a leading space, so { 0x0A } gives " 0x0A". A null
        /// or empty array gives an empty string.
        /// </summary>
        public static string Bytes_To_HexString(byte[] tmp_buffer_ar)
        {
            string tmp_ret = "";

            if ((tmp_buffer_ar != null) && (tmp_buffer_ar.Length > 0))
            {
                foreach (byte tmp_byte in tmp_buffer_ar)
                {
                    tmp_ret += " 0x" + tmp_byte.ToString("X2");
                }
            }

            return tmp_ret;
        }
    }
}
