/*
 * Decodes the stand-by reply by discarding the first byte and mapping the next ASCII digit to a
 * StandByModeEnum. Encoding is not supported.
 */
using System;
using System.Diagnostics;
using Elnovex.Uhf.Driver.Serialization;
using System.IO;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    internal class StandByResponse : IByteArraySerializable
    {
        #region Public Properties

        public StandByModeEnum Mode
        {
            get;
            private set;
        }

        #endregion

        #region Public Methods

        public void ReadBytes(System.IO.Stream stream)
        {
            // The first byte is read and then replaced by the second. Only the second byte carries
            // the mode, but this read must stay to keep the stream aligned.
            byte[] data = Utility.ReadBytesFromStream(stream, 1);
            data = Utility.ReadBytesFromStream(stream, 1);
            Mode = Convert(data[0]);
        }

        public void WriteBytes(System.IO.Stream stream)
        {
            string message = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "StandByResponse", "WriteBytes", System.Reflection.MethodBase.GetCurrentMethod().ToString(), message });
            throw new NotImplementedException();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// '0' maps to Off, '1' to On and '2' to Dynamic. Any other byte is traced as a warning and
        /// raises InvalidOperationException, so Mode keeps its previous value.
        /// </summary>
        private static StandByModeEnum Convert(Byte mode)
        {
            switch (mode)
            {
                case (byte)'0': return (StandByModeEnum.Off);
                case (byte)'1': return (StandByModeEnum.On);
                case (byte)'2': return (StandByModeEnum.Dynamic);
                default:
                    {
                        string message = "throw InvalidOperationException()";
                        Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "StandByResponse", "Convert", System.Reflection.MethodBase.GetCurrentMethod().ToString(), message });
                        throw new InvalidOperationException();
                    }
            }
        }

        #endregion
    }
}
