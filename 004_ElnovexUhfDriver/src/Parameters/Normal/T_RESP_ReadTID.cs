/*
 * Parses the reader's reply to a TID read over two ReadBytes calls, using the same frame layout as
 * the EPC reply. Phase one reads an ACK flag and a status byte. Phase two reads either an ACK with
 * a one-digit head index, a two-digit count and the remaining ID bytes, or a non-ACK byte followed
 * by a status number. NAK_Observer runs after every phase and throws an ElnovexProtocolException
 * when no ACK was recognised. The phase counter, completion flag, head index and byte count are
 * static and shared across instances, so InitClass resets them before each exchange.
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

    internal class T_RESP_ReadTID : IByteArraySerializable
    {
        private bool _isAck;

        /// <summary>
        /// Shared by all instances. Phase one moves it from 1 to 2; phase two does not change it.
        /// </summary>
        public static int ProtokolPhase = 1;

        /// <summary>
        /// Set by a NAK in phase one or at the end of phase two; reset only by InitClass.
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
        /// Raw status byte kept as a char. A successful phase two keeps the value read in phase
        /// one.
        /// </summary>
        public char Statusnumber { get; private set; } = new char();     // one bytes hex, BIS UHF spec.

        public string Status_str { get; private set; }

        public byte[] ID_Bytes { get; private set; }

        /// <summary>
        /// Used directly as the out argument of uint.TryParse, so an unparsable head digit leaves 0
        /// here.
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
        /// Resets only the phase and completion flag. HeadIndex and NumberOfBytes keep their
        /// previous values until phase two parses new ones.
        /// </summary>
        public static void InitClass()
        {
            ProtokolPhase = 1;

            ProtocolDone = false;
        }

        public void ReadBytes(Stream stream)
        {
            Tracer.TraceMessDateTime(TraceEventType.Verbose
                , "T_RESP_ReadTID"
                , "ReadBytes"
                , ""
                , "ProtokolPhase: " + ProtokolPhase
                );

            // Phases other than 1 and 2 throw InvalidIndex.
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
                , "T_RESP_ReadTID"
                , "ReadBytes01"
                , ""
                );

            string text = "";

            // The first frame is two bytes: an ACK marker, then the status byte.
            byte[] buff = new byte[2];

            IsAck = false;

            // Read first output frame
            stream.Read(buff, 0, buff.Length);

            if (buff[0] == Constants.ACK)
            {
                IsAck = true;
            }

            text += "IsAck: " + IsAck;

            Statusnumber = (char)buff[1];

            // Echo the status...
            ElnovexProtocolException ex = new ElnovexProtocolException(true, (byte)Statusnumber);
            Status_str = ex.Message;

            text += ", Status: " + Status_str;

            Tracer.TraceMessDateTime(TraceEventType.Verbose
                , "T_RESP_ReadTID"
                , "ReadBytes01"
                , ""
                , text
                );

            // Advanced even without an ACK. NAK_Observer then throws, ending the exchange before
            // phase two.
            ProtokolPhase += 1;

            if (!IsAck)
            {
                ProtocolDone = true;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop
                , "T_RESP_ReadTID"
                , "ReadBytes01"
                , ""
                );
        }

        private void ReadBytes02(Stream stream)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start
                , "T_RESP_ReadTID"
                , "ReadBytes02"
                , ""
                );

            string text = "";

            byte[] buff = new byte[0];

            // Starts false so that any path other than a received ACK makes NAK_Observer throw.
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
                    , "T_RESP_ReadTID"
                    , "ReadBytes02"
                    , ""
                    , text
                    );

                return;
            }

            text = text + "IsAck: " + IsAck;

            buff = new byte[1];
            stream.Read(buff, 0, buff.Length);
            // Example: the digit "0" then "08" give HeadIndex 0 and NumberOfBytes 8. Text that is
            // not digits yields 0.
            uint.TryParse(Encoding.ASCII.GetString(buff), NumberStyles.Integer, CultureInfo.InvariantCulture, out _headIndex);

            text = text + ", HeadIndex: " + _headIndex;

            buff = new byte[2];
            stream.Read(buff, 0, buff.Length);
            uint.TryParse(Encoding.ASCII.GetString(buff), NumberStyles.Integer, CultureInfo.InvariantCulture, out _numberOfBytes);

            text = text + ", NumberOfBytes: " + _numberOfBytes;

            byte[] id_bytes = null;
            // The check uses the stream's total length. CopyTo takes everything after the count
            // field, whatever NumberOfBytes says.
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
                , "T_RESP_ReadTID"
                , "ReadBytes02"
                , ""
                , text
                );

            // ProtokolPhase stays at 2, so a repeated ReadBytes without InitClass parses phase two
            // again.
            ProtocolDone = true;

            Tracer.TraceMessDateTime(TraceEventType.Stop
                , "T_RESP_ReadTID"
                , "ReadBytes02"
                , ""
                );
        }

        public override string ToString()
        {
            string text = "";
            text += "EPC ID: |" + Tracer.ByteArrayToStringLineBreak(true, ID_Bytes);

            return text;
        }
        #endregion

        /// <summary>
        /// Runs after each phase and converts a missing ACK into an exception carrying the status
        /// byte.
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
