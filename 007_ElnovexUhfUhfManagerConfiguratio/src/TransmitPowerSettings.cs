namespace Elnovex.Uhf.UhfManager.Configuration {
    using System.Configuration;
    using System.CodeDom.Compiler;
    
    /// <summary>
    ///Concrete class for &apos;antennaSetting&apos; Configuration component.
    ///</summary>
    [ConfigurationCollection(typeof(AntennaSettings), CollectionType=ConfigurationElementCollectionType.BasicMapAlternate, AddItemName=AntennaSettingsPropertyName)]
    public class TransmitPowerSettings : ConfigurationElementCollection {
        
        /// <summary>
        ///AntennaSettingsPropertyName
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string AntennaSettingsPropertyName = "antennaSetting";
        /// <summary>
        ///BIS_V_PWR_cnfAntRdPwrDefPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string BIS_V_PWR_cnfAntRdPwrDefPropertyName = "bIS_V_PWR_cnfAntRdPwrDef";
        /// <summary>
        ///BIS_V_PWR_cnfAntWrAttPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string BIS_V_PWR_cnfAntWrAttPropertyName = "bIS_V_PWR_cnfAntWrAtt";
        /// <summary>
        ///BIS_V_PWR_cnfAntRdPwrPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string BIS_V_PWR_cnfAntRdPwrPropertyName = "bIS_V_PWR_cnfAntRdPwr";

        /// <summary>
        ///Defines the type of the &apos;AntennaSettingsCollection&apos; to be represented as &apos;BasicMapAlternate&apos;
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override ConfigurationElementCollectionType CollectionType {
            get {
                return ConfigurationElementCollectionType.BasicMapAlternate;
            }
        }
        
        /// <summary>
        ///Defines the name of the &apos;AntennaSettings&apos; element in the collection  name.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        protected override string ElementName {
            get {
                return AntennaSettingsPropertyName;
            }
        }
        
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        protected override bool IsElementName(string elementName) {
            return (elementName == AntennaSettingsPropertyName);
        }
        
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        protected override object GetElementKey(ConfigurationElement element) {
            return ((AntennaSettings)(element)).AntennaNumber;
        }
        
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        protected override ConfigurationElement CreateNewElement() {
            return new AntennaSettings();
        }
        
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public AntennaSettings this[int index] {
            get {
                return ((AntennaSettings)(BaseGet(index)));
            }
        }
        
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public AntennaSettings this[object antennaNumber] {
            get {
                return ((AntennaSettings)(BaseGet(antennaNumber)));
            }
        }
        
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public void Add(AntennaSettings antennaSetting) {
            BaseAdd(antennaSetting);
        }

        // Mono puts an entry read from the per-user file next to the one of the same key inherited from the
        // exe's config, not in its place, and the Full save writes both; the inherited entry takes the values of the
        // first entry read for its key instead (here and in AntennaTypes / CableTypes).
        protected override void BaseAdd(ConfigurationElement element) {
            if (!TakeValues(BaseGet(GetElementKey(element)), element, AntennaSettings.AntennaNumberPropertyName))
                base.BaseAdd(element);
        }

        internal static bool TakeValues(ConfigurationElement held, ConfigurationElement element, string keyPropertyName) {
            if (held == null)
                return false;
            if (held.ElementInformation.Properties[keyPropertyName].ValueOrigin == PropertyValueOrigin.Inherited)
                foreach (PropertyInformation property in element.ElementInformation.Properties)
                    held.ElementInformation.Properties[property.Name].Value = property.Value;
            return true;
        }
        
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public void Remove(AntennaSettings antennaSetting) {
            BaseRemove(GetElementKey(antennaSetting));
        }
        
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public AntennaSettings GetItemAt(int index) {
            return ((AntennaSettings)(BaseGet(index)));
        }
        
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public AntennaSettings GetItemByKey(int antennaNumber) {
            return ((AntennaSettings)(BaseGet(((object)(antennaNumber)))));
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly() {
            return false;
        }
        
        /// <summary>
        ///Used to provide the BIS_V_PWR_cnfAntRdPwrDef Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The BIS_V_PWR_cnfAntRdPwrDef.")]
        [ConfigurationProperty(BIS_V_PWR_cnfAntRdPwrDefPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=((double)(21)))]
        public virtual double BIS_V_PWR_cnfAntRdPwrDef {
            get {
                return ((double)(base[BIS_V_PWR_cnfAntRdPwrDefPropertyName]));
            }
            set {
                base[BIS_V_PWR_cnfAntRdPwrDefPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the BIS_V_PWR_cnfAntWrAtt Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The BIS_V_PWR_cnfAntWrAtt.")]
        [ConfigurationProperty(BIS_V_PWR_cnfAntWrAttPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=((double)(3)))]
        public virtual double BIS_V_PWR_cnfAntWrAtt {
            get {
                return ((double)(base[BIS_V_PWR_cnfAntWrAttPropertyName]));
            }
            set {
                base[BIS_V_PWR_cnfAntWrAttPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the BIS_V_PWR_cnfAntRdPwr Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The BIS_V_PWR_cnfAntRdPwr.")]
        [ConfigurationProperty(BIS_V_PWR_cnfAntRdPwrPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=((double)(21)))]
        public virtual double BIS_V_PWR_cnfAntRdPwr {
            get {
                return ((double)(base[BIS_V_PWR_cnfAntRdPwrPropertyName]));
            }
            set {
                base[BIS_V_PWR_cnfAntRdPwrPropertyName] = value;
            }
        }
    }
}
