namespace Elnovex.Uhf.UhfManager.Configuration
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using Elnovex.Uhf.UhfManager.Infrastructure;
    using System.Net;
    using System.Globalization;
	
	#region System.Configuration.ConfigurationConverter for IPAddress type
	
	/// <summary>
	/// Cinvert an IPAddress for (de)serialization into a configuration file.
	/// </summary> 
	/// <remarks>
	/// When custom configuration sections have a property that is a type not supported by 
	/// the System.Configuration.ConfigurationConverterBase system, they can still be 
	/// repsented in the configuration file as long as there is a custom
	/// System.Configuration.ConfigurationConverterBase implementation for serializing and
	/// deserializing. This code does this for IPAddress - it is braindead simple, but the 
	/// point is that custom configuration section code sometimes requires a bit more work.
	/// 
	/// Use this overload with the attribute ConfigurationPropertyAttribute:
	///  
	/// [ConfigurationProperty("address", DefaultValue="0.0.0.0")] 
	/// [TypeConverter(typeof(IPAddressConverter))]
	/// public IPAddress Address
	/// {
	///    get { return (IPAddress) this["address"]; }
	///    set { this["address"] = value; }
	/// }
	/// </remarks>
    public class IPAddressConverter : ConfigurationConverterBase
    {
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return this.ConvertFromStringToIPAddress(context, culture, ((string) (value)));
        }
        
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type type)
        {
            return this.ConvertToIPAddressFromString(context, culture, ((System.Net.IPAddress) (value)), type);
        }
        
        private System.Net.IPAddress ConvertFromStringToIPAddress(ITypeDescriptorContext context, CultureInfo culture, string value)
        {
            return IPAddress.Parse(value);
        }
        
        private string ConvertToIPAddressFromString(ITypeDescriptorContext context, CultureInfo culture, System.Net.IPAddress value, System.Type type)
        {
            return value.ToString();
        }
    }
    #endregion
	
	#region System.Configuration.ConfigurationConverterBase for a CultureInfo type

	/// <summary>
	/// Convert an CultureInfo for (de)serialization into a configuration file.
	/// </summary>
    public class CultureInfoConverter : ConfigurationConverterBase
    {
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return this.ConvertFromStringToCultureInfo(context, culture, ((string) (value)));
        }
        
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type type)
        {
            return this.ConvertToCultureInfoFromString(context, culture, ((System.Globalization.CultureInfo) (value)), type);
        }
        
        private System.Globalization.CultureInfo ConvertFromStringToCultureInfo(ITypeDescriptorContext context, CultureInfo culture, string value)
        {
            return CultureInfo.GetCultureInfo(value);
        }
        
        private string ConvertToCultureInfoFromString(ITypeDescriptorContext context, CultureInfo culture, System.Globalization.CultureInfo value, System.Type type)
        {
            return value.Name;
        }
    }    

    #endregion
	
    public class UdpIpSettings : ConfigurationElement
    {
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string SenderIpdAddressPropertyName = "senderIpdAddress";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ListenerIpdAddressPropertyName = "listenerIpdAddress";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string SenderPortNumberPropertyName = "senderPortNumber";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string ListenerPortNumberPropertyName = "listenerPortNumber";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        internal const string HeadIndexPropertyName = "headIndex";
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        public override bool IsReadOnly()
        {
            return false;
        }
        
        /// <summary>
        ///The SenderIpdAddress Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("senderIpdAddress", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue="0.0.0.0")]
        [Description("The SenderIpdAddress.")]
        [TypeConverter(typeof(IPAddressConverter))]
        public virtual System.Net.IPAddress SenderIpdAddress
        {
            get
            {
                return ((System.Net.IPAddress)(this[SenderIpdAddressPropertyName]));
            }
            set
            {
                this[SenderIpdAddressPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The ListenerIpdAddress Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("listenerIpdAddress", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue="0.0.0.0")]
        [Description("The ListenerIpdAddress.")]
        [TypeConverter(typeof(IPAddressConverter))]
        public virtual System.Net.IPAddress ListenerIpdAddress
        {
            get
            {
                return ((System.Net.IPAddress)(this[ListenerIpdAddressPropertyName]));
            }
            set
            {
                this[ListenerIpdAddressPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The SenderPortNumber Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("senderPortNumber", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=1999)]
        [Description("The SenderPortNumber.")]
        public virtual int SenderPortNumber
        {
            get
            {
                return ((int)(this[SenderPortNumberPropertyName]));
            }
            set
            {
                this[SenderPortNumberPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The ListenerPortNumber Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("listenerPortNumber", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=2000)]
        [Description("The ListenerPortNumber.")]
        public virtual int ListenerPortNumber
        {
            get
            {
                return ((int)(this[ListenerPortNumberPropertyName]));
            }
            set
            {
                this[ListenerPortNumberPropertyName] = value;
            }
        }
        
        /// <summary>
        ///The HeadIndex Property.
        ///</summary>
        [GeneratedCode("ConfigurationSectionDesigner.CsdFileGenerator", "2.0.3.5")]
        [ConfigurationProperty("headIndex", IsRequired=false, IsKey=false, IsDefaultCollection=false, DefaultValue=0)]
        [Description("The HeadIndex.")]
        public virtual int HeadIndex
        {
            get
            {
                return ((int)(this[HeadIndexPropertyName]));
            }
            set
            {
                this[HeadIndexPropertyName] = value;
            }
        }
    }
	
	
}
