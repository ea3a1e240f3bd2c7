/*
 * Parses the reader's reply to a user-data read over two ReadBytes calls. The first call reads a
 * two-byte frame with an ACK marker and a status byte. The second call reads the whole stream as
 * the payload and counts it as an error only when it is exactly two bytes beginning with NAK.
 * NAK_Observer then throws an ElnovexProtocolException after any phase without an ACK. The phase,
 * completion flag and Is007_Protocol copy are static and shared, so InitClass resets them before
 * each exchange.
 */
using System;
using System.Diagnostics;
using System.IO;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    using Elnovex.Uhf.Driver;

    internal class T_RESP_ReadUserDataResponse : IByteArraySerializable
    {
        private bool _isAck;

        /// <summary>
        /// Shared across instances; it goes 1 -&gt; 2 -&gt; 3 through the two phases.
        /// </summary>
        public static int ProtokolPhase = 1;

        private static bool _protocolDone = false;

        public static bool ProtocolDone
        {
            get { return _protocolDone; }

            private set { _protocolDone = value; }
        }

        public bool IsAck
        {
            get
            {
                return _isAck;
            }

            private set
            {
                _isAck = value;
            }
        }

        public char Statusnumber { get; private set; } = new char();     // one bytes hex, BIS UHF spec.

        public string Status_str { get; private set; }

        public byte[] Data { get; private set; }

        /// <summary>
        /// Copied from Controller.Is007_Protocol by both the constructor and InitClass, so creating
        /// an instance refreshes the value seen by every instance.
        /// </summary>
        private static bool _is007_Protocol = false;

        public static bool Is007_Protocol
        {
            get
            {
                return _is007_Protocol;
            }

            set
            {
                _is007_Protocol = value;
            }
        }

        #region Interface to IByteArraySerializable...
        public T_RESP_ReadUserDataResponse()
        {
            Is007_Protocol = Controller.Is007_Protocol;
        }

        public static void InitClass()
        {
            ProtokolPhase = 1;

            ProtocolDone = false;

            Is007_Protocol = Controller.Is007_Protocol;
        }

        public void ReadBytes(Stream stream)
        {
            Tracer.TraceMessDateTime(TraceEventType.Verbose
                , "T_RESP_ReadUserDataResponse"
                , "ReadBytes"
                , ""
                , "ProtokolPhase: " + ProtokolPhase
                );

            switch (ProtokolPhase)
            {
                case 1: ReadBytes01(stream);
                    break;

                case 2: ReadBytes02(stream);
                    break;

                default:
                    throw new ElnovexProtocolException(true, (int)Error.InvalidIndex);
            }

            NAK_Observer();
        }

        public void WriteBytes(Stream stream)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Utilities...

        private void ReadBytes01(Stream stream)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start
                , "T_RESP_ReadUserDataResponse"
                , "ReadBytes01"
                , ""
                );

            // The first frame is two bytes: byte 0 is compared with ACK and byte 1 is the status.
            byte[] buff = new byte[2];

            IsAck = false;

            // Read first output frame
            stream.Read(buff, 0, buff.Length);

            if (buff[0] == Constants.ACK)
            {
                IsAck = true;
            }

            Statusnumber = (char)buff[1];

            // Echo the status...
            ElnovexProtocolException ex = new ElnovexProtocolException(true, (byte)Statusnumber);
            Status_str = ex.Message;

            // Advances even without an ACK. ReadBytes then throws through NAK_Observer before any
            // data is read.
            ProtokolPhase += 1;

            if (!IsAck)
            {
                ProtocolDone = true;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop
                , "T_RESP_ReadUserDataResponse"
                , "ReadBytes01"
                , ""
                );
        }

        /// <summary>
        /// Reads the user data, or the error frame when the reader answers with NAK. The logic uses an exact number of bytes at input frame.
        /// </summary>
        /// <param name="stream"></param>
        private void ReadBytes02(Stream stream)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start
                , "T_RESP_ReadUserDataResponse"
                , "ReadBytes02"
                , ""
                );

            byte[] buff = null;

            // The count is the stream's total length, so the read covers the whole frame only when
            // the stream starts at position 0.
            int count = (int)stream.Length;

            using (MemoryStream ms = new MemoryStream())
            {
                buff = Utility.ReadBytesFromStream(stream, count);
            }

            // Data unless proven otherwise. For example, a two-byte payload whose first byte
            // equals NAK is taken as an error, with its second byte as the status.
            IsAck = true;   // We assume it's alright

            if (buff.Length == 2 && buff[0] == (byte)Constants.NAK)
            {
                IsAck = false;

                Statusnumber = (char)buff[1];

                // Echo the status...
                ElnovexProtocolException ex = new ElnovexProtocolException(true, (byte)Statusnumber);
                Status_str = ex.Message;

                ProtocolDone = true;
            }

            // Stored in both cases; after a NAK it holds the two error bytes.
            Data = buff;

            // Moves to phase 3, so another ReadBytes without InitClass throws InvalidIndex.
            ProtokolPhase += 1;
            ProtocolDone = true;

            Tracer.TraceMessDateTime(TraceEventType.Stop
                , "T_RESP_ReadUserDataResponse"
                , "ReadBytes02"
                , ""
                );
        }

        public override string ToString()
        {
            string text = "";
            text = text + "User_Data: |" + Tracer.ByteArrayToStringLineBreak(true, Data);

            return text;
        }
        #endregion

        /// <summary>
        /// Called by ReadBytes after each phase; throws with the stored status byte whenever IsAck
        /// is false.
        /// </summary>
        public void NAK_Observer()
        {
            if (!IsAck)
            {
                throw new ElnovexProtocolException(true, (byte)Statusnumber);
            }
        }
    }
}
