/*
 * Watches the incoming bytes for a negative-acknowledge frame and turns it into an exception
 * before the bytes go further up the chain. Chunks are added to a private buffer that lasts
 * between calls, so a NAK split across reads is still found. Under the 007 protocol a NAK byte
 * plus one code byte is enough; otherwise four bytes starting with NAK are needed. Chunks that are
 * not part of a NAK are passed on to PreviousChannel.
 */
using System;
using System.Diagnostics;
using System.Globalization;
namespace Elnovex.Uhf.Driver.Communication
{
    internal class ElnovexNakFrameMonitor : IInputChannel
    {
        private byte[] NAKbuffer;

        public ElnovexNakFrameMonitor()
        {
            this.PreviousChannel = null;
        }

        public IInputChannel PreviousChannel { get; set; }

        public RecBufferState Receive(byte[] data)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "ElnovexNakFrameMonitor", "Receive", "");

            var ret_Rec = new RecBufferState();

            // Array.Resize to zero leaves an empty, non-null array, so after a reset later chunks
            // take this append path.
            if (NAKbuffer != null)
            {
                Array.Resize(ref NAKbuffer, NAKbuffer.Length + data.Length);
                data.CopyTo(NAKbuffer, NAKbuffer.Length - data.Length);
            }
            else
            {
                /* 
                 * Both CopyTo() and Clone() make a shallow copy
                 * but we don't care, because the array has only primitive data
                 * no references to other objects
                 */
                NAKbuffer = (byte[])data.Clone();
            }

            string s = "NAKbuffer size: ";
            s += NAKbuffer.Length.ToString("D", CultureInfo.InvariantCulture);
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "ElnovexNakFrameMonitor", "Receive", "", s);

            // Under 007, chunks [NAK] then [c] are handled like this: the first call keeps NAK
            // waiting, and the second finds two bytes and throws with c as the code. The buffer is
            // emptied before the throw so the next frame starts clean.
            if (Controller.Is007_Protocol && NAKbuffer.Length >= 2 && NAKbuffer[0] == Constants.NAK)
            {
                byte nad = NAKbuffer[1];
                s = "get NAK#1 (\"";
                s += ((char)nad).ToString();
                s += "\")";
                ElnovexProtocolException ex = new ElnovexProtocolException(true, nad);
                Array.Resize(ref NAKbuffer, 0);
                Tracer.TraceMessDateTime(TraceEventType.Warning, "ElnovexNakFrameMonitor", "Receive", "", s);
                throw ex;
            }

            // Outside 007 a NAK frame is taken to be four bytes long. The code byte at index 1
            // goes into the exception.
            if (NAKbuffer.Length >= 4 && NAKbuffer[0] == Constants.NAK)
            {
                byte nad2 = NAKbuffer[1];
                s = "get NAK#2 (\"";
                s += ((char)nad2).ToString();
                s += "\")";
                ElnovexProtocolException ex2 = new ElnovexProtocolException(Controller.Is007_Protocol, nad2);
                Array.Resize(ref NAKbuffer, 0);
                Tracer.TraceMessDateTime(TraceEventType.Warning, "ElnovexNakFrameMonitor", "Receive", "", s);
                throw ex2;
            }

            if (this.PreviousChannel != null)
            {
                // Only the current chunk is forwarded, not the accumulated buffer. A 007 NAK byte
                // still waiting for its second byte is not forwarded: that byte raises the NAK above.
                if (!(Controller.Is007_Protocol && NAKbuffer[0] == Constants.NAK))
                    ret_Rec = this.PreviousChannel.Receive(data);

                // The buffer is kept while it starts with NAK so that the next chunk can complete
                // a partial NAK. Any other content is dropped, because only NAK frames need to be
                // built up.
                if (NAKbuffer[0] != Constants.NAK)
                {
                    Array.Resize(ref NAKbuffer, 0);
                }
            }
            else
            {
                Tracer.TraceMessDateTime(TraceEventType.Warning, "ElnovexNakFrameMonitor", "Receive", "", "PreviousChannel == null");
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "ElnovexNakFrameMonitor", "Receive", "");
            return ret_Rec;
        }
    }
}
