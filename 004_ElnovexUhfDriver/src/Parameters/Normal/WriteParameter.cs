/*
 * Request that writes one parameter value, serialized in one of two framings chosen by IsBIS_V.
 * With IsBIS_V false it sends "PW", a two-byte length from Utility.ConvertToBytes, "V" plus the
 * three-digit decimal parameter number, then the value. With IsBIS_V true it sends "E", one
 * head-index digit, a two-digit decimal value length, the parameter number as four lowercase hex
 * digits, then the value. Reading is not supported, and the channel stacks match those of
 * StopScan.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    internal class WriteParameter : ElnovexRequest, IByteArraySerializable
    {
        #region Constructors

        public WriteParameter(int parameterNumber, byte[] parameterValue)
        {
            this.parameterNumber = parameterNumber;
            this.parameterValue = parameterValue;
        }

        #endregion

        #region Properties

        public bool IsBIS_V
        {
            get;
            set;
        }

        public int BIS_V_HeadIndex
        {
            get;
            set;
        }

        public override string Name
        {
            get { return "WriteParameter"; }
        }

        public override string CommandId
        {
            get { return IsBIS_V ? "E" : "PW"; }
        }

        #endregion

        #region Methods

        #region Public Methods

        public void ReadBytes(System.IO.Stream stream)
        {
            const string str = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(TraceEventType.Warning, "WriteParameter", "ReadBytes", "", str);
            throw new NotImplementedException();
        }

        public void WriteBytes(System.IO.Stream stream)
        {
            var valueLength = 0;
            var bytes = Encoding.ASCII.GetBytes(CommandId);
            stream.Write(bytes, 0, bytes.Length);
            // A null value is sent as zero length, with no value bytes.
            if (parameterValue != null)
            {
                valueLength = parameterValue.Length;
            }

            if (IsBIS_V == false)
            {
                // The length field counts the value plus 6; e.g. parameter 5 with a 3-byte value
                // sends "PW", length 9, "V005" and then the 3 bytes.
                bytes = Utility.ConvertToBytes(valueLength + 6, 2);
                stream.Write(bytes, 0, bytes.Length);
                bytes = System.Text.Encoding.ASCII.GetBytes(string.Format(CultureInfo.InvariantCulture,
                                                                          "V{0:d3}",
                                                                          parameterNumber));
                stream.Write(bytes, 0, bytes.Length);
            }
            else
            {
                bytes = Encoding.ASCII.GetBytes(BIS_V_HeadIndex.ToString("D1", CultureInfo.InvariantCulture));
                // Only the first character is written, so the head index must be 0 to 9 to go out
                // intact.
                stream.Write(bytes, 0, 1);
                bytes = Encoding.ASCII.GetBytes(string.Format(CultureInfo.InvariantCulture,
                                                              "{0:d2}",
                                                              valueLength));
                // Two characters are written, so a value length of 100 or more would lose its last
                // digit.
                stream.Write(bytes, 0, 2);
                // Example: head 1, a 3-byte value and parameter 0x1A2 give "E", "1", "03", "01a2",
                // then the 3 value bytes.
                bytes = Encoding.ASCII.GetBytes(string.Format(CultureInfo.InvariantCulture,
                                                              "{0:x4}",
                                                              parameterNumber));
                stream.Write(bytes, 0, bytes.Length);
            }

            if (valueLength > 0)
            {
                stream.Write(parameterValue, 0, valueLength);
            }
        }

        #endregion Public Methods

        #region Protected Methods      

        /// <summary>
        /// Creates the handler once and returns the cached instance afterwards.
        /// </summary>
        public virtual IOutputChannel GetOutputChannelStack()
        {
            if (TerminatorHandler == null)
            {
                TerminatorHandler = new MessageTerminatorHandler();
            }

            return TerminatorHandler;
        }

        public override IInputChannel GetInputChannelStack()
        {
            const int responseBodyMinLength = 2;
            // The reply is 2 body bytes plus a 2-byte terminator, or a 1-byte terminator with BCC,
            // so 4 or 3 bytes in all, read through the NAK monitor, the buffer and the terminator
            // handler.
            var responseMessageTerminatorLength = responseBodyMinLength;
            if (Configuration.Instance.MessageTerminatorType == MessageTerminatorTypeEnum.BCC)
            {
                responseMessageTerminatorLength = 1;
            }
            var nak = new ElnovexNakFrameMonitor();
            var buffer = new FixedSizeResponseBuffer(responseBodyMinLength
                                                     + responseMessageTerminatorLength);
            var outputChannelTail = new MessageTerminatorHandler();
            nak.PreviousChannel = buffer;
            buffer.PreviousChannel = outputChannelTail;
            return nak;
        }
        #endregion

        #endregion

        #region Variable Transform Data

        private int parameterNumber;
        private byte[] parameterValue;
        private MessageTerminatorHandler TerminatorHandler;
        #endregion
    }
}
