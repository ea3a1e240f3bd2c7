using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse GetHWVersionResponse message. 
  /// </summary>
  internal class GetHWVersionResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetHWVersionResponse; } }

    /// <summary>
    /// Gets or sets the CPU moduleId.
    /// </summary>
    /// <value>The CPU moduleId.</value>
    [StringSerialization(Order = 1,StringTermination="\0")]
    public string CPUModuleId { get; set; }

    /// <summary>
    /// Gets or sets the PA moduleId.
    /// </summary>
    /// <value>The PA moduleId.</value>
    [StringSerialization(Order = 2,StringTermination = "\0")]
    public string PAModuleId { get; set; }

    /// <summary>
    /// Gets or sets the list of moduleIds.
    /// </summary>
    /// <value>The List of moduleIds.</value>
    [ListSerialization(Order = 3,IsOptional=true)]
    [StringSerialization(Order = 3, IsOptional = true, StringTermination = "\0")]
    public Collection<string> IOModuleIds { get; set; }
  }
}
