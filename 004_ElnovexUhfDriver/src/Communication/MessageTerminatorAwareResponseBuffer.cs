/*
 * Splits a raw byte stream into whole frames by spotting the configured message terminator, then
 * passes each frame, terminator included, to PreviousChannel. Bytes are added one at a time to a
 * stream that outlives the call, so a frame can span several chunks. The last two bytes and a
 * short history of running CRC values are kept beside the stream. The terminator type is read from
 * Configuration for every byte.
 */
namespace Elnovex.Uhf.Driver.Communication
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Classless.Hasher;

    internal class MessageTerminatorAwareResponseBuffer : IInputChannel
    {
        public MessageTerminatorAwareResponseBuffer()
        {
        }

        ~MessageTerminatorAwareResponseBuffer()
        {
            this.Dispose(false);
        }

        public IInputChannel PreviousChannel { get; set; }

        public RecBufferState Receive(byte[] data)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "MessageTerminatorAwareResponseBuffer", "Receive", MethodInfo.GetCurrentMethod().ToString());

            var ret_Rec = new RecBufferState();

            var dataindex = 0;
            foreach (var b in data)
            {
                ms.WriteByte(b);

                lastBytes.Enqueue(b);

                // crc2 holds the CRC of the buffer as it was two bytes earlier, which is the CRC
                // of the frame body when the two latest bytes are the terminator. For body A B
                // followed by CRC bytes k1 k2: after k2, crc2 = CRC(A B) and lastBytes = k1 k2, so
                // they match.
                crc2 = crc1; crc1 = crc0;
                crc0 = crc16.ComputeHash(ms.ToArray());
                // The CRC is recomputed over the whole buffer for each byte. It is reversed so it
                // uses the same byte order that MessageTerminatorHandler.Send appends.
                Array.Reverse(crc0);

                if (Configuration.Instance.MessageTerminatorType ==
                    Parameters.Normal.MessageTerminatorTypeEnum.Crc16 &&
                        crc2.Length == 2 && crc2.SequenceEqual(lastBytes))
                {
                    if (PreviousChannel != null)
                    {
                        PreviousChannel.Receive(ms.ToArray());
                    }
                    ms.SetLength(0);
                    // Clearing the history keeps the old frame's CRC values from matching bytes of
                    // the next frame.
                    crc2 = new byte[0]; crc1 = new byte[0]; crc0 = new byte[0];
                }
                else if (Configuration.Instance.MessageTerminatorType ==
                        Parameters.Normal.MessageTerminatorTypeEnum.LFCR &&
                            lfcr.SequenceEqual(lastBytes))
                {
                    if (PreviousChannel != null)
                    {
                        PreviousChannel.Receive(ms.ToArray());
                    }
                    ms.SetLength(0);
                }
                else if (Configuration.Instance.MessageTerminatorType ==
                        Parameters.Normal.MessageTerminatorTypeEnum.BCC
                         && dataindex == data.Length - 1)
                {
                    if (PreviousChannel != null)
                    {
                        PreviousChannel.Receive(ms.ToArray());
                        break;
                    }
                }
                dataindex++;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "MessageTerminatorAwareResponseBuffer", "Receive", MethodInfo.GetCurrentMethod().ToString());

            return ret_Rec;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (ms != null) ms.Dispose();
                }

                disposed = true;
            }
        }

        private bool disposed;

        private readonly MemoryStream ms = new MemoryStream();
        private readonly Crc crc16 = new Crc(CrcParameters.GetParameters(CrcStandard.KERMIT));
        private byte[] crc2 = new byte[0];
        private byte[] crc1 = new byte[0];
        private byte[] crc0 = new byte[0];
        private readonly CircularQueue<byte> lastBytes = new CircularQueue<byte>(2);
        /// <summary>
        /// Line feed then carriage return, in the order the last two received bytes must show them.
        /// </summary>
        private static readonly byte[] lfcr = 
        { 
            Convert.ToByte('\n'),
            Convert.ToByte('\r')
        };
    }
}
