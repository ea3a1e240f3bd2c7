/*
 * Builds the whole user interface once, at startup, and keeps every shared object in the static
 * fields that the windows and view models reach through App. OnStartup runs in a fixed order. It
 * creates the communicator, then the views, then the view models, which take View_MainWindow and
 * so must come after it. It then joins views to view models, wires the events, loads the settings
 * and shows the start window. The settings are compared as text. load_Settings keeps a snapshot,
 * and CheckChangedSettings and SaveSettings first copy the current view-model values into
 * Settings.Default through TakeSettings. OnExit disposes the scheduler before the base shutdown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows;
using Elnovex.BISCockpit.Model.CommunicatorWrappers;
using Elnovex.BISCockpit.Properties;
using Elnovex.BISCockpit.View.MainWindow;
using Elnovex.BISCockpit.ViewModel;
using Elnovex.BISCockpit.ViewModel.Interface;

namespace Elnovex.BISCockpit
{
    /// <summary>
    /// Start of the program: creates the communicator, the scheduler and the views and view models
    /// the windows reach as App's static members, joins them, loads the saved settings and opens
    /// the StartWindow, which shows the MainWindow when it has faded out.
    /// </summary>
    public partial class App : Application
    {
        public static string MessBoxCaption = "BIS Cockpit";
        public static bool IsReadMode, IsVerInfo_OK, IsBISX81;
        public static string DefaultDataFile = @"Data/BisTags.xml", CurrentDataFile = @"LastDataset.xml";
        /// <summary>
        /// Resolves to an Elnovex\BISCockpit folder under the current user's roaming application
        /// data folder; Path.Combine only builds the string and does not create the folder.
        /// </summary>
        public static string BISCockpit_AppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Elnovex", "BISCockpit");

        public static BISCommunicator CommunicatorObj;
        public static CommandScheduler SchedulerObj;
        public static MainWindow View_MainWindow;
        public static MainWindowViewModel ViewModel_MainWindow;
        public static InterfaceWindowViewModel Interface_ViewModel;
        public static UCRS232ViewModel RS232_ViewModel;
        public static UCTCPViewModel TCP_ViewModel;
        /// <summary>
        /// Filled in OnStartup with four entries for heads 1 to 4, so head n sits at index n-1.
        /// </summary>
        public static List<UCHeadViewModel> UCViewModel_Head_List = new List<UCHeadViewModel>();
        public static UCDataManipViewModel UCViewModel_RWDataManip, UCViewModel_CRCDataManip;
        public static UCDataManipView UCView_RWDataManip, UCView_CRCDataManip;
        public static UCInitViewModel UCViewModel_Init;
        public static UCInitView UCView_Init;
        public static UCParamViewModel UCViewModel_Param;
        public static UCParamView UCView_Param;
        public static UCParamDeviceViewModel UCViewModel_ParamDevice;
        public static UCParamDeviceView UCView_ParamDevice;
        public static UCParamIPaddressBoxModel UCViewModel_ParamIpAddressBoxModel, UCViewModel_ParamIpNetmaskBoxModel, UCViewModel_ParamIpGatewayBoxModel;
        public static UCParamIPaddressBox UCView_ParamIpAddressBox, UCView_ParamIpNetmaskBox, UCView_ParamIpGatewayBox;
        public static UCParamHeadViewModel UCViewModel_ParamHead;
        public static UCParamHeadView UCView_ParamHead;
        /// <summary>
        /// Index-aligned with UCView_ParamHeadBox: OnStartup fills both with four items, and entry
        /// i of this list becomes the DataContext of view i.
        /// </summary>
        public static List<UCParamHeadBoxModel> UCViewModel_ParamHeadBox = new List<UCParamHeadBoxModel>();
        public static List<UCParamHeadBox> UCView_ParamHeadBox = new List<UCParamHeadBox>();
        public static UCParamIoLinkViewModel UCViewModel_ParamIoLink;
        public static UCParamIoLinkView UCView_ParamIoLink;
        public static UC01_CmdsView UCView_Cmds;
        public static UC02_IOL_RW_ViewModel IOL_RW_vm_obj;
        public static UC02_IOLink_RW_View IOL_RW_view_obj;
        public static UC02_LockC_ViewModel LockC_vm_obj;
        public static UC02_LockC_View LockC_view_obj;
        public static UC01_App_View AppUC_View_obj;

        /// <summary>
        /// Settings.Default as text, taken right after loading; CheckChangedSettings compares
        /// against it, and SaveSettings does not renew it.
        /// </summary>
        static string LoadedSettings;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The communicator and the two UC02 view models take no window, so they are made
            // before the views; all other view models wait for View_MainWindow.
            CommunicatorObj = new BISCommunicator();
            IOL_RW_vm_obj = new UC02_IOL_RW_ViewModel();
            LockC_vm_obj = new UC02_LockC_ViewModel();

            // the views, inner ones first: the tab views and the main window place them in their constructors
            UCView_RWDataManip = new UCDataManipView();
            UCView_CRCDataManip = new UCDataManipView();
            LockC_view_obj = new UC02_LockC_View();
            IOL_RW_view_obj = new UC02_IOLink_RW_View();
            UCView_Init = new UCInitView();
            UCView_ParamIpAddressBox = new UCParamIPaddressBox();
            UCView_ParamIpNetmaskBox = new UCParamIPaddressBox();
            UCView_ParamIpGatewayBox = new UCParamIPaddressBox();
            UCView_ParamDevice = new UCParamDeviceView();
            // The four head boxes exist before UCParamHeadView is constructed, matching the
            // inner-first order of this block.
            for (int i = 0; i < 4; i++) UCView_ParamHeadBox.Add(new UCParamHeadBox());
            UCView_ParamHead = new UCParamHeadView();
            UCView_ParamIoLink = new UCParamIoLinkView();
            UCView_Param = new UCParamView();
            UCView_Cmds = new UC01_CmdsView();
            AppUC_View_obj = new UC01_App_View();
            // Created last among the views because every view model below takes it as a
            // constructor argument.
            View_MainWindow = new MainWindow();

            // the view models, which follow the main window's language changes
            SchedulerObj = new CommandScheduler();
            Interface_ViewModel = new InterfaceWindowViewModel(View_MainWindow);
            RS232_ViewModel = new UCRS232ViewModel(View_MainWindow);
            TCP_ViewModel = new UCTCPViewModel(View_MainWindow);
            // Passes the head numbers 1 to 4, while the list index runs from 0 to 3.
            for (int i = 1; i <= 4; i++) UCViewModel_Head_List.Add(new UCHeadViewModel(i, View_MainWindow));
            ViewModel_MainWindow = new MainWindowViewModel(View_MainWindow);
            UCViewModel_RWDataManip = new UCDataManipViewModel(View_MainWindow);
            UCViewModel_CRCDataManip = new UCDataManipViewModel(View_MainWindow);
            UCViewModel_Init = new UCInitViewModel(View_MainWindow);
            UCViewModel_Param = new UCParamViewModel(View_MainWindow);
            UCViewModel_ParamDevice = new UCParamDeviceViewModel(View_MainWindow);
            UCViewModel_ParamIpAddressBoxModel = new UCParamIPaddressBoxModel(View_MainWindow);
            UCViewModel_ParamIpNetmaskBoxModel = new UCParamIPaddressBoxModel(View_MainWindow);
            UCViewModel_ParamIpGatewayBoxModel = new UCParamIPaddressBoxModel(View_MainWindow);
            for (int i = 0; i < 4; i++) UCViewModel_ParamHeadBox.Add(new UCParamHeadBoxModel(View_MainWindow));
            UCViewModel_ParamHead = new UCParamHeadViewModel(View_MainWindow);
            UCViewModel_ParamIoLink = new UCParamIoLinkViewModel(View_MainWindow);

            // join views and view models
            View_MainWindow.DataContext = ViewModel_MainWindow;
            UCView_RWDataManip.DataContext = UCViewModel_RWDataManip;
            UCView_CRCDataManip.DataContext = UCViewModel_CRCDataManip;
            // The read/write pane and the CRC pane are the same view type; only the CRC one gets
            // DisableRW.
            UCView_CRCDataManip.DisableRW();
            UCView_Init.DataContext = UCViewModel_Init;
            UCView_Param.DataContext = UCViewModel_Param;
            UCView_ParamDevice.DataContext = UCViewModel_ParamDevice;
            UCView_ParamIpAddressBox.DataContext = UCViewModel_ParamIpAddressBoxModel;
            UCView_ParamIpNetmaskBox.DataContext = UCViewModel_ParamIpNetmaskBoxModel;
            UCView_ParamIpGatewayBox.DataContext = UCViewModel_ParamIpGatewayBoxModel;
            for (int i = 0; i < 4; i++) UCView_ParamHeadBox[i].DataContext = UCViewModel_ParamHeadBox[i];
            // Hex boxes get their byte providers by direct assignment rather than through
            // DataContext.
            UCView_RWDataManip.HexBox_DataManip.ByteProvider = UCViewModel_RWDataManip.DynamicBytes;
            UCView_CRCDataManip.HexBox_DataManip.ByteProvider = UCViewModel_CRCDataManip.DynamicBytes;
            // Both Init hex boxes receive the same DynamicBytes object, so they show the same
            // bytes.
            UCView_Init.hexBox1.ByteProvider = UCView_Init.hexBox2.ByteProvider = UCViewModel_Init.DynamicBytes;
            UCView_ParamHead.DataContext = UCViewModel_ParamHead;
            UCView_ParamIoLink.DataContext = UCViewModel_ParamIoLink;
            AppUC_View_obj.DataContext = new UC01_App_ViewModel(View_MainWindow);
            AppUC_View_obj.panelEdit.DataContext = new BisTagEditViewModel(ViewModel_MainWindow.BisTagRepository, View_MainWindow);
            AppUC_View_obj.panelData.DataContext = new BisTagDataViewModel(ViewModel_MainWindow.BisTagRepository, View_MainWindow);
            for (int i = 0; i < 4; i++)
                View_MainWindow.Grid_Heads.Children.Add(new UCHeadView { DataContext = UCViewModel_Head_List[i], Margin = new Thickness(0, 24 * i, 0, 0), VerticalAlignment = VerticalAlignment.Top });

            // events that nothing else subscribes
            SchedulerObj.OnLanguageChanged(null, null);
            View_MainWindow.RequestLanguageChange += SchedulerObj.OnLanguageChanged;
            View_MainWindow.RequestLanguageChange += UCView_RWDataManip.OnLanguageChanged;
            View_MainWindow.RequestLanguageChange += UCView_CRCDataManip.OnLanguageChanged;
            View_MainWindow.RequestLanguageChange += UCView_Init.OnLanguageChanged;
            UCViewModel_RWDataManip.HexBoxRefreshed += UCView_RWDataManip.OnHexBoxRefreshed;
            UCViewModel_CRCDataManip.HexBoxRefreshed += UCView_CRCDataManip.OnHexBoxRefreshed;
            IOL_RW_vm_obj.HexBox_IN_Refreshed += IOL_RW_view_obj.On_HexBox_IN_Refreshed;
            IOL_RW_vm_obj.HexBox_OUT_Refreshed += IOL_RW_view_obj.On_HexBox_OUT_Refreshed;
            foreach (UCHeadViewModel head in UCViewModel_Head_List) head.RequestHeadChanged += ViewModel_MainWindow.OnHeadChanged;
            // the System menu first (it stops the poll), then the status display (it starts the poll when connected)
            RS232_ViewModel.RequestStatusChanged += View_MainWindow.OnStatusMessageChanged;
            TCP_ViewModel.RequestStatusChanged += View_MainWindow.OnStatusMessageChanged;
            // These subscriptions come after the View_MainWindow ones on the same events, and
            // delegates run in subscription order, so OnStatusMessageChanged runs before
            // OnStatusChanged. UCViewModel_ParamDevice reaches only OnStatusChanged.
            RS232_ViewModel.RequestStatusChanged += ViewModel_MainWindow.OnStatusChanged;
            TCP_ViewModel.RequestStatusChanged += ViewModel_MainWindow.OnStatusChanged;
            UCViewModel_ParamDevice.RequestStatusChanged += ViewModel_MainWindow.OnStatusChanged;

            // Runs only after all view models exist, because it writes into them.
            load_Settings();
            // The start window is not kept in a field; Show opens it without blocking OnStartup.
            new StartWindow().Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // Runs before base.OnExit, so the poll thread is ended while the application is still
            // shutting down.
            SchedulerObj.Dispose();     // ends the tag ID poll thread
            base.OnExit(e);
        }

        /// <summary>
        /// Puts the saved interface settings into the interface view models; the main window takes
        /// the language, system and head settings itself.
        /// </summary>
        static void load_Settings()
        {
            Settings s = Settings.Default;
            Interface_ViewModel.IsAutoconnectAtStart = s.IsAutoconnectAtStart;
            Interface_ViewModel.Current_InterfaceType = s.Current_InterfaceType;
            RS232_ViewModel.Current_Port = s.Current_Port;
            TCP_ViewModel.Current_NIC_Name = s.Current_NIC;
            TCP_ViewModel.SetIPstrings(s.Current_IP);
            TCP_ViewModel.Current_Ending = s.Current_Ending_IP;
            // Taken from Settings.Default itself, not from the view models, before any
            // TakeSettings call.
            LoadedSettings = SettingsText();
        }

        /// <summary>
        /// Takes the current values of the view models into Settings.Default.
        /// </summary>
        static void TakeSettings()
        {
            Settings s = Settings.Default;
            s.IsAutoconnectAtStart = Interface_ViewModel.IsAutoconnectAtStart;
            s.Current_InterfaceType = Interface_ViewModel.Current_InterfaceType;
            // Besides the values load_Settings reads, this also writes the system, category, head
            // and per-head system indexes. CurrentDirectory and CurrentLocalization are not
            // written here.
            s.Current_BISSystem = Interface_ViewModel.Current_BISSystem;
            s.Current_BISCategory = Interface_ViewModel.Current_BISCategory;
            s.Current_Port = RS232_ViewModel.Current_Port;
            s.Current_NIC = TCP_ViewModel.Current_NIC_Name;
            s.Current_IP = TCP_ViewModel.GetIPstrings();
            s.Current_Ending_IP = TCP_ViewModel.Current_Ending;
            s.Current_Head = ViewModel_MainWindow.CurrentHead;
            s.Current_HeadV0_SysIndex = ViewModel_MainWindow.CurrentSysV0_Index;
            s.Current_HeadV1_SysIndex = ViewModel_MainWindow.CurrentSysV1_Index;
            s.Current_HeadV2_SysIndex = ViewModel_MainWindow.CurrentSysV2_Index;
            s.Current_HeadV3_SysIndex = ViewModel_MainWindow.CurrentSysV3_Index;
        }

        static string SettingsText()
        {
            // Builds "Name=value" pairs for every setting, sorted by name and joined by '|', for
            // example "CurrentDirectory=|CurrentLocalization=en-US|...". Sorting makes the text
            // independent of the order in which Properties enumerates.
            return string.Join("|", Settings.Default.Properties.Cast<SettingsProperty>().OrderBy(p => p.Name).Select(p => p.Name + "=" + Settings.Default[p.Name]));
        }

        /// <summary>
        /// True when the settings differ from those loaded at the start.
        /// </summary>
        public static bool CheckChangedSettings()
        {
            // Leaves the current values in Settings.Default even when only checking; they are not
            // stored until Save.
            TakeSettings();
            // Every property takes part, so a setting changed elsewhere, such as CurrentDirectory,
            // also counts as a change.
            return SettingsText() != LoadedSettings;
        }

        public static void SaveSettings()
        {
            TakeSettings();
            // Writes the user-scoped values to the user's configuration; LoadedSettings keeps the
            // startup text, so a later CheckChangedSettings still compares against startup.
            Settings.Default.Save();
        }
    }
}
