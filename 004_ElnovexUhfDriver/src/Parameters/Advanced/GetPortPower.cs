using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleRequest GetPortPower message. 
  /// </summary>
  internal class GetPortPower : ReaderModuleRequest
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="GetPortPower"/> class.
    /// </summary>
    public GetPortPower() { }
    /// <summary>
    /// Initializes a new instance of the <see cref="GetPortPower"/> class.
    /// </summary>
    /// <param name="portNumber">The port number to get its power level.</param>
    public GetPortPower(int portNumber) 
    {
      // Only the low byte goes on the wire, so ports above 255 do not fit.
      this.PortNumber = portNumber;
    }

    /// <summary>
    /// Gets the name of the message.
    /// </summary>
    /// <value>The name of the message.</value>
    public override string Name { get { return "GetPortPower"; } }

    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetPortPower; } }
    /// <summary>
    /// Gets or sets the port number.
    /// </summary>
    /// <value>The port number.</value>
    [IntSerialization(SerializedBytesCount=1)]
    public int PortNumber { get; set; }
  }
}
