/*
 * Keeps the state behind a tag-scanning view and turns its commands into Scanner calls and
 * event-aggregator messages. StartScan and StopScan choose single, repeated or asynchronous
 * Scanner calls from the scan type and target. Results come back through ScanCompletedEvent, and
 * UpdateTagPresenters merges them into whichever of four per-target lists Tags_List points at.
 * Subscribed handlers react to scan start, scan completion, controller operations and connection
 * changes: they set which options the bound view offers for Program.Curr_ProtocolType, stop a
 * running scan when needed, and publish status and LED states. Change the target through
 * SetScanTarget so that Tags_List follows it. StartScan clears all results first, so cycle
 * counting restarts with each scan.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    using System;
    using System.ComponentModel;

    using Elnovex.Uhf.Driver;
    using Elnovex.Uhf.Driver.Parameters.Normal;
    using Elnovex.Uhf.UhfManager.Configuration;
    using Elnovex.Uhf.UhfManager.Events;
    using Elnovex.Uhf.UhfManager.Forms.LedRow;
    using Elnovex.Uhf.UhfManager.Forms.Status;
    using Elnovex.Uhf.UhfManager.Properties;
    using Elnovex.Uhf.UhfManager.Services;
    using Elnovex.Uhf.UhfManager.Utility;
    using SyriLin;

    using Microsoft.Practices.Unity;
    using System.Linq;
    using CultureInfo = System.Globalization.CultureInfo;
    using InvalidEnumArgumentException = System.ComponentModel.InvalidEnumArgumentException;
    using InvalidOperationException = System.InvalidOperationException;
    using Thread = System.Threading.Thread;
    using TraceEventType = System.Diagnostics.TraceEventType;
    using Elnovex.Uhf.Driver.Communication;
    
    /// <summary>
    /// Implements the <see cref="ScanPresentationModel"/> type.
    /// </summary>
    public class ScanPresentationModel : INotifyPropertyChanged
    {
        #region Data members
        
        /// <summary>
        /// Used in the constructor to subscribe to scan, controller and connection events, and by
        /// the handlers to publish status, LED, results-cleared and tag-selected messages.
        /// </summary>
        private readonly IEventAggregator EventAggregator_obj;
        private readonly IConfigurationService ConfigurationService_obj;
        /// <summary>
        /// Receives the start and stop calls; scan results are not returned from these calls but
        /// arrive later through ScanCompletedEvent, which OnScanCompleted handles.
        /// </summary>
        private readonly Scanner Scanner_obj;
        /// <summary>
        /// Creates a fresh TagDataPresentationModel for every incoming TagData record;
        /// UpdateTagPresenters then either merges it into an existing row or adds it to Tags_List.
        /// </summary>
        private readonly Factory<TagDataPresentationModel> TagDataPresentationModelFactory_obj;
        /// <summary>
        /// One result list per ScanTargetEnum value. SetScanTarget points Tags_List at one of them,
        /// so switching target shows a different list, and Clear empties all four.
        /// </summary>
        private readonly BindingList<TagDataPresentationModel> Tags_Epc_List_obj = new BindingList<TagDataPresentationModel>();
        private  BindingList<TagDataPresentationModel> Tags_TID_List_obj = new BindingList<TagDataPresentationModel>();
        private  BindingList<TagDataPresentationModel> Tags_EpcUser_List_obj = new BindingList<TagDataPresentationModel>();
        private  BindingList<TagDataPresentationModel> Tags_EpcTid_List_obj = new BindingList<TagDataPresentationModel>();
  
        /// <summary>
        /// Used only by OnScanCompleted, to disconnect after an InvalidOperationException.
        /// </summary>
        private IControllerFactory ControllerFactory_obj;
        /// <summary>
        /// Current scan mode, written only by the IsSingle, IsRepeated and
        /// IsAsynchronousScanSelected setters. StartScan, StopScan and the result and LED handlers
        /// read it to choose their branch.
        /// </summary>
        private ScanTypeEnum ScanType_obj;
        /// <summary>
        /// Number of single or repeated scan results processed since the last reset.
        /// UpdateTagPresenters increments it once per result and stamps rows with it to tell which
        /// rows were seen in the latest cycle. Clear resets it to 0 only when the active list had
        /// rows.
        /// </summary>
        private int Cycles_i = 0;
        /// <summary>
        /// Set by StopScan while an asynchronous scan is being stopped, and cleared by StartScan
        /// and by the error path of OnScanCompleted. An error arriving in between is therefore
        /// reported with the stopping-failed text instead of the scan-failed text.
        /// </summary>
        private bool IsAsyncCommandStopping_bln = false;
        private bool _isScanning = false;
        /// <summary>
        /// Each locked flag has its own lock object. The setters hold it only for the field write
        /// and do tracing and dependent updates outside it.
        /// </summary>
        private readonly object Lock_IsScanning = new object();
        private readonly object Lock_IsScanSettingEnabled = new object();
        private bool _isScanSettingEnabled = true;
        private bool _isConnected = false;
        private readonly object Lock_IsConnected = new object();
        private bool _isTidEnabled = false;
        private readonly object Lock_IsTidEnabled = new object();
        private bool _isEpcUserEnabled = false;
        private readonly object Lock_IsEpcUserEnabled = new object();
        private bool _isEpcTidEnabled = false;
        private readonly object Lock_IsEpcTidEnabled = new object();
        private bool _isBisU61xxASync = false;
        private bool _isEpcStandardConformantVisible = true;
        private ScanTargetEnum _scanTarget_en = ScanTargetEnum.Epc;
        private bool _doUseLoopFilter = false;
        /// <summary>
        /// Static, so this lock is shared by all instances, unlike the per-instance locks above.
        /// </summary>
        private static object Lock_LogToFileEnabled = new object();
        private bool _isLogToFileEnabled = false;
        #endregion
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanPresentationModel"/> type.
        /// Hereby the events upon we should react are connected with the event-aggregator.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="configurationService">The configuration service.</param>
        /// <param name="scanner">The scanner.</param>
        /// <param name="tagDataPresentationModelFactory">The tag data presentation model factory.</param>
        /// <param name="controllerFactory">The controller factory.</param>
        public ScanPresentationModel(IEventAggregator eventAggregator,
                                     IConfigurationService configurationService,
                                     Scanner scanner,
                                     Factory<TagDataPresentationModel> tagDataPresentationModelFactory,
                                     IControllerFactory controllerFactory)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "ScanPresentationModel", "");

            this.EventAggregator_obj = eventAggregator;
            this.ConfigurationService_obj = configurationService;
            this.Scanner_obj = scanner;
            this.TagDataPresentationModelFactory_obj = tagDataPresentationModelFactory;
            this.ControllerFactory_obj = controllerFactory;

            // SubscriberAffinityThread makes the event aggregator run these handlers on the thread
            // that subscribed, here the one constructing the model, whichever thread publishes the
            // event.
            eventAggregator.GetEvent<ScanStartingEvent>().Subscribe(this.OnScanStarting, ThreadOption.SubscriberAffinityThread);
            eventAggregator.GetEvent<ScanCompletedEvent>().Subscribe(this.OnScanCompleted, ThreadOption.SubscriberAffinityThread);
            // PublisherThread runs this handler synchronously on whatever thread publishes the
            // controller-operation event, so the decision to stop a running scan is made inside
            // the publishing call.
            eventAggregator.GetEvent<ControllerOperationCalledEvent>().Subscribe(this.OnControllerOperationCalled, ThreadOption.PublisherThread);
            // The false argument keeps only a weak reference to this subscriber, so this
            // subscription does not by itself keep the model alive.
            eventAggregator.GetEvent<ConnectionStateChangedEvent>().Subscribe(this.OnConnectionStateChanged, ThreadOption.SubscriberAffinityThread, false);
             // The initial connection state comes from whether a controller exists yet; later
             // changes arrive through OnConnectionStateChanged.
             this.IsConnected = (Program.Controller != null);
            this.IsTidEnabled = true;

            // The target is set before the type because SetScanType moves a TID target back to EPC
            // when the asynchronous mode is chosen. SetScanType(Single) also recomputes
            // IsTidEnabled, which stays true here.
            SetScanTarget(ScanTargetEnum.Epc);
            SetScanType(ScanTypeEnum.Single);  

            this.IsEpcStandardConformant = true;
            // ScanPeriodInMs is a decimal, and StartScan converts it with Convert.ToInt32, which
            // rounds halves to even: 50.5 becomes 50 and 51.5 becomes 52.
            this.ScanPeriodInMs = 50;

            this.UpdateScanButtonText();

            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "ScanPresentationModel", "");
        }
        #region Properties

        /// <summary>
        /// Derives the button label from the scanning flag. It runs from the constructor and on
        /// every IsScanning write, so the label follows each start and stop.
        /// </summary>
        public void UpdateScanButtonText()
        {
            try
            {
                // Any exception while assigning the label is only traced as a warning, and the
                // label keeps its previous text.
                this.ScanButtonText_str = this._isScanning ? Resources.StopScanButtonLabel : Resources.StartScanButtonLabel;
            }
            catch (Exception e)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "ScanPresentationModel", "IsScanning", "", e.Message);
            }
        }

        /// <summary>
        /// Gets or sets the text 'Scan Button' of the currently selected language.
        /// </summary>
        /// <value>The scan button text.</value>
        public virtual string ScanButtonText_str
        {
            get;
            set;
        }

        /// <summary>
        /// Gets whether a scan operation is active.
        /// </summary>
        /// <value>
        /// <c>true</c> if scan is in progress; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsScanning
        {
            get
            {
                lock (this.Lock_IsScanning)
                {
                    return this._isScanning;
                }
            }

            // Writing this flag also sets IsScanSettingEnabled to the opposite value and refreshes
            // the button label. True disables the settings and shows the stop label; false
            // re-enables them and shows the start label.
            set
            {
                lock (this.Lock_IsScanning)
                {
                    this._isScanning = value;
                }
                Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "IsScanning", "", value.ToString());
                IsScanSettingEnabled = !value;
                UpdateScanButtonText();
            }
        }

        /// <summary>
        /// Gets whether the scan-settings are enabled.
        /// When a scan operation is active and the settings are enabled, the settings cannot be changed anymore.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is scan setting enabled]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsScanSettingEnabled
        {
            get
            {
                lock (this.Lock_IsScanSettingEnabled)
                {
                    return this._isScanSettingEnabled;
                }
            }

            set
            {
                lock (this.Lock_IsScanSettingEnabled)
                {
                    this._isScanSettingEnabled = value;
                }
                Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "IsScanSettingEnabled", "", value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="UhfManager.Utility.Controller"/> is connected.
        /// </summary>
        /// <value><c>true</c> if connected; otherwise, <c>false</c>.</value>
        public virtual bool IsConnected
        {
            get
            {
                lock (this.Lock_IsConnected)
                {
                    return this._isConnected;
                }
            }

            // Only stores and traces the value; in this class the constructor and
            // OnConnectionStateChanged are the writers.
            set
            {
                lock (this.Lock_IsConnected)
                {
                    this._isConnected = value;
                }
                Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "IsConnected", "", value.ToString());
            }
        }

        /// <summary>
        /// Gets whether the TID is enabled or not.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public virtual bool IsTidEnabled
        {
            get
            {
                lock (this.Lock_IsTidEnabled)
                {
                    return this._isTidEnabled;
                }
            }

            // SetScanType writes this as the inverse of the asynchronous selection, so the
            // TID-only option is enabled only for single and repeated scans.
            set
            {
                lock (this.Lock_IsTidEnabled)
                {
                    this._isTidEnabled = value;
                }
                Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "IsTidEnabled", "", value.ToString());
            }
        }

        /// <summary>
        /// Gets whether the EPC/User scan is enabled or not
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public virtual bool IsEpcUserEnabled
        {
            get
            {
                lock (this.Lock_IsEpcUserEnabled)
                {
                    return this._isEpcUserEnabled;
                }
            }

            set
            {
                lock (this.Lock_IsEpcUserEnabled)
                {
                    this._isEpcUserEnabled = value;
                }
                Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "IsEpcUserEnabled", "", value.ToString());
            }
        }

        /// <summary>
        /// Gets whether the EPC/TID scan is enabled or not
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public virtual bool IsEpcTidEnabled
        {
            get
            {
                lock (this.Lock_IsEpcTidEnabled)
                {
                    return this._isEpcTidEnabled;
                }
            }

            set
            {
                lock (this.Lock_IsEpcTidEnabled)
                {
                    this._isEpcTidEnabled = value;
                }
                Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "IsEpcTidEnabled", "", value.ToString());

            }
        }

        /// <summary>
        /// Gets or sets whether the Bis U6xxx scanner is connected in async mode
        /// When set, the antenna-index is hidden.
        /// </summary>
        public virtual bool IsBisU61xxASync
        {
            get
            {
                return this._isBisU61xxASync;
            }

            // Antenna-index visibility is derived here: true hides the index, false shows it.
            set
            {
                this._isBisU61xxASync = value;
                this.IsAntIndexVisible = !this._isBisU61xxASync;
           }
        }

        /// <summary>
        /// Gets or sets whether the antenna-index is visible
        /// </summary>
        public virtual bool IsAntIndexVisible
        {
            get;
            set;
        }

        public ScanTargetEnum ScanTarget_en
        {
            get { return this._scanTarget_en; }
            // The guard skips equal values. Assigning the target through this setter alone does
            // not repoint Tags_List; SetScanTarget does that.
            set
            {
                if (value == this._scanTarget_en)
                    return;

                this._scanTarget_en = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the RSSI value is displayed in addition to the other tag data values
        /// </summary>
        public virtual bool IsRSSI_Available
        {
            // Computed from the global protocol type on each read, so it follows the connected
            // device rather than any assignment.
            get
            {
                return Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007;
            }
            set { 
                
                // do nothing !!! read only parameter 
            }
        }

        /// <summary>
        /// Gets or sets whether the single scan mode is selected.
        /// </summary>
        public virtual bool IsSingleScanSelected
        {
            get
            {
                return this.ScanType_obj == ScanTypeEnum.Single;
            }

            // Only a true value selects the mode; writing false leaves ScanType_obj untouched. A
            // bound group of three options therefore changes the mode only through the option
            // being checked.
            set
            {
                if (value)
                {
                    this.ScanType_obj = ScanTypeEnum.Single;
                }

                Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "IsSingleScanSelected", "", value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets whether the repeated scan mode is selected.
        /// </summary>
        public virtual bool IsRepeatedScanSelected
        {
            get
            {
                return this.ScanType_obj == ScanTypeEnum.Repeated;
            }

            set
            {
                if (value)
                {
                    this.ScanType_obj = ScanTypeEnum.Repeated;
                }
                Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "IsRepeatedScanSelected", "", value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets whether the UseLoopFilter is enabled
        /// </summary>
        public virtual bool IsLoopFilterEnabled
        {
            // SetScanType and OnConnectionStateChanged clear this for the UHF_IOL protocol and set
            // it for the other protocols.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the asynchronous scan mode is selected.
        /// </summary>
        /// <value><c>true</c> if this instance is asynchronous scan selected; otherwise, <c>false</c>.</value>
        public virtual bool IsAsynchronousScanSelected
        {
            get
            {
                return this.ScanType_obj == ScanTypeEnum.Asynchronous;
            }

            set
            {
                if(value)
                {
                     this.ScanType_obj = ScanTypeEnum.Asynchronous;
                }
                Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "IsAsynchronousScanSelected", "", value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets whether the asynchronous scan mode can be selected.
        /// </summary>
        /// <value><c>true</c> if the asynchronous scan can be selected; otherwise, <c>false</c>.</value>
        public virtual bool IsAsynchronousScanEnabled
        {
            // Set only in OnConnectionStateChanged, per protocol type: true for UHF_Legacy and
            // BIS_U_61xx_007, false for BIS_V_007 and UHF_IOL.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the UseLoopFilter is used or not
        /// </summary>
        /// <value><c>true</c> if used; otherwise, <c>false</c>.</value>
        public virtual bool DoUseLoopFilter
        {
            // Read by UpdateUseFilt_AtStart, which sends it to the controller for BIS_U_61xx_007
            // and forces it to false in single scan mode.
            get
            {
                return this._doUseLoopFilter;
            }
            set
            {
                this._doUseLoopFilter = value;
            }

        }

   
        /// <summary>
        /// Gets or sets the scan period (in msec).
        /// </summary>
        public virtual decimal ScanPeriodInMs
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the <see cref="IsEpcStandardConformant"/> checkbox is visible.
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        public virtual bool IsEpcStandardConformantVisible
        {
            get
            {
                return this._isEpcStandardConformantVisible;
            }

            set
            {
                this._isEpcStandardConformantVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a EPC should be standard conform? 
        /// </summary>
        /// <value>
        /// /// <c>true</c> if EPC should be standard conform; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsEpcStandardConformant
        {
            // StartScan combines this with the target. For the three EPC-containing targets,
            // exactly one of the standard and non-standard EPC flags passed to the scanner is
            // true; for a TID-only target both are false.
            get;
            set;
        }

        /// <summary>
        /// Points at one of the four per-target lists chosen by SetScanTarget. Result merging, the
        /// LED logic, the status count and Clear all work through this reference.
        /// </summary>
        public virtual BindingList<TagDataPresentationModel> Tags_List
        {
            get;
            set;
        }

        public virtual bool IsLogToFileEnabled
        {
            get
            {
                lock (ScanPresentationModel.Lock_LogToFileEnabled)
                {
                    return this._isLogToFileEnabled;
                }
            }

            // SetLogFile runs on every write, even when the value is unchanged, so setting true
            // twice asks Program to initialise the scan log twice.
            set
            {
                bool onofff = value;
                lock (ScanPresentationModel.Lock_LogToFileEnabled)
                {
                    this._isLogToFileEnabled = onofff;
                }
                Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "IsLogToFileEnabled", "", value.ToString());
                SetLogFile(onofff);
            }
        }
 
        /// <summary>
        /// Opens or closes the scan log through Program. A failure is only published as a status
        /// failure; the flag already stored by IsLogToFileEnabled keeps the new value.
        /// </summary>
        private void SetLogFile(bool onoff)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "SetLogFile", "");
            try
            {
                if (onoff)
                {
                    Program.Init_ScanToFile();
                }
                else
                {
                    Program.Close_ScanToFile();
                }
            }
            catch (Exception e)
            {
                string localizedMessage = "Set log file has failed!\n{" + e.Message + "}";
                this.EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(
                    new StatusChangeEventArgs(localizedMessage, StatusMessageTypeEnum.Failure));
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "SetLogFile", "");
        }


        #endregion
        /// <summary>
        /// Stores the target and repoints Tags_List at that target's list. A value outside the four
        /// handled cases changes the stored target but leaves Tags_List as it was.
        /// </summary>
        public void SetScanTarget(ScanTargetEnum tmp_en)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "SetScanTarget", "");
            Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "SetScanTarget", "", "target: " + tmp_en.ToString());

            this.ScanTarget_en = tmp_en;
            switch (tmp_en)
            {
                case ScanTargetEnum.Epc:
                    this.Tags_List = this.Tags_Epc_List_obj;
                    break;

                case ScanTargetEnum.Tid:
                    this.Tags_List = this.Tags_TID_List_obj;
                    break;

                case ScanTargetEnum.EpcUser:
                    this.Tags_List = this.Tags_EpcUser_List_obj;
                    break;

                case ScanTargetEnum.EpcTid:
                    this.Tags_List = this.Tags_EpcTid_List_obj;
                    break;
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "SetScanTarget", "");
        }

        /// <summary>
        /// select the scan type and update the approproate presenter
        /// </summary>
        /// <param name="type"></param>
        public void SetScanType(ScanTypeEnum type)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "SetScanType", "");
            Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "SetScanType", "", "type: " + type.ToString());

            // All three setters are called, but each changes ScanType_obj only when passed true,
            // so for the three known types exactly the matching one takes effect.
            IsSingleScanSelected = type == ScanTypeEnum.Single;
            IsRepeatedScanSelected = type == ScanTypeEnum.Repeated;
            IsAsynchronousScanSelected = type == ScanTypeEnum.Asynchronous;
            // in NTF-mode no loopFilter can be used!!!
            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // The loop filter is unavailable for UHF_IOL and available for every other
                // protocol, whatever scan type is chosen.
                IsLoopFilterEnabled = false;
            }
            else
            {
                IsLoopFilterEnabled = true;
            }
            if (true == IsAsynchronousScanSelected)
            {
                // The TID target cannot be combined with asynchronous mode (see the next line). An
                // asynchronous selection with a TID target falls back to EPC, which also swaps
                // Tags_List to the EPC list.
                if (ScanTarget_en == ScanTargetEnum.Tid)
                {
                    this.SetScanTarget(ScanTargetEnum.Epc);
                }
            }
            // Disables the TID option while asynchronous mode is selected and enables it for
            // single and repeated scans.
            IsTidEnabled = !IsAsynchronousScanSelected;

            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "SetScanType", "");
        }
        /// <summary>
        /// Start scan operation.
        /// </summary>
        public void StartScan()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "StartScan", "");

            // On BIS_V_007 with no head selected, the start is abandoned before anything is
            // cleared; CheckHead has already published the failure text.
            if (!CheckHead())
                return;
            try
            {
                // Removes the previous scan's results and resets the cycle counter, so merging and
                // absence counting start from scratch.
                Clear();

                // With stand-by mode off the status says the scan has started; otherwise a
                // preparing message is shown.
                if (this.ConfigurationService_obj.UhfManagerSettings.StandByMode == StandByModeEnum.Off)
                {
                    this.EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new
                        StatusChangeEventArgs(Resources.ScanStarted, StatusMessageTypeEnum.Success));
                }
                else
                {
                    this.EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new
                        StatusChangeEventArgs(Resources.PrepareToScan, StatusMessageTypeEnum.Success));
                }

                // Example mapping: EpcTid with IsEpcStandardConformant true gives standard EPC
                // true, non-standard EPC false, TID true and user false. Tid alone gives only TID
                // true. EpcUser gives one EPC flag plus user true.
                bool isEpcScan = (ScanTarget_en == ScanTargetEnum.Epc) || (ScanTarget_en == ScanTargetEnum.EpcTid) || (ScanTarget_en == ScanTargetEnum.EpcUser);

                bool isEpcStandardConformant = this.IsEpcStandardConformant && isEpcScan;
                bool isEpcNonstandardConformant = (!this.IsEpcStandardConformant) && isEpcScan;

                bool isTidScan = (ScanTarget_en == ScanTargetEnum.Tid) || (ScanTarget_en == ScanTargetEnum.EpcTid);
                bool isUserScan = ScanTarget_en == ScanTargetEnum.EpcUser;

                switch (this.ScanType_obj)
                {
                    case ScanTypeEnum.Single:
                        {
                            this.Scanner_obj.StartSingleScan(isEpcStandardConformant, isEpcNonstandardConformant, isTidScan, isUserScan);
                            break;
                        }

                    case ScanTypeEnum.Repeated:
                        {
                                // The repeated scan also receives the period, rounded from the
                                // decimal property to whole milliseconds.
                                this.Scanner_obj.StartRepeatedScan(isEpcStandardConformant, isEpcNonstandardConformant, isTidScan, isUserScan, Convert.ToInt32(this.ScanPeriodInMs));
                            break;
                        }
                    case ScanTypeEnum.Asynchronous:
                        {
                            this.Scanner_obj.StartAsyncScan(isEpcStandardConformant, isEpcNonstandardConformant, isTidScan, isUserScan);
                            break;
                        }
                    default:
                        {
                            // An unknown scan type throws here, and the catch below reports it
                            // like any other start failure.
                            throw new InvalidEnumArgumentException();
                        }
                }
            }
            catch (Exception e)
            {
                // On any start failure the status shows the scan-failed text with the exception
                // message. The method returns before IsScanning is set, so the view stays in the
                // not-scanning state.
                Program.TraceMessDateTime(TraceEventType.Warning, "ScanPresentationModel", "StartScan", "", e.Message);
                this.EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(
                    new StatusChangeEventArgs(Resources.ScanFailed + "\n{" + e.Message + "}",
                                              StatusMessageTypeEnum.Failure));
                Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "StartScan", "");
                return;
            }
            // Reached only when starting succeeded, so the model reports scanning only for a
            // started scan.
            this.IsAsyncCommandStopping_bln = false;
            this.IsScanning = true;

            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "StartScan", "");
        }

        /// <summary>
        /// Stop scan operation.
        /// </summary>
        public void StopScan()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "StopScan", "");
            // Holds the mode-specific prefix for the failure message. It stays empty if the
            // failure happens before a branch assigns it, as for an unknown scan type.
            string localizedMessage = "";
            // Stopping also needs a selected head on BIS_V_007; otherwise nothing is sent to the
            // scanner and IsScanning keeps its value.
            if (!CheckHead())
                return;
            try
            {
                switch (this.ScanType_obj)
                {
                    case ScanTypeEnum.Single:
                    case ScanTypeEnum.Repeated:
                        {
                            localizedMessage = Resources.ScanFailed;
                            // Synchronous scans are stopped and marked not scanning right away; if
                            // StopSynchronousScan throws, the flag is not cleared.
                            this.Scanner_obj.StopSynchronousScan();
                            this.IsScanning = false;
                            break;
                        }
                    case ScanTypeEnum.Asynchronous:
                        {
                            // Set before the stop call, so that OnScanCompleted reports an error
                            // completion arriving during the stop with the stopping-failed text.
                            this.IsAsyncCommandStopping_bln = true;
                            localizedMessage = Resources.StoppingAsyncScanFailed;
                            this.Scanner_obj.StopAsynchronousScan();
                            // Only BIS_U_61xx_007 clears the flag immediately. For other protocols
                            // IsScanning stays true until a cancelled completion, or one of the
                            // error branches in OnScanCompleted, clears it.
                            if(Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                            {
                                this.IsScanning = false;
                            }
                            break;
                        }
                    default:
                        {
                            throw new InvalidEnumArgumentException();
                        }
                }
            }
            catch (Exception e)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "ScanPresentationModel", "StopScan", "", e.Message);
                // Failures go to the status line and are not rethrown, so callers such as
                // SelectTagForReading carry on after a failed stop.
                this.EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(
                    new StatusChangeEventArgs(localizedMessage + "Stop Scan failed!\n{" + e.Message + "}",
                                              StatusMessageTypeEnum.Failure));
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "StopScan", "");
        }

        /// <summary>
        /// Sends the loop-filter choice to the controller, for BIS_U_61xx_007 only. In single mode
        /// false is sent, and DoUseLoopFilter stays false afterwards.
        /// </summary>
        public void UpdateUseFilt_AtStart()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "UpdateUseFilt_AtStart", "");
            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                if (this.ScanType_obj == ScanTypeEnum.Single)
                {
                    this.DoUseLoopFilter = false;
                }
                Program.Controller.SetParam_UseLoopFilter(this.DoUseLoopFilter);//LoopFilter
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "UpdateUseFilt_AtStart", "");
        }

        /// <summary>
        /// Counterpart for the end of a scan: for BIS_U_61xx_007 it switches the controller's loop
        /// filter off, whatever DoUseLoopFilter holds.
        /// </summary>
        public void UpdateUseFilt_AtStop()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "UpdateUseFilt_AtStop", "");
            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                Program.Controller.SetParam_UseLoopFilter(false);//LoopFilter
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "UpdateUseFilt_AtStop", "");
        }

        /// <summary>
        /// Stops any scan first, then publishes the tag data type and id for the reading view.
        /// StopScan runs its own CheckHead, so the head check and its status message happen twice.
        /// </summary>
        public void SelectTagForReading(TagDataTypeEnum tagDataType, string id)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "SelectTagForReading", "");
            Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "SelectTagForReading", "",
                "tagDataType: " + tagDataType.ToString() + ", id: " + id);
            if (!CheckHead())
                return;
            this.StopScan();
            this.EventAggregator_obj.GetEvent<TagSelectedForReadingEvent>().Publish(new TagSelectedForReadingEventArgs(
                tagDataType, id));

            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "SelectTagForReading", "");
        }

        /// <summary>
        /// Called when the background worker is started... all GUI elements are disabled
        /// </summary>
        /// <param name="payload">The payload.</param>
        private void OnScanStarting(object payload)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "OnScanStarting", "");

            // The tag-operating LED is blue for BIS_U_61xx_007 and yellow for other protocols;
            // UpdateLedsOnScanCompleted uses the same colours to switch it off.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(
                    new LedChangeEventArgs(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.On));
            }
            else
            {
                this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(
                    new LedChangeEventArgs(LedTypeEnum.TagOperating, LedColorEnum.Yellow, LedStatusEnum.On));
            }
            // RxD and TxD are lit when a scan starts and switched off in UpdateLedsOnScanCompleted
            // after each result.
            this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(
                new LedChangeEventArgs(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.On));
            this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(
                new LedChangeEventArgs(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.On));

            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "OnScanStarting", "");
        }

        /// <summary>
        /// Called n RFID-Read has been processed
        /// </summary>
        /// <param name="e"></param>
        private void OnScanCompleted(ScanCompletedEventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "OnScanCompleted", "");

            var statusChangeEvent = this.EventAggregator_obj.GetEvent<StatusChangeEvent>();

            string localizedMessage = "";
            // Error handling comes first. A result without an error that is not cancelled goes
            // straight to tag merging in the last branch.
            if (e.Error != null)
            {
                string exceptionMessage = "";

                var protocolException = e.Error as ElnovexProtocolException;
                var invalidOperationException = e.Error as InvalidOperationException;
                // On an InvalidOperationException the scan is stopped and the controller
                // disconnected. Its message and the row ageing are handled further down.
                if (invalidOperationException != null)
                {
                    this.StopScan();
                    this.ControllerFactory_obj.Disconnect();
                }
                if (protocolException != null)
                {
                    exceptionMessage = Resources.ScanFailed + "\n{" + protocolException.Message + "}";

                    // A protocol error ends an asynchronous scan. The one-second sleep blocks the
                    // handler's thread before the status and LEDs are updated.
                    if(this.ScanType_obj == ScanTypeEnum.Asynchronous)
                    {
                        this.IsScanning = false;
                        Thread.Sleep(1000);
                    }

                    if (this.ScanType_obj == ScanTypeEnum.Repeated)
                    {
                        // A protocol error stops a repeated scan, except when the error code is
                        // the character '1'; then the repeated scan keeps running.
                        if (protocolException.ErrorCode != '1')
                        {
                            this.Scanner_obj.StopSynchronousScan();
                            this.IsScanning = false;
                        }
                    }
                }
                else
                {
                    // For errors other than protocol errors, the text depends on whether an
                    // asynchronous stop was in progress.
                    exceptionMessage = (this.IsAsyncCommandStopping_bln ? Resources.StoppingAsyncScanFailed : Resources.ScanFailed)
                                       + "\n{" + e.Error.Message + "}";
                }
                this.IsAsyncCommandStopping_bln = false;

                // Protocol errors whose code is not '1' are published as failures. A protocol
                // error with code '1' falls through to the result branch below.
                if ((protocolException != null) && (protocolException.ErrorCode != '1'))
                {
                    statusChangeEvent.Publish(new StatusChangeEventArgs(exceptionMessage, StatusMessageTypeEnum.Failure));
                } 
                else if (e.Error is InvalidOperationException && e.Error.Message != null)
                {
                    // For an InvalidOperationException only the exception text, in braces, is
                    // published.
                    exceptionMessage = "\n{" + e.Error.Message + "}";
                    statusChangeEvent.Publish(new StatusChangeEventArgs(exceptionMessage, StatusMessageTypeEnum.Failure));
                   
                    // Every row gets AbsentPeriods 8, so none counts as present in the
                    // repeated-mode LED check, which looks for 0.
                    for (int index = 0; index < this.Tags_List.Count; index++)
                    {
                        this.Tags_List[index].AbsentPeriods = 8;
                    }
                }
                else if (!e.Cancelled)
                {
                    // Remaining errors that are not cancellations, including a protocol error with
                    // code '1', still deliver their tag data: rows are merged and a success status
                    // with the row count is published.
                    this.UpdateTagPresenters(e.Direction, e.TagData);
                    localizedMessage = string.Format(CultureInfo.CurrentCulture, Resources.ScanResult, Tags_List.Count);
                    statusChangeEvent.Publish(
                        new StatusChangeEventArgs(localizedMessage, StatusMessageTypeEnum.Success));
                }
               
            }
            else if (!e.Cancelled)
            {
                // Normal completion: merges the received tags, then reports how many rows
                // Tags_List holds, which is a count of rows, not of reads.
                this.UpdateTagPresenters(e.Direction, e.TagData);
                localizedMessage = string.Format(CultureInfo.CurrentCulture, Resources.ScanResult, Tags_List.Count);
                statusChangeEvent.Publish(
                    new StatusChangeEventArgs(localizedMessage, StatusMessageTypeEnum.Success));
            }
            
            // Single scans end after one result, and cancelled scans end too; a repeated scan
            // stays marked as scanning between results.
            if (e.Cancelled || this.IsSingleScanSelected)
            {
                this.IsScanning = false;
            }

            this.UpdateLedsOnScanCompleted();

            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "OnScanCompleted", "");
        }

        /// <summary>
        /// Sets the LEDs after each scan result. The tag-present LED depends on the mode. Single
        /// uses the row count. Repeated uses whether any row matched in the latest cycle.
        /// Asynchronous uses the row count while scanning and goes off once stopped.
        /// </summary>
        private void UpdateLedsOnScanCompleted()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "UpdateLedsOnScanCompleted", "");

            this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(new LedChangeEventArgs(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.Off));
            this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(new LedChangeEventArgs(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.Off));

            // The tag-operating LED goes off unless an asynchronous scan is still running.
            if (!this.IsScanning || !this.IsAsynchronousScanSelected)
            {
                if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                {
                    this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(
                        new LedChangeEventArgs(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.Off));
                }
                else
                {
                    this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(
                        new LedChangeEventArgs(LedTypeEnum.TagOperating, LedColorEnum.Yellow, LedStatusEnum.Off));
                }
            }

            // FollowUpTime is scaled by 1000 for the LED duration, so 3 gives 3000. A value of 0
            // is replaced by 1000, so the LED still gets a duration.
            int updateInterval = this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.FollowUpTime * 1000;
            if (updateInterval == 0)
            {
                updateInterval = 1000;
            }

            if (this.IsSingleScanSelected)
            {
                if (this.Tags_List.Count > 0)
                {
                    this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(
                        new LedChangeEventArgs(LedTypeEnum.TagPresent, LedColorEnum.Yellow, LedStatusEnum.On, updateInterval));

                }
                else
                {
                    this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(
                        new LedChangeEventArgs(LedTypeEnum.TagPresent, LedColorEnum.Yellow, LedStatusEnum.Blinking, updateInterval));

                }
            }
            else if (this.IsRepeatedScanSelected)
            {
                // AbsentPeriods 0 means the row matched in the most recent cycle; rows seen only
                // in earlier cycles have a positive count.
                if (this.Tags_List.Any(tagDataPM => tagDataPM.AbsentPeriods == 0))
                {
                    this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(
                        new LedChangeEventArgs(LedTypeEnum.TagPresent, LedColorEnum.Yellow, LedStatusEnum.On, updateInterval));
                }
                else
                {
                    this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(
                        new LedChangeEventArgs(LedTypeEnum.TagPresent, LedColorEnum.Yellow, LedStatusEnum.Blinking, updateInterval));
                }
            }
            else if (this.IsAsynchronousScanSelected)
            {
                // Asynchronous LED messages carry no duration. Once the scan has stopped, the
                // tag-present LED is turned off.
                if (this.IsScanning)
                {
                    if (this.Tags_List.Count > 0)
                    {
                        this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(
                            new LedChangeEventArgs(LedTypeEnum.TagPresent, LedColorEnum.Yellow, LedStatusEnum.On));
                    }
                    else
                    {
                        this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(
                            new LedChangeEventArgs(LedTypeEnum.TagPresent, LedColorEnum.Yellow, LedStatusEnum.Blinking));
                    }
                }
                else
                {
                    this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(
                        new LedChangeEventArgs(LedTypeEnum.TagPresent, LedColorEnum.Yellow, LedStatusEnum.Off));
                }
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "UpdateLedsOnScanCompleted", "");
        }

        /// <summary>
        /// Called when a controller operation is invoked; stops a running scan that the operation would interfere with.
        /// </summary>
        /// <param name="methodName"></param>
        private void OnControllerOperationCalled(string methodName)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "OnControllerOperationCalled", "");
            Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "OnControllerOperationCalled", "", "methodName: " + methodName);

            // Stops the scan in two cases. First, an asynchronous scan is running and the
            // operation is anything but ScanAsyncCancel. Second, repeated mode is selected and the
            // operation is neither Scan nor ReadInputStates; this case does not check IsScanning.
            // ReflectionHelper takes the method names from lambdas that call those methods.
            if ((this.IsScanning && this.IsAsynchronousScanSelected && (methodName != ReflectionHelper.MethodOf<Action<IController>>(controller => controller.ScanAsyncCancel()).Name)) ||
                (this.IsRepeatedScanSelected && ((methodName != ReflectionHelper.MethodOf<Action<IController>>(controller => controller.Scan(true, true, true, true)).Name) &&
                                                        (methodName != "ReadInputStates"))))
            {
                this.StopScan();
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "OnControllerOperationCalled", "");
        }

        /// <summary>
        /// Merges one batch of received tags into Tags_List. For single and repeated scans, a read
        /// matches a row with equal EPC, TID and user data, plus equal antennas when filtering is
        /// off. For asynchronous scans, arrivals add rows and departures remove them.
        /// </summary>
        private void UpdateTagPresenters(DirectionEnum direction, System.Collections.ObjectModel.Collection<TagData> tag_list_in)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "OnControllerOperationCalled", "");
            Program.TraceMessDateTime(TraceEventType.Verbose, "ScanPresentationModel", "OnControllerOperationCalled", "", "direction: " + direction.ToString() + ", Tags_List count: " + Tags_List.Count);

            bool new_tag;
            int ind;
            int pres;
            TagDataPresentationModel tag_dataPM_tmp;
            DateTime now = DateTime.Now;
            string now2 = "";

            if (IsSingleScanSelected || IsRepeatedScanSelected)
            {
                // Each processed result is a new cycle; rows stamped with an older cycle number
                // were not seen in this one.
                Cycles_i++;
                if (tag_list_in != null)
                {
                    foreach (TagData tag_data_tmp in tag_list_in)
                    {
                        tag_dataPM_tmp = this.TagDataPresentationModelFactory_obj.Create().Initialize(tag_data_tmp);

                        new_tag = true;
                        now2 = "";
                        // Log key: the EPC when it has more than two characters, otherwise the TID
                        // under the same rule, otherwise empty.
                        if (tag_dataPM_tmp.Epc.Length > 2)
                        {
                            now2 = tag_dataPM_tmp.Epc;
                        }
                        else if (tag_dataPM_tmp.Tid.Length > 2)
                        {
                            now2 = tag_dataPM_tmp.Tid;
                        }

                        for (pres = 0; pres < Tags_List.Count; pres++)
                        {
                            ind = 0;

                            ind += (tag_dataPM_tmp.Epc == Tags_List[pres].Epc) ? 0 : 1;
                            ind += (tag_dataPM_tmp.Tid == Tags_List[pres].Tid) ? 0 : 1;
                            ind += (tag_dataPM_tmp.UserData == Tags_List[pres].UserData) ? 0 : 1;
                            if (this.ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.IsFilteringOn == false)
                            {
                                ind += (tag_dataPM_tmp.GetAntennas() == Tags_List[pres].GetAntennas()) ? 0 : 1;
                            }
                            // A row already stamped with the current cycle cannot match, so a read
                            // only matches a row from an earlier cycle. Example: a row stamped 2,
                            // cycle 3, and two equal reads in the batch. The first read updates
                            // the row to 3; the second finds it stamped 3 and adds a new row.
                            ind += (Tags_List[pres].Cycles != Cycles_i) ? 0 : 1;

                            if (ind == 0)//no differences at all!!!
                            {
                                // On a match the row takes the new antennas and RSSI, its read
                                // count grows by one, its absence count restarts at 0, and it is
                                // stamped with the current cycle.
                                Tags_List[pres].SetAntennas(tag_dataPM_tmp.GetAntennas());
                                Tags_List[pres].AbsentPeriods = 0;
                                Tags_List[pres].Count += 1;
                                Tags_List[pres].Cycles = Cycles_i;
                                Tags_List[pres].LastSeen = now;
                                Tags_List[pres].RSSI =  tag_data_tmp.RSSI;
                                new_tag = false;

                                Program.AddRecordToScanLog(ScanToFile_RecordType_Enum.TagRow, tag_dataPM_tmp.WasDetectedByAntenna1,
                                                                                              tag_dataPM_tmp.WasDetectedByAntenna2,
                                                                                              tag_dataPM_tmp.WasDetectedByAntenna3,
                                                                                              tag_dataPM_tmp.WasDetectedByAntenna4,
                                                                                              now2, tag_data_tmp.RSSI, Tags_List[pres].Count, Tags_List[pres].Cycles);
                                break;
                            }
                        }

                        // Unmatched reads become new rows with count 1 and the current cycle
                        // stamp, and are logged with the same fields as matched ones.
                        if (new_tag)
                        {
                            tag_dataPM_tmp.AbsentPeriods = 0;
                            tag_dataPM_tmp.Count = 1;
                            tag_dataPM_tmp.Cycles = Cycles_i;
                            tag_dataPM_tmp.LastSeen = now;
                            Tags_List.Add(tag_dataPM_tmp);

                            Program.AddRecordToScanLog(ScanToFile_RecordType_Enum.TagRow, tag_dataPM_tmp.WasDetectedByAntenna1,
                                                                                          tag_dataPM_tmp.WasDetectedByAntenna2,
                                                                                          tag_dataPM_tmp.WasDetectedByAntenna3,
                                                                                          tag_dataPM_tmp.WasDetectedByAntenna4,
                                                                                          now2, tag_dataPM_tmp.RSSI, tag_dataPM_tmp.Count, tag_dataPM_tmp.Cycles);
                        }
                    }
                }

                if (Tags_List != null)
                {
                    // Ageing pass: each row not stamped in this cycle gets one more absent period
                    // and is then stamped, so it ages only once per cycle. Example: a row seen in
                    // cycle 4 and missing in cycles 5 and 6 has AbsentPeriods 2.
                    for (pres = Tags_List.Count - 1; pres >= 0; pres--)
                    {
                        tag_dataPM_tmp = Tags_List[pres];
                        if (tag_dataPM_tmp.Cycles < Cycles_i)
                        {
                            tag_dataPM_tmp.AbsentPeriods += 1;
                            tag_dataPM_tmp.Cycles = Cycles_i;
                        }
                    }
                }
            }
            else if (IsAsynchronousScanSelected)
            {
                // With no tag data there is nothing to change; this early return also skips the
                // closing trace.
                if (tag_list_in == null)
                {
                    return;
                }
                foreach (TagData tag_data_tmp in tag_list_in)
                {
                    // Each arriving tag is appended as a new row without a search for an equal
                    // one, and logged with whatever count and cycle the new model holds.
                    if (direction == DirectionEnum.Coming)//Arrived - nach INVENTORY_G2+
                    {
                        tag_dataPM_tmp = this.TagDataPresentationModelFactory_obj.Create().Initialize(tag_data_tmp);
                        Tags_List.Add(tag_dataPM_tmp);

                        now2 = "";
                        if (tag_dataPM_tmp.Epc.Length > 2)
                        {
                            now2 = tag_dataPM_tmp.Epc;
                        }
                        else if (tag_dataPM_tmp.Tid.Length > 2)
                        {
                            now2 = tag_dataPM_tmp.Tid;
                        }
                        Program.AddRecordToScanLog(ScanToFile_RecordType_Enum.TagRow, tag_dataPM_tmp.WasDetectedByAntenna1,
                                                                                      tag_dataPM_tmp.WasDetectedByAntenna2,
                                                                                      tag_dataPM_tmp.WasDetectedByAntenna3,
                                                                                      tag_dataPM_tmp.WasDetectedByAntenna4,
                                                                                      now2, tag_dataPM_tmp.RSSI, tag_dataPM_tmp.Count, tag_dataPM_tmp.Cycles);

                    }//Lost - nach INVENTORY_G2--
                    else
                    {//tag ist !lost! erkannt
                        bool exists = false;
                        // Walks backwards, so RemoveAt does not shift rows that are still to be
                        // visited.
                        for (pres = Tags_List.Count - 1; pres >= 0; pres--)//wegen remove
                        {
                            // Rows are compared with the EPC as formatted by
                            // BitConverter.ToString, i.e. hyphen-separated hex pairs such as
                            // "0A-1B", so a row's Epc must be in the same form to match.
                            if(Tags_List[pres].Epc == BitConverter.ToString(tag_data_tmp.GetEpc()))
                                {
                                //auch antenna
                                if (Tags_List[pres].GetAntennas() == tag_data_tmp.AntennaPort)
                                {
                                    // Among rows with equal EPC and antenna, the one with the
                                    // highest index is removed, and any earlier ones are
                                    // re-initialised from the departing tag's data.
                                    if (exists == false)
                                    {
                                        Tags_List.RemoveAt(pres);
                                        exists = true;
                                    }
                                    else
                                    {
                                        Tags_List[pres].Initialize(tag_data_tmp);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "OnControllerOperationCalled", "");
        }


        /// <summary>
        /// Clears the results presentors and event aggregators.
        /// </summary>
        private void Clear()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "Clear", "");
            // The cycle reset and the results-cleared event depend only on the active list: both
            // happen only when it had rows, otherwise Cycles_i keeps its value.
            if (this.Tags_List != null)
            {
                if (this.Tags_List.Count > 0)
                {
                    this.Cycles_i = 0;
                    this.Tags_List.Clear();
                    this.EventAggregator_obj.GetEvent<ScanResultsClearedEvent>().Publish(null);
                }
            }
            // Then every per-target list is emptied, including the active one already cleared
            // above, so switching target after a new scan does not show old results.
            if (Tags_Epc_List_obj != null)
            {
                if (Tags_Epc_List_obj.Count > 0)
                {
                    Tags_Epc_List_obj.Clear();
                }
            }
            if (Tags_TID_List_obj != null)
            {
                if (Tags_TID_List_obj.Count > 0)
                {
                    Tags_TID_List_obj.Clear();
                }
            }
            if (Tags_EpcUser_List_obj != null)
            {
                if (Tags_EpcUser_List_obj.Count > 0)
                {
                    Tags_EpcUser_List_obj.Clear();
                }
            }
            if (Tags_EpcTid_List_obj != null)
            {
                if (Tags_EpcTid_List_obj.Count > 0)
                {
                    Tags_EpcTid_List_obj.Clear();
                }
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "Clear", "");
        }

        /// <summary>
        /// Applies what the connected device supports. While no version information is available
        /// nothing happens, not even the IsConnected update.
        /// </summary>
        private void OnConnectionStateChanged(bool isConnected)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "OnConnectionStateChanged", "");

            if(this.ConfigurationService_obj.UhfVersionInfo == null)
            {
                return;
            }
            this.IsConnected = isConnected;

            if (isConnected)
            {
                // Legacy devices get every option. The other three branches select single scans,
                // force standard-conformant EPC, hide that checkbox and disable the EPC/User and
                // EPC/TID targets. Among them only BIS_U_61xx_007 keeps the asynchronous mode, and
                // only UHF_IOL loses the loop filter.
                if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
                {
                    this.IsAsynchronousScanEnabled = true;
                    this.IsEpcUserEnabled = true;
                    this.IsEpcTidEnabled = true;
                    this.IsEpcStandardConformantVisible = true;
                    this.IsLoopFilterEnabled = true;
                }
                else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
                {
                    // Selecting single here only sets ScanType_obj. SetScanType is not run, so the
                    // TID option and target adjustments it makes keep their previous state.
                    this.IsSingleScanSelected = true;
                    this.IsAsynchronousScanEnabled = false;
                    this.IsEpcUserEnabled = false;
                    this.IsEpcTidEnabled = false;
                    this.IsEpcStandardConformantVisible = false;
                    this.IsEpcStandardConformant = true;
                    this.IsLoopFilterEnabled = true;
                }
                else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                {
                    this.IsSingleScanSelected = true;
                    this.IsAsynchronousScanEnabled = true;
                    this.IsEpcUserEnabled = false;
                    this.IsEpcTidEnabled = false;
                    this.IsEpcStandardConformantVisible = false;
                    this.IsEpcStandardConformant = true;
                    this.IsLoopFilterEnabled = true;
                }
                else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
                {
                    this.IsSingleScanSelected = true;
                    this.IsAsynchronousScanEnabled = false;
                    this.IsEpcUserEnabled = false;
                    this.IsEpcTidEnabled = false;
                    this.IsEpcStandardConformantVisible = false;
                    this.IsEpcStandardConformant = true;
                    this.IsLoopFilterEnabled = false;
                }
                // Old results are dropped on every connect, including for protocol types the
                // branches above do not handle.
                Clear();
            }
            else
            {
                // On disconnect the model leaves the scanning state, which also re-enables the
                // settings and restores the start label.
                IsScanning = false;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "OnConnectionStateChanged", "");
        }


        /// <summary>
        /// Ckecks the head.
        /// </summary>
        /// <returns> if successfully this returns true.</returns>
        private bool CheckHead()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ScanPresentationModel", "CheckHead", "");
            bool returnValue = false;
            // On BIS_V_007 a head index below 0 means no head is chosen, and the operation is
            // refused with a select-head message.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007 && Program.Current_UHF_HeadIndex < 0)
            {
                this.EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new
                    StatusChangeEventArgs(Resources.MainWindow_SelectHead, StatusMessageTypeEnum.Failure));
                returnValue = false;
            }
            else
            {
                // Otherwise an empty success message is published. Every call publishes one, so
                // the caller's own status messages come after it.
                this.EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new
                    StatusChangeEventArgs("", StatusMessageTypeEnum.Success));
                returnValue = true;
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "ScanPresentationModel", "CheckHead", "");
            return returnValue;
        }

   
    }
}
