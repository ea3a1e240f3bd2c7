/*
 * Parses the reader's reply to an EPC read over two ReadBytes calls. The first call reads a
 * two-byte frame (ACK flag and status byte) and advances the shared phase. The second call reads
 * either an ACK followed by a one-digit head index, a two-digit byte count and the remaining ID
 * bytes, or a non-ACK byte followed by a status number. After each phase NAK_Observer throws an
 * ElnovexProtocolException if no ACK was seen. Phase, completion flag, head index and byte count
 * are static and shared by all instances, so InitClass runs before each exchange; IsAck, the
 * status and the ID bytes belong to the instance.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    using Elnovex.Uhf.Driver;

    internal class T_RESP_ReadEPC : IByteArraySerializable
    {
        private bool _isAck;

        /// <summary>
        /// Static, so every instance sees the same phase. It goes from 1 to 2 after phase one and
        /// is left at 2 by phase two.
        /// </summary>
        public static int ProtokolPhase = 1;

        /// <summary>
        /// Set when phase one ends without an ACK or when phase two returns; only InitClass clears
        /// it.
        /// </summary>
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

        /// <summary>
        /// Holds the raw status byte as a char. When phase two succeeds it keeps the value read in
        /// phase one.
        /// </summary>
        public char Statusnumber { get; private set; } = new char();     // one bytes hex, BIS UHF spec.

        public string Status_str { get; private set; }

        public byte[] ID_Bytes { get; private set; }

        /// <summary>
        /// The backing field is passed straight to uint.TryParse as its out target, which stores 0
        /// when the text does not parse.
        /// </summary>
        private static uint _headIndex = 0;

        public static uint HeadIndex
        {
            get
            {
                return _headIndex;
            }

            private set
            {
                _headIndex = value;
            }
        }

        private static uint _numberOfBytes = 0;

        public static uint NumberOfBytes
        {
            get
            {
                return _numberOfBytes;
            }

            private set
            {
                _numberOfBytes = value;
            }
        }

        #region Interface to IByteArraySerializable...
        /// <summary>
        /// Resets the phase and completion flag but leaves HeadIndex and NumberOfBytes at their
        /// last values until the next successful phase two.
        /// </summary>
        public static void InitClass()
        {
            ProtokolPhase = 1;

            ProtocolDone = false;
        }

        public void ReadBytes(Stream stream)
        {
            Tracer.TraceMessDateTime(TraceEventType.Verbose
                , "T_RESP_ReadEPC"
                , "ReadBytes"
                , ""
                , "ProtokolPhase: " + ProtokolPhase
                );

            // Any phase value other than 1 or 2 throws InvalidIndex.
            switch (ProtokolPhase)
            {
                case 1: ReadBytes01(stream);
                    break;

                case 2: ReadBytes02(stream);
                    break;

                default:
                    throw new ElnovexProtocolException(true, (int)Error.InvalidIndex);
            }

            // This runs after every phase. It throws when the phase ended without an ACK, so a
            // refusal reaches the caller as a ElnovexProtocolException carrying the reader's
            // status.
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
                , "T_RESP_ReadEPC"
                , "ReadBytes01"
                , ""
                );

            string text = "";

            // Frame one is exactly two bytes: byte 0 is compared with ACK and byte 1 is the
            // status.
            byte[] buff = new byte[2];

            IsAck = false;

            // Read first output frame
            stream.Read(buff, 0, buff.Length);

            if (buff[0] == Constants.ACK)
            {
                IsAck = true;
            }

            text += "IsAck: " + IsAck;

            // The status text comes from the message of an exception built from the status byte.
            // That exception is never thrown here; it only supplies Status_str and the trace text.
            Statusnumber = (char)buff[1];

            // Echo the status...
            ElnovexProtocolException ex = new ElnovexProtocolException(true, (byte)Statusnumber);
            Status_str = ex.Message;

            text += ", Status: " + Status_str;

            Tracer.TraceMessDateTime(TraceEventType.Verbose
                , "T_RESP_ReadEPC"
                , "ReadBytes01"
                , ""
                , text
                );

            // The phase advances even after a NAK. ReadBytes then throws through NAK_Observer, so
            // phase two is never reached for that reply.
            ProtokolPhase += 1;

            if (!IsAck)
            {
                ProtocolDone = true;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop
                , "T_RESP_ReadEPC"
                , "ReadBytes01"
                , ""
                );
        }

        private void ReadBytes02(Stream stream)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start
                , "T_RESP_ReadEPC"
                , "ReadBytes02"
                , ""
                );

            string text = "";

            byte[] buff = new byte[0];

            // Cleared first, so the non-ACK branch below leaves IsAck false and NAK_Observer
            // throws.
            IsAck = false;

            // Read second output frame: "<Space>" or "Statusnumber"
            buff = new byte[1];

            stream.Read(buff, 0, buff.Length);

            if (buff[0] == Constants.ACK)
            {
                IsAck = true;
            }
            else
            {
                // Read Statusnumber
                stream.Read(buff, 0, buff.Length);

                Statusnumber = (char)buff[0];

                ProtocolDone = true;

                // Echo the status...
                ElnovexProtocolException ex = new ElnovexProtocolException(true, (byte)Statusnumber);

                text += "IsAck: " + IsAck;

                Status_str = ex.Message;

                text += ", Status: " + Status_str;

                Tracer.TraceMessDateTime(TraceEventType.Information
                    , "T_RESP_ReadEPC"
                    , "ReadBytes02"
                    , ""
                    , text
                    );

                return;
            }

            text += "IsAck: " + IsAck;

            buff = new byte[1];
            stream.Read(buff, 0, buff.Length);
            // Example: after the ACK, the bytes "1" then "12" give HeadIndex 1 and NumberOfBytes
            // 12. A non-digit byte gives 0.
            uint.TryParse(Encoding.ASCII.GetString(buff), NumberStyles.Integer, CultureInfo.InvariantCulture, out _headIndex);

            text += ", HeadIndex: " + _headIndex;

            buff = new byte[2];
            stream.Read(buff, 0, buff.Length);
            uint.TryParse(Encoding.ASCII.GetString(buff), NumberStyles.Integer, CultureInfo.InvariantCulture, out _numberOfBytes);

            text += ", NumberOfBytes: " + _numberOfBytes;

            byte[] id_bytes = null;
            // Stream.Length is the total length, not what remains. CopyTo then takes every byte
            // after the count field, so NumberOfBytes is only recorded and does not limit the ID
            // bytes.
            if (stream.Length > 0)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    stream.CopyTo(ms);
                    id_bytes = ms.ToArray();
                }
            }
            else
            {
                id_bytes = new byte[0];
            }

            ID_Bytes = id_bytes;

            text = text + "|ID_Bytes: |" + Tracer.ByteArrayToStringLineBreak(true, ID_Bytes);

            Tracer.TraceMessDateTime(TraceEventType.Verbose
                , "T_RESP_ReadEPC"
                , "ReadBytes02"
                , ""
                , text
                );

            // ProtokolPhase is not advanced here, so another ReadBytes without InitClass runs
            // phase two again.
            ProtocolDone = true;

            Tracer.TraceMessDateTime(TraceEventType.Stop
                , "T_RESP_ReadEPC"
                , "ReadBytes02"
                , ""
                );
        }

        public override string ToString()
        {
            string text = "";
            text = text + "EPC ID: |" + Tracer.ByteArrayToStringLineBreak(true, ID_Bytes);

            return text;
        }
        #endregion

        /// <summary>
        /// Called by ReadBytes after each phase; throws with the current status byte whenever IsAck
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
