/*
 * Top-level configuration section named interface that describes the connection: an interface
 * type, an auto-connect flag, and separate settings blocks for serial, TCP/IP and UDP/IP. Instance
 * fetches it from ConfigurationManager by name, and the configuration system parses the attributes
 * and nested elements into typed values during that load. All three settings blocks are available
 * whatever Type holds; nothing in this class links Type to one of them. IsReadOnly returning false
 * lets code change any value in memory.
 */
namespace Elnovex.Uhf.UhfManager.Configuration
{
    using System;
    using System.Configuration;
    using Elnovex.Uhf.UhfManager.Infrastructure;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Elnovex.Uhf.UhfManager.Configuration;

    public class Interface : global::System.Configuration.ConfigurationSection
    {
        /// <summary>
        /// Must equal the section's declared name in the configuration file; otherwise GetSection
        /// finds nothing and Instance returns null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string InterfaceSectionName = "interface";

        /// <summary>
        /// Same text as the name, so the section is not inside a section group.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string InterfaceSectionPath = "interface";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string XmlnsPropertyName = "xmlns";

        /// <summary>
        /// Attribute and child-element names used as keys into the base bag. Each must match the
        /// string in its property's ConfigurationProperty attribute, or the lookup in that getter
        /// breaks.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string TypePropertyName = "type";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string AutoConnectPropertyName = "autoConnect";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string Rs232SettingsPropertyName = "rs232Settings";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string TcpIpSettingsPropertyName = "tcpIpSettings";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string UdpIpSettingsPropertyName = "udpIpSettings";

        /// <summary>
        /// Get the instance of current section.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public static Elnovex.Uhf.UhfManager.Configuration.Interface Instance
        {
            // Returns the section object ConfigurationManager keeps for this name. The cast throws
            // InvalidCastException if the file declares the section with another handler type.
            get
            {
                return ((global::Elnovex.Uhf.UhfManager.Configuration.Interface)(global::System.Configuration.ConfigurationManager.GetSection(InterfaceSectionName)));
            }
        }
        
        /// <summary>
        /// Getter only; declaring it lets the section element carry an xmlns attribute without the
        /// load rejecting it as unrecognized.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("xmlns", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public  string Xmlns {
            get {
                return ((string)(base[XmlnsPropertyName]));
            }
        }
        
        /// <summary>
        /// Unlocks the loaded section so the setters below can run without a
        /// ConfigurationErrorsException.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            
            return false;
            			}

        /// <summary>
        /// The Type.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("type", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=global::Elnovex.Uhf.UhfManager.Infrastructure.InterfaceTypeEnum.Demo)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The Type.")]
        public virtual global::Elnovex.Uhf.UhfManager.Infrastructure.InterfaceTypeEnum Type {
            // Defaults to Demo when the attribute is absent, so a bare interface element reads as
            // Demo with AutoConnect false. Any other value must be an enum member name, or the
            // load fails.
            get {
                return ((Elnovex.Uhf.UhfManager.Infrastructure.InterfaceTypeEnum)(base[TypePropertyName]));
            }
            set {
                base[TypePropertyName] = value;
            }
        }

        /// <summary>
        /// The AutoConnect.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("autoConnect", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The AutoConnect.")]
        public virtual bool AutoConnect {
            // Optional, false when omitted.
            get {
                return ((bool)(base[AutoConnectPropertyName]));
            }
            set {
                base[AutoConnectPropertyName] = value;
            }
        }

        /// <summary>
        /// The Rs232Settings.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("rs232Settings", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The Rs232Settings.")]
        public virtual Elnovex.Uhf.UhfManager.Configuration.Rs232Settings Rs232Settings {
            // Nested element. If it is absent, the configuration system still supplies an
            // Rs232Settings object carrying that class's defaults.
            get {
                return ((global::Elnovex.Uhf.UhfManager.Configuration.Rs232Settings)(base[Rs232SettingsPropertyName]));
            }
            set {
                base[Rs232SettingsPropertyName] = value;
            }
        }

        /// <summary>
        /// The TcpIpSettings.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("tcpIpSettings", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The TcpIpSettings.")]
        public virtual Elnovex.Uhf.UhfManager.Configuration.TcpIpSettings TcpIpSettings {
            // Nested element. If it is absent, the object is still supplied and its address reads
            // as the declared default.
            get {
                return ((global::Elnovex.Uhf.UhfManager.Configuration.TcpIpSettings)(base[TcpIpSettingsPropertyName]));
            }
            set {
                base[TcpIpSettingsPropertyName] = value;
            }
        }

        /// <summary>
        /// The UdpIpSettings.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("udpIpSettings", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The UdpIpSettings.")]
        public virtual Elnovex.Uhf.UhfManager.Configuration.UdpIpSettings UdpIpSettings {
            // Nested element. An object is supplied even when the file omits it, so the getter
            // does not return null.
            get {
                return ((global::Elnovex.Uhf.UhfManager.Configuration.UdpIpSettings)(base[UdpIpSettingsPropertyName]));
            }
            set {
                base[UdpIpSettingsPropertyName] = value;
            }
        }
    }
}
