/*
 * Parses the version reply by reading every remaining byte of the stream as ASCII text into
 * VersionString; WriteBytes is not supported and throws.
 */
using System;
using System.Text;
using Elnovex.Uhf.Driver.Serialization;
using System.IO;
using System.Diagnostics;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    class ReadVersionResponse : IByteArraySerializable
    {
        #region IByteArraySerializable Members

        public void ReadBytes(Stream stream)
        {
            // Disposing the StreamReader also closes the stream it wraps, so the stream cannot be
            // read again after ReadBytes.
            using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.ASCII))
            {
                this.VersionString = reader.ReadToEnd();
            }
        }

        public void WriteBytes(Stream stream)
        {
            string str = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(TraceEventType.Warning, "ReadVersionResponse", "WriteBytes", System.Reflection.MethodBase.GetCurrentMethod().ToString(), str);
            throw new NotImplementedException();
        }
        #endregion

        public string VersionString { get; private set; }
    }
}
