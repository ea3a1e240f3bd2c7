namespace Elnovex.Uhf.UhfManager.Configuration {
    using System.Configuration;
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    ///Concrete class for &apos;readWriteSetting&apos; configuration section.
    ///</summary>
    public class ReadWriteSettings : ConfigurationElement {
        
        /// <summary>
        ///EpcTypePropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string EpcTypePropertyName = "epcType";
        /// <summary>
        ///UserDataLengthPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string UserDataLengthPropertyName = "userDataLength";
        /// <summary>
        ///UserDataStartAddressPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string UserDataStartAddressPropertyName = "userDataStartAddress";
        /// <summary>
        ///TidLengthPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string TidLengthPropertyName = "tidLength";
        /// <summary>
        ///IsFilteringOnPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string IsFilteringOnPropertyName = "isFilteringOn";
        /// <summary>
        ///DefNumOfReads_BIS_U61xxPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DefNumOfReads_BIS_U61xxPropertyName = "defNumOfReads_BIS_U61xx";
        /// <summary>
        ///DefNumOfNoReads_BIS_U61xxPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DefNumOfNoReads_BIS_U61xxPropertyName = "defNumOfNoReads_BIS_U61xx";
        /// <summary>
        ///DefWaitTime_BIS_U61xxPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DefWaitTime_BIS_U61xxPropertyName = "defWaitTime_BIS_U61xx";
        /// <summary>
        ///AsyncScanTime_BIS_U61xxPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string AsyncScanTime_BIS_U61xxPropertyName = "asyncScanTime_BIS_U61xx";
        /// <summary>
        ///DefTagDataFormat_BIS_U61xxPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DefTagDataFormat_BIS_U61xxPropertyName = "defTagDataFormat_BIS_U61xx";
        /// <summary>
        ///DefPrefix_BIS_U61xxPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DefPrefix_BIS_U61xxPropertyName = "defPrefix_BIS_U61xx";
        /// <summary>
        ///DefSuffix_BIS_U61xxPropertyName Definition.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DefSuffix_BIS_U61xxPropertyName = "defSuffix_BIS_U61xx";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly() {
            return false;
        }
        
        /// <summary>
        ///Used to provide the EpcType Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The EpcType.")]
        [ConfigurationProperty(EpcTypePropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=Elnovex.Uhf.Driver.Parameters.Normal.EpcTypeEnum.Epc96)]
        public virtual Elnovex.Uhf.Driver.Parameters.Normal.EpcTypeEnum EpcType {
            get {
                return ((Elnovex.Uhf.Driver.Parameters.Normal.EpcTypeEnum)(this[EpcTypePropertyName]));
            }
            set {
                this[EpcTypePropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the UserDataLength Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The UserDataLength.")]
        [ConfigurationProperty(UserDataLengthPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=16)]
        public virtual int UserDataLength {
            get {
                return ((int)(this[UserDataLengthPropertyName]));
            }
            set {
                this[UserDataLengthPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the UserDataStartAddress Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The UserDataStartAddress.")]
        [ConfigurationProperty(UserDataStartAddressPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=0)]
        public virtual int UserDataStartAddress {
            get {
                return ((int)(this[UserDataStartAddressPropertyName]));
            }
            set {
                this[UserDataStartAddressPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the TidLength Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The TidLength.")]
        [ConfigurationProperty(TidLengthPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=12)]
        public virtual int TidLength {
            get {
                return ((int)(this[TidLengthPropertyName]));
            }
            set {
                this[TidLengthPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the IsFilteringOn Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The IsFilteringOn.")]
        [ConfigurationProperty(IsFilteringOnPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=false)]
        public virtual bool IsFilteringOn {
            get {
                return ((bool)(this[IsFilteringOnPropertyName]));
            }
            set {
                this[IsFilteringOnPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the DefNumOfReads_BIS_U61xx Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The DefNumOfReads_BIS_U61xx.")]
        [ConfigurationProperty(DefNumOfReads_BIS_U61xxPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=1)]
        public virtual int DefNumOfReads_BIS_U61xx {
            get {
                return ((int)(this[DefNumOfReads_BIS_U61xxPropertyName]));
            }
            set {
                this[DefNumOfReads_BIS_U61xxPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the DefNumOfNoReads_BIS_U61xx Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The DefNumOfNoReads_BIS_U61xx.")]
        [ConfigurationProperty(DefNumOfNoReads_BIS_U61xxPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=1)]
        public virtual int DefNumOfNoReads_BIS_U61xx {
            get {
                return ((int)(this[DefNumOfNoReads_BIS_U61xxPropertyName]));
            }
            set {
                this[DefNumOfNoReads_BIS_U61xxPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the DefWaitTime_BIS_U61xx Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The DefWaitTime_BIS_U61xx.")]
        [ConfigurationProperty(DefWaitTime_BIS_U61xxPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=0)]
        public virtual int DefWaitTime_BIS_U61xx {
            get {
                return ((int)(this[DefWaitTime_BIS_U61xxPropertyName]));
            }
            set {
                this[DefWaitTime_BIS_U61xxPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the AsyncScanTime_BIS_U61xx Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The AsyncScanTime_BIS_U61xx.")]
        [ConfigurationProperty(AsyncScanTime_BIS_U61xxPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=10)]
        public virtual int AsyncScanTime_BIS_U61xx {
            get {
                return ((int)(this[AsyncScanTime_BIS_U61xxPropertyName]));
            }
            set {
                this[AsyncScanTime_BIS_U61xxPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the DefTagDataFormat_BIS_U61xx Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The DefTagDataFormat_BIS_U61xx.")]
        [ConfigurationProperty(DefTagDataFormat_BIS_U61xxPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue="%Ex[0, 12]\r\n")]
        public virtual string DefTagDataFormat_BIS_U61xx {
            get {
                return ((string)(this[DefTagDataFormat_BIS_U61xxPropertyName]));
            }
            set {
                this[DefTagDataFormat_BIS_U61xxPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the DefPrefix_BIS_U61xx Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The DefPrefix_BIS_U61xx.")]
        [ConfigurationProperty(DefPrefix_BIS_U61xxPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue="Begin\r\n")]
        public virtual string DefPrefix_BIS_U61xx {
            get {
                return ((string)(this[DefPrefix_BIS_U61xxPropertyName]));
            }
            set {
                this[DefPrefix_BIS_U61xxPropertyName] = value;
            }
        }
        
        /// <summary>
        ///Used to provide the DefSuffix_BIS_U61xx Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [System.ComponentModel.Description("The DefSuffix_BIS_U61xx.")]
        [ConfigurationProperty(DefSuffix_BIS_U61xxPropertyName, IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue="End\r\n")]
        public virtual string DefSuffix_BIS_U61xx {
            get {
                return ((string)(this[DefSuffix_BIS_U61xxPropertyName]));
            }
            set {
                this[DefSuffix_BIS_U61xxPropertyName] = value;
            }
        }
    }
}
