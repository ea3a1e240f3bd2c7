/*
 * Holds the TCP/IP address as a configuration element with a single IPAddress property. The
 * IPAddressConverter type named on that property converts the attribute text to an IPAddress and
 * back. An element without the attribute reads as 0.0.0.0.
 */
namespace Elnovex.Uhf.UhfManager.Configuration
{
    using System.Configuration;
    using System.Net;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Elnovex.Uhf.UhfManager.Configuration;

    public class TcpIpSettings : global::System.Configuration.ConfigurationElement
    {
        /// <summary>
        /// XML attribute names are case-sensitive, so the file must spell this attribute exactly as
        /// iPAddress.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string IPAddressPropertyName = "iPAddress";

        /// <summary>
        /// Keeps the setter usable after the enclosing section has been loaded and locked.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            
            return false;
            			}

        /// <summary>
        /// The IPAddress.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("iPAddress", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue="0.0.0.0")]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The IPAddress.")]
        [global::System.ComponentModel.TypeConverter(typeof(IPAddressConverter))]
        public virtual global::System.Net.IPAddress IPAddress {
            // The string default is run through the property's converter when the property is set
            // up, so the getter returns an IPAddress even when the attribute is absent. Text the
            // converter cannot parse makes the load fail.
            get {
                return ((System.Net.IPAddress)(base[IPAddressPropertyName]));
            }
            set {
                base[IPAddressPropertyName] = value;
            }
        }
    }
}
