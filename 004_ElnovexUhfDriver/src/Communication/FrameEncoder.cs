namespace Elnovex.Uhf.Driver.Communication
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Globalization;
  using System.IO;
  using System.Reflection;
  using System.Security.Cryptography;
  using Classless.Hasher;

  internal class FrameEncoder : IOutputChannel, IInputChannel
  {
    private List<byte[]> frameBuffer = new List<byte[]>();

    public IOutputChannel NextChannel { get; set; }
    public IInputChannel PreviousChannel { get; set; }

    /// <summary>
    /// It sends a datablock data.
    /// It puts the datablock into frame (or among several frames) and calculates crc.
    /// </summary>
    public void Send(byte[] data)
    {
      Int64 dataLength = data.Length; // the data length of a frame in octets
      Int32 dataSent = 0; // the amount of data, which were sent yet, in octets
      // Each frame carries at most 250 data octets, which keeps the frame at 255 octets with the 5
      // header and CRC octets; 600 octets gives 3 frames.
      byte remainingNumberOfFrames = Convert.ToByte(Math.Ceiling(dataLength / 250d));
      // the remaining number of frames to go, increased by 1,
      // because it is decremented before each frame is written
      Int32 dataLen = (dataLength % 250 == 0 ? 250 : (Int32)dataLength % 250);
      // the length of the data field, which is contained by this frame.
      // The first frame carries the remainder, all following frames carry 250 octets
      while (dataSent < dataLength) // all data were sent
      {
        MemoryStream memoryStream = new MemoryStream();

        // puts the individual frame together
        Crc crc = new Crc(new CrcParameters(16, 0x1021L, 0x0000L, 0x0000L, false));

        CryptoStream cryptoStream = new CryptoStream(memoryStream, crc, CryptoStreamMode.Write);
        try
        {
          cryptoStream.WriteByte(Constants.FrameStartMagicNumber);

          // frameLength = data field length + 5
          cryptoStream.WriteByte((byte)(dataLen + 5));
          cryptoStream.WriteByte(0x50); //control byte

          remainingNumberOfFrames = (Byte)(remainingNumberOfFrames - 1); //updates remainingNumberOfFrames
          // Counts down to zero on the last frame, which tells the receiver the block is complete.
          cryptoStream.WriteByte(remainingNumberOfFrames);

          // encode individual frame
          cryptoStream.Write(data, dataSent, dataLen);

          // Ends the hash so crc.Hash is available; the CRC octets go straight to memoryStream,
          // outside the hash.
          cryptoStream.FlushFinalBlock();

          byte[] crcValue = crc.Hash;

          // Puts the CRC high octet first, matching the check in FrameAssembler.
          Array.Reverse(crcValue);
          memoryStream.Write(crcValue, 0, 2);

          if (this.NextChannel != null)
          {
            this.NextChannel.Send(memoryStream.ToArray());
          }
        }
        finally
        {
          cryptoStream.Close();
          memoryStream.Close();
        }

        dataSent += dataLen;

        // All frames after the first carry a full 250 octets.
        dataLen = 250;
      }
    }

    /// <summary>
    /// It receives bytes from DataLink layer
    /// </summary>
    public RecBufferState Receive(byte[] data)
    {
      Tracer.TraceMessDateTime(TraceEventType.Start, "FrameEncoder", "Receive", MethodBase.GetCurrentMethod().ToString());

      string mess = "";

      RecBufferState recBufferState = new RecBufferState();

      // Only the first frame of a block may be short; every following frame must be a full 256
      // octets as received, otherwise the block is rejected.
      if (this.frameBuffer.Count > 0 && data.Length != 256)
      {
        mess += "throw InvalidDataException(The frames in a block must be 256 bytes long, except the first frame.)";
        Tracer.TraceMessDateTime(TraceEventType.Warning, "FrameEncoder", "Receive", MethodBase.GetCurrentMethod().ToString(), mess);

        this.frameBuffer.Clear();

        throw new InvalidDataException("The frames in a block must be 256 bytes long, except the first frame.");
      }

      this.frameBuffer.Add(data);

      mess += "data: ";
      foreach (byte item in data)
      {
        mess += "0x";
        mess += item.ToString("X", CultureInfo.InvariantCulture).PadLeft(2, '0');
        mess += ", ";
      }
      Tracer.TraceMessDateTime(TraceEventType.Verbose, "FrameEncoder", "Receive", MethodBase.GetCurrentMethod().ToString(), mess);

      // the below value shall be zero on the last frame belonging to a continuous datablock.
      byte remainingNumberOfFrames = Utility.GetRemainingNumberOfFrames(data);

      if (remainingNumberOfFrames == 0) //it is last datablock? remaining number of frames == 0
      {
        // The first frame's counter gives the total frame count, e.g. 2 means three frames.
        int numberOfFrames = Utility.GetRemainingNumberOfFrames(frameBuffer[0]) + 1;

        // copy individual frames into a continuous array
        byte[] combinedData = new byte[Utility.GetFrameLength(frameBuffer[0]) - 5 + (numberOfFrames - 1) * 250];
        int combinedDataLength = 0; int dataFieldLength = 0;
        for (int i = 0; i < numberOfFrames; i++)
        {
          try
          {
            dataFieldLength = Utility.GetFrameLength(frameBuffer[i]) - 5;
            // The data field starts after SOF, length, control and remaining-frames octets.
            Array.Copy(frameBuffer[i], 4, combinedData, combinedDataLength, dataFieldLength);
            combinedDataLength += dataFieldLength;
          }
          catch (Exception ex)
          {
            mess = "catch exception: ";
            mess += ex.Message;
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "FrameEncoder", "Receive", MethodBase.GetCurrentMethod().ToString(), mess);
            this.frameBuffer.Clear();
            throw;
          }
        }
        // Only the frames of the finished block are removed, leaving any later ones.
        this.frameBuffer.RemoveRange(0, numberOfFrames);

        if (this.PreviousChannel != null)
        {
          this.PreviousChannel.Receive(combinedData);
        } 
        else
        {
          mess = "PreviousChannel == null";
          Tracer.TraceMessDateTime(TraceEventType.Verbose, "FrameEncoder", "Receive", MethodBase.GetCurrentMethod().ToString(), mess);
        }
      }
      else
      {
        mess = "Incoming datablock has divided into: ";
        mess += (remainingNumberOfFrames + 1).ToString("D", CultureInfo.InvariantCulture);
        mess += " frames";
        Tracer.TraceMessDateTime(TraceEventType.Verbose, "FrameEncoder", "Receive", MethodBase.GetCurrentMethod().ToString(), mess);
      }

      Tracer.TraceMessDateTime(TraceEventType.Stop, "FrameEncoder", "Receive", MethodBase.GetCurrentMethod().ToString());

      return recBufferState;
    }
  }
}
