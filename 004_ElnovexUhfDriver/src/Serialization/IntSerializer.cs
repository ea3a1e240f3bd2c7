/*
 * Writes and reads integers of 1 to 4 bytes as one link in the serializer chain, passing anything
 * without an IntSerializationAttribute to NextSerializer. Serialize widens the value to a 64-bit
 * long, puts it in little-endian order, truncates it to the requested width, then reverses it for
 * big-endian. Deserialize undoes these steps, sign-extending to 64 bits when IsSigned is set and
 * the top bit of the most significant byte is 1, then converts to the target type.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;


namespace Elnovex.Uhf.Driver.Serialization
{
    internal class IntSerializer : IByteArraySerializer
    {
        #region IByteArraySerializer implementation

        public IByteArraySerializer NextSerializer { get; set; }

        public void Serialize(System.IO.Stream stream, object value, System.Collections.Generic.IEnumerable<ByteArraySerializationAttribute> serializationData)
        {
            var intSerAttr = serializationData.FirstOrDefault(attr => attr is IntSerializationAttribute) as IntSerializationAttribute;
            if (intSerAttr == null)
            {
                NextSerializer.Serialize(stream, value, serializationData);
                return;
            } 


            var bytesCount = intSerAttr.SerializedBytesCount;
            var isLittleEndian = intSerAttr.IsLittleEndian;
            if (bytesCount > 4 || bytesCount < 1)
            { //Trace
                String msg = @"serializationData.SerializedBytesCount must be between 1 and 4";
                String textTrace = @"throw: " + msg;
                Tracer.TraceMessDateTime(TraceEventType.Warning, new String[]
	        	{
	        		"IntSerializer",
	        		"Serialize",
                    MethodBase.GetCurrentMethod().ToString(),
	        		textTrace
	        	});
                throw new ArgumentOutOfRangeException(msg);
            }

            var bytes = BitConverter.GetBytes((long)Convert.ChangeType(value, typeof(long), CultureInfo.InvariantCulture));
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes); //Reversed to little endian format
            }
            // Resizing keeps the low-order bytes. For example, 300 (0x12C) with 1 byte writes
            // 0x2C, and with 2 bytes big-endian it writes 0x01 0x2C.
            Array.Resize(ref bytes, bytesCount);
            if (!isLittleEndian)
            {
                Array.Reverse(bytes);
            }
            stream.Write(bytes, 0, bytes.Length);
        }

        public object Deserialize(System.IO.Stream stream, Type targetType, System.Collections.Generic.IEnumerable<ByteArraySerializationAttribute> serializationData)
        {
            IntSerializationAttribute intSerAttr = serializationData.FirstOrDefault(attr => attr is IntSerializationAttribute) as IntSerializationAttribute;
            if (intSerAttr == null)
            {
                return NextSerializer.Deserialize(stream, targetType, serializationData);
            }


            var bytesCount = intSerAttr.SerializedBytesCount;
            var isLittleEndian = intSerAttr.IsLittleEndian;
            if (bytesCount > 4 || bytesCount < 1)
            { //Trace
                String msg = @"serializationData.SerializedBytesCount must be between 1 and 4";
                String textTrace = @"throw: " + msg;
                Tracer.TraceMessDateTime(TraceEventType.Warning, new String[]
	        	{
	        		"IntSerializer",
	        		"Deserialize",
                    MethodBase.GetCurrentMethod().ToString(),
	        		textTrace
	        	});
                throw new ArgumentOutOfRangeException(msg);
            }

            var bytes = Utility.ReadBytesFromStream(stream, bytesCount);
            // The sign bit sits in the most significant byte, which is last in little-endian order
            // and first in big-endian. For example, signed 2-byte little-endian FE FF is padded to
            // FE FF FF FF FF FF FF FF, which is -2.
            var isNegative = intSerAttr.IsSigned && (isLittleEndian ? bytes.Last() : bytes.First()) > 0x7F;
            if (!isLittleEndian)
            {
                Array.Reverse(bytes);
            }
            // At this point the low-order bytes come first, so padding to 8 with zeros
            // zero-extends the value; for negatives the loop below overwrites that padding with
            // 0xFF.
            Array.Resize(ref bytes, 8);
            if (isNegative)
            {
                for (int i = bytesCount; i < 8; i++)
                {
                    bytes[i] = 0xFF;
                }
            }
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            // ChangeType throws OverflowException when the value does not fit targetType, for
            // example 0xFFFF read unsigned into a short.
            return Convert.ChangeType(BitConverter.ToInt64(bytes, 0), targetType, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
