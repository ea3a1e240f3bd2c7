/*
 * Gives typed access to the user-scoped settings through the ApplicationSettingsBase indexer. Each
 * property passes its own name to Get or Set through CallerMemberName. The DefaultSettingValue
 * strings are converted to the property type when no stored value exists, and a single shared
 * instance serves the whole program.
 */
using System.Configuration;
using System.Runtime.CompilerServices;
using Elnovex.BIS.Enumerations;

namespace Elnovex.BISCockpit.Properties
{
    /// <summary>
    /// The user's settings kept between runs (language, system, interface, last port and address,
    /// heads, folders); App.SaveSettings stores them.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Wrapped by SettingsBase.Synchronized so the one instance can be used from more than one
        /// thread.
        /// </summary>
        static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());
        public static Settings Default { get { return defaultInstance; } }

        /// <summary>
        /// Through CallerMemberName, the Current_Port getter, for example, reads
        /// this["Current_Port"]. The cast unboxes, so the stored value must be of exactly type T.
        /// </summary>
        T Get<T>([CallerMemberName] string name = null) { return (T)this[name]; }
        void Set(object value, [CallerMemberName] string name = null) { this[name] = value; }

        [UserScopedSetting, DefaultSettingValue("")] public string CurrentDirectory { get { return Get<string>(); } set { Set(value); } }
        [UserScopedSetting, DefaultSettingValue("en-US")] public string CurrentLocalization { get { return Get<string>(); } set { Set(value); } }
        [UserScopedSetting, DefaultSettingValue("itemBIS_M")] public string Current_BISCategory { get { return Get<string>(); } set { Set(value); } }
        /// <summary>
        /// Enum defaults are given by member name; "BIS_M" becomes BISSystem.BIS_M, and "Head1"
        /// becomes Heads.Head1.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("BIS_M")] public BISSystem Current_BISSystem { get { return Get<BISSystem>(); } set { Set(value); } }
        [UserScopedSetting, DefaultSettingValue("TCP_IP")] public PortType Current_InterfaceType { get { return Get<PortType>(); } set { Set(value); } }
        [UserScopedSetting, DefaultSettingValue("COM1")] public string Current_Port { get { return Get<string>(); } set { Set(value); } }
        [UserScopedSetting, DefaultSettingValue("")] public string Current_NIC { get { return Get<string>(); } set { Set(value); } }
        [UserScopedSetting, DefaultSettingValue("127.0.0.1:10001")] public string Current_IP { get { return Get<string>(); } set { Set(value); } }
        [UserScopedSetting, DefaultSettingValue("CR")] public Termination Current_Ending_IP { get { return Get<Termination>(); } set { Set(value); } }
        [UserScopedSetting, DefaultSettingValue("Head1")] public Heads Current_Head { get { return Get<Heads>(); } set { Set(value); } }
        /// <summary>
        /// Holds one system index for each of the four heads, each starting at 0.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")] public int Current_HeadV0_SysIndex { get { return Get<int>(); } set { Set(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Current_HeadV1_SysIndex { get { return Get<int>(); } set { Set(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Current_HeadV2_SysIndex { get { return Get<int>(); } set { Set(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Current_HeadV3_SysIndex { get { return Get<int>(); } set { Set(value); } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool IsAutoconnectAtStart { get { return Get<bool>(); } set { Set(value); } }
    }
}
