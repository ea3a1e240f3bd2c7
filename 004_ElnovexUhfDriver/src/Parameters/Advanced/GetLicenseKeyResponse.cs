using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse GetLicenseKeyResponse message. 
  /// </summary>
  internal class GetLicenseKeyResponse : ReaderModuleResponse
  {
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GetLicenseKeyResponse; } }
    /// <summary>
    /// Gets or sets the license key.
    /// </summary>
    /// <value>The licesne key.</value>
    [StringSerialization(StringTermination="\0")]
    public string LicenseKey { get; set; }
  }
}
