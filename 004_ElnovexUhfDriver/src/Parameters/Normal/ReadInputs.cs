/*
 * Builds the "IR" request, which asks the reader for its input states, and supplies the channel
 * chains used to send it and to receive its reply. WriteBytes writes only the command id. Decoding
 * the request from bytes throws.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    internal class ReadInputs : ElnovexRequest, IByteArraySerializable
    {
        private MessageTerminatorHandler TerminatorHandler;

        public override string Name
        {
            get { return ("ReadInputs"); }
        }

        public override string CommandId
        {
            get { return "IR"; }
        }

        public void ReadBytes(System.IO.Stream stream)
        {
            string message = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "ReadInputs", "ReadBytes", "", message });
            throw new NotImplementedException();
        }

        public void WriteBytes(System.IO.Stream stream)
        {
            Byte[] value = Encoding.ASCII.GetBytes(CommandId);
            stream.Write(value, 0, value.Length);
        }

        /// <summary>
        /// Creates the terminator handler on the first call and returns that same instance on every
        /// later call, so all sends through this request share one handler.
        /// </summary>
        public virtual IOutputChannel GetOutputChannelStack()
        {
            if (TerminatorHandler == null)
            {
                TerminatorHandler = new MessageTerminatorHandler();
            }
            return (TerminatorHandler);
        }

        public override IInputChannel GetInputChannelStack()
        {
            // The reply body is two bytes. The terminator adds one byte for BCC and two otherwise,
            // so the buffer waits for 3 or 4 bytes in total.
            int length = 2;
            int terminatorSize = 2;
            if (Configuration.Instance.MessageTerminatorType == MessageTerminatorTypeEnum.BCC)
            {
                terminatorSize = 1;
            }

            IInputChannel channel = null;
            ElnovexNakFrameMonitor monitor = new ElnovexNakFrameMonitor();
            FixedSizeResponseBuffer buffer = new FixedSizeResponseBuffer(length + terminatorSize);
            MessageTerminatorHandler handler = new MessageTerminatorHandler();
            // Each call builds a fresh chain. The returned monitor has the buffer as its previous
            // channel, and the buffer has the handler as its previous channel.
            monitor.PreviousChannel = buffer;
            buffer.PreviousChannel = handler;
            channel = monitor;
            return (channel);
        }
    }
}
