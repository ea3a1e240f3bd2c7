/*
 * Encodes the "QP" request, which sets the reader's stand-by mode, and supplies the channel chains
 * for sending it and receiving its reply. The mode is given to the constructor and written as a
 * two-digit number after the command id. Replies pass through a NAK monitor, a fixed-size buffer
 * and a terminator handler. Decoding the request throws.
 */
using System;
using System.Text;
using System.Diagnostics;
using Elnovex.Uhf.Driver.Serialization;
using Elnovex.Uhf.Driver.Communication;
using System.IO;
using System.Globalization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    internal class StandBy : ElnovexRequest, IByteArraySerializable
    {
        private MessageTerminatorHandler TerminatorHandler;

        public override string Name
        {
            get
            {
                return ("StandBy");
            }
        }

        public StandBy(StandByModeEnum mode)
        {
            Mode = mode;
        }

        #region Public Properties

        public override string CommandId
        {
            get { return ("QP"); }
        }

        public StandByModeEnum Mode
        {
            get;
            set;
        }

        #endregion

        #region Public Methods

        public void ReadBytes(System.IO.Stream stream)
        {
            string message = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "StandBy", "ReadBytes", "", message });
            throw new NotImplementedException();
        }

        public void WriteBytes(System.IO.Stream stream)
        {
            Byte[] value = Encoding.ASCII.GetBytes(CommandId);
            stream.Write(value, 0, value.Length);

            // The numeric value of the enum is written with at least two digits, e.g. a value of 2
            // becomes "02", so the frame is "QP02".
            value = Encoding.ASCII.GetBytes(((Int32)Mode).ToString("d2", CultureInfo.InvariantCulture));
            stream.Write(value, 0, value.Length);
        }

        #endregion

        /// <summary>
        /// Creates the terminator handler once and returns that same instance afterwards.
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
            // The reply body is two bytes plus a terminator of one byte for BCC or two otherwise,
            // so the buffer expects 3 or 4 bytes.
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
            monitor.PreviousChannel = buffer;
            buffer.PreviousChannel = handler;
            channel = monitor;
            return (channel);
        }
    }
}
