namespace Elnovex.Uhf.UhfManager.Configuration
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Configuration;
    using Elnovex.Uhf.UhfManager.Infrastructure;
    using Elnovex.Uhf.Driver;
    using Elnovex.Uhf.UhfManager.Infrastructure;
    
    public class Confirmations : ConfigurationElement
    {
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ConfirmSavingActiveParamsetAtSendToBisPropertyName = "confirmSavingActiveParamsetAtSendToBis";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ConfirmSettingDeviceModeAtSendToBisPropertyName = "confirmSettingDeviceModeAtSendToBis";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ConfirmSavingActiveParamsetAtSetParameterByIdPropertyName = "confirmSavingActiveParamsetAtSetParameterById";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ConfirmSettingDeviceModeAtSetParameterByIdPropertyName = "confirmSettingDeviceModeAtSetParameterById";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string SaveActiveParamsetAtSendToBisPropertyName = "saveActiveParamsetAtSendToBis";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string SetDeviceModeAtSendToBisPropertyName = "setDeviceModeAtSendToBis";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string SaveActiveParamsetAtSetParameterByIdPropertyName = "saveActiveParamsetAtSetParameterById";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string SetDeviceModeAtSetParameterByIdPropertyName = "setDeviceModeAtSetParameterById";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            return false;
        }
        
        /// <summary>
        ///The ConfirmSavingActiveParamsetAtSendToBis Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("confirmSavingActiveParamsetAtSendToBis", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=true)]
        [Description("The ConfirmSavingActiveParamsetAtSendToBis.")]
        public virtual bool ConfirmSavingActiveParamsetAtSendToBis
        {
            get
            {
                return ((bool)(this[ConfirmSavingActiveParamsetAtSendToBisPropertyName]));
            }
            set
            {
                this[ConfirmSavingActiveParamsetAtSendToBisPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The ConfirmSettingDeviceModeAtSendToBis Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("confirmSettingDeviceModeAtSendToBis", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=true)]
        [Description("The ConfirmSettingDeviceModeAtSendToBis.")]
        public virtual bool ConfirmSettingDeviceModeAtSendToBis
        {
            get
            {
                return ((bool)(this[ConfirmSettingDeviceModeAtSendToBisPropertyName]));
            }
            set
            {
                this[ConfirmSettingDeviceModeAtSendToBisPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The ConfirmSavingActiveParamsetAtSetParameterById Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("confirmSavingActiveParamsetAtSetParameterById", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=true)]
        [Description("The ConfirmSavingActiveParamsetAtSetParameterById.")]
        public virtual bool ConfirmSavingActiveParamsetAtSetParameterById
        {
            get
            {
                return ((bool)(this[ConfirmSavingActiveParamsetAtSetParameterByIdPropertyName]));
            }
            set
            {
                this[ConfirmSavingActiveParamsetAtSetParameterByIdPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The ConfirmSettingDeviceModeAtSetParameterById Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("confirmSettingDeviceModeAtSetParameterById", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=true)]
        [Description("The ConfirmSettingDeviceModeAtSetParameterById.")]
        public virtual bool ConfirmSettingDeviceModeAtSetParameterById
        {
            get
            {
                return ((bool)(this[ConfirmSettingDeviceModeAtSetParameterByIdPropertyName]));
            }
            set
            {
                this[ConfirmSettingDeviceModeAtSetParameterByIdPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The SaveActiveParamsetAtSendToBis Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("saveActiveParamsetAtSendToBis", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=true)]
        [Description("The SaveActiveParamsetAtSendToBis.")]
        public virtual bool SaveActiveParamsetAtSendToBis
        {
            get
            {
                return ((bool)(this[SaveActiveParamsetAtSendToBisPropertyName]));
            }
            set
            {
                this[SaveActiveParamsetAtSendToBisPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The SetDeviceModeAtSendToBis Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("setDeviceModeAtSendToBis", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=true)]
        [Description("The SetDeviceModeAtSendToBis.")]
        public virtual bool SetDeviceModeAtSendToBis
        {
            get
            {
                return ((bool)(this[SetDeviceModeAtSendToBisPropertyName]));
            }
            set
            {
                this[SetDeviceModeAtSendToBisPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The SaveActiveParamsetAtSetParameterById Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("saveActiveParamsetAtSetParameterById", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=true)]
        [Description("The SaveActiveParamsetAtSetParameterById.")]
        public virtual bool SaveActiveParamsetAtSetParameterById
        {
            get
            {
                return ((bool)(this[SaveActiveParamsetAtSetParameterByIdPropertyName]));
            }
            set
            {
                this[SaveActiveParamsetAtSetParameterByIdPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The SetDeviceModeAtSetParameterById Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("setDeviceModeAtSetParameterById", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=true)]
        [Description("The SetDeviceModeAtSetParameterById.")]
        public virtual bool SetDeviceModeAtSetParameterById
        {
            get
            {
                return ((bool)(this[SetDeviceModeAtSetParameterByIdPropertyName]));
            }
            set
            {
                this[SetDeviceModeAtSetParameterByIdPropertyName] = value;
            }
        }
    }

    public class DevParamSettings : ConfigurationElement
    {
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DateTime_dtPropertyName = "dateTime_dt";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string OffsetUTC_iPropertyName = "offsetUTC_i";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DaylightSaving_iPropertyName = "daylightSaving_i";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DeviceName_strPropertyName = "deviceName_str";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DeviceLoc_strPropertyName = "deviceLoc_str";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string TimeZone_strPropertyName = "timeZone_str";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            return false;
        }
        
        /// <summary>
        ///The DateTime_dt Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("dateTime_dt", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [Description("The DateTime_dt.")]
        public virtual System.DateTime DateTime_dt
        {
            get
            {
                return ((System.DateTime)(this[DateTime_dtPropertyName]));
            }
            set
            {
                this[DateTime_dtPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The OffsetUTC_i Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("offsetUTC_i", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=1)]
        [Description("The OffsetUTC_i.")]
        public virtual int OffsetUTC_i
        {
            get
            {
                return ((int)(this[OffsetUTC_iPropertyName]));
            }
            set
            {
                this[OffsetUTC_iPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The DaylightSaving_i Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("daylightSaving_i", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=0)]
        [Description("The DaylightSaving_i.")]
        public virtual int DaylightSaving_i
        {
            get
            {
                return ((int)(this[DaylightSaving_iPropertyName]));
            }
            set
            {
                this[DaylightSaving_iPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The DeviceName_str Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("deviceName_str", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [Description("The DeviceName_str.")]
        public virtual string DeviceName_str
        {
            get
            {
                return ((string)(this[DeviceName_strPropertyName]));
            }
            set
            {
                this[DeviceName_strPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The DeviceLoc_str Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("deviceLoc_str", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [Description("The DeviceLoc_str.")]
        public virtual string DeviceLoc_str
        {
            get
            {
                return ((string)(this[DeviceLoc_strPropertyName]));
            }
            set
            {
                this[DeviceLoc_strPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The TimeZone_str Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("timeZone_str", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [Description("The TimeZone_str.")]
        public virtual string TimeZone_str
        {
            get
            {
                return ((string)(this[TimeZone_strPropertyName]));
            }
            set
            {
                this[TimeZone_strPropertyName] = value;
            }
        }
    }

    public class StaticFilterSettings : ConfigurationElement
    {
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string EPC_BitAddressPropertyName = "ePC_BitAddress";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string EPC_BitLenPropertyName = "ePC_BitLen";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string EPC_DataPropertyName = "ePC_Data";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string TID_BitAddressPropertyName = "tID_BitAddress";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string TID_BitLenPropertyName = "tID_BitLen";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string TID_DataPropertyName = "tID_Data";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string RSSI_MinPropertyName = "rSSI_Min";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string RSSI_MaxPropertyName = "rSSI_Max";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            return false;
        }
        
        /// <summary>
        ///The EPC_BitAddress Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("ePC_BitAddress", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=0)]
        [Description("The EPC_BitAddress.")]
        public virtual int EPC_BitAddress
        {
            get
            {
                return ((int)(this[EPC_BitAddressPropertyName]));
            }
            set
            {
                this[EPC_BitAddressPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The EPC_BitLen Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("ePC_BitLen", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=0)]
        [Description("The EPC_BitLen.")]
        public virtual int EPC_BitLen
        {
            get
            {
                return ((int)(this[EPC_BitLenPropertyName]));
            }
            set
            {
                this[EPC_BitLenPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The EPC_Data Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("ePC_Data", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [Description("The EPC_Data.")]
        public virtual string EPC_Data
        {
            get
            {
                return ((string)(this[EPC_DataPropertyName]));
            }
            set
            {
                this[EPC_DataPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The TID_BitAddress Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("tID_BitAddress", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=0)]
        [Description("The TID_BitAddress.")]
        public virtual int TID_BitAddress
        {
            get
            {
                return ((int)(this[TID_BitAddressPropertyName]));
            }
            set
            {
                this[TID_BitAddressPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The TID_BitLen Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("tID_BitLen", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=0)]
        [Description("The TID_BitLen.")]
        public virtual int TID_BitLen
        {
            get
            {
                return ((int)(this[TID_BitLenPropertyName]));
            }
            set
            {
                this[TID_BitLenPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The TID_Data Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("tID_Data", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [Description("The TID_Data.")]
        public virtual string TID_Data
        {
            get
            {
                return ((string)(this[TID_DataPropertyName]));
            }
            set
            {
                this[TID_DataPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The RSSI_Min Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("rSSI_Min", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=0)]
        [Description("The RSSI_Min.")]
        public virtual int RSSI_Min
        {
            get
            {
                return ((int)(this[RSSI_MinPropertyName]));
            }
            set
            {
                this[RSSI_MinPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The RSSI_Max Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("rSSI_Max", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=0)]
        [Description("The RSSI_Max.")]
        public virtual int RSSI_Max
        {
            get
            {
                return ((int)(this[RSSI_MaxPropertyName]));
            }
            set
            {
                this[RSSI_MaxPropertyName] = value;
            }
        }
    }

    public class EquipmentTypes61xx : ConfigurationSection
    {
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string EquipmentTypes61xxSectionName = "equipmentTypes61xx";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string EquipmentTypes61xxSectionPath = "equipmentTypes61xx";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string XmlnsPropertyName = "xmlns";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string AntennaTypesPropertyName = "antennaTypes";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string CableTypesPropertyName = "cableTypes";
        
        /// <summary>
        ///Gets an instance of the EquipmentTypes61xx.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public static EquipmentTypes61xx Instance
        {
            get
            {
                return ((EquipmentTypes61xx)(System.Configuration.ConfigurationManager.GetSection("equipmentTypes61xx")));
            }
        }
        
        /// <summary>
        ///The Xmlns Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("xmlns", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        public string Xmlns
        {
            get
            {
                return ((string)(base[XmlnsPropertyName]));
            }
        }
        
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            return false;
        }
        
        /// <summary>
        ///The AntennaTypes Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("antennaTypes", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [Description("The AntennaTypes.")]
        public virtual AntennaTypes AntennaTypes
        {
            get
            {
                return ((AntennaTypes)(this[AntennaTypesPropertyName]));
            }
            set
            {
                this[AntennaTypesPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The CableTypes Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("cableTypes", IsRequired=false, IsKey=false, IsDefaultCollection=false)]
        [Description("The CableTypes.")]
        public virtual CableTypes CableTypes
        {
            get
            {
                return ((CableTypes)(this[CableTypesPropertyName]));
            }
            set
            {
                this[CableTypesPropertyName] = value;
            }
        }
    }
}
