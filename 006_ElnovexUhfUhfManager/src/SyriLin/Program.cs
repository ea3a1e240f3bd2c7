using System;
using System.Threading;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager;
using Elnovex.Uhf.UhfManager.Infrastructure;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Forms;
using Elnovex.Uhf.UhfManager.Forms.Main;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Aspects;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.UhfManager.Utility;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Diagnostics;
using System.IO;
using Forms = Elnovex.Uhf.UhfManager.Forms;

namespace SyriLin
{
    static class Program
    {
        private static object Lock_ScanToFilePath = new object();
        private static string _scanToFilePath_Text = "";
        public static string ScanToFilePath_Text
        {
            get
            {
                lock (Lock_ScanToFilePath)
                {
                    return _scanToFilePath_Text;
                }
            }
            set
            {
                lock (Lock_ScanToFilePath)
                {
                    _scanToFilePath_Text = value;
                }
            }
        }

        private const string logfilepath = @"c:\logs\Elnovex.Uhf.UhfManager.csv";

        private static object Lock_CurrentUserName = new object();
        private static string _currentUserName = LoginLevelEnum.user.ToString();
        public static string CurrentUserName
        {
            get
            {
                lock (Lock_CurrentUserName)
                {
                    return _currentUserName;
                }
            }
            set
            {
                lock (Lock_CurrentUserName)
                {
                    _currentUserName = value;
                }
            }
        }

        private static object Lock_CurrentLoginLevel = new object();
        private static LoginLevelEnum _currentLoginLevel = LoginLevelEnum.user;
        public static LoginLevelEnum CurrentLoginLevel
        {
            get
            {
                lock (Lock_CurrentLoginLevel)
                {
                    return _currentLoginLevel;
                }
            }
            set
            {
                lock (Lock_CurrentLoginLevel)
                {
                    _currentLoginLevel = value;
                }
            }
        }

        private static object Lock_ICurr_ProtocolType = new object();
        private static ENum_ProtocolType _curr_ProtocolType = ENum_ProtocolType.undefined;
        public static ENum_ProtocolType Curr_ProtocolType
        {
            get
            {
                lock (Lock_ICurr_ProtocolType)
                {
                    return _curr_ProtocolType;
                }
            }
            set
            {
                lock (Lock_ICurr_ProtocolType)
                {
                    _curr_ProtocolType = value;
                }
            }
        }

        private static object Lock_ConnectIPPort = new object();
        private static int _connectIPPort_I = 10001;
        public static int ConnectIPPort_I
        {
            get
            {
                lock (Lock_ConnectIPPort)
                {
                    return _connectIPPort_I;
                }
            }
            set
            {
                lock (Lock_ConnectIPPort)
                {
                    _connectIPPort_I = value;
                }
            }
        }

        private static object Lock_IsConnected = new object();
        private static bool _isConnected = false;
        public static bool IsConnected
        {
            get
            {
                lock (Lock_IsConnected)
                {
                    return _isConnected;
                }
            }
            set
            {
                lock (Lock_IsConnected)
                {
                    _isConnected = value;
                }
            }
        }

        public static byte[] AccessPW_Control_Bytes = new byte[4];

        private static object Lock_Current_UHF_HeadIndex = new object();
        private static int _current_UHF_HeadIndex = -1;
        public static int Current_UHF_HeadIndex
        {
            get
            {
                lock (Lock_Current_UHF_HeadIndex)
                {
                    return _current_UHF_HeadIndex;
                }
            }
            set
            {
                lock (Lock_Current_UHF_HeadIndex)
                {
                    _current_UHF_HeadIndex = value;
                }
            }
        }

        private static object Lock_Warning_str = new object();
        private static string _warning_str = "";
        public static string Warning_str
        {
            get
            {
                lock (Lock_Warning_str)
                {
                    return _warning_str;
                }
            }
            set
            {
                lock (Lock_Warning_str)
                {
                    _warning_str = value;
                }
            }
        }

        #region Debug 
        public static IController Controller { get; set; }

        internal static bool LogAvailable = true;
        internal static System.Diagnostics.SourceSwitch traceSwitch =
            new System.Diagnostics.SourceSwitch("-") { Level = System.Diagnostics.SourceLevels.Verbose };

        internal static TraceSource trace = null;

        public static void TraceMessDateTime(TraceEventType eType, params string[] mess2write)
        {
        }
        #endregion
        private static object Lock_IsCancelBootstrap = new object();
        private static bool _isCancelBootstrap = false;
        public static bool IsCancelBootstrap
        {
            get
            {
                lock (Lock_IsCancelBootstrap)
                {
                    return _isCancelBootstrap;
                }
            }
            set
            {
                lock (Lock_IsCancelBootstrap)
                {
                    _isCancelBootstrap = value;
                }
            }
        }

        private static IConfigurationService ConfigurationService_obj;
        private static Factory<MainWindow> MainWindowFactory_obj;
        private static IControllerFactory ControllerFactory_obj;
        private static volatile bool HasMinSplashTimeElapsed_bln = false;
        private static ApplicationContext SplashContext_obj;
        private const int MIN_SPLASH_TIME = 2000; // milliseconds
        private static System.Threading.Timer SplashTimer_obj;
        private static object Lock_IsTryConnect = new object();
        private static bool _isTryConnect = false;
        public static bool IsTryConnect
        {
            get
            {
                lock (Lock_IsTryConnect)
                {
                    return _isTryConnect;
                }
            }
            set
            {
                lock (Lock_IsTryConnect)
                {
                    _isTryConnect = value;
                }
            }
        }

        public  static DateTime lastDateTime { get; private set; } 
        #region ScanToFile
        internal static DateTime LastDateTime_dt { get; private set; } 
        private static string ScanToFile_Header_str = "Type\tDate\tTime\tElapsed_ms\tAnt1\tAnt2\tAnt3\tAnt4\tEPC_TID\tRSSI\tCount\tCycle";

        private static object Lock_Curr_ScanToFilePath = new object();
        private static string _curr_ScanToFilePath_Text = "";
        public static string Curr_ScanToFilePath_Text
        {
            get
            {
                lock (Lock_Curr_ScanToFilePath)
                {
                    return _curr_ScanToFilePath_Text;
                }
            }
            set
            {
                lock (Lock_Curr_ScanToFilePath)
                {
                    _curr_ScanToFilePath_Text = value;
                }
            }
        }

        public static void Init_ScanToFile()
        {
            Curr_ScanToFilePath_Text = ScanToFilePath_Text;
            if (Curr_ScanToFilePath_Text.Length == 0)
            {
                return;
            }

            //Open file or create it with the header is file doesn't exist
            string longFilePath_str = Path.GetDirectoryName(ScanToFilePath_Text);

            // A name without a folder ("scan.tsv") lies in the working folder.
            if (longFilePath_str.Length > 0 && !Directory.Exists(longFilePath_str))
            {
                Directory.CreateDirectory(longFilePath_str);
            }

            if (!System.IO.File.Exists(Curr_ScanToFilePath_Text))
            {
                using (System.IO.TextWriter tw = System.IO.File.AppendText(Curr_ScanToFilePath_Text))
                {
                    tw.WriteLine(ScanToFile_Header_str);
                }
            }

        }

        public static void Close_ScanToFile()
        {
            Curr_ScanToFilePath_Text = "";
        }

        public static void AddRecordToScanLog(ScanToFile_RecordType_Enum even_type,
                                                bool isant1 = false, bool isant2 = false, bool isant3 = false, bool isant4 = false,
                                                string curr_epctid_str = "", int curr_rssi_i = 0,
                                                int count_i = 0, int cycle_i = 0)
        {
            if (Curr_ScanToFilePath_Text.Length == 0) return;

            string curr_record_str = "";
            long curTickElapsed_lng = 0;
            string sC1 = "-", sC2 = "-", sC3 = "-", sC5 = "-", sC6 = "-", sC7 = "-", sC8 = "-", sC9 = "-";

            #region Set FirstColumn
            switch (even_type)
            {
                case ScanToFile_RecordType_Enum.ScanEvent: sC1 = "S"; break;
                case ScanToFile_RecordType_Enum.TagRow: sC1 = "T"; break;
            }
            #endregion //set FirstColumn

            #region Date anf Time
            DateTime currDataTime = DateTime.Now;
            sC2 = currDataTime.ToString("yyyy_MM_dd");
            sC3 = currDataTime.ToString("HH:mm:ss.fff");
            if (LastDateTime_dt.Ticks > 0) curTickElapsed_lng = currDataTime.Ticks - LastDateTime_dt.Ticks;
            curTickElapsed_lng /= 10000;
            sC5 = curTickElapsed_lng.ToString("D4");
            #endregion

            curr_record_str = sC1 + "\t" + sC2 + "\t" + sC3 + "\t" + sC5;
            if (even_type == ScanToFile_RecordType_Enum.TagRow)
            {
                if (isant1) sC6 = "1"; else sC6 = "0";
                if (isant2) sC7 = "1"; else sC7 = "0";
                if (isant3) sC8 = "1"; else sC8 = "0";
                if (isant4) sC9 = "1"; else sC9 = "0";

                curr_record_str += "\t";
                curr_record_str += sC6 + "\t" + sC7 + "\t" + sC8 + "\t" + sC9+ "\t";
                curr_record_str += curr_epctid_str + "\t" + curr_rssi_i.ToString() + "\t";
                curr_record_str += count_i.ToString() +  "\t" + cycle_i.ToString();
            }


            try
            {
                using (System.IO.TextWriter tw = System.IO.File.AppendText(Curr_ScanToFilePath_Text))
                {
                    tw.WriteLine(curr_record_str);
                }
            }
            catch (Exception e)
            {
            }

            LastDateTime_dt = currDataTime;
        }
        #endregion
        [STAThread]
        private static void Main()
        {
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                Elnovex.Uhf.Driver.Tracer.TraceMessDateTime =
                    Program.TraceMessDateTime;
            }
            catch (Exception ex)
            {
                string aMess = "set callback in driver - catch exception: ";
                aMess += ex.ToString();
                TraceMessDateTime(TraceEventType.Warning, new string[] { "Program", "Main", "", aMess });
                Application.Exit();

            }

            TraceMessDateTime(TraceEventType.Start, new string[] { "Program", "Main", "" });

#if (DEBUG)
            RunInDebugMode();
#else
            RunInReleaseMode();
#endif
            TraceMessDateTime(TraceEventType.Stop, new string[] { "Program", "Main", "" });
        }

        /// <summary>
        /// Display all exceptions while debugging in VS
        /// </summary>
        private static void RunInDebugMode()
        {
            TraceMessDateTime(TraceEventType.Start, new string[] { "Program", "RunInDebugMode", "" });

            try
            {
                ProgInit();
            }
            catch (Exception ex)
            {
                string aMess = "catch exception: ";
                aMess += ex.ToString();
                TraceMessDateTime(TraceEventType.Warning, new string[] { "Program", "RunInDebugMode", "", aMess });
            }

            TraceMessDateTime(TraceEventType.Stop, new string[] { "Program", "RunInDebugMode", "" });
        }

        /// <summary>
        /// Cleaner handling of exceptions while not debugging
        /// </summary>
        private static void RunInReleaseMode()
        {
            TraceMessDateTime(TraceEventType.Start, new string[] { "Program", "RunInReleaseMode", "" });

            Application.ThreadException += Form_UIThreadException;
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += OnAppDomainUnhandledException;

            try
            {
                ProgInit();
            }
            catch (Exception ex)
            {
                string aMess = "catch exception: ";
                aMess += ex.ToString();
                TraceMessDateTime(TraceEventType.Warning, new string[] { "Program", "RunInReleaseMode", "", aMess });

                HandleException(ex);
            }

            TraceMessDateTime(TraceEventType.Stop, new string[] { "Program", "RunInReleaseMode", "" });
        }

        /// <summary>
        /// Handle any unexpected exceptions
        /// </summary>
        /// <param name="sender">Unknown</param>
        /// <param name="e">Unknown</param>
        private static void OnAppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            TraceMessDateTime(TraceEventType.Start, new string[] { "Program", "OnAppDomainUnhandledException", "" });

            HandleException(e.ExceptionObject as Exception);

            TraceMessDateTime(TraceEventType.Stop, new string[] { "Program", "OnAppDomainUnhandledException", "" });
        }

        /// <summary>
        /// Handle unexpected exceptions from the UI
        /// </summary>
        /// <param name="sender">Unknown</param>
        /// <param name="t">Unknown</param>
        private static void Form_UIThreadException(object sender, ThreadExceptionEventArgs t)
        {
            TraceMessDateTime(TraceEventType.Start, new string[] { "Program", "Form_UIThreadException", "" });

            string aMess = "get UI exception, object: ";
            aMess += sender;   // Mono raises ThreadException with a null sender
            aMess += ", ThreadExceptionEventArgs: ";
            aMess += t.Exception != null ? t.Exception.ToString() : "";

            TraceMessDateTime(TraceEventType.Warning, new string[] { "Program", "Form_UIThreadException", "", aMess });

            HandleException(t.Exception);

            TraceMessDateTime(TraceEventType.Stop, new string[] { "Program", "Form_UIThreadException", "" });
        }

        /// <summary>
        /// Deal with exceptions that may occur on startup or after.
        /// </summary>
        /// <param name="ex"></param>
        private static void HandleException(Exception ex)
        {
            TraceMessDateTime(TraceEventType.Start, new string[] { "Program", "HandleException", "" });

            if (ex == null) return;
            ExceptionPolicy.HandleException(ex, "Default Policy");

            TraceMessDateTime(TraceEventType.Stop, new string[] { "Program", "HandleException", "" });
        }

        private static void ProgInit()
        {
            TraceMessDateTime(TraceEventType.Start, new string[] { "Program", "ProgInit", "" });

            string aMess = "";

            // Mono's WindowsFormsSynchronizationContext marshals to one control, made by the first thread that builds
            // a control: this thread, which runs the main window, rather than the splash's
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

            // Display the splash screen on a background thread
            var splashThread = new Thread(StartSplash);
            splashThread.Start();

            IUnityContainer container;
            MainWindow mainWindow = null;
            bool bIsHandleException_b = false;
            bool bIsConnected_b = false;

            try
            {
                #region Set Objects
                // Get the Unity container autob required by the calls resolve to perform dependency injection
                container = GetConfiguredUnityContainer();

                for (int i = 0; i < 3; i++)
                {
                    try
                    {
                        ConfigurationService_obj = (IConfigurationService)
                            container.Resolve(typeof(IConfigurationService));

                        break;
                    }
                    catch (Exception ex)
                    {
                        TraceMessDateTime(TraceEventType.Warning, new string[] { "Program", "ProgInit", "", ex.Message });
                    }
                }

                MainWindowFactory_obj = (Factory<MainWindow>)container.Resolve(typeof(Factory<MainWindow>));
                ControllerFactory_obj = (IControllerFactory)container.Resolve(typeof(IControllerFactory));

                // Set the UI language
                System.Threading.Thread.CurrentThread.CurrentCulture = ConfigurationService_obj.UhfManagerSettings.Culture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = ConfigurationService_obj.UhfManagerSettings.Culture;

                // Need to instantiate a winforms object so that the framework will set its default culture to match that of the UI
                using (Label dummy = new Label())
                {
                    // Do nothing - not used for anything yet, and it gets disposed
                }

                // Get the window from teh container but don't show it
                mainWindow = MainWindowFactory_obj.Create();
                #endregion //set Objects

                #region Connect to Host, if Autoconnect is set
                if (ConfigurationService_obj.InterfaceSettings.AutoConnect)
                {
                    if (IsCancelBootstrap)
                    {
                        TraceMessDateTime(TraceEventType.Warning, new string[] { "Program", "ProgInit", "", "throw - BootstrapCancelledException()" });
                        throw new BootstrapCancelledException();
                    }

                    bIsConnected_b = ControllerFactory_obj.Connect();
                    if (!bIsConnected_b)
                    {
                        if (IsCancelBootstrap)
                        {
                            TraceMessDateTime(TraceEventType.Warning, new string[] { "Program", "ProgInit", "", "throw - 2BootstrapCancelledException()" });
                            throw new BootstrapCancelledException();
                        }

                        // Show a message to let the user know the auto-connect has failed
                        var messageBox = new InfoMsgBox(string.Format(Elnovex.Uhf.UhfManager.Properties.Resources.infoTxtAutoConnectError,
                            ConfigurationService_obj.InterfaceSettings.Type));
                        messageBox.ShowDialog();
                    }
                }
                #endregion //connect to a host
            }
            catch (BootstrapCancelledException bce)
            {
                aMess = "catch exception2: ";
                aMess += bce.ToString();
                TraceMessDateTime(TraceEventType.Warning, new string[] { "Program", "ProgInit", "", aMess });

                ExitSplashThread();
                bIsHandleException_b = true;
            }
            catch (Exception ex)
            {
                TraceMessDateTime(TraceEventType.Warning, new string[] { "Program", "ProgInit", "", ex.Message });

                ExitSplashThread();
                bIsHandleException_b = true;
            }

            if (!bIsHandleException_b)
            {
                // Keep the splash screen open for a minimum amount of time since the disappearance is a bit jarring otherwise
                while (!HasMinSplashTimeElapsed_bln && !IsCancelBootstrap)
                {
                    Thread.Sleep(100);
                }

                try
                {
                    // End the splash screen if the thread is still running (unless bootstrap got cancelled after close by user - then it's already ended)
                    if (!IsCancelBootstrap)
                    {
                        ExitSplashThread();
                    }
                }
                catch (Exception ex)
                {
                    TraceMessDateTime(TraceEventType.Warning, new string[] { "Program", "ProgInit", "", ex.Message });
                }

                // Break if bootstrap was cancelled by user
                if (IsCancelBootstrap)
                {
                    if (bIsConnected_b)
                        ControllerFactory_obj.Disconnect();

                    return;
                }
            }

            // Start the main form as it isn't blocked
            if (mainWindow != null)
            {
                mainWindow.Visible = true;
                mainWindow.Activate();

                Application.ApplicationExit += OnApplicationExit;
                Application.Run(mainWindow);
                // Mono raises ApplicationExit (settings saved, disconnect) only through Application.Exit,
                // not when the main window closes.
                Application.Exit();
            }

            TraceMessDateTime(TraceEventType.Stop, new string[] { "Program", "ProgInit", "" });
        }

        private static void StartSplash()
        {
            TraceMessDateTime(TraceEventType.Start, new string[] { "Program", "StartSplash", "" });

            var splash = new SplashScreen();
            splash.FormClosed += OnSplashScreenClosed;

            // Exit the message loop when the splash screen gets a FormClosed event - see http://msdn.microsoft.com/en-US/library/ms818574.aspx
            SplashContext_obj = new NonExitingApplicationContext(splash);

            SplashTimer_obj = new System.Threading.Timer((state) =>
            {
                HasMinSplashTimeElapsed_bln = true;
            }, null, MIN_SPLASH_TIME, Timeout.Infinite);

            Application.Run(SplashContext_obj);

            TraceMessDateTime(TraceEventType.Stop, new string[] { "Program", "StartSplash", "" });
        }

        private static void OnSplashScreenClosed(object sender, FormClosedEventArgs e)
        {
            TraceMessDateTime(TraceEventType.Start, new string[] { "Program", "OnSplashScreenClosed", "" });

            IsCancelBootstrap = true;

            // Dispose controller created in factory that might otherwise still be connecting/connected in background when user cancels bootstrap
            if (ControllerFactory_obj != null && ControllerFactory.TMP_Controller_obj != null)
            {
                try
                {
                    ControllerFactory.TMP_Controller_obj.Dispose();
                }
                catch (Exception ex)
                {
                    TraceMessDateTime(TraceEventType.Warning, new string[] { "Program", "OnSplashScreenClosed", "", ex.Message });
                }
            }

            ExitSplashThread();

            TraceMessDateTime(TraceEventType.Stop, new string[] { "Program", "OnSplashScreenClosed", "" });
        }

        private static void ExitSplashThread()
        {
            TraceMessDateTime(TraceEventType.Start, new string[] { "Program", "ExitSplashThread", "" });

            // Run on the splash's thread through the splash itself (under Mono no SynchronizationContext leads there);
            // Mono's Application.ExitThread disposes the splash before it posts the quit message to it, so the
            // splash's loop would run on beside the main window's: the splash's context posts it first.
            SplashContext_obj.MainForm.Invoke(new Action(() =>
            {
                SplashContext_obj.ExitThread();
                Application.ExitThread();
            }));

            TraceMessDateTime(TraceEventType.Stop, new string[] { "Program", "ExitSplashThread", "" });
        }

        private static void OnApplicationExit(object sender, EventArgs e)
        {
            TraceMessDateTime(TraceEventType.Start, new string[] { "Program", "OnApplicationExit", "" });

            try
            {
                // Save Scan To File path
                ConfigurationService_obj.UhfManagerSettings.ScanToFilePath_Text = ScanToFilePath_Text;

                // Save settings configuration
                ConfigurationService_obj.SaveSettings();

                // Save global settings
                Elnovex.Uhf.UhfManager.Properties.Settings.Default.Save();

                Application.ApplicationExit -= OnApplicationExit;
                ControllerFactory_obj.Disconnect();
            }
            catch (Exception ex)
            {
                TraceMessDateTime(TraceEventType.Warning, new string[] { "Program", "OnApplicationExit", "", ex.Message });
            }

            TraceMessDateTime(TraceEventType.Stop, new string[] { "Program", "OnApplicationExit", "" });

            if (trace != null)
                trace.Close();
        }

        private static IUnityContainer GetConfiguredUnityContainer()
        {
            TraceMessDateTime(TraceEventType.Start, new string[] { "Program", "GetConfiguredUnityContainer", "" });

            var container = new UnityContainer();

            // Register services
            container.RegisterType<IConfigurationService, ConfigurationService>(new ContainerControlledLifetimeManager())
                     .RegisterType<IFirmwareUpdateService, FirmwareUpdateService>(new ContainerControlledLifetimeManager())
                     .RegisterType(typeof(Factory<>))
                     .RegisterType<IControllerFactory, ControllerFactory>(new ContainerControlledLifetimeManager())
                     .RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager())
                     .RegisterType<IPlatformService, PlatformService>(new ContainerControlledLifetimeManager())
                     .RegisterType<IWindowService, WindowService>(new ContainerControlledLifetimeManager())
                     .RegisterType<IMessageView, MessageWnd>(new TransientLifetimeManager());

            // Register presentation models with interceptors for property changes 
            container.AddNewExtension<Microsoft.Practices.Unity.InterceptionExtension.Interception>();
            container.RegisterType<Forms.Main.ReadWritePresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Elnovex.Uhf.UhfManager.Forms.Main.ScanPresentationModel>(
                 new Interceptor<VirtualMethodInterceptor>(),
                 new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.Interface.Rs232PresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.Interface.TcpIpPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.Interface.UdpIpPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.Options.TransmitPowerPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.Options.StartUpPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.AdvancedOptions.AntennaSettingsPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.Options.AntennaPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.DataTransfer.DataTransferPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.LedRow.LedPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.Options.DeviceSettingsPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.Options.DevparamPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.Options.FilterPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.AdvancedOptions.MultiplexSequenceAndExposureTimePresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.AdvancedOptions.SingleAntennaSettingsPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.AdvancedOptions.RFSettingsPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.AdvancedOptions.EtsiChannelPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.Main.IOSettingsPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.Options.ReadWritePresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.Options.InterfacePresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.AdvancedOptions.AirInterfacePresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.AdvancedOptions.ParameterPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.AdvancedOptions.SystemPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());

            container.RegisterType<Forms.AdvancedOptions.RFDiagnosticPresentationModel >(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.AdvancedOptions.FirmwareUpdatePresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.Main.TagDataPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());
            
            container.RegisterType<Forms.ConfirmationSettingsPresentationModel>(
                new Interceptor<VirtualMethodInterceptor>(),
                new InterceptionBehavior<NotifyPropertyChangedBehavior>());

            TraceMessDateTime(TraceEventType.Stop, new string[] { "Program", "GetConfiguredUnityContainer", "" });

            return container;
        }
    }
}
