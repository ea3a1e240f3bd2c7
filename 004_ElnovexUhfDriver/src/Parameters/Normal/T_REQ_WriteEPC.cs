using System;
using System.IO;
using System.Text;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    using System.Linq;

    using Elnovex.Uhf.Driver;

    /// <summary>
    /// Request for writing a tag's EPC, sent in two output phases: the command header, then STX
    /// with the EPC bytes. Each call to WriteBytes emits one phase and advances PhaseIndex, so one
    /// instance serves one transaction until InitClass resets it.
    /// </summary>
    internal class T_REQ_WriteEPC : ElnovexRequest, IByteArraySerializable
    {
        /// <summary>
        /// Static, so the flag is shared by every instance of this request, not held per object.
        /// </summary>
        private static bool _protocolDone;

        private byte[] _ePC_ID_Bytes;

        private MessageTerminatorHandler TerminatorHandler;

        #region State of protocol...
        public static bool ProtocolDone
        {
            get { return _protocolDone; }

            private set { _protocolDone = value; }
        }

        #endregion

        #region Phase management...

        private int _phaseIndex = 1;

        internal int PhaseCount => 2;

        internal int PhaseIndex
        {
            get { return _phaseIndex; }
            set
            {
                // The guard looks at the current index before it changes, so stepping from 2 to 3
                // still passes. This lets WriteBytes02 move past the last phase, and any later
                // WriteBytes call then lands in the default branch.
                if (_phaseIndex > PhaseCount)
                {
                    throw new NotImplementedException("This command contains only " + PhaseCount + " phase!");
                }

                _phaseIndex = value;
            }
        }
        #endregion

        #region Consists of serie of commandos; main command name is 'v'
        /// <summary>
        /// name of the command
        /// </summary>
        public override string Name => "T_REQ_WriteEPC";

        public override string CommandId => "v";
        /// <summary>
        /// The head number.
        /// </summary>
        public int HeadNumber { get; set; }

        public uint EPC_ID_Length { get; set; }

        public byte[] EPC_ID_Bytes
        {
            get
            {
                return _ePC_ID_Bytes;
            }

            set
            {
                byte[] buffer = value;

                // A null or empty value is ignored and the last stored bytes and EPC_ID_Length are
                // kept.
                if (buffer == null || buffer.Length == 0)
                {
                    return;
                }

                int count = buffer.Length;

                // At most 64 bytes are kept. This keeps the length within the two digits written
                // by WriteBytes01 ("D2"), for example 64 gives "64".
                if (count > 64)
                {
                    count = 64;
                }

                _ePC_ID_Bytes = new byte[count];

                Array.Copy(buffer, 0, _ePC_ID_Bytes, 0, count);

                // The length always follows the stored copy, so the header and the STX phase stay
                // in agreement.
                EPC_ID_Length = (uint)count;  // we have to calculate the number of bytes
            }
        }

        #endregion

        public T_REQ_WriteEPC(int headnumber)
        {
            this.HeadNumber = headnumber;
        }

        /// <summary>
        /// Call this method at the beginning of the transaction
        /// </summary>
        /// <remarks>
        /// This class uses ide polymorphism in which it protocolls to be performed not only via method calls or returns, but 
        /// using a request instance that traverses all layers(from application down to physical) and back. Reading phases can then
        /// be performed within transport layer. Such instances has to be reinitiated on the beginning of the transaction.
        /// </remarks>
        public void InitClass()
        {
            // This must come before the first WriteBytes call of a new transaction. Without it, a
            // used instance sits at phase 3 and WriteBytes throws InvalidIndex.
            _phaseIndex = 1;
            ProtocolDone = false;
        }

        #region IByteArraySerializable

        /// <summary>
        /// This is not applicable at this command
        /// </summary>
        /// <param name="stream"></param>
        public void ReadBytes(Stream stream)
        {
            throw new NotImplementedException();
        }

        public void WriteBytes(Stream stream)
        {
            switch (PhaseIndex)
            {
                case 1: WriteBytes01(stream);
                    break;

                case 2: WriteBytes02(stream);
                    break;

                default:
                    throw new ElnovexProtocolException(true, (int)Error.InvalidIndex);
            }
        }

        /// <summary>
        /// The first output phase serializes normal command string of this command.
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks>'v', head number, EPC ID length</remarks>
        private void WriteBytes01(Stream stream)
        {
            // The header is pure ASCII with no separators. For example, head 1 with 12 EPC bytes
            // gives "v112". Head numbers above 9 widen the field beyond one digit.
            byte[] buff = Encoding.ASCII.GetBytes(CommandId);
            stream.Write(buff, 0, buff.Length);

            buff = Encoding.ASCII.GetBytes(HeadNumber.ToString("D1"));
            stream.Write(buff, 0, buff.Length);

            buff = Encoding.ASCII.GetBytes(EPC_ID_Length.ToString("D2"));
            stream.Write(buff, 0, buff.Length);

            PhaseIndex++;
        }

        /// <summary>
        /// The second output phase serializes STX followed by the EPC ID bytes.
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks>STX then EPC_ID_Bytes.</remarks>
        private void WriteBytes02(Stream stream)
        {
            byte[] buff = new byte[] { 2 };                   /* STX */
            stream.Write(buff, 0, buff.Length);

            if (EPC_ID_Bytes != null && EPC_ID_Bytes.Length > 0)
            {
                stream.Write(EPC_ID_Bytes, 0, EPC_ID_Bytes.Length);
            }

            PhaseIndex += 1;
            ProtocolDone = true;
        }

        #endregion

        #region Request abstract members...

        /// <summary>
        /// A new chain is built on each call: NAK monitor, then a fixed 2-byte reply buffer, then
        /// the terminator handler. The reply is taken as exactly two bytes.
        /// </summary>
        public override IInputChannel GetInputChannelStack()
        {
            ElnovexNakFrameMonitor nakMonitor = new ElnovexNakFrameMonitor();

            FixedSizeResponseBuffer buffer = new FixedSizeResponseBuffer(2); /* 0x6N, N */

            MessageTerminatorHandler terminator = new MessageTerminatorHandler();

            nakMonitor.PreviousChannel = buffer;

            buffer.PreviousChannel = terminator;

            return nakMonitor;
        }

        /// <summary>
        /// For this request we use general Elnovex.Uhf.Driver.Communication.MessageTerminatorHandler. The instance is created on first use.
        /// </summary>
        /// <returns>Elnovex.Uhf.Driver.Communication.MessageTerminatorHandler</returns>
        public virtual IOutputChannel GetOutputChannelStack()
        {
            if (TerminatorHandler == null)
            {
                TerminatorHandler = new MessageTerminatorHandler();
            }

            return TerminatorHandler;
        }

        #endregion

        /// <summary>
        /// Outputs command ID, head and EPC ID.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string text = "";

            text += "CommandID: " + CommandId;

            text += ", Head: " + HeadNumber;

            // EPC_ID_Bytes can be null when no value was ever set.
            text = text + ", EPC ID Bytes: |" + Tracer.ByteArrayToStringLineBreak(true, EPC_ID_Bytes);

            return text;
        }
    }
}
