/*
 * Builds the request that writes user data to a reader head, sent over two ordered WriteBytes
 * calls on one instance. The first call sends the ASCII line: 'P', a six-digit address, a
 * six-digit length, the BIS_V_HeadIndex digit and the bank letter. The second call sends STX
 * followed by the stored data bytes and sets ProtocolDone. PhaseIndex holds the position between
 * the calls and is never reset here. Replies are read through a new chain of NAK monitor, two-byte
 * fixed buffer and terminator handler, built on every GetInputChannelStack call.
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

    internal class T_REQ_WriteUserData : ElnovexRequest, IByteArraySerializable
    {
        /// <summary>
        /// Largest count that fits the six-digit length field written with D6. The UserData_Bytes
        /// setter only traces a warning above it and still keeps every byte.
        /// </summary>
        private uint MAX_BYTES_COUNT = 999999;

        /// <summary>
        /// Set only by WriteBytes02, once the STX and payload have been written.
        /// </summary>
        private bool _protocolDone;

        private byte[] _userData_Bytes;

        private MessageTerminatorHandler TerminatorHandler;

        #region Phase management...

        /// <summary>
        /// Starts at 1. WriteBytes01 moves it to 2 and WriteBytes02 to 3, after which WriteBytes
        /// throws.
        /// </summary>
        private int _phaseIndex = 1;

        public bool ProtocolDone
        {
            get { return _protocolDone; }

            private set { _protocolDone = value; }
        }

        
        internal int PhaseCount => 2;

        internal int PhaseIndex
        {
            get { return _phaseIndex; }
            set
            {
                // Tests the value before the assignment: the step from 2 to 3 is accepted, but any
                // assignment after that throws.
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

        /// <summary>
        /// This property, not a constructor argument, supplies the head digit in WriteBytes01. D1
        /// gives one character for 0..9.
        /// </summary>
        public int BIS_V_HeadIndex { get; set; }

        #region Consists of serie of commandos; main command name is 'P'
        /// <summary>
        /// name of the command
        /// </summary>
        public override string Name => "T_REQ_WriteUserData";

        private string _bank = "U";

        public override string CommandId => "P";

        /// <summary>
        /// Written as at least six digits. UserData_Length is sent exactly as set and is not
        /// derived from UserData_Bytes, so the caller keeps the two consistent.
        /// </summary>
        public uint UserData_Address { get; set; }

        public uint UserData_Length { get; set; }

        /// <summary>
        /// Appended verbatim as the last field of the command line, with no length check.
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

        public byte[] UserData_Bytes
        {
            get
            {
                return _userData_Bytes;
            }

            set
            {
                byte[] array = value;

                // A null or empty array is ignored and leaves any previously stored bytes in
                // place.
                if (array == null || array.Length < 1)
                {
                    return;
                }

                uint arrcount = (uint)array.Length;

                // Oversized input is only traced. For example, 1000000 bytes log a warning and all
                // 1000000 are still copied.
                if (arrcount > MAX_BYTES_COUNT)
                {
                    string m = "Data bytes count is beyond the maximum! MAX: " + MAX_BYTES_COUNT + ", data bytes count: " + arrcount;

                    Tracer.TraceMessDateTime(TraceEventType.Warning
                        , "T_REQ_WriteUserData"
                        , "UserData_Bytes"
                        , ""
                        , m
                        );
                }

                // The bytes are copied into a new array, so later changes to the caller's array do
                // not reach the stored payload.
                _userData_Bytes = new byte[arrcount];

                Array.Copy(array, 0, _userData_Bytes, 0, (int)arrcount);
            }
        }

        #endregion

        #region IByteArraySerializable...

        /// <summary>
        /// This isn't applicable at this command.
        /// </summary>
        /// <param name="stream"></param>
        public void ReadBytes(Stream stream)
        {
            // This request is only written; a read attempt is traced as a warning and refused.
            string m = "throw NotImplementedException()";

            Tracer.TraceMessDateTime (TraceEventType.Warning
                , "T_REQ_WriteUserData"
                , "ReadBytes"
                , ""
                , m
                );

            throw new NotImplementedException();
        }

        public void WriteBytes(Stream stream)
        {
            // Dispatches on the phase. A third call, after PhaseIndex has reached 3, throws
            // InvalidIndex.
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
        /// <remarks>'PIIIIIIOOOOOOHB', where:
        /// 
        /// P command identifier
        /// IIIIII data index/address
        /// OOOOOO data size/length
        /// H head number
        /// B bank</remarks>
        private void WriteBytes01(Stream stream)
        {
            // Example: address 0, length 4, BIS_V_HeadIndex 2 and bank "U" give "P" + "000000" +
            // "000004" + "2" + "U" = "P0000000000042U".
            byte[] buff = Encoding.ASCII.GetBytes(CommandId);
            stream.Write(buff, 0, buff.Length);

            // data address...
            buff = Encoding.ASCII.GetBytes(UserData_Address.ToString("D6"));
            stream.Write(buff, 0, buff.Length);

            // data length...
            buff = Encoding.ASCII.GetBytes(UserData_Length.ToString("D6"));
            stream.Write(buff, 0, buff.Length);

            // head number...
            buff = Encoding.ASCII.GetBytes(BIS_V_HeadIndex.ToString("D1"));
            stream.Write(buff, 0, buff.Length);

            // bank
            buff = Encoding.ASCII.GetBytes(Bank);
            stream.Write(buff, 0, buff.Length);

            // Moves to phase 2, so the next call sends STX and the payload.
            PhaseIndex += 1;
        }

        /// <summary>
        /// The second output phase serializes STX followed by the user data bytes.
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks>STX then UserData_Bytes.</remarks>
        private void WriteBytes02(Stream stream)
        {
            byte[] buff = new byte[] { 2 };                   /* STX */
            stream.Write(buff, 0, buff.Length);

            // When no bytes are stored, only the STX is sent, even if UserData_Length is nonzero.
            if (UserData_Bytes != null && UserData_Bytes.Length > 0)
            {
                stream.Write(UserData_Bytes, 0, UserData_Bytes.Length);
            }

            PhaseIndex = PhaseIndex + 1;
            // Completion is marked only after the payload has been written.
            ProtocolDone = true;
        }

        #endregion

        #region Request abstract members...

        public override IInputChannel GetInputChannelStack()
        {
            // Built anew on every call, unlike the cached output handler. The reply passes through
            // the NAK monitor into a two-byte buffer and then the terminator.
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
            // Created on first use and reused on later calls.
            if (TerminatorHandler == null)
            {
                TerminatorHandler = new MessageTerminatorHandler();
            }

            return TerminatorHandler;
        }
        #endregion
    }
}
