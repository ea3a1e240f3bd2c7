/*
 * Builds the request that asks a reader head to return a range of user data, sent over two
 * WriteBytes calls on the same instance. The first call writes the ASCII command line: 'L', a
 * six-digit address, a six-digit length, one head digit and the bank letter. The second call
 * writes a single STX byte and sets ProtocolDone. PhaseIndex carries the position between the
 * calls, and nothing here resets it, so the calls must come in that order. Replies pass through a
 * cached input chain of NAK monitor, variable-size response buffer and terminator handler, and
 * output goes through one cached terminator handler.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    using Elnovex.Uhf.Driver;

    internal class T_REQ_ReadUserData : ElnovexRequest, IByteArraySerializable
    {
        /// <summary>
        /// Instance flag set only by WriteBytes02; nothing here clears it, so it stays true once
        /// the STX has been written.
        /// </summary>
        private bool _protocolDone;

        /// <summary>
        /// Output-side terminator handler, created lazily by GetOutputChannelStack. It is a
        /// different instance from the input-side MessageTerminatorHandler field, so the two stacks
        /// never share one.
        /// </summary>
        private MessageTerminatorHandler TerminatorHandler;
        private ElnovexNakFrameMonitor NakMonitor;
        private VariableSizeResponseBuffer ResponseBuffer;
        private MessageTerminatorHandler MessageTerminatorHandler;

        #region State of protocol...
        public bool ProtocolDone
        {
            get { return _protocolDone; }

            private set { _protocolDone = value; }
        }

        #endregion

        #region Phase management...

        /// <summary>
        /// Starts at 1 so the first WriteBytes call selects WriteBytes01; each phase method raises
        /// it by one.
        /// </summary>
        private int _phaseIndex = 1;

        internal int PhaseCount => 2;

        internal int PhaseIndex
        {
            get { return _phaseIndex; }
            set
            {
                // The guard tests the value held before the assignment. Moving from 2 to 3 in
                // WriteBytes02 passes, but any later assignment finds 3 > 2 and throws.
                if (_phaseIndex > PhaseCount)
                {
                    throw new NotImplementedException("This command contains only " + PhaseCount + " phase!");
                }

                _phaseIndex = value;
            }
        }

        /// <summary>
        /// Not read by any code shown here.
        /// </summary>
        public bool IsBIS_V { get; set; } = false;
        #endregion

        #region Consists of serie of commandos; main command name is 'L'
        /// <summary>
        /// name of the command
        /// </summary>
        public override string Name => "T_REQ_ReadUserData";

        private string _bank = "U";

        public override string CommandId => "L";

        /// <summary>
        /// Written with D6, so values up to 999999 fill exactly six digits. Larger values produce
        /// more digits and shift every later field of the frame.
        /// </summary>
        public uint UserData_Address { get; set; }

        /// <summary>
        /// Same six-digit formatting as the address; for example, 8 is sent as "000008".
        /// </summary>
        public uint UserData_Length { get; set; }

        /// <summary>
        /// Stays -1 only until the constructor overwrites it. D1 keeps a head in 0..9 to one
        /// character, while a negative value such as -1 is written as the two characters "-1".
        /// </summary>
        public int HeadNumber { get; set; } = -1;

        /// <summary>
        /// Appended verbatim as the last field with no length check, so a value longer than one
        /// character lengthens the frame.
        /// </summary>
        public string Bank  // "U" = bank
        {
            get
            {
                return _bank;
            }

            set
            {
                _bank = value;
            }
        }

        #endregion

        public T_REQ_ReadUserData(int headnumber)
        {
            this.HeadNumber = headnumber;
        }

        #region IByteArraySerializable...

        /// <summary>
        /// This isn't applicable at this command.
        /// </summary>
        /// <param name="stream"></param>
        public void ReadBytes(Stream stream)
        {
            // This request is only written, never parsed; a read attempt is traced as a warning
            // and then refused.
            string m = "throw NotImplementedException()";

            Tracer.TraceMessDateTime (TraceEventType.Warning
                , "Read"
                , "ReadBytes"
                , ""
                , m
                );

            throw new NotImplementedException();
        }

        public void WriteBytes(Stream stream)
        {
            // Dispatches on the current phase. After both phases PhaseIndex is 3, so a third call
            // reaches the default branch and throws InvalidIndex.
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
        /// The first output phase serializes normal command string of this command one input frame.
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks>'LIIIIIIOOOOOOHB', where:
        /// 
        /// L command identifier
        /// IIIIII data index/address
        /// OOOOOO data size/length
        /// H head number
        /// B bank</remarks>
        private void WriteBytes01(Stream stream)
        {
            // Example: address 12, length 8, head 1 and bank "U" give "L" + "000012" + "000008" +
            // "1" + "U" = "L0000120000081U".
            byte[] buff = Encoding.ASCII.GetBytes(CommandId);
            stream.Write(buff, 0, buff.Length);

            // data address...
            buff = Encoding.ASCII.GetBytes(UserData_Address.ToString("D6"));
            stream.Write(buff, 0, buff.Length);

            // data length...
            buff = Encoding.ASCII.GetBytes(UserData_Length.ToString("D6"));
            stream.Write(buff, 0, buff.Length);

            // head number...
            buff = Encoding.ASCII.GetBytes(HeadNumber.ToString("D1"));
            stream.Write(buff, 0, buff.Length);

            // bank
            buff = Encoding.ASCII.GetBytes(Bank);
            stream.Write(buff, 0, buff.Length);

            // Moves to phase 2 so that the next WriteBytes call sends the STX.
            PhaseIndex += 1;
        }

        /// <summary>
        /// The second output phase serializes STX.
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks>STX</remarks>
        private void WriteBytes02(Stream stream)
        {
            // A read request ends with a lone STX byte (value 2); no payload follows it.
            byte[] buff = new byte[] { 2 };                   /* STX */
            stream.Write(buff, 0, buff.Length);

            PhaseIndex += 1;
            ProtocolDone = true;
        }

        #endregion

        #region Request abstract members...
        public virtual IOutputChannel GetOutputChannelStack()
        {
            // Created on the first call and reused afterwards, so every call returns the same
            // handler.
            if (TerminatorHandler == null)
            {
                TerminatorHandler = new MessageTerminatorHandler();
            }

            return TerminatorHandler;
        }

        public override IInputChannel GetInputChannelStack()
        {
            // Each of the three channels is created once, and each link is set only while it is
            // still null. Repeated calls therefore return the same chain, NakMonitor ->
            // ResponseBuffer -> MessageTerminatorHandler, instead of building a new one.
            if (NakMonitor == null)
            {
                NakMonitor = new ElnovexNakFrameMonitor();
            }

            if (ResponseBuffer == null)
            {
                ResponseBuffer = new VariableSizeResponseBuffer(1, 3, 4);
            }

            if (MessageTerminatorHandler == null)
            {
                MessageTerminatorHandler = new MessageTerminatorHandler();
            }

            if (NakMonitor.PreviousChannel == null)
            {
                NakMonitor.PreviousChannel = ResponseBuffer;
            }

            if (ResponseBuffer.PreviousChannel == null)
            {
                ResponseBuffer.PreviousChannel = MessageTerminatorHandler;
            }

            // The NAK monitor is the outermost channel, so callers enter the chain through it.
            return NakMonitor;
        }
        #endregion

        #region Utilities...

        /// <summary>
        /// Outputs maximum useful properties.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string text = "";

            // In this text the address is labelled Index and the length SubIndex.
            text += "CommandID: " + CommandId;

            text = text + ", HeadNumber: " + HeadNumber;

            text = text + ", Index: " + UserData_Address;
            text = text + ", SubIndex: " + UserData_Length;
            text = text + ", Bank: " + Bank;

            return text;
        }
        #endregion
    }
}
