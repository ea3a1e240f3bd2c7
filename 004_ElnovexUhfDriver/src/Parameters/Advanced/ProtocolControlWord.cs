using System.IO;
using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;
using System;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a protocol control word (PC). 
  /// </summary>
  internal class ProtocolControlWord : IByteArraySerializable
  {
    #region Properties
    /// <summary>
    /// Gets or sets the length of the EPC.
    /// </summary>
    /// <value>The length of the EPC.</value>
    public byte EPCLength
    { get; set; }

    /// <summary>
    /// Gets or sets the user memory indicator.
    /// </summary>
    /// <value>The user memory indicator.</value>
    public bool UserMemoryIndicator
    { get; set; }

    /// <summary>
    /// Gets or sets the XPC_W1 indicator.
    /// </summary>
    /// <value>The XPC_W1 indicator.</value>
    public bool XPC_W1Indicator
    { get; set; }

    /// <summary>
    /// Gets or sets the Numbering System Identifier indicator.
    /// </summary>
    /// <value>The Numbering System Identifier indicator.</value>
    public short NumberingSystemIdentifier
    { get; set; }
    #endregion
    #region Methods
    #region ReadBytes
    /// <summary>
    /// The first byte holds the low 8 bits of the numbering identifier. The second holds the length
    /// (top 5 bits), user-memory bit 4, XPC bit 2 and the identifier's 9th bit.
    /// </summary>
    public void ReadBytes(System.IO.Stream stream)
    {
      byte byte0 = (byte)stream.ReadByte();
      byte byte1 = (byte)stream.ReadByte();
      // Example: byte1 0x32 gives length 6, user memory off, XPC on and identifier high bit 0.
      this.EPCLength = Convert.ToByte(byte1 >> 3);
      this.UserMemoryIndicator = ((byte1 & 4) == 4);
      this.XPC_W1Indicator = ((byte1 & 2) == 2);
      this.NumberingSystemIdentifier = Convert.ToInt16((int)((byte1 & 1) * 256 + byte0));
    }
    #endregion
    #region WriteBytes
    public void WriteBytes(System.IO.Stream stream)
    {
      // The fields are packed into an int and only the two low bytes are written,
      // least-significant first.
      byte[] bytes = BitConverter.GetBytes((((0 + EPCLength << 1) + Convert.ToInt32(UserMemoryIndicator) << 1) + Convert.ToInt32(XPC_W1Indicator) << 9) + NumberingSystemIdentifier);
      if (BitConverter.IsLittleEndian == false)
      {
        Array.Reverse(bytes);
      }
      Array.Resize<byte>(ref bytes, 2);
      stream.Write(bytes, 0, bytes.Length);
    }
    #endregion
    #endregion
  }
}
