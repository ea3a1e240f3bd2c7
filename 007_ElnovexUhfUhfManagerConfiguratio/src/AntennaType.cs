/*
 * Describes one antenna kind as a configuration element. Each property maps to an XML attribute
 * through the base indexer, using the name constants below. A read returns the parsed, typed
 * value, and a write replaces it in the element's in-memory property bag. The configuration system
 * creates and fills instances while it loads the file, checking required attributes and applying
 * declared defaults at that point. Because IsReadOnly is overridden to return false, code can
 * change loaded values, but a change alone does not write anything back to the file.
 */
namespace Elnovex.Uhf.UhfManager.Configuration
{
    using System.Configuration;
    using System.ComponentModel;
    using Elnovex.Uhf.UhfManager.Configuration;
    using System.CodeDom.Compiler;
    using Elnovex.Uhf.Driver.Parameters.Normal;

    /// <summary>
    /// Holds a key name, gain, polarization, three power figures, a beamwidth and a custom flag for
    /// one antenna kind; instances are normally created by the configuration loader, not by hand.
    /// </summary>
    public class AntennaType : global::System.Configuration.ConfigurationElement
    {
        /// <summary>
        /// These constants are the exact XML attribute names. Each one must match the string in its
        /// property's ConfigurationProperty attribute, because the getters and setters index the
        /// base bag with the constant while the loader registers the property under the attribute's
        /// string.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string NamePropertyName = "name";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string GainPropertyName = "gain";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string PolarizationPropertyName = "polarization";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string MinPowerPropertyName = "minPower";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string MaxPowerPropertyName = "maxPower";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DefaultPowerPropertyName = "defaultPower";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string BeamwidthPropertyName = "beamwidth";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string isCustomPropertyName = "isCustom";

        /// <summary>
        /// Returning false keeps the setters usable on elements the configuration system has
        /// loaded. Otherwise a setter on such an element would throw ConfigurationErrorsException,
        /// because loaded configuration is locked as read-only.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            
            return false;
            			}

        /// <summary>
        /// The Name.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("name", IsRequired=true, IsKey=true, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The Name.")]
        public virtual string Name {
            // Required and marked as the key, so loading fails when the attribute is missing, and
            // this value is the element's identity among its siblings.
            get {
                return ((string)(base[NamePropertyName]));
            }
            // Accepts any string; no validator is declared, so an empty name is stored as given.
            set {
                base[NamePropertyName] = value;
            }
        }

        /// <summary>
        /// The Gain.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("gain", IsRequired=true, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The Gain.")]
        public virtual double Gain {
            // Unboxes the stored double. The attribute is required and has no default, so a file
            // element without gain fails to load rather than reading zero. The text is parsed with
            // the invariant culture: gain="2.5" reads 2.5 whatever culture the program runs under.
            get {
                return ((double)(base[GainPropertyName]));
            }
            set {
                base[GainPropertyName] = value;
            }
        }

        /// <summary>
        /// The Polarization.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("polarization", IsRequired=true, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The Polarization.")]
        public virtual global::Elnovex.Uhf.Driver.Parameters.Normal.PolarizationEnum Polarization {
            // The attribute text is converted to the enum by member name during load, and a name
            // that matches no member makes the load fail.
            get {
                return ((Elnovex.Uhf.Driver.Parameters.Normal.PolarizationEnum)(base[PolarizationPropertyName]));
            }
            set {
                base[PolarizationPropertyName] = value;
            }
        }

        /// <summary>
        /// The MinPower.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("minPower", IsRequired=true, IsKey=false, IsDefaultCollection=false, DefaultValue=17d)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The MinPower.")]
        public virtual double MinPower {
            // Required, so a file must state it. The declared default of 17 only shows through on
            // elements created in code, such as new AntennaType(), before a value is set.
            get {
                return ((double)(base[MinPowerPropertyName]));
            }
            set {
                base[MinPowerPropertyName] = value;
            }
        }

        /// <summary>
        /// The MaxPower.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("maxPower", IsRequired=true, IsKey=false, IsDefaultCollection=false, DefaultValue=30d)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The MaxPower.")]
        public virtual double MaxPower {
            // Follows the same rule, with 30 as the code-side default. No validator ties it to
            // MinPower or DefaultPower, so minPower="25" with maxPower="20" still loads.
            get {
                return ((double)(base[MaxPowerPropertyName]));
            }
            set {
                base[MaxPowerPropertyName] = value;
            }
        }

        /// <summary>
        /// The DefaultPower.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("defaultPower", IsRequired=true, IsKey=false, IsDefaultCollection=false, DefaultValue=17d)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The DefaultPower.")]
        public virtual double DefaultPower {
            // Its default of 17 equals MinPower's default, so an element built in code starts at
            // the low end of the 17 to 30 span.
            get {
                return ((double)(base[DefaultPowerPropertyName]));
            }
            set {
                base[DefaultPowerPropertyName] = value;
            }
        }

        /// <summary>
        /// The Beamwidth.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("beamwidth", IsRequired=true, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The Beamwidth.")]
        public virtual double Beamwidth {
            // Required, with no default; the value is parsed with the invariant culture like the
            // other doubles.
            get {
                return ((double)(base[BeamwidthPropertyName]));
            }
            set {
                base[BeamwidthPropertyName] = value;
            }
        }

        /// <summary>
        /// The isCustom.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("isCustom", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The isCustom.")]
        public virtual bool isCustom {
            // Optional with a default of false, so an antenna element that omits isCustom reads
            // false.
            get {
                return ((bool)(base[isCustomPropertyName]));
            }
            set {
                base[isCustomPropertyName] = value;
            }
        }
    }
}
