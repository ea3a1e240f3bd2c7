using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.ComponentModel;
using System.Xml;
using System.IO;

namespace Elnovex.Uhf.UhfManager.Configuration
{
    [ConfigurationCollection(typeof(AntennaType), CollectionType = ConfigurationElementCollectionType.BasicMapAlternate, AddItemName = "antennaType")]
    public class AntennaTypes : ConfigurationElementCollection
    {
        #region constants

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string AntennaTypePropertyName = "antennaType";

        #endregion
		
        #region properties

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMapAlternate;
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        protected override string ElementName
        {
            get
            {
                return AntennaTypePropertyName;
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        protected override bool IsElementName(string elementName)
        {
            return elementName == AntennaTypePropertyName;
        }

        #endregion

        #region methods

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((AntennaType)(element)).Name;
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        protected override ConfigurationElement CreateNewElement()
        {
            return new AntennaType();
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public AntennaType this[int index]
        {
            get
            {
                return (AntennaType)BaseGet(index);
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public AntennaType this[object name]
        {
            get
            {
                return (AntennaType)BaseGet(name);
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public void Add(AntennaType antennaType)
        {
            BaseAdd(antennaType);
        }

        protected override void BaseAdd(ConfigurationElement element)
        {
            if (!TransmitPowerSettings.TakeValues(BaseGet(GetElementKey(element)), element, AntennaType.NamePropertyName))
                base.BaseAdd(element);
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public void Remove(AntennaType antennaType)
        {
            BaseRemove(this.GetElementKey(antennaType));
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public AntennaType GetItemAt(int index)
        {
            return (AntennaType)BaseGet(index);
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public AntennaType GetItemByKey(string name)
        {
            return (AntennaType)BaseGet(name);
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            return false;
        }

        #endregion
    }

    [ConfigurationCollection(typeof(CableType), CollectionType = ConfigurationElementCollectionType.BasicMapAlternate, AddItemName = "cableType")]
    public class CableTypes : ConfigurationElementCollection
    {
        #region constants

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string CableTypePropertyName = "cableType";

        #endregion
		
        #region properties

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMapAlternate;
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        protected override string ElementName
        {
            get
            {
                return CableTypePropertyName;
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        protected override bool IsElementName(string elementName)
        {
            return elementName == CableTypePropertyName;
        }

        #endregion

        #region methods

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((CableType)(element)).Name;
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        protected override ConfigurationElement CreateNewElement()
        {
            return new CableType();
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public CableType this[int index]
        {
            get
            {
                return (CableType)BaseGet(index);
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public CableType this[object name]
        {
            get
            {
                return (CableType)BaseGet(name);
            }
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public void Add(CableType cableType)
        {
            BaseAdd(cableType);
        }

        protected override void BaseAdd(ConfigurationElement element)
        {
            if (!TransmitPowerSettings.TakeValues(BaseGet(GetElementKey(element)), element, CableType.NamePropertyName))
                base.BaseAdd(element);
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public void Remove(CableType cableType)
        {
            BaseRemove(this.GetElementKey(cableType));
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public CableType GetItemAt(int index)
        {
            return (CableType)BaseGet(index);
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public CableType GetItemByKey(string name)
        {
            return (CableType)BaseGet(name);
        }

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            return false;
        }

        #endregion
    }

    public class Parameters : ConfigurationElement, ICloneable
    {
        #region constants
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ParamVersionHighPropertyName = "paramVersionHigh";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ParamVersionMiddlePropertyName = "paramVersionMiddle";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ParamVersionLowPropertyName = "paramVersionLow";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string UhfModuleTypePropertyName = "uhfModuleType";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DeviceSettingsPropertyName = "deviceSettings";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string TransmitPowerSettingsPropertyName = "transmitPowerSettings";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string InterfaceSettingsPropertyName = "interfaceSettings";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ReadWriteSettingsPropertyName = "readWriteSettings";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DevParamSettingsPropertyName = "devParamSettings";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string StaticFilterSettingsPropertyName = "staticFilterSettings";

        #endregion
		
        #region properties

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            return false;
        }

        /// <summary>
        /// The ParamVersionHigh.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The ParamVersionHigh.")]
        [ConfigurationProperty(ParamVersionHighPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 0)]
        public virtual int ParamVersionHigh
        {
            get
            {
                return ((int)(base[ParamVersionHighPropertyName]));
            }
            set
            {
                base[ParamVersionHighPropertyName] = value;
            }
        }

        /// <summary>
        /// The ParamVersionMiddle.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The ParamVersionMiddle.")]
        [ConfigurationProperty(ParamVersionMiddlePropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 0)]
        public virtual int ParamVersionMiddle
        {
            get
            {
                return ((int)(base[ParamVersionMiddlePropertyName]));
            }
            set
            {
                base[ParamVersionMiddlePropertyName] = value;
            }
        }

        /// <summary>
        /// The ParamVersionLow.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The ParamVersionLow.")]
        [ConfigurationProperty(ParamVersionLowPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 0)]
        public virtual int ParamVersionLow
        {
            get
            {
                return ((int)(base[ParamVersionLowPropertyName]));
            }
            set
            {
                base[ParamVersionLowPropertyName] = value;
            }
        }

        /// <summary>
        /// The UhfModuleType.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The UhfModuleType.")]
        [ConfigurationProperty(UhfModuleTypePropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        public virtual string UhfModuleType
        {
            get
            {
                return ((string)(base[UhfModuleTypePropertyName]));
            }
            set
            {
                base[UhfModuleTypePropertyName] = value;
            }
        }

        /// <summary>
        /// The DeviceSettings.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The DeviceSettings.")]
        [ConfigurationProperty(DeviceSettingsPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        public virtual DeviceSettings DeviceSettings
        {
            get
            {
                return ((DeviceSettings)(base[DeviceSettingsPropertyName]));
            }
            set
            {
                base[DeviceSettingsPropertyName] = value;
            }
        }

        /// <summary>
        /// The TransmitPowerSettings.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The TransmitPowerSettings.")]
        [ConfigurationProperty(TransmitPowerSettingsPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        public virtual TransmitPowerSettings TransmitPowerSettings
        {
            get
            {
                return ((TransmitPowerSettings)(base[TransmitPowerSettingsPropertyName]));
            }
            set
            {
                base[TransmitPowerSettingsPropertyName] = value;
            }
        }

        /// <summary>
        /// The InterfaceSettings.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The InterfaceSettings.")]
        [ConfigurationProperty(InterfaceSettingsPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        public virtual InterfaceSettings InterfaceSettings
        {
            get
            {
                return ((InterfaceSettings)(base[InterfaceSettingsPropertyName]));
            }
            set
            {
                base[InterfaceSettingsPropertyName] = value;
            }
        }

        /// <summary>
        /// The ReadWriteSettings.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The ReadWriteSettings.")]
        [ConfigurationProperty(ReadWriteSettingsPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        public virtual ReadWriteSettings ReadWriteSettings
        {
            get
            {
                return ((ReadWriteSettings)(base[ReadWriteSettingsPropertyName]));
            }
            set
            {
                base[ReadWriteSettingsPropertyName] = value;
            }
        }

        /// <summary>
        /// The DevParamSettings.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The DevParamSettings.")]
        [ConfigurationProperty(DevParamSettingsPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        public virtual DevParamSettings DevParamSettings
        {
            get
            {
                return ((DevParamSettings)(base[DevParamSettingsPropertyName]));
            }
            set
            {
                base[DevParamSettingsPropertyName] = value;
            }
        }

        /// <summary>
        /// The StaticFilterSettings.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The StaticFilterSettings.")]
        [ConfigurationProperty(StaticFilterSettingsPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        public virtual StaticFilterSettings StaticFilterSettings
        {
            get
            {
                return ((StaticFilterSettings)(base[StaticFilterSettingsPropertyName]));
            }
            set
            {
                base[StaticFilterSettingsPropertyName] = value;
            }
        }
        #endregion

        #region methods

        // Mono serializes an element only after its internal PrepareSave, which .NET has not; the
        // call is skipped where the method is missing.
        private void PrepareSaveOnMono()
        {
            typeof(ConfigurationElement).GetMethod("PrepareSave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.Invoke(this, new object[] { null, ConfigurationSaveMode.Full });
        }

        public void SaveToFile(string fileName)
        {
            using (XmlWriter docWriter = XmlWriter.Create(fileName))
            {
                this.PrepareSaveOnMono();
                this.SerializeToXmlElement(docWriter, "parameters");
            }
        }

        public void Load(string fileName)
        {
            using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (XmlReader reader = XmlReader.Create(stream))
                {
                    // dismiss header
                    reader.ReadToFollowing("parameters");
                    this.DeserializeElement(reader, false);
                }
            }

        } 

        public object Clone()
        {
            Parameters clone = new Parameters();

            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                using (XmlWriter docWriter = XmlWriter.Create(stream))
                {
                    try
                    {
                        this.PrepareSaveOnMono();
                        this.SerializeToXmlElement(docWriter, "parameters");  
                    }
                    catch (Exception)
                    {

                    }
                }

                stream.Seek(0, SeekOrigin.Begin);

                using (XmlReader reader = XmlReader.Create(stream))
                {
                    try
                    {
                        // dismiss header
                        reader.ReadToFollowing("parameters");
                        clone.DeserializeElement(reader, false);
                    }
                    catch (Exception)
                    {
                        
                    }
                }
            }          
         
            return clone;
        }

        #endregion
    }

    public class DeviceSettings : ConfigurationElement
    {
		#region constants

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string NumberOfTagsPropertyName = "numberOfTags";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string DeviceEnvironmentPropertyName = "deviceEnvironment";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string FollowUpTimePropertyName = "followUpTime";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string IsEtsiChannel4AvailablePropertyName = "isEtsiChannel4Available";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string IsEtsiChannel7AvailablePropertyName = "isEtsiChannel7Available";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string IsEtsiChannel10AvailablePropertyName = "isEtsiChannel10Available";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string IsEtsiChannel13AvailablePropertyName = "isEtsiChannel13Available";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string AdvancedParameterSetTypePropertyName = "advancedParameterSetType";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string IsAutoSetupActivePropertyName = "isAutoSetupActive";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string AutoScanTimePropertyName = "autoScanTime";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string AutoScanResolutionPropertyName = "autoScanResolution";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string BIS_V_PWR_cnfAntRdPwrDefPropertyName = "bIS_V_PWR_cnfAntRdPwrDef";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string BIS_V_PWR_cnfAntWrAttPropertyName = "bIS_V_PWR_cnfAntWrAtt";

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string BIS_V_PWR_cnfAntRdPwrPropertyName = "bIS_V_PWR_cnfAntRdPwr";

        #endregion
		
        #region properties

        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            return false;
        }

        /// <summary>
        /// The NumberOfTags.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The NumberOfTags.")]
        [ConfigurationProperty(NumberOfTagsPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 80)]
        public virtual int NumberOfTags
        {
            get
            {
                return ((int)(base[NumberOfTagsPropertyName]));
            }
            set
            {
                base[NumberOfTagsPropertyName] = value;
            }
        }

        /// <summary>
        /// The DeviceEnvironment.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The DeviceEnvironment.")]
        [ConfigurationProperty(DeviceEnvironmentPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 2)]
        public virtual int DeviceEnvironment
        {
            get
            {
                return ((int)(base[DeviceEnvironmentPropertyName]));
            }
            set
            {
                base[DeviceEnvironmentPropertyName] = value;
            }
        }

        /// <summary>
        /// The FollowUpTime.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The FollowUpTime.")]
        [ConfigurationProperty(FollowUpTimePropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 5)]
        public virtual int FollowUpTime
        {
            get
            {
                return ((int)(base[FollowUpTimePropertyName]));
            }
            set
            {
                base[FollowUpTimePropertyName] = value;
            }
        }

        /// <summary>
        /// The IsEtsiChannel4Available.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The IsEtsiChannel4Available.")]
        [ConfigurationProperty(IsEtsiChannel4AvailablePropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = true)]
        public virtual bool IsEtsiChannel4Available
        {
            get
            {
                return ((bool)(base[IsEtsiChannel4AvailablePropertyName]));
            }
            set
            {
                base[IsEtsiChannel4AvailablePropertyName] = value;
            }
        }

        /// <summary>
        /// The IsEtsiChannel7Available.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The IsEtsiChannel7Available.")]
        [ConfigurationProperty(IsEtsiChannel7AvailablePropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = false)]
        public virtual bool IsEtsiChannel7Available
        {
            get
            {
                return ((bool)(base[IsEtsiChannel7AvailablePropertyName]));
            }
            set
            {
                base[IsEtsiChannel7AvailablePropertyName] = value;
            }
        }

        /// <summary>
        /// The IsEtsiChannel10Available.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The IsEtsiChannel10Available.")]
        [ConfigurationProperty(IsEtsiChannel10AvailablePropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = false)]
        public virtual bool IsEtsiChannel10Available
        {
            get
            {
                return ((bool)(base[IsEtsiChannel10AvailablePropertyName]));
            }
            set
            {
                base[IsEtsiChannel10AvailablePropertyName] = value;
            }
        }

        /// <summary>
        /// The IsEtsiChannel13Available.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The IsEtsiChannel13Available.")]
        [ConfigurationProperty(IsEtsiChannel13AvailablePropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = false)]
        public virtual bool IsEtsiChannel13Available
        {
            get
            {
                return ((bool)(base[IsEtsiChannel13AvailablePropertyName]));
            }
            set
            {
                base[IsEtsiChannel13AvailablePropertyName] = value;
            }
        }

        /// <summary>
        /// The AdvancedParameterSetType.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The AdvancedParameterSetType.")]
        [ConfigurationProperty(AdvancedParameterSetTypePropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = Driver.Parameters.Normal.AdvancedParameterSetTypeEnum.None)]
        public virtual Driver.Parameters.Normal.AdvancedParameterSetTypeEnum AdvancedParameterSetType
        {
            get
            {
                return ((Driver.Parameters.Normal.AdvancedParameterSetTypeEnum)(base[AdvancedParameterSetTypePropertyName]));
            }
            set
            {
                base[AdvancedParameterSetTypePropertyName] = value;
            }
        }

        /// <summary>
        /// The IsAutoSetupActive.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The IsAutoSetupActive.")]
        [ConfigurationProperty(IsAutoSetupActivePropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = true)]
        public virtual bool IsAutoSetupActive
        {
            get
            {
                return ((bool)(base[IsAutoSetupActivePropertyName]));
            }
            set
            {
                base[IsAutoSetupActivePropertyName] = value;
            }
        }

        /// <summary>
        /// The AutoScanTime.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The AutoScanTime.")]
        [ConfigurationProperty(AutoScanTimePropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 0)]
        public virtual int AutoScanTime
        {
            get
            {
                return ((int)(base[AutoScanTimePropertyName]));
            }
            set
            {
                base[AutoScanTimePropertyName] = value;
            }
        }

        /// <summary>
        /// The AutoScanResolution.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The AutoScanResolution.")]
        [ConfigurationProperty(AutoScanResolutionPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 50)]
        public virtual int AutoScanResolution
        {
            get
            {
                return ((int)(base[AutoScanResolutionPropertyName]));
            }
            set
            {
                base[AutoScanResolutionPropertyName] = value;
            }
        }

        /// <summary>
        /// The BIS_V_PWR_cnfAntRdPwrDef.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The BIS_V_PWR_cnfAntRdPwrDef.")]
        [ConfigurationProperty(BIS_V_PWR_cnfAntRdPwrDefPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 7d)]
        public virtual double BIS_V_PWR_cnfAntRdPwrDef
        {
            get
            {
                return ((double)(base[BIS_V_PWR_cnfAntRdPwrDefPropertyName]));
            }
            set
            {
                base[BIS_V_PWR_cnfAntRdPwrDefPropertyName] = value;
            }
        }

        /// <summary>
        /// The BIS_V_PWR_cnfAntWrAtt.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The BIS_V_PWR_cnfAntWrAtt.")]
        [ConfigurationProperty(BIS_V_PWR_cnfAntWrAttPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 2d)]
        public virtual double BIS_V_PWR_cnfAntWrAtt
        {
            get
            {
                return ((double)(base[BIS_V_PWR_cnfAntWrAttPropertyName]));
            }
            set
            {
                base[BIS_V_PWR_cnfAntWrAttPropertyName] = value;
            }
        }

        /// <summary>
        /// The BIS_V_PWR_cnfAntRdPwr.
        /// </summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [Description(@"The BIS_V_PWR_cnfAntRdPwr.")]
        [ConfigurationProperty(BIS_V_PWR_cnfAntRdPwrPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false, DefaultValue = 7d)]
        public virtual double BIS_V_PWR_cnfAntRdPwr
        {
            get
            {
                return ((double)(base[BIS_V_PWR_cnfAntRdPwrPropertyName]));
            }
            set
            {
                base[BIS_V_PWR_cnfAntRdPwrPropertyName] = value;
            }
        }
        #endregion
    }
}
