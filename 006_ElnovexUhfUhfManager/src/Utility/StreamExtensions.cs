using System;
using System.Globalization;
using System.IO;
using System.Text;
using SyriLin;
 
namespace Elnovex.Uhf.UhfManager.Utility  
{
    /// <summary>
    /// Extension methods for the Stream class for reading or writing values as ascii chars
    /// </summary>
    internal static class StreamExtensions
    {
        /// <summary>
        /// Reads bytes from the stream 
        /// </summary>
        /// <param name="stream">The io stream.</param>
        /// <param name="buffer">The buffer.</param>
        /// <param name="serializedBytesCount">The serialized bytes count.</param>
        /// <returns></returns>
        public static int ReadBytes(this Stream stream, byte[] buffer, int serializedBytesCount)
        {
            int currentReadBytesCount;
            int readBytesCount = 0;
 
            // Stream.Read may return fewer bytes than asked, so keep reading until the count is
            // reached or Read returns 0 at end of stream. The result is smaller than
            // serializedBytesCount only at end of stream.
            do
            {
                currentReadBytesCount = stream.Read(
                    buffer,
                    readBytesCount,
                    serializedBytesCount - readBytesCount);
 
                readBytesCount += currentReadBytesCount;
            } while (readBytesCount < serializedBytesCount && currentReadBytesCount > 0);
 
            return readBytesCount;
        }
 
        /// <summary>
        /// Reads the ascii byte from a stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        public static byte ReadAsciiByte(this Stream stream)
        {
            var buffer = new byte[2];
 
            // A short read at end of stream throws rather than parsing a single character.
            if (stream.ReadBytes(buffer, 2) != 2)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "StreamExtensions", "ReadAsciiByte", "", "throw - FormatException()");
                throw new FormatException();
            }
 
            // Two hex digits, e.g. "1F" gives 31; a prefix, sign, space or non-hex character
            // throws FormatException.
            return byte.Parse(
                Encoding.ASCII.GetString(buffer),
                NumberStyles.AllowHexSpecifier,
                CultureInfo.InvariantCulture);
        }
 
        /// <summary>
        /// Writes the ascii byte to a stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="value">The value.</param>
        public static void WriteAsciiByte(this Stream stream, byte value)
        {
            // Always two uppercase digits, e.g. 10 gives "0A", so ReadAsciiByte reads back exactly
            // two characters.
            var str = value.ToString("X2",
                CultureInfo.InvariantCulture);
 
            var buffer = Encoding.ASCII.GetBytes(str);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
