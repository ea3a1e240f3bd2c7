/*
 * Reads one tag record from a stream. Optional fields are present only when the matching bit of
 * the detailed-result flag is set, and they come in a fixed order: antenna port, RSSI, timestamp,
 * PC word (followed by XPC words when the PC signals them), then a length-prefixed EPC.
 */
using System;
using System.Linq;
using System.IO;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  class EPCDataItem 
  {
    #region Propertires
    public Byte AntennaPort
    { get; set; }

    public Byte RSSIValue
    { get; set; }

    public Int64 Timestamp
    { get; set; }

    public ProtocolControlWord PC
    { get; set; }

    public ExtendedProtocolControlWord XPC
    { get; set; }

    public Byte[] EPC
    { get; set; }
    #endregion
    #region Methods
    #region ReadBytes
    public void ReadBytes(System.IO.Stream stream, DetailedResultFlagEnum detailedResults)
    {
      if ((detailedResults & DetailedResultFlagEnum.Antenna) == DetailedResultFlagEnum.Antenna)
      {
        AntennaPort = (byte)stream.ReadByte();
      }
      if ((detailedResults & DetailedResultFlagEnum.RSSI) == DetailedResultFlagEnum.RSSI)
      {
        RSSIValue = (byte)stream.ReadByte();
      }
      if ((detailedResults & DetailedResultFlagEnum.Timestamp) == DetailedResultFlagEnum.Timestamp)
      {
        // The four wire bytes are zero-padded to eight and read in little-endian order on any
        // host, so bytes 10 27 00 00 give 0x2710 = 10000.
        byte[] timeStampBytes = Utility.ReadBytesFromStream(stream, 4);
        Array.Resize<byte>(ref timeStampBytes, 8);
        if (BitConverter.IsLittleEndian == false)
        { Array.Reverse(timeStampBytes); }
        Timestamp = BitConverter.ToInt64(timeStampBytes, 0);
      }
      if ((detailedResults & DetailedResultFlagEnum.PC) == DetailedResultFlagEnum.PC)
      {
        PC = new ProtocolControlWord();
        PC.ReadBytes(stream);
        if (PC.XPC_W1Indicator)
        {
          XPC = new ExtendedProtocolControlWord();
          XPC.ReadBytes(stream);
        }
      }
      // The EPC is read only while bytes remain. Its length byte counts 16-bit words, so 6 reads
      // 12 bytes.
      if (stream.Position < stream.Length)
      {
        byte epcLength = ((byte)stream.ReadByte());
        EPC = Utility.ReadBytesFromStream(stream, epcLength * 2);
      }
    }
    #endregion
    #endregion
  }
}
