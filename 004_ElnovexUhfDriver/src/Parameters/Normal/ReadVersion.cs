/*
 * Builds the version request, which WriteBytes sends as the single ASCII command "V" with no
 * arguments; ReadBytes is not supported and throws after a trace warning.
 */
using System;
using System.Text;
using Elnovex.Uhf.Driver.Serialization;
using System.IO;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    class ReadVersion : ElnovexRequest, IByteArraySerializable
    {
        #region ElnovexRequest Members


        public override string Name
        {
            get { return "ReadVersion"; }
        }

        public override string CommandId
        {
            get { return "V"; }
        }
        #endregion

        #region IByteArraySerializable Members

        public void ReadBytes(Stream stream)
        {
            string str = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "ReadVersion", "ReadBytes", "", str);
            throw new NotImplementedException();
        }

        public void WriteBytes(Stream stream)
        {
            // The command id is the whole request body; no parameter, head index or padding
            // follows it.
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(this.CommandId);
            stream.Write(bytes, 0, bytes.Length);
        }
        #endregion
    }
}
