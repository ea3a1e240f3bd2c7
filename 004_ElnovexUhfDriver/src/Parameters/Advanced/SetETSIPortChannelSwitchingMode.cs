using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleRequest SetETSIPortChannelSwitchingMode message. 
  /// </summary>
  internal class SetETSIPortChannelSwitchingMode : ReaderModuleRequest
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SetETSIPortChannelSwitchingMode"/> class.
    /// </summary>
    public SetETSIPortChannelSwitchingMode() { }
    /// <summary>
    /// Initializes a new instance of the <see cref="SetETSIPortChannelSwitchingMode"/> class.
    /// </summary>
    /// <param name="channelSwitchingMode">The Etsi channel hopping mode.</param>
    public SetETSIPortChannelSwitchingMode(EtsiPortChannelSwitchingModeEnum channelSwitchingMode) 
    {
      // Written as a single byte taken from the enum value, so the enum values must stay under
      // 256.
      this.ChannelSwitchingMode = channelSwitchingMode;
    }

    /// <summary>
    /// Gets the name of the message.
    /// </summary>
    /// <value>The name of the message.</value>
    public override string Name { get { return "SetETSIPortChannelSwitchingMode"; } }

    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.SetETSIPortChannelSwitchingMode; } }
    /// <summary>
    /// Gets or sets the serialized input of the ETSI port channel switching mode.
    /// </summary>
    /// <value>The stream of bytes containing the data to be deserialized.</value>
    [EnumSerialization]
    [IntSerialization(SerializedBytesCount = 1)]
    public EtsiPortChannelSwitchingModeEnum ChannelSwitchingMode { get; set; }
  }
}
