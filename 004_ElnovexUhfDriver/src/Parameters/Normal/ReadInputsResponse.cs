/*
 * Decodes the reply to the input-state request into two flags. It skips one leading byte and reads
 * the single ASCII digit that follows. Encoding is not supported.
 */
using System;
using System.Text;
using System.Diagnostics;
using Elnovex.Uhf.Driver.Serialization;
using System.IO;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    internal class ReadInputsResponse : IByteArraySerializable
    {
        public bool Input1State { get; set; }
        public bool Input2State { get; set; }

        public void ReadBytes(System.IO.Stream stream)
        {
            stream.ReadByte();
            Byte[] data = Utility.ReadBytesFromStream(stream, 1);
            string mode = Encoding.ASCII.GetString(data);
            // The digit works as a two-bit mask: '1' sets only input 1, '2' only input 2 and '3'
            // both. Any other character, such as '0', leaves both flags false.
            Input1State = (mode == "1" || mode == "3");
            Input2State = (mode == "2" || mode == "3");
        }

        public void WriteBytes(System.IO.Stream stream)
        {
            string message = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "ReadInputsResponse", "WriteBytes", System.Reflection.MethodBase.GetCurrentMethod().ToString(), message });
            throw new NotImplementedException();
        }
    }
}
