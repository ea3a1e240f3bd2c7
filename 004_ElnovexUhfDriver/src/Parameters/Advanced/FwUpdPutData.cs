using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleRequest FwUpdPutData message. 
  /// </summary>
  internal class FwUpdPutData : ReaderModuleRequest
  {
        #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="FwUpdPutData"/> class.
    /// </summary>
    public FwUpdPutData() { }
    /// <summary>
    /// Initializes a new instance of the <see cref="FwUpdPutData"/> class.
    /// </summary>
    /// <param name="firmwareData">The firmware Data.</param>
    public FwUpdPutData(byte[] firmwareData)
    {
      // The array is stored by reference, so changing it before sending changes what is
      // serialized. Each element is written as one byte.
      this.FirmwareData = firmwareData;
    }
    #endregion
    /// <summary>
    /// Gets the name of the message.
    /// </summary>
    /// <value>The name of the message.</value>
    public override string Name { get { return "FwUpdPutData"; } }

    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.FwUpdPutData; } }
    /// <summary>
    /// Gets or sets the input bytes to be serialized.
    /// </summary>
    /// <value>The firmware bytes.</value>
    [ListSerialization]
    [IntSerialization(SerializedBytesCount = 1)]
    public IEnumerable<Byte> FirmwareData { get; set; }
  }
}
