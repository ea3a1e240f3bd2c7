/*
 * Collects incoming chunks in a memory stream until a set byte count is reached, then hands the
 * whole block to PreviousChannel and starts over. A block that goes past the size is discarded,
 * unless the async scan flags on Controller are set; in that case it is forwarded as it is. When
 * PreviousChannel throws on a four-byte block, EventCounter_i lets a limited run of failures be
 * absorbed. After that the buffer is cleared and the exception is rethrown. The streams are
 * released through Dispose or the finalizer.
 */
namespace Elnovex.Uhf.Driver.Communication
{
    using System;
    using System.Diagnostics;
    using System.IO;

    internal class FixedSizeResponseBuffer : IInputChannel
    {
        /// <summary>
        /// size is the exact byte count of one complete block; the failure counter starts at zero.
        /// </summary>
        public FixedSizeResponseBuffer(int size)
        {
            this.Size_i = size;
            this.EventCounter_i = 0;
        }

        ~FixedSizeResponseBuffer()
        {
            this.Dispose(false);
        }

        public IInputChannel PreviousChannel { get; set; }

        public RecBufferState Receive(byte[] data)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "FixedSizeResponseBuffer", "Receive", "");

            var ret_Rec = new RecBufferState();

            this.Buffer_ms.Write(data, 0, data.Length);

            string msg = "_size: ";
            msg += this.Size_i.ToString();
            msg += ",_buffer.Length: ";
            msg += this.Buffer_ms.Length.ToString();
            msg += ",_data.Length: ";
            msg += data.Length.ToString();

            // With size 4, chunks of 2 then 2 reach a length of exactly 4 and are forwarded once.
            // Chunks of 3 then 3 reach 6, which goes past the size.
            if (this.Buffer_ms.Length >= this.Size_i)
            {
                if (this.PreviousChannel != null)
                {
                    try
                    {
                        Tracer.TraceMessDateTime(TraceEventType.Verbose, "FixedSizeResponseBuffer", "Receive", "", "_bufferToCheck.Write");
                        this.Buffer_ms_ToCheck.Write(data, 0, data.Length);

                        // An exact length is the normal case. A successful forward also resets the
                        // failure counter.
                        if (this.Buffer_ms.Length == this.Size_i)
                        {
                            Tracer.TraceMessDateTime(TraceEventType.Verbose, "FixedSizeResponseBuffer", "Receive", "", "PreviousChannel.Receive");
                            this.PreviousChannel.Receive(this.Buffer_ms.ToArray());
                            this.EventCounter_i = 0;
                        }
                        else
                        {
                            // A block longer than the size is forwarded only in async scan mode.
                            // Otherwise it is only traced and then discarded by the reset below.
                            if (Controller.IsBIS_U_61xx_Connected && Controller.IsBIS_U_61xx_AsyncMode)
                            {
                                Tracer.TraceMessDateTime(TraceEventType.Verbose, "FixedSizeResponseBuffer", "Receive", "", "PreviousChannel.Receive - Async Scan");
                                this.PreviousChannel.Receive(this.Buffer_ms.ToArray());
                                this.EventCounter_i = 0;
                            }
                            else
                            {
                                Tracer.TraceMessDateTime(TraceEventType.Verbose, "FixedSizeResponseBuffer", "Receive", "", "_buffer.Length > _size");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        msg += ",_eventCounter: ";
                        msg += this.EventCounter_i.ToString();
                        msg += ",catch exception: ";
                        msg += ex.Message;

                        Tracer.TraceMessDateTime(TraceEventType.Verbose, "FixedSizeResponseBuffer", "Receive", "", "_size == 4 && _eventCounter < 26");
                        this.Buffer_ms_ToCheck = new MemoryStream();

                        // With size 4, up to 26 failures in a row are absorbed (counter values 0
                        // to 25), and the 27th is rethrown. An absorbed failure falls through to
                        // the reset after the try, so the failed block is discarded.
                        if (this.Size_i == 4 && this.EventCounter_i < 26)
                        {
                            this.EventCounter_i++;
                        }

                        else
                        {
                            msg += ",throw Exception: ";
                            msg += ex.Message;
                            Tracer.TraceMessDateTime(TraceEventType.Warning, "FixedSizeResponseBuffer", "Receive", "", msg);
                            // Clearing the stream before the rethrow keeps the next receive from
                            // starting with the failed bytes.
                            this.Buffer_ms = new MemoryStream();
                            throw;
                        } // _size == 4 && _eventCounter < 26
                    }
                    finally
                    {
                        this.Buffer_ms_ToCheck = new MemoryStream();
                    }
                }
                else
                {
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "FixedSizeResponseBuffer", "Receive", "", "PreviousChannel == null");
                } // _previousChannel != null

                // This runs after every block that reaches the size, so between calls the stream
                // holds only the bytes of an unfinished block.
                this.Buffer_ms = new MemoryStream();
            }
            else
            {
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "FixedSizeResponseBuffer", "Receive", "", "_buffer.Length < _size");
            } // _buffer.Length >= _size

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "FixedSizeResponseBuffer", "Receive", "", msg);

            Tracer.TraceMessDateTime(TraceEventType.Stop, "FixedSizeResponseBuffer", "Receive", "");
            return ret_Rec;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Disposed_b makes a second call do nothing, for example an explicit Dispose followed
            // by the finalizer.
            if (!this.Disposed_b)
            {
                if (disposing)
                {
                    this.Buffer_ms.Dispose();
                }

                if (this.Buffer_ms != null) this.Buffer_ms.Dispose();
                if (this.Buffer_ms_ToCheck != null) this.Buffer_ms_ToCheck.Dispose();

                this.Disposed_b = true;
            }
        }

        private bool Disposed_b;

        private MemoryStream Buffer_ms = new MemoryStream();
        private MemoryStream Buffer_ms_ToCheck = new MemoryStream();
        private int Size_i;

        /// <summary>
        /// Counts failures of PreviousChannel on four-byte blocks since the last successful
        /// forward.
        /// </summary>
        private int EventCounter_i;
    }
}
