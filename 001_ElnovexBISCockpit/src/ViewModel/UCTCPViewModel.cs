/*
 * View model for a TCP connection panel. It keeps an IPv4 address as four octet strings plus a
 * port, lists the active network interfaces that have an IPv4 unicast address with a mask, and
 * offers line terminations from the Termination enum. Octet edits arrive through
 * OnTCPAddressChanged, which rebuilds Current_IP. GetIPstrings turns address and port back into
 * "a.b.c.d:port" for App.CommunicatorObj. CurrentConnect and CurrentDisConnect drive that shared
 * communicator, store a StructConnect snapshot under a lock, and post settings writes, button text
 * and RequestStatusChanged to the UI through a SynchronizationContext.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using Elnovex.BISCockpit.ViewModel.Interface;
using Elnovex.BISCockpit.Helpers;
using System.Windows.Controls;
using System.Windows.Input;
using Elnovex.BIS.Enumerations;

namespace Elnovex.BISCockpit.ViewModel
{
    /// <summary>
    /// ViewModel des UserControl TCP
    /// </summary>
    public class UCTCPViewModel : WorkspaceViewModel
    {
        #region fields
        /// <summary>
        /// Null until SetIPstrings or a parsable set of four octets assigns it. GetIPstrings calls
        /// ToString on it, so CurrentConnect and CurrentDisConnect need an address set first.
        /// </summary>
        IPAddress _current_IP = null;
        /// <summary>
        /// GetIPstrings appends this port whenever it is above zero. SetIPstrings overwrites it
        /// only when its input contains a colon; otherwise the previous value stays, starting at
        /// 10001.
        /// </summary>
        ushort _current_Port = 10001;
        /// <summary>
        /// Static, so every instance shares one object, and each constructor call replaces it with
        /// a new SharedFields. CurrentConnect writes system and category into it and reads
        /// IsSearching from it.
        /// </summary>
        public static SharedFields Shared;
        private string _tCP_Title = "";
        private string _buttonConnect_Content;
        /// <summary>
        /// These three localized message prefixes are filled by OnLanguageChanged. CurrentConnect
        /// uses them to start ConnectMessage.
        /// </summary>
        private string MESS_Connected;
        private string MESS_ConnectionFailed;
        private string MESS_IPNotAvail;
        /// <summary>
        /// Holds every Termination value. The constructor fills Available_Ending_Names from it, and
        /// Current_Ending_Name passes it by ref to the name lookup.
        /// </summary>
        Termination[] Available_Ending_Values = (Termination[])Enum.GetValues(typeof(Termination));
        #endregion
        #region Property
        /// <summary>
        /// IPAddress does not overload ==, so the check compares references, and a newly parsed but
        /// equal address still raises PropertyChanged.
        /// </summary>
        public IPAddress Current_IP
        {
            set
            {
                if (value == _current_IP)
                    return;

                _current_IP = value;
                OnPropertyChanged("Current_IP");
            }
            get
            {
                return _current_IP;
            }
        }
        /// <summary>
        /// The setter stores a changed value but raises no PropertyChanged. SetIPstrings bypasses
        /// it and writes the field directly.
        /// </summary>
        public ushort Current_Port
        {
            set
            {
                if (value == _current_Port)
                    return; _current_Port = value;
            }
            get { return _current_Port; }
        }
        public void SetIPstrings(String ipstr)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCTCPViewModel", "SetIPstrings", "" });
            if (ipstr.Contains(':'))
            {
                // Everything after the first colon must parse as a UInt16 (0 to 65535), or Parse
                // throws before the address is touched.
                _current_Port = UInt16.Parse(ipstr.Substring(ipstr.IndexOf(':') + 1));
                ipstr = ipstr.Remove(ipstr.IndexOf(':'));
            }
            // The address is parsed before the split, so a malformed text throws here and leaves
            // the octet strings unchanged. The octets come from the text, not from the parsed
            // address.
            Current_IP = IPAddress.Parse(ipstr);
            String[] ipsubs = ipstr.Split('.');
            Current_IP1str = ipsubs.ElementAt(0);
            Current_IP2str = ipsubs.ElementAt(1);
            Current_IP3str = ipsubs.ElementAt(2);
            Current_IP4str = ipsubs.ElementAt(3);
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCTCPViewModel", "SetIPstrings", "" });
        }
        public string GetIPstrings()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCTCPViewModel", "GetIPstrings", "" });
            string ipstr = Current_IP.ToString();
            if (_current_Port > 0)
            {
                ipstr = ipstr + ':' + _current_Port.ToString();
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCTCPViewModel", "GetIPstrings", "" });
            return ipstr;
        }
        /// <summary>
        /// Joins the four octet strings with dots and parses the result into Current_IP. When
        /// parsing fails, Current_IP keeps its previous value and only a warning with the rejected
        /// text is traced.
        /// </summary>
        void SetCurrentIP()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCTCPViewModel", "SetCurrentIP", "" });
            String tmpstr = "";
            try
            {
                tmpstr = tmpstr + Current_IP1str + ".";
                tmpstr = tmpstr + Current_IP2str + ".";
                tmpstr = tmpstr + Current_IP3str + ".";
                tmpstr = tmpstr + Current_IP4str;

                Current_IP = IPAddress.Parse(tmpstr);
            }
            catch (Exception)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCTCPViewModel", "SetCurrentIP", "", "Improper IP: " + tmpstr });
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCTCPViewModel", "SetCurrentIP", "" });
        }
        /// <summary>
        /// The view writes these octet strings through OnTCPAddressChanged, and SetIPstrings also
        /// writes them. They raise no change notification.
        /// </summary>
        public string Current_IP1str { get; set; }
        public string Current_IP2str { get; set; }
        public string Current_IP3str { get; set; }
        public string Current_IP4str { get; set; }
        /// <summary>
        /// Available_NICs_Names holds the Name of each entry in Available_NICs, in the same order.
        /// PopulateNetworkInterfaces clears and refills both lists together.
        /// </summary>
        public BindingList<string> Available_NICs_Names { get; set; }
        public BindingList<string> Available_Ending_Names { get; set; }
        public BindingList<NetworkInterface> Available_NICs { get; set; }
        /// <summary>
        /// Guards Last_ConnectionStates_obj so that reads and writes from the connect and
        /// disconnect code and from UI callers swap the reference atomically.
        /// </summary>
        private Object lock_LastStatus = new Object();
        /// <summary>
        /// Snapshot of the last connect or disconnect outcome. Updates never edit it in place: each
        /// one builds a new StructConnect from the working object and assigns it.
        /// </summary>
        private StructConnect _last_ConnectionStates_obj = new StructConnect("");
        public StructConnect Last_ConnectionStates_obj
        {
            set 
            {
                lock (lock_LastStatus)
                {
                    _last_ConnectionStates_obj = value; 
                }
            }
            get
            {
                // The reference is read inside the lock and returned after the lock is released.
                StructConnect tmp;
                lock (lock_LastStatus)
                {
                    tmp = _last_ConnectionStates_obj;
                }
                return tmp; 
            }
        }
        /// <summary>
        /// PopulateNetworkInterfaces hides the termination box for BIS_V and shows it for every
        /// other system.
        /// </summary>
        private Visibility _view_boxTCPTerminations = Visibility.Visible;
        public Visibility View_boxTCPTerminations
        {
            set
            {
                if (value == _view_boxTCPTerminations)
                    return;
                _view_boxTCPTerminations = value;
                OnPropertyChanged("View_boxTCPTerminations");
            }
            get
            {
                return _view_boxTCPTerminations;
            }
        }
        public string TCP_Title
        {
            set
            {
                if (value == _tCP_Title)
                    return;
                _tCP_Title = value;
                OnPropertyChanged("TCP_Title");
            }
            get { return _tCP_Title; }
        }
        public string ButtonConnect_Content
        {
            set
            {
                if (value == _buttonConnect_Content)
                    return;
                _buttonConnect_Content = value;
                OnPropertyChanged("ButtonConnect_Content");
            }
            get { return _buttonConnect_Content; }
        }
        private string _current_NIC_Name;
        /// <summary>
        /// Setting the name also re-resolves Current_NIC before notifying. If no listed interface
        /// has that name, Current_NIC keeps its previous value.
        /// </summary>
        public string Current_NIC_Name
        {
            set
            {
                if (value == _current_NIC_Name)
                    return;
                _current_NIC_Name = value;
                GetCurrent_NIC_from_Name();
                OnPropertyChanged("Current_NIC_Name");
            }
            get
            {
                return _current_NIC_Name;
            }
        }
        public NetworkInterface Current_NIC { set; get; }
        private string _current_Ending_Name;
        /// <summary>
        /// Derives Current_Ending from the chosen name through the helper lookup. It writes the
        /// backing field, so Current_Ending raises no notification of its own.
        /// </summary>
        public string Current_Ending_Name
        {
            set
            {
                if (value == _current_Ending_Name)
                    return;
                _current_Ending_Name = value;
                _current_Ending = Helpers.Utility.GetCurrent_Ending_from_Name(_current_Ending_Name, ref Available_Ending_Values);
                OnPropertyChanged("Current_Ending_Name");
            }
            get
            {
                return _current_Ending_Name;
            }
        }
        private Termination _current_Ending;
        public Termination Current_Ending
        {
            set
            {
                if (value == _current_Ending)
                    return;
                _current_Ending = value;
                // Writes the name's backing field rather than the property, so the two setters do
                // not call each other and no name lookup runs.
                _current_Ending_Name = _current_Ending.ToString();
                OnPropertyChanged("Current_Ending");
            }
            get
            {
                return _current_Ending;
            }
        }
        #endregion
        #region Methode
        /// <summary>
        /// Linear search of Available_NICs by Name; the first match wins. It does nothing when the
        /// name is null, the list is empty or nothing matches.
        /// </summary>
        public void GetCurrent_NIC_from_Name()
        {
            if (Current_NIC_Name == null)
                return;
            if (Available_NICs.Count == 0)
                return;
            foreach (NetworkInterface ni in Available_NICs)
            {
                if (ni.Name == Current_NIC_Name)
                {
                    Current_NIC = ni;
                    break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the interface lists from the operating system. It keeps only interfaces whose
        /// status is Up and which have at least one IPv4 unicast address with a non-null mask;
        /// loopback or tunnel adapters pass too if they meet this test. It then re-resolves
        /// Current_NIC and sets the termination box visibility from the current system.
        /// </summary>
        public void PopulateNetworkInterfaces()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCTCPViewModel", "PopulateNetworkInterfaces", "" });

            // Both lists are cleared together so that index i in one still matches index i in the
            // other.
            Available_NICs.Clear();
            Available_NICs_Names.Clear();
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.OperationalStatus == OperationalStatus.Up)
                {
                    IPInterfaceProperties adapterProperties = networkInterface.GetIPProperties();
                    if (adapterProperties != null)
                    {
                        UnicastIPAddressInformationCollection adressinfo = adapterProperties.UnicastAddresses;

                        if (adressinfo != null && adressinfo.Any(info => (info.Address != null &&
                            info.Address.AddressFamily == AddressFamily.InterNetwork &&
                            info.IPv4Mask != null)))
                        {
                            Available_NICs.Add(networkInterface);
                            Available_NICs_Names.Add(networkInterface.Name);
                        }
                    }
                }
            }
            // The previously chosen name is looked up again in the fresh list, so a saved
            // selection survives a refresh whenever that adapter is still present.
            GetCurrent_NIC_from_Name();
            if ((App.Interface_ViewModel.Current_BISSystem == BISSystem.BIS_V))
            {
                View_boxTCPTerminations = Visibility.Hidden;
            }
            else
            {
                View_boxTCPTerminations = Visibility.Visible;
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCTCPViewModel", "PopulateNetworkInterfaces", "" });
        }
        /// <summary>
        /// Connects over TCP with the current address and termination. On success it posts settings
        /// and UI updates and returns true. Every failure path ends in a catch and returns false. A
        /// failed attempt after a reachable connect throws ExRS232Connect into the local catch,
        /// which posts the status event. When App.CommunicatorObj is null, it returns false at once
        /// without the Stop trace.
        /// </summary>
        public bool CurrentConnect(SynchronizationContext uiSyncContext_in)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCTCPViewModel", "CurrentConnect", "" });
            Boolean result = false;
            String DoVerboseString = "";
            if (App.CommunicatorObj == null)
                return result;
            try
            {
                Shared.CurrentSystem = App.Interface_ViewModel.Current_BISSystem;
                Shared.CurrentCategory = App.Interface_ViewModel.Current_BISCategory;

                // An existing connection is dropped first, with a 100 ms pause, before the new
                // Connect call.
                if (App.CommunicatorObj.IsConnected)
                {
                    App.CommunicatorObj.Disconnect();
                    Thread.Sleep(100);
                }
                // The working snapshot starts from the last stored one. LastPort is cleared, and
                // the port travels inside LastIP instead.
                StructConnect tmp_connectstates = new StructConnect(Last_ConnectionStates_obj);
                tmp_connectstates.IsSearching = Shared.IsSearching;
                tmp_connectstates.LastPort = "";
                tmp_connectstates.LastNIC = Current_NIC_Name;
                tmp_connectstates.LastIP = GetIPstrings();;
                tmp_connectstates.BISDeviceCategory = Shared.CurrentCategory;

                // The serial-style arguments are fixed values. The endpoint is the "ip:port"
                // string built by GetIPstrings.
                result = App.CommunicatorObj.Connect(Shared.CurrentSystem,
                                                PortType.TCP_IP,
                                                Baudrates.Baud_9600,
                                                Databits._8,
                                                Stopbit.Not_set,
                                                ParitySet.Even,
                                                tmp_connectstates.LastIP,
                                                Current_Ending
                                                );
                tmp_connectstates.Statusmessage = App.CommunicatorObj.StatusMess;
                tmp_connectstates.IsErrorMess = App.CommunicatorObj.IsStatusErr;
                tmp_connectstates.ConnectMessage = "";
                tmp_connectstates.IsConnected = App.CommunicatorObj.IsConnected;
                
                if (result)
                {
                    // Settings writes are posted to the UI thread, and they capture the snapshot's
                    // NIC and IP values taken before Connect.
                    uiSyncContext_in.Post(st => Properties.Settings.Default.Current_InterfaceType = PortType.TCP_IP, null);
                    uiSyncContext_in.Post(st => Properties.Settings.Default.Current_NIC = tmp_connectstates.LastNIC,null);
                    uiSyncContext_in.Post(st => Properties.Settings.Default.Current_IP = tmp_connectstates.LastIP,null);
                   
                    DoVerboseString += "NIC: ";
                    DoVerboseString += tmp_connectstates.LastNIC; 
                    DoVerboseString += ", IP: ";
                    DoVerboseString += tmp_connectstates.LastIP;
                    DoVerboseString += ", Termination: ";
                    DoVerboseString += Current_Ending.ToString();
                    DoVerboseString += "\n";

                    // The version query runs only while App.IsVerInfo_OK is false, that is, on the
                    // first successful connect. It copies the first four head entries into the
                    // snapshot. If either array holds fewer than four entries, Array.Copy throws,
                    // and the general catch returns false.
                    if (!App.IsVerInfo_OK)
                    {
                        result = App.CommunicatorObj.GetVersion();
                        tmp_connectstates.Statusmessage = App.CommunicatorObj.StatusMess;
                        tmp_connectstates.SocketMode_str = "";
                        tmp_connectstates.IsErrorMess = App.CommunicatorObj.IsStatusErr;
                        tmp_connectstates.ConnectMessage = "";
                        tmp_connectstates.IsConnected = App.CommunicatorObj.IsConnected;

                        Array.Copy(App.CommunicatorObj.BISV_Headtypes, 0, tmp_connectstates.BIS_V_HeadTypesArray, 0, 4);
                        Array.Copy(App.CommunicatorObj.BISV_HeadStrings, 0, tmp_connectstates.BIS_V_HeadStringArray, 0, 4);
                        Array.Copy(App.CommunicatorObj.BISV_Blocksizes, 0, tmp_connectstates.BIS_V_HeadBlockSizeArray, 0, 4);
                    }
                    else
                    {
                        // Once version info is known, the status fields come from the last
                        // snapshot. The stored head arrays are handed back to the communicator,
                        // and Refresh_BISV_HeadInfo rebuilds its head data from them.
                        tmp_connectstates.Statusmessage = Last_ConnectionStates_obj.Statusmessage;
                        tmp_connectstates.SocketMode_str = Last_ConnectionStates_obj.SocketMode_str;
                        tmp_connectstates.IsErrorMess = Last_ConnectionStates_obj.IsErrorMess;
                        tmp_connectstates.ConnectMessage = Last_ConnectionStates_obj.ConnectMessage;
                        tmp_connectstates.IsConnected = Last_ConnectionStates_obj.IsConnected;

                        App.CommunicatorObj.BISV_Headtypes = tmp_connectstates.BIS_V_HeadTypesArray;
                        App.CommunicatorObj.BISV_HeadStrings = tmp_connectstates.BIS_V_HeadStringArray;
                        App.CommunicatorObj.BISV_Blocksizes = tmp_connectstates.BIS_V_HeadBlockSizeArray;
                        App.CommunicatorObj.Refresh_BISV_HeadInfo();
                    }
                    // Here result is either Connect's value, when GetVersion was skipped, or
                    // GetVersion's value.
                    if (result)
                    {
                        if ((App.Interface_ViewModel.Current_BISSystem == BISSystem.BIS_V) && !App.IsVerInfo_OK)
                        {
                            // Send, unlike Post, waits for the UI thread, so parameter loading for
                            // a first BIS_V connect starts before the status is published.
                            uiSyncContext_in.Send(st => App.UCViewModel_Param.StartGetParams(),null);
                        }


                        tmp_connectstates.ConnectMessage = MESS_Connected + "\n" + tmp_connectstates.LastIP + "\n";
                        TraceMaster.TraceMessDateTime(TraceEventType.Verbose, new string[] { "UCTCPViewModel", "CurrentConnect", "", tmp_connectstates.ConnectMessage });
                        // Only systems other than BIS_V list the termination in ConnectParams,
                        // which matches the termination box being hidden for BIS_V.
                        if (!(App.Interface_ViewModel.Current_BISSystem == BISSystem.BIS_V))
                        {
                            tmp_connectstates.ConnectParams += "\n" + Current_Ending.ToString();
                        }
                        tmp_connectstates.IsConnected = true;
                           
                            uiSyncContext_in.Post(st => Properties.Settings.Default.Current_BISCategory = tmp_connectstates.BISDeviceCategory,null);
                            uiSyncContext_in.Post(st => Properties.Settings.Default.Current_Ending_IP = Current_Ending,null);
                        
                        if (RequestStatusChanged != null)
                        {
                            uiSyncContext_in.Post(st => RequestStatusChanged(this, new EArgStatusChanged(tmp_connectstates)), null);
                        }
                        uiSyncContext_in.Post(st => ButtonConnect_Content = Elnovex.BISCockpit.View.InterfaceWindow.Resources.InterfaceStrings.ButtonDisConnect_Content, null);
                        DoVerboseString += tmp_connectstates.ConnectMessage;

                        // Set only after full success, so a later connect skips GetVersion and
                        // reuses the head arrays stored in the snapshot below.
                        App.IsVerInfo_OK = true;
                        Last_ConnectionStates_obj = new StructConnect(tmp_connectstates);
                    }
                    else
                    {
                        // The version query failed after a successful Connect, so the link is
                        // dropped again. The failed snapshot is stored and then carried by the
                        // exception to the catch below.
                        App.CommunicatorObj.Disconnect();
                        Thread.Sleep(100);
                        tmp_connectstates.ConnectMessage = MESS_ConnectionFailed + tmp_connectstates.LastIP;
                        tmp_connectstates.IsConnected = false;
                        DoVerboseString += tmp_connectstates.ConnectMessage;

                        ExRS232Connect rs232ex = new ExRS232Connect(tmp_connectstates);
                        Last_ConnectionStates_obj = new StructConnect(tmp_connectstates);
                        throw rs232ex;
                    }
                    TraceMaster.TraceMessDateTime(TraceEventType.Verbose, new string[] { "UCTCPViewModel", "CurrentConnect", "", DoVerboseString });


                }
                else
                {
                    // Connect returned false. The IP-not-available message is built, the snapshot
                    // stored and the exception thrown to the same catch.
                    tmp_connectstates.ConnectMessage = MESS_IPNotAvail + tmp_connectstates.LastIP;
                    tmp_connectstates.IsConnected = false;
                    DoVerboseString += tmp_connectstates.ConnectMessage;
                    ExRS232Connect rs232ex = new ExRS232Connect(tmp_connectstates);
                    Last_ConnectionStates_obj = new StructConnect(tmp_connectstates);
                    throw rs232ex;
                }
            }
            catch (ExRS232Connect rs232ex)
            {
                if (RequestStatusChanged != null)
                {
                    uiSyncContext_in.Post(st => RequestStatusChanged(this, new EArgStatusChanged(rs232ex.structConnection)), null);
                }
                result = false;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCTCPViewModel", "CurrentConnect", "", DoVerboseString });
            }
            catch (Exception)
            {
                result = false;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCTCPViewModel", "CurrentConnect", "", DoVerboseString });
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCTCPViewModel", "CurrentConnect", "" });
            return result;
        }
        /// <summary>
        /// Disconnects the communicator and clears main window tags. It then stores and posts a
        /// snapshot marked not connected and not searching, keeping the NIC and address for the
        /// next attempt. The button text returns to "connect" only when Disconnect reports success.
        /// </summary>
        public bool CurrentDisConnect(SynchronizationContext uiSyncContext)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCTCPViewModel", "CurrentDisConnect", "" });
            bool result = false;
            if (App.CommunicatorObj == null)
                return result;
            try
            {
                result = App.CommunicatorObj.Disconnect();
                App.ViewModel_MainWindow.Clear_Tags();

                StructConnect tmp_connectstates = new StructConnect(Last_ConnectionStates_obj);
                // The status message is refreshed from the communicator only before version info
                // is known. Otherwise the stored text stays.
                if (!App.IsVerInfo_OK)
                {
                    tmp_connectstates.Statusmessage = App.CommunicatorObj.StatusMess;
                }
                tmp_connectstates.IsErrorMess = App.CommunicatorObj.IsStatusErr;
                tmp_connectstates.ConnectMessage = "";
                // In TCP multi-port mode the socket mode text is kept across the disconnect;
                // otherwise it is cleared.
                if (!(App.Interface_ViewModel.Current_IsTcpMultiPort))
                {
                    tmp_connectstates.SocketMode_str = "";
                }
                tmp_connectstates.ConnectParams = "";
                tmp_connectstates.IsSearching = false;
                tmp_connectstates.IsConnected = false;

                tmp_connectstates.LastNIC = Current_NIC_Name;
                tmp_connectstates.LastIP = GetIPstrings();

                Last_ConnectionStates_obj = new StructConnect(tmp_connectstates);
                uiSyncContext.Post(st => RequestStatusChanged(this, new EArgStatusChanged(tmp_connectstates)), null);
                if (result)
                {
                    uiSyncContext.Post(st => ButtonConnect_Content = Elnovex.BISCockpit.View.InterfaceWindow.Resources.InterfaceStrings.ButtonConnect_Content, null);
                }
            }
            catch (Exception exc)
            {
                string errmess = exc.Message;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCRS232ViewModel", "CurrentDisConnect", "", errmess });
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCTCPViewModel", "CurrentDisConnect", "" });
            return result;
        }
        #endregion
        #region ctor
        /// <summary>
        /// OnLanguageChanged runs before the lists exist, and it checks only App.CommunicatorObj.
        /// Every Termination name is listed, in the order Enum.GetValues returns them. Creating an
        /// instance resets the static Shared object.
        /// </summary>
        public UCTCPViewModel(Window _viewObj)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCTCPViewModel", "UCTCPViewModel", "" });
            ViewObj = _viewObj;
            OnLanguageChanged(null, null);
            Available_NICs = new BindingList<NetworkInterface>();
            Available_NICs_Names = new BindingList<string>();
            Available_Ending_Names = new BindingList<string>();
            foreach (Termination te in Available_Ending_Values)
            {
                Available_Ending_Names.Add(te.ToString());
            }
            Shared = new SharedFields();
            Shared.DoSkipCycles = false;
            // The subscription is removed in OnDispose, so the main window does not keep calling a
            // disposed view model.
            App.View_MainWindow.RequestLanguageChange += OnLanguageChanged;
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCTCPViewModel", "UCTCPViewModel", "" });
        }
        protected override void OnDispose()
        {
            App.View_MainWindow.RequestLanguageChange -= OnLanguageChanged;
        }
        #endregion
        #region Help
        private RelayCommand _helpCommand = null;
        /// <summary>
        /// The command is created on first read and is always executable. The command parameter is
        /// the help topic string.
        /// </summary>
        public ICommand HelpCommand
        {
            get
            {
                if (_helpCommand == null)
                {
                    _helpCommand = new RelayCommand(
                        param => this.HelpCommandExecuted(param),
                        param => true
                        );
                }

                return _helpCommand;
            }
        }
        /// <summary>
        /// One-shot suppression flag: when it is true, the next help request shows nothing.
        /// HelpCommandExecuted clears it after every call, whether or not help was shown.
        /// </summary>
        public Boolean DoSkipHelpEvent { set; get; }
        private void HelpCommandExecuted(object parameter)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCTCPViewModel", "HelpCommandExecuted", "" });
            string targetHelpString = parameter as string;
            if ((!String.IsNullOrWhiteSpace(targetHelpString)) && (!DoSkipHelpEvent))
            {
                Helpers.HelpProvider.ShowHelpTopic(targetHelpString);
            }
            DoSkipHelpEvent = false;
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCTCPViewModel", "HelpCommandExecuted", "" });
        }
        #endregion
        #region Languageswitch
        /// <summary>
        /// Reloads the title and the message prefixes from the resource strings of the current
        /// culture. The button shows "disconnect" only while a communicator exists and reports a
        /// connection. Resource errors are traced rather than rethrown.
        /// </summary>
        public void OnLanguageChanged(object sender, EventArgs e)
        {
            try
            {
                TCP_Title = Elnovex.BISCockpit.View.InterfaceWindow.Resources.InterfaceStrings.TCP_Title;
                MESS_Connected = Elnovex.BISCockpit.View.CommonResources.MessageStrings.MESS_Connected;
                MESS_ConnectionFailed = Elnovex.BISCockpit.View.CommonResources.MessageStrings.MESS_ConnectionFailed;
                MESS_IPNotAvail = Elnovex.BISCockpit.View.CommonResources.MessageStrings.MESS_IPNotAvail;
                if ((App.CommunicatorObj == null) || (!App.CommunicatorObj.IsConnected))
                    ButtonConnect_Content = Elnovex.BISCockpit.View.InterfaceWindow.Resources.InterfaceStrings.ButtonConnect_Content;
                else
                    ButtonConnect_Content = Elnovex.BISCockpit.View.InterfaceWindow.Resources.InterfaceStrings.ButtonDisConnect_Content;
            }
            catch (Exception exc)
            {
                string _msg = exc.Message;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCTCPViewModel", "OnLanguageChanged", "", _msg });
            }

        }
        #endregion
        #region Event handling
        /// <summary>
        /// Maps the sending TextBox's Name to one of the four octet strings. The sender must be a
        /// TextBox. Other names leave the octets unchanged, but the address is still rebuilt from
        /// the octet strings.
        /// </summary>
        public void OnTCPAddressChanged(object sender, EventArgs e)
        {
            TextBox _current_EventSender = sender as TextBox;
            string _widget_Name = _current_EventSender.Name;
            switch (_widget_Name)
            {
                case "textBoxIP1":
                    Current_IP1str = _current_EventSender.Text;
                    break;
                case "textBoxIP2":
                    Current_IP2str = _current_EventSender.Text;
                    break;
                case "textBoxIP3":
                    Current_IP3str = _current_EventSender.Text;
                    break;
                case "textBoxIP4":
                    Current_IP4str = _current_EventSender.Text;
                    break;
                default:
                    break;
            }
            SetCurrentIP();
        }
        #endregion
        #region Event
        /// <summary>
        /// Raised on the UI thread through Post after connect attempts and disconnects, carrying
        /// the StructConnect snapshot.
        /// </summary>
        public event EventHandler<EArgStatusChanged> RequestStatusChanged;
        #endregion
    }
}
