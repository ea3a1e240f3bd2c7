using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse FwUpdPrepareResponse message. 
  /// </summary>
  internal class FwUpdPrepareResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.FwUpdPrepareResponse; } }
    /// <summary>
    /// Gets or sets the response result.
    /// </summary>
    /// <value>The response result.</value>
    [EnumSerialization]
    [IntSerialization(SerializedBytesCount = 1)]
    public ResultFlagEnum Result { get; set; }
  }
}
