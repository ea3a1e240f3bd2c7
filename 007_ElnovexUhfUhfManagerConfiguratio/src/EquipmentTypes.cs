/*
 * Top-level configuration section named equipmentTypes that groups an antenna-type collection and
 * a cable-type collection. Callers reach it through the static Instance property, which asks
 * ConfigurationManager for the section by name. The configuration system parses the XML into this
 * object and its child elements, so both collections are ready when Instance returns. IsReadOnly
 * returning false lets code edit the loaded section in memory.
 */
namespace Elnovex.Uhf.UhfManager.Configuration
{
    using System.Configuration;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Elnovex.Uhf.UhfManager.Configuration;

    public class EquipmentTypes : global::System.Configuration.ConfigurationSection
    {
        /// <summary>
        /// The name passed to GetSection. It must match the section's declared name in the
        /// configuration file, or Instance returns null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string EquipmentTypesSectionName = "equipmentTypes";

        /// <summary>
        /// Same text as the section name, so the section sits directly under the root and not
        /// inside a section group.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string EquipmentTypesSectionPath = "equipmentTypes";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string XmlnsPropertyName = "xmlns";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string AntennaTypesPropertyName = "antennaTypes";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string CableTypesPropertyName = "cableTypes";

        /// <summary>
        /// Get the instance of current section.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public static Elnovex.Uhf.UhfManager.Configuration.EquipmentTypes Instance
        {
            // Each read calls GetSection, and ConfigurationManager keeps the loaded section, so
            // repeated reads return the same object instead of re-parsing. If the section is
            // declared with a different handler type, the cast throws InvalidCastException.
            get
            {
                return ((global::Elnovex.Uhf.UhfManager.Configuration.EquipmentTypes)(global::System.Configuration.ConfigurationManager.GetSection(EquipmentTypesSectionName)));
            }
        }
        
        /// <summary>
        /// Declared, with only a getter, so an xmlns attribute on the section element is accepted
        /// instead of being rejected as an unrecognized attribute.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("xmlns", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public  string Xmlns {
            get {
                return ((string)(base[XmlnsPropertyName]));
            }
        }
        
        /// <summary>
        /// A section returned by GetSection is normally locked after load; returning false lets its
        /// setters replace the child collections in memory.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            
            return false;
            			}

        /// <summary>
        /// The AntennaTypes.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("antennaTypes", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The AntennaTypes.")]
        public virtual Elnovex.Uhf.UhfManager.Configuration.AntennaTypes AntennaTypes {
            // Optional. When the element is absent, the configuration system still supplies an
            // empty collection object, so the getter does not return null.
            get {
                return ((global::Elnovex.Uhf.UhfManager.Configuration.AntennaTypes)(base[AntennaTypesPropertyName]));
            }
            set {
                base[AntennaTypesPropertyName] = value;
            }
        }

        /// <summary>
        /// The CableTypes.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("cableTypes", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The CableTypes.")]
        public virtual Elnovex.Uhf.UhfManager.Configuration.CableTypes CableTypes {
            // Behaves the same way: if the file has no cableTypes element, the getter yields an
            // empty collection.
            get {
                return ((global::Elnovex.Uhf.UhfManager.Configuration.CableTypes)(base[CableTypesPropertyName]));
            }
            set {
                base[CableTypesPropertyName] = value;
            }
        }
    }
}
