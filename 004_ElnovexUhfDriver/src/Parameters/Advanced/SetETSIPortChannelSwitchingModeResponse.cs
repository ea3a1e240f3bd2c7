using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse SetETSIPortChannelSwitchingModeResponse message. 
  /// </summary>
  internal class SetETSIPortChannelSwitchingModeResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.SetETSIPortChannelSwitchingModeResponse; } }
    /// <summary>
    /// Gets or sets the result of the operation.
    /// </summary>
    /// <value>The result of the operation.</value>
    [EnumSerialization]
    [IntSerialization(SerializedBytesCount = 1)]
    public ResultFlagEnum Result { get; set; }
  }
}
