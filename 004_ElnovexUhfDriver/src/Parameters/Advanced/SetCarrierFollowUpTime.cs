using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleRequest SetCarrierFollowUpTime message. 
  /// </summary>
  internal class SetCarrierFollowUpTime : ReaderModuleRequest
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SetCarrierFollowUpTime"/> class.
    /// </summary>
    public SetCarrierFollowUpTime() { }
    /// <summary>
    /// Initializes a new instance of the <see cref="SetCarrierFollowUpTime"/> class.
    /// </summary>
    /// <param name="timeInSec">The time in seconds.</param>
    public SetCarrierFollowUpTime(int timeInSec) 
    {
      // Serialized as two bytes, so only 0 to 65535 seconds fit.
      TimeInSec = timeInSec;
    }

    /// <summary>
    /// Gets the name of the message.
    /// </summary>
    /// <value>The name of the message.</value>
    public override string Name { get { return "SetCarrierFollowUpTime"; } }

    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.SetCarrierFollowUpTime; } }
    /// <summary>
    /// Gets or sets the time in seconds.
    /// </summary>
    /// <value>The time in seconds.</value>
    [IntSerialization(SerializedBytesCount=2)]
    public int TimeInSec { get; set; }
  }
}
