/*
 * Decodes the reply to the output-setting request into four booleans. After two leading bytes are
 * skipped, each output's state is a single ASCII '0' or '1', read in order 1 to 4. Encoding is not
 * supported.
 */
using System;
using System.Text;
using System.Diagnostics;
using Elnovex.Uhf.Driver.Serialization;
using System.IO;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    internal class SetOutputsResponse : IByteArraySerializable
    {
        #region Public Properties

        public bool Output1State { get; set; }
        public bool Output2State { get; set; }
        public bool Output3State { get; set; }
        public bool Output4State { get; set; }

        #endregion

        public void ReadBytes(System.IO.Stream stream)
        {
            Utility.ReadBytesFromStream(stream, 1); // we don't care about the address
            Utility.ReadBytesFromStream(stream, 1); // IO Link command result
            // The order matters because each call consumes one byte, e.g. "1010" turns outputs 1
            // and 3 on. If a later character is invalid, the earlier properties are already set
            // when the exception leaves.
            Output1State = ReadState(stream);
            Output2State = ReadState(stream);
            Output3State = ReadState(stream);
            Output4State = ReadState(stream);
        }

        public void WriteBytes(System.IO.Stream stream)
        {
            string message = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "SetOutputsResponse", "WriteBytes", System.Reflection.MethodBase.GetCurrentMethod().ToString(), message });
            throw new NotImplementedException();
        }

        #region Private Methods

        /// <summary>
        /// Any character other than '0' or '1' is traced as a warning and raises
        /// InvalidOperationException.
        /// </summary>
        private static Boolean ReadState(System.IO.Stream stream)
        {
            Byte[] data = Utility.ReadBytesFromStream(stream, 1);
            string mode = Encoding.ASCII.GetString(data);
            if (mode == "0")
                return (false);
            if (mode == "1")
                return (true);

            string message = "throw InvalidOperationException()";
            Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "SetOutputsResponse", "ReadState", System.Reflection.MethodBase.GetCurrentMethod().ToString(), message });
            throw new InvalidOperationException();
        }

        #endregion

    }
}
