/*
 * Builds the request that reads one device parameter, in one of two wire formats chosen by Is_007.
 * WriteBytes writes the command id, then either a decimal parameter number or a head digit
 * followed by a hex parameter number. ReadBytes is not supported and throws. The send side is one
 * terminator handler cached per instance, while each GetInputChannelStack call builds a new
 * receive chain.
 */
using System;
using System.Text;
using Elnovex.Uhf.Driver.Serialization;
using Elnovex.Uhf.Driver.Communication;
using System.IO;
using System.Globalization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    class ReadParameter : ElnovexRequest, IByteArraySerializable
    {
        private MessageTerminatorHandler TerminatorHandler;
        #region ElnovexRequest Members
        

        public override string Name
        {
            get { return "ReadParameter"; }
        }


        public bool Is_007 { get; set; }

        public int Curr_HeadIndex { get; set; }

        public ReadParameter(int parameterNumber)
        {
            this.ParameterNumber = parameterNumber;
        }

        public override string CommandId
        {
            // Is_007 must be set before WriteBytes runs, because it changes both the command id
            // and the layout of the body.
            get { return Is_007 ? "G" : "PR"; }
        }
        #endregion

        public int ParameterNumber { get; set; }

        #region IByteArraySerializable Members

        public void ReadBytes(Stream stream)
        {
            string str = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "ReadParameter", "ReadBytes", "", str);
            throw new NotImplementedException();
        }

        public void WriteBytes(Stream stream)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(this.CommandId);
            stream.Write(bytes, 0, bytes.Length);

            if (!Is_007)
            {
                // d3 pads to at least three digits, so parameter 26 is sent as "PRV026" and
                // parameter 1234 as "PRV1234".
                bytes = System.Text.Encoding.ASCII.GetBytes(string.Format(CultureInfo.InvariantCulture, "V{0:d3}", this.ParameterNumber));
                stream.Write(bytes, 0, bytes.Length);
            }
            else
            {
                //Head number
                bytes = System.Text.Encoding.ASCII.GetBytes(this.Curr_HeadIndex.ToString("D1", CultureInfo.InvariantCulture));
                // Only the first character of the formatted head index is written, so head 3 gives
                // "3" but head 12 would send only "1".
                stream.Write(bytes, 0, 1);

                // The parameter number is four lowercase hex digits, so head 1 with parameter 26
                // gives "G1001a".
                bytes = System.Text.Encoding.ASCII.GetBytes(string.Format(CultureInfo.InvariantCulture, "{0:x4}", this.ParameterNumber));
                stream.Write(bytes, 0, bytes.Length);
            }

            
        }
        #endregion

        public override IOutputChannel GetOutputChannelStack()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "ReadParameter", "GetOutputChannelStack", "");
            
            if (this.TerminatorHandler == null)
            {
                this.TerminatorHandler = new MessageTerminatorHandler();
            }

            return this.TerminatorHandler;
        }

        public override IInputChannel GetInputChannelStack()
        {
            ElnovexNakFrameMonitor monitor = new ElnovexNakFrameMonitor();

            VariableSizeResponseBuffer buffer1 = new VariableSizeResponseBuffer(2, 2, 4);
            MessageTerminatorHandler handler1 = new MessageTerminatorHandler();

            // The stages are linked through PreviousChannel, from the NAK monitor to the
            // variable-size buffer to the terminator handler, and the monitor is the stage
            // returned.
            monitor.PreviousChannel = buffer1;
            buffer1.PreviousChannel = handler1;

            return monitor;
        }
    }
}
