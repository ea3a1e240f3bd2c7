namespace Elnovex.Uhf.UhfManager.Configuration {
    using System.Configuration;
    using System.CodeDom.Compiler;
    using System.IO.Ports;
    
    
    /// <summary>
    ///Concrete class for &apos;interfaceSetting&apos; configuration section.
    ///</summary>
    public class InterfaceSettings : ConfigurationElement {
        
        /// <summary>
        ///BaudRatePropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string BaudRatePropertyName = "baudRate";
        /// <summary>
        ///DataBitsPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DataBitsPropertyName = "dataBits";
        /// <summary>
        ///StopBitsPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string StopBitsPropertyName = "stopBits";
        /// <summary>
        ///ParityPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ParityPropertyName = "parity";
        /// <summary>
        ///MessageTerminatorTypePropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string MessageTerminatorTypePropertyName = "messageTerminatorType";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly() {
            return false;
        }
        
        /// <summary>
        ///Used to provide the BaudRate Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The BaudRate.")]
        [ConfigurationProperty(BaudRatePropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=115200)]
        public virtual int BaudRate {
            get {
                return ((int)(this[BaudRatePropertyName]));
            }
            set {
                this[BaudRatePropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the DataBits Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The DataBits.")]
        [ConfigurationProperty(DataBitsPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=8)]
        public virtual int DataBits {
            get {
                return ((int)(this[DataBitsPropertyName]));
            }
            set {
                this[DataBitsPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the StopBits Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The StopBits.")]
        [ConfigurationProperty(StopBitsPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=StopBits.One)]
        public virtual StopBits StopBits {
            get {
                return ((StopBits)(this[StopBitsPropertyName]));
            }
            set {
                this[StopBitsPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the Parity Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The Parity.")]
        [ConfigurationProperty(ParityPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=Parity.Even)]
        public virtual Parity Parity {
            get {
                return ((Parity)(this[ParityPropertyName]));
            }
            set {
                this[ParityPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the MessageTerminatorType Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The MessageTerminatorType.")]
        [ConfigurationProperty(MessageTerminatorTypePropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=Elnovex.Uhf.Driver.Parameters.Normal.MessageTerminatorTypeEnum.LFCR)]
        public virtual Elnovex.Uhf.Driver.Parameters.Normal.MessageTerminatorTypeEnum MessageTerminatorType {
            get {
                return ((Elnovex.Uhf.Driver.Parameters.Normal.MessageTerminatorTypeEnum)(this[MessageTerminatorTypePropertyName]));
            }
            set {
                this[MessageTerminatorTypePropertyName] = value;
            }
        }
    }
}
