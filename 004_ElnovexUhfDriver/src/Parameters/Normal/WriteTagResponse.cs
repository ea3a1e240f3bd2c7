/*
 * Reads a two-byte reply: the first byte is skipped and the second is kept as
 * BIS_U_HeadStatusCode. Writing is not supported and throws after a warning trace.
 */
using System;
using Elnovex.Uhf.Driver.Serialization;
using System.Diagnostics;
using System.Reflection;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    internal class WriteTagResponse : IByteArraySerializable
    {
        public int BIS_U_HeadStatusCode
        {
            get;
            private set;
        }

        #region Methods

        #region Public Methods      
        public void ReadBytes(System.IO.Stream stream)
        {
            stream.ReadByte();
            // Stream.ReadByte returns -1 at the end of the stream, so a short reply leaves the
            // status code at -1.
            BIS_U_HeadStatusCode = stream.ReadByte();
        }

        public void WriteBytes(System.IO.Stream stream)
        {
            const string str = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(TraceEventType.Warning, "WriteTagResponse", "WriteBytes", MethodBase.GetCurrentMethod().ToString(), str);
            throw new NotImplementedException();
        }
        #endregion

        #endregion
    }
}
