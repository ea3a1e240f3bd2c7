/*
 * Presentation model for an auto-setup screen. DoAutoSetup_PowerModel writes the auto-setup flag
 * through Program.Controller, then polls the controller's state byte into Trigger_cnfAutoSetup in
 * two timed phases, publishing progress and status messages along the way. When a run ends,
 * Complete_AutoSetup turns the final state into check or fail images and result texts via
 * CheckStatus. Property setters raise PropertyChanged on View_obj's thread when it needs invoking,
 * and on the calling thread otherwise. SetLanguage should come before a run, because each run
 * applies its culture name to the running thread. Trigger_cnfAutoSetup, Progress and SkipCycle are
 * lock-guarded because the blocking run loop can only be stopped early by another thread setting
 * SkipCycle.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SyriLin;
using Elnovex.Uhf.UhfManager.Configuration;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Forms.Status;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Domain;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public class StartUpPresentationModel :  ParameterSet, INotifyPropertyChanged, IDisposable
    {

        #region parameters
        /// <summary>
        /// Culture name stored by SetLanguage; DoAutoSetup_PowerModel builds the thread's UI
        /// culture from it.
        /// </summary>
        private string CurrLang_str = "";
        #endregion

        #region constants
        /// <summary>
        /// WinHeight switches between these two heights when BIS_V_ASCtrls_IsVisible is set: false
        /// gives 150 and true gives 270.
        /// </summary>
        private const int MIN_WIN_HEIGHT = 150;
        private const int MAX_WIN_HEIGHT = 270;
        /// <summary>
        /// Deadline applied separately to each of the two polling phases, so a run can wait up to
        /// about 480000 ms in total. It is also the progress divisor: 120000 ms elapsed gives 50.
        /// </summary>
        private const int TIMEOUT_AUTOSETUP_MS = 240000;
        #endregion

        /// <summary>
        /// Form used to marshal PropertyChanged onto its UI thread; while it is null, handlers run
        /// on whichever thread sets the property.
        /// </summary>
        public Form View_obj;
        
        #region fields
        public readonly IConfigurationService ConfigurationService_obj;
        private readonly IEventAggregator EventAggregator_obj;
        public event PropertyChangedEventHandler PropertyChanged;
        private object lock_trigger_cnfAutoSetup = new object();
        private object lock_BIS_V_ASCtrls_IsVisible = new object();
        
        private bool IsDisposed_bln;

        /// <summary>
        /// State byte read from the controller. DoAutoSetup_PowerModel resets it to 0, the polling
        /// phases wait on 0 and then on 1, and CheckStatus maps the values 0 to 4.
        /// </summary>
        private byte _trigger_cnfAutoSetup = 0;

        /// <summary>
        /// The constructor sets WinHeight directly rather than through this flag's setter.
        /// </summary>
        private bool _bIS_V_ASCtrls_IsVisible = true;

        private Image _aSReadPowerBitmap;
        private Image _aSSeparateBitmap;
        private Image _aSWritePowerBitmap;

        private string _tPower_ReadPow_Text = "";
        private string _tPower_SingleTag_Text = "";
        private string _tPower_WritePow_Text = "";
        private int _progress = 0;
        private object lock_Progress = new object();
        private object Lock_SkipCycle = new object();
        private bool _skipCycle = false;
        private bool _isEnabled = true;

        #endregion

        #region constructor
        public StartUpPresentationModel(IConfigurationService configurationService, IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[]{"StartUpPresentationModel", "StartUpPresentationModel", ""});

            ConfigurationService_obj = configurationService;
            this.EventAggregator_obj = eventAggregator;

            // Start at the short height, with the result controls not yet shown.
            WinHeight = MIN_WIN_HEIGHT;

            Program.TraceMessDateTime(TraceEventType.Stop, new string[]{"StartUpPresentationModel", "StartUpPresentationModel", ""});
        }
        #endregion

        ~StartUpPresentationModel()
        {
            // The finalizer passes false; Dispose(bool) only records the disposed flag.
            Dispose(false);
        }
        #region properties

        public virtual byte Trigger_cnfAutoSetup
        {
            get
            {
                lock (this.lock_trigger_cnfAutoSetup)
                {
                    return _trigger_cnfAutoSetup;
                }
            }
            // Stores the value under its lock without raising PropertyChanged, so views are not
            // told of state changes. An equal value returns early.
            set
            {
                lock (this.lock_trigger_cnfAutoSetup)
                {
                    if (value == _trigger_cnfAutoSetup)
                    {
                        return;
                    }
                    _trigger_cnfAutoSetup = value;
                }
                
                
            }
        }

        public virtual Image BlankImage
        {
            get
            {
                // Each read creates a new 1x1 bitmap, which the image getters return in place of
                // null.
                return new Bitmap(1, 1);
            }
        }
        public virtual bool BIS_V_ASCtrls_IsVisible
        {
            get
            {
                lock (this.lock_BIS_V_ASCtrls_IsVisible)
                {
                    return _bIS_V_ASCtrls_IsVisible;
                }
            }
            // Stores the flag under its lock, then sets WinHeight outside the lock and always
            // raises the notification, even when the value is unchanged.
            set
            {
                bool val = value;
                lock (this.lock_BIS_V_ASCtrls_IsVisible)
                {
                    _bIS_V_ASCtrls_IsVisible = val;
                }
                if (val == true)
                {
                    WinHeight = MAX_WIN_HEIGHT;
                }
                else
                {
                    WinHeight = MIN_WIN_HEIGHT;
                }
                

                RaisePropertyChanged("BIS_V_ASCtrls_IsVisible");

            }
        }
        public virtual Image ASReadPowerBitmap
        {
            get
            {
                // A null backing image reads as a blank bitmap, so bound picture controls never
                // receive null.
                if (_aSReadPowerBitmap == null)
                {
                    return BlankImage;
                }
                else
                {
                    return _aSReadPowerBitmap;

                }
            }
            // Always notifies, with no equality check.
            set
            {
                _aSReadPowerBitmap = value;
                
                    RaisePropertyChanged("ASReadPowerBitmap");

                

            }
        }
        public virtual Image ASSeparateBitmap
        {
            get
            {
                if (_aSSeparateBitmap == null)
                {
                    return BlankImage;
                }
                else
                {
                    return _aSSeparateBitmap;

                }
            }
            set
            {
                _aSSeparateBitmap = value;

                RaisePropertyChanged("ASSeparateBitmap");

            }
        }
        public virtual Image ASWritePowerBitmap
        {
            get
            {
                if (_aSWritePowerBitmap == null)
                {
                    return BlankImage;
                }
                else
                {
                    return _aSWritePowerBitmap;

                }
            }
            set
            {
                _aSWritePowerBitmap = value;

                RaisePropertyChanged("ASWritePowerBitmap");

            }
        }
        public virtual string TPower_ReadPow_Text
        {
            get
            {
                return _tPower_ReadPow_Text;
            }
            set
            {
                // An equal string returns early, so no notification is raised for it.
                if (value == _tPower_ReadPow_Text) { return; }
                _tPower_ReadPow_Text = value;
                RaisePropertyChanged("TPower_ReadPow_Text");
            }
        }
        public virtual string TPower_SingleTag_Text
        {
            get
            {
                return _tPower_SingleTag_Text;
            }
            set
            {
                if (value == _tPower_SingleTag_Text) { return; }
                _tPower_SingleTag_Text = value;
                RaisePropertyChanged("TPower_SingleTag_Text");
            }
        }
        public virtual string TPower_WritePow_Text
        {
            get
            {
                return _tPower_WritePow_Text;
            }
            set
            {
                if (value == _tPower_WritePow_Text) { return; }
                _tPower_WritePow_Text = value;
                RaisePropertyChanged("TPower_WritePow_Text");
            }
        }
        public virtual int Progress
        {
            get
            {
                lock (this.lock_Progress)
                {
                    return _progress;
                }
            }
            // Values above 100 are clamped, so 150 is stored as 100. Values below 100 are stored
            // as they are, and an unchanged value raises no notification.
            set
            {
                int val = value;
                if(val > 100)
                {
                    val = 100;
                }
                lock (this.lock_Progress)
                {
                    if (val == _progress) { return; }
                    _progress = val;
                }
                RaisePropertyChanged("Progress");
            }
        }
        /// <summary>
        /// Stop request read by the polling loops in DoAutoSetup_PowerModel; setting it raises no
        /// notification.
        /// </summary>
        public bool SkipCycle
        {
            get
            {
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
        public virtual bool IsEnabled
        {
            get
            {
                return _isEnabled;
                
            }
            set
            {
                _isEnabled = value;
                RaisePropertyChanged("IsEnabled");
            }
        }
         /// <summary>
         /// Plain auto-property: changing it raises no PropertyChanged.
         /// </summary>
         public virtual int WinHeight
        {
            get;
            set;
        }



        #endregion

        /// <summary>
        /// Sends nothing itself and only signals completion with null arguments.
        /// </summary>
        protected override void Send()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[]{"StartUpPresentationModel", "Send", ""});

            RaiseSendCompleted(null, null);

            Program.TraceMessDateTime(TraceEventType.Stop, new string[]{"StartUpPresentationModel", "Send", ""});
        }

        /// <summary>
        /// Receives nothing itself and only signals completion with null arguments.
        /// </summary>
        protected override void Receive()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[]{"StartUpPresentationModel", "Receive", ""});

            RaiseReceiveCompleted(null, null);

            Program.TraceMessDateTime(TraceEventType.Stop, new string[]{"StartUpPresentationModel", "Receive", ""});
        }

        public void Dispose()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[]{"StartUpPresentationModel", "Dispose", ""});

            Dispose(disposing: true);
            GC.SuppressFinalize(this);

            Program.TraceMessDateTime(TraceEventType.Stop, new string[]{"StartUpPresentationModel", "Dispose", ""});
        }

        private void Dispose(bool disposing)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[]{"StartUpPresentationModel", "Dispose", "", "disposing: " + disposing.ToString()});

            // Only marks the instance as disposed; no resources or handlers are released here.
            if (!IsDisposed_bln)
            {
                IsDisposed_bln = true;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, new string[]{"StartUpPresentationModel", "Dispose", "", "disposing: " + disposing.ToString()});
        }

        private void RaisePropertyChanged(string propertyName)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[]{"StartUpPresentationModel", "RaisePropertyChanged", ""});

            try
            {
                // With no handler attached, nothing is raised.
                if (PropertyChanged != null)
                {
                    // Control.Invoke blocks until the handler has run on the UI thread, so the
                    // calling thread waits for the view to update.
                    if ((View_obj != null) && (View_obj.InvokeRequired))
                    {
                        View_obj.Invoke(() =>
                            {
                                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                            });
                    }
                    else
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    }

                }
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, new string[]{"StartUpPresentationModel", "RaisePropertyChanged", "", ex.Message});
            }
            

            Program.TraceMessDateTime(TraceEventType.Stop, new string[]{"StartUpPresentationModel", "RaisePropertyChanged", ""});
        }

        public void Set_cnfAutoSetup()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[]{"StartUpPresentationModel", "Set_cnfAutoSetup", ""});

            // Adding 100 to 0 gives a timeout value of 100, which is passed to SendParameter as an
            // int.
            double _TimeOutVal = 0;
            _TimeOutVal = _TimeOutVal + 100;
            // SendParameter from the base class runs this action with the timeout and a resource
            // label; the action writes true to the controller's auto-setup flag.
            SendParameter(() =>
            {
                Program.Controller.Write_AutoSetup(true);
                

            }, Convert.ToInt32(_TimeOutVal), Resources.advTabHFSettingsLblAutoScanTime);

            RaiseSendCompleted(null, null);

            Program.TraceMessDateTime(TraceEventType.Stop, new string[]{"StartUpPresentationModel", "Set_cnfAutoSetup", ""});
            
        }


        public void Unset_cnfAutoSetup()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[]{"StartUpPresentationModel", "Unset_cnfAutoSetup", ""});

            double _TimeOutVal = 0;
            _TimeOutVal = _TimeOutVal + 100;
            // Same as Set_cnfAutoSetup, but it writes false to clear the controller's auto-setup
            // flag.
            SendParameter(() =>
            {
                Program.Controller.Write_AutoSetup(false);
                
                

            }, Convert.ToInt32(_TimeOutVal), Resources.advTabHFSettingsLblAutoScanTime);

            RaiseSendCompleted(null, null);

            Program.TraceMessDateTime(TraceEventType.Stop, new string[]{"StartUpPresentationModel", "Unset_cnfAutoSetup", ""});
        }

        public void Read_cnfAutoSetup()
        {
            // Trace entries use the name GetState_cnfAutoSetup, not the method name.
            Program.TraceMessDateTime(TraceEventType.Start, new string[]{"StartUpPresentationModel", "GetState_cnfAutoSetup", ""});

            double _TimeOutVal = 0;
            _TimeOutVal = _TimeOutVal + 100;

            // The action reads the controller's state byte into Trigger_cnfAutoSetup, which the
            // polling loop condition then tests.
            ReceiveParameter(() =>
            {
                byte RecVal;
                RecVal = Program.Controller.Read_AutoSetup();
                Trigger_cnfAutoSetup = RecVal;

            }, Convert.ToInt32(_TimeOutVal), "GetState_cnfAutoSetup");

            RaiseReceiveCompleted(null, null);



            Program.TraceMessDateTime(TraceEventType.Stop, new string[]{"StartUpPresentationModel", "GetState_cnfAutoSetup", ""});
        }
        
        public void SetLanguage(string lang_str)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[]{"StartUpPresentationModel", "SetLanguage", ""});
            // Only stored here; it takes effect when the next run starts.
            CurrLang_str = lang_str;

            Program.TraceMessDateTime(TraceEventType.Stop, new string[]{"StartUpPresentationModel", "SetLanguage", ""});
        }

        private void CheckStatus()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[]{"StartUpPresentationModel", "CheckStatus", ""});
            
            // Mapping: 0 shows every step as succeeded, 1 and 3 show every step as failed, 2 shows
            // only read power as succeeded, and 4 shows read power and separation as succeeded
            // with write power failed. Any other value leaves the images and texts as they were,
            // which is blank after a run has started.
            if (Trigger_cnfAutoSetup == 0)
            {
                ASReadPowerBitmap = Resources.GreenCheckPNG;
                ASSeparateBitmap = Resources.GreenCheckPNG;
                ASWritePowerBitmap = Resources.GreenCheckPNG;

                
                TPower_ReadPow_Text = Resources.TPower_ReadPowSucc;
                TPower_SingleTag_Text = Resources.TPower_SingleTagSucc;
                TPower_WritePow_Text = Resources.TPower_WritePowSucc;
            }
            else if (Trigger_cnfAutoSetup == 1)
            {
                ASReadPowerBitmap = Resources.RedFailPNG;
                ASSeparateBitmap = Resources.RedFailPNG;
                ASWritePowerBitmap = Resources.RedFailPNG;

                TPower_ReadPow_Text = Resources.TPower_ReadPowFail;
                TPower_SingleTag_Text = Resources.TPower_SingleTagFail;
                TPower_WritePow_Text = Resources.TPower_WritePowFail;
            }
            else if (Trigger_cnfAutoSetup == 2)
            {
                ASReadPowerBitmap = Resources.GreenCheckPNG;
                ASSeparateBitmap = Resources.RedFailPNG;
                ASWritePowerBitmap = Resources.RedFailPNG;

                TPower_ReadPow_Text = Resources.TPower_ReadPowSucc;
                TPower_SingleTag_Text = Resources.TPower_SingleTagFail;
                TPower_WritePow_Text = Resources.TPower_WritePowFail;
            }
            else if (Trigger_cnfAutoSetup == 3)
            {
                ASReadPowerBitmap = Resources.RedFailPNG;
                ASSeparateBitmap = Resources.RedFailPNG;
                ASWritePowerBitmap = Resources.RedFailPNG;

                TPower_ReadPow_Text = Resources.TPower_ReadPowFail;
                TPower_SingleTag_Text = Resources.TPower_SingleTagFail;
                TPower_WritePow_Text = Resources.TPower_WritePowFail;
            }
            else if (Trigger_cnfAutoSetup == 4)
            {
                ASReadPowerBitmap = Resources.GreenCheckPNG;
                ASSeparateBitmap = Resources.GreenCheckPNG;
                ASWritePowerBitmap = Resources.RedFailPNG;

                TPower_ReadPow_Text = Resources.TPower_ReadPowSucc;
                TPower_SingleTag_Text = Resources.TPower_SingleTagSucc;
                TPower_WritePow_Text = Resources.TPower_WritePowFail;
            }
            

            Program.TraceMessDateTime(TraceEventType.Stop, new string[]{"StartUpPresentationModel", "CheckStatus", ""});
        }

        public void Stop_Autosetup()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[]{"StartUpPresentationModel", "Stop_Autosetup", ""});

            // Ends a run by writing false to the controller's auto-setup flag.
            Unset_cnfAutoSetup();

            Program.TraceMessDateTime(TraceEventType.Stop, new string[]{"StartUpPresentationModel", "Stop_Autosetup", ""});
        }

        public void Complete_AutoSetup()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[]{"StartUpPresentationModel", "Complete_AutoSetup", ""});



            // Forced to 100 whatever the run reached, and the result controls are shown, which
            // sets the height to 270.
            Progress = 100;
            BIS_V_ASCtrls_IsVisible = true;
            
            
            
            

            // Only exceptions from CheckStatus and Receive reach this handler; they are published
            // as a failure status message.
            try
            {
                CheckStatus();
                Receive();
            }
            catch (Exception ex)
            {
                string _text_str;
                _text_str = "Autosetup error: \n{" + ex.Message + "}";
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(_text_str, StatusMessageTypeEnum.Failure));
            }
            
            
            Program.TraceMessDateTime(TraceEventType.Stop, new string[]{"StartUpPresentationModel", "Complete_AutoSetup", ""});
        }

        /// <summary>
        /// Blocks its calling thread until the run ends, sleeping between polls, so calling it on
        /// the UI thread would freeze the form.
        /// </summary>
        public void DoAutoSetup_PowerModel()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[]{"StartUpPresentationModel", "DoAutoSetup_PowerModel", ""});

            // Thousands-grouping format for elapsed milliseconds: in an English culture, 12345
            // prints as 12,345.
            string _frmt_str = "##,#";
            string _text_str = "";
            // Sets the UI culture so that resource texts read later on this thread, such as those
            // in CheckStatus, come out in the chosen language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(CurrLang_str);
            

            int _ts = 0;
            int _to = 0;
            int _el = 0;
            
            

            // Hides the result controls, which shrinks the window to 150, while the run is in
            // progress.
            BIS_V_ASCtrls_IsVisible = false;
            
            EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs("Auto-Setup started", StatusMessageTypeEnum.Success));
            
            // Clears the result from any earlier run, so a state value CheckStatus does not map
            // leaves the result blank.
            ASReadPowerBitmap = BlankImage;
            ASSeparateBitmap = BlankImage;
            ASWritePowerBitmap = BlankImage;
            TPower_ReadPow_Text = "";
            TPower_SingleTag_Text = "";
            TPower_WritePow_Text = "";
            
            Progress = 5;
            // Clears any stop request left from an earlier run.
            SkipCycle = false;

            Set_cnfAutoSetup();

            Progress = 10;

            _ts = Environment.TickCount;
            _to = _ts + TIMEOUT_AUTOSETUP_MS;
            _el = 0;
            // Resets the local state to 0, so phase 1 waits for the controller to report a value
            // other than 0.
            Trigger_cnfAutoSetup = 0;
            
            // Phase 1 polls every 500 ms. Progress is elapsed time over the deadline: 500 ms gives
            // 0, which overwrites the 10 set above, and 60000 ms gives 25.
            while ((Trigger_cnfAutoSetup == 0) && (Environment.TickCount < _to) && ! SkipCycle)
            {
                // The loop condition already requires SkipCycle to be false, so this branch runs
                // only when another thread sets it between that check and this line. The state is
                // forced to 1 so the result shows all steps as failed.
                if (SkipCycle)
                {
                    Trigger_cnfAutoSetup = 1;
                    Complete_AutoSetup();
                    Stop_Autosetup();
                    return;
                }
                // A value other than 0 read here ends phase 1 at the next condition check.
                Read_cnfAutoSetup();

                Thread.Sleep(500);
                _el = Environment.TickCount - _ts;
                Progress = _el * 100 / TIMEOUT_AUTOSETUP_MS;
            }
            
            // Phase-1 deadline: the elapsed time is reported, the state is forced to 1 so all
            // steps show as failed, and the flag is cleared on the controller.
            if(Environment.TickCount >= _to)
            {
                _text_str = "Auto-Setup hasn't been started after timeout: " + _el.ToString(_frmt_str, CultureInfo.CurrentCulture) + " [ms]";
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(_text_str, StatusMessageTypeEnum.Failure));
                Trigger_cnfAutoSetup = 1;
                Complete_AutoSetup();
                Stop_Autosetup();
                return;
            }
            // Phase 2 starts a fresh deadline of the same length.
            _ts = Environment.TickCount;
            _to = _ts + TIMEOUT_AUTOSETUP_MS;
            // If phase 1 ended with a state other than 1, or because SkipCycle was set, this loop
            // is skipped. A skipped run is ended below; otherwise the run falls through to the
            // success message.
            while ((Trigger_cnfAutoSetup == 1) && (Environment.TickCount < _to) && !SkipCycle)
            {
                // Same race window as in phase 1, but here the state is left as it is.
                if (SkipCycle)
                {
                    Complete_AutoSetup();
                    Stop_Autosetup();
                    return;
                }
                Read_cnfAutoSetup();

                // Phase 2 polls every 50 ms, ten times as often as phase 1.
                Thread.Sleep(50);
                _el = Environment.TickCount - _ts;
                Progress = _el * 100 / TIMEOUT_AUTOSETUP_MS;
            }

            // Phase-2 deadline: the state is still 1, so CheckStatus shows every step as failed
            // before the flag is cleared.
            if (Environment.TickCount >= _to)
            {
                _text_str = "Auto-Setup hasn't been completed after timeout: " + _el.ToString(_frmt_str, CultureInfo.CurrentCulture) + " [ms]";
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(_text_str, StatusMessageTypeEnum.Failure));
                Complete_AutoSetup();
                Stop_Autosetup();
                return;
            }


            // A stop request that ended either phase lands here. A state still at 0 is forced to
            // 1, so the result shows failure.
            if (SkipCycle)
            {
                if (Trigger_cnfAutoSetup == 0)
                {
                    Trigger_cnfAutoSetup = 1;
                }
                Complete_AutoSetup();
                Stop_Autosetup();
                return;
            }

            // Reached when no deadline passed and no stop was requested, including the case where
            // phase 1 ended on a value other than 1. Unlike the other endings, no write of false
            // follows Complete_AutoSetup.
            _text_str = "Auto-Setup finished\n";
            _text_str = _text_str + "Elapsed time: " + _el.ToString(_frmt_str, CultureInfo.CurrentCulture) + " [ms]";
            EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(_text_str, StatusMessageTypeEnum.Success));
            Complete_AutoSetup();
            
            // The closing trace is written only on this path; every early return above skips it.
            Program.TraceMessDateTime(TraceEventType.Stop, new string[]{"StartUpPresentationModel", "DoAutoSetup_PowerModel", ""});


            

        }

        
    }
}
