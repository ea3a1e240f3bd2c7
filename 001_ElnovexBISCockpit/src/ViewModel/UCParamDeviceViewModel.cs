/*
 * Holds the state behind a device and network parameter page: packed device and port-mode bytes
 * mirrored as check-box flags, four head-enable flags, static/DHCP flags and localized labels.
 * GetDeviceParameter and GetNetParameter only ask the scheduler to start a read.
 * SetCurrentDeviceParameters and SetCurrentNetworkParameters copy values from parameter objects
 * into the properties. For sending, GetCurrentDeviceParameters and GetCurrentNetworkParameters
 * build snapshots that the set methods pass to the scheduler. Network octets are not stored here;
 * they live in three IP box view models reached through App.
 */
using System;
using System.Windows;

using Elnovex.BIS.Enumerations;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.ViewModel.Interface;
using Elnovex.BISCockpit.ViewModel.DataManipulation;

namespace Elnovex.BISCockpit.ViewModel
{
    public class UCParamDeviceViewModel : WorkspaceViewModel
    {
        #region Device UserControl
        #region UCParam Param Private Property
        //-------------------- Event Param Params Private Property --------------------
        private byte _deviceParam_I = 0x00;
        /// <summary>
        /// Flag taken from BitInfo's Bit0 of _deviceParam_I. It is kept in step with that byte by
        /// DeviceParam_I and IsDisplayLocked_bool.
        /// </summary>
        private bool _isDisplayLocked_bool = false;
        private bool _isEnergySaving_bool = false;
        /// <summary>
        /// Port mode byte. Only its Bit0 is read in this class, as the multimode flag.
        /// </summary>
        private byte _portMode_I = 0x00;
        private bool _isMultimode_bool = false;
        /// <summary>
        /// Starts true but is not tied to _portMode_I or _isMultimode_bool; only its own setter
        /// changes it.
        /// </summary>
        private bool _isSinglemode_bool = true;

        /// <summary>
        /// Head flags. Their setters also enable or disable the matching App.UCView_ParamHeadBox
        /// entry.
        /// </summary>
        private bool _head1_ON_bool = false;
        private bool _head2_ON_bool = false;
        private bool _head3_ON_bool = false;
        private bool _head4_ON_bool = false;

        private bool _iPStatic_ON_bool = false;
        /// <summary>
        /// Starts true while _iPStatic_ON_bool starts false, so DHCP is the default until network
        /// parameters are loaded.
        /// </summary>
        private bool _dHCP_ON_bool = true;
        #endregion // UCParam Param Private Property

        /// <summary>
        /// The last port mode seen, either decoded in PortMode_I or accepted by
        /// SocketPortMode_Changed. It starts true while _isMultimode_bool starts false, so a
        /// SingleMode request before any load counts as a change.
        /// </summary>
        private bool IsMultimode_LastChecked = true;

        #region UCParam Param Public Property
        //-------------------- Event Param Params Public Property --------------------
        public Byte DeviceParam_I
        {
            get
            {
                return _deviceParam_I;
            }
            set
            {
                // The guard skips decoding when the byte is unchanged. DeviceParam_I raises no
                // PropertyChanged of its own; only the two flag setters it calls raise theirs.
                if (_deviceParam_I == value)
                    return;
                _deviceParam_I = value;

                // Parse/ Bit-Werte dazu-berechnen
                IsDisplayLocked_bool = new BitInfo(_deviceParam_I).Bit0;
                IsEnergySaving_bool = new BitInfo(_deviceParam_I).Bit1;

            }
        }

        public bool IsDisplayLocked_bool
        {
            get
            {
                return _isDisplayLocked_bool;
            }
            set
            {
            
                // There is no equality guard. The setter writes the backing field, not
                // DeviceParam_I, so updating the bit here does not run the decoding in
                // DeviceParam_I again. BitInfo receives the current byte, the new flag and
                // position 0x00.
                _isDisplayLocked_bool = value;
                if (_isDisplayLocked_bool)
                    _deviceParam_I = new BitInfo(_deviceParam_I, true, 0x00).Value;
                else
                    _deviceParam_I = new BitInfo(_deviceParam_I, false, 0x00).Value;

                this.OnPropertyChanged("IsDisplayLocked_bool");
            }
        }

        public bool IsEnergySaving_bool
        {
            get
            {
                return _isEnergySaving_bool;
            }
            set
            {
                // Same pattern as IsDisplayLocked_bool, with position 0x01, matching the Bit1 read
                // in DeviceParam_I.
                _isEnergySaving_bool = value;
                if (_isEnergySaving_bool)
                    _deviceParam_I = new BitInfo(_deviceParam_I, true, 0x01).Value;
                else
                    _deviceParam_I = new BitInfo(_deviceParam_I, false, 0x01).Value;

                this.OnPropertyChanged("IsEnergySaving_bool");
            }
        }

        public byte PortMode_I
        {
            get
            {
                return _portMode_I;
            }
            set
            {
                // Returns on equal values. This also ends the round trip with IsMultimode_bool,
                // whose setter assigns this property.
                if (_portMode_I == value)
                    return;
                _portMode_I = value;

                // Bit0 becomes both the last-seen mode used by SocketPortMode_Changed and the
                // check-box flag. PortMode_I itself raises no PropertyChanged.
                bool tmp = new BitInfo(_portMode_I).Bit0;
                IsMultimode_LastChecked = tmp;
                IsMultimode_bool = tmp;
            }
        }

        public bool IsMultimode_bool
        {
            get
            {
                return _isMultimode_bool;
            }
            set
            {
                // Returns on equal values, which also ends the exchange when PortMode_I assigns
                // this property back.
                if (_isMultimode_bool == value)
                    return;

                _isMultimode_bool = value;
                // Assigns PortMode_I rather than its field, so the port byte's setter runs. If the
                // byte changes, that setter updates IsMultimode_LastChecked and assigns this
                // property again, which returns at the guard above when the decoded bit equals the
                // new flag.
                if (_isMultimode_bool)
                    PortMode_I = new BitInfo(_portMode_I, true, 0x00).Value;
                else
                    PortMode_I = new BitInfo(_portMode_I, false, 0x00).Value;

                this.OnPropertyChanged("IsMultimode_bool");
            }
        }

        public bool IsSinglemode_bool
        {
            get
            {
                return _isSinglemode_bool;
            }
            set
            {
                // No guard and no link to PortMode_I or IsMultimode_bool; the setter only raises
                // PropertyChanged.
                _isSinglemode_bool = value;
               
                this.OnPropertyChanged("IsSinglemode_bool");
            }
        }

        public bool Head1_ON_bool
        {
            get
            {
                return _head1_ON_bool;
            }
            set
            {
                // Indexes 0 to 3 of App.UCView_ParamHeadBox belong to heads 1 to 4. The list must
                // already hold an entry at each index when a head flag is set, and there is no
                // equality guard.
                _head1_ON_bool = value;
                App.UCView_ParamHeadBox[0].IsEnabled = _head1_ON_bool;
                this.OnPropertyChanged("Head1_ON_bool");

               
            }
        }

        public bool Head2_ON_bool
        {
            get
            {
                return _head2_ON_bool;
            }
            set
            {
                _head2_ON_bool = value;
                App.UCView_ParamHeadBox[1].IsEnabled = _head2_ON_bool;
                this.OnPropertyChanged("Head2_ON_bool");
            }
        }

        public bool Head3_ON_bool
        {
            get
            {
                return _head3_ON_bool;
            }
            set
            {
                _head3_ON_bool = value;
                App.UCView_ParamHeadBox[2].IsEnabled = _head3_ON_bool;
                this.OnPropertyChanged("Head3_ON_bool");
            }
        }

        public bool Head4_ON_bool
        {
            get
            {
                return _head4_ON_bool;
            }
            set
            {
                _head4_ON_bool = value;
                App.UCView_ParamHeadBox[3].IsEnabled = _head4_ON_bool;
                this.OnPropertyChanged("Head4_ON_bool");
            }
        }

        //-------------------- Event Param Params Public Property --------------------
        private string _buttonGetParam_Content;
        /// <summary>
        /// Each label property from here on follows one pattern: OnLanguageChanged sets it, and
        /// PropertyChanged is raised only when the string differs.
        /// </summary>
        public string ButtonGetParam_Content
        {
            get
            {
                return _buttonGetParam_Content;
            }
            set
            {
                if (value == _buttonGetParam_Content)
                    return;
                _buttonGetParam_Content = value;
                this.OnPropertyChanged("ButtonGetParam_Content");
            }
        }

        private string _buttonSetParam_Content;
        public string ButtonSetParam_Content
        {
            get
            {
                return _buttonSetParam_Content;
            }
            set
            {
                if (value == _buttonSetParam_Content)
                    return;
                _buttonSetParam_Content = value;
                this.OnPropertyChanged("ButtonSetParam_Content");
            }
        }

        private string _groupDeviceParameter_Header;
        public string GroupDeviceParameter_Header
        {
            get
            {
                return _groupDeviceParameter_Header;
            }
            set
            {
                if (value == _groupDeviceParameter_Header)
                    return;
                _groupDeviceParameter_Header = value;
                this.OnPropertyChanged("GroupDeviceParameter_Header");
            }
        }

        private string _groupHeadsEnabled_Header;
        public string GroupHeadsEnabled_Header
        {
            get
            {
                return _groupHeadsEnabled_Header;
            }
            set
            {
                if (value == _groupHeadsEnabled_Header)
                    return;
                _groupHeadsEnabled_Header = value;
                this.OnPropertyChanged("GroupHeadsEnabled_Header");
            }
        }

        private string _head1_Content;
        public string Head1_Content
        {
            get
            {
                return _head1_Content;
            }
            set
            {
                if (value == _head1_Content)
                    return;
                _head1_Content = value;
                this.OnPropertyChanged("Head1_Content");
            }
        }

        private string _head2_Content;
        public string Head2_Content
        {
            get
            {
                return _head2_Content;
            }
            set
            {
                if (value == _head2_Content)
                    return;
                _head2_Content = value;
                this.OnPropertyChanged("Head2_Content");
            }
        }

        private string _head3_Content;
        public string Head3_Content
        {
            get
            {
                return _head3_Content;
            }
            set
            {
                if (value == _head3_Content)
                    return;
                _head3_Content = value;
                this.OnPropertyChanged("Head3_Content");
            }
        }

        private string _head4_Content;
        public string Head4_Content
        {
            get
            {
                return _head4_Content;
            }
            set
            {
                if (value == _head4_Content)
                    return;
                _head4_Content = value;
                this.OnPropertyChanged("Head4_Content");
            }
        }

        private string _groupHMI_Header;
        public string GroupHMI_Header
        {
            get
            {
                return _groupHMI_Header;
            }
            set
            {
                if (value == _groupHMI_Header)
                    return;
                _groupHMI_Header = value;
                this.OnPropertyChanged("GroupHMI_Header");
            }
        }

        private string _hMI_Locked_Content;
        public string HMI_Locked_Content
        {
            get
            {
                return _hMI_Locked_Content;
            }
            set
            {
                if (value == _hMI_Locked_Content)
                    return;
                _hMI_Locked_Content = value;
                this.OnPropertyChanged("HMI_Locked_Content");
            }
        }

        private string _groupEnergySaving_Header;
        public string GroupEnergySaving_Header
        {
            get
            {
                return _groupEnergySaving_Header;
            }
            set
            {
                if (value == _groupEnergySaving_Header)
                    return;
                _groupEnergySaving_Header = value;
                this.OnPropertyChanged("GroupEnergySaving_Header");
            }
        }

        private string _isEnergySaving_Content;
        public string IsEnergySaving_Content
        {
            get
            {
                return _isEnergySaving_Content;
            }
            set
            {
                if (value == _isEnergySaving_Content)
                    return;
                _isEnergySaving_Content = value;
                this.OnPropertyChanged("IsEnergySaving_Content");
            }
        }

        private string _groupSocketPortMode_Header;
        public string GroupSocketPortMode_Header
        {
            get
            {
                return _groupSocketPortMode_Header;
            }
            set
            {
                if (value == _groupSocketPortMode_Header)
                    return;
                _groupSocketPortMode_Header = value;
                this.OnPropertyChanged("GroupSocketPortMode_Header");
            }
        }

        private string _isMultimode_Content;
        public string IsMultimode_Content
        {
            get
            {
                return _isMultimode_Content;
            }
            set
            {
                if (value == _isMultimode_Content)
                    return;
                _isMultimode_Content = value;
                this.OnPropertyChanged("IsMultimode_Content");
            }
        }

        private string _isSinglemode_Content;
        public string IsSinglemode_Content
        {
            get
            {
                return _isSinglemode_Content;
            }
            set
            {
                if (value == _isSinglemode_Content)
                    return;
                _isSinglemode_Content = value;
                this.OnPropertyChanged("IsSinglemode_Content");
            }
        }

        public bool IPStatic_ON_bool
        {
            get
            {
                return _iPStatic_ON_bool;
            }
            set
            {
                // No guard and no coupling to DHCP_ON_bool, so setting one flag does not clear the
                // other.
                _iPStatic_ON_bool = value;

                this.OnPropertyChanged("IPStatic_ON_bool");
            }
        }

        public bool DHCP_ON_bool
        {
            get
            {
                return _dHCP_ON_bool;
            }
            set
            {
                // Also has no guard. Keeping the pair opposite is done only in
                // SetCurrentNetworkParameters.
                _dHCP_ON_bool = value;

                this.OnPropertyChanged("DHCP_ON_bool");
            }
        }

        private string _groupNetworkParameter_Header;
        public string GroupNetworkParameter_Header
        {
            get
            {
                return _groupNetworkParameter_Header;
            }
            set
            {
                if (value == _groupNetworkParameter_Header)
                    return;
                _groupNetworkParameter_Header = value;
                this.OnPropertyChanged("GroupNetworkParameter_Header");
            }
        }

        private string _groupIpControl_Header;
        public string GroupIpControl_Header
        {
            get
            {
                return _groupIpControl_Header;
            }
            set
            {
                if (value == _groupIpControl_Header)
                    return;
                _groupIpControl_Header = value;
                this.OnPropertyChanged("GroupIpControl_Header");
            }
        }

        private string _ipStatic_Content;
        public string IpStatic_Content
        {
            get
            {
                return _ipStatic_Content;
            }
            set
            {
                if (value == _ipStatic_Content)
                    return;
                _ipStatic_Content = value;
                this.OnPropertyChanged("IpStatic_Content");
            }
        }

        private string _ipDhcp_Content;
        public string IpDhcp_Content
        {
            get
            {
                return _ipDhcp_Content;
            }
            set
            {
                if (value == _ipDhcp_Content)
                    return;
                _ipDhcp_Content = value;
                this.OnPropertyChanged("IpDhcp_Content");
            }
        }

        private string _labelAdddress_Content;
        public string LabelAdddress_Content
        {
            get
            {
                return _labelAdddress_Content;
            }
            set
            {
                if (value == _labelAdddress_Content)
                    return;
                _labelAdddress_Content = value;
                this.OnPropertyChanged("LabelAdddress_Content");
            }
        }

        private string _labelSubnetmask_Content;
        public string LabelSubnetmask_Content
        {
            get
            {
                return _labelSubnetmask_Content;
            }
            set
            {
                if (value == _labelSubnetmask_Content)
                    return;
                _labelSubnetmask_Content = value;
                this.OnPropertyChanged("LabelSubnetmask_Content");
            }
        }

        private string _labelGateway_Content;
        public string LabelGateway_Content
        {
            get
            {
                return _labelGateway_Content;
            }
            set
            {
                if (value == _labelGateway_Content)
                    return;
                _labelGateway_Content = value;
                this.OnPropertyChanged("LabelGateway_Content");
            }
        }
        #endregion // UCParam Param Public Property
        #endregion // Device UserControl
        /// <summary>
        /// Initializes a new instance of the UCParamDeviceViewModel class.
        /// </summary>
        public UCParamDeviceViewModel(Window _viewObj)
        {
            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamDeviceViewModel", "UCParamDeviceViewModel");

            ViewObj = _viewObj;

            // Fills every label before the view first reads them. The view model then subscribes
            // to the main window's RequestLanguageChange. OnDispose removes that handler so the
            // window's event no longer refers to this view model.
            OnLanguageChanged(null, null);

            //For Append  Line 
            App.View_MainWindow.RequestLanguageChange += OnLanguageChanged;

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamDeviceViewModel", "UCParamDeviceViewModel");
        }

        /// <summary>
        /// Invoked when this object is being removed from the application
        /// and will be subject to garbage collection.
        /// </summary>
        protected override void OnDispose()
        {
            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamDeviceViewModel", "OnDispose");

            // Cleanup to do before removed from application

            //For Append  Line
            App.View_MainWindow.RequestLanguageChange -= OnLanguageChanged;

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamDeviceViewModel", "OnDispose");
        }

        //For Append  Line 
        public void OnLanguageChanged(Object sender, EventArgs e)
        {
            // All labels load inside one try. If a resource lookup throws, earlier assignments
            // stay, later ones are skipped, and the failure is traced as a warning instead of
            // being rethrown.
            try
            {
                ButtonGetParam_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamStrings.ButtonGetParam_Content;
                ButtonSetParam_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamStrings.ButtonSetParam_Content;

                GroupDeviceParameter_Header = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings.GroupDeviceParameter_Header;
                GroupHeadsEnabled_Header = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings.GroupHeadsEnabled_Header;
                Head1_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings.Head1_Content;
                Head2_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings.Head2_Content;
                Head3_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings.Head3_Content;
                Head4_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings.Head4_Content;

                GroupHMI_Header = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings.GroupHMI_Header;
                HMI_Locked_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings.HMI_Locked_Content;

                GroupEnergySaving_Header = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings.GroupEnergySaving_Header;
                IsEnergySaving_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings.IsEnergySaving_Content;

                GroupSocketPortMode_Header = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings.GroupSocketPortMode_Header;
                IsMultimode_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings.IsMultimode_Content;
                IsSinglemode_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings.IsSinglemode_Content;


                GroupNetworkParameter_Header = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamNetStrings.GroupNetworkParameter_Header;
                GroupIpControl_Header = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamNetStrings.GroupIpControl_Header;
                IpStatic_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamNetStrings.IpStatic_Content;
                IpDhcp_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamNetStrings.IpDhcp_Content;


                // A colon is appended only to these three labels. For example, a resource text
                // "Gateway" is shown as "Gateway:".
                LabelAdddress_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamNetStrings.LabelAdddress_Content + ":";
                LabelSubnetmask_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamNetStrings.LabelSubnetmask_Content + ":";
                LabelGateway_Content = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamNetStrings.LabelGateway_Content + ":";
            }
            catch (Exception ex)
            {
                Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "UCParamDeviceViewModel", "OnLanguageChanged", "", ex.Message);
            }
        }


        #region Public Params Control
        /// <summary>
        /// Raised only by SetCurrentDeviceParameters, over TCP, through the Context carried by the
        /// loaded parameters. It carries the connection states with the socket mode text filled in.
        /// </summary>
        public event EventHandler<EArgStatusChanged> RequestStatusChanged;

        public void SetDeviceParameter()
        {

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamViewModel", "SetDeviceParameter");


            // Without a communicator, nothing is sent and nothing is reported.
            if (App.CommunicatorObj == null)
                return;

            // Sends a snapshot of the current properties, so values changed after this call are
            // not part of the request.
            SharedParamDeviceParams newParamDeviceParams = GetCurrentDeviceParameters();
            App.SchedulerObj.SetParamDeviceStart(newParamDeviceParams);

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamViewModel", "SetDeviceParameter");
        }

        public void GetDeviceParameter()
        {

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamViewModel", "GetDeviceParameter");


            // Only starts the read. Nothing in this method writes values back into the properties.
            if (App.CommunicatorObj == null)
                return;


            App.SchedulerObj.GetParamDeviceStart();

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamViewModel", "GetDeviceParameter");
        }

        public void SetCurrentDeviceParameters(SharedParamDeviceParams newParam)
        {
            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamViewModel", "SetCurrentDeviceParameters");

            // DeviceParam_I is set first, then PortMode_I. Each decodes its bits into the flags,
            // so IsMultimode_bool already matches the loaded port mode when the TCP branch below
            // reads it.
            DeviceParam_I = newParam.DeviceParam;
            PortMode_I = newParam.PortMode;
            // Builds a new StructConnect from the last connection states. The stored states in
            // App.TCP_ViewModel are replaced only inside the posted callback below.
            StructConnect tmp_connectstates = new StructConnect(App.TCP_ViewModel.Last_ConnectionStates_obj);


            // Socket mode matters only over TCP. Other interfaces skip the status and UI updates
            // and go straight to the head flags.
            if (App.CommunicatorObj.CurrentBISInterface == BISInterface.TCP)
            {
                // The status text is the localized multimode label in multimode and an empty
                // string otherwise.
                if (IsMultimode_bool)
                    tmp_connectstates.SocketMode_str = Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings.IsMultimode_Content;
                else
                    tmp_connectstates.SocketMode_str = "";

                // The subscriber check happens now, but the handler runs later on the posting
                // context. Both posted callbacks capture the same tmp_connectstates object.
                if (this.RequestStatusChanged != null)
                    newParam.Context.Post(st => this.RequestStatusChanged(this, new EArgStatusChanged(tmp_connectstates)), null);

                // Runs later on newParam.Context. It reads IsMultimode_bool again through
                // App.UCViewModel_ParamDevice at that time and stores it as the interface's TCP
                // multi-port flag. It then saves the new connection states and sets the head
                // parameter box for the current head using that flag.
                newParam.Context.Post(st => {
                    App.Interface_ViewModel.Current_IsTcpMultiPort = App.UCViewModel_ParamDevice.IsMultimode_bool;

                    App.TCP_ViewModel.Last_ConnectionStates_obj = new StructConnect(tmp_connectstates);
                    App.UCView_Param.Enable_Head_ParamBox(App.ViewModel_MainWindow.CurrentHead, App.Interface_ViewModel.Current_IsTcpMultiPort);
                }, null);
            }

            // The head flags are set last, on the calling thread, and not necessarily after the
            // posted work has run. Each setter also changes a head box's IsEnabled.
            Head1_ON_bool = newParam.Head1Enabled;
            Head2_ON_bool = newParam.Head2Enabled;
            Head3_ON_bool = newParam.Head3Enabled;
            Head4_ON_bool = newParam.Head4Enabled;

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamViewModel", "SetCurrentDeviceParameters");
        }

        public SharedParamDeviceParams GetCurrentDeviceParameters()
        {
            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamViewModel", "GetCurrentDeviceParameters");

            // A new object is built on each call and filled with the byte and flag values, so
            // later property changes do not alter a snapshot already handed out.
            SharedParamDeviceParams newParamDeviceParams = new SharedParamDeviceParams();
            newParamDeviceParams.DeviceParam = DeviceParam_I;
            newParamDeviceParams.PortMode = PortMode_I;
            newParamDeviceParams.Head1Enabled = Head1_ON_bool;
            newParamDeviceParams.Head2Enabled = Head2_ON_bool;
            newParamDeviceParams.Head3Enabled = Head3_ON_bool;
            newParamDeviceParams.Head4Enabled = Head4_ON_bool;

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamViewModel", "GetCurrentDeviceParameters");
            return newParamDeviceParams;
        }

        public void SocketPortMode_Changed(int mode)
        {
            // Acts only when the requested mode differs from IsMultimode_LastChecked. For example,
            // with the last mode multi (true), a SingleMode request sets the flag to false and
            // runs MessageBoxSendData; a second SingleMode then does nothing. Any mode value other
            // than MultiMode or SingleMode is ignored.
            if ((mode == (int)SocketModeState.MultiMode && IsMultimode_LastChecked == false) || (mode == (int)SocketModeState.SingleMode && IsMultimode_LastChecked == true))
            {
                IsMultimode_LastChecked = mode == (int)SocketModeState.MultiMode ? true : false;
                // Changes neither PortMode_I nor IsMultimode_bool; only the last-seen mode is
                // updated here.
                App.SchedulerObj.MessageBoxSendData();
            }
        }
        #endregion //Public Params Control

        #region UCParam Private Helpers
        #endregion // UCParam Private Helpers

        #region Network UserControl
        #region UCParam Param Private Property
        //-------------------- Event Param Params Private Property --------------------
        #endregion // UCParam Param Private Property

        #region UCParam Param Public Property
        #region IpControl Buttons Public Property
        #endregion //IpControl Buttons Public Property

        #region IpAddress Buttons Public Property
        #endregion // IpAddress Buttons Public Property

        #region IpNetmask Buttons Public Property
        #endregion // IpNetmask Buttons Public Property

        #region IpGateway Buttons Public Property
        #endregion // IpGateway Buttons Public Property
        #endregion // UCParam Param Public Property
        #endregion // Network UserControl

        #region Public Params Control
        public void SetNetParameter()
        {
            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamViewModel", "SetNetParameter");


            // Without a communicator there is neither a message box nor a send.
            if (App.CommunicatorObj == null)
                return;

            // MessageBoxSendData runs first. The snapshot below reads the IP boxes only after that
            // call returns, then passes the values to the scheduler.
            App.SchedulerObj.MessageBoxSendData();
           
            SharedParamNetParams newParamNetParams = GetCurrentNetworkParameters();
            App.SchedulerObj.SetParamNetworkStart(newParamNetParams);

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamViewModel", "SetNetParameter");
        }

        public void GetNetParameter()
        {

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamViewModel", "GetNetParameter");

            if (App.CommunicatorObj == null)
                return;


            // Only starts the read. Received values are applied through
            // SetCurrentNetworkParameters, which this method does not call.
            App.SchedulerObj.GetParamNetworkStart();

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamViewModel", "GetNetParameter");

        }

        public void SetCurrentNetworkParameters(SharedParamNetParams newParam)
        {
            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamViewModel", "SetCurrentNetworkParameters");

            // Octets are written into the three IP box view models as strings, four per box.
            // GetCurrentNetworkParameters reads them back through the integer Current_IPn_i
            // properties, not these strings. No octet range is checked here.
            App.UCViewModel_ParamIpAddressBoxModel.Current_IP1str = newParam.Address1.ToString();
            App.UCViewModel_ParamIpAddressBoxModel.Current_IP2str = newParam.Address2.ToString();
            App.UCViewModel_ParamIpAddressBoxModel.Current_IP3str = newParam.Address3.ToString();
            App.UCViewModel_ParamIpAddressBoxModel.Current_IP4str = newParam.Address4.ToString();

            App.UCViewModel_ParamIpNetmaskBoxModel.Current_IP1str = newParam.Netmask1.ToString();
            App.UCViewModel_ParamIpNetmaskBoxModel.Current_IP2str = newParam.Netmask2.ToString();
            App.UCViewModel_ParamIpNetmaskBoxModel.Current_IP3str = newParam.Netmask3.ToString();
            App.UCViewModel_ParamIpNetmaskBoxModel.Current_IP4str = newParam.Netmask4.ToString();

            App.UCViewModel_ParamIpGatewayBoxModel.Current_IP1str = newParam.Gateway1.ToString();
            App.UCViewModel_ParamIpGatewayBoxModel.Current_IP2str = newParam.Gateway2.ToString();
            App.UCViewModel_ParamIpGatewayBoxModel.Current_IP3str = newParam.Gateway3.ToString();
            App.UCViewModel_ParamIpGatewayBoxModel.Current_IP4str = newParam.Gateway4.ToString();

            // One flag is set to true and the other flag is cleared, so only one is true
            // after loading. GetCurrentNetworkParameters uses only IPStatic_ON_bool.
            if (newParam.IsStatic_bool)
            {
                IPStatic_ON_bool = true;
                DHCP_ON_bool = false;
            }
            else
            {
                DHCP_ON_bool = true;
                IPStatic_ON_bool = false;
            }

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamViewModel", "SetCurrentNetworkParameters");
        }

        public SharedParamNetParams GetCurrentNetworkParameters()
        {
            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamViewModel", "GetCurrentNetworkParameters");


            // New snapshot per call, filled from the address, netmask and gateway box view models
            // rather than from fields of this class.
            SharedParamNetParams newParamNetParams = new SharedParamNetParams();

            // Each octet is cast from int to uint. Values 0 to 255 pass unchanged, for example 192
            // becomes 192u.
            newParamNetParams.Address1 = (uint)App.UCViewModel_ParamIpAddressBoxModel.Current_IP1_i;
            newParamNetParams.Address2 = (uint)App.UCViewModel_ParamIpAddressBoxModel.Current_IP2_i;
            newParamNetParams.Address3 = (uint)App.UCViewModel_ParamIpAddressBoxModel.Current_IP3_i;
            newParamNetParams.Address4 = (uint)App.UCViewModel_ParamIpAddressBoxModel.Current_IP4_i;

            newParamNetParams.Netmask1 = (uint)App.UCViewModel_ParamIpNetmaskBoxModel.Current_IP1_i;
            newParamNetParams.Netmask2 = (uint)App.UCViewModel_ParamIpNetmaskBoxModel.Current_IP2_i;
            newParamNetParams.Netmask3 = (uint)App.UCViewModel_ParamIpNetmaskBoxModel.Current_IP3_i;
            newParamNetParams.Netmask4 = (uint)App.UCViewModel_ParamIpNetmaskBoxModel.Current_IP4_i;

            newParamNetParams.Gateway1 = (uint)App.UCViewModel_ParamIpGatewayBoxModel.Current_IP1_i;
            newParamNetParams.Gateway2 = (uint)App.UCViewModel_ParamIpGatewayBoxModel.Current_IP2_i;
            newParamNetParams.Gateway3 = (uint)App.UCViewModel_ParamIpGatewayBoxModel.Current_IP3_i;
            newParamNetParams.Gateway4 = (uint)App.UCViewModel_ParamIpGatewayBoxModel.Current_IP4_i;

            newParamNetParams.IsStatic_bool = IPStatic_ON_bool;

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamViewModel", "GetCurrentNetworkParameters");
            return newParamNetParams;
        }
        #endregion //Public Params Control
    }
}
