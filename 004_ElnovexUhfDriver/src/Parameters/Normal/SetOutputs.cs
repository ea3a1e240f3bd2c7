/*
 * Encodes the "OS" request, which changes the reader's four outputs with one character per output,
 * and supplies the channel chains for sending it and receiving its reply. The constructor stores
 * the four requested changes. WriteBytes turns them into characters through Convert, in output
 * order 1 to 4. Replies are collected by a fixed-size buffer placed between a NAK monitor and a
 * terminator handler. Decoding the request itself throws.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    internal class SetOutputs : ElnovexRequest, IByteArraySerializable
    {
        private MessageTerminatorHandler TerminatorHandler;

        public override string Name
        {
            get
            {
                return ("SetOutputs");
            }
        }

        /// <summary>
        /// Takes the requested change for each output. The properties stay settable, and WriteBytes
        /// uses whatever values they hold at the moment it is called.
        /// </summary>
        public SetOutputs(IOStateChangeEnum output1State, IOStateChangeEnum output2State, IOStateChangeEnum output3State, IOStateChangeEnum output4State)
        {
            Output1State = output1State;
            Output2State = output2State;
            Output3State = output3State;
            Output4State = output4State;
        }

        #region Public Properties

        public override string CommandId
        {
            get { return ("OS"); }
        }

        public IOStateChangeEnum Output1State
        {
            get;
            set;
        }

        public IOStateChangeEnum Output2State
        {
            get;
            set;
        }

        public IOStateChangeEnum Output3State
        {
            get;
            set;
        }

        public IOStateChangeEnum Output4State
        {
            get;
            set;
        }

        #endregion

        #region Public Methods

        public void ReadBytes(System.IO.Stream stream)
        {
            string message = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "SetOutputs", "ReadBytes", "", message });
            throw new NotImplementedException();
        }

        /// <summary>
        /// The frame is the two command characters followed by four state characters, e.g. Set,
        /// Unchanged, Reset, Invert gives "OS1X0I".
        /// </summary>
        public void WriteBytes(System.IO.Stream stream)
        {
            Byte[] value = Encoding.ASCII.GetBytes(CommandId);
            stream.Write(value, 0, value.Length);

            value = Encoding.ASCII.GetBytes(Convert(Output1State));
            stream.Write(value, 0, value.Length);

            value = Encoding.ASCII.GetBytes(Convert(Output2State));
            stream.Write(value, 0, value.Length);

            value = Encoding.ASCII.GetBytes(Convert(Output3State));
            stream.Write(value, 0, value.Length);

            value = Encoding.ASCII.GetBytes(Convert(Output4State));
            stream.Write(value, 0, value.Length);
        }

        #endregion

        #region Private Methods

        private static String Convert(IOStateChangeEnum ioStateChange)
        {
            switch (ioStateChange)
            {
                case IOStateChangeEnum.Unchanged: return ("X");
                case IOStateChangeEnum.Set: return ("1");
                case IOStateChangeEnum.Reset: return ("0");
                case IOStateChangeEnum.Invert: return ("I");
                default:
                    {
                        String message = "throw InvalidOperationException(ioStateChange: ";
                        message += ioStateChange.ToString();
                        message += ")";
                        Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "SetOutputs", "Convert", "", message });
                        throw new InvalidOperationException();
                    }
            }
        }

        #endregion

        /// <summary>
        /// Lazily creates one terminator handler and returns that same instance on later calls.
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
            // The reply body is six bytes. With a one-byte BCC terminator the buffer expects 7
            // bytes, otherwise 8.
            int length = 6;

            int terminatorSize = 2;
            if (Configuration.Instance.MessageTerminatorType == MessageTerminatorTypeEnum.BCC)
            {
                terminatorSize = 1;
            }

            IInputChannel channel = null;
            ElnovexNakFrameMonitor monitor = new ElnovexNakFrameMonitor();
            FixedSizeResponseBuffer buffer = new FixedSizeResponseBuffer(length + terminatorSize);
            MessageTerminatorHandler handler = new MessageTerminatorHandler();
            // Each call builds a fresh chain: the returned monitor points to the buffer, which
            // points to the handler.
            monitor.PreviousChannel = buffer;
            buffer.PreviousChannel = handler;
            channel = monitor;
            return (channel);
        }
    }
}
