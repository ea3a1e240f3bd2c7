using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleRequest SetExtResultFlag message. 
  /// </summary>
  internal class SetExtResultFlag : ReaderModuleRequest
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SetExtResultFlag"/> class.
    /// </summary>
    public SetExtResultFlag() { }
    /// <summary>
    /// Initializes a new instance of the <see cref="SetExtResultFlag"/> class.
    /// </summary>
    /// <param name="resultFlag">The Ext result flag.</param>
    public SetExtResultFlag(DetailedResultFlagEnum resultFlag) 
    {
      // The flag byte chooses which optional fields (antenna, RSSI, timestamp, PC) later inventory
      // records carry. EPCData decoding reads this same flag back from each reply.
      this.ResultFlag = resultFlag;
    }

    /// <summary>
    /// Gets the name of the message.
    /// </summary>
    /// <value>The name of the message.</value>
    public override string Name { get { return "SetExtResultFlag"; } }

    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.SetExtResultFlag; } }
    /// <summary>
    /// Gets or sets the ResultFlag.
    /// </summary>
    /// <value>The ResultFlag.</value>
    [EnumSerialization]
    [IntSerialization(SerializedBytesCount = 1)]
    public DetailedResultFlagEnum ResultFlag { get; set; }
  }
}
