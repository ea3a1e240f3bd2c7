using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse GetPortMultiplexSequenceAndExposureTimeResponse message. 
  /// </summary>
  internal class GetPortMultiplexSequenceAndExposureTimeResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetPortMultiplexSequenceAndExposureTimeResponse; } }

    /// <summary>
    /// Gets or sets the deserialized list of port multiplex and their exposure time.
    /// </summary>
    /// <value>The stream of bytes containing the list to be deserialized.</value>
    [ListSerialization]
    [ClassSerialization]
    public Collection<PortData> Ports { get; set; }
  }
}
