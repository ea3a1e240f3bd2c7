/*
 * Serial-port parameters held as a configuration element nested in the interface section. Every
 * attribute is optional with a default, so an empty element yields port COM1 at 115200 baud, 8
 * data bits, one stop bit and even parity. StopBits and Parity use the System.IO.Ports enum types,
 * and their attribute text is parsed by member name when the file loads.
 */
namespace Elnovex.Uhf.UhfManager.Configuration
{
    using System.Configuration;
    using System.IO.Ports;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Elnovex.Uhf.UhfManager.Configuration;

    public class Rs232Settings : global::System.Configuration.ConfigurationElement
    {
        /// <summary>
        /// Exact XML attribute names, which are case-sensitive. Each must match the string in its
        /// property's ConfigurationProperty attribute.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string PortPropertyName = "port";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string BaudRatePropertyName = "baudRate";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DataBitsPropertyName = "dataBits";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string StopBitsPropertyName = "stopBits";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ParityPropertyName = "parity";

        /// <summary>
        /// Returning false keeps the setters usable after the enclosing section has been loaded and
        /// locked.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            
            return false;
            			}

        /// <summary>
        /// The Port.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("port", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue="COM1")]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The Port.")]
        public virtual string Port {
            // Stores only the port name as text; nothing here checks that such a port exists.
            get {
                return ((string)(base[PortPropertyName]));
            }
            set {
                base[PortPropertyName] = value;
            }
        }

        /// <summary>
        /// The BaudRate.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("baudRate", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=115200)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The BaudRate.")]
        public virtual int BaudRate {
            // Parsed as an int, so a non-numeric attribute fails the load. For example,
            // baudRate="9600" reads 9600 while the other attributes keep their defaults.
            get {
                return ((int)(base[BaudRatePropertyName]));
            }
            set {
                base[BaudRatePropertyName] = value;
            }
        }

        /// <summary>
        /// The DataBits.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("dataBits", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=8)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The DataBits.")]
        public virtual int DataBits {
            // Defaults to 8. No validator limits the range, so any int in the file is accepted
            // here.
            get {
                return ((int)(base[DataBitsPropertyName]));
            }
            set {
                base[DataBitsPropertyName] = value;
            }
        }

        /// <summary>
        /// The StopBits.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("stopBits", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=global::System.IO.Ports.StopBits.One)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The StopBits.")]
        public virtual global::System.IO.Ports.StopBits StopBits {
            // The attribute must name a StopBits member, such as One or Two, or the load fails. It
            // defaults to One when omitted.
            get {
                return ((System.IO.Ports.StopBits)(base[StopBitsPropertyName]));
            }
            set {
                base[StopBitsPropertyName] = value;
            }
        }

        /// <summary>
        /// The Parity.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("parity", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=global::System.IO.Ports.Parity.Even)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The Parity.")]
        public virtual global::System.IO.Ports.Parity Parity {
            // Defaults to Even, not None, so an element that leaves parity unset gets even parity.
            // The accepted names are the Parity members: None, Odd, Even, Mark and Space.
            get {
                return ((System.IO.Ports.Parity)(base[ParityPropertyName]));
            }
            set {
                base[ParityPropertyName] = value;
            }
        }
    }
}
