using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleRequest SetMode message. 
  /// </summary>
  internal class SetMode : ReaderModuleRequest
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SetMode"/> class.
    /// </summary>
    public SetMode() { }
    /// <summary>
    /// Initializes a new instance of the <see cref="SetMode"/> class.
    /// </summary>
    /// <param name="mode">The function mode.</param>
    public SetMode(FunctionModeEnum mode) 
    {
      // Sent as one byte, so enum values must fit in 0 to 255.
      this.Mode = mode;
    }

    /// <summary>
    /// Gets the name of the message.
    /// </summary>
    /// <value>The name of the message.</value>
    public override string Name { get { return "SetMode"; } }

    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.SetMode; } }
    /// <summary>
    /// Gets or sets the serialized input of the Function mode.
    /// </summary>
    /// <value>The stream of bytes containing the data to be deserialized.</value>
    [EnumSerialization]
    [IntSerialization(SerializedBytesCount = 1)]
    public FunctionModeEnum Mode { get; set; }
  }
}
