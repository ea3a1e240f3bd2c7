/*
 * Builds the error-history request and sets up how its reply is received. WriteBytes emits the
 * ASCII command "ME" followed by two bytes; ReadBytes is not supported and throws after a trace
 * warning. GetInputChannelStack builds a new receive chain on each call, with the NAK monitor as
 * the returned end. GetOutputChannelStack hands back one terminator handler that is kept for the
 * life of the instance.
 */
using System;
using System.Text;
using System.IO;
using Elnovex.Uhf.Driver.Serialization;
using Elnovex.Uhf.Driver.Communication;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    class ErrorHistory : ElnovexRequest, IByteArraySerializable
    {
        private MessageTerminatorHandler TerminatorHandler;
        #region ElnovexRequest Members


        public override string Name
        {
            get { return "ErrorHistory"; }
        }

        public override string CommandId
        {
            get { return "ME"; }
        }
        #endregion

        #region IByteArraySerializable Members

        public void ReadBytes(Stream stream)
        {
            string str = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "ErrorHistory", "ReadBytes", "", str);
            throw new NotImplementedException();
        }

        public void WriteBytes(Stream stream)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(this.CommandId);
            stream.Write(bytes, 0, bytes.Length);
            // The two trailing bytes come from a new, unfilled array, so the frame is "ME"
            // followed by 0x00 0x00.
            bytes = new byte[2];
            stream.Write(bytes, 0, bytes.Length);
        }
        #endregion

        public virtual IOutputChannel GetOutputChannelStack()
        {
            if (this.TerminatorHandler == null)
            {
                this.TerminatorHandler = new MessageTerminatorHandler();
            }
            return this.TerminatorHandler;
        }

        public override IInputChannel GetInputChannelStack()
        {
            // The fixed reply size is 8 bytes plus an allowance of 2, or of 1 when the configured
            // terminator type is BCC, so the buffer holds 10 or 9 bytes.
            int responseBufferSize = 8;
            int num2 = 2;
            if (Configuration.Instance.MessageTerminatorType == MessageTerminatorTypeEnum.BCC)
            {
                num2 = 1;
            }
            ElnovexNakFrameMonitor monitor = new ElnovexNakFrameMonitor();
            FixedSizeResponseBuffer buffer1 = new FixedSizeResponseBuffer(responseBufferSize + num2);
            MessageTerminatorHandler handler1 = new MessageTerminatorHandler();
            monitor.PreviousChannel = buffer1;
            buffer1.PreviousChannel = handler1;
            return monitor;
        }
    }
}
