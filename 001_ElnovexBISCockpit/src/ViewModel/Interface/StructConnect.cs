using System.Windows;
using Elnovex.BIS.Enumerations;

namespace Elnovex.BISCockpit.ViewModel.Interface
{
    /// <summary>
    /// State of the connection as the interface view models hand it on: the last port, adapter and
    /// address, the system, the messages for the status display and the BIS V head data read with
    /// the version. The copy constructor copies the head arrays too.
    /// </summary>
    public class StructConnect
    {
        public string LastPort = "", LastNIC = "", LastIP = "";
        public BISSystem BISSystem;
        public string BISDeviceCategory = "";
        public bool IsSearching, IsErrorMess, IsConnected;
        public string Statusmessage, ConnectMessage = "", ConnectParams = "", SocketMode_str = "";
        public BISSystem[] BIS_V_HeadTypesArray = new BISSystem[4];
        public string[] BIS_V_HeadStringArray = new string[4];
        public BlockSize[] BIS_V_HeadBlockSizeArray = new BlockSize[4];

        public StructConnect(string statusmessage)
        {
            Statusmessage = statusmessage;
        }

        public StructConnect(StructConnect other)
        {
            LastPort = other.LastPort; LastNIC = other.LastNIC; LastIP = other.LastIP;
            BISSystem = other.BISSystem; BISDeviceCategory = other.BISDeviceCategory;
            IsSearching = other.IsSearching; IsErrorMess = other.IsErrorMess; IsConnected = other.IsConnected;
            Statusmessage = other.Statusmessage; ConnectMessage = other.ConnectMessage;
            ConnectParams = other.ConnectParams; SocketMode_str = other.SocketMode_str;
            BIS_V_HeadTypesArray = (BISSystem[])other.BIS_V_HeadTypesArray.Clone();
            BIS_V_HeadStringArray = (string[])other.BIS_V_HeadStringArray.Clone();
            BIS_V_HeadBlockSizeArray = (BlockSize[])other.BIS_V_HeadBlockSizeArray.Clone();
        }
    }

    /// <summary>
    /// A new connection state for the status display and the System menu.
    /// </summary>
    public class EArgStatusChanged : RoutedEventArgs
    {
        public StructConnect ConnectStates { get; private set; }

        /// <summary>
        /// The Name of the System menu item of the connected system, e.g. "itemBIS_M".
        /// </summary>
        public string Current_BISCategory { get { return ConnectStates.BISDeviceCategory; } }

        public EArgStatusChanged(StructConnect connectStates)
        {
            ConnectStates = connectStates;
        }
    }

    /// <summary>
    /// Socket port mode of the device parameters (the radio buttons pass 0 and 1).
    /// </summary>
    public enum SocketModeState
    {
        SingleMode = 0,
        MultiMode = 1
    }
}
