using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse GetSelSessionAndTargetResponse message. 
  /// </summary>
  internal class GetSelSessionAndTargetResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetSelSessionAndTargetResponse; } }
    /// <summary>
    /// Gets or sets the sel.
    /// </summary>
    /// <value>The sel.</value>
    [IntSerialization(Order=1,SerializedBytesCount = 1)]
    public int QuerySel { get; set; }
    /// <summary>
    /// Gets or sets the session.
    /// </summary>
    /// <value>The session.</value>
    [IntSerialization(Order=2, SerializedBytesCount = 1)]
    public int QuerySession { get; set; }
    /// <summary>
    /// Gets or sets the target.
    /// </summary>
    /// <value>The target.</value>
    [IntSerialization(Order=3, SerializedBytesCount = 1)]
    public int QueryTarget { get; set; }
  }
}
