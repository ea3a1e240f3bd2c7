using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse GetCarrierFollowUpTimeResponse message. 
  /// </summary>
  internal class GetCarrierFollowUpTimeResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetCarrierFollowUpTimeResponse; } }
    /// <summary>
    /// Gets or sets the time in seconds.
    /// </summary>
    /// <value>The time in seconds.</value>
    [IntSerialization(SerializedBytesCount = 2)]
    public int TimeInSec { get; set; }
  }
}
