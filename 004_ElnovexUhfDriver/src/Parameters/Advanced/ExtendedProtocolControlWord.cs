/*
 * Decodes the extended protocol control words that follow a PC word in a tag record. ReadBytes
 * always reads XPC_W1. It reads XPC_W2 only when bit 7 of XPC_W1's second wire byte is set. The
 * two public bit tests read that same byte.
 */
using System;
using System.Linq;
using System.Text;
using Elnovex.Uhf.Driver.Serialization;
using System.IO;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  internal class ExtendedProtocolControlWord : IByteArraySerializable
  {
    #region Propertires
    public int XPC_W1
    { get; set; }

    public int XPC_W2
    { get; set; }
    #endregion
    #region Methods
    #region ReadBytes
    public void ReadBytes(System.IO.Stream stream)
    {
      // The two bytes are padded to four and read in little-endian order on any host, so bytes 00
      // 80 give 0x8000 = 32768, which has the extension bit set.
      byte[] memoryBytes = Utility.ReadBytesFromStream(stream, 2);
      Array.Resize<byte>(ref memoryBytes, 4);
      if (BitConverter.IsLittleEndian == false)
      {
        Array.Reverse(memoryBytes);
      }
      XPC_W1 = BitConverter.ToInt32(memoryBytes, 0);
      if (GetXpcExtensionBit())
      {
        memoryBytes = Utility.ReadBytesFromStream(stream, 2);
        Array.Resize<byte>(ref memoryBytes, 4);
        if (BitConverter.IsLittleEndian == false)
        {
          Array.Reverse(memoryBytes);
        }
        XPC_W2 = BitConverter.ToInt32(memoryBytes, 0);
      }
    }

    public bool GetXpcExtensionBit()
    {
      return ((GetXpcW1HighByte() & 128) == 128);
    }

    public bool GetProtocolFunctionalityIndicator()
    {
      return ((this.GetXpcW1HighByte() & 64) == 64);
    }

    /// <summary>
    /// Returns bits 8 to 15 of XPC_W1. GetBytes puts them at index 1 on little-endian hosts and at
    /// index 2 on big-endian ones.
    /// </summary>
    private byte GetXpcW1HighByte()
    {
      byte[] array = BitConverter.GetBytes(this.XPC_W1);
      if (BitConverter.IsLittleEndian)
      {
        return array[1];
      }
      return array[2];
    }
    #endregion
    #region WriteBytes
    public void WriteBytes(System.IO.Stream stream)
    {
      string Message = "throw NotImplementedException()";
      Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "ExtendedProtocolControlWord", "WriteBytes", System.Reflection.MethodBase.GetCurrentMethod().ToString(), Message);
      throw new NotImplementedException();
    }
    #endregion
    #endregion
  }
}
