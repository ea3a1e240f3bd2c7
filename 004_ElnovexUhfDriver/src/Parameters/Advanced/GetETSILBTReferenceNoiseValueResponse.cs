using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse GetETSILBTReferenceNoiseValueResponse message. 
  /// </summary>
  internal class GetETSILBTReferenceNoiseValueResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetETSILBTReferenceNoiseValueResponse; } }
    /// <summary>
    /// Gets or sets the reference noise value.
    /// </summary>
    /// <value>The reference value.</value>
    [IntSerialization(SerializedBytesCount = 1)]
    public byte ReferenceValue { get; set; }
  }
}
