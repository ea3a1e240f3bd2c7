/*
 * Builds the reset request in one of two wire formats chosen by IsBIS_V: "QH" alone, or "q"
 * followed by one head digit. The reply is received as a short fixed-size frame through a chain
 * that is built anew on each GetInputChannelStack call. The send side reuses one terminator
 * handler for the whole instance.
 */
using System;
using System.Text;
using Elnovex.Uhf.Driver.Serialization;
using Elnovex.Uhf.Driver.Communication;
using System.IO;
using System.Globalization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    class Reset : ElnovexRequest, IByteArraySerializable
    {
        private MessageTerminatorHandler TerminatorHandler;
        public override string Name
        {
            get { return "Reset"; }
        }

        public bool IsBIS_V { get; set; }

        public int BIS_V_HeadIndex { get; set; }

        #region ElnovexRequest Members

        public override string CommandId
        {
            get
            {
                return this.IsBIS_V ? "q" : "QH";
            }
        }
        #endregion

        #region IByteArraySerializable Members

        public void ReadBytes(Stream stream)
        {
            string str = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "Reset", "ReadBytes", "", str);
            throw new NotImplementedException();
        }

        public void WriteBytes(Stream stream)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(this.CommandId);
            stream.Write(bytes, 0, bytes.Length);
            if (this.IsBIS_V)
            {
                // Only the first character of the head index is written, so head 2 gives "q2" and
                // head 12 still gives only "q1".
                bytes = System.Text.Encoding.ASCII.GetBytes(this.BIS_V_HeadIndex.ToString("D1", CultureInfo.InvariantCulture));
                stream.Write(bytes, 0, 1);
            }
        }
        #endregion

        public virtual IOutputChannel GetOutputChannelStack()
        {
            // The handler is created on first use and then reused, so every call on the same
            // request returns the same handler.
            if (this.TerminatorHandler == null)
            {
                this.TerminatorHandler = new MessageTerminatorHandler();
            }
            return this.TerminatorHandler;
        }

        public override IInputChannel GetInputChannelStack()
        {
            // The fixed reply size is 2 bytes plus an allowance of 2, or of 1 with a BCC
            // terminator, which gives a 4-byte or 3-byte frame.
            int responseBufferSize = 2;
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
