/*
 * Holds the state behind an RS232 connection panel: the port list, serial parameters, connection
 * and button flags, and the connect button's text. The constructor fills the port list from the
 * system and takes port, baud rate and parity from the configuration service. It also subscribes
 * to connection-state events and sets the initial flags. Connect either disconnects the existing
 * controller or writes the chosen settings into configuration and asks the controller factory to
 * open the port. BaudSearch starts a background thread that tries baud rate and parity pairs and
 * posts property updates back to the caller's synchronization context; BaudStop asks that thread
 * to end through a locked flag. The constructor and every connection-state event both end in
 * Init_UI_Controls, which sets the flags according to the configured interface type.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Interface
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO.Ports;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Elnovex.Uhf.Driver;
    using Elnovex.Uhf.UhfManager;
    using Elnovex.Uhf.UhfManager.Events;
    using Elnovex.Uhf.UhfManager.Infrastructure;
    using Elnovex.Uhf.UhfManager.Services;
    using Elnovex.Uhf.UhfManager.Utility;
    using SyriLin;

    public class Rs232PresentationModel : INotifyPropertyChanged
    {
        #region Vars/Instances
        private readonly IConfigurationService ConfigurationService_obj;
        private readonly IControllerFactory ControllerFactor_obj;
        private readonly IEventAggregator EventAggregator_obj;
        /// <summary>
        /// Skip_BaudSearch is written by BaudStop on the calling thread and read by
        /// BaudSearchWorker on its own thread between connection attempts, so both accessors take
        /// this lock.
        /// </summary>
        private object Lock_Skip_BaudSearch = new object();
        private bool _skip_BaudSearch;
        public bool Skip_BaudSearch
        {
            get
            {
                lock (Lock_Skip_BaudSearch)
                { return _skip_BaudSearch; }
            }
            set
            {
                lock (Lock_Skip_BaudSearch)
                { _skip_BaudSearch = value; }
            }
        }
        #endregion Vars/Instances
        #region Events
        public virtual event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler Connected_Event;
        #endregion Events
        private object lockConnectedRS232 = new object();
        private bool _isConnectedRS232;
        public virtual bool IsConnectedRS232
        {
            get
            {
                lock (this.lockConnectedRS232)
                {
                    return this._isConnectedRS232;
                }
            }

            set
            {
                // The flag is stored under its lock and the button text is updated after the lock
                // is released. True gives the Disconnect resource text and false gives the Connect
                // text. This setter does not skip equal values, so the text is reassigned on every
                // write.
                bool tmp_value = value;
                lock (this.lockConnectedRS232)
                {
                    this._isConnectedRS232 = tmp_value;
                }
                if (tmp_value)
                {
                    this.ConnectButtonText = Properties.Resources.Disconnect;
                }
                else
                {
                    this.ConnectButtonText = Properties.Resources.Connect;
                }
            }
        }

        public virtual Rs232SettingsCorrectnessEnum Rs232SettingsCorrectness { get; set; }

        private object lockSearching = new object();
        private bool _isSearching;
        public virtual bool IsSearching
        {
            get
            {
                lock (this.lockSearching)
                {
                    return this._isSearching;
                }
            }

            set
            {
                bool tmp_value = value;
                lock (this.lockSearching)
                {
                    // Writing the value already stored returns early, so repeated writes from
                    // Init_UI_Controls or posted worker updates leave the field untouched.
                    if (tmp_value.Equals(this._isSearching))
                    {
                        return;
                    }
                    this._isSearching = tmp_value;
                }
            }
        }

        private object lockSearchButtonEnabled = new object();
        private bool _isSearchButtonEnabled = true;
        public virtual bool IsSearchButtonEnabled
        {
            get
            {
                lock (this.lockSearchButtonEnabled)
                {
                    return this._isSearchButtonEnabled;
                }
            }

            set
            {
                bool tmp_value = value;
                lock (this.lockSearchButtonEnabled)
                {
                    if (tmp_value.Equals(this._isSearchButtonEnabled))
                    {
                        return;
                    }
                    this._isSearchButtonEnabled = tmp_value;
                }
            }
        }
        private object lockConnectRS232ButtonEnabled = new object();
        private bool _isConnectRS232ButtonEnabled = true;
        public virtual bool IsConnectRS232ButtonEnabled
        {
            get
            {
                lock (this.lockConnectRS232ButtonEnabled)
                {
                    return this._isConnectRS232ButtonEnabled;
                }
            }

            set
            {
                bool tmp_value = value;
                lock (this.lockConnectRS232ButtonEnabled)
                {
                    if (tmp_value.Equals(this._isConnectRS232ButtonEnabled))
                    {
                        return;
                    }
                    this._isConnectRS232ButtonEnabled = tmp_value;
                }
            }
        }

        private object lock_connectButtonText = new object();
        private string _connectButtonText = "";
        public virtual string ConnectButtonText
        {
            get
            {
                lock (this.lock_connectButtonText)
                {
                    return this._connectButtonText;
                }
            }

            set
            {
                // Clone is called before the lock, so assigning null throws here and leaves the
                // stored text unchanged.
                string tmp_value = (string)value.Clone();
                lock (this.lock_connectButtonText)
                {
                    if (tmp_value.Equals(this._connectButtonText))
                    {
                        return;
                    }
                    // assign the ConnectButtonText
                    this._connectButtonText = tmp_value;
                }
            }
        }
        public virtual BindingList<string> Port_List_obj { get; set; }
        public virtual string SelectedPort { 
            get
            {
                return _selectedPort; 
            }
            // Every assignment is traced with the new value, including repeats of the same port
            // and the assignment made in the constructor.
            set
            {
                _selectedPort = value;
                Program.TraceMessDateTime(TraceEventType.Information, "Rs232PresentationModel", "SelectedPort", "", string.Format("SelectedPort. {0}", SelectedPort));
            }
        }
        public virtual int DataBits { get; set; }
        public virtual int BaudRate { get; set; }
        public virtual StopBits StopBits { get; set; }
        public virtual Parity Parity { get; set; }
        /// <summary>
        /// Starts empty but is always replaced in the constructor, because Port_List_obj holds at
        /// least one entry by then.
        /// </summary>
        private string _selectedPort = "";
        #region Constructors/Destructors
        public Rs232PresentationModel(IConfigurationService configurationService, IEventAggregator eventAggregator, IControllerFactory controllerFactory)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Rs232PresentationModel", "Rs232PresentationModel", "");
            this.ConfigurationService_obj = configurationService;
            this.EventAggregator_obj = eventAggregator;
            this.ControllerFactor_obj = controllerFactory;

            // Each ConnectionStateChangedEvent publication is routed to OnConnectionStateChanged.
            // SubscriberAffinityThread is passed as the threading option.
            eventAggregator.GetEvent<ConnectionStateChangedEvent>().Subscribe(this.OnConnectionStateChanged, ThreadOption.SubscriberAffinityThread);

            // Duplicate port names are dropped while copying. For example, {"COM1","COM3","COM1"}
            // becomes {"COM1","COM3"}. With no ports, the list becomes the single
            // NO_PORT_AVAILABLE placeholder, so binding controls never see an empty list.
            BindingList<string> PortList = new BindingList<string>(SerialPort.GetPortNames());
            if (PortList == null || PortList.Count == 0)
            {
               Port_List_obj = new BindingList<string>(){Properties.Resources.NO_PORT_AVAILABLE};
            }
            else 
            {
                Port_List_obj = new BindingList<string>();
                foreach (string str in PortList)
                {
                    if(!Port_List_obj.Contains(str))
                    Port_List_obj.Add(str);
                }
            }

            // Data bits and stop bits are fixed at 8 and One, while baud rate and parity come from
            // the stored RS232 settings. Correctness starts Unknown, and in this class only
            // BaudSearchWorker changes it.
            DataBits = 8;
            BaudRate = this.ConfigurationService_obj.InterfaceSettings.Rs232Settings.BaudRate;
            StopBits = StopBits.One;
            Parity = this.ConfigurationService_obj.InterfaceSettings.Rs232Settings.Parity;
            Rs232SettingsCorrectness = Rs232SettingsCorrectnessEnum.Unknown;

            // The configured port is selected when it is still present; otherwise the first entry
            // is used. With no serial ports, this makes SelectedPort the placeholder text.
            if (Port_List_obj != null && Port_List_obj.Count > 0)
            {
                if (Port_List_obj.Contains(this.ConfigurationService_obj.InterfaceSettings.Rs232Settings.Port))
                {
                    SelectedPort = this.ConfigurationService_obj.InterfaceSettings.Rs232Settings.Port;
                }
                else 
                {
                    SelectedPort = Port_List_obj[0];
                }
            }
            // A null Program.Controller counts as disconnected when setting the initial UI state.
            bool _is_connected = false;
            if (Program.Controller != null)
            {
                _is_connected = Program.Controller.IsConnectionAlive;
            }
            Program.TraceMessDateTime(TraceEventType.Information, "Rs232PresentationModel", "Rs232PresentationModel", "", "SetConnection state at UI");
            this.Init_UI_Controls(_is_connected);
            Program.TraceMessDateTime(TraceEventType.Stop, "Rs232PresentationModel", "Rs232PresentationModel", "");
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Acts as a toggle: a running search is asked to stop, otherwise a new worker thread
        /// starts. It must be called on a thread with a SynchronizationContext, such as the
        /// WinForms UI thread, because the worker posts every property change through that context.
        /// </summary>
        public void BaudSearch()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Rs232PresentationModel", "BaudSearch", "");
            if (this.IsSearching)
            {
                this.BaudStop();
            }
            else
            {
                Thread baudSearch = new Thread(new ParameterizedThreadStart(this.BaudSearchWorker));
                baudSearch.Start(SynchronizationContext.Current);
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "Rs232PresentationModel", "BaudSearch", "");
           
        }

        public void BaudStop()
        {
            // Only raises the flag. The worker checks it before each connection attempt, so an
            // attempt already inside ControllerFactor_obj.Connect finishes first.
            Program.TraceMessDateTime(TraceEventType.Start, "Rs232PresentationModel", "BaudStop", "");
            this.Skip_BaudSearch = true;
            Program.TraceMessDateTime(TraceEventType.Start, "Rs232PresentationModel", "BaudStop", "");
        }
        private void BaudSearchWorker(object state)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Rs232PresentationModel", "BaudSearchWorker", "");

            SynchronizationContext callerContext = (SynchronizationContext)state;

            // At most 7 × 3 = 21 attempts, with parity varying fastest: 115200/None, 115200/Even,
            // 115200/Odd, then 4800/None, and so on up to 230400/Odd.
            int[] baudrates = new int[] { 115200, 4800, 9600, 19200, 38400, 57600, 230400 };
            Parity[] parities = new Parity[] { Parity.None, Parity.Even, Parity.Odd };

            // Property changes are posted, not set directly, so they run later on the caller's
            // thread rather than on this worker.
            callerContext.Post(st => { this.IsSearching = true; }, null);

                try
                {
                    // The port is written to configuration before any attempt, so it stays stored
                    // even if every attempt fails.
                    this.ConfigurationService_obj.InterfaceSettings.Rs232Settings.Port = this.SelectedPort;

                    // Clears any earlier stop request so that this run starts with a fresh flag.
                    this.Skip_BaudSearch = false;
                    foreach (int baudrate in baudrates)
                    {
                        // Each foreach iteration has its own loop variable, so each posted lambda
                        // carries that iteration's rate rather than the last one.
                        callerContext.Post(st => { this.BaudRate = baudrate; }, null);

                        foreach (Parity parity in parities)
                        {
                            callerContext.Post(st => { this.Parity = parity; }, null);

                            this.ConfigurationService_obj.InterfaceSettings.Type = Infrastructure.InterfaceTypeEnum.Rs232;

                            // On a stop request, this returns before trying the next pair. The
                            // finally block also posts IsSearching = false, and the Incorrect
                            // marking after the try is skipped.
                            if (this.Skip_BaudSearch)
                            {
                                callerContext.Post(st => { this.IsSearching = false; }, null);
                                return;
                            }
                            // A successful open persists the working pair to configuration and
                            // returns. The finally block clears IsSearching, and
                            // Rs232SettingsCorrectness is left unchanged.
                            if (this.ControllerFactor_obj.Connect(this.SelectedPort, baudrate, parity, 8, StopBits.One))
                            {
                                Program.TraceMessDateTime(TraceEventType.Verbose, "Rs232PresentationModel", "BaudSearchWorker", "", "Connected!");
                                this.ConfigurationService_obj.InterfaceSettings.Type = Infrastructure.InterfaceTypeEnum.Rs232;
                                this.ConfigurationService_obj.InterfaceSettings.Rs232Settings.BaudRate = baudrate;
                                this.ConfigurationService_obj.InterfaceSettings.Rs232Settings.DataBits = 8;
                                this.ConfigurationService_obj.InterfaceSettings.Rs232Settings.Parity = parity;
                                this.ConfigurationService_obj.InterfaceSettings.Rs232Settings.StopBits = StopBits.One;

                                Program.TraceMessDateTime(TraceEventType.Stop, "Rs232PresentationModel", "BaudSearchWorker", "", "#1");

                                return;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception message is logged as a warning and execution falls through, so
                    // the settings are then marked Incorrect.
                    Program.TraceMessDateTime(TraceEventType.Warning, "Rs232PresentationModel", "BaudSearchWorker", "", ex.Message);
                }
                finally
                {
                    callerContext.Post(st => { this.IsSearching = false; }, null);
                }

            // Reached only after all 21 attempts fail or an exception is caught, never after a
            // stop request or a successful connection.
            callerContext.Post(st => { this.Rs232SettingsCorrectness = Rs232SettingsCorrectnessEnum.Incorrect; }, null);
            Program.TraceMessDateTime(TraceEventType.Stop, "Rs232PresentationModel", "BaudSearchWorker", "", "#2");
        }

        public void Connect()
        {
            // Also a toggle: an existing controller is disconnected, otherwise the panel's current
            // settings are saved to configuration and then used to connect. In both cases the
            // flags and button text change later, through ConnectionStateChangedEvent, not in this
            // method.
            Program.TraceMessDateTime(TraceEventType.Start, "Rs232PresentationModel", "Connect", "");
            if (Program.Controller != null)
            {
                this.ControllerFactor_obj.Disconnect();
            }
            else
            {
                this.ConfigurationService_obj.InterfaceSettings.Type = Infrastructure.InterfaceTypeEnum.Rs232;
                this.ConfigurationService_obj.InterfaceSettings.Rs232Settings.Port = this.SelectedPort;
                this.ConfigurationService_obj.InterfaceSettings.Rs232Settings.BaudRate = this.BaudRate;
                this.ConfigurationService_obj.InterfaceSettings.Rs232Settings.DataBits = 8;
                this.ConfigurationService_obj.InterfaceSettings.Rs232Settings.Parity = this.Parity;
                this.ConfigurationService_obj.InterfaceSettings.Rs232Settings.StopBits = StopBits.One;

                if (ControllerFactor_obj.Connect(this.SelectedPort, this.BaudRate, this.Parity, this.DataBits, this.StopBits))
                {
                    Program.TraceMessDateTime(TraceEventType.Verbose, "Rs232PresentationModel", "Connect", "", "Connected!");
                }
                else
                {
                    Program.TraceMessDateTime(TraceEventType.Warning, "Rs232PresentationModel", "Connect", "", "Not Connected");
                    // The interface type name is inserted into the resource text. ShowDialog
                    // blocks the calling thread until the user closes the box.
                    InfoMsgBox _msg_box = new InfoMsgBox(string.Format(Properties.Resources.infoTxtAutoConnectError, Infrastructure.InterfaceTypeEnum.Rs232));
                    _msg_box.ShowDialog();
                }
                
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "Rs232PresentationModel", "Connect", "");
        }
        #endregion Public methods
        #region Private methods
        /// <summary>
        /// Updates button state for the current interface type. For Rs232 it updates only the
        /// connected flag and the button text. For TcpIp or UdpIp the RS232 buttons are disabled while
        /// connected and re-enabled once disconnected. Any other type changes nothing.
        /// </summary>
        private void Init_UI_Controls(bool is_connected)
        {
            Program.TraceMessDateTime(TraceEventType.Stop, "Rs232PresentationModel", "Init_UI_Controls", "");
            string _msg = "";

            if (is_connected)
            {
                // The protocol type is copied only when connected; a disconnect leaves
                // Program.Curr_ProtocolType as it was.
                Program.Curr_ProtocolType = ConfigurationService_obj.UhfVersionInfo.Curr_ProtocolType;
            }
            if (this.ConfigurationService_obj.InterfaceSettings.Type == Infrastructure.InterfaceTypeEnum.Rs232)
            {
                this.IsConnectedRS232 = is_connected;

                if (is_connected)
                {
                    // Builds a trace line such as "Connected: COM3, baudRate: 115200, parity:
                    // None, dataBits: 8, stopBits: One" from the panel's current values, which may
                    // differ from what the controller actually opened.
                    _msg = "Connected: ";
                    _msg += this.SelectedPort;
                    _msg += ", baudRate: ";
                    _msg += this.BaudRate.ToString();
                    _msg += ", parity: ";
                    _msg += this.Parity.ToString();
                    _msg += ", dataBits: ";
                    _msg += this.DataBits.ToString();
                    _msg += ", stopBits: ";
                    _msg += this.StopBits.ToString();

                    Program.TraceMessDateTime(TraceEventType.Verbose, "Rs232PresentationModel", "OnConnectionStateChanged", "", _msg);
                }
                else
                {
                    Program.TraceMessDateTime(TraceEventType.Verbose, "Rs232PresentationModel", "OnConnectionStateChanged", "", "Disconnected: " + this.SelectedPort);
                }


            }
            else if (this.ConfigurationService_obj.InterfaceSettings.Type == Infrastructure.InterfaceTypeEnum.TcpIp ||
                this.ConfigurationService_obj.InterfaceSettings.Type == Infrastructure.InterfaceTypeEnum.UdpIp)
            {
                this.IsConnectedRS232 = false;
                if (is_connected)
                {
                    this.IsSearchButtonEnabled = false;
                    this.IsConnectRS232ButtonEnabled = false;

                }
                else
                {
                    this.IsSearchButtonEnabled = true;
                    this.IsConnectRS232ButtonEnabled = true;
                }
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "Rs232PresentationModel", "Init_UI_Controls", "");
        }

        private void OnConnectionStateChanged(bool is_connected)
        {
            // Handles every connection-state event by reusing the constructor's Init_UI_Controls
            // logic, so event-driven updates and startup set the flags the same way.
            Program.TraceMessDateTime(TraceEventType.Start, "Rs232PresentationModel", "OnConnectionStateChanged", "");
            this.Init_UI_Controls(is_connected); 
            Program.TraceMessDateTime(TraceEventType.Stop, "Rs232PresentationModel", "OnConnectionStateChanged", "");
        }
        #endregion Private methods

    }
}
