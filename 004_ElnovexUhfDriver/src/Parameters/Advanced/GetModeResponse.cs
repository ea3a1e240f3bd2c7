using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleRequest to get mode of operation response. 
  /// </summary>
  internal class GetModeResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetModeResponse; } }

    /// <summary>
    /// Gets or sets the deserialized output of the Function mode.
    /// </summary>
    /// <value>The stream of bytes containing the data to be deserialized.</value>
    [EnumSerialization]
    [IntSerialization(SerializedBytesCount = 1)]
    public FunctionModeEnum Mode { get; set; }
  }
}
