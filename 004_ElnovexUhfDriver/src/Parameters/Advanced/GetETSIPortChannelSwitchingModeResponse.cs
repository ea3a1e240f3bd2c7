using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse GetETSIPortChannelSwitchingModeResponse message. 
  /// </summary>
  internal class GetETSIPortChannelSwitchingModeResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetETSIPortChannelSwitchingModeResponse; } }
    /// <summary>
    /// Gets or sets the deserialized output of the ETSI port channel switching mode.
    /// </summary>
    /// <value>The stream of bytes containing the data to be deserialized.</value>
    [EnumSerialization]
    [IntSerialization(SerializedBytesCount = 1)]
    public EtsiPortChannelSwitchingModeEnum ChannelSwitchingMode { get; set; }
  }
}
