/*
 * Adds and strips the configured message terminator. It can be a KERMIT CRC-16, a line feed and
 * carriage return pair, or a one-byte XOR checksum. Send appends the terminator computed over the
 * outgoing bytes and passes the result to NextChannel. Receive recomputes the terminator over the
 * incoming frame, traces a warning when the trailing bytes differ, and forwards the frame without
 * its terminator to PreviousChannel. The type is read from Configuration on each call, and some
 * frames under the 007 protocol or async scan mode skip terminator handling.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using Classless.Hasher;
namespace Elnovex.Uhf.Driver.Communication
{
    internal class MessageTerminatorHandler : IInputChannel, IOutputChannel
    {
        public MessageTerminatorHandler()
        {
            this.PreviousChannel = null;
            this.NextChannel = null;
        }

        public IInputChannel PreviousChannel { get; set; }

        public IOutputChannel NextChannel { get; set; }

        public RecBufferState Receive(byte[] data)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "MessageTerminatorHandler", "Receive", "");

            var ret_Rec = new RecBufferState();

            /// IMPORTANT:
            /// when BIS U 6013/6014 module is connected to the PC through a Gateway (BIS M-350-008-MC virtual com port)
            /// the NAK byte sent by the module come alone into the DataReceivedEventArgs event
            /// the NAK is the third byte received after the string: 02 00 00
            /// so when reading the NAK by the connection in question we cannot check the additional two bytes received:
            /// CRC  or  LR LF
            if (Controller.Is007_Protocol && data.Length == 2)
            {
                // This returns before the length check and terminator comparison, so a two-byte
                // 007 chunk is never validated or stripped.
                this.PreviousChannel.Receive(data);
                return ret_Rec;
            }

            ///
            /// In case of asynchronous scan, the bytes number can be variable(it will be minimum 5 bytes), so it won't fit the configured terminator value!
            /// The configured terminator will be wrongfully announced(if different to new displayed one).
            /// the valid way is to take off 2 bytes for the CRC terminator(2bytes CRC) or LF + CR = 2 bytes
            if (Controller.IsBIS_U_61xx_Connected && Controller.IsBIS_U_61xx_AsyncMode)
            {
                // In async scan mode, chunks longer than two bytes skip the check and keep their
                // terminator bytes; chunks of two bytes or fewer fall through to the normal path.
                if (data.Length > 2)
                {
                    this.PreviousChannel.Receive(data);
                    return ret_Rec;
                }
            }

            // Two is the default and covers both Crc16 and LFCR; only BCC uses one byte.
            int terminatorBytesCount_i = 2;

            switch (Configuration.Instance.MessageTerminatorType)
            {
                case Parameters.Normal.MessageTerminatorTypeEnum.LFCR:
                    terminatorBytesCount_i = 2;
                    break;

                case Parameters.Normal.MessageTerminatorTypeEnum.BCC:
                    terminatorBytesCount_i = 1;
                    break;
            }

            // A chunk shorter than its terminator has no payload to forward. For example, a
            // one-byte chunk under Crc16 throws here.
            if (
                data == null ||
                data.Length < terminatorBytesCount_i)
            {
                string s = "throw InvalidOperationException()";
                Tracer.TraceMessDateTime(TraceEventType.Warning, "MessageTerminatorHandler", "Receive", "", s);
                throw new InvalidOperationException();
            }

            var dataLength = 0;
            if (data != null)
            {
                dataLength = data.Length;
            }

            // calculate terminator bytes
            byte[] dataBytes = null;

            switch (Configuration.Instance.MessageTerminatorType)
            {
                case Parameters.Normal.MessageTerminatorTypeEnum.Crc16:
                    Crc crcObj = new Crc(CrcParameters.GetParameters(CrcStandard.KERMIT));
                    // The CRC covers everything except the last two bytes, which are the received
                    // CRC itself, and is reversed to the order in which Send appends it.
                    dataBytes = crcObj.ComputeHash(data, 0, dataLength - terminatorBytesCount_i);
                    Array.Reverse(dataBytes);
                    break;

                case Parameters.Normal.MessageTerminatorTypeEnum.LFCR:
                    dataBytes = terminatorLine;
                    break;

                case Parameters.Normal.MessageTerminatorTypeEnum.BCC:
                    dataBytes = new byte[1];
                    // For data 01 02 03 00, the XOR of the first three bytes is 00, which equals
                    // the last byte, so the frame passes.
                    dataBytes[0] = CalculateBCC(data, data.Length - terminatorBytesCount_i);
                    break;

                default:
                    string s = "throw 2InvalidOperationException()";
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "MessageTerminatorHandler", "Receive", "", s);
                    throw new InvalidOperationException();
            }

            // check terminator bytes
            bool termBytesEqual = false;

            // termBytesEqual becomes true when the trailing bytes differ from the expected ones;
            // its only use is to select the warning trace below.
            if (dataBytes.Length >= 2)
            {
                if (data[dataLength - 2] != dataBytes[0] ||
                    data[dataLength - 1] != dataBytes[1])
                {
                    termBytesEqual = true;
                }
            }

            if (dataBytes.Length == 1)
            {
                if (data[dataLength - 1] != dataBytes[0])
                {
                    termBytesEqual = true;
                }
            }

            // A mismatch is traced, and the frame is still forwarded below.
            if (termBytesEqual)
            {
                string s = "unavailable terminators: ";
                byte b;

                s += "0x";
                b = data[dataLength - 2];
                s += b.ToString("X", CultureInfo.InvariantCulture).PadLeft(2, '0');
                s += ", ";
                s += "0x";
                b = data[dataLength - 1];
                s += b.ToString("X", CultureInfo.InvariantCulture).PadLeft(2, '0');
                s += ", ";

                s += "expected terminator: ";

                s += "0x";
                b = dataBytes[0];
                s += b.ToString("X", CultureInfo.InvariantCulture).PadLeft(2, '0');
                s += ", ";

                if (dataBytes.Length > 1)
                {
                    s += "0x";
                    b = dataBytes[1];
                    s += b.ToString("X", CultureInfo.InvariantCulture).PadLeft(2, '0');
                    s += ", ";
                }

                s += "byte array: ";
                foreach (byte i in data)
                {
                    s += "0x";
                    s += i.ToString("X", CultureInfo.InvariantCulture).PadLeft(2, '0');
                    s += ", ";
                }

                s += ", throw 3InvalidOperationException()";

                Tracer.TraceMessDateTime(TraceEventType.Warning, "MessageTerminatorHandler", "Receive", "", s);
            } // unavailable terminators

            if (this.PreviousChannel != null)
            {
                // This strips the terminator: under Crc16 a 10-byte frame yields 8 bytes of
                // payload.
                var output = new byte[dataLength - terminatorBytesCount_i];
                Array.Copy(data, output, dataLength - terminatorBytesCount_i);
                this.PreviousChannel.Receive(output);
            }
            else
            {
                Tracer.TraceMessDateTime(TraceEventType.Warning, "MessageTerminatorHandler", "Receive", "", "PreviousChannel == null");
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "MessageTerminatorHandler", "Receive", "");
            return ret_Rec;
        }

        /// <summary>
        /// Returns the XOR of the first count bytes, stopping early at the end of the array. A
        /// one-element array returns its single byte whatever count is, so a one-byte BCC frame
        /// compares equal to itself. The XOR of bytes stays within 0 to 255, so Convert.ToByte
        /// cannot overflow. The result is also stored in the static BCCChecksum, which all
        /// instances share.
        /// </summary>
        private byte CalculateBCC(byte[] _input_byte_array, int count)
        {
            int _xor = 0;

            if (_input_byte_array.Length == 1)
            {
                return _input_byte_array[0];
            }

            for (int index_i = 0; ((index_i >= 0) && (index_i < _input_byte_array.Length)); index_i++)
            {
                if ((index_i) >= count)
                {
                    break;
                }
                _xor = _xor ^ (int)_input_byte_array[index_i];
            }
            MessageTerminatorHandler.BCCChecksum = Convert.ToByte(_xor);
            return MessageTerminatorHandler.BCCChecksum;
        }
        /// <summary>
        /// Appends the terminator computed over the whole message and sends the result, for example
        /// 01 02 under BCC becomes 01 02 03. When NextChannel is null the terminator is still
        /// computed, but nothing is sent.
        /// </summary>
        public void Send(byte[] data)
        {
            byte[] dataBytes = null;

            Tracer.TraceMessDateTime(TraceEventType.Start, "MessageTerminatorHandler", "Send", "");

            switch (Configuration.Instance.MessageTerminatorType)
            {
                case Parameters.Normal.MessageTerminatorTypeEnum.Crc16:
                    Crc crcObj = new Crc(CrcParameters.GetParameters(CrcStandard.KERMIT));
                    // Unlike Receive, nothing is excluded here, because the message does not yet
                    // carry a CRC.
                    dataBytes = crcObj.ComputeHash(data, 0, data.Length);
                    Array.Reverse(dataBytes);
                    break;

                case Parameters.Normal.MessageTerminatorTypeEnum.LFCR:
                    dataBytes = terminatorLine;
                    break;

                case Parameters.Normal.MessageTerminatorTypeEnum.BCC:
                    dataBytes = new byte[1];
                    dataBytes[0] = this.CalculateBCC(data, data.Length);
                    break;

                default:
                    string s = "throw InvalidOperationException()";
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "MessageTerminatorHandler", "Send", "", s);
                    throw new InvalidOperationException();
            }

            if (this.NextChannel != null)
            {
                // Under 007 a lone 0x02 byte goes out bare, with no terminator added.
                if (Controller.Is007_Protocol && data.Length == 1 && data[0] == 0x02)
                {
                    this.NextChannel.Send(data);
                }
                else
                {
                    var output = new byte[data.Length + dataBytes.Length];
                    Array.Copy(data, output, data.Length);
                    Array.Copy(dataBytes, 0, output, data.Length, dataBytes.Length);
                    this.NextChannel.Send(output);
                }
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "MessageTerminatorHandler", "Send", "");
        }

        /// <summary>
        /// Send and Receive both use this array for LFCR mode.
        /// </summary>
        private static readonly byte[] terminatorLine =
        {
            Convert.ToByte('\n'),
            Convert.ToByte('\r')
        };

        /// <summary>
        /// Holds the last BCC computed by any instance.
        /// </summary>
        private static byte BCCChecksum = 0;
    }
}
