using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse GetNoiseValueResponse message. 
  /// </summary>
  internal class GetNoiseValueResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetNoiseValueResponse; } }
    /// <summary>
    /// Gets or sets the response result.
    /// </summary>
    /// <value>The response result.</value>
    [EnumSerialization]
    [IntSerialization(Order=1,SerializedBytesCount = 1)]
    public ResultFlagEnum Result { get; set; }
    /// <summary>
    /// Gets or sets the noise value.
    /// </summary>
    /// <value>The noise value.</value>
    [IntSerialization(Order=2, SerializedBytesCount = 1,IsOptional=true)]
    public int OutValue { get; set; }
  }
}
