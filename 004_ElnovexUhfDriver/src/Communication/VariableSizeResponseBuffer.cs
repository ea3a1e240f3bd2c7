/*
 * Collects reply bytes across Receive calls until a whole frame is buffered, then passes the frame
 * to PreviousChannel and starts a new buffer. The frame length comes from a big-endian length
 * field at a fixed offset plus a fixed count of extra bytes. In 007 mode, for the listed reading
 * requests, it comes instead from the Controller.ExpectedPackLength value that
 * CommunicationController stores while framing. Each call reports the expected and buffered sizes
 * to its caller, and CommunicationController uses them for its NAK check.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Elnovex.Uhf.Driver.Communication
{
    internal class VariableSizeResponseBuffer : IInputChannel, IDisposable
    {
        /// <summary>
        /// Layout of the length field: the offset of its first byte, its width in bytes, and the
        /// bytes added to its value to get the full frame length.
        /// </summary>
        private int LengthField_Pos = 0;
        private int LengthField_BytesCount = 0;
        private int AdditionalBytesCount = 0;

        /// <summary>
        /// Expected frame length, or -1 while it is not yet known; writes go through LockLength.
        /// </summary>
        private int Length
        {
            get
            {
                return _length;
            }
            set
            {
                lock (LockLength)
                {
                    _length = value;
                }
            }
        }

        private readonly object LockLength = new object();
        private int _length = -1;

        /// <summary>
        /// Holds the bytes received since the last complete frame; it is replaced by a new stream
        /// once a frame is handed on.
        /// </summary>
        private MemoryStream REC_Buffer = new MemoryStream();

        private bool disposed;

        public VariableSizeResponseBuffer(int lengthBytesPos, int lengthBytesCount, int additionalBytesCount)
        {
            
            // The constructor arguments fill in the length-field layout; PreviousChannel stays
            // null until something links this buffer to the next stage.
            PreviousChannel = null;
            LengthField_Pos = lengthBytesPos;
            LengthField_BytesCount = lengthBytesCount;
            AdditionalBytesCount = additionalBytesCount;
        }

        ~VariableSizeResponseBuffer()
        {
            Dispose(disposing: false);
        }

        public IInputChannel PreviousChannel { get; set; }

        public RecBufferState Receive(byte[] data)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "VariableSizeResponseBuffer", "Receive", "");
            RecBufferState ValueList = new RecBufferState();
            string msg = "", TermsText = "";

            // Null or empty input changes nothing and reports both sizes as 0.
            if (null == data || 0 == data.Length)
            {
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "VariableSizeResponseBuffer", "Receive", "", "Empty data buffer");
                return ValueList;
            }

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "VariableSizeResponseBuffer", "Receive", "", "#0a. data.Length: " + data.Length.ToString());

            // New bytes are appended before any length check, so the length field itself may
            // arrive split across chunks.
            REC_Buffer.Write(data, 0, data.Length);
            var responseBytes = REC_Buffer.ToArray();

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "VariableSizeResponseBuffer", "Receive", "",
              "#0b. responseBytes.Length: " + responseBytes.Length.ToString()
              + ", Controller.Is007_Protocol: " + Controller.Is007_Protocol.ToString()
              + ", Controller.CurrentRequestTypeName: " + Controller.CurrentRequestTypeName);

            // In 007 mode, for these request types, the length set by CommunicationController from
            // the frame header replaces the current value on every call.
            if (Controller.Is007_Protocol)
            {
                if (Controller.CurrentRequestTypeName == "Scan"
                     || Controller.CurrentRequestTypeName == "ReadTag"
                     || Controller.CurrentRequestTypeName == "ReadParameter"
                     || Controller.CurrentRequestTypeName == "T_REQ_ReadUserData"
                     || Controller.CurrentRequestTypeName == "T_REQ_ReadEPC"
                     || Controller.CurrentRequestTypeName == "T_REQ_ReadTID")
                {
                    Length = Controller.ExpectedPackLength;
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "VariableSizeResponseBuffer", "Receive", "", 
                        "#0c. responseBytes.Length: " + responseBytes.Length.ToString() 
                        + ", Length: " + Length.ToString());
                }
            }

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "VariableSizeResponseBuffer", "Receive", "", 
                "#1. Controller.Is007_Protocol: " + Controller.Is007_Protocol.ToString()
                + ", Length: " + Length.ToString());

            // The length field is read only while the length is unknown, and only once enough
            // bytes are buffered to cover it; until then Length stays -1. Example: offset 1, width
            // 2, extra 3, and bytes 00 05 at positions 1 and 2 give 5 + 3 = 8.
            if (-1 == Length)
            {
                TermsText += "lengthBytesPos: ";
                TermsText += LengthField_Pos.ToString("D", CultureInfo.InvariantCulture);
                TermsText += ", lengthBytesLength: ";
                TermsText += LengthField_BytesCount.ToString("D", CultureInfo.InvariantCulture);
                
                int length = Length;
                if (REC_Buffer.Length >= (LengthField_Pos + LengthField_BytesCount))
                {
                    length = 0;
                    for (var i = LengthField_Pos; i < LengthField_Pos + LengthField_BytesCount; i++)
                    {
                        length <<= 8;
                        length += responseBytes[i];
                    }
                
                    length += AdditionalBytesCount;
                }
                Length = length;
                TermsText += ", Length val: " + Length.ToString("D", CultureInfo.InvariantCulture);
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "VariableSizeResponseBuffer", "Receive", "", "#2. mine out the frame length from length field bytes, " + TermsText);
            }

            TermsText += ", frame Length: ";
            TermsText += Length.ToString("D", CultureInfo.InvariantCulture); 
            TermsText += ", buffer Length: ";
            TermsText += REC_Buffer.Length.ToString("D", CultureInfo.InvariantCulture);
            // FrameSize is reported as 0 while the length is unknown. BufferSize includes the
            // bytes of a frame completed in this call, because the buffer is replaced only
            // afterwards.
            if (Length > -1)
            {
                ValueList.FrameSize = Length;
            }
            else
            {
                ValueList.FrameSize = 0;
            }
            ValueList.BufferSize = REC_Buffer.Length;
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "VariableSizeResponseBuffer", "Receive", "", 
                "#3. Length: " + Length.ToString()
                + ", result.FrameSize: " + ValueList.FrameSize.ToString());

            // Once at least Length bytes are buffered, the whole buffer, including any bytes past
            // Length, goes on as one frame.
            if (Length > -1 && REC_Buffer.Length >= Length)
            {
                if (PreviousChannel != null)
                {
                    msg = "processed frame, ";
                    msg += TermsText;
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "VariableSizeResponseBuffer", "Receive", "", msg);
                    PreviousChannel.Receive(REC_Buffer.ToArray());
                    // Length returns to -1 only when a previous channel took the frame; otherwise
                    // it keeps its value.
                    Length = -1;
                }
                else
                {
                    msg = "PreviousChannel == null";
                    msg += TermsText;
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "VariableSizeResponseBuffer", "Receive", "", msg);
                }

                // The buffer is replaced whether or not the frame was delivered.
                REC_Buffer = new System.IO.MemoryStream();
            }
            else
            {
                // Fewer bytes than needed are kept until the next chunk arrives.
                msg = "fragmented frame, ";
                msg += TermsText;
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "VariableSizeResponseBuffer", "Receive", "", msg);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "VariableSizeResponseBuffer", "Receive", "");
            return ValueList;
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Only the disposed flag is set; the buffer stream is left as it is.
            if (!disposed)
            {
                disposed = true;
            }
        }
    }
}
