/*
 * Encodes the "R" request, which asks the reader to read a tag identified by a TagId, choosing
 * which memory areas to return and which user-data range to fetch. IsBIS_V selects one of two
 * layouts. The default layout sends the ID, a data-type character, a user-data character, two
 * six-digit numbers and two NUL bytes. The BIS_V layout starts with a one-digit head index, sends
 * a single data-type character and ends after the numbers. Replies pass through a NAK monitor, a
 * variable-size buffer and a terminator handler.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Serialization;
using System.Globalization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    internal class ReadTag : ElnovexRequest, IByteArraySerializable
    {
        private MessageTerminatorHandler TerminatorHandler;

        public override string Name
        {
            get
            {
                return ("ReadTag");
            }
        }

        public bool IsBIS_V { get; set; }
        public int BIS_V_HeadIndex { get; set; }

        public override string CommandId
        {
            get
            {
                return ("R");
            }
        }

        public TagId Id { get; set; }
        public EpcTypeEnum EpcType { get; set; }
        public bool ShouldReadConformantEpc { get; set; }
        public bool ShouldReadNonConformantEpc { get; set; }
        public bool ShouldReadTid { get; set; }
        public bool ShouldReadUserData { get; set; }
        public int UserDataStartAddress { get; set; }
        public int UserDataLength { get; set; }

        public void ReadBytes(System.IO.Stream stream)
        {
            string message = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "ReadTag", "ReadBytes", "", message });
            throw new NotImplementedException();
        }

        public void WriteBytes(System.IO.Stream stream)
        {
            Byte[] value = Encoding.ASCII.GetBytes(CommandId);
            stream.Write(value, 0, value.Length);

            // In the default layout, Id must be set, because its header character and padded block
            // are written directly after the command id.
            if (!IsBIS_V)
            {
                Id.WriteBytes(stream, EpcType);
                // Only one data-type character is sent, picked in priority order: conformant EPC,
                // then non-conformant EPC, then TID, otherwise a space.
                if (ShouldReadConformantEpc)
                {
                    value = Encoding.ASCII.GetBytes("E");
                }
                else if (ShouldReadNonConformantEpc)
                {
                    value = Encoding.ASCII.GetBytes("e");
                }
                else if (ShouldReadTid)
                {
                    value = Encoding.ASCII.GetBytes("T");
                }
                else
                {
                    value = Encoding.ASCII.GetBytes(" ");
                }

                stream.Write(value, 0, value.Length);

                // This second character is written by the shared Write after the if/else. It is
                // chosen independently of the data type, so one request can ask for EPC and user
                // data together, e.g. "EU".
                if (ShouldReadUserData)
                {
                    value = Encoding.ASCII.GetBytes("U");
                }
                else
                {
                    value = Encoding.ASCII.GetBytes(" ");
                }
            }
            else
            {
                // Only the first character of the formatted index is written, e.g. head index 3 is
                // sent as "3".
                value = Encoding.ASCII.GetBytes(BIS_V_HeadIndex.ToString("D1", CultureInfo.InvariantCulture));
                stream.Write(value, 0, 1);
                Id.WriteBytes_BIS_V(stream, EpcType);
                // In this layout one character covers every choice. Both EPC flags map to "E", and
                // user data is chosen only when no EPC or TID flag is set.
                if (ShouldReadConformantEpc)
                {
                    value = Encoding.ASCII.GetBytes("E");
                }
                else if (ShouldReadNonConformantEpc)
                {
                    value = Encoding.ASCII.GetBytes("E");
                }
                else if (ShouldReadTid)
                {
                    value = Encoding.ASCII.GetBytes("T");
                }
                else if (ShouldReadUserData)
                {
                    value = Encoding.ASCII.GetBytes("U");
                }
                else
                {
                    value = Encoding.ASCII.GetBytes(" ");
                }
            }
            stream.Write(value, 0, value.Length);

            // Both numbers are zero-padded to six ASCII digits, e.g. a start address of 4 is sent
            // as "000004" and a length of 32 as "000032".
            value = Encoding.ASCII.GetBytes(UserDataStartAddress.ToString("D6", CultureInfo.InvariantCulture));
            stream.Write(value, 0, value.Length);

            value = Encoding.ASCII.GetBytes(UserDataLength.ToString("D6", CultureInfo.InvariantCulture));
            stream.Write(value, 0, value.Length);

            // The BIS_V layout ends after the two numbers and sends no trailing NUL bytes.
            if (!IsBIS_V)
            {
                value = Encoding.ASCII.GetBytes("\0\0");  // end-of-string and empty antenna name
                stream.Write(value, 0, value.Length);
            }
        }

        /// <summary>
        /// Lazily creates one terminator handler and returns that same instance on each later call.
        /// </summary>
        public virtual IOutputChannel GetOutputChannelStack()
        {
            if (TerminatorHandler == null)
            {
                TerminatorHandler = new MessageTerminatorHandler();
            }
            return (TerminatorHandler);
        }

        /// <summary>
        /// Each call builds a fresh chain: the returned monitor points to the buffer, which points
        /// to the handler.
        /// </summary>
        public override IInputChannel GetInputChannelStack()
        {
            IInputChannel channel = null;
            ElnovexNakFrameMonitor monitor = new ElnovexNakFrameMonitor();
            VariableSizeResponseBuffer buffer = new VariableSizeResponseBuffer(1, 3, 4);
            MessageTerminatorHandler handler = new MessageTerminatorHandler();
            monitor.PreviousChannel = buffer;
            buffer.PreviousChannel = handler;
            channel = monitor;
            return (channel);
        }

        /// <summary>
        /// A new encoder is created on each call.
        /// </summary>
        public override IEncoder GetEncoder()
        {
            return (new ReadTagEncoder());
        }

    }
}
