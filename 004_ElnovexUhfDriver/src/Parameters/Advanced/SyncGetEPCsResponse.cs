using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse SyncGetEPCsResponse message. 
  /// </summary>
  internal class SyncGetEPCsResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.SyncGetEPCsResponse; } }
    /// <summary>
    /// Gets or sets the deserialized output of the resulr flag.
    /// </summary>
    /// <value>The stream of bytes containing the data to be deserialized.</value>
    [EnumSerialization]
    [IntSerialization(Order=1, SerializedBytesCount = 1)]
    public ResultFlagEnum ResultFlag { get; set; }
    /// <summary>
    /// Gets or sets the deserialized output of the EPC data.
    /// </summary>
    /// <value>The stream of bytes containing the data to be deserialized.</value>
    [ClassSerialization(Order=2,IsOptional=true)]
    public EPCData EPC { get; set; }
  }
}
