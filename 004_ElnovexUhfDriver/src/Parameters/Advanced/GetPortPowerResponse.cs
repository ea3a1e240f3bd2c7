using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse GetPortPowerResponse message. 
  /// </summary>
  internal class GetPortPowerResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetPortPowerResponse; } }
    /// <summary>
    /// Gets or sets the command result.
    /// </summary>
    /// <value>The command result.</value>
    [EnumSerialization]
    [IntSerialization(Order=1, SerializedBytesCount = 1)]
    public ResultFlagEnum Result { get; set; }

    /// <summary>
    /// Echoes the port the request asked about.
    /// </summary>
    [IntSerialization(Order=2, SerializedBytesCount = 1)]
    public int PortNumber { get; set; }

    /// <summary>
    /// Optional, so when the reader omits it, PortPower keeps its default of 0.
    /// </summary>
    [IntSerialization(Order = 3, SerializedBytesCount = 1,IsOptional=true)]
    public int PortPower { get; set; }
  }
}
