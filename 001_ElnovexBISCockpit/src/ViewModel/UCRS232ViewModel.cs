/*
 * Backs the serial-port connection panel with bindable label text, the list of port names and the
 * line settings (speed, data bits, stop bits, parity, termination), and uses them to connect and
 * disconnect the shared App.CommunicatorObj. A manual connect calls CurrentConnect directly.
 * BaudSearchStart instead starts a worker thread that runs TryConnect up to twice; each pass steps
 * through speeds and parities and calls CurrentConnect until one attempt succeeds. The worker and
 * the UI share the static Shared object: IsSearching marks a running search, DoSkipCycles asks it
 * to stop, and Context carries the UI synchronization context through which the worker sets bound
 * properties and raises events. Each connection outcome is kept in Last_ConnectionStates_obj and
 * reported through RequestStatusChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Input;

using Elnovex.BIS;
using Elnovex.BIS.Enumerations;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.View;
using Elnovex.BISCockpit.View.CommonResources;
using Elnovex.BISCockpit.View.InterfaceWindow.Resources;
using Elnovex.BISCockpit.ViewModel.Interface;

namespace Elnovex.BISCockpit.ViewModel
{
    /// <summary>
    /// Derives from WorkspaceViewModel, which supplies OnPropertyChanged, ViewObj and the OnDispose
    /// hook that is overridden further down.
    /// </summary>
    public class UCRS232ViewModel : WorkspaceViewModel
    {
        #region Fields
        // Members
        public static SharedFields Shared;

        private String _rs232_Title;
        private Boolean _searchButton_IsEnabled = true;
        private String _searchButton_Content;
        private String _label1Baudrate_Content;
        private String _label2Databits_Content;
        private String _label3Stopbits_Content;
        private String _label4Parity_Content;
        private String _label5Ending_Content;
        private String _buttonConnect_Content;
        private String _checkBoxBISX81_Content;

        /// <summary>
        /// Message prefixes refreshed by OnLanguageChanged; CurrentConnect appends the port name to
        /// them to build the status text.
        /// </summary>
        private String MESS_Connected;
        private String MESS_ConnectionFailed;
        private String MESS_PortNotAvail;

        private BindingList<String> _available_Ports;
        private String _current_Port;

        /// <summary>
        /// The Last_ fields hold the line settings saved when CheckBoxBISX81_IsChecked turns true,
        /// and they are read back when it turns false.
        /// </summary>
        private Baudrates Last_BaudRate = 0;
        private Baudrates _current_BaudRate;

        private Databits Last_DataBit = 0;
        private Databits _current_DataBit;

        private Stopbit Last_StopBit = 0;
        private Stopbit _current_StopBit;

        private ParitySet Last_Parity = ParitySet.Not_set;
        private ParitySet _current_Parity;

        private Boolean _checkBoxBISX81_IsChecked;

        /// <summary>
        /// Unlike the other saved values, the termination is restored without a check, so clearing
        /// the box before it was ever ticked sets CR.
        /// </summary>
        private Termination Last_Ending = Termination.CR;

        /// <summary>
        /// Guards only the reference read and swap in Last_ConnectionStates_obj, which both the
        /// search thread and the UI thread replace.
        /// </summary>
        private object lock_LastStatus = new Object();
        /// <summary>
        /// Starts as a non-null record, so CurrentConnect and CurrentDisConnect can always copy it.
        /// </summary>
        private StructConnect _last_ConnectionStates_obj = new StructConnect("");

        private Visibility _view_boxTCPTerminations = Visibility.Visible;

        private string _current_Ending_Name;
        /// <summary>
        /// Every Termination value in declaration order. The constructor fills
        /// Available_Ending_Names in the same order, and Current_Ending_Name maps a chosen name
        /// back through this array.
        /// </summary>
        private Termination[] Available_Ending_Values = (Termination[])Enum.GetValues(typeof(Termination));
        private Termination _current_Ending;

        /// <summary>
        /// Created on the first read of HelpCommand and reused after that.
        /// </summary>
        private RelayCommand _helpCommand;

        #endregion

        #region Properties
        /// <summary>
        /// Handler for Shared.RequestIsSearchingChange, subscribed in the constructor. It switches
        /// the search button between its start and stop labels according to Shared.IsSearching.
        /// </summary>
        public void OnIsSearchingChanged(object sender, EventArgs e)
        {
            if (Shared.IsSearching)
                this.SearchButton_Content = InterfaceStrings.RS232_SearchStopButton_Content;
            else
                this.SearchButton_Content = InterfaceStrings.RS232_SearchButton_Content;
        }
        
        public String RS232_Title
        {
            get
            {
                return _rs232_Title;
            }
            set
            {
                // An equal value returns early, so setting the same text raises no
                // PropertyChanged. The other bindable setters below follow the same pattern.
                if (value == _rs232_Title)
                    return;
                _rs232_Title = value;
                OnPropertyChanged("RS232_Title");
            }
        }
        
        public Boolean SearchButton_IsEnabled
        {
            get
            {
                return _searchButton_IsEnabled;
            }
            set
            {
                if (value == _searchButton_IsEnabled)
                    return;
                _searchButton_IsEnabled = value;
                OnPropertyChanged("SearchButton_IsEnabled");
            }
        }       

        public String SearchButton_Content
        {
            get
            {
                return _searchButton_Content;
            }
            set
            {
                if (value == _searchButton_Content)
                    return;
                _searchButton_Content = value;
                OnPropertyChanged("SearchButton_Content");
            }
        }

        public String Label1Baudrate_Content
        {
            get
            {
                return _label1Baudrate_Content;
            }
            set
            {
                if (value == _label1Baudrate_Content)
                    return;
                _label1Baudrate_Content = value;
                OnPropertyChanged("Label1Baudrate_Content");
            }
        }

        public String Label2Databits_Content
        {
            get
            {
                return _label2Databits_Content;
            }
            set
            {
                if (value == _label2Databits_Content)
                    return;
                _label2Databits_Content = value;
                OnPropertyChanged("Label2Databits_Content");
            }
        }

        public String Label3Stopbits_Content
        {
            get
            {
                return _label3Stopbits_Content;
            }
            set
            {
                if (value == _label3Stopbits_Content)
                    return;
                _label3Stopbits_Content = value;
                OnPropertyChanged("Label3Stopbits_Content");
            }
        }

        public String Label4Parity_Content
        {
            get
            {
                return _label4Parity_Content;
            }
            set
            {
                if (value == _label4Parity_Content)
                    return;
                _label4Parity_Content = value;
                OnPropertyChanged("Label4Parity_Content");
            }
        }

        public String Label5Ending_Content
        {
            get
            {
                return _label5Ending_Content;
            }
            set
            {
                if (value == _label5Ending_Content)
                    return;
                _label5Ending_Content = value;
                OnPropertyChanged("Label5Ending_Content");
            }
        }


        public String ButtonConnect_Content
        {
            get
            {
                return _buttonConnect_Content;
            }
            set
            {
                if (value == _buttonConnect_Content)
                    return;
                _buttonConnect_Content = value;
                OnPropertyChanged("ButtonConnect_Content");
            }
        }

        public String CheckBoxBISX81_Content
        {
            get
            {
                return _checkBoxBISX81_Content;
            }
            set
            {
                if (value == _checkBoxBISX81_Content)
                    return;
                _checkBoxBISX81_Content = value;
                OnPropertyChanged("CheckBoxBISX81_Content");
            }
        }



        public BindingList<String> Available_Ports
        {
            get
            {
                return _available_Ports;
            }
            set
            {
                // The comparison is by reference, so assigning a new list that holds the same port
                // names still raises a notification.
                if (value == _available_Ports)
                    return;
                _available_Ports = value;
                OnPropertyChanged("Available_Ports");
            }
        }

        public String Current_Port
        {
            get
            {
                return _current_Port;
            }
            set
            {
                if (value == _current_Port)
                    return;
                _current_Port = value;
                OnPropertyChanged("Current_Port");
            }
        }

        /// <summary>
        /// During a search, TryConnect writes this on the UI thread through
        /// SynchronizationContext.Send, and CurrentConnect reads it on the worker thread.
        /// </summary>
        public Baudrates Current_BaudRate
        {
            get
            {
                return _current_BaudRate;
            }
            set
            {
                if (value == _current_BaudRate)
                    return;
                _current_BaudRate = value;
                OnPropertyChanged("Current_BaudRate");
            }
        }

        public Databits Current_DataBit
        {
            get
            {
                return _current_DataBit;
            }
            set
            {
                if (value == _current_DataBit)
                    return;
                _current_DataBit = value;
                OnPropertyChanged("Current_DataBit");
            }
        }

        public Stopbit Current_StopBit
        {
            get
            {
                return _current_StopBit;
            }
            set
            {
                if (value == _current_StopBit)
                    return;
                _current_StopBit = value;
                OnPropertyChanged("Current_StopBit");
            }
        }

        public ParitySet Current_Parity
        {
            get
            {
                return _current_Parity;
            }
            set
            {
                if (value == _current_Parity)
                    return;
                _current_Parity = value;
                OnPropertyChanged("Current_Parity");
            }
        }

         /// <summary>
         /// Ticking the box saves the current line settings into the Last_ fields and forces 9600
         /// baud, 8 data bits, 1 stop bit, even parity and CR. Clearing it restores the saved
         /// values. App.IsBISX81 follows the box and decides in CurrentConnect whether a version
         /// query is sent.
         /// </summary>
         public Boolean CheckBoxBISX81_IsChecked
        {
            get
            {
                return _checkBoxBISX81_IsChecked;
            }
            set
            {
                if (value == _checkBoxBISX81_IsChecked)
                    return;
                _checkBoxBISX81_IsChecked = value;
                if (_checkBoxBISX81_IsChecked)
                {
                    // A search sets speed and parity itself, so the search button is disabled
                    // while the fixed values apply. BaudSearchStart clears this box before it
                    // starts.
                    this.SearchButton_IsEnabled = false;
                    // Only BIS_M changes extra controls; the other system types take no action in
                    // either branch.
                    switch (App.ViewModel_MainWindow.SystemType)
                    {
                        case BISSystem.BIS_C:
                            break;
                        case BISSystem.BIS_L:
                            break;
                        case BISSystem.BIS_M:
                            App.UCView_Init.Disable_ReadOnlyL_controls();
                            break;
                        case BISSystem.BIS_U:
                            break;
                    }
                    // Called in both branches, so the CRC check controls are enabled whether the
                    // box is ticked or cleared.
                    App.UCView_Init.Enable_CRCCheck_controls();
                    // Saved before the fixed values overwrite them. A second tick cannot replace
                    // the saved values with the fixed ones, because an equal value returns early
                    // at the top of the setter.
                    Last_BaudRate = Current_BaudRate;
                    Last_DataBit = Current_DataBit;
                    Last_StopBit = Current_StopBit;
                    Last_Parity = Current_Parity;
                    Last_Ending = Current_Ending;
                    Current_BaudRate = Baudrates.Baud_9600;
                    Current_DataBit = Databits._8;
                    Current_StopBit = Stopbit._1;
                    Current_Parity = ParitySet.Even;
                    Current_Ending = Termination.CR;
                    App.IsBISX81 = true;
                    
                }
                else
                {
                    this.SearchButton_IsEnabled = true;
                    switch (App.ViewModel_MainWindow.SystemType)
                    {
                        case BISSystem.BIS_C:
                            break;
                        case BISSystem.BIS_L:
                            break;
                        case BISSystem.BIS_M:
                            App.UCView_Init.Enable_ReadOnlyL_controls();
                            break;
                        case BISSystem.BIS_U:
                            break;
                    }
                    App.UCView_Init.Enable_CRCCheck_controls();
                    // Zero means nothing was saved, so the current value is kept. In the same way,
                    // ParitySet.Not_set counts as "not saved" for parity, so a saved No is never
                    // restored.
                    if (Last_BaudRate != 0) Current_BaudRate = Last_BaudRate;
                    if (Last_DataBit != 0) Current_DataBit = Last_DataBit;
                    if (Last_StopBit != 0) Current_StopBit = Last_StopBit;
                    if (Last_Parity != ParitySet.Not_set) Current_Parity = Last_Parity;
                    // With no saved termination this still assigns Last_Ending, whose starting
                    // value is CR.
                    Current_Ending = Last_Ending;
                    App.IsBISX81 = false;
                    
                }
                // Raised after all dependent settings have changed, so listeners see the box state
                // change last.
                OnPropertyChanged("CheckBoxBISX81_IsChecked");
            }
        }

        /// <summary>
        /// Raises no change notification. Callers copy the record through the StructConnect copy
        /// constructor, edit the copy, and then store a new copy back.
        /// </summary>
        public StructConnect Last_ConnectionStates_obj 
        {

            get
            {
                lock (lock_LastStatus)
                {
                    return _last_ConnectionStates_obj;
                }
            }
            set
            {
                lock (lock_LastStatus)
                {
                    _last_ConnectionStates_obj = value;
                }
            }
        }

        public Visibility View_boxTCPTerminations
        {
            get
            {
                return _view_boxTCPTerminations;
            }
            set
            {
                if (value == _view_boxTCPTerminations)
                    return;
                _view_boxTCPTerminations = value;
                OnPropertyChanged("View_boxTCPTerminations");
            }
        }

        /// <summary>
        /// Filled once in the constructor with the Termination names; OnLanguageChanged does not
        /// touch it.
        /// </summary>
        public BindingList<String> Available_Ending_Names { get; set; }
        public String Current_Ending_Name
        {
            get
            {
                return _current_Ending_Name;
            }
            set
            {
                if (value == _current_Ending_Name)
                    return;
                _current_Ending_Name = value;
                // Keeps the enum value in step with the chosen name by looking the name up in
                // Available_Ending_Values. Only Current_Ending_Name is announced, not
                // Current_Ending.
                _current_Ending = Utility.GetCurrent_Ending_from_Name(_current_Ending_Name, ref Available_Ending_Values);
                OnPropertyChanged("Current_Ending_Name");
            }
        }


        public Termination Current_Ending
        {
            get
            {
                return _current_Ending;
            }
            set
            {
                if (value == _current_Ending)
                    return;
                _current_Ending = value;
                // Writes the name's backing field directly, so no second lookup runs. Only
                // Current_Ending is announced; no PropertyChanged is raised for
                // Current_Ending_Name here.
                _current_Ending_Name = _current_Ending.ToString();
                OnPropertyChanged("Current_Ending");
            }
        }

        #endregion

        #region CTor

        /// <summary>
        /// Labels are loaded before Shared is created. This order works because OnLanguageChanged
        /// uses only resource strings and App.CommunicatorObj.
        /// </summary>
        public UCRS232ViewModel(Window _viewObj)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCRS232ViewModel", "UCRS232ViewModel", "");
            base.ViewObj = _viewObj;
            this.OnLanguageChanged(null, null);

            // Replaces the static Shared for every instance. DoSkipCycles starts false, so the
            // first search is not cancelled at once.
            Shared = new SharedFields();
            Shared.DoSkipCycles = false;
            // The port list is a snapshot of SerialPort.GetPortNames taken here; RefreshPorts
            // rebuilds it later.
            Available_Ports = new BindingList<String>(SerialPort.GetPortNames());
            Available_Ending_Names = new BindingList<String>();
            foreach (Termination obj_temp in Available_Ending_Values)
            {
                Available_Ending_Names.Add(obj_temp.ToString());
            }

            // Both subscriptions are removed again in OnDispose.
            App.View_MainWindow.RequestLanguageChange += new EventHandler(this.OnLanguageChanged);
            Shared.RequestIsSearchingChange += new EventHandler(OnIsSearchingChanged);
        }
        #endregion

        #region Methods
        // Methods


#region Trace Events Section

        public void BaudSearchStop()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCRS232ViewModel", "BaudSearchStop", "");
            // This only requests cancellation. The worker checks DoSkipCycles between attempts and
            // throws to leave, and its finally block resets the flag. When no search is running
            // nothing is set, so the next search does not start already cancelled.
            if(Shared.IsSearching)
                Shared.DoSkipCycles = true;
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCRS232ViewModel", "BaudSearchStop", "");
        }

        public void BaudSearchStart()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCRS232ViewModel", "BaudSearchStart", "");
            // A start request while a search is running is ignored.
            if (Shared.IsSearching) return ;
            // Clearing the fixed-settings box restores the saved settings and re-enables search
            // before the worker begins to change them.
            this.CheckBoxBISX81_IsChecked = false;


            Thread job = new Thread(new ParameterizedThreadStart(BaudSearchWorker));
            
            // Listeners receive the searching notice on the calling thread, before the worker
            // exists.
            if (RequestBaudSearchChanged != null)
                RequestBaudSearchChanged(this, new EArgBaudSearchChanged(EBaudSearchList.searching));

            // Captured on the calling thread. The worker posts every property change and event
            // through this context.
            Shared.Context = SynchronizationContext.Current;

            // Passes Shared as the thread state; BaudSearchWorker casts it back to SharedFields.
            job.Start(Shared);
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCRS232ViewModel", "BaudSearchStart", "");
        }

#endregion

        public void RefreshPorts()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCRS232ViewModel", "RefreshPorts", "");
            
            // Remembered so the same port stays selected if it still exists after the refresh.
            String oldSelectedPort = Current_Port;
            if (Available_Ports != null || Available_Ports.Count > 0)
                Available_Ports = null;
            Available_Ports = new BindingList<String>(SerialPort.GetPortNames());
            // The Available_Ports setter has already notified, so this raises the same event a
            // second time.
            OnPropertyChanged("Available_Ports");     // notify the binding ListBox to update       
            if (Available_Ports == null || Available_Ports.Count == 0)
            {
                // Clear the selected port name.
                Current_Port = "";
            }
            else
            {
                // Example: if the old selection was COM3 and the new list holds COM1 and COM4,
                // COM3 is not found, so COM1, the first entry, becomes selected.
                if (Available_Ports.Contains(oldSelectedPort))
                    Current_Port = oldSelectedPort;
                else
                    Current_Port = Available_Ports[0];
                TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCRS232ViewModel", "RefreshPorts", "");
            }
        }

        /// <summary>
        /// Detaches the two handlers added in the constructor, so the main window and Shared no
        /// longer hold references to this instance.
        /// </summary>
        protected override void OnDispose()   
        {
            App.View_MainWindow.RequestLanguageChange -= OnLanguageChanged;
            Shared.RequestIsSearchingChange -= OnIsSearchingChanged;
        }
        #endregion

        #region gui_commands

        /// <summary>
        /// The command can always run; HelpCommandExecuted decides whether help is shown.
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
        /// A one-shot suppression flag. When it is set, the next help command shows nothing, and
        /// the flag is cleared either way.
        /// </summary>
        public bool DoSkipHelpEvent { get; set; }
        private void HelpCommandExecuted(object parameter)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCRS232ViewModel", "HelpCommandExecuted", ""); 
            string token = parameter as string;
            // The command parameter is the help topic token. A non-string, empty or blank
            // parameter shows nothing.
            if (!string.IsNullOrWhiteSpace(token) && !DoSkipHelpEvent)
            {
                HelpProvider.ShowHelpTopic(token);
            }
            // Cleared on every call, whether or not help was shown.
            DoSkipHelpEvent = false;
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCRS232ViewModel", "HelpCommandExecuted", "");
        }
        #endregion


        #region local methods

        /// <summary>
        /// Reloads every label and message string from the resource classes, both at construction
        /// and on the main window's language-change event. An exception is only logged as a
        /// warning, and the strings after the failing line keep their old values.
        /// </summary>
        public void OnLanguageChanged(object sender, EventArgs e)
        {
            try
            {
                this.RS232_Title = InterfaceStrings.RS232_Title;

                this.SearchButton_Content = InterfaceStrings.RS232_SearchButton_Content; 
                this.Label1Baudrate_Content = InterfaceStrings.RS232_Label1Baudrate_Content; 
                this.Label2Databits_Content = InterfaceStrings.RS232_Label2Databits_Content; 
                this.Label3Stopbits_Content = InterfaceStrings.RS232_Label3Stopbits_Content; 
                this.Label4Parity_Content = InterfaceStrings.RS232_Label4Parity_Content; 
                this.Label5Ending_Content = InterfaceStrings.RS232_Label5Ending_Content; 
                this.MESS_Connected = MessageStrings.MESS_Connected; 
                this.MESS_ConnectionFailed = MessageStrings.MESS_ConnectionFailed; 
                this.MESS_PortNotAvail = MessageStrings.MESS_PortNotAvail; 
                // The connect button text follows the live communicator state, so a language
                // switch during an open connection still shows the disconnect label.
                if (App.CommunicatorObj == null || !App.CommunicatorObj.IsConnected)
                    this.ButtonConnect_Content = InterfaceStrings.ButtonConnect_Content;
                else
                    this.ButtonConnect_Content = InterfaceStrings.ButtonDisConnect_Content;
                this.CheckBoxBISX81_Content = InterfaceStrings.CheckBoxBISX81_Content;
            }
            catch (Exception ex)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCRS232ViewModel", "OnLanguageChanged", "", ex.Message);
            }
       }        


        /// <summary>
        /// The search and connect code raise both events on the UI thread through the captured
        /// context. The one exception is the searching notice in BaudSearchStart, which fires on
        /// the caller's thread.
        /// </summary>
        public event EventHandler<EArgBaudSearchChanged> RequestBaudSearchChanged;
        public event EventHandler<EArgStatusChanged> RequestStatusChanged;
        /// <summary>
        /// Runs on the background thread started by BaudSearchStart. It selects RS232 as the
        /// interface type, forces 8 data bits and 1 stop bit, and then runs TryConnect at most
        /// twice; each pass covers every speed and parity.
        /// </summary>
        private void BaudSearchWorker(object state)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCRS232ViewModel", "BaudSearchWorker", "");
            Boolean isConnected = false;
            int tryConnectCount = 0;

     
            SharedFields shared = state as SharedFields;
            SynchronizationContext uiSyncContext = shared.Context;
               

            shared.IsSearching = true;
            // Post does not wait, so these three changes may not have been applied yet when
            // TryConnect begins.
            uiSyncContext.Post(new SendOrPostCallback(st => App.Interface_ViewModel.Current_InterfaceType = PortType.RS232), null);
            uiSyncContext.Post(new SendOrPostCallback(st => this.Current_DataBit = Databits._8), null);
            uiSyncContext.Post(new SendOrPostCallback(st => this.Current_StopBit = Stopbit._1), null);
            try
            {
                // Captured once for the search; CurrentConnect refreshes the same fields before
                // every attempt.
                shared.CurrentSystem = App.Interface_ViewModel.Current_BISSystem;
                shared.CurrentCategory = App.Interface_ViewModel.Current_BISCategory;
                isConnected = false;

                // Allows at most two passes. The loop also ends once a connection is made or a
                // stop is requested.
                while (shared.DoSkipCycles == false && tryConnectCount < 2)
                {
                    if (isConnected) break;

                    isConnected = TryConnect(shared);
                    ++tryConnectCount;
                }
            }
            catch (Exception ex)
            {
                string mess = ex.Message;
                // A stop request reaches this catch as an exception thrown by TryConnect and is
                // only logged.
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCRS232ViewModel", "BaudSearchWorker", "", mess);
            }
            finally
            {
                // Runs whatever the outcome, so a new search can start and a leftover stop request
                // does not cancel it.
                shared.IsSearching = false;
                shared.DoSkipCycles = false;
            }

            // Success was already announced from TryConnect as found. Here only a failure or a
            // cancellation posts not_found.
            if (isConnected)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Information, "UCRS232ViewModel", "BaudSearchWorker", "", "RS232 Connected!");
            }
            else
            {
                if (RequestBaudSearchChanged != null)
                    uiSyncContext.Post(new SendOrPostCallback(st => RequestBaudSearchChanged(this, new EArgBaudSearchChanged(EBaudSearchList.not_found))), null);
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCRS232ViewModel", "BaudSearchWorker", MethodBase.GetCurrentMethod().Name.ToString());
        }


        /// <summary>
        /// Makes one pass over every speed except Not_set, in reverse declaration order, and every
        /// parity, calling CurrentConnect for each pair. It returns true, after posting found, as
        /// soon as one pair connects. A stop request, or a BIS_V system whose termination is not
        /// CR, throws instead of returning.
        /// </summary>
        private Boolean TryConnect(SharedFields shared_in)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCRS232ViewModel", "TryConnect", "");
            Boolean isConnected = false;

            Baudrates[] obj_temp = (Baudrates[])Enum.GetValues(typeof(Baudrates));
            // Reversed, so the last declared Baudrates value is tried first and the first declared
            // value last.
            Array.Reverse(obj_temp);
            List<Baudrates> baudrates = new List<Baudrates>();

            foreach (Baudrates obj in obj_temp)
            {
                if (obj != Baudrates.Not_set)
                {
                    baudrates.Add(obj);
                }
            }
            

            SynchronizationContext uiSyncContext = shared_in.Context; 

            foreach (Baudrates baudrate in baudrates)
            {
                // Checked before each speed as well as before each parity, so a stop takes effect
                // at the next attempt.
                if (shared_in.DoSkipCycles)
                    throw new Exception("Search canceled!");
                if (baudrate == Baudrates.Not_set) continue;

                // Send blocks until the UI thread has run this setter, so CurrentConnect sees the
                // new speed.
                uiSyncContext.Send(new SendOrPostCallback(st => Current_BaudRate = baudrate), null);
                foreach (ParitySet parity in Enum.GetValues(typeof(ParitySet)))
                {
                    if (shared_in.DoSkipCycles)
                        throw new Exception("Search canceled!");
                    // ParitySet.Not_set is never tried during the search. The BIS_V check below narrows
                    // the choice further, to Even only.
                    if (parity == ParitySet.Not_set) continue;

                    // Uses the static Shared, which is the same object as shared_in when the
                    // search was started by BaudSearchStart.
                    if (Shared.CurrentSystem == BISSystem.BIS_V)
                    {
                        // For BIS_V only Even is tried, so there is one attempt per speed instead
                        // of one for each non-Not_set parity.
                        if (parity != ParitySet.Even)
                        continue;
                    }
                    uiSyncContext.Send(new SendOrPostCallback(st => Current_Parity = parity), null);

                    // Read on the worker thread; the search itself never changes the termination.
                    Termination end = Current_Ending;
                    if (Shared.CurrentSystem == BISSystem.BIS_V)
                    {
                        if (end != Termination.CR)
                        {
                            // The flag is set before throwing, and the worker's finally block
                            // clears it again.
                            shared_in.DoSkipCycles = true;
                            throw new Exception("BIS V device communicate with BCC!");
                        }
                    }
                    if (shared_in.DoSkipCycles)
                    {
                        throw new Exception("Search canceled!");
                    }
                    // The speed and parity setters above have already run on the UI thread, because
                    // Send waits for them. CurrentConnect reads Current_BaudRate and Current_Parity
                    // directly.
                    Thread.Sleep(50);
                    // Waits 50 ms before each attempt, and CurrentConnect adds its own 100 ms
                    // pause after closing an open link. CurrentConnect catches its own failures
                    // and returns false, so a failed pair moves on to the next parity instead of
                    // ending the pass.
                    if (CurrentConnect(shared_in.Context))
                    {
                        if (RequestBaudSearchChanged != null)
                            uiSyncContext.Post(new SendOrPostCallback(st => RequestBaudSearchChanged(this, new EArgBaudSearchChanged(EBaudSearchList.found))), null);
                        isConnected = true;
                        return isConnected;
                    }
                }
            }
            // Reached only when no pair connected; the early successful return skips this Stop
            // trace.
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCRS232ViewModel", "TryConnect", "");
            return isConnected;
        }


        /// <summary>
        /// Connects App.CommunicatorObj with the current property values on the calling thread,
        /// which during a search is the worker. It fills a copy of the last StructConnect from the
        /// communicator and reports it through RequestStatusChanged. Failures become ExRS232Connect
        /// and are caught below, so the method returns false instead of throwing. With no
        /// communicator it returns false without reporting.
        /// </summary>
        public Boolean CurrentConnect(SynchronizationContext uiSyncContext_in)
        {
            Boolean isOK = false;
            string info = "";

            if (App.CommunicatorObj == null) return isOK;


            try
            {
                // Works on a copy; the shared record is replaced only after the outcome is known,
                // under the property's lock.
                StructConnect tmp_connectstates = new StructConnect(this.Last_ConnectionStates_obj);

                Shared.CurrentSystem = App.Interface_ViewModel.Current_BISSystem;
                Shared.CurrentCategory = App.Interface_ViewModel.Current_BISCategory;
                // An open link is closed first so that Connect starts from a closed port, and then
                // 100 ms pass.
                if (App.CommunicatorObj.IsConnected)
                {
                    App.CommunicatorObj.Disconnect();
                    Thread.Sleep(100);
                }
                
                // connect
                tmp_connectstates.IsSearching = Shared.IsSearching;
                tmp_connectstates.LastPort = Current_Port;
                tmp_connectstates.BISDeviceCategory = Shared.CurrentCategory;
                string start = "COM";
                // Takes the text after COM. For COM3, IndexOf gives 0, so the start is 3 and the
                // length 4 − 3 = 1, which yields 3; for COM12 the length is 2, which yields 12. A
                // null or empty Current_Port (RefreshPorts sets it to empty when no ports exist)
                // throws here, and the general catch returns false.
                string portname = Current_Port.Substring(Current_Port.IndexOf(start) + start.Length, Current_Port.Length - 3);
                isOK = App.CommunicatorObj.Connect(Shared.CurrentSystem, PortType.RS232, Current_BaudRate, Current_DataBit, Current_StopBit, Current_Parity, portname, Current_Ending);
                tmp_connectstates.Statusmessage = App.CommunicatorObj.StatusMess;
                tmp_connectstates.IsErrorMess = App.CommunicatorObj.IsStatusErr;
                tmp_connectstates.ConnectMessage = "";
                tmp_connectstates.IsConnected = App.CommunicatorObj.IsConnected;
                // If Connect failed, the else branch below reports the port as not available.
                if (isOK)
                {
                    uiSyncContext_in.Post(new SendOrPostCallback(st => App.Interface_ViewModel.Current_InterfaceType = PortType.RS232), null);

                    info += ", baudrate: ";
                    info += Current_BaudRate.ToString();
                    info += ", dataBits: ";
                    info += Current_DataBit.ToString();
                    info += ", stopBits: 1";
                    info += Current_StopBit.ToString();
                    info += ", parity: ";
                    info += Current_Parity.ToString();
                    info += ", Current Port: ";
                    info += Current_Port;
                    info += ", Termination: ";
                    info += Current_Ending.ToString();
                    info += ", \n";

                    // In X81 mode no version query is sent, and a successful Connect alone counts
                    // as success.
                    if (App.IsBISX81 == false)
                    {
                        isOK = App.CommunicatorObj.GetVersion();
                        tmp_connectstates.Statusmessage = App.CommunicatorObj.StatusMess;
                    }
                    else
                    {

                        tmp_connectstates.Statusmessage = "\n    " + Shared.CurrentSystem.ToString() + "\nFirmware: " + " \n    BIS X-81x";
                        isOK = true;
                    }

                    tmp_connectstates.IsErrorMess = App.CommunicatorObj.IsStatusErr;
                    tmp_connectstates.ConnectMessage = "";
                    tmp_connectstates.IsConnected = App.CommunicatorObj.IsConnected;


                    // This second check tests the version query result, or the fixed true in X81
                    // mode.
                    if (isOK)
                    {
                        if (App.Interface_ViewModel.Current_BISSystem == BISSystem.BIS_V)
                        {
                            // Send blocks until StartGetParams has returned on the UI thread; the
                            // control updates that follow are only posted.
                            uiSyncContext_in.Send(new SendOrPostCallback(st => App.UCViewModel_Param.StartGetParams()), null);
                            uiSyncContext_in.Post(new SendOrPostCallback(st => { 
                                App.Interface_ViewModel.Current_IsTcpMultiPort = false;
                                App.UCView_Param.Enable_Head_ParamBox();}), null);
                        }

                        tmp_connectstates.ConnectMessage = MESS_Connected + Current_Port;

                        // ConnectParams is filled only for systems other than BIS_V; for BIS_V it
                        // keeps the value copied from the last state.
                        if (App.Interface_ViewModel.Current_BISSystem != BISSystem.BIS_V)
                        {
                            tmp_connectstates.ConnectParams = "\n " + Current_BaudRate.ToString();
                            tmp_connectstates.ConnectParams += "\n " + Current_DataBit.ToString(); ;
                            tmp_connectstates.ConnectParams += ", " + Current_StopBit.ToString(); ;
                            tmp_connectstates.ConnectParams += ", " + Current_Parity.ToString(); ;
                            tmp_connectstates.ConnectParams += ", " + Current_Ending.ToString(); ;
                        }
                        tmp_connectstates.IsConnected = true;
                                                
                        if (RequestStatusChanged != null)
                        {
                            uiSyncContext_in.Post(new SendOrPostCallback(st => RequestStatusChanged(this, new EArgStatusChanged(tmp_connectstates))), null);
                        }
                        uiSyncContext_in.Post(new SendOrPostCallback(st => this.ButtonConnect_Content = InterfaceStrings.ButtonDisConnect_Content), null);

                        info += tmp_connectstates.ConnectMessage;
                    }
                    else
                    {
                        // error: disconnect bcs connecting not successful
                        App.CommunicatorObj.Disconnect();
                        // A failed version query closes the link again and throws ExRS232Connect,
                        // which the catch below reports as a status change.
                        Thread.Sleep(100);
                        tmp_connectstates.ConnectMessage = MESS_ConnectionFailed + tmp_connectstates.LastPort;
                        tmp_connectstates.IsConnected = false;
                        info += tmp_connectstates.ConnectMessage;
                        ExRS232Connect connect_exception = new ExRS232Connect(tmp_connectstates);
                        throw connect_exception;
                    }
                    // Stored only on full success. The port-not-available path stores before
                    // throwing, while the version-failure path leaves the previous record in
                    // place.
                    this.Last_ConnectionStates_obj = new StructConnect(tmp_connectstates);
                    TraceMaster.TraceMessDateTime(TraceEventType.Verbose, "UCRS232ViewModel", "CurrentConnect", "", info); 
                }
                else
                {
                    tmp_connectstates.ConnectMessage = MESS_PortNotAvail + tmp_connectstates.LastPort; ;
                    tmp_connectstates.IsConnected = false;
                    info += tmp_connectstates.ConnectMessage;

                    // The message box is skipped while searching; otherwise every failed speed and
                    // parity pair would open one. It is shown on whichever thread called this
                    // method.
                    if (Shared.IsSearching == false)
                    {
                        MessageBox.Show(info, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);  
                    }                     
                    ExRS232Connect connect_exception = new ExRS232Connect(tmp_connectstates);
                    this.Last_ConnectionStates_obj = new StructConnect(tmp_connectstates);
                    throw connect_exception;
                }
            }
            catch (ExRS232Connect rs232ex)
            {
                // Both ExRS232Connect paths end here: the StructConnect the exception carries is
                // posted to RequestStatusChanged listeners, and false is returned.
                if (RequestStatusChanged != null)
                {
                    uiSyncContext_in.Post(new SendOrPostCallback(st => RequestStatusChanged(this, new EArgStatusChanged(rs232ex.structConnection))), null);
                }

                isOK = false;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCRS232ViewModel", "CurrentConnect", "", info);
            }
            catch (Exception)
            {
                // Any other failure, such as one from Substring or Connect, is only traced and
                // raises no status event.
                isOK = false;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCRS232ViewModel", "CurrentConnect", "", info);
            }
           
            return isOK;
        }
                

        /// <summary>
        /// Closes the communicator, records a disconnected StructConnect that holds the
        /// communicator's messages and the current port, and posts it as a status change. The
        /// connect button text reverts only when Disconnect reports success. An exception is logged
        /// and false is returned.
        /// </summary>
        public Boolean CurrentDisConnect(SynchronizationContext uiSyncContext)
        {
            Boolean isOK = false;

            if (App.CommunicatorObj == null) return isOK;

            try
            {
                isOK = App.CommunicatorObj.Disconnect();
                // Copied after Disconnect, so the status message and the error flag describe the
                // disconnect.
                StructConnect tmp_connectstates = new StructConnect(this.Last_ConnectionStates_obj);
                tmp_connectstates.Statusmessage = App.CommunicatorObj.StatusMess;
                tmp_connectstates.IsErrorMess = App.CommunicatorObj.IsStatusErr;
                tmp_connectstates.ConnectMessage = "";        
                tmp_connectstates.ConnectParams = "";
                tmp_connectstates.IsSearching = false;
                tmp_connectstates.IsConnected = false;
                tmp_connectstates.LastPort = Current_Port;
                this.Last_ConnectionStates_obj = new StructConnect(tmp_connectstates);

                uiSyncContext.Post(new SendOrPostCallback(st => RequestStatusChanged(this, new EArgStatusChanged(tmp_connectstates))), null);
                if (isOK)
                {
                    uiSyncContext.Post(new SendOrPostCallback(st => this.ButtonConnect_Content = InterfaceStrings.ButtonConnect_Content), null);
                }
            }
            catch (Exception ex)
            {
                string mess = ex.Message;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCRS232ViewModel", "CurrentDisConnect", "", mess);
            }
            return isOK;
        }
        #endregion
    }
}
