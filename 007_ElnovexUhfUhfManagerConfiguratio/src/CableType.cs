/*
 * Describes one cable kind as a configuration element, with a key name, a length, a loss and an
 * optional custom flag stored in the base property bag under the attribute-name constants. The
 * values are parsed and the required attributes checked when the file loads. IsReadOnly returning
 * false lets code overwrite them afterwards in memory without touching the file.
 */
namespace Elnovex.Uhf.UhfManager.Configuration
{
    using System.Configuration;
    using System.ComponentModel;
    using Elnovex.Uhf.UhfManager.Configuration;
    using System.CodeDom.Compiler;

    public class CableType : global::System.Configuration.ConfigurationElement
    {
        /// <summary>
        /// Exact XML attribute names. Each must match its property's ConfigurationProperty string,
        /// or the indexer lookups in the getters and setters would not find the stored value.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string NamePropertyName = "name";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string LengthPropertyName = "length";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string LossPropertyName = "loss";

        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string isCustomPropertyName = "isCustom";

        /// <summary>
        /// Returning false keeps the setters working on elements that came from a loaded, locked
        /// configuration.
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
            // Required key: a cable element without a name fails to load, and the name identifies
            // the element among its siblings.
            get {
                return ((string)(base[NamePropertyName]));
            }
            set {
                base[NamePropertyName] = value;
            }
        }

        /// <summary>
        /// The Length.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("length", IsRequired=true, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The Length.")]
        public virtual double Length {
            // Required, with no default. The text is parsed as a double with the invariant
            // culture, so length="3.5" reads 3.5.
            get {
                return ((double)(base[LengthPropertyName]));
            }
            set {
                base[LengthPropertyName] = value;
            }
        }

        /// <summary>
        /// The Loss.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("loss", IsRequired=true, IsKey=false, IsDefaultCollection=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The Loss.")]
        public virtual double Loss {
            // Required and stored as given; nothing here derives it from Length or checks its
            // sign.
            get {
                return ((double)(base[LossPropertyName]));
            }
            set {
                base[LossPropertyName] = value;
            }
        }

        /// <summary>
        /// The isCustom.
        /// </summary>
        [global::System.Configuration.ConfigurationPropertyAttribute("isCustom", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=false)]
        [global::System.CodeDom.Compiler.GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [global::System.ComponentModel.Description("The isCustom.")]
        public virtual bool isCustom {
            // Optional, defaulting to false when the attribute is absent.
            get {
                return ((bool)(base[isCustomPropertyName]));
            }
            set {
                base[isCustomPropertyName] = value;
            }
        }
    }
}
