/*
 * Holds the editable device options for the options form and moves them between a Parameters
 * object, the application's default settings and the connected device. Load, save and load-default
 * events from the event aggregator copy values into and out of the properties. Send writes them to
 * the device through Program.Controller and Receive reads them back; each runs a protocol-specific
 * series of ParameterSet steps with a rising progress percentage and copies every value into the
 * configuration service's DeviceSettings. The environment setting is kept both as a slider
 * position 0–10 and as a read count, and the two setters keep each other in step. The constructor
 * chooses which groups the user may edit from the protocol type and login level, and Dispose(true)
 * removes the three event subscriptions.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Configuration;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Infrastructure;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Utility;
using Elnovex.Uhf.UhfManager.Properties;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    /// <summary>
    /// Send and Receive override the ParameterSet hooks and rely on its inherited SendParameter,
    /// ReceiveParameter, UI_Context and completion-raising members. The properties are virtual
    /// plain get/set values except where a setter derives another value (seconds to milliseconds,
    /// slider to read count, expert flag to tag-count flag).
    /// </summary>
    public class DeviceSettingsPresentationModel : ParameterSet, System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Starts true, so any protocol the constructor does not handle leaves the expert-level
        /// settings editable.
        /// </summary>
        private bool _isEnabled_Expert = true;

        /// <summary>
        /// The setter also copies the value into IsEnabled_NumOfTags, so code that needs the two
        /// flags to differ must set IsEnabled_NumOfTags after this property, never before.
        /// </summary>
        public virtual bool IsEnabled_Expert
        {
            get { return _isEnabled_Expert; }
            set
            {
                _isEnabled_Expert = value;
                IsEnabled_NumOfTags = _isEnabled_Expert;
            }
        }


        private bool _isEnabled_NumOfTags = true;

        /// <summary>
        /// Set directly only by the constructor for UHF_IOL; otherwise it follows every write to
        /// IsEnabled_Expert.
        /// </summary>
        public virtual bool IsEnabled_NumOfTags
        {
            get { return _isEnabled_NumOfTags; }
            set
            {
                _isEnabled_NumOfTags = value;
            }
        }


        private bool _isEnabled_Admin = true;

        /// <summary>
        /// In the BIS_U_61xx_007 branch of Send this flag decides whether the auto scan time is
        /// written and whether the progress step is 25 or 33.33 percent.
        /// </summary>
        public virtual bool IsEnabled_Admin
        {
            get { return _isEnabled_Admin; }
            set
            {
                _isEnabled_Admin = value;
            }
        }

        private bool _isEnabled_AutoScanTimeResolution = true;

        /// <summary>
        /// Receive sets this false when the device reports a negative scan-loop time and true when
        /// it reports a usable one.
        /// </summary>
        public virtual bool IsEnabled_AutoScanTimeResolution
        {
            get { return _isEnabled_AutoScanTimeResolution; }
            set
            {
                _isEnabled_AutoScanTimeResolution = value;
            }
        }

        /// <summary>
        /// Provides UhfVersionInfo (head list and communication standard) that the transfer code
        /// branches on, and the DeviceSettings that every send and receive step mirrors its value
        /// into.
        /// </summary>
        public readonly IConfigurationService ConfigurationService_obj;

        /// <summary>
        /// Kept so Dispose(true) can reach the same three events and unsubscribe the tokens below.
        /// </summary>
        private readonly IEventAggregator EventAggregator_obj;

        /// <summary>
        /// Each token is returned by Subscribe in the constructor and handed back to Unsubscribe in
        /// Dispose(true); the three tokens cover load, save and load-default respectively.
        /// </summary>
        private SubscriptionToken EventToken1_obj;

        private SubscriptionToken EventToken2_obj;

        private SubscriptionToken EventToken3_obj;

        /// <summary>
        /// Set by the first Dispose call of either kind; later calls then do nothing.
        /// </summary>
        private bool IsDisposed_bln;

        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Subscribes before the defaults are set, so each handler may run once construction
        /// completes. DevEnv_SlidePos and DevEnvReads_int are not set here and stay 0, and
        /// DevEnvReads_str stays null until a load or receive fills them.
        /// </summary>
        public DeviceSettingsPresentationModel(IConfigurationService configurationService, IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DeviceSettingsPresentationModel", "DeviceSettingsPresentationModel", "");

            ConfigurationService_obj = configurationService;
            EventAggregator_obj = eventAggregator;
            EventToken1_obj = eventAggregator.GetEvent<LoadSettingsEvent>().Subscribe(OnLoadSettings);
            EventToken2_obj = eventAggregator.GetEvent<SaveSettingsEvent>().Subscribe(OnSaveSettings);
            EventToken3_obj = eventAggregator.GetEvent<LoadDefaultSettingsEvent>().Subscribe(OnLoadDefaultSettings);

            // Setting AutoScanTime_sec to 0 also sets AutoScanTime_ms to 0 through its setter.
            FollowUpTime = 5;
            AutoScanTime_sec = 0.0M;
            AutoScanResolution = 50;
            ExpectedTagCount = 5;
            IsAutoSetupActive = true;
            // Enable flags depend on the protocol and, for BIS_U_61xx_007, on the login
            // level. Other protocol types keep every flag true.
            if (ENum_ProtocolType.BIS_U_61xx_007 == Program.Curr_ProtocolType)
            {
                // For BIS_U_61xx_007 only an admin login may edit admin items; admin and expert
                // logins may edit expert items, and setting IsEnabled_Expert here also sets
                // IsEnabled_NumOfTags to the same value.
                IsAutoSetupActive = false;
                IsEnabled_Admin = false;
                if (LoginLevelEnum.admin == Program.CurrentLoginLevel)
                {
                    IsEnabled_Admin = true;
                    IsEnabled_Expert = true;
                }
                else if (LoginLevelEnum.expert == Program.CurrentLoginLevel)
                {
                    IsEnabled_Expert = true;
                }
                else IsEnabled_Expert = false;
            }
            else if (ENum_ProtocolType.BIS_V_007 == Program.Curr_ProtocolType ||
                ENum_ProtocolType.UHF_Legacy == Program.Curr_ProtocolType)
            {
                // Both flags already start true; the assignments also push true into
                // IsEnabled_NumOfTags through the expert setter.
                IsEnabled_Admin = true;
                IsEnabled_Expert = true;
            }
            else if (ENum_ProtocolType.UHF_IOL == Program.Curr_ProtocolType)
            {
                IsEnabled_Admin = true;
                IsEnabled_Expert = true;
                // Has to come after the IsEnabled_Expert assignment above, which would otherwise
                // reset this flag to true.
                IsEnabled_NumOfTags = false;
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "DeviceSettingsPresentationModel", "DeviceSettingsPresentationModel", "");
        }

        /// <summary>
        /// Runs only if Dispose() was never called, since Dispose() suppresses finalization.
        /// Passing false only marks the object disposed; the aggregator subscriptions are not
        /// touched from the finalizer.
        /// </summary>
        ~DeviceSettingsPresentationModel()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DeviceSettingsPresentationModel", "~DeviceSettingsPresentationModel", "");
            Dispose(false);
            Program.TraceMessDateTime(TraceEventType.Stop, "DeviceSettingsPresentationModel", "~DeviceSettingsPresentationModel", "");
        }

        /// <summary>
        /// Unsubscribes from the three events and marks the object disposed; calling it again has
        /// no further effect because of the IsDisposed_bln guard.
        /// </summary>
        public void Dispose()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DeviceSettingsPresentationModel", "Dispose", "");
            Dispose(true);
            // After the explicit dispose the finalizer has nothing left to do, so the runtime is
            // told to skip it.
            GC.SuppressFinalize(this);
            Program.TraceMessDateTime(TraceEventType.Stop, "DeviceSettingsPresentationModel", "Dispose", "");
        }

        /// <summary>
        /// disposing is true from Dispose() and false from the finalizer; only the true path
        /// touches the event aggregator.
        /// </summary>
        private void Dispose(bool disposing)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DeviceSettingsPresentationModel", "Dispose", "", ("disposing: "+ disposing.ToString()));
            if (!IsDisposed_bln)
            {
                if (disposing)
                {
                    // Each event type is unsubscribed with the token its own Subscribe call
                    // returned in the constructor.
                    EventAggregator_obj.GetEvent<LoadSettingsEvent>().Unsubscribe(EventToken1_obj);
                    EventAggregator_obj.GetEvent<SaveSettingsEvent>().Unsubscribe(EventToken2_obj);
                    EventAggregator_obj.GetEvent<LoadDefaultSettingsEvent>().Unsubscribe(EventToken3_obj);
                }
                IsDisposed_bln = true;
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "DeviceSettingsPresentationModel", "Dispose", "", ("disposing: " + disposing.ToString()));
        }

        /// <summary>
        /// Backing store for AutoScanTime_sec; written only through that property so
        /// AutoScanTime_ms is derived on every change.
        /// </summary>
        private decimal _autoScanTime_sec;

        /// <summary>
        /// Sent to the device and saved as an int via Convert.ToInt32, which rounds half to even,
        /// so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public virtual decimal FollowUpTime
        {
            get;
            set;
        }

        /// <summary>
        /// The value shown to the user in seconds; every assignment recomputes AutoScanTime_ms,
        /// which is what OnSaveSettings and the Send steps store in the settings.
        /// </summary>
        public virtual decimal AutoScanTime_sec
        {
            get { return _autoScanTime_sec; }
            set
            {
                _autoScanTime_sec = value;
                // Example: 1.5 s gives 1500 ms; 0.0005 s gives 0.5, which rounds half to even to
                // 0. Values above about 2147483.647 s make Convert.ToInt32 throw
                // OverflowException.
                AutoScanTime_ms = Convert.ToInt32(_autoScanTime_sec * 1000M);
            }
        }

        /// <summary>
        /// Has its own setter; assigning it directly does not change AutoScanTime_sec, so the two
        /// stay consistent only when seconds are written.
        /// </summary>
        public virtual int AutoScanTime_ms
        {
            get;
            set;
        }

        /// <summary>
        /// Sent to the device divided by 10 with integer division and read back multiplied by 10,
        /// so 55 is sent as 5 and comes back as 50.
        /// </summary>
        public virtual int AutoScanResolution 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Decimal for the editor, converted with Convert.ToInt32 when saved or written; Receive
        /// sets it from the integer the device returns.
        /// </summary>
        public virtual decimal ExpectedTagCount
        {
            get;
            set;
        }

        /// <summary>
        /// Slider position for the environment setting; held as decimal but switched on after
        /// truncation to int.
        /// </summary>
        private decimal _devEnv__SlidePos;

        /// <summary>
        /// Maps a slider position 0–10 to a band of read counts and adjusts DevEnvReads_int into
        /// that band. Positions outside 0–10 match no case, so the read count stays as it was while
        /// the string is still refreshed.
        /// </summary>
        public virtual decimal DevEnv_SlidePos
        {
            get { return _devEnv__SlidePos; }
            set
            {
                // The equality guard ends the mutual updates with DevEnvReads_int, whose setter
                // assigns this property back.
                if (_devEnv__SlidePos == value) { return; }
                _devEnv__SlidePos = value;
                // The cast truncates, so 4.7 is treated as position 4.
                int tmp_i = (int)_devEnv__SlidePos;
                // Bands: 0→1, 1→2, 2→3, 3→4–5, 4→6–10, 5→11–20, 6→21–30, 7→31–50, 8→51–100,
                // 9→101–150, 10→151–255. A read count already inside the band is kept; otherwise
                // it snaps to the band's top value.
                switch (tmp_i)
                {
                    case 0:
                        if (DevEnvReads_int != 1)
                        {
                            DevEnvReads_int = 1;
                        }
                        break;
                    case 1:
                        if (DevEnvReads_int != 2)
                        {
                            DevEnvReads_int = 2;
                        }
                        break;
                    case 2:
                        if (DevEnvReads_int != 3)
                        {
                            DevEnvReads_int = 3;
                        }
                        break;
                    case 3:
                        // Example: moving to position 3 with 4 reads keeps 4; with 3 reads it sets
                        // 5, whose setter maps back to position 3 and stops at the guard above.
                        if ((DevEnvReads_int >= 4) && (DevEnvReads_int <= 5))
                        {
                            break;
                        }
                        else DevEnvReads_int = 5;
                        break;
                    case 4:
                        // Example: with 3 reads, position 4 sets the reads to 10; the read setter
                        // sets the slider back to 4 (already equal, returns) and the text to "10".
                        if ((DevEnvReads_int >= 6) && (DevEnvReads_int <= 10))
                        {
                            break;
                        }
                        else DevEnvReads_int = 10;
                        break;
                    case 5:
                        if ((DevEnvReads_int >= 11) && (DevEnvReads_int <= 20))
                        {
                            break;
                        }
                        else DevEnvReads_int = 20;
                        break;
                    case 6:
                        if ((DevEnvReads_int >= 21) && (DevEnvReads_int <= 30))
                        {
                            break;
                        }
                        else DevEnvReads_int = 30;
                        break;
                    case 7:
                        if ((DevEnvReads_int >= 31) && (DevEnvReads_int <= 50))
                        {
                            break;
                        }
                        else DevEnvReads_int = 50;
                        break;
                    case 8:
                        if ((DevEnvReads_int >= 51) && (DevEnvReads_int <= 100))
                        {
                            break;
                        }
                        else DevEnvReads_int = 100;
                        break;
                    case 9:
                        if ((DevEnvReads_int >= 101) && (DevEnvReads_int <= 150))
                        {
                            break;
                        }
                        else DevEnvReads_int = 150;
                        break;
                    case 10:
                        if ((DevEnvReads_int >= 151) && (DevEnvReads_int <= 255))
                        {
                            break;
                        }
                        else DevEnvReads_int = 255;
                        break;
                }
                // Keeps the text field in step; if the read count setter already set the same
                // text, the string guard makes this a no-op.
                DevEnvReads_str = DevEnvReads_int.ToString();
            }
        }

        private int _devEnvReads_int;

        /// <summary>
        /// Read count for the environment setting; BIS_V_007, BIS_U_61xx_007 and UHF_IOL write and
        /// read this value on the device, and the setter moves the slider to the band that contains
        /// it.
        /// </summary>
        public virtual int DevEnvReads_int
        {
            get 
            {
                return _devEnvReads_int;
            }
            set
            {
                // Guard against the slider and text setters calling back with the same value.
                if (_devEnvReads_int == value) return;
                _devEnvReads_int = value;
                // Inverse of the slider table: 1, 2 and 3 map to positions 0, 1 and 2, then each
                // range maps to the band that contains it, for example 8 maps to position 4 and
                // 200 to position 10.
                if (_devEnvReads_int == 1)
                {
                    DevEnv_SlidePos = 0;
                }
                else if (_devEnvReads_int == 2)
                {
                    DevEnv_SlidePos = 1;
                }
                else if (_devEnvReads_int == 3)
                {
                    DevEnv_SlidePos = 2;
                }
                else if ((_devEnvReads_int <= 5) && (_devEnvReads_int > 3))
                {
                    DevEnv_SlidePos = 3;
                }
                else if ((_devEnvReads_int <= 10) && (_devEnvReads_int > 5))
                {
                    DevEnv_SlidePos = 4;
                }
                else if ((_devEnvReads_int <= 20) && (_devEnvReads_int > 10))
                {
                    DevEnv_SlidePos = 5;
                }
                else if ((_devEnvReads_int <= 30) && (_devEnvReads_int > 20))
                {
                    DevEnv_SlidePos = 6;
                }
                else if ((_devEnvReads_int <= 50) && (_devEnvReads_int > 30))
                {
                    DevEnv_SlidePos = 7;
                }
                else if ((_devEnvReads_int <= 100) && (_devEnvReads_int > 50))
                {
                    DevEnv_SlidePos = 8;
                }
                else if ((_devEnvReads_int <= 150) && (_devEnvReads_int > 100))
                {
                    DevEnv_SlidePos = 9;
                }
                else if ((_devEnvReads_int <= 255) && (_devEnvReads_int > 150))
                {
                    // Values below 1 or above 255 match no branch, so the slider keeps its
                    // previous position while the text still shows the new number.
                    DevEnv_SlidePos = 10;
                }
                // The text setter parses this back and calls this setter again, which returns at
                // the equality guard.
                DevEnvReads_str = _devEnvReads_int.ToString();
            }
        }

        private string _devEnvReads_str;

        /// <summary>
        /// Text form of the read count for the editor; text that does not parse as an Int32 is
        /// ignored and the stored value stays unchanged.
        /// </summary>
        public virtual string DevEnvReads_str
        {
            get 
            { 
                return _devEnvReads_str; 
            }
            set
            {
                // Stops the round trip when the read count setter writes the text it already
                // holds.
                if (_devEnvReads_str == value) { return; }
                string tmp_str = value;
                Int32 tmp_i = 0;
                // TryParse accepts surrounding whitespace and a sign, so " 12" is stored as typed
                // and then drives the read count to 12 and the slider to position 5.
                if (Int32.TryParse(tmp_str, out tmp_i))
                {
                    _devEnvReads_str = tmp_str;
                    // If the parsed number equals the current read count, the read count setter
                    // returns early and the typed text stays as entered, for example "007" beside
                    // the count 7.
                    DevEnvReads_int = tmp_i;
                }
            }
        }

        /// <summary>
        /// ETSI channel flags; sent and received only when the version info reports the ETSI
        /// communication standard.
        /// </summary>
        public virtual bool IsAvailableChannel4
        {
            get;
            set;
        }

        public virtual bool IsAvailableChannel7
        {
            get;
            set;
        }

        public virtual bool IsAvailableChannel10
        {
            get;
            set;
        }

        public virtual bool IsAvailableChannel13
        {
            get;
            set;
        }

        /// <summary>
        /// Written to and read from the device only in the BIS_V_007 branches; for BIS_U_61xx_007
        /// the constructor sets it false.
        /// </summary>
        public virtual bool IsAutoSetupActive
        {
            get;
            set;
        }


        #region Event handler

        /// <summary>
        /// Handler for LoadSettingsEvent: copies the stored device settings into the editable
        /// properties. On an exception the properties set before the failing step keep their new
        /// values and the rest keep their old ones.
        /// </summary>
        private void OnLoadSettings(Parameters parameters)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DeviceSettingsPresentationModel", "OnLoadSettings", "");

            try
            {
                FollowUpTime = Convert.ToDecimal(parameters.DeviceSettings.FollowUpTime);
                ExpectedTagCount = Convert.ToDecimal(parameters.DeviceSettings.NumberOfTags);
                // The stored DeviceEnvironment is a slider position; the slider setter then
                // derives the read count and its text.
                DevEnv_SlidePos = Convert.ToDecimal(parameters.DeviceSettings.DeviceEnvironment);
                IsAutoSetupActive = parameters.DeviceSettings.IsAutoSetupActive;
                // Stored in milliseconds and shown in seconds, for example 2500 ms becomes 2.5 s,
                // which the setter turns back into 2500 ms.
                AutoScanTime_sec = parameters.DeviceSettings.AutoScanTime / 1000M;
                // Without version info the channel flags are not copied and keep their current
                // values.
                if (null == ConfigurationService_obj.UhfVersionInfo)
                    return;
                IsAvailableChannel4 = parameters.DeviceSettings.IsEtsiChannel4Available;
                IsAvailableChannel7 = parameters.DeviceSettings.IsEtsiChannel7Available;
                IsAvailableChannel10 = parameters.DeviceSettings.IsEtsiChannel10Available;
                IsAvailableChannel13 = parameters.DeviceSettings.IsEtsiChannel13Available;
            }
            catch (Exception ex)
            {
                // Only the exception message is traced; the handler returns normally to the event
                // publisher.
                Program.TraceMessDateTime(TraceEventType.Warning, "DeviceSettingsPresentationModel", "OnLoadSettings", "", ex.Message);
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "DeviceSettingsPresentationModel", "OnLoadSettings", "");
        }

        /// <summary>
        /// Handler for LoadDefaultSettingsEvent: fills the properties from the application's
        /// default settings, with a separate set of defaults for UHF_IOL. The doRefresh argument is
        /// not read.
        /// </summary>
        private void OnLoadDefaultSettings(bool doRefresh)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DeviceSettingsPresentationModel", "OnLoadDefaultSettings", "");

            try
            {
                // The UHF_IOL defaults give the environment as a read count and leave FollowUpTime
                // and ExpectedTagCount unchanged.
                if (ENum_ProtocolType.UHF_IOL == Program.Curr_ProtocolType)
                {
                    AutoScanTime_sec = (decimal)Properties.Settings.Default.Default_IOL_AutoScanTime;
                    AutoScanResolution = Properties.Settings.Default.Default_IOL_AutoScanResolution;
                    // Setting the read count moves the slider to the matching band, so a default
                    // of 8 reads puts the slider at position 4.
                    DevEnvReads_int = Properties.Settings.Default.Default_IOL_EnvironmentalCondition;
                    IsAvailableChannel4 = Properties.Settings.Default.Default_IOL_IsETSIChannel4Available;
                    IsAvailableChannel7 = Properties.Settings.Default.Default_IOL_IsETSIChannel7Available;
                    IsAvailableChannel10 = Properties.Settings.Default.Default_IOL_IsETSIChannel10Available;
                    IsAvailableChannel13 = Properties.Settings.Default.Default_IOL_IsETSIChannel13Available;
                    IsAutoSetupActive = Properties.Settings.Default.Default_IOL_IsAutoSetupActive;
                }
                else
                {
                    FollowUpTime = Convert.ToDecimal(Properties.Settings.Default.DefaultCarrierFollowUpTime);
                    ExpectedTagCount = Convert.ToDecimal(Properties.Settings.Default.DefaultExpectedTagCount);
                    // Here the default is a slider position, so the read count is derived from the
                    // band table instead.
                    DevEnv_SlidePos = Convert.ToDecimal(Properties.Settings.Default.DefaultEnvironmentalCondition);
                    IsAutoSetupActive = Properties.Settings.Default.DefaultIsAutoSetupActive;
                    AutoScanTime_sec = (decimal)Properties.Settings.Default.DefaultAutoScanTime;
                    AutoScanResolution = Properties.Settings.Default.DefaultAutoScanResolution;
                    // As in OnLoadSettings, the channel defaults are applied only when version
                    // info is present; the other defaults above are already set by this point.
                    if (null == ConfigurationService_obj.UhfVersionInfo)
                        return;
                    IsAvailableChannel4 = Properties.Settings.Default.DefaultIsETSIChannel4Available;
                    IsAvailableChannel7 = Properties.Settings.Default.DefaultIsETSIChannel7Available;
                    IsAvailableChannel10 = Properties.Settings.Default.DefaultIsETSIChannel10Available;
                    IsAvailableChannel13 = Properties.Settings.Default.DefaultIsETSIChannel13Available;
                }

            }
            catch (Exception ex)
            {
                // A failure partway leaves the earlier defaults applied and the later ones not.
                Program.TraceMessDateTime(TraceEventType.Warning, "DeviceSettingsPresentationModel", "OnLoadDefaultSettings", "", ex.Message);
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "DeviceSettingsPresentationModel", "OnLoadDefaultSettings", "");
        }

        /// <summary>
        /// Handler for SaveSettingsEvent: writes the current properties into the given Parameters,
        /// converting decimals with Convert.ToInt32 (round half to even). Unlike loading, the
        /// channel flags are written whether or not version info exists.
        /// </summary>
        private void OnSaveSettings(Parameters parameters)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DeviceSettingsPresentationModel", "OnSaveSettings", "");

            int tmp_ms_i = 0;

            try
            {
                parameters.DeviceSettings.FollowUpTime = Convert.ToInt32(FollowUpTime);
                parameters.DeviceSettings.NumberOfTags = Convert.ToInt32(ExpectedTagCount);
                // Saved as the slider position, matching what OnLoadSettings expects to read back,
                // not as the read count.
                parameters.DeviceSettings.DeviceEnvironment = Convert.ToInt32(DevEnv_SlidePos);
                parameters.DeviceSettings.IsAutoSetupActive = IsAutoSetupActive;
                // Uses the millisecond value derived by the AutoScanTime_sec setter, for example
                // 1.5 s is saved as 1500.
                tmp_ms_i = AutoScanTime_ms;
                parameters.DeviceSettings.AutoScanTime = tmp_ms_i;
                parameters.DeviceSettings.IsEtsiChannel4Available = IsAvailableChannel4;
                parameters.DeviceSettings.IsEtsiChannel7Available = IsAvailableChannel7;
                parameters.DeviceSettings.IsEtsiChannel10Available = IsAvailableChannel10;
                parameters.DeviceSettings.IsEtsiChannel13Available = IsAvailableChannel13;
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "DeviceSettingsPresentationModel", "OnSaveSettings", "", ex.Message);
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "DeviceSettingsPresentationModel", "OnSaveSettings", "");
        }

        #endregion

        /// <summary>
        /// Decides from the head's firmware version whether the auto scan time is scaled by 2 on
        /// send and 0.5 on receive. True for a valid version whose first number is below 1, or is 1
        /// with a second number of 3 or less; an invalid version gives false. Example: 1.3 gives
        /// true, 1.4 and 2.0 give false.
        /// </summary>
        private bool NeedToMultiply(int curr_head_i)
        {
            bool need_bol = false;
            // curr_head_i is a zero-based index into the head list; callers pass
            // Program.Current_UHF_HeadIndex - 1, so the current head index has to be at least 1
            // and within the list.
            ENum_BIS_System type = ConfigurationService_obj.UhfVersionInfo.BIS_V_Head_List[curr_head_i].HeadType_e;
            T_VerNum FW = new T_VerNum(ConfigurationService_obj.UhfVersionInfo.BIS_V_Head_List[curr_head_i].HeadFW);
            if (FW.IsValid && FW.Ver_Numbers_ar[0] < 1)
                need_bol = true;
            else if (FW.IsValid && FW.Ver_Numbers_ar[0] == 1 && FW.Ver_Numbers_ar[1] <= 3)
                need_bol = true;
            return need_bol;
        }
        
        #region Transfer

        /// <summary>
        /// Writes the editable values to the device as a series of SendParameter steps chosen by
        /// the protocol type. Each step is a lambda that calls a controller write and then copies
        /// the value into the configuration service's DeviceSettings, with a cumulative progress
        /// percentage and a label. For a protocol type not handled below no step runs, and send
        /// completion is still raised.
        /// </summary>
        protected override void Send()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DeviceSettingsPresentationModel", "Send", "");

            // One captured variable shared by all lambdas in this method; each lambda reads it
            // when it runs, so the steps that use it assign it first, except the scan-loop steps,
            // which rely on the assignment just before their SendParameter call.
            int tmp_i = 0;
            // The channel flags are copied into this object once, before any step, so every ETSI
            // step sends the values the flags had when Send began.
            EtsiChannels etsiChannels = new EtsiChannels()
            {
                IsChannel4Available = IsAvailableChannel4,
                IsChannel7Available = IsAvailableChannel7,
                IsChannel10Available = IsAvailableChannel10,
                IsChannel13Available = IsAvailableChannel13
            };
            // Progress grows by iol_sectionDelay before each step and is passed through
            // Convert.ToInt32, which rounds to nearest.
            double progr_d = 0;
            double iol_sectionDelay = 20;
            
            // Four steps of 25 percent: follow-up time at 25, environment at 50, tag count at 75
            // and, for ETSI, channels at 100.
            if(ENum_ProtocolType.UHF_Legacy == Program.Curr_ProtocolType)
            {
                iol_sectionDelay = 25;
                progr_d += iol_sectionDelay;
                SendParameter(()=>
                {
                    Program.Controller.WriteCarrierFollowUpTime(Convert.ToInt32(FollowUpTime));
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.FollowUpTime = Convert.ToInt32(FollowUpTime);
                }
                ,Convert.ToInt32(progr_d), Resources.advTabHFSettingsLblCarrierFUT);
                progr_d += iol_sectionDelay;
                SendParameter(()=>
                {
                    // The legacy protocol writes the slider position itself, while the other
                    // protocols write DevEnvReads_int.
                    tmp_i = Convert.ToInt32(DevEnv_SlidePos);
                    Program.Controller.WriteEnvironmentalCondition(tmp_i);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.DeviceEnvironment = tmp_i;
                }
                ,Convert.ToInt32(progr_d), Resources.optDeviceSettingsLblEnvironment);
                progr_d += iol_sectionDelay;
                SendParameter(()=>
                {
                    tmp_i = Convert.ToInt32(ExpectedTagCount);
                    Program.Controller.WriteExpectedTagCount(tmp_i);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.NumberOfTags = Convert.ToInt32(tmp_i);
                }
                ,Convert.ToInt32(progr_d), Resources.optTabReadWriteLblStartAddrTxt);
                // Channel flags are written only when the version info reports the ETSI standard;
                // without it progress ends at 75.
                if (ENum_ComStandards.ETSI == ConfigurationService_obj.UhfVersionInfo.ComStandard)
                {
                    progr_d += iol_sectionDelay;
                    SendParameter(()=>
                    {
                        Program.Controller.WriteAvailableEtsiChannels(etsiChannels);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel4Available = etsiChannels.IsChannel4Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel7Available = etsiChannels.IsChannel7Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel10Available = etsiChannels.IsChannel10Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel13Available = etsiChannels.IsChannel13Available;
                    }
                    , Convert.ToInt32(progr_d), "ETSI channels");
                }
            }
            else if (ENum_ProtocolType.BIS_V_007 == Program.Curr_ProtocolType)
            {
                // With all six steps progress runs 17, 33, 50, 67, 83, 100; without ETSI it ends
                // at 83.
                iol_sectionDelay = 16.66666666666; /*100/6 steps of auto save cherry picked workflow*/
                decimal factor_dec = 1;
                // Heads whose firmware makes NeedToMultiply true get double the seconds value;
                // Receive undoes this with a factor of 0.5.
                if (NeedToMultiply(Program.Current_UHF_HeadIndex - 1)) { factor_dec = 2; }
                progr_d += iol_sectionDelay;
                SendParameter(()=>
                {
                    // Example: 1.5 s with factor 2 writes 3; with factor 1 it writes 2, because
                    // Convert.ToInt32 rounds 1.5 half to even. The settings still store
                    // AutoScanTime_ms, not the value written.
                    tmp_i = Convert.ToInt32(AutoScanTime_sec * factor_dec);
                    Program.Controller.WriteAutoScanTime(tmp_i);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.AutoScanTime = AutoScanTime_ms;
                }
                , Convert.ToInt32(progr_d), Resources.advTabHFSettingsLblAutoScanTime);
                progr_d += iol_sectionDelay;
                // Integer division, so a resolution of 50 is written as 5 and 55 also as 5.
                tmp_i = AutoScanResolution / 10;
                // If this step throws, the exception is only traced as a warning and the remaining
                // steps still run.
                try
                {
                    SendParameter(()=>
                    {
                        Program.Controller.SetParam_AsyncScanLoopTime(tmp_i);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.AutoScanResolution = AutoScanResolution;
                    }
                    , Convert.ToInt32(progr_d), Resources.advTabHFSettingsLblAutoScanTime);
                }
                catch (Exception e)
                {
                    Program.TraceMessDateTime(TraceEventType.Warning, "DeviceSettingsPresentationModel", "Send", "", e.Message);
                }

                progr_d += iol_sectionDelay;
                // Only the BIS_V_007 branch writes the auto setup flag to the device.
                SendParameter(()=>
                {
                    Program.Controller.WriteIsAutoSetupActive(IsAutoSetupActive);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsAutoSetupActive = IsAutoSetupActive;
                }
                ,Convert.ToInt32(progr_d), Resources.optDeviceSettingsLblEnvironment);
                progr_d += iol_sectionDelay;
                SendParameter(()=>
                {
                    // The device receives the read count while the settings keep the slider
                    // position, matching what OnLoadSettings reads back.
                    tmp_i = DevEnvReads_int;
                    Program.Controller.WriteEnvironmentalCondition(tmp_i);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.DeviceEnvironment = (int)DevEnv_SlidePos;
                }
                ,Convert.ToInt32(progr_d), Resources.optDeviceSettingsLblEnvironment);
                progr_d += iol_sectionDelay;
                SendParameter(()=>
                {
                    tmp_i = Convert.ToInt32(ExpectedTagCount);
                    Program.Controller.WriteExpectedTagCount(tmp_i);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.NumberOfTags = Convert.ToInt32(tmp_i);
                }
                ,Convert.ToInt32(progr_d), Resources.optTabReadWriteLblStartAddrTxt);
                if (ENum_ComStandards.ETSI == ConfigurationService_obj.UhfVersionInfo.ComStandard)
                {
                    progr_d += iol_sectionDelay;
                    SendParameter(()=>
                    {
                        Program.Controller.WriteAvailableEtsiChannels(etsiChannels);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel4Available = etsiChannels.IsChannel4Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel7Available = etsiChannels.IsChannel7Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel10Available = etsiChannels.IsChannel10Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel13Available = etsiChannels.IsChannel13Available;
                    }
                    , Convert.ToInt32(progr_d), "ETSI channels");
                }
            }
            else if (ENum_ProtocolType.BIS_U_61xx_007 == Program.Curr_ProtocolType)
            {
                // The auto scan time is written only for an admin login; otherwise the remaining
                // up to three steps share the progress range in thirds.
                if (IsEnabled_Admin)
                {
                    iol_sectionDelay = 25;
                    progr_d += iol_sectionDelay;
                    SendParameter(()=>
                    {
                        // This protocol takes the time in hundredths of a second, so 1.25 s is
                        // written as 125; the settings store 1250 ms.
                        tmp_i = Convert.ToInt32(AutoScanTime_sec * 100);
                        Program.Controller.WriteAutoScanTime(tmp_i);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.AutoScanTime = AutoScanTime_ms;
                    }
                    , Convert.ToInt32(progr_d), Resources.advTabHFSettingsLblAutoScanTime);
                }
                else
                {
                    // Three steps of 33.33 percent give progress 33, 67 and 100.
                    iol_sectionDelay = 33.33333333;
                }
                // Without expert rights no environment, tag count or channel step runs, so a user
                // at neither level sends nothing before completion.
                if (IsEnabled_Expert)
                {
                    progr_d += iol_sectionDelay;
                    SendParameter(()=>
                    {
                        tmp_i = DevEnvReads_int;
                        Program.Controller.WriteEnvironmentalCondition(tmp_i);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.DeviceEnvironment = (int)DevEnv_SlidePos;
                    }
                    , Convert.ToInt32(progr_d), Resources.optDeviceSettingsLblEnvironment);
                    progr_d += iol_sectionDelay;
                    SendParameter(()=>
                    {
                        tmp_i = Convert.ToInt32(ExpectedTagCount);
                        Program.Controller.WriteExpectedTagCount(tmp_i);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.NumberOfTags = Convert.ToInt32(tmp_i);
                    }
                    , Convert.ToInt32(progr_d), Resources.optTabReadWriteLblStartAddrTxt);
                    if (ENum_ComStandards.ETSI == ConfigurationService_obj.UhfVersionInfo.ComStandard)
                    {
                        progr_d += iol_sectionDelay;
                        SendParameter(()=>
                        {
                            Program.Controller.WriteAvailableEtsiChannels(etsiChannels);
                            ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel4Available = etsiChannels.IsChannel4Available;
                            ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel7Available = etsiChannels.IsChannel7Available;
                            ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel10Available = etsiChannels.IsChannel10Available;
                            ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel13Available = etsiChannels.IsChannel13Available;
                        }
                        , Convert.ToInt32(progr_d), "ETSI channels");
                    }
                }
            }
            else if (ENum_ProtocolType.UHF_IOL == Program.Curr_ProtocolType)
            {
                // Progress for this branch runs 17 for the auto scan time and resolution, 33 for
                // the environment and 50 for the ETSI channels. No follow-up time or tag count is
                // written here.
                iol_sectionDelay = 16.66666666666; /*100/6 steps of auto save cherry picked workflow*/
                decimal factor_dec = 1;
                
                progr_d += iol_sectionDelay;
                SendParameter(()=>
                {
                    // The factor stays 1 for UHF_IOL, so the device receives whole seconds after
                    // rounding, for example 2.5 s becomes 2.
                    tmp_i = Convert.ToInt32(AutoScanTime_sec * factor_dec);
                    Program.Controller.WriteAutoScanTime(tmp_i);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.AutoScanTime = AutoScanTime_ms;
                }
                ,Convert.ToInt32(progr_d), Resources.advTabHFSettingsLblAutoScanTime);
                // Same divide-by-10 as BIS_V_007; this step reuses the progress value of the
                // previous step.
                tmp_i = AutoScanResolution / 10;
                SendParameter(()=>
                {
                    Program.Controller.SetParam_AsyncScanLoopTime(tmp_i);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.AutoScanResolution = AutoScanResolution;
                }
                ,Convert.ToInt32(progr_d), Resources.advTabHFSettingsLblAutoScanTime);
                progr_d += iol_sectionDelay;
                SendParameter(()=>
                {
                    tmp_i = DevEnvReads_int;
                    Program.Controller.WriteEnvironmentalCondition(tmp_i);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.DeviceEnvironment = (int)DevEnv_SlidePos;
                }
                ,Convert.ToInt32(progr_d), Resources.optDeviceSettingsLblEnvironment);
                if (ENum_ComStandards.ETSI == ConfigurationService_obj.UhfVersionInfo.ComStandard)
                {
                    progr_d += iol_sectionDelay;
                    SendParameter(()=>
                    {
                        Program.Controller.WriteAvailableEtsiChannels(etsiChannels);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel4Available = etsiChannels.IsChannel4Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel7Available = etsiChannels.IsChannel7Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel10Available = etsiChannels.IsChannel10Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel13Available = etsiChannels.IsChannel13Available;
                    }
                    , Convert.ToInt32(progr_d), "ETSI channels");
                }
            }
            // Raised after every branch, including a protocol type with no steps.
            RaiseSendCompleted(null, null);

            Program.TraceMessDateTime(TraceEventType.Stop, "DeviceSettingsPresentationModel", "Send", "");
        }

        /// <summary>
        /// Reads the settings from the device as a series of ReceiveParameter steps chosen by the
        /// protocol type, mirroring the controller's protocol-specific layout. Each lambda stores
        /// the raw value in DeviceSettings and then updates the bound property through
        /// UI_Context.Send, which runs the update through the UI context before the lambda goes on.
        /// Progress steps match those in Send for the same protocol.
        /// </summary>
        protected override void Receive()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DeviceSettingsPresentationModel", "Receive", "");
            double progr_d = 0;
            double iol_sectionDelay = 20;
            int tmp_i = 0;
            int tmp_ms_i = 0;
            decimal tmp_dec = 0.0M;
            // Reads follow-up time, environment slider position, tag count and, for ETSI, the
            // channel flags at 25 percent each.
            if (ENum_ProtocolType.UHF_Legacy == Program.Curr_ProtocolType)
            {
                iol_sectionDelay = 25;
                progr_d += iol_sectionDelay;
                ReceiveParameter(()=>
                {
                    tmp_i = Program.Controller.ReadCarrierFollowUpTime();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.FollowUpTime = tmp_i;
                    // Send rather than Post keeps the property update complete before the next
                    // step, so later steps see the new values.
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        FollowUpTime = Convert.ToDecimal(tmp_i);
                    }), null);
                }
                ,Convert.ToInt32(progr_d), Resources.advTabHFSettingsLblCarrierFUT);
                progr_d += iol_sectionDelay;
                ReceiveParameter(()=>
                {
                    tmp_i = Program.Controller.ReadEnvironmentalCondition();
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        // The device value is a slider position here; the setter derives the read
                        // count and text.
                        DevEnv_SlidePos = Convert.ToDecimal(tmp_i);
                    }), null);
                    // Runs after the slider update above so the settings store the slider position
                    // the setter accepted.
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.DeviceEnvironment = (int)DevEnv_SlidePos;
                    }), null);
                }
                ,Convert.ToInt32(progr_d), Resources.optDeviceSettingsLblEnvironment);
                progr_d += iol_sectionDelay;
                ReceiveParameter(()=>
                {
                    tmp_i = Program.Controller.ReadExpectedTagCount();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.NumberOfTags = tmp_i;
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        ExpectedTagCount = Convert.ToDecimal(tmp_i);
                    }), null);
                }
                ,Convert.ToInt32(progr_d), Resources.optDeviceSettingsLblNumOfTags);
                if (ENum_ComStandards.ETSI == ConfigurationService_obj.UhfVersionInfo.ComStandard)
                {
                    progr_d += iol_sectionDelay;
                    // The settings get all four flags first; each property is then set in its own
                    // UI callback.
                    ReceiveParameter(()=>
                    {
                        EtsiChannels etsiChannels = Program.Controller.ReadAvailableEtsiChannels();
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel4Available = etsiChannels.IsChannel4Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel7Available = etsiChannels.IsChannel7Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel10Available = etsiChannels.IsChannel10Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel13Available = etsiChannels.IsChannel13Available;
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel4 = etsiChannels.IsChannel4Available;
                        }), null);
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel7 = etsiChannels.IsChannel7Available;
                        }), null);
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel10 = etsiChannels.IsChannel10Available;
                        }), null);
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel13 = etsiChannels.IsChannel13Available;
                        }), null);
                    }
                    , Convert.ToInt32(progr_d), "ETSI channels");
                }
            }
            else if (ENum_ProtocolType.BIS_V_007 == Program.Curr_ProtocolType)
            {
                iol_sectionDelay = 16.66666666666; /*100/6 steps of auto save cherry picked workflow*/
                double factor_db = 1;
                // The inverse of the factor 2 used in Send for older firmware.
                if (NeedToMultiply(Program.Current_UHF_HeadIndex - 1)) { factor_db = 0.5; }
                progr_d += iol_sectionDelay;
                ReceiveParameter(()=>
                {
                    tmp_i = Program.Controller.ReadAutoScanTime();
                    tmp_dec = Convert.ToDecimal(tmp_i * factor_db);
                    // The stored milliseconds are the seconds shown, as Send stores them.
                    // Example: raw 3 with the factor 0.5 stores 1500 ms.
                    tmp_ms_i = Convert.ToInt32(tmp_dec * 1000M);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.AutoScanTime = tmp_ms_i;
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        AutoScanTime_sec = tmp_dec;
                    }), null);
                }
                , Convert.ToInt32(progr_d), Resources.advTabHFSettingsLblAutoScanTime);
                progr_d += iol_sectionDelay;
                // A throwing scan-loop read is traced as a warning and the remaining steps still
                // run.
                try
                {
                    ReceiveParameter(()=>
                    {
                        // A negative value disables the resolution editor and leaves
                        // AutoScanResolution and the stored resolution unchanged.
                        tmp_i = Program.Controller.GetParam_AsyncScanLoopTime();
                        if (tmp_i < 0)
                        {
                            UI_Context.Send(new SendOrPostCallback((object state) =>
                            {
                                IsEnabled_AutoScanTimeResolution = false;
                            }), null);
                        }
                        else
                        {
                            // Example: a device value of 5 becomes a resolution of 50.
                            tmp_i = tmp_i * 10;
                            ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.AutoScanResolution = tmp_i;
                            UI_Context.Send(new SendOrPostCallback((object state) =>
                            {
                                IsEnabled_AutoScanTimeResolution = true;
                            }), null);
                            UI_Context.Send(new SendOrPostCallback((object state) =>
                            {
                                AutoScanResolution = tmp_i;
                            }), null);
                        }
                    }
                    , Convert.ToInt32(progr_d), Resources.advTabHFSettingsLblAutoScanTime);
                }
                catch (Exception e)
                {
                    Program.TraceMessDateTime(TraceEventType.Warning, "DeviceSettingsPresentationModel", "Receive", "", e.Message);
                }
                progr_d += iol_sectionDelay;
                // The label for this step is the literal "cnfSetupBtn" rather than a resource
                // string.
                ReceiveParameter(()=>
                {
                    bool isactive_b = Program.Controller.ReadIsAutoSetupActive();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsAutoSetupActive = isactive_b;
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        IsAutoSetupActive = isactive_b;
                    }), null);
                }
                , Convert.ToInt32(progr_d), "cnfSetupBtn");
                progr_d += iol_sectionDelay;
                ReceiveParameter(()=>
                {
                    // The device returns a read count here; setting it moves the slider, and the
                    // next callback stores that slider position, so 8 reads are stored as position
                    // 4.
                    tmp_i = Program.Controller.ReadEnvironmentalCondition();
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        DevEnvReads_int = tmp_i;
                    }), null);
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.DeviceEnvironment = (int)DevEnv_SlidePos;
                    }), null);
                }
                , Convert.ToInt32(progr_d), Resources.optDeviceSettingsLblEnvironment);
                progr_d += iol_sectionDelay;
                ReceiveParameter(()=>
                {
                    tmp_i = Program.Controller.ReadExpectedTagCount();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.NumberOfTags = tmp_i;
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        ExpectedTagCount = Convert.ToDecimal(tmp_i);
                    }), null);
                }
                ,Convert.ToInt32(progr_d), Resources.optDeviceSettingsLblNumOfTags);
                if (ENum_ComStandards.ETSI == ConfigurationService_obj.UhfVersionInfo.ComStandard)
                {
                    progr_d += iol_sectionDelay;
                    ReceiveParameter(()=>
                    {
                        EtsiChannels etsiChannels = Program.Controller.ReadAvailableEtsiChannels();
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel4Available = etsiChannels.IsChannel4Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel7Available = etsiChannels.IsChannel7Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel10Available = etsiChannels.IsChannel10Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel13Available = etsiChannels.IsChannel13Available;
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel4 = etsiChannels.IsChannel4Available;
                        }), null);
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel7 = etsiChannels.IsChannel7Available;
                        }), null);
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel10 = etsiChannels.IsChannel10Available;
                        }), null);
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel13 = etsiChannels.IsChannel13Available;
                        }), null);
                    }
                    , Convert.ToInt32(progr_d), "ETSI channels");
                }
            }
            else if (ENum_ProtocolType.BIS_U_61xx_007 == Program.Curr_ProtocolType)
            {
                // All four steps run at 25 percent each, regardless of the login flags that gate
                // Send.
                iol_sectionDelay = 25;
                progr_d += iol_sectionDelay;
                ReceiveParameter(()=>
                {
                    tmp_i = Program.Controller.ReadAutoScanTime();
                    // The device counts hundredths of a second: a raw 125 becomes 1.25 s on screen
                    // and 1250 ms in the settings.
                    tmp_dec = Convert.ToDecimal((tmp_i) * 0.01M);
                    tmp_ms_i = 10 * tmp_i;
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.AutoScanTime = tmp_ms_i;
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        AutoScanTime_sec = tmp_dec;
                    }), null);
                }
                , Convert.ToInt32(progr_d), Resources.advTabHFSettingsLblAutoScanTime);
                progr_d += iol_sectionDelay;
                ReceiveParameter(()=>
                {
                    tmp_i = Program.Controller.ReadEnvironmentalCondition();
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        DevEnvReads_int = tmp_i;
                    }), null);
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.DeviceEnvironment = (int)DevEnv_SlidePos;
                    }), null);
                }
                ,Convert.ToInt32(progr_d), Resources.optDeviceSettingsLblEnvironment);
                progr_d += iol_sectionDelay;
                ReceiveParameter(()=>
                {
                    tmp_i = Program.Controller.ReadExpectedTagCount();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.NumberOfTags = tmp_i;
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        ExpectedTagCount = Convert.ToDecimal(tmp_i);
                    }), null);
                }
                ,Convert.ToInt32(progr_d), Resources.optDeviceSettingsLblNumOfTags);
                if (ENum_ComStandards.ETSI == ConfigurationService_obj.UhfVersionInfo.ComStandard)
                {
                    progr_d += iol_sectionDelay;
                    ReceiveParameter(()=>
                    {
                        EtsiChannels etsiChannels = Program.Controller.ReadAvailableEtsiChannels();
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel4Available = etsiChannels.IsChannel4Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel7Available = etsiChannels.IsChannel7Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel10Available = etsiChannels.IsChannel10Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel13Available = etsiChannels.IsChannel13Available;
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel4 = etsiChannels.IsChannel4Available;
                        }), null);
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel7 = etsiChannels.IsChannel7Available;
                        }), null);
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel10 = etsiChannels.IsChannel10Available;
                        }), null);
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel13 = etsiChannels.IsChannel13Available;
                        }), null);
                    }
                    , Convert.ToInt32(progr_d), "ETSI channels");
                }
            }
            else if (ENum_ProtocolType.UHF_IOL == Program.Curr_ProtocolType)
            {
                
                // Progress runs 17 for the auto scan time and resolution, 33 for the environment,
                // 50 for the tag count and 67 for the ETSI channels.
                iol_sectionDelay = 16.66666666666; /*100/6 steps of auto save cherry picked workflow*/
                double factor_db = 1;

                progr_d += iol_sectionDelay;
                ReceiveParameter(()=>
                {
                    tmp_i = Program.Controller.ReadAutoScanTime();
                    // With the factor fixed at 1 the raw value is taken as whole seconds, so a raw
                    // 2 gives 2 s and 2000 ms.
                    tmp_dec = Convert.ToDecimal(tmp_i * factor_db);
                    tmp_ms_i = Convert.ToInt32(tmp_dec * 1000M);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.AutoScanTime = tmp_ms_i;
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        AutoScanTime_sec = tmp_dec;
                    }), null);
                }
                , Convert.ToInt32(progr_d), Resources.advTabHFSettingsLblAutoScanTime);
                // Same handling as BIS_V_007: negative disables the resolution editor, otherwise
                // the value is multiplied by 10; it reuses the previous progress value.
                ReceiveParameter(()=>
                {
                    tmp_i = Program.Controller.GetParam_AsyncScanLoopTime();
                    if (tmp_i < 0)
                    {
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsEnabled_AutoScanTimeResolution = false;
                        }), null);
                    }
                    else
                    {
                        tmp_i = tmp_i * 10;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.AutoScanResolution = tmp_i;
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsEnabled_AutoScanTimeResolution = true;
                        }), null);
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            AutoScanResolution = tmp_i;
                        }), null);
                    }
                }
                , Convert.ToInt32(progr_d), Resources.advTabHFSettingsLblAutoScanTime);
                progr_d += iol_sectionDelay;
                // As with BIS_V_007, the device value is a read count and the settings store the
                // derived slider position.
                ReceiveParameter(()=>
                {
                    tmp_i = Program.Controller.ReadEnvironmentalCondition();
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        DevEnvReads_int = tmp_i;
                    }), null);
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.DeviceEnvironment = (int)DevEnv_SlidePos;
                    }), null);
                }
                , Convert.ToInt32(progr_d), Resources.optDeviceSettingsLblEnvironment);
                progr_d += iol_sectionDelay;
                ReceiveParameter(()=>
                {
                    tmp_i = Program.Controller.ReadExpectedTagCount();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.NumberOfTags = tmp_i;
                    UI_Context.Send(new SendOrPostCallback((object state) =>
                    {
                        ExpectedTagCount = Convert.ToDecimal(tmp_i);
                    }), null);
                }
                ,Convert.ToInt32(progr_d), Resources.optDeviceSettingsLblNumOfTags);
                if (ENum_ComStandards.ETSI == ConfigurationService_obj.UhfVersionInfo.ComStandard)
                {
                    progr_d += iol_sectionDelay;
                    ReceiveParameter(()=>
                    {
                        EtsiChannels etsiChannels = Program.Controller.ReadAvailableEtsiChannels();
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel4Available = etsiChannels.IsChannel4Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel7Available = etsiChannels.IsChannel7Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel10Available = etsiChannels.IsChannel10Available;
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel13Available = etsiChannels.IsChannel13Available;
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel4 = etsiChannels.IsChannel4Available;
                        }), null);
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel7 = etsiChannels.IsChannel7Available;
                        }), null);
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel10 = etsiChannels.IsChannel10Available;
                        }), null);
                        UI_Context.Send(new SendOrPostCallback((object state) =>
                        {
                            IsAvailableChannel13 = etsiChannels.IsChannel13Available;
                        }), null);
                    }
                    , Convert.ToInt32(progr_d), "ETSI channels");
                }
            }
            // Raised after every branch, so a protocol type with no steps still completes.
            RaiseReceiveCompleted(null, null);

            Program.TraceMessDateTime(TraceEventType.Stop, "DeviceSettingsPresentationModel", "Receive", "");
        }

        #endregion
    }
}
