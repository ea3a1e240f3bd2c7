namespace Elnovex.Uhf.Driver.Communication
{
  using System;
  using System.Diagnostics;
  using System.Globalization;
  using System.Reflection;
  using System.Security.Cryptography;
  using Classless.Hasher; 

  // Frame checksum:
  // Width:      16
  // Poly:       0x1021
  // XorIn:      0x0000
  // XorOut:     0x0000
  // Reflect:    False
  // CRC is calculated by using the Classless.Hasher library, which does not depend on machine architecture
  internal class FrameAssembler : IInputChannel
  {
    /// <summary>
    /// A data frame is at most 256 octets: SOF, a one-octet length and that many further octets, so
    /// the length octet alone bounds the frame and the buffer never needs to grow.
    /// </summary>
    private const int MAX_FRAME_LENGTH = 256;

    // The above declared frameBuffer contains the frame which is currently
    // being received or that which is to be received.
    private byte[] frameBuffer = new byte[MAX_FRAME_LENGTH];

    // The above declared frameBufferPosition specifies the first free position
    // in the frameBuffer.
    private int frameBufferPosition = 0;

    public IInputChannel PreviousChannel { get; set; }

    /// <summary>
    /// Receives data
    /// </summary>
    public RecBufferState Receive(byte[] data)
    {
      // The returned state is always a fresh default; callers learn nothing about how many bytes
      // were consumed.
      RecBufferState recBufferState = new RecBufferState();

      int data_offset = 0;
      int availableCount = 0;

      while (data_offset < data.Length) // while not every data were processed
      {
        // the value below represents the free space in the frameBuffer
        availableCount = Math.Min((frameBuffer.Length - this.frameBufferPosition), data.Length - data_offset);

        try
        {
          Array.Copy(data, data_offset, this.frameBuffer, this.frameBufferPosition, availableCount);
        }
        catch (Exception ex)
        {
          string mess = "frameBufferPosition: ";
          mess += frameBufferPosition.ToString("D", CultureInfo.InvariantCulture);
          mess += ", bytesToProcess: ";
          mess += availableCount.ToString("D", CultureInfo.InvariantCulture);
          mess += ", catch exception: ";
          mess += ex.Message;
          Tracer.TraceMessDateTime(TraceEventType.Warning, "FrameAssembler", "Receive", MethodBase.GetCurrentMethod().ToString(), mess);
          // Rethrown after tracing so the caller sees the copy failure; the buffer position is
          // left unchanged.
          throw;
        }

        data_offset += availableCount; // data_offset counts the data which were processed 
        this.frameBufferPosition += availableCount;

        // Every whole frame in the buffer is taken, e.g. an acknowledgement and the answer after
        // it arriving in one chunk.
        for (int before = -1; this.frameBufferPosition != before; )
        {
          before = this.frameBufferPosition;
          this.CheckFrameBuffer();
        }
      }

      return recBufferState;
    }

    private void CheckFrameBuffer()
    {
      if (this.frameBufferPosition == 0)
      {
        // there is no data to handle
        return;
      }

      byte b = this.frameBuffer[0];
      // 0x5A is the start-of-frame octet; anything before it is discarded.
      if (b != Constants.FrameStartMagicNumber)
      {
        // the first octet is not 'SOF', thus throw away the received data
        // up to the next possible start of frame
        int firstPossibleStartOfFrame = this.frameBufferPosition;
        // A 0x5A is accepted as a new start only when the octets after it look like a data frame
        // header (length at least 6, control 0x50) or a 0x5A 0x02 0xA0/0xA1 control frame; if none
        // is found the whole buffer is dropped.
        for (int i = 0; i < this.frameBufferPosition; i++)
        {
          // find a next possible startbyte 
          if (this.frameBuffer[i] == Constants.FrameStartMagicNumber &&
              (frameBuffer.Length <= i + 2 || (frameBuffer[i + 2] == 0x50 && frameBuffer[i + 1] >= 6) || frameBuffer[i + 2] == 0xA1 && frameBuffer[i + 1] == 0x02 || frameBuffer[i + 2] == 0xA0 && frameBuffer[i + 1] == 0x02)) //Control-byte and dataLength >= 6 or Format byte 0xA0 or 0xA1
          {
            firstPossibleStartOfFrame = i;
            break;
          }
        }

        this.ShiftFrameBuffer(firstPossibleStartOfFrame);
      }

      // Format control bytes
      // 0x5A 0x02 0xA0 
      // 0x5A 0x02 0xA1
      if (this.frameBufferPosition >= 3 && this.frameBuffer[1] == 0x02 &&
         (this.frameBuffer[2] == 0xA0 || this.frameBuffer[2] == 0xA1))
      {
        // Three-octet control frames carry no checksum and are passed on as they are.
        byte[] frame = new byte[3];
        Array.Copy(this.frameBuffer, 0, frame, 0, 3);
        ShiftFrameBuffer(3);
        ReceiveFrame(frame);
        return;
      }

      // Data frames
      // 0x5A 0x0n 0x50: 
      //   'n' is the number of the octets following the length octet
      if (this.frameBufferPosition >= 6)
      {
        // The length octet counts the octets after itself, so the whole frame is length + 1
        // octets, e.g. 0x0A means 11 octets in total.
        byte frameLength = frameBuffer[1];
        // Strictly less because the buffer must also hold the SOF octet and the length octet
        // itself.
        if (frameLength < this.frameBufferPosition)
        {
          // copy complete frame into a separated array
          byte[] frame = new byte[frameLength + 1];
          Array.Copy(this.frameBuffer, 0, frame, 0, frameLength + 1);
          // The frame is removed from the buffer before validation, so a frame with a bad checksum,
          // or one shorter than a data frame, is dropped rather than rescanned.
          this.ShiftFrameBuffer(frameLength + 1);

          if (this.ValidateDataFrame(frame))
          {
            this.ReceiveFrame(frame);
            return;
          }

          // if it isn't valid, the device will resend frame
          string mess = "checksum isn't valid, throw the frame, the device will resend it";
          Tracer.TraceMessDateTime(TraceEventType.Warning, "FrameAssembler", "CheckFrameBuffer", MethodBase.GetCurrentMethod().ToString(), mess);
        }
      }
    }

    /// <summary>
    /// Moves the unconsumed tail to the front; count must not exceed frameBufferPosition.
    /// </summary>
    private void ShiftFrameBuffer(int count)
    {
      Array.Copy(this.frameBuffer, count, this.frameBuffer, 0, this.frameBufferPosition - count);
      this.frameBufferPosition -= count;
    }

    private bool ValidateDataFrame(byte[] frame)
    {
      if (frame == null)
      {
        var txt = "throw ArgumentNullException(frame)";
        Tracer.TraceMessDateTime(TraceEventType.Warning, "FrameAssembler", "ValidateDataFrame", MethodBase.GetCurrentMethod().ToString(), txt);
        throw new ArgumentNullException("frame");
      }

      // Smallest data frame: SOF, length, control, remaining-frames octet and two CRC octets. A
      // shorter one (line noise after a start octet) is not valid.
      if (frame.Length < 6)
      {
        var txt = "frame.Length less than 6";
        Tracer.TraceMessDateTime(TraceEventType.Warning, "FrameAssembler", "ValidateDataFrame", MethodBase.GetCurrentMethod().ToString(), txt);
        return false;
      }

      // data frames have the control octet 0x50 at the third position
      if (frame[2] != 0x50)
      {
        return false;
      }

      // Crc
      Crc crc = new Crc(new CrcParameters(16, 0x1021L, 0x0000L, 0x0000L, false));

      // The CRC covers every octet from SOF up to, but not including, the two checksum octets.
      byte[] result = crc.ComputeHash(frame, 0, frame.Length - 2);

      // The checksum is stored high octet first, the reverse of the order the hash array is
      // compared in here.
      return ((frame[frame.Length - 2] == result[1]) && (frame[frame.Length - 1] == result[0]));
    }

    /// <summary>
    /// Forwards to the upper layer; with no upper layer attached the frame is silently dropped.
    /// </summary>
    private void ReceiveFrame(byte[] frame)
    {
      if (this.PreviousChannel != null)
      {
        this.PreviousChannel.Receive(frame);
      }

      return;
    }
  }
}
