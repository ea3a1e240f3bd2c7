/*
 * Top-level configuration section named uhfManagerSettings that holds program-wide settings: a
 * culture, a stand-by mode, an access-password text, a scan-log file path, and two nested elements
 * for parameters and confirmations. As with the other sections, Instance fetches it from
 * ConfigurationManager by name, and the configuration system parses the attributes into typed
 * values during that load. Every scalar setting here is optional with a default. IsReadOnly
 * returning false lets code change the loaded values in memory.
 */
namespace Elnovex.Uhf.UhfManager.Configuration
{
    using System.Configuration;
    using System.Globalization;
    using Elnovex.Uhf.Driver.Parameters.Normal;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Elnovex.Uhf.UhfManager.Configuration;

    public class UhfManagerSettings : global::System.Configuration.ConfigurationSection
    {
        /// <summary>
        /// Must equal the section's declared name in the configuration file, or Instance returns
        /// null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string UhfManagerSettingsSectionName = "uhfManagerSettings";

        /// <summary>
        /// Same text as the name, so the section sits directly under the root.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string UhfManagerSettingsSectionPath = "uhfManagerSettings";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string XmlnsPropertyName = "xmlns";

        /// <summary>
        /// Attribute and child-element names used as keys into the base bag. Each must match its
        /// property's ConfigurationProperty string.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string CulturePropertyName = "culture";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string StandByModePropertyName = "standByMode";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string AccessPW_Control_TextPropertyName = "accessPW_Control_Text";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ScanToFilePath_TextPropertyName = "scanToFilePath_Text";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ParametersPropertyName = "parameters";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ConfirmationsPropertyName = "confirmations";

        /// <summary>
        /// Get the instance of current section.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public static Elnovex.Uhf.UhfManager.Configuration.UhfManagerSettings Instance
        {
            // Returns the section object ConfigurationManager keeps for this name, parsing the
            // file only on first use. A handler of another type makes the cast throw
            // InvalidCastException.
            get
            {
                return ((global::Elnovex.Uhf.UhfManager.Configuration.UhfManagerSettings)(global::System.Configuration.ConfigurationManager.GetSection(UhfManagerSettingsSectionName)));
            }
        }
        
        /// <summary>
        /// Getter only; it lets the section element carry an xmlns attribute without the load
        /// rejecting it.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("xmlns", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public  string Xmlns {
            get {
                return ((string)(base[XmlnsPropertyName]));
            }
        }
        
        /// <summary>
        /// Unlocks the section after load so the setters below can change values in memory.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            
            return false;
            			}

        /// <summary>
        /// The Culture.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("culture", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue="en-GB")]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The Culture.")]
        [global::System.ComponentModel.TypeConverter(typeof(CultureInfoConverter))]
        public virtual global::System.Globalization.CultureInfo Culture {
            // CultureInfoConverter turns the culture name in the file into a CultureInfo, and the
            // string default is converted the same way. So culture="de-DE" reads as that culture,
            // and an omitted attribute reads as the default culture. A name the converter does not
            // recognize makes the load fail.
            get {
                return ((System.Globalization.CultureInfo)(base[CulturePropertyName]));
            }
            set {
                base[CulturePropertyName] = value;
            }
        }

        /// <summary>
        /// The StandByMode.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("standByMode", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=global::Elnovex.Uhf.Driver.Parameters.Normal.StandByModeEnum.Off)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The StandByMode.")]
        public virtual global::Elnovex.Uhf.Driver.Parameters.Normal.StandByModeEnum StandByMode {
            // Parsed by enum member name, and Off when the attribute is omitted.
            get {
                return ((Elnovex.Uhf.Driver.Parameters.Normal.StandByModeEnum)(base[StandByModePropertyName]));
            }
            set {
                base[StandByModePropertyName] = value;
            }
        }

        /// <summary>
        /// The AccessPW_Control_Text.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("accessPW_Control_Text", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue="ACCE5500")]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The AccessPW_Control_Text.")]
        public virtual string AccessPW_Control_Text {
            // Kept as plain text in the configuration file and returned unchanged. The default
            // applies whenever the attribute is absent.
            get {
                return ((string)(base[AccessPW_Control_TextPropertyName]));
            }
            set {
                base[AccessPW_Control_TextPropertyName] = value;
            }
        }

        /// <summary>
        /// The ScanToFilePath_Text.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("scanToFilePath_Text", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue="c:\\logs\\Elnovex.Uhf.UhfManager_ScanLog.tsv")]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The ScanToFilePath_Text.")]
        public virtual string ScanToFilePath_Text {
            // Returned exactly as written, and the default is an absolute Windows path. Nothing
            // here creates the directory or checks that the file can be written.
            get {
                return ((string)(base[ScanToFilePath_TextPropertyName]));
            }
            set {
                base[ScanToFilePath_TextPropertyName] = value;
            }
        }

        /// <summary>
        /// The Parameters.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("parameters", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The Parameters.")]
        public virtual Elnovex.Uhf.UhfManager.Configuration.Parameters Parameters {
            // Nested element. An object is supplied even when the file has no parameters element,
            // so the getter does not return null.
            get {
                return ((global::Elnovex.Uhf.UhfManager.Configuration.Parameters)(base[ParametersPropertyName]));
            }
            set {
                base[ParametersPropertyName] = value;
            }
        }

        /// <summary>
        /// The Confirmations.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("confirmations", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The Confirmations.")]
        public virtual Elnovex.Uhf.UhfManager.Configuration.Confirmations Confirmations {
            // Nested element that, like Parameters, is supplied even when absent from the file.
            get {
                return ((global::Elnovex.Uhf.UhfManager.Configuration.Confirmations)(base[ConfirmationsPropertyName]));
            }
            set {
                base[ConfirmationsPropertyName] = value;
            }
        }
    }
}
