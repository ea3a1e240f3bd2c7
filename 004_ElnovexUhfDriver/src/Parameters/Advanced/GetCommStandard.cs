using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced 
{
  /// <summary>
  /// Class that represent a ReaderModuleRequest GetCommStandard message. 
  /// </summary>
  internal class GetCommStandard : ReaderModuleRequest
  {
    /// <summary>
    /// Gets the name of the message.
    /// </summary>
    /// <value>The name of the message.</value>
    public override string Name { get { return "GetCommStandard"; } }

    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetCommStandard; } }
  }
}
