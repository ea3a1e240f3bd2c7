using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse CarrierOnOffResponse message. 
  /// </summary>
  internal class CarrierOnOffResponse : ReaderModuleResponse
  {
    #region Properties
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.CarrierOnOffResponse; } }
    /// <summary>
    /// Gets or sets the response result.
    /// </summary>
    /// <value>The response result.</value>
    [EnumSerialization]
    [IntSerialization(SerializedBytesCount=1)]
    public ResultFlagEnum Result { get; set; }
    #endregion
  }
}
