namespace Elnovex.Uhf.UhfManager.Configuration {
    using System.Configuration;
    using System.CodeDom.Compiler;
    
    /// <summary>
    ///Concrete class for &apos;antennaSetting&apos; configuration section.
    ///</summary>
    public class AntennaSettings : ConfigurationElement {
        
        /// <summary>
        ///Def_AntPowerPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string Def_AntPowerPropertyName = "def_AntPower";
        /// <summary>
        ///AntennaGainPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string AntennaGainPropertyName = "antennaGain";
        /// <summary>
        ///CableLossPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string CableLossPropertyName = "cableLoss";
        /// <summary>
        ///SelectedAntennaTypePropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string SelectedAntennaTypePropertyName = "selectedAntennaType";
        /// <summary>
        ///SelectedCableTypePropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string SelectedCableTypePropertyName = "selectedCableType";
        /// <summary>
        ///AntennaNumberPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string AntennaNumberPropertyName = "antennaNumber";
        /// <summary>
        ///PortPow_WriteAddonPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string PortPow_WriteAddonPropertyName = "portPow_WriteAddon";
        /// <summary>
        ///PortPow_ReadcurrPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string PortPow_ReadcurrPropertyName = "portPow_Readcurr";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly() {
            return false;
        }
        
        /// <summary>
        ///Used to provide the Def_AntPower Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The Def_AntPower.")]
        [ConfigurationProperty(Def_AntPowerPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=((double)(17)))]
        public virtual double Def_AntPower {
            get {
                return ((double)(this[Def_AntPowerPropertyName]));
            }
            set {
                this[Def_AntPowerPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the AntennaGain Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The AntennaGain.")]
        [ConfigurationProperty(AntennaGainPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=((double)(0)))]
        public virtual double AntennaGain {
            get {
                return ((double)(this[AntennaGainPropertyName]));
            }
            set {
                this[AntennaGainPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the CableLoss Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The CableLoss.")]
        [ConfigurationProperty(CableLossPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=((double)(0)))]
        public virtual double CableLoss {
            get {
                return ((double)(this[CableLossPropertyName]));
            }
            set {
                this[CableLossPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the SelectedAntennaType Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The SelectedAntennaType.")]
        [ConfigurationProperty(SelectedAntennaTypePropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=0)]
        public virtual int SelectedAntennaType {
            get {
                return ((int)(this[SelectedAntennaTypePropertyName]));
            }
            set {
                this[SelectedAntennaTypePropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the SelectedCableType Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The SelectedCableType.")]
        [ConfigurationProperty(SelectedCableTypePropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=0)]
        public virtual int SelectedCableType {
            get {
                return ((int)(this[SelectedCableTypePropertyName]));
            }
            set {
                this[SelectedCableTypePropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the AntennaNumber Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The AntennaNumber.")]
        [ConfigurationProperty(AntennaNumberPropertyName, IsRequired=true, IsKey=true, IsDefaultCollection=false)]
        public virtual int AntennaNumber {
            get {
                return ((int)(this[AntennaNumberPropertyName]));
            }
            set {
                this[AntennaNumberPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the PortPow_WriteAddon Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The PortPow_WriteAddon.")]
        [ConfigurationProperty(PortPow_WriteAddonPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=19.25)]
        public virtual double PortPow_WriteAddon {
            get {
                return ((double)(this[PortPow_WriteAddonPropertyName]));
            }
            set {
                this[PortPow_WriteAddonPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the PortPow_Readcurr Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The PortPow_Readcurr.")]
        [ConfigurationProperty(PortPow_ReadcurrPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=((double)(2)))]
        public virtual double PortPow_Readcurr {
            get {
                return ((double)(this[PortPow_ReadcurrPropertyName]));
            }
            set {
                this[PortPow_ReadcurrPropertyName] = value;
            }
        }
    }
}
