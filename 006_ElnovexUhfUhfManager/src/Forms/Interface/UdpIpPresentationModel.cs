namespace Elnovex.Uhf.UhfManager.Forms.Interface
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Threading;
    using Elnovex.Uhf.UhfManager.Events;
    using Elnovex.Uhf.UhfManager.Infrastructure;
    using Elnovex.Uhf.UhfManager.Properties;
    using Elnovex.Uhf.UhfManager.Services;
    using Elnovex.Uhf.UhfManager.Utility;
    using SyriLin;
    using Diag = System.Diagnostics;

    /// <summary>
    /// Presentation model of a fieldbus
    /// </summary>
    public class UdpIpPresentationModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Private variable for configuration service
        /// </summary>
        private readonly IConfigurationService ConfigurationService_obj;

        /// <summary>
        /// Private variable for ControllerFactory Object
        /// </summary>
        private readonly IControllerFactory ControllerFactor_obj;

        /// <summary>
        /// Private variable for Eventaggregator Object
        /// </summary>
        private readonly IEventAggregator EventAggregator_obj;

        /// <summary>
        /// The current culture info
        /// </summary>
        private System.Globalization.CultureInfo Curr_cult = System.Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// The lock object
        /// </summary>
        private object Lock_SkipCycle = new object();

        /// <summary>
        /// Flag whether running cycles shall be skipped
        /// </summary>
        private bool _skipCycle;

        /// <summary>
        /// Private variable for the sender IP address
        /// </summary>
        private string _senderIPAddress_str = "0.0.0.0";

        /// <summary>
        /// Private variable for the sender IP port
        /// </summary>
        private string _senderIPPort_str = "1999";

        /// <summary>
        /// Private variable for the listener IP port
        /// </summary>
        private string _listenerIPPort_str = "2000";

        /// <summary>
        /// Private variable for the head index
        /// </summary>
        private string _headIndex_str = "0";

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpIpPresentationModel"/> class.
        /// </summary>
        /// <param name="configurationService">
        /// Configuration service for accessing the configuration
        /// </param>
        /// <param name="controllerFactory">
        /// ControllerFactory Object
        /// </param>
        /// <param name="eventAggregator">
        /// Eventaggregator Object
        /// </param>
        public UdpIpPresentationModel(IConfigurationService configurationService, IControllerFactory controllerFactory, IEventAggregator eventAggregator)
        {
            // Start and Stop traces bracket each public operation for the diagnostic log.
            Program.TraceMessDateTime(Diag.TraceEventType.Start, "UdpIpPresentationModel", "UdpIpPresentationModel", "");

            this.ConfigurationService_obj = configurationService;
            this.ControllerFactor_obj = controllerFactory;
            this.EventAggregator_obj = eventAggregator;
            
            // The UI culture of the constructing thread is changed, which affects resource lookups
            // for Connect and Disconnect texts on that thread.
            this.Curr_cult = System.Globalization.CultureInfo.CurrentCulture;
            Thread.CurrentThread.CurrentUICulture = this.Curr_cult;
            
            // SubscriberAffinityThread delivers connection events on this constructing thread,
            // normally the UI thread.
            eventAggregator.GetEvent<ConnectionStateChangedEvent>().Subscribe(OnConnectionStateChanged, ThreadOption.SubscriberAffinityThread);

            // Only the sender address is loaded from settings; both ports and the head index keep
            // their field defaults.
            this.SenderIPAddress_str = configurationService.InterfaceSettings.UdpIpSettings.SenderIpdAddress.ToString();
            
            var tmp_connectioState = false;

            // With no controller the state counts as disconnected; the call below sets the button
            // text and enablement once at startup.
            if (Program.Controller != null)
                tmp_connectioState = Program.Controller.IsConnectionAlive;

            // The same handler as the event is called, so the initial state follows the same rules
            // as later changes.
            OnConnectionStateChanged(tmp_connectioState);

            Program.TraceMessDateTime(Diag.TraceEventType.Stop, "UdpIpPresentationModel", "UdpIpPresentationModel", "");
        }

        /// <summary>
        /// Property skip cycle
        /// </summary>
        /// <value>
        /// The skip cycle.
        /// </value>
        public bool SkipCycle
        {
            get
            {
                // Read and written from different threads: CloseThreads sets it and
                // WaitForSkipCycles polls it.
                lock (this.Lock_SkipCycle)
                {
                    return this._skipCycle;
                }
            }

            set
            {
                lock (this.Lock_SkipCycle)
                {
                    this._skipCycle = value;
                }
            }
        }

        /// <summary>
        /// Occurs when [hexEditor_value changed].
        /// </summary>
        public event EventHandler HexEditorValueChanged;

        /// <summary>
        /// Occurs when [_connected].
        /// </summary>
        public event EventHandler Connected_Event;

        /// <summary>
        /// Gets or sets the IP address
        /// </summary>
        public virtual string SenderIPAddress_str
        {
            get { return this._senderIPAddress_str; }
            set { this._senderIPAddress_str = value; }
        }

        /// <summary>
        /// Gets the sender IP port
        /// </summary>
        public virtual string SenderIPPort_str
        {
            get { return this._senderIPPort_str; }
        }

        /// <summary>
        /// Gets the listener IP port
        /// </summary>
        public virtual string ListenerIPPort_str
        {
            get { return this._listenerIPPort_str; }
        }

        /// <summary>
        /// Gets or sets the head index
        /// </summary>
        public virtual string HeadIndex_str
        {
            get { return this._headIndex_str; }
            set { this._headIndex_str = value; }
        }

        /// <summary>
        /// Lock for IsConnectPending
        /// </summary>
        private readonly object lockConnectPending = new object();

        /// <summary>
        /// Gets or sets a value indicating whether this instance is connecting.
        /// </summary>
        /// <value><c>true</c> if this instance is connecting; otherwise, <c>false</c>.</value>
        public virtual bool IsConnectPending
        {
            get
            {
                lock (this.lockConnectPending)
                {
                    return this._isConnectPending;
                }
            }

            set
            {
                var isConnectPending = value;

                lock (this.lockConnectPending)
                {
                    this._isConnectPending = isConnectPending;
                }

                // Pending always shows gold; once cleared, the colour follows IsConnectedUdpIp as
                // it is at that moment.
                if (isConnectPending)
                {
                    this.ConnectionStatusColor = Color.Gold;
                    return;
                }

                // If IsConnectedUdpIp changes later, the colour is not updated until
                // IsConnectPending is set again.
                this.ConnectionStatusColor = this.IsConnectedUdpIp ? Color.ForestGreen : Color.Maroon;
            }
        }

        /// <summary>
        /// Private variable for connected sate
        /// </summary>
        private bool _isConnectPending;

#region ConnectedTCP

        /// <summary>
        /// Lock for IsConnectedTCP
        /// </summary>
        private readonly object lockConnectedUdpIp = new object();

        /// <summary>
        /// Gets or sets a value indicating whether this instance is connected.
        /// </summary>
        /// <value><c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
        public virtual bool IsConnectedUdpIp
        {
            get
            {
                lock (this.lockConnectedUdpIp)
                {
                    return this._isConnectedUdpIp;
                }
            }

            set
            {
                var isConnectedUdpIp = value;

                lock (this.lockConnectedUdpIp)
                {
                    this._isConnectedUdpIp = isConnectedUdpIp;
                }

                // Connected shows Disconnect, because the same button ends the session.
                if (isConnectedUdpIp)
                {
                    this.ConnectButtonText = Resources.Disconnect;
                    return;
                }

                this.ConnectButtonText = Resources.Connect;
            }
        }

        /// <summary>
        /// Private variable for connected sate
        /// </summary>
        private bool _isConnectedUdpIp;

#endregion 

#region  EnableTCP

        /// <summary>
        /// Lock for IsConnectEnabledUdpIp
        /// </summary>
        private readonly object lockConnectEnabledUdpIp = new object();

        /// <summary>
        /// Gets or sets a value indicating whether this instance is connect enabled UDP-IP.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is connect enabled UDP-IP; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsConnectEnabledUdpIp
        {
            get
            {
                lock (this.lockConnectEnabledUdpIp)
                {
                    return this._isConnectEnabledUdpIp;
                }
            }

            set
            {
                lock (this.lockConnectEnabledUdpIp)
                {
                    this._isConnectEnabledUdpIp = value;
                }
            }
        }

        /// <summary>
        /// Private variable for connected sate
        /// </summary>
        private bool _isConnectEnabledUdpIp = true;

#endregion

        /// <summary>
        /// Gets or sets the color of the connection status.
        /// </summary>
        /// <value>
        /// The color of the connection status.
        /// </value>
        public virtual Color ConnectionStatusColor { get; set; }

        /// <summary>
        /// Private variable for Connect_button_text
        /// </summary>
        private object lock_connectButtonText = new object();

        /// <summary>
        /// Private variable for Connect_button_text
        /// </summary>
        private string _connectButtonText = "";

        /// <summary>
        /// Gets or sets the text of the connect button.
        /// </summary>
        /// <value>
        /// The text of the connect button.
        /// </value>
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
                // Clone throws on null, so setting a null text fails before the lock is taken.
                var valueString = (string)value.Clone();

                lock (this.lock_connectButtonText)
                {
                    // An unchanged text returns early; no PropertyChanged is raised in either
                    // case.
                    if (valueString.Equals(this._connectButtonText))
                        return;
                    
                    this._connectButtonText = valueString;
                }
            }
        }
        
        /// <summary>
        /// Occurs when a property is changed
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Connect to the underlying I/O controller
        /// </summary>
        public void Connect()
        {
            Program.TraceMessDateTime(Diag.TraceEventType.Start, "UdpIpPresentationModel", "Connect", "");

            // The same method toggles: an existing controller is disconnected; otherwise a new
            // connection starts.
            if (Program.Controller != null)
            {
                this.ControllerFactor_obj.Disconnect();
            }
            else 
            {
                // Parse throws FormatException on a malformed address, on the calling thread,
                // before any work is queued.
                var ipAddress_sender = IPAddress.Parse(this.SenderIPAddress_str);
                // Ports are fixed at 1999 to send and 2000 to listen, matching the field defaults;
                // the listener uses the sender address.
                var ip_portnum_sender = 1999;

                var ipAddress_listener =
                    ipAddress_sender;

                var ip_portnum_listener = 2000;

                var head_index_i =
                    Program.Current_UHF_HeadIndex;

                // Captured on the calling thread so the worker can post state changes back; it
                // must be called from a thread with a synchronization context or Send will fail.
                var uiCtx = SynchronizationContext.Current;

                ThreadPool.QueueUserWorkItem(
                state =>
                {
                    // Send blocks the worker until the UI thread has set pending, which turns the
                    // status gold before connecting.
                    uiCtx.Send(
                        
                        st =>
                        {
                            this.IsConnectPending = true;
                        },
                        
                        null);

                    // Settings are written before Connect, so they hold the new values even if the
                    // connection fails.
                    this.ConfigurationService_obj.InterfaceSettings.UdpIpSettings.SenderIpdAddress = ipAddress_sender;
                    this.ConfigurationService_obj.InterfaceSettings.UdpIpSettings.SenderPortNumber = ip_portnum_sender;
                    this.ConfigurationService_obj.InterfaceSettings.UdpIpSettings.ListenerIpdAddress = ipAddress_listener;
                    this.ConfigurationService_obj.InterfaceSettings.UdpIpSettings.ListenerPortNumber = ip_portnum_listener;
                    this.ConfigurationService_obj.InterfaceSettings.UdpIpSettings.HeadIndex = head_index_i;
                    this.ConfigurationService_obj.InterfaceSettings.Type = InterfaceTypeEnum.UdpIp;

                    // Connect blocks this pool thread only, leaving the UI responsive.
                    if (this.ControllerFactor_obj.Connect(ipAddress_sender, ip_portnum_sender, ipAddress_listener, ip_portnum_listener, head_index_i))
                    {
                        uiCtx.Send(
                            st =>
                            {
                                this.IsConnectPending = false;
                            }, 
                            null);
                    }

                    // Pending is cleared whether or not Connect succeeded; on success it is
                    // cleared twice, with no harm.
                    uiCtx.Send(
                        st =>
                        {
                            this.IsConnectPending = false;
                        },
                        
                        null);
                });
            }

            Program.TraceMessDateTime(Diag.TraceEventType.Stop, "UdpIpPresentationModel", "Connect", "");
        }

        /// <summary>
        ///     Methode for splitting the string with the IP address
        /// </summary>
        /// <param name="addrr_01">IP address byte 3 (byte3.byte2.byte1.byte0)</param>
        /// <param name="addrr_02">IP address byte 2 (byte3.byte2.byte1.byte0)</param>
        /// <param name="addrr_03">IP address byte 1 (byte3.byte2.byte1.byte0)</param>
        /// <param name="addrr_04">IP address byte 0 (byte3.byte2.byte1.byte0)</param>
        /// <param name="in_str">String with the IP address</param>
        private void ProcessIP(out uint addrr_01, out uint addrr_02, out uint addrr_03, out uint addrr_04,
            string in_str)
        {
            addrr_01 = 0;
            addrr_02 = 0;
            addrr_03 = 0;
            addrr_04 = 0;

            // Fallback if the string is empty
            if (string.IsNullOrEmpty(in_str))
                in_str = "0.0.0.0";

            // Fewer or more than four dot-separated parts leave all four outputs at 0.
            var str = in_str.Split('.');

            if (str == null || str.Length != 4)
                return;

            uint curr_part_ui = 0;

            for (var index = 0; index < 4; index++)
            {
                // A part that fails to parse stays 0 while the others are still filled; values
                // above 255 pass unchanged.
                if (uint.TryParse(str[index], out curr_part_ui))
                {
                    switch (index)
                    {
                        case 0:
                            addrr_01 = curr_part_ui;
                            break;

                        case 1:
                            addrr_02 = curr_part_ui;
                            break;

                        case 2:
                            addrr_03 = curr_part_ui;
                            break;

                        case 3:
                            addrr_04 = curr_part_ui;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Called when [connection state changed].
        /// </summary>
        /// <param name="isConnected">
        /// if set to <c>true</c> [is connected].
        /// </param>
        private void OnConnectionStateChanged(bool isConnected)
        {
            Program.TraceMessDateTime(Diag.TraceEventType.Start, "UdpIpPresentationModel", "OnConnectionStateChanged", "");

            // The protocol type is refreshed only on connect, so LedView keeps the last device
            // protocol after a disconnect.
            if (isConnected)
                Program.Curr_ProtocolType = this.ConfigurationService_obj.UhfVersionInfo.Curr_ProtocolType;

            // With RS232 or TCP/IP, UDP never counts as connected, and its connect button is
            // disabled only while the other link is up.
            if (this.ConfigurationService_obj.InterfaceSettings.Type == InterfaceTypeEnum.Rs232 || this.ConfigurationService_obj.InterfaceSettings.Type == InterfaceTypeEnum.TcpIp)
            {
                this.IsConnectedUdpIp = false;

                if (isConnected)
                    this.IsConnectEnabledUdpIp = false;
                else
                    this.IsConnectEnabledUdpIp = true;
            }
            else
            {
                // For UDP the button stays enabled so the same button can disconnect.
                this.IsConnectEnabledUdpIp = true;
                this.IsConnectedUdpIp = isConnected;
            }

            Program.TraceMessDateTime(Diag.TraceEventType.Stop, "UdpIpPresentationModel", "OnConnectionStateChanged", "");
        }

        /// <summary>
        /// Raises the hex editor value changed.
        /// </summary>
        private void RaiseHexEditorValueChanged()
        {
            Program.TraceMessDateTime(Diag.TraceEventType.Start, "UdpIpPresentationModel", "RaiseHexEditorValueChanged", "");

            if (this.HexEditorValueChanged != null)
            {
                // Sends null event args; handlers must not rely on them.
                this.HexEditorValueChanged(this, null);
            }

            Program.TraceMessDateTime(Diag.TraceEventType.Stop, "UdpIpPresentationModel", "RaiseHexEditorValueChanged", "");
        }

        /// <summary>
        /// Wait for skip cycles.
        /// </summary>
        /// <param name="time_ms">
        /// The time_ms.
        /// </param>
        /// <returns>
        /// return true, if function succeeded
        /// </returns>
        private bool WaitForSkipCycles(int time_ms)
        {
            var returnValue = false;
            // Waits time_ms iterations of Sleep(1); real time is longer because of timer
            // resolution, e.g. 100 can take well over 100 ms.
            for (var index = 0; index < time_ms; index++)
            {
                if (this.SkipCycle)
                {
                    // Returns false as soon as a skip is requested, and true only if the full wait
                    // ran.
                    return returnValue;
                }

                Thread.Sleep(1);
            }

            returnValue = true;

            return returnValue;
        }

        /// <summary>
        /// Close underlyin backgroundthreads
        /// </summary>
        public void CloseThreads()
        {
            Program.TraceMessDateTime(Diag.TraceEventType.Start, "UdpIpPresentationModel", "CloseThreads", "");

            // Only sets the flag; running loops stop at their next check, and the call does not
            // wait for them.
            this.SkipCycle = true;
            
            Program.TraceMessDateTime(Diag.TraceEventType.Stop, "UdpIpPresentationModel", "CloseThreads", "");
        }
    }
}
