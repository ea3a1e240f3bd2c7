using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse GetAntennaListResponse message. 
  /// </summary>
  internal class GetAntennaListResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetAntennaListResponse; } }
    /// <summary>
    /// Gets or sets the antenna port mask.
    /// </summary>
    /// <value>The antenna prot mask.</value>
    [IntSerialization(SerializedBytesCount = 1)]
    public byte AntennaPortMask { get; set; }
  }
}
