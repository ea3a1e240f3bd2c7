namespace Elnovex.Uhf.Driver.Communication
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Reflection;

  // Each received data frame is acknowledged by the host with the frame
  // 0x5A 0x02 0xA0; on receiving this frame from the device the next
  // queued frame is sent.

  internal sealed class ReliabilityProvider : IOutputChannel, IInputChannel
  {
    // acknowledgement frame
    private static readonly byte[] OK_FRAME = { 0x5A, 0x02, 0xA0 };

    /// <summary>
    /// Outgoing frames wait here until the device acknowledges the frame in flight.
    /// </summary>
    private List<byte[]> frameBuffer = new List<byte[]>();
    /// <summary>
    /// Null means no frame is awaiting acknowledgement, so a new Send may go out at once.
    /// </summary>
    private byte[] frameInProcess;

    private Guid frameId;

    /// <summary>
    /// Starts at 255 so the first frame seen is accepted whatever its counter.
    /// </summary>
    private byte remainingNumberOfFrames = 255;

    private object innerLock = new object();

    public IOutputChannel NextChannel { get; set; }
    public IInputChannel PreviousChannel { get; set; }

    public void Send(byte[] data)
    {
      lock (this.innerLock)
      {
        this.frameBuffer.Add(data);

        if (this.frameInProcess == null)
        {
          // Only starts transmission when the link is idle; otherwise the acknowledgement drives
          // the next send.
          this.SendNextFrame();
        }
      }
    }

    /// <summary>
    /// It is executed every time on receiving a frame by the reader. 
    /// The frame can be OK_FRAME, a memory error frame and other with pure data.
    /// </summary>
    public RecBufferState Receive(byte[] data)
    {
      RecBufferState recBufferState = new RecBufferState();

      // is OK frame?
      if (Utility.IsOkFrame(data))
      {
        lock (this.innerLock)
        {
          // An acknowledgement releases the frame in flight and sends the next queued one, if any.
          this.SendNextFrame();
        }
      }
      else
      {
        // is memory error?
        if (Utility.IsMemoryErrorFrame(data))
        {
          const string txt = ", throw InvalidOperationException(Memory error received.)";
          Tracer.TraceMessDateTime(TraceEventType.Warning, "ReliabilityProvider", "Receive", MethodBase.GetCurrentMethod().ToString(), txt);
          // A memory error from the device is fatal to this exchange and surfaces to the caller.
          throw new InvalidOperationException("Memory error received.");
        }

        // is it random frame sent by the device?
        if (Utility.GetRemainingNumberOfFrames(data) >= this.remainingNumberOfFrames)
        {
          return recBufferState;
        }

        this.remainingNumberOfFrames = Utility.GetRemainingNumberOfFrames(data);

        // we know we are receiving a 'normal' frame
        if (this.NextChannel != null)
        {
          // Every accepted data frame is acknowledged before it is handed upwards.
          this.NextChannel.Send(OK_FRAME);
        }

        if (this.PreviousChannel != null)
        {
          this.PreviousChannel.Receive(data);
        }
      }

      return recBufferState;
    }

    private void SendNextFrame()
    {
      // Cleared first so the link counts as idle when the queue is empty.
      this.frameInProcess = null;

      if (this.frameBuffer.Count > 0)
      {
        // Takes the first frame from the list
        this.frameInProcess = this.frameBuffer[0];
        this.frameBuffer.RemoveAt(0); // removes the frame

        if (this.NextChannel != null)
        {
          this.NextChannel.Send(this.frameInProcess);
          this.frameId = Guid.NewGuid();
          this.remainingNumberOfFrames = 255;
        }
      }
    }
  }
}
