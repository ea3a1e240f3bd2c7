/*
 * Writes strings as ASCII text followed by the terminator from StringSerializationAttribute. It
 * reads them back byte by byte until the decoded text ends with that terminator, then removes the
 * terminator. Values without the attribute are forwarded to NextSerializer.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;


namespace Elnovex.Uhf.Driver.Serialization
{
    internal class StringSerializer : IByteArraySerializer
    {
        #region IByteArraySerializer implementation

        public IByteArraySerializer NextSerializer { get; set; }

        public void Serialize(System.IO.Stream stream, object value, System.Collections.Generic.IEnumerable<ByteArraySerializationAttribute> serializationData)
        {
            var strSerAttr = serializationData.FirstOrDefault(attr => attr is StringSerializationAttribute) as StringSerializationAttribute;
            if (strSerAttr == null)
            {
                NextSerializer.Serialize(stream, value, serializationData);
                return;
            }

            if (!(value is string))
            {
                //Trace
                String textTrace = "throw ArgumentException(value must be a string.)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new String[]
	        	{
	        		"StringSerializer",
	        		"Serialize",
                    MethodBase.GetCurrentMethod().ToString(),
	        		textTrace
	        	});
                throw new ArgumentException("value must be a string.", "value");
            }

            // Encoding.ASCII replaces any non-ASCII character with '?', so such text does not
            // round-trip.
            var bytes = Encoding.ASCII.GetBytes((value as string));
            stream.Write(bytes, 0, bytes.Length);

            bytes = Encoding.ASCII.GetBytes(strSerAttr.StringTermination);
            stream.Write(bytes, 0, bytes.Length);
        }

        public object Deserialize(System.IO.Stream stream, Type targetType, System.Collections.Generic.IEnumerable<ByteArraySerializationAttribute> serializationData)
        {
            StringSerializationAttribute strSerAttr = serializationData.FirstOrDefault(attr => attr is StringSerializationAttribute) as StringSerializationAttribute;
            if (strSerAttr == null)
            {
                return NextSerializer.Deserialize(stream, targetType, serializationData);
            }

            string result = null;
            using (MemoryStream buffer = new MemoryStream())
            {
                // The whole buffer is decoded again after every byte, so the work grows with the
                // square of the string length. The match is ordinal and case-insensitive, so a
                // letter terminator also matches its other case.
                do
                {
                    int currentByteAsInt = stream.ReadByte();
                    if (currentByteAsInt == -1)
                    {
                        //EOF
                        break;
                    }
                    buffer.WriteByte((byte)currentByteAsInt);
                    result = Encoding.ASCII.GetString(buffer.ToArray());
                }
                while (!(result.EndsWith(strSerAttr.StringTermination, StringComparison.OrdinalIgnoreCase)));
            }

            // If the stream ends before the terminator, result lacks it, or is null when no byte
            // was read; both cases throw.
            if ((result == null) || (!(result.EndsWith(strSerAttr.StringTermination, StringComparison.OrdinalIgnoreCase))))
            {
                //Trace
                String textTrace = "throw SerializationException(The string doesn't end with the specified terminator.)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new String[]
	        	{
	        		"StringSerializer",
	        		"Deserialize",
                    MethodBase.GetCurrentMethod().ToString(),
	        		textTrace
	        	});
                throw new SerializationException("The string doesn't end with the specified terminator.");
            }
            // Only the terminator is removed: for example, the bytes A, B, C, NUL with the default
            // terminator return "ABC".
            return result.Remove(result.Length - strSerAttr.StringTermination.Length);
        }

        #endregion
    }
}
