/*
 * Holds the device name, location, date and time-zone values edited on the device-parameter page
 * and moves them between the view's bindings, the Parameters carried by load and save events, and
 * the device through Program.Controller. The constructor subscribes to the load, save and
 * load-default events and keeps the tokens so Dispose can unsubscribe. Setters raise
 * PropertyChanged so bound controls follow. Receive reads each value from the device, copies it
 * into the configuration service settings and assigns the property through UI_Context. Send writes
 * values to the device only while IsEnabled_Admin is true and copies each one into the same
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using SyriLin;
using Elnovex.Uhf.UhfManager.Configuration;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Forms.Status;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.Driver.Parameters.Normal;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public class DevparamPresentationModel : ParameterSet, INotifyPropertyChanged, IDisposable
    {
#region Auto Properties

#endregion

#region Members

        #region Private

        /// <summary>
        /// Starts true, so the constructor's assignment raises PropertyChanged only when it turns
        /// the flag off.
        /// </summary>
        private bool _isEnabled_Admin = true;
        private string _deviceName_str = "";
        private string _deviceLoc_str = "";
        private DateTime _dateTime_dt = DateTime.Now;
        private string _timeZone_str = "";
        private Int32 _offsetUTC_i;
        private Int32 _daylightSaving_i;

        #endregion

        #region Public

        public readonly IConfigurationService ConfigurationService_obj;

        #endregion 

#endregion

#region Private Members

        private readonly IEventAggregator EventAggregator_obj;

        /// <summary>
        /// Kept so that Dispose(true) can unsubscribe exactly the three handlers added in the
        /// constructor.
        /// </summary>
        private SubscriptionToken EventToken1_obj;
        private SubscriptionToken EventToken2_obj;
        private SubscriptionToken EventToken3_obj;

        /// <summary>
        /// Makes Dispose idempotent: a second call does nothing but trace.
        /// </summary>
        private bool IsDisposed_bln = false;

#endregion

#region Notification Properties

        #region IsEnabled_Admin

        public virtual bool IsEnabled_Admin
        {
            get{ return _isEnabled_Admin; }
            set
            {
                // Raises PropertyChanged only on a real change, so assigning the same value again
                // causes no binding refresh.
                if (value != _isEnabled_Admin)
                {
                    _isEnabled_Admin = value;
                    RaisePropertyChanged("IsEnabled_Admin");
                }
            }
        }

        #endregion

        #region DeviceName

        public virtual string DeviceName_str
        {
            get{ return _deviceName_str; }
            set
            {
                // Only one leading '-' is stripped before validation. For example "--ab" becomes
                // "-ab" and stays "-ab", because ValidateDevname keeps hyphens.
                if (  ( value != null ) &&
                      ( value.Length > 0 ) && 
                      ( value[0] == '-' ) )
                {
                    value = value.Remove(0, 1);
                }

                // ValidateDevname throws on null because it reads Length, so a null name is logged
                // as a warning and stored as null. Any other value is stored after filtering, and
                // PropertyChanged is raised even when nothing changed.
                try
                {
                    value = ValidateDevname(value);
                }
                catch(Exception ex)
                {
                    Program.TraceMessDateTime(TraceEventType.Warning, "DevparamPresentationModel", "DeviceName_str", "", ex.Message);
                }

                _deviceName_str = value;
                RaisePropertyChanged("DeviceName_str");
            }
        }

        #endregion

        #region DeviceLoc

        public virtual string DeviceLoc_str
        {
            get { return _deviceLoc_str; }
            set 
            {
                // An empty location is stored as null, so the getter and OnSaveSettings return
                // null rather than "" for a cleared field.
                if (value == "")
                { _deviceLoc_str = null; }
                else
                { _deviceLoc_str = value; }
                RaisePropertyChanged("DeviceLoc_str");
            }
        }

        #endregion

        #region DateTime

        /// <summary>
        /// Holds the date last read from the device in Receive, and Send compares against it so
        /// that an unchanged date isn't written back. Until the first Receive it holds DateTime's
        /// default value, so any date differs from it.
        /// </summary>
        private DateTime Last_DateTime_dt
        {
            get;
            set;
        }

        public virtual DateTime DateTime_dt
        {
            get { return _dateTime_dt; }
            set
            {
                _dateTime_dt = value;
                RaisePropertyChanged("DateTime_dt");
            }
        }
        
        #endregion

        #region Time zone

        /// <summary>
        /// Unlike IsEnabled_Admin, this setter and the two below raise PropertyChanged on every
        /// assignment, even when the value is the same.
        /// </summary>
        public virtual Int32 OffsetUTC_i
        {
            get { return _offsetUTC_i; }
            set { _offsetUTC_i = value; RaisePropertyChanged("OffsetUTC_i"); }
        }

        public virtual Int32 DaylightSaving_i
        {
                get { return _daylightSaving_i; }
                set { _daylightSaving_i = value; RaisePropertyChanged("DaylightSaving_i"); }

        }

        public virtual string TimeZone_str
        {
            get { return _timeZone_str; }
            set { _timeZone_str = value; RaisePropertyChanged("TimeZone_str"); }
 
        }
        
        public virtual int SelectedDaylightSavingIndex_i
        {
            get;
            set;
        }
        #endregion
#endregion

#region Public Events

        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The delegate is copied to a local first, so a handler removed between the null check and
        /// the call can't cause a null invoke.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

#endregion

#region Constructor

        /// <summary>
        /// The model receives load, save and default-settings events from construction until
        /// Dispose(true). Editing is enabled only for the BIS_U_61xx_007 protocol with an admin
        /// login; any other combination disables the bound controls and makes Send skip every
        /// device write.
        /// </summary>
        public DevparamPresentationModel(IConfigurationService configurationService, IEventAggregator eventAggregator)
            :base(eventAggregator)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DevparamPresentationModel", "DevparamPresentationModel", "");

            ConfigurationService_obj = configurationService;
            EventAggregator_obj = eventAggregator;


            EventToken1_obj = eventAggregator.GetEvent<LoadSettingsEvent>().Subscribe(OnLoadSettings);
            EventToken2_obj = eventAggregator.GetEvent<SaveSettingsEvent>().Subscribe(OnSaveSettings);
            EventToken3_obj = eventAggregator.GetEvent<LoadDefaultSettingsEvent>().Subscribe(OnLoadDefaultSettings);

            if( Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_U_61xx_007 && 
                Program.CurrentLoginLevel == Driver.Communication.LoginLevelEnum.admin )
            {
               IsEnabled_Admin = true;
            }
            else
            {
                IsEnabled_Admin = false;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "DevparamPresentationModel", "DevparamPresentationModel", "");
        }

        /// <summary>
        /// Passes false, so the finalizer only sets IsDisposed_bln; unsubscribing happens only
        /// through Dispose().
        /// </summary>
        ~DevparamPresentationModel()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DevparamPresentationModel", "~DevparamPresentationModel", "");
            Dispose(false);
            Program.TraceMessDateTime(TraceEventType.Stop, "DevparamPresentationModel", "~DevparamPresentationModel", "");
        }

#endregion

#region IDisposable functions

        public void Dispose()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DevparamPresentationModel", "Dispose", "");
            Dispose(true);
            // Suppressing finalization after a full dispose keeps the finalizer from running
            // Dispose(false) later.
            GC.SuppressFinalize(this);
            Program.TraceMessDateTime(TraceEventType.Stop, "DevparamPresentationModel", "Dispose", "");
        }

        private void Dispose(bool disposing)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DevparamPresentationModel", "Dispose", "", "disposing: " + disposing.ToString());
            if (!this.IsDisposed_bln)
            {
                if (disposing)
                {
                    EventAggregator_obj.GetEvent<LoadSettingsEvent>().Unsubscribe(EventToken1_obj);
                    EventAggregator_obj.GetEvent<SaveSettingsEvent>().Unsubscribe(EventToken2_obj);
                    EventAggregator_obj.GetEvent<LoadDefaultSettingsEvent>().Unsubscribe(EventToken3_obj);
                }

                IsDisposed_bln = true;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "DevparamPresentationModel", "Dispose", "", "disposing: " + disposing.ToString());
        }

#endregion

#region Event Handlers

        /// <summary>
        /// Copies each field from the event's Parameters in order through the property setters, so
        /// the name is filtered and an empty location becomes null. If one read throws, the fields
        /// assigned before it keep their new values and the rest keep their old ones.
        /// </summary>
        private void OnLoadSettings(Parameters parameters)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DevparamPresentationModel", "OnLoadSettings", "");
            try
            {
                DeviceName_str =           parameters.DevParamSettings.DeviceName_str;
                DeviceLoc_str =            parameters.DevParamSettings.DeviceLoc_str;
                DateTime_dt =              parameters.DevParamSettings.DateTime_dt;
                OffsetUTC_i =              parameters.DevParamSettings.OffsetUTC_i;
                DaylightSaving_i =         parameters.DevParamSettings.DaylightSaving_i;
                TimeZone_str =             parameters.DevParamSettings.TimeZone_str;

            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "DevparamPresentationModel", "OnLoadSettings", "", ex.Message);
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "DevparamPresentationModel", "OnLoadSettings", "");
        }


        /// <summary>
        /// Restores the values from Settings.Default, except the date, which is set to the current
        /// local time.
        /// </summary>
        private void OnLoadDefaultSettings(bool doRefresh)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DevparamPresentationModel", "OnLoadDefaultSettings", "");
            try
            {                
                DeviceName_str =           Settings.Default.DeviceName_str;
                DeviceLoc_str =            Settings.Default.DeviceLoc_str;
                DateTime_dt =              DateTime.Now;
                OffsetUTC_i =              Settings.Default.OffsetUTC_i;
                DaylightSaving_i =         Settings.Default.DaylightSaving_i;
                TimeZone_str =             Settings.Default.TimeZone_str;                
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "DevparamPresentationModel", "OnLoadDefaultSettings", "", ex.Message);
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "DevparamPresentationModel", "OnLoadDefaultSettings", "");
        }


        /// <summary>
        /// Writes the current property values into the event's Parameters in order. An exception
        /// stops at the failing field and is only logged, so the fields before it are already
        /// written.
        /// </summary>
        private void OnSaveSettings(Parameters parameters)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DevparamPresentationModel", "OnSaveSettings", "");
            try
            {
                parameters.DevParamSettings.DeviceName_str =           DeviceName_str;
                parameters.DevParamSettings.DeviceLoc_str =            DeviceLoc_str;
                parameters.DevParamSettings.DateTime_dt =              DateTime_dt;
                parameters.DevParamSettings.OffsetUTC_i =              OffsetUTC_i;
                parameters.DevParamSettings.DaylightSaving_i =         DaylightSaving_i;
                parameters.DevParamSettings.TimeZone_str =             TimeZone_str;
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "DevparamPresentationModel", "OnSaveSettings", "", ex.Message);
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "DevparamPresentationModel", "OnSaveSettings", "");
        }

#endregion

#region Methods

        /// <summary>
        /// Hands each step's action and a cumulative step value to SendParameter: 25 for the name,
        /// 50 for the location and 75 for the time zone. Each action writes to the device first and
        /// then copies the value into the ConfigurationService settings, so if the device call
        /// throws, the stored copy is not updated.
        /// </summary>
        protected override void Send()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DevparamPresentationModel", "Send", "");
           double curr_num= 0;
           const double addon_num = 25;

           if( IsEnabled_Admin )
           {
                curr_num = curr_num + addon_num;
                SendParameter(() =>
                {
                    Program.Controller.SetParam_DeviceName_007(DeviceName_str);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DevParamSettings.DeviceName_str = DeviceName_str;
               }, Convert.ToInt32(curr_num), "DeviceName");

                curr_num = curr_num + addon_num;
                SendParameter(() =>
                {
                    Program.Controller.SetParam_DeviceLocation_007(DeviceLoc_str);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DevParamSettings.DeviceLoc_str = DeviceLoc_str;
                }, Convert.ToInt32(curr_num), "Device Location");

                // The date is written only when it differs from the value Receive last read, so a
                // date the user left unchanged isn't sent back.
                if(Last_DateTime_dt != DateTime_dt)
                {
                    SendParameter(() =>
                    {
                        Program.Controller.SetParam_DateTime_007(DateTime_dt);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.DevParamSettings.DateTime_dt = DateTime_dt;
                    }, Convert.ToInt32(curr_num), "Date & Time");
                }

                curr_num = curr_num + addon_num;
                SendParameter(() =>
                {
                   // The three time-zone fields go to the device as one T_TimeZone, and the
                   // settings copies are taken from that same object so they match what was sent.
                   T_TimeZone tmp_TimeZone= new T_TimeZone
                    {
                        OffsetUTC = OffsetUTC_i,
                        DST = DaylightSaving_i,
                        TimeZoneName = TimeZone_str,
                    };

                   Program.Controller.SetParam_TimeZoneName(tmp_TimeZone);
                   ConfigurationService_obj.UhfManagerSettings.Parameters.DevParamSettings.OffsetUTC_i = tmp_TimeZone.OffsetUTC;
                   ConfigurationService_obj.UhfManagerSettings.Parameters.DevParamSettings.DaylightSaving_i = tmp_TimeZone.DST;
                   ConfigurationService_obj.UhfManagerSettings.Parameters.DevParamSettings.TimeZone_str = tmp_TimeZone.TimeZoneName;

                }, Convert.ToInt32(curr_num), "Timezone");
            }
        
            // Completion is raised even when IsEnabled_Admin is false and nothing was sent.
            RaiseSendCompleted(null, null);

            Program.TraceMessDateTime(TraceEventType.Stop, "DevparamPresentationModel", "Send", "");
        }

        /// <summary>
        /// Runs four reads with step values 25, 50, 75 and 100, whatever IsEnabled_Admin is. Each
        /// read stores the device value in the configuration settings and then assigns the bound
        /// property through UI_Context.Send, so the setter and its PropertyChanged go through that
        /// context.
        /// </summary>
        protected override void Receive()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DevparamPresentationModel", "Receive", "");

            double curr_num=0;
            const double addon_num=25;
            string tmp_str = "";

            curr_num = curr_num + addon_num;
            ReceiveParameter(() =>
            {            
                tmp_str = Program.Controller.GetParam_DeviceName_007();
                ConfigurationService_obj.UhfManagerSettings.Parameters.DevParamSettings.DeviceName_str = tmp_str;
                // The setter filters the name again, so a device name with characters other than
                // '-', digits and ASCII letters is shown filtered and a status message is
                // published, while the settings copy keeps the raw string.
                UI_Context.Send(state => { DeviceName_str = tmp_str; }, null);
            }, Convert.ToInt32(curr_num), "Device Name");

            curr_num = curr_num + addon_num;
            ReceiveParameter(() => 
            {                         
                    tmp_str = Program.Controller.GetParam_DeviceLocation_007();   
                    ConfigurationService_obj.UhfManagerSettings.Parameters.DevParamSettings.DeviceLoc_str = tmp_str;
                    UI_Context.Send(state => { DeviceLoc_str = tmp_str; }, null);
            }, Convert.ToInt32(curr_num), "Device Location");
                       
            curr_num = curr_num + addon_num;
            ReceiveParameter(() => 
            {
              DateTime tmp_dt;

              tmp_dt = Program.Controller.GetParam_DateTime_007();
              ConfigurationService_obj.UhfManagerSettings.Parameters.DevParamSettings.DateTime_dt = tmp_dt;                            
              UI_Context.Send(state => { DateTime_dt = tmp_dt; }, null);
                            
              // Records the read value so that Send can tell whether the user changed the date.
              UI_Context.Send(state => { Last_DateTime_dt = tmp_dt; }, null);
            }, Convert.ToInt32(curr_num), "Date & Time");

            curr_num = curr_num + addon_num;
            ReceiveParameter(() => 
            {
                T_TimeZone tmp_obj;
                tmp_obj = Program.Controller.GetParam_TimeZoneName();
                ConfigurationService_obj.UhfManagerSettings.Parameters.DevParamSettings.OffsetUTC_i = tmp_obj.OffsetUTC;
                UI_Context.Send(state => { OffsetUTC_i = tmp_obj.OffsetUTC; }, null);                
                ConfigurationService_obj.UhfManagerSettings.Parameters.DevParamSettings.DaylightSaving_i = tmp_obj.DST;
                UI_Context.Send(state => { DaylightSaving_i = tmp_obj.DST; }, null); 
                ConfigurationService_obj.UhfManagerSettings.Parameters.DevParamSettings.TimeZone_str = tmp_obj.TimeZoneName;
                UI_Context.Send(state => { TimeZone_str = tmp_obj.TimeZoneName; }, null); 
            }, Convert.ToInt32(curr_num), "Timezone");

            // Raised after all four steps have been handed to ReceiveParameter.
            RaiseReceiveCompleted(null, null);

            Program.TraceMessDateTime(TraceEventType.Stop, "DevparamPresentationModel", "Receive", "");

        }

        /// <summary>
        /// Keeps only '-', '0' to '9', 'A' to 'Z' and 'a' to 'z'. The loop runs from the end, so
        /// removing a character never shifts one still to be checked. For "Dev 1_a" the space and
        /// the underscore are removed, giving "Dev1a". A changed name publishes a Failure status
        /// that shows the original and the fixed text; an unchanged name publishes an empty Success
        /// status.
        /// </summary>
        private string ValidateDevname(string tmp_str)
        {
            string original_str = tmp_str;

            //remove invalid char
            for (int tmp_count = tmp_str.Length - 1; tmp_count >= 0; tmp_count--)
            {
                char curr_char = tmp_str[tmp_count];
                if ((curr_char != '-' && curr_char < '0') ||
                    (curr_char > '9' && curr_char < 'A') ||
                     (curr_char > 'Z' && curr_char < 'a') ||
                     (curr_char > 'z'))
                {
                    tmp_str = tmp_str.Remove(tmp_count, 1);
                }

            }

            if (original_str != tmp_str)
            {
                string status_str = "Invalid Device Name:";
                status_str = status_str + "\n\r original: \"" + original_str + "\"";
                status_str = status_str + "\n\r fixed:     \"" + tmp_str + "\"";
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(status_str, StatusMessageTypeEnum.Failure));
            }
            else
            {
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs("", StatusMessageTypeEnum.Success));
            }

            return tmp_str;
        }

#endregion
    }
}
