/*
 * Request that stops a scan: serializing it writes only the ASCII command "QS", while reading it
 * is not supported and throws after a warning trace. The input channel stack it builds expects a
 * short fixed-size reply and watches for a NAK frame. The output stack is a single terminator
 * handler created once per request.
 */
using System;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    internal class StopScan : ElnovexRequest, IByteArraySerializable
    {
        #region Properties

        public override string Name
        {
            get { return "StopScan"; }
        }

        public override string CommandId
        {
            get { return "QS"; }
        }

        #endregion

        #region Methods

        #region Public Methods

        public void ReadBytes(System.IO.Stream stream)
        {
            const string str = "throw InvalidOperationException()";
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "StopScan", "ReadBytes", "", str);
            throw new NotImplementedException();
        }

        public void WriteBytes(System.IO.Stream stream)
        {
            var bytes = System.Text.Encoding.ASCII.GetBytes(CommandId);
            stream.Write(bytes, 0, bytes.Length);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Lazily creates the handler on the first call; later calls return the same instance.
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
            // Reply length is two body bytes plus the terminator: 2 + 2 = 4 bytes by default, or 2
            // + 1 = 3 when the terminator type is BCC.
            const int responseBodyMinLength = 2;
            var responseMessageTerminatorLength = responseBodyMinLength;
            if (Configuration.Instance.MessageTerminatorType == MessageTerminatorTypeEnum.BCC)
            {
                responseMessageTerminatorLength = 1;
            }
            var nak = new ElnovexNakFrameMonitor();
            var buffer = new FixedSizeResponseBuffer(responseBodyMinLength
                                                     + responseMessageTerminatorLength);
            var outputChannelTail = new MessageTerminatorHandler();
            // Links the returned NAK monitor to the buffer, and the buffer to a new terminator
            // handler, through PreviousChannel.
            nak.PreviousChannel = buffer;
            buffer.PreviousChannel = outputChannelTail;
            return nak;
        }

        #endregion

        #region Variable Transform Methods

        private MessageTerminatorHandler TerminatorHandler;
        #endregion

        #endregion
    }
}
