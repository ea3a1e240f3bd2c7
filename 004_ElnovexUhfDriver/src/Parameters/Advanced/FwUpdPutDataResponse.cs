using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse FwUpdPutDataResponse message. 
  /// </summary>
  internal class FwUpdPutDataResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.FwUpdPutDataResponse; } }
    /// <summary>
    /// Gets or sets the result of the put operation.
    /// </summary>
    /// <value>The result of the put operation.</value>
    [EnumSerialization]
    [IntSerialization(SerializedBytesCount = 1)]
    public ResultFlagEnum Result { get; set; }
  }
}
