/*
 * Base for a byte transport: subclasses supply Send, Open, Close and Dispose, and push every
 * received chunk into RaiseBytesReceived. Normally each chunk is raised as the BytesReceived
 * event. While ShakeHands runs, chunks are collected in responseBuffer and compared with fixed
 * reply patterns, and a match releases waitHandle so the waiting handshake can continue.
 * ShakeHands sends the baud search pattern; if the reply shows an asynchronous scan still running,
 * it sends the matching stop pattern and waits for the acknowledge.
 */
namespace Elnovex.Uhf.Driver.Communication
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;

    internal abstract class TransportChannel : ITransportChannel
    {
        protected TransportChannel()
        {
        }

        public event EventHandler<BytesReceivedEventArgs> BytesReceived;
        public event EventHandler<Proto_007_Detected_EventArgs> Proto_007_Detected;
        public event EventHandler<AsyncCompletedEventArgs> Disconnected;

        private ConnectionStateEnum state;

        /// <summary>
        /// 17 is only the initial capacity, and the queue grows. A pattern matches only when the
        /// whole collected content equals it, so extra stray bytes prevent a match until the wait
        /// times out.
        /// </summary>
        private Queue<byte> responseBuffer = new Queue<byte>(17);
        /// <summary>
        /// Created unsignalled. ShakeHands resets it before each send, and the receive side sets it
        /// when a matching reply arrives.
        /// </summary>
        protected ManualResetEvent waitHandle = new ManualResetEvent(false);

        private bool isShakingHands;

        protected void RaiseBytesReceived(Exception ex, byte[] data)
        {
            // A null chunk is dropped without a trace in both modes.
            if (data == null)
            {
                return;
            }

            // isShakingHands is true only while ShakeHands runs, and it decides where the bytes
            // go.
            if (this.isShakingHands)
            {
                if (ex != null)
                {
                    // A receive error during the handshake is thrown as TimeoutException to the
                    // caller of RaiseBytesReceived, not to ShakeHands.
                    string s = "throw TimeoutException(), " + "ex:" + ex.Message;
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "TransportChannel", "RaiseBytesReceived", "", s);
                    throw new TimeoutException();
                }

                foreach (byte b in data)
                {
                    this.responseBuffer.Enqueue(b);
                }

                switch (this.state)
                {
                    case ConnectionStateEnum.BaudSearching:
                        // Any of four replies ends the baud search. ShakeHands then reads
                        // responseBuffer to choose the next step; for example, a reply equal to
                        // ScanAsyncRunningPatternCRC makes it send StopAsyncPatternCRC.
                        if (this.responseBuffer.SequenceEqual(Constants.BaudSearchResponsePattern))
                        {
                            Tracer.TraceMessDateTime(TraceEventType.Verbose, "TransportChannel", "RaiseBytesReceived", "", "state: BaudSearching");
                            this.waitHandle.Set();
                            return;
                        }
                        else if (this.responseBuffer.SequenceEqual(Constants.ScanAsyncRunningPatternCRC))
                        {
                            Tracer.TraceMessDateTime(TraceEventType.Verbose, "TransportChannel", "RaiseBytesReceived", "", "response: BaudSearchResponsePatternBCC");
                            this.waitHandle.Set();
                            return;
                        }
                        else if (this.responseBuffer.SequenceEqual(Constants.ScanAsyncRunningPatternLFCR))
                        {
                            Tracer.TraceMessDateTime(TraceEventType.Verbose, "TransportChannel", "RaiseBytesReceived", "", "response: BaudSearchResponsePatternBCC");
                            this.waitHandle.Set();
                            return;
                        }
                        else if (this.responseBuffer.SequenceEqual(Constants.BaudSearchResponsePatternBCC))
                        {
                            Tracer.TraceMessDateTime(TraceEventType.Verbose, "TransportChannel", "RaiseBytesReceived", "", "response: BaudSearchResponsePatternBCC");
                            // The BCC reply raises Proto_007_Detected before the wait is released,
                            // so its handlers run before ShakeHands resumes.
                            Proto_007_Detected(this, new Proto_007_Detected_EventArgs(ex, false, null, data));
                            this.waitHandle.Set();
                            return;
                        }
                        break;

                    case ConnectionStateEnum.StoppingAsyncScan:
                        // Either acknowledge form ends the stop step, so the reader may use the
                        // CRC or the LFCR terminator.
                        if (this.responseBuffer.SequenceEqual(Constants.AckCRC) || (this.responseBuffer.SequenceEqual(Constants.AckLFCR)))
                        {
                            Tracer.TraceMessDateTime(TraceEventType.Verbose, "TransportChannel", "RaiseBytesReceived", "", "state: StoppingAsyncScan");
                            this.waitHandle.Set();
                            return;
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Empty chunks are not raised; they reach the warning trace below.
                if ((this.BytesReceived != null) && (data.Length != 0))
                {
                    this.BytesReceived(this, new BytesReceivedEventArgs(ex, false, null, data));
                }
                else
                {
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "TransportChannel", "RaiseBytesReceived", "", "BytesReceived == null");
                }
            }
        }

        protected void ShakeHands()
        {
            this.isShakingHands = true;

            Tracer.TraceMessDateTime(TraceEventType.Start, "TransportChannel", "ShakeHands", "");

            try
            {
                this.state = ConnectionStateEnum.BaudSearching;

                // The buffer is cleared and the handle reset before each Send, so a reply that
                // arrives right after sending is neither lost nor mixed with an earlier one.
                this.responseBuffer.Clear();
                this.waitHandle.Reset();
                this.Send(Constants.BaudSearchPattern);
                // Blocks the caller for up to 1000 ms. A reply that matches none of the patterns
                // also ends here, because the handle is never set.
                if (!this.waitHandle.WaitOne(1000))
                {
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "TransportChannel", "ShakeHands", "",
                            "No Response for " + 1000.ToString() + "[ms]!");
                    throw new InvalidOperationException(Properties.Resources.MissedBaudSearchResponse);
                }

                // The reply that released the wait is still in responseBuffer, and it chooses the
                // follow-up step.
                if (this.responseBuffer.SequenceEqual(Constants.ScanAsyncRunningPatternCRC))
                {
                    this.state = ConnectionStateEnum.StoppingAsyncScan;

                    this.responseBuffer.Clear();
                    this.waitHandle.Reset();
                    this.Send(Constants.StopAsyncPatternCRC);
                    if (!this.waitHandle.WaitOne(1000))
                    {
                        string s = "throw TimeoutException()";
                        Tracer.TraceMessDateTime(TraceEventType.Warning, "TransportChannel", "ShakeHands", "", s);
                        throw new TimeoutException();
                    }
                }
                else if (this.responseBuffer.SequenceEqual(Constants.ScanAsyncRunningPatternLFCR))
                {
                    this.state = ConnectionStateEnum.StoppingAsyncScan;

                    this.responseBuffer.Clear();
                    this.waitHandle.Reset();
                    this.Send(Constants.StopAsyncPatternLFCR);
                    if (!this.waitHandle.WaitOne(1000))
                    {
                        string s = "throw 2TimeoutException()";
                        Tracer.TraceMessDateTime(TraceEventType.Warning, "TransportChannel", "ShakeHands", "", s);
                        throw new TimeoutException();
                    }
                }
                else if (this.responseBuffer.SequenceEqual(Constants.BaudSearchResponsePatternBCC))
                {
                    // After a BCC reply only the state and buffers are reset; no stop pattern is
                    // sent and nothing is waited for.
                    this.state = ConnectionStateEnum.StoppingAsyncScan;

                    this.responseBuffer.Clear();
                    this.waitHandle.Reset();
                }
            }
            finally
            {
                // This is cleared in finally so that, after a failure too, received bytes go back
                // to the BytesReceived event.
                this.isShakingHands = false;
                Tracer.TraceMessDateTime(TraceEventType.Stop, "TransportChannel", "ShakeHands", "");
            }
        }

        public abstract void Send(byte[] data);

        public abstract void Open();
        public abstract void Close();

        public abstract void Dispose();

        /// <summary>
        /// Raise 'Disconnected' event.
        /// </summary>
        public void Raise_Disconnected()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "TransportChannel", "Raise_Disconnected", "");
            if (Disconnected != null) { Disconnected(this, new AsyncCompletedEventArgs(null, false, null)); }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "TransportChannel", "Raise_Disconnected", "");
        }
    }
}
