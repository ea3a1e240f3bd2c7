using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse GetMaxAirCommErrorsResponse message. 
  /// </summary>
  internal class GetMaxAirCommErrorsResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetMaxAirCommErrorsResponse; } }
    /// <summary>
    /// Gets or sets the max transmission errors.
    /// </summary>
    /// <value>The max transmission errors.</value>
    [IntSerialization(SerializedBytesCount = 1)]
    public int MaxAirCommErrors { get; set; }
  }
}
