using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleRequest to switch the carrier on or off. 
  /// </summary>
  internal class CarrierOnOff : ReaderModuleRequest
  {
    #region Constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="CarrierOnOff"/> class.
    /// </summary>
    public CarrierOnOff() { }
    /// <summary>
    /// Initializes a new instance of the <see cref="CarrierOnOff"/> class.
    /// </summary>
    /// <param name="onOffFlag">The on off flag.</param>
    public CarrierOnOff(byte onOffFlag)
    {
      // A single byte is sent as-is. The meaning of each value is left to the reader firmware.
      OnOffFlag = onOffFlag;
    }
    #endregion
    #region Properties
    /// <summary>
    /// Gets the name of the message.
    /// </summary>
    /// <value>The name of the message.</value>
    public override string Name { get { return "CarrierOnOff"; } }

    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.CarrierOnOff; } }
    /// <summary>
    /// Gets or sets the on off flag.
    /// </summary>
    /// <value>The on off flag.</value>
    [IntSerialization(SerializedBytesCount=1)]
    public byte OnOffFlag { get; set; }
    #endregion
  }
}
