/*
 * Supports a TCP/IP settings page. It lists local IPv4 network interfaces, searches for
 * XPortManager devices on the selected interface, writes a new IP address, mask, gateway and DHCP
 * flag to a device, and connects or disconnects the controller. The address fields are filled from
 * the selected device, from UhfVersionInfo or from saved settings, depending on
 * Program.Curr_ProtocolType and the connection state. Searching, XPort configuration, connecting
 * and reconnecting run off the calling thread, and a captured SynchronizationContext carries their
 * flag changes back to it. Each pending flag recolors a status indicator when it is set, and
 * CloseThreads stops the reconnect thread through the shared SkipCycle flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Net;
using Microsoft.Practices.Unity;

using Be.Windows.Forms;

namespace Elnovex.Uhf.UhfManager.Forms.Interface
{
using SyriLin;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Infrastructure;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Utility;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Forms.Status;
    
	public class TcpIpPresentationModel : INotifyPropertyChanged
	{
        /// <summary>
        /// Upper bound, in measured seconds, for the retry loop in TryToReconnect. The loop ends
        /// once its elapsed count reaches this value.
        /// </summary>
        int RECONNECT_LIMIT_S		= 60;
        /// <summary>
        /// Seconds each reconnect cycle waits before it tries to connect. The value is multiplied
        /// by 1000 to give the number of 1 ms sleeps in WaitForSkipCycles.
        /// </summary>
        int RECONNECT_DELAY_S       = 5;
        /// <summary>
        /// The constructor replaces this with the constructing thread's current culture, and
        /// TryToReconnect applies it to its own thread. This keeps resource strings published from
        /// that thread in the same UI culture.
        /// </summary>
        System.Globalization.CultureInfo	Curr_cult	= System.Globalization.CultureInfo.InvariantCulture;

 		private readonly IConfigurationService ConfigurationService_obj;
		private readonly IControllerFactory ControllerFactor_obj;       
		private readonly IEventAggregator EventAggregator_obj;
		private readonly XPortManager XPortManager_obj;
        /// <summary>
        /// The only Thread object this class creates. It holds the reconnect thread started after a
        /// successful BIS_U_61xx_007 address change, and CloseThreads sets it back to null.
        /// </summary>
        private Thread      WorkerThread_obj = null;
        private Boolean     _skipCycle = false;

        /// <summary>
        /// Cancellation flag shared between the calling thread and the reconnect thread.
        /// CloseThreads sets it, WaitForSkipCycles and the retry loop poll it, and TryToReconnect
        /// resets it when it starts.
        /// </summary>
        private object      Lock_SkipCycle  = new object();
        public bool SkipCycle
        {
            get { lock (Lock_SkipCycle) { return _skipCycle; } }
            set { lock (Lock_SkipCycle) { _skipCycle = value; } }
        }

        /// <summary>
        /// Every lock object in this class guards exactly one backing field and is held only for a
        /// single read or write. A setter's follow-up work, such as status colors or button text,
        /// therefore runs outside the lock and is not atomic with the store.
        /// </summary>
        private object lockSelectedXPortDevice = new object();
        private XPortDevicePresentationModel _selectedXPortDevice = null;

        /// <summary>
        /// Starts as five zero bytes. The constructor replaces it with an empty collection, and
        /// SelectedXPortDevice replaces it with the selected device's bytes.
        /// </summary>
        private ByteCollection _macAddress =
            new ByteCollection { 0x00, 0x00, 0x00, 0x00, 0x00 };

        private string _newIPAddress = "0.0.0.0";
        private string _networkMask = "0.0.0.0";
        private string _defaultGateway = "0.0.0.0";
        private bool _isDHCP = false;
        private bool _isDHCP_Enabled = false;
        private string _connectIPAddress = "0.0.0.0";
        /// <summary>
        /// Default port text. The constructor overwrites it with Program.ConnectIPPort_I.
        /// </summary>
        private string _connectIPPort = "10001";

        private object lockSearchPending = new object();
        private object lockAssignPending = new object();
        private object lockConnectPending = new object();
        private object lock_AssignIP_Enabled = new object();
        
        private bool _isSearchPending = false;
        private bool _isAssignPending = false;
        private bool _isConnectPending = false;
        private bool _assignIP_Emabled = true;

        private object lockAssignErr = new object();
        private bool _isAssignErr = false;

        private object lockConnectedTcpIp = new object();
        private bool _isConnectedTcpIp = false;

        private object lockConnectEnabledTcpIp = new object();
        private bool _isConnectEnabledTcpIp = true;

        private object lock_connectButtonText = new object();
        private String _connectButtonText = "";

        /// <summary>
        /// Raised by the MacAddress setter whenever a different collection instance is assigned, so
        /// a bound hex editor can reload its bytes.
        /// </summary>
        public event EventHandler HexEditorValueChanged;
        public event System.EventHandler Connected_Event;
        public virtual event PropertyChangedEventHandler PropertyChanged;

        public virtual BindingList<NetworkInterface> NetworkInterfaces { get; set; }
		public virtual NetworkInterface SelectedNetworkInterface { get; set; }
		public virtual BindingList<XPortDevicePresentationModel> XPortDevices { get; set; }

		public virtual XPortDevicePresentationModel SelectedXPortDevice
		{
			get 
            {
                lock (lockSelectedXPortDevice)
                {
                    return _selectedXPortDevice;
                }
            }
			set
			{

                XPortDevicePresentationModel tmp_selected_dev = value;

                // This check runs outside the lock and compares against the stored clone, not
                // against the caller's instance.
                if (tmp_selected_dev == _selectedXPortDevice)
                {
                    //already selected
                    return;
                }
                lock (lockSelectedXPortDevice)
                {
                    // A clone is stored, so later edits to the list entry do not change the
                    // selection held here. The fields below are still read from the caller's
                    // instance.
                    _selectedXPortDevice = (tmp_selected_dev == null) ? null : (XPortDevicePresentationModel)tmp_selected_dev.Clone();
                }

				// Clearing the selection sets the address fields to null and disables assignment.
				// AssignIPAddress later parses these fields, and IPAddress.Parse throws on null.
				if (tmp_selected_dev == null)
				{
					MacAddress = new ByteCollection();
					NewIPAddress = null;
					NetworkMask = null;
					DefaultGateway = null;
					ConnectIPAddress = null;

                    AssignIP_Enabled = false;
                    return;
					
				}
				// Convert builds MacAddress with BitConverter.ToString, so bytes 00 1A 2B become
				// "00-1A-2B". The same "-" separator is used here to turn the text back into
				// bytes.
				MacAddress = new ByteCollection(Converters.HexStringToArray(value.MacAddress, "-"));
				NewIPAddress = value.IPAddress;
				NetworkMask = value.NetworkMask;
				DefaultGateway = value.DefaultGateway;
                ConnectIPAddress = value.IPAddress;

                // The two 007 protocols set network parameters through the controller. For them,
                // assignment and the DHCP checkbox are enabled and DHCP comes from UhfVersionInfo.
                // Other protocols go through XPortManager, where DHCP is not offered and
                // assignment follows the device's own CanAssignNewIPAddress flag.
                if (Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_U_61xx_007 ||
                    Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_V_007)
                {
                    AssignIP_Enabled = true;

                    IsDHCP_Enabled = true;
                    IsDHCP = ConfigurationService_obj.UhfVersionInfo.IsDHCP;
                }
                else
                {
                    AssignIP_Enabled = value.CanAssignNewIPAddress;
                    IsDHCP = false;
                    IsDHCP_Enabled = false;
                }

			}
		}

		public virtual ByteCollection MacAddress
		{
			get { return _macAddress; }
			set
			{
				// Only a new instance raises the hex editor event; changing bytes inside the
				// current collection does not.
				if (value == _macAddress)
				{
					return;
				}
				_macAddress = value;
				RaiseHexEditorValueChanged();
			}
		}

		public virtual string NewIPAddress
		{
			get { return _newIPAddress; }
			set { _newIPAddress = value; }
		}

		public virtual string NetworkMask
		{
			get { return _networkMask; }
			set { _networkMask = value; }
		}

        public virtual string DefaultGateway
		{
			get { return _defaultGateway; }
			set { _defaultGateway = value; }
		}

        public virtual bool IsDHCP
		{
			get { return _isDHCP; }
			set { _isDHCP = value; }
		}

        public virtual bool IsDHCP_Enabled
        {
            get { return _isDHCP_Enabled; }
            set { _isDHCP_Enabled = value; }
        }
        
        public virtual string ConnectIPAddress
		{
			get { return _connectIPAddress; }
			set { _connectIPAddress = value; }
		}

		public virtual string ConnectIPPort
		{
			get { return _connectIPPort; }
			set
			{
				_connectIPPort = value;
			}
		}

		/// <summary>
		/// Setting true shows Gold. Setting false shows ForestGreen when the search found at least
		/// one device and Maroon otherwise, so the device list must be filled before this flag is
		/// cleared.
		/// </summary>
		public virtual bool IsSearchPending
		{
			get { lock (lockSearchPending) { return _isSearchPending; } }
			set
			{
                bool tmp_val = value;
				lock (lockSearchPending) { _isSearchPending = tmp_val; }
				if (tmp_val == true)
				{
					DevicesStatusColor = Color.Gold;
				}
				else
				{
                    if (XPortDevices != null && XPortDevices.Count > 0)
						DevicesStatusColor = Color.ForestGreen;
					else
						DevicesStatusColor = Color.Maroon;
				}
			}
		}

        /// <summary>
        /// The cleared color depends on IsAssignErr, so IsAssignErr must already hold the outcome
        /// when this flag is set to false.
        /// </summary>
        public virtual bool IsAssignPending
        {
            get { lock (lockAssignPending) { return _isAssignPending; } }
            set
            {
                bool tmp_val = value;
              lock (lockAssignPending) { _isAssignPending = tmp_val; }
              
                if (tmp_val == true)
                {
                    AssignIPAddressColor = Color.Gold;
                }
                else
                {
                    if (IsAssignErr == false)
                        AssignIPAddressColor = Color.ForestGreen;
                    else
                        AssignIPAddressColor = Color.Maroon;
                }
            }
        }

        /// <summary>
        /// The cleared color reads IsConnectedTcpIp. Colors are recomputed only when this pending
        /// flag changes, never when IsConnectedTcpIp itself changes.
        /// </summary>
        public virtual bool IsConnectPending
        {
            get { lock (lockConnectPending) { return _isConnectPending; } }
            set
            {
                bool tmp_val = value;
                lock (lockConnectPending) { _isConnectPending = tmp_val; }

                if (tmp_val == true)
                {
                    ConnectionStatusColor = Color.Gold;
                }
                else
                {
                    if (IsConnectedTcpIp == true)
                        ConnectionStatusColor = Color.ForestGreen;
                    else
                        ConnectionStatusColor = Color.Maroon;
                }
            }
        }

        /// <summary>
        /// Written by selection, search, connection-state and reconnect code. For the
        /// non-BIS_U_61xx_007 path in Set_BIS_61xx_NetworkParams, the admin login level decides it.
        /// </summary>
        public virtual bool AssignIP_Enabled
        {
            get 
            {
                lock (lock_AssignIP_Enabled)
                {
                    return _assignIP_Emabled;
                }
            }
            set 
            {
                lock (lock_AssignIP_Enabled)
                {
                    _assignIP_Emabled = value;
                }
            }
        }

        /// <summary>
        /// Set only inside AssignIPAddress, and read when IsAssignPending is cleared to choose the
        /// indicator color.
        /// </summary>
        public virtual bool IsAssignErr
        {
            get 
            {
                lock (lockAssignErr)
                {
                    return _isAssignErr;
                }
            }
            set 
            {
                lock (lockAssignErr)
                {
                    _isAssignErr = value;
                }
            }
        }

        /// <summary>
        /// Besides storing the flag, switches the connect button text between the Disconnect and
        /// Connect resources. It does not touch ConnectionStatusColor.
        /// </summary>
        public virtual bool IsConnectedTcpIp
        {
            get
            {
                lock (lockConnectedTcpIp)
                {
                    return _isConnectedTcpIp;
                }
            }
            set 
            {
                bool tmp_val = value;
                lock (lockConnectedTcpIp)
                {
                    _isConnectedTcpIp = tmp_val;
                }
                if (tmp_val == true)
                {
                    ConnectButtonText = Elnovex.Uhf.UhfManager.Properties.Resources.Disconnect;
                    return;
                }
                ConnectButtonText = Elnovex.Uhf.UhfManager.Properties.Resources.Connect;
            }
        }

        /// <summary>
        /// Set to false only by Init_UI_Controls, while a serial or UDP connection is alive.
        /// </summary>
        public virtual bool IsConnectEnabledTcpIp
        {
            get 
            {
                lock (lockConnectEnabledTcpIp)
                {
                    return _isConnectEnabledTcpIp;
                }
            }
            set 
            {
                lock (lockConnectEnabledTcpIp)
                {
                    _isConnectEnabledTcpIp = value;
                }
            }
        }

        /// <summary>
        /// Status indicator colors: Gold while the matching operation is pending, ForestGreen on
        /// success, Maroon on failure or no result. Only the three pending-flag setters assign
        /// them.
        /// </summary>
        public virtual Color DevicesStatusColor { get; set; }
		public virtual Color AssignIPAddressColor { get; set; }
        public virtual Color ConnectionStatusColor { get; set; }

        public virtual string ConnectButtonText
        {
            get
            {
                lock (lock_connectButtonText)
                {
                    return _connectButtonText;
                }
            }
            set 
            {
                // A null value makes the Clone call throw, and a string equal to the current text
                // leaves the field untouched.
                string tmp_val = (string)value.Clone();
                lock (lock_connectButtonText)
                {
                    if (tmp_val.Equals(_connectButtonText) == true)
                        return;

                    _connectButtonText = tmp_val;
                }

            }
        }


		/// <summary>
		/// Initializes a new instance of the <see cref="TcpIpPresentationModel"/> class.
		/// </summary>
		/// <param name="configurationService">The configuration service.</param>
		/// <param name="controllerFactory">The controller factory.</param>
		/// <param name="eventAggregator">The event aggregator.</param>
		/// <param name="xportManager">The XPort manager.</param>
        public TcpIpPresentationModel(IConfigurationService configurationService,
			IControllerFactory controllerFactory,
			IEventAggregator eventAggregator,
			XPortManager xportManager)
		{
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "TcpIpPresentationModel", "TcpIpPresentationModel", "");

            ConfigurationService_obj	 = configurationService;
            ControllerFactor_obj		 = controllerFactory;
            EventAggregator_obj			 = eventAggregator;
            XPortManager_obj             = xportManager;
            // Sets the constructing thread's UI culture from its current culture, and Curr_cult
            // keeps that culture for the reconnect thread.
            Curr_cult = System.Globalization.CultureInfo.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Curr_cult;

            // SubscriberAffinityThread runs the handler on the thread that builds this object, so
            // Init_UI_Controls can update bound properties directly.
            eventAggregator.GetEvent<ConnectionStateChangedEvent>().Subscribe(OnConnectionStateChanged, ThreadOption.SubscriberAffinityThread);

            MacAddress      = new ByteCollection();

            ConnectIPAddress = ConfigurationService_obj.InterfaceSettings.TcpIpSettings.IPAddress.ToString();
            // Only BIS_U_61xx_007 takes the new address from the saved TCP/IP settings. Every
            // other protocol reads address, mask, gateway, DHCP and the admin-based assign flag
            // from UhfVersionInfo.
            if (Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_U_61xx_007)
            {
                NewIPAddress = ConfigurationService_obj.InterfaceSettings.TcpIpSettings.IPAddress.ToString();
            }
            else
            {
                Set_BIS_61xx_NetworkParams();
            }

			// Port text comes from the shared Program.ConnectIPPort_I, which Connect updates on
			// each connect attempt.
			ConnectIPPort   = Program.ConnectIPPort_I.ToString();
            XPortDevices    = new BindingList<XPortDevicePresentationModel>();

            PopulateNetworkInterfaces();

            // The initial state uses the controller's live connection if one exists; with no
            // controller the page starts as disconnected.
            bool is_connected = false;
            if (Program.Controller != null)
                is_connected = Program.Controller.IsConnectionAlive;

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, "TcpIpPresentationModel", "TcpIpPresentationModel", "", "SetConnection state at UI");

            Init_UI_Controls(is_connected);
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "TcpIpPresentationModel", "TcpIpPresentationModel", "");
        }

        /// <summary>
        /// Keeps only interfaces that are up and have at least one IPv4 unicast address with a
        /// mask. The first match is selected. With no match, SelectedNetworkInterface stays null,
        /// and SearchDevices and AssignIPAddress pass that null on.
        /// </summary>
        private void PopulateNetworkInterfaces()
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "TcpIpPresentationModel", "PopulateNetworkInterfaces", "");
            
            NetworkInterfaces = new BindingList<NetworkInterface>();

            foreach (NetworkInterface procNetInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (procNetInterface.OperationalStatus == OperationalStatus.Up)
                {
                    IPInterfaceProperties properties = procNetInterface.GetIPProperties();
                    if (properties != null)
                    {
                        System.Net.NetworkInformation.UnicastIPAddressInformationCollection collection = properties.UnicastAddresses;
                        if (collection != null)
                        {
                            //additionally check if we have any IPv4 addresses etc.
                            if (collection.Any(info => (info.Address != null)
                                                    && (info.Address.AddressFamily == AddressFamily.InterNetwork)
                                                    && (info.IPv4Mask != null)
                                                    ))
                            {
                                NetworkInterfaces.Add(procNetInterface);
                            }
                        }
                    }
                }
            }

			if (NetworkInterfaces.Count > 0)
			{
				SelectedNetworkInterface = NetworkInterfaces.First();
			}
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "TcpIpPresentationModel", "PopulateNetworkInterfaces", "");
        }

        /// <summary>
        /// Converts the stored numeric address, mask and gateway into dotted text through
        /// IPAddress. It also enables the DHCP checkbox with the device's current DHCP setting and
        /// lets only the admin login level assign addresses.
        /// </summary>
        private void Set_BIS_61xx_NetworkParams()
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "TcpIpPresentationModel", "SetNetworkSetting", "");

            IPAddress tmp_ip = new IPAddress(ConfigurationService_obj.UhfVersionInfo.BIS_U_61xx_IPAddress);
            NewIPAddress = tmp_ip.ToString();

            tmp_ip = new IPAddress(ConfigurationService_obj.UhfVersionInfo.BIS_U_61xx_NetMask);
            NetworkMask = tmp_ip.ToString();
            
            tmp_ip = new IPAddress(ConfigurationService_obj.UhfVersionInfo.BIS_U_61xx_Gateway);
            DefaultGateway = tmp_ip.ToString();

            IsDHCP_Enabled  = true;
            IsDHCP          = ConfigurationService_obj.UhfVersionInfo.IsDHCP;

            if (Program.CurrentLoginLevel == Driver.Communication.LoginLevelEnum.admin)
                AssignIP_Enabled = true;
            else
                AssignIP_Enabled = false;

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "TcpIpPresentationModel", "SetNetworkSetting", "");
        }

		/// <summary>
		/// Searches the devices.
		/// </summary>
		public void SearchDevices()
		{
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "TcpIpPresentationModel", "SearchDevices", "");

			// Marks the search as pending (Gold) and blocks assignment until a device is selected
			// from the new results.
			IsSearchPending = true;
            AssignIP_Enabled = false;
            
			// The handler is attached before the async call starts and removes itself on
			// completion, so a finished search leaves no subscription behind.
			XPortManager_obj.QueryXPortDevicesCompleted += OnQueryXPortDevicesCompleted;
			XPortManager_obj.QueryXPortDevicesAsync(SelectedNetworkInterface);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "TcpIpPresentationModel", "SearchDevices", "");
        }

		/// <summary>
		/// On error the list stays empty, so clearing IsSearchPending afterwards shows Maroon. On
		/// success each XPortDevice is converted and added before the flag is cleared, which gives
		/// ForestGreen when any device was found.
		/// </summary>
		private void OnQueryXPortDevicesCompleted(object sender, QueryXPortDevicesCompletedEventArgs e)
		{
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "TcpIpPresentationModel", "OnQueryXPortDevicesCompleted", "");

			((XPortManager)sender).QueryXPortDevicesCompleted -= OnQueryXPortDevicesCompleted;

			XPortDevices.Clear();
			if (e.Error == null)
			{
				e.Devices.ForEach(device => XPortDevices.Add(Convert(device)));
			}

			IsSearchPending = false;

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "TcpIpPresentationModel", "OnQueryXPortDevicesCompleted", "");
        }

		/// <summary>
		/// Connects this instance.
		/// </summary>
		public void Connect()
		{
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "TcpIpPresentationModel", "Connect", "");

            // Works as a toggle. With a live controller it disconnects; otherwise it parses the
            // address and port and connects on a thread-pool thread.
            if (Program.Controller != null)
			{
				ControllerFactor_obj.Disconnect();
            }
			else
			{
				int ip_portnum;

				// The parse and port check run on the calling thread, so a malformed address or
				// port throws to the caller before any state changes.
				IPAddress ipAddress = IPAddress.Parse(ConnectIPAddress);
				if (!int.TryParse(ConnectIPPort, out ip_portnum))
				{
					throw new Exception("Wrong portnumber: " + ConnectIPPort + "!");
				}

                // Captured on the calling thread so the pool thread can run the pending-flag
                // changes there. Send blocks the pool thread until each delegate has run.
                SynchronizationContext uiCtx = SynchronizationContext.Current;

                ThreadPool.QueueUserWorkItem((state) =>
				    {
                        uiCtx.Send((st) => { IsConnectPending = true; }, null);

        				// Address, port and interface type are saved before connecting, so they
        				// persist whether or not the connect succeeds.
        				ConfigurationService_obj.InterfaceSettings.TcpIpSettings.IPAddress = ipAddress;
                        Program.ConnectIPPort_I = ip_portnum;
                        ConfigurationService_obj.InterfaceSettings.Type = InterfaceTypeEnum.TcpIp;
				  	
				        // Pending is cleared in both outcomes. The connected state itself is not
				        // set here; it arrives through ConnectionStateChangedEvent and
				        // Init_UI_Controls.
				        if (ControllerFactor_obj.Connect(ipAddress, ip_portnum) == true)
				        {
                            uiCtx.Send((st) => { IsConnectPending = false; }, null);
				        }
                        uiCtx.Send((st) => { IsConnectPending = false; }, null);
                    
                    
				    });
			}
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "TcpIpPresentationModel", "Connect", "");
		}

        private void ProcessIP(out UInt32 addrr_01, out UInt32 addrr_02, out UInt32 addrr_03, out UInt32 addrr_04, String in_str)
        {
            addrr_01 = 0;
            addrr_02 = 0;
            addrr_03 = 0;
            addrr_04 = 0;

            if (String.IsNullOrEmpty(in_str))
            {
                in_str = "0.0.0.0";
            }
            
            String[] addr = in_str.Split(new char[] { '.' });
            if (addr != null && addr.Length == 4)
            {
                UInt32 val = 0;
                for (int i = 0; i < 4; i++)
                {
                    if (UInt32.TryParse(addr[i], out val))
                    {
                        switch (i)
                        {
                            case 0:
                                addrr_01 = val;
                                break;
                            case 1:
                                addrr_02 = val;
                                break;
                            case 2:
                                addrr_03 = val;
                                break;
                            case 3:
                                addrr_04 = val;
                                break;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Assigns the IP address.
		/// </summary>
		public void AssignIPAddress()
		{
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "TcpIpPresentationModel", "AssignIPAddress", "");

            // Pending is set and the error flag reset first, so the assign indicator shows Gold
            // until one of the branches below clears it.
            IsAssignPending = true;
			IsAssignErr		= false;

			// IPAddress.Parse throws on null or malformed text, and these parses run before any
			// try block, so bad address or mask text throws to the caller. The gateway is parsed
			// only when it is not null.
			IPAddress ip	 = IPAddress.Parse(NewIPAddress);

			IPAddress netmask = IPAddress.Parse(NetworkMask);
			IPAddress gateway = null;

			if ((DefaultGateway != null))
				gateway = IPAddress.Parse(DefaultGateway);

			byte[] macAddress = MacAddress.GetBytes();

			// The 007 protocols write the parameters synchronously through the connected
			// controller. All others go through XPortManager asynchronously, addressed by MAC on
			// the selected interface.
			if (Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_U_61xx_007 ||
                Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_V_007)
            {
                Driver.Parameters.Normal.T_NetParams tmp_net_params = new Driver.Parameters.Normal.T_NetParams();

                uint addr_1;
                uint addr_2;
                uint addr_3;
                uint addr_4;

                // Each address is broken into four separate octet fields. The gateway also goes
                // through ProcessIP when it is null, which gives 0.0.0.0.
                ProcessIP(out addr_1, out addr_2, out addr_3, out addr_4, NewIPAddress);
                tmp_net_params.Address1 = addr_1;
                tmp_net_params.Address2 = addr_2;
                tmp_net_params.Address3 = addr_3;
                tmp_net_params.Address4 = addr_4;

                ProcessIP(out addr_1, out addr_2, out addr_3, out addr_4, NetworkMask);
                tmp_net_params.Netmask1 = addr_1;
                tmp_net_params.Netmask2 = addr_2;
                tmp_net_params.Netmask3 = addr_3;
                tmp_net_params.Netmask4 = addr_4;

                ProcessIP(out addr_1, out addr_2, out addr_3, out addr_4, DefaultGateway);
                tmp_net_params.Gateway1 = addr_1;
                tmp_net_params.Gateway2 = addr_2;
                tmp_net_params.Gateway3 = addr_3;
                tmp_net_params.Gateway4 = addr_4;

                tmp_net_params.IsDHCP = IsDHCP;

                try
                {
                    Program.Controller.SetNetParam_007(tmp_net_params);
                    if (Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_U_61xx_007)
                        EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Elnovex.Uhf.UhfManager.Properties.Resources.AssignIPSucceeded_BIS_U61xx, StatusMessageTypeEnum.Success));
                    else
                        EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Elnovex.Uhf.UhfManager.Properties.Resources.AssignIPSucceeded, StatusMessageTypeEnum.Success));

                    // For BIS_U_61xx_007, a background thread then reaches the device again at the
                    // new address. A second thread is not started while a previous one is still
                    // alive.
                    if (Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_U_61xx_007)
                    {
                        int ip_portnum;
                        if (!int.TryParse(ConnectIPPort, out ip_portnum))
                        {
                            // Thrown inside the try, so the catch below reports a bad port as an
                            // assign failure after the success message has already been published.
                            throw new Exception("Wrong portnumber: " + ConnectIPPort + "!");
                        }

                        // Captured on the calling thread so TryToReconnect can push its UI flag
                        // changes back to it.
                        SynchronizationContext uiCtx = SynchronizationContext.Current;
                        if (WorkerThread_obj == null || (WorkerThread_obj.IsAlive == false))
                        {
                            WorkerThread_obj = new Thread(delegate() { TryToReconnect(ip, ip_portnum, uiCtx); });
                            WorkerThread_obj.Start();
                        }
                    }
                }
                catch (System.Exception exc)
                {
                    Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "TcpIpPresentationModel", "AssignIPAddress", "", exc.Message);

                    // A protocol exception whose ErrorCode equals the character '0' (value 48) or
                    // the number 0 is reported as success rather than failure.
                    Driver.Communication.ElnovexProtocolException ex = exc as Driver.Communication.ElnovexProtocolException;
                    if ((ex != null) &&
                        ((ex.ErrorCode == '0') ||
                        (ex.ErrorCode == 0)))
                    {
                        if (Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_U_61xx_007)
                            EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Elnovex.Uhf.UhfManager.Properties.Resources.AssignIPSucceeded_BIS_U61xx, StatusMessageTypeEnum.Success));
                        else
                            EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Elnovex.Uhf.UhfManager.Properties.Resources.AssignIPSucceeded, StatusMessageTypeEnum.Success));
                        IsAssignErr = false;
                    }
                    else
                    {
                        // Failure text is the AssignIPFailed resource plus the exception message
                        // in braces; BIS_U_61xx_007 adds a hint line.
                        string fail_txt = Elnovex.Uhf.UhfManager.Properties.Resources.AssignIPFailed + "\n{" + exc.Message + "}";
                        if (Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_U_61xx_007)
                            fail_txt = fail_txt + "\n" + Elnovex.Uhf.UhfManager.Properties.Resources.AssignIPFailed_Hint;

                        EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(fail_txt, StatusMessageTypeEnum.Failure));
                        IsAssignErr = true;
                    }
                }
                finally
                {
                    // Runs after IsAssignErr holds the outcome, so the indicator turns ForestGreen
                    // or Maroon accordingly.
                    IsAssignPending = false;
                }
            }
			else
			{
				//change baudrate
                ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.DataBits = 8;
                // The device's serial port settings are fixed at 8 data bits, even parity, one
                // stop bit and 115200 baud. They are written into the saved settings and then
                // passed to the XPortManager call, together with the MAC address and the new
                // addresses.
                ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.Parity = System.IO.Ports.Parity.Even;
                ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.StopBits = System.IO.Ports.StopBits.One;
                ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.BaudRate = 115200;

                // Uses the same self-removing subscription as SearchDevices. IsAssignPending stays
                // true until the completion handler runs.
                XPortManager_obj.SetXPortNetworkConfigurationCompleted += OnSetXPortNetworkConfigurationCompleted;
                XPortManager_obj.SetXPortNetworkConfigurationAsync(
                                                        SelectedNetworkInterface,
                                                        macAddress,
                                                        ip,
                                                        netmask,
                                                        gateway,
                                                        ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.DataBits,
                                                        ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.Parity,
                                                        ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.StopBits,
                                                        ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.BaudRate,
                                                        true);
			}
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "TcpIpPresentationModel", "AssignIPAddress", "");
        }

		/// <summary>
		/// Publishes success when there is no error. A Win32Exception with native code 5 gets the
		/// AccessDenied text, an InvalidOperationException only its own message, and anything else
		/// the AssignIPFailed text plus the message. This handler does not set IsAssignErr, so the
		/// cleared indicator color follows the value it already holds.
		/// </summary>
		private void OnSetXPortNetworkConfigurationCompleted(object sender, AsyncCompletedEventArgs e)
		{
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "TcpIpPresentationModel", "OnSetXPortNetworkConfigurationCompleted", "");

            ((XPortManager)sender).SetXPortNetworkConfigurationCompleted -= OnSetXPortNetworkConfigurationCompleted;

            string txt = "";
			if (e.Error == null)
			{
				EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Elnovex.Uhf.UhfManager.Properties.Resources.AssignIPSucceeded, StatusMessageTypeEnum.Success));
			}
			else if ((e.Error is System.ComponentModel.Win32Exception) && (((System.ComponentModel.Win32Exception)e.Error).NativeErrorCode == 5))
			{
				txt = Elnovex.Uhf.UhfManager.Properties.Resources.AccessDenied + "\n{" + e.Error.Message + "}";
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(txt, StatusMessageTypeEnum.Failure));
			}
			else
			{
				if (e.Error is InvalidOperationException)
				{
					txt = "\n{" + e.Error.Message + "}";
				}
				else
				{
					txt = Elnovex.Uhf.UhfManager.Properties.Resources.AssignIPFailed + "\n{" + e.Error.Message + "}";
				}
				EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(txt, StatusMessageTypeEnum.Failure));
			}
			IsAssignPending = false;
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "TcpIpPresentationModel", "OnSetXPortNetworkConfigurationCompleted", "");
        }

		/// <summary>
		/// Maps a found device into the bindable model: the MAC as hyphenated hex through
		/// BitConverter.ToString and the IP as text. Mask and gateway are copied only when present
		/// and otherwise keep the model's defaults. A null device maps to null.
		/// </summary>
		private static XPortDevicePresentationModel Convert(XPortDevice device)
		{
			if (device == null)
			{
				return null;
			}

			var result = new XPortDevicePresentationModel
				{
                    MacAddress = BitConverter.ToString(device.MacAddress), 
                    IPAddress = device.IPAddress.ToString()
				};

            if (device.NetworkMask != null)
                result.NetworkMask = device.NetworkMask.ToString();

            if (device.DefaultGateway != null)
                result.DefaultGateway = device.DefaultGateway.ToString();

			result.CanAssignNewIPAddress = device.CanAssignNewIPAddress;
            return result;
		}

        /// <summary>
        /// Called from the constructor and on every connection-state event. When connected, the
        /// protocol type is refreshed from UhfVersionInfo first, because every branch below depends
        /// on it.
        /// </summary>
        private void Init_UI_Controls( bool is_connected)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "TcpIpPresentationModel", "OnConnectionStateChanged", "");

            if (is_connected == true)
            {
                //read BIS version
                Program.Curr_ProtocolType = ConfigurationService_obj.UhfVersionInfo.Curr_ProtocolType;
            }

            // With TCP/IP as the active interface, the connected flag mirrors the connection. A
            // connected BIS_U_61xx_007 reloads the network fields from the device; a disconnect
            // restores the selected device's assign flag and turns DHCP off.
            if (ConfigurationService_obj.InterfaceSettings.Type == InterfaceTypeEnum.TcpIp)
            {
                IsConnectedTcpIp = is_connected;

                XPortDevicePresentationModel tmp_selected_DevicePresenter = SelectedXPortDevice;
                if (is_connected == true)
                {
                    if (Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_U_61xx_007)
                    {
                        Set_BIS_61xx_NetworkParams();
                    }
                }
                else
                {
                    if (tmp_selected_DevicePresenter != null)
                    {
                        AssignIP_Enabled = tmp_selected_DevicePresenter.CanAssignNewIPAddress;
                    }

                    //DHCP
                    IsDHCP = false;
                    IsDHCP_Enabled = false;
                }
            }
            else
            {
                // With serial or UDP active, TCP/IP is shown as not connected, and its connect
                // button is disabled while that other interface is connected. Any other interface
                // type changes nothing here.
                if (ConfigurationService_obj.InterfaceSettings.Type == InterfaceTypeEnum.Rs232 ||
                    ConfigurationService_obj.InterfaceSettings.Type == InterfaceTypeEnum.UdpIp)
                {
                    IsConnectedTcpIp = false;

                    if (is_connected == true)
                    {
                        if (Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_U_61xx_007)
                        {
                            Set_BIS_61xx_NetworkParams();
                        }

                        IsConnectEnabledTcpIp = false;
                    }
                    else
                        IsConnectEnabledTcpIp = true;
                }
            }
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "TcpIpPresentationModel", "Init_UI_Controls", "");
        }

		/// <summary>
		/// Runs on the subscribing thread, as set up by the constructor's Subscribe call, and
		/// re-derives all connection-dependent UI state.
		/// </summary>
		private void OnConnectionStateChanged(bool is_connected)
		{
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "TcpIpPresentationModel", "OnConnectionStateChanged", "");
            
            Init_UI_Controls(is_connected);
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "TcpIpPresentationModel", "OnConnectionStateChanged", "");
        }

		/// <summary>
		/// Called only from the MacAddress setter, and passes null event args.
		/// </summary>
		private void RaiseHexEditorValueChanged()
		{
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "TcpIpPresentationModel", "RaiseHexEditorValueChanged", "");

            if (HexEditorValueChanged != null)
				HexEditorValueChanged(this, null);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "TcpIpPresentationModel", "RaiseHexEditorValueChanged", "");
        }

        /// <summary>
        /// Runs on WorkerThread_obj. After an initial wait it drops any TCP/IP connection and
        /// switches the saved interface to TCP/IP at the new address. It then retries Connect once
        /// per cycle until it connects, SkipCycle is set, or the measured time reaches
        /// RECONNECT_LIMIT_S. UI-bound flags change only through uiCtx.Send.
        /// </summary>
        private void TryToReconnect(IPAddress ipAddress, int ip_portnum, SynchronizationContext uiCtx)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "TcpIpPresentationModel", "TryToReconnect", "");

            // Resource strings published from this thread follow the culture captured in the
            // constructor.
            System.Threading.Thread.CurrentThread.CurrentUICulture = Curr_cult;

            bool is_connected = false;
            int ControlWaitingLenght_ms = 1000;
            int elapsed_time_i = 0;    
            int elapsed_time_surrogate_i = 0;
            DateTime act_time = DateTime.Now;
            DateTime prev_time = act_time;
            // Reset so that a cancellation left over from an earlier CloseThreads does not stop
            // this run at once.
            SkipCycle = false;

            // Returns without touching any state if cancelled during this first wait.
            if (WaitForSkipCycles(RECONNECT_DELAY_S * ControlWaitingLenght_ms) == false)
                return;

            if (ConfigurationService_obj.InterfaceSettings.Type == InterfaceTypeEnum.TcpIp)
            {
                ControllerFactor_obj.Disconnect();
            }

            uiCtx.Send((st) => { AssignIP_Enabled = false; }, null);

            uiCtx.Send((st) => { IsConnectPending = true; }, null);
            // The connect field now shows the address just assigned, which matches the address
            // used for the retries.
            uiCtx.Send((st) => { ConnectIPAddress = NewIPAddress; }, null);

            ConfigurationService_obj.InterfaceSettings.Type = InterfaceTypeEnum.TcpIp;
            ConfigurationService_obj.InterfaceSettings.TcpIpSettings.IPAddress = ipAddress;
            EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Elnovex.Uhf.UhfManager.Properties.Resources.mess_TryConnect, StatusMessageTypeEnum.Success));
            // Program.IsTryConnect stays true for the whole retry loop and is cleared after it,
            // including after cancellation.
            Program.IsTryConnect = true;
		 
			do
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "TcpIpPresentationModel", "TryToReconnect", "", "elapsed_time_i: " + elapsed_time_i.ToString());

                act_time = DateTime.Now;


                if (WaitForSkipCycles(RECONNECT_DELAY_S * ControlWaitingLenght_ms) == false)
                    break;

                // Adds the whole seconds (ticks / 10^7) between the start of the previous cycle
                // and this one, truncating each gap. Example: with Connect failing at once, each
                // gap is just over 5 s, so the count goes 5, 10, 15 and the loop ends after about
                // 12 cycles at 60.
                elapsed_time_i += (int)((act_time.Ticks - prev_time.Ticks) / 10000000L);
                // The value shown to the user grows by 10 per cycle, independent of the measured
                // time.
                elapsed_time_surrogate_i += 10;
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Elnovex.Uhf.UhfManager.Properties.Resources.mess_TryReConnect + elapsed_time_surrogate_i.ToString() + "[s]", StatusMessageTypeEnum.Success));

                is_connected = ControllerFactor_obj.Connect(ipAddress, ip_portnum);

                prev_time = act_time;
            }
				// Stops on cancellation, on success, or when the measured count reaches the limit.
				// A break after a cancelled wait skips the Connect call for that cycle.
				while ((SkipCycle == false) &&
                      (is_connected == false ) && 
                      (elapsed_time_i < RECONNECT_LIMIT_S));

            Program.IsTryConnect = false;

            uiCtx.Send((st) => { IsConnectPending = false; }, null);
            // A failure message is published whenever the loop ends unconnected, including after
            // cancellation.
            if (is_connected == false)
            {
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Elnovex.Uhf.UhfManager.Properties.Resources.mess_TryConnectFailed + elapsed_time_surrogate_i.ToString() + "[s]", StatusMessageTypeEnum.Failure));
            }
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "TcpIpPresentationModel", "TryToReconnect", "");
        }

        /// <summary>
        /// Sleeps in 1 ms steps, time_ms times, checking SkipCycle before each step. Returns false
        /// as soon as the flag is set and true after the full count. Because each Sleep(1) can last
        /// longer than 1 ms, 5000 steps take at least about 5 s.
        /// </summary>
        private bool WaitForSkipCycles(int time_ms)
        {
            bool tmp_result = false;

            for (int i = 0; i < time_ms; i++)
            {
                if (SkipCycle == true)
                    return tmp_result;
                Thread.Sleep(1);
            }
            tmp_result = true;
            return tmp_result;
        }

        /// <summary>
        /// Sets SkipCycle and sleeps 1 s so a waiting reconnect thread can notice it, then joins
        /// briefly and aborts the thread if it is still alive. SkipCycle stays true until the next
        /// TryToReconnect resets it. Thread-pool connects started by Connect are not tracked here.
        /// </summary>
        public void CloseThreads()
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "TcpIpPresentationModel", "CloseThreads", "");
            SkipCycle = true;
            Thread.Sleep(1000);

            if (WorkerThread_obj != null && WorkerThread_obj.IsAlive)
            {
                WorkerThread_obj.Join(new TimeSpan(1000));
                if (WorkerThread_obj.IsAlive)
                {
                    WorkerThread_obj.Abort();
                }
            }
            WorkerThread_obj = null;
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "TcpIpPresentationModel", "CloseThreads", "");
        }

     }
}
