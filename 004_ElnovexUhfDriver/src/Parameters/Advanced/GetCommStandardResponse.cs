using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse GetCommStandardResponse message. 
  /// </summary>
  internal class GetCommStandardResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetCommStandardResponse; } }
    /// <summary>
    /// Gets or sets the deserialized output of the communication standard.
    /// </summary>
    /// <value>The stream of bytes containing the data to be deserialized.</value>
    [EnumSerialization]
    [IntSerialization(SerializedBytesCount = 1)]
    public CommunicationsStandardEnum CommunicationsStandard { get; set; }
  }
}
