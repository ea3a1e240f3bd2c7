/*
 * Drives the main window of a UHF reader manager. It places injected views into the tabs and the
 * status box, and it answers events from the event aggregator: connection changes, reset requests,
 * antenna power masks and tag selection. Each connection redraws the left-hand device picture,
 * menus and LEDs for one protocol family. State is shared through static Program fields:
 * IsConnected, Curr_ProtocolType, Current_UHF_HeadIndex, Controller and the login fields. A
 * working copy of module type and radio standard, CurrUhfVersionInfo, is kept under a lock and
 * reconciled with the configuration's copy by check_is_ComStandard_proper. Refresh_Standards then
 * re-checks the device menu to match.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;
    using Elnovex.Uhf.UhfManager.Infrastructure;
    using Elnovex.Uhf.UhfManager.Controls;
    using Elnovex.Uhf.UhfManager.Domain;
    using Elnovex.Uhf.UhfManager.Events;
    using Elnovex.Uhf.UhfManager.Forms.AdvancedOptions;
    using Elnovex.Uhf.UhfManager.Forms.Interface;
    using Elnovex.Uhf.UhfManager.Forms.LedRow;
    using Elnovex.Uhf.UhfManager.Forms.Options;
    using Elnovex.Uhf.UhfManager.Forms.Status;
    using Elnovex.Uhf.UhfManager.Forms.SystemSetup;
    using Elnovex.Uhf.UhfManager.Properties;
    using Elnovex.Uhf.UhfManager.Services;
    using Elnovex.Uhf.UhfManager.Utility;
    using SyriLin;
    using Elnovex.Uhf.Driver;
    using Elnovex.Uhf.Driver.Communication;
    using Elnovex.Uhf.Driver.Parameters.Normal;

    internal partial class MainWindow : MaskableForm, IRuntimeLocalizableControl
    {
        #region  M A R K :   F I E L D S   And  P R O P E R T I E S   D E C L A R A T I O N S  #
        /// <summary>
        /// Wake-up pauses in milliseconds that OnReset chooses by Curr_ProtocolType. Each comes on
        /// top of the fixed 1000 ms pause taken before the disconnect, so a UHF_Legacy reset waits
        /// about 29 s in all before reconnecting, and a BIS_U_61xx_007 reset about 51 s.
        /// </summary>
        const int                                 WakeUp_Timeout_UHF = 28000;
        const int                                 WakeUp_Timeout_BIS_V = 2000;
        const int                                 WakeUp_Timeout_BIS_U_6127 = 50000;
        /// <summary>
        /// Dialog factories. Handlers call Create for a fresh window on each use. The options,
        /// port, advanced options, system setup and confirmation dialogs are wrapped in using, so
        /// each is disposed as soon as ShowDialog returns.
        /// </summary>
        private readonly Factory<OptionsWnd>      OptionsWindowFactory_obj;
        private readonly Factory<PasswordWnd>     PasswordWindowFactory_obj;
        private readonly Factory<NormenWnd>       NormenWindowFactory_obj;
        private readonly Factory<PortWnd>         PortWindowFactory_obj;
        private readonly Factory<ConfirmationSettingsWnd> ConfirmationSettingsWindowFactory_obj;
        private readonly Factory<AdvancedOptionsWnd> AdvancedOptionsWindowFactory_obj;
        private readonly Factory<SystemSetupWnd>  SystemSetupWindowFactory_obj;
        private readonly Factory<AboutWnd>        AboutWindowFactory_obj;
        /// <summary>
        /// Opens and closes the device link. Connect returns whether it succeeded and is run off
        /// the UI thread by Main_ConnectDisconnect_Click and OnReset. Disconnect is called directly
        /// from several handlers, including the reset and standard checks.
        /// </summary>
        private readonly IControllerFactory       ControllerFactory_obj;
        /// <summary>
        /// Injected views are kept as fields because LoadLanguage localizes them,
        /// SetStandbyMenuCheckmarks sets a flag on the scan view, and OnConnectionStateChanged and
        /// FormClosing call into the read/write view.
        /// </summary>
        private ScanView                          ScanControl_obj;
        private ReadWriteView                     ReadWriteView_obj;
        private IOSettingsView                    IoSettingsView_obj;
        /// <summary>
        /// Guards CurrUhfVersionInfo: replacing the snapshot and comparing standards happen inside
        /// it. SetmenuItem holds this lock while calling check_is_ComStandard_proper, which locks
        /// it again. Monitor locks are reentrant on the same thread, so this does not block.
        /// </summary>
        private object                            Lock_CurrUhfVersionInfo=new object();
        /// <summary>
        /// Working copy of the module type and radio standard chosen in the UI. It is replaced by a
        /// clone of the configuration's UhfVersionInfo whenever its ComStandard is UNDEFINED.
        /// Otherwise SetmenuItem and the IO-Link list edit it, and check_is_ComStandard_proper
        /// copies values in one direction or the other.
        /// </summary>
        private UhfVersionInfo                    CurrUhfVersionInfo = new UhfVersionInfo();
        /// <summary>
        /// Holds UhfVersionInfo (what the connected device reported), UhfManagerSettings (culture,
        /// standby mode, read/write parameters), CurrentRole and InterfaceSettings. Nearly every
        /// handler here reads or writes it.
        /// </summary>
        private IConfigurationService             ConfigurationService_obj;
        private IEventAggregator                  EventAggregator_obj;
        /// <summary>
        /// Written only through IsLoggedIn, so setting it always refreshes the menus.
        /// </summary>
        private bool                              _isLoggedIn;
        /// <summary>
        /// Design-time widths, captured in the constructor before any Resize. RefreshPics treats
        /// WIDTH_MainWindow as the minimum layout width and uses the two header widths to size the
        /// stretchable middle header picture.
        /// </summary>
        private int                               WIDTH_MainWindow;
        private int                               WIDTH_pbMainHeader1;
        private int                               WIDTH_pbMainHeader3;
        /// <summary>
        /// Must equal a UhfModuleTypes entry exactly, because Refresh_Standards checks menu items
        /// against it with string equality when the protocol is BIS_V_007. BIS_UHF_IOL_DEVNAME
        /// below plays the same role for UHF_IOL.
        /// </summary>
        private const string                      BIS_V_DEVNAME = "BIS V-61xx";
        private const string                      BIS_UHF_IOL_DEVNAME = "BIS U-4xx IO-Link";
        /// <summary>
        /// Position i in both lists belongs to head i. The constructor fills them in head order 01
        /// to 04. LoadImages_BIS_V reads BIS_V_Head_List[i] for i from 0 to 3 against them, so the
        /// device must report at least four heads.
        /// </summary>
        private List<PictureBox>                  BIS_V_PicBoxList = new List<PictureBox>();
        private List<Label>                       BIS_V_LabelList = new List<Label>();
        /// <summary>
        /// Filled by BuildMenuItems_Ext in its nested-loop order, so an index here does not match
        /// the UhfModuleTypes index. Each entry still carries the CommStandardtype value taken at
        /// its UhfModuleTypes position. DeviceToolStripMenuItem_Click and SetmenuItem work with
        /// indexes into this list.
        /// </summary>
        private List<DeviceItem>                  DeviceMenuList = new List<DeviceItem>();
        /// <summary>
        /// Set by display_connect_message for TCP/IP and UDP connections and opened by
        /// linklblConnectionState_LinkClicked. It stays empty until the first such connection.
        /// </summary>
        private string                            URL_str = "";
        /// <summary>
        /// Index of the checked IO-Link device in chklb_IOL_Devlist, or -1 while none has been
        /// checked. It lets the ItemCheck handler keep only one item checked at a time.
        /// </summary>
        private int                               LastChecked_Index = -1;

        /// <summary>
        /// Top-level entries of the device menu. BuildMenuItems_Ext places under each one every
        /// UhfModuleTypes entry that contains its text as a substring. The first entry therefore
        /// collects indexes 0, 5, 10, 14, 17, 19 and 22, and the fifth collects indexes 4 and 9.
        /// </summary>
        private static readonly string[] Uhf_Main_ModuleTypes = new string[]
        {
            "BIS U-6020", "BIS U-6026", "BIS U-6027", "BIS U-6028", "BIS U-6127", "BIS V-61xx", "BIS U-4xx IO-Link"
        };

        /// <summary>
        /// Full model names, shown as the leaf items of the device menu. The last two entries, 24
        /// and 25, equal BIS_V_DEVNAME and BIS_UHF_IOL_DEVNAME. That lets Refresh_Standards check
        /// them by exact text for those protocols.
        /// </summary>
        private static readonly string[] UhfModuleTypes = new string[]
        {
            "BIS U-6020-053-104", "BIS U-6027-054-104", "BIS U-6028-048-104", "BIS U-6026-034-104", "BIS U-6127-081-104",
            "BIS U-6020-059-114", "BIS U-6026-034-114", "BIS U-6027-060-114", "BIS U-6028-048-114", "BIS U-6127-081-114",
            "BIS U-6020-059-124", "BIS U-6026-034-124", "BIS U-6027-060-124", "BIS U-6028-048-124",
            "BIS U-6020-059-134", "BIS U-6027-060-134", "BIS U-6028-048-134",
            "BIS U-6020-059-144", "BIS U-6027-060-144",
            "BIS U-6020-059-154", "BIS U-6027-060-154", "BIS U-6028-048-154",
            "BIS U-6020-059-174", "BIS U-6027-060-174",
            "BIS V-61xx", "BIS U-4xx IO-Link"
        };

        /// <summary>
        /// Radio standard of each model, matched by index to UhfModuleTypes. For example, index 5
        /// pairs "BIS U-6020-059-114" with FCC. Adding a model means adding an entry to both
        /// arrays at the same position.
        /// </summary>
        private static readonly ENum_ComStandards[] CommStandardtype = new ENum_ComStandards[]
        {
            ENum_ComStandards.ETSI, ENum_ComStandards.ETSI, ENum_ComStandards.ETSI, ENum_ComStandards.ETSI, ENum_ComStandards.ETSI,
            ENum_ComStandards.FCC, ENum_ComStandards.FCC, ENum_ComStandards.FCC, ENum_ComStandards.FCC, ENum_ComStandards.FCC,
            ENum_ComStandards.CHINA, ENum_ComStandards.CHINA, ENum_ComStandards.CHINA, ENum_ComStandards.CHINA,
            ENum_ComStandards.FCC, ENum_ComStandards.FCC, ENum_ComStandards.FCC,
            ENum_ComStandards.FCC, ENum_ComStandards.FCC,
            ENum_ComStandards.FCC, ENum_ComStandards.FCC, ENum_ComStandards.FCC,
            ENum_ComStandards.FCC, ENum_ComStandards.FCC,
            ENum_ComStandards.ETSI, ENum_ComStandards.ETSI
        };

        private bool IsLoggedIn
        {
            get { return _isLoggedIn; }
            set
            {
                // Menu state for BIS_U_61xx_007 depends on this flag, so the setter refreshes menu
                // visibility right after storing it. SetLogin_Menu and SetLogout_Menu assign it
                // last, so the refresh sees the role they have just set.
                _isLoggedIn = value;
                try
                {
                    SetMenuVisibility();
                }
                catch (Exception e)
                {
                    // A failure while refreshing the menus is only traced. The new login value
                    // stays stored.
                    Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "MainWindow", "", e.Message);
                }
            }
        }
        #endregion


        #region  M A R K :   C O N S T R U C T O R  #
        /// <summary>
        ///     Construct a new main form.
        /// </summary>
        public MainWindow(
            Factory<OptionsWnd> optionsWindowFactory,
            Factory<PasswordWnd> passwordWindowFactory,
            Factory<NormenWnd> normenWindowFactory,
            Factory<PortWnd> portWindowFactory,
            Factory<AdvancedOptionsWnd> advancedOptionsWindowFactory,
            Factory<SystemSetupWnd> systemSetupWindowFactory,
            Factory<ConfirmationSettingsWnd> confirmationSettingsWindowFactory,
            Factory<AboutWnd> aboutWindowFactory,

            IControllerFactory controllerFactory,
            ScanView scanView,
            ReadWriteView readWriteView,
            IOSettingsView ioSettingsView,
            StatusView statusView,
            LedRowView ledRowView,
            LedRow_UHF_61xx_View ledRow_UHF_61xx,
            IConfigurationService configurationService,
            IEventAggregator eventAggregator)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","MainWindow","");
            this.OptionsWindowFactory_obj = optionsWindowFactory;
            this.PasswordWindowFactory_obj = passwordWindowFactory;
            this.NormenWindowFactory_obj = normenWindowFactory;
            this.PortWindowFactory_obj = portWindowFactory;
            this.AdvancedOptionsWindowFactory_obj = advancedOptionsWindowFactory;
            this.SystemSetupWindowFactory_obj = systemSetupWindowFactory;
            this.ConfirmationSettingsWindowFactory_obj = confirmationSettingsWindowFactory;
            this.AboutWindowFactory_obj = aboutWindowFactory;

            this.ControllerFactory_obj = controllerFactory;
            this.ConfigurationService_obj = configurationService;
            this.EventAggregator_obj = eventAggregator;
            
            // Must come first: it creates the panels, tabs and group box that
            // InitializeInjectedComponents adds the views into.
            this.InitializeComponent();
            this.InitializeInjectedComponents(scanView, readWriteView, ioSettingsView, statusView, ledRowView, ledRow_UHF_61xx);
            
            // Subscriptions are made after the controls exist. The connection and reset handlers
            // use ThreadOption.SubscriberAffinityThread, so they are delivered on the thread that
            // ran this constructor. They need that because they touch controls, and OnReset
            // captures that thread's context to unmask later.
            eventAggregator.GetEvent<TagSelectedForReadingEvent>().Subscribe(this.OnTagSelectedForReading);
            eventAggregator.GetEvent<ConnectionStateChangedEvent>().Subscribe(this.OnConnectionStateChanged, ThreadOption.SubscriberAffinityThread, false);
            eventAggregator.GetEvent<ResetEvent>().Subscribe(this.OnReset, ThreadOption.SubscriberAffinityThread, false);
            eventAggregator.GetEvent<TransmitPowerSetEvent>().Subscribe(this.OnPowerSettingsChanged);
            this.SetShortcuts();

            // Program.IsConnected is shared static state that menuLogin_Click,
            // check_is_ComStandard_proper and LocalizeDynamicStrings read. It starts false until
            // the first ConnectionStateChangedEvent.
            Program.IsConnected = false;

            // Device-dependent menu items start disabled. OnConnectionStateChanged enables them
            // per connection and per protocol.
            UHFSystem__StandBy.Enabled = false;
            UHFSystem__Reset.Enabled  = false;
            UHFSystem__AdvancedOptions.Enabled  = false;
            UHFSystem__SystemSetup.Enabled = false;
            Help__ErrorHistory.Enabled = false;
            // Runs once. Calling it again would append a second set of items to the device menu
            // and to DeviceMenuList.
            BuildMenuItems_Ext();
            // Captured before any Resize event, so these hold the design-time sizes that
            // RefreshPics measures against.
            WIDTH_MainWindow = base.Width;
            WIDTH_pbMainHeader1 = pbMainHeader1.Width;
            WIDTH_pbMainHeader3 = pbMainHeader3.Width;
            // With an undefined protocol, SetMenuVisibility and Refresh_Standards take none of
            // their device branches, and CheckHead always passes.
            Program.Curr_ProtocolType = ENum_ProtocolType.undefined;

            // The order sets the head numbering: pbBIS_V_Head01 is index 0, matching
            // BIS_V_Head_List[0].
            BIS_V_PicBoxList.Add(pbBIS_V_Head01);
            BIS_V_PicBoxList.Add(pbBIS_V_Head02);
            BIS_V_PicBoxList.Add(pbBIS_V_Head03);
            BIS_V_PicBoxList.Add(pbBIS_V_Head04);

            BIS_V_LabelList.Add(labelBISV_Head01);
            BIS_V_LabelList.Add(labelBISV_Head02);
            BIS_V_LabelList.Add(labelBISV_Head03);
            BIS_V_LabelList.Add(labelBISV_Head04);

            // Must follow the list filling above, because UnLoadImages clears and hides every
            // entry in both lists. It leaves the device picture hidden until a connection loads
            // one.
            this.UnLoadImages();

            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "MainWindow", "");
        }
        #endregion

        #region  M A R K :   M E T H O D S   D E C L A R A T I O N  #

        /// <summary>
        ///     Initialize injected components.
        /// </summary>
        private void InitializeInjectedComponents(
            ScanView scanView,
            ReadWriteView readWriteView,
            IOSettingsView ioSettingsView,
            StatusView statusView,
            LedRowView ledRowView,
            LedRow_UHF_61xx_View ledRow_UHF_61xx)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "InitializeInjectedComponents", "");

            // Uses the same resource set as the designer, so the injected views get localized
            // layout values from keys such as "scanControl" even though the designer does not
            // create them.
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            // Layout is suspended on every container that gains a child and resumed in matching
            // order at the end. This avoids one layout pass per added control.
            this.pnlMainRight.SuspendLayout();
            this.MainTabControl.SuspendLayout();
            this.tabScan.SuspendLayout();
            this.tabReadWrite.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();

            // Attach the scan control to the Scan tab.
            this.ScanControl_obj = scanView;
            this.ScanControl_obj.Dock = DockStyle.Fill;
            resources.ApplyResources(this.ScanControl_obj, "scanControl");
            this.ScanControl_obj.Name = "scanControl";
            this.tabScan.Controls.Add(this.ScanControl_obj);

            // Attach the R/W control to the R/W tab.
            this.ReadWriteView_obj = readWriteView;
            this.ReadWriteView_obj.Dock = DockStyle.Fill;
            resources.ApplyResources(readWriteView, "readWriteView");
            this.ReadWriteView_obj.Name = "readWriteView";
            this.tabReadWrite.Controls.Add(this.ReadWriteView_obj);

            // Attach the Output Instructions control to the Output Instructions tab.
            this.IoSettingsView_obj = ioSettingsView;
            // Unlike the other views this one is not docked. It goes into tabPage1, which is not
            // part of MainTabControl until OnConnectionStateChanged adds it for some interfaces.
            resources.ApplyResources(ioSettingsView, "ioSettingsView");
            this.IoSettingsView_obj.Name = "ioSettingsView";
            this.tabPage1.Controls.Add(this.IoSettingsView_obj);

            // Attach the status control to the MainWindow.
            this.statusControl = statusView;
            this.statusControl.Dock = DockStyle.Fill;
            resources.ApplyResources(this.statusControl, "statusControl");
            this.statusControl.Name = "statusControl";
            this.gbStatus.Controls.Add(this.statusControl);

            this.ledRowControl = ledRowView;
            resources.ApplyResources(this.ledRowControl, "ledRowControl");
            this.ledRowControl.Name = "ledRowControl";
            // Absolute position inside panLeft. Both LED rows sit over the module picture, and the
            // Load* and UnLoadImages methods decide which one is visible.
            this.ledRowControl.Location = new global::System.Drawing.Point(90, 364); ;
            this.panLeft.Controls.Add(this.ledRowControl);
            // Child index 0 is the front of the z-order, so this LED row paints above the module
            // pictures added earlier.
            this.panLeft.Controls.SetChildIndex(this.ledRowControl,0);


            this.ledRow_UHF_61xx_Control = ledRow_UHF_61xx;
            resources.ApplyResources(this.ledRow_UHF_61xx_Control, "ledRow_UHF_61xx_Control");
            this.ledRow_UHF_61xx_Control.Name = "ledRow_UHF_61xx_Control";
            this.ledRow_UHF_61xx_Control.Location = new global::System.Drawing.Point(38, 365);
            this.panLeft.Controls.Add(this.ledRow_UHF_61xx_Control);
            // Index 1 keeps ledRowControl at the front and puts this row directly behind it, still
            // above every picture box in panLeft.
            this.panLeft.Controls.SetChildIndex(this.ledRow_UHF_61xx_Control,1);

            // Resume the UI.
            this.pnlMainRight.ResumeLayout(false);
            this.pnlMainRight.PerformLayout();
            this.MainTabControl.ResumeLayout(false);
            this.tabScan.ResumeLayout(false);
            this.tabReadWrite.ResumeLayout(false);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);

            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "InitializeInjectedComponents", "");
        }

        /// <summary>
        /// Hover effect: the 46-pixel head picture grows to 56 pixels and moves 5 pixels up and
        /// left, so its centre stays fixed. For head 1 the centre is (19+23, 143+23) = (42, 166)
        /// before and (14+28, 138+28) = (42, 166) after.
        /// </summary>
        private void pbBIS_V_Head01_MouseEnter(object sender, EventArgs e)
        {
            pbBIS_V_Head01.Location = new System.Drawing.Point(14, 138);
            pbBIS_V_Head01.Width=56;
            pbBIS_V_Head01.Height=56;
        }

        /// <summary>
        /// Restores the size and position that OnLoad gives this picture. The coordinates are
        /// relative to pbUHFModuleBottom, its parent after OnLoad.
        /// </summary>
        private void pbBIS_V_Head01_MouseLeave(object sender, EventArgs e)
        {
            pbBIS_V_Head01.Location = new System.Drawing.Point(19, 143);
            pbBIS_V_Head01.Width=46;
            pbBIS_V_Head01.Height=46;
        }

        /// <summary>
        /// Same grow-and-shift effect as head 1, for the right-hand column at x 92.
        /// </summary>
        private void pbBIS_V_Head02_MouseEnter(object sender, EventArgs e)
        {
            pbBIS_V_Head02.Location = new System.Drawing.Point(87, 138);
            pbBIS_V_Head02.Width=56;
            pbBIS_V_Head02.Height=56;
        }

        private void pbBIS_V_Head02_MouseLeave(object sender, EventArgs e)
        {
            pbBIS_V_Head02.Location = new System.Drawing.Point(92, 143);
            pbBIS_V_Head02.Width=46;
            pbBIS_V_Head02.Height=46;
        }

        /// <summary>
        /// Same effect for the lower row at y 207.
        /// </summary>
        private void pbBIS_V_Head03_MouseEnter(object sender, EventArgs e)
        {
            pbBIS_V_Head03.Location = new System.Drawing.Point(14, 202);
            pbBIS_V_Head03.Width=56;
            pbBIS_V_Head03.Height=56;
        }

        private void pbBIS_V_Head03_MouseLeave(object sender, EventArgs e)
        {
            pbBIS_V_Head03.Location = new System.Drawing.Point(19, 207);
            pbBIS_V_Head03.Width=46;
            pbBIS_V_Head03.Height=46;
        }

        /// <summary>
        /// Same effect for the lower right head.
        /// </summary>
        private void pbBIS_V_Head04_MouseEnter(object sender, EventArgs e)
        {
            pbBIS_V_Head04.Location = new System.Drawing.Point(87, 202);
            pbBIS_V_Head04.Width=56;
            pbBIS_V_Head04.Height=56;
        }

        private void pbBIS_V_Head04_MouseLeave(object sender, EventArgs e)
        {
            pbBIS_V_Head04.Location = new System.Drawing.Point(92, 207);
            pbBIS_V_Head04.Width=46;
            pbBIS_V_Head04.Height=46;
        }

        /// <summary>
        /// English_Language was selected.
        /// </summary>
        private void Language__English_Click(object sender, EventArgs e)
        {

            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","Language__English_Click","");
            // Stores the culture in the settings. LoadLanguage then applies it to the threads and
            // controls and checks the matching language menu item. The other language handlers
            // follow the same steps with their own culture name.
            this.ConfigurationService_obj.UhfManagerSettings.Culture = CultureInfo.GetCultureInfo("en-GB");
            this.LoadLanguage();
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "Language__English_Click", "");
        }
        /// <summary>
        /// French_Language was selected.
        /// </summary>
        private void Language__French_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","Language__French_Click","");
            this.ConfigurationService_obj.UhfManagerSettings.Culture = CultureInfo.GetCultureInfo("fr-FR");
            this.LoadLanguage();
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "Language__French_Click", "");
        }
        /// <summary>
        /// German_Language was selected.
        /// </summary>
        private void Language__German_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "Language__German_Click", "");
            this.ConfigurationService_obj.UhfManagerSettings.Culture = CultureInfo.GetCultureInfo("de-DE");
            this.LoadLanguage();
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "Language__German_Click", "");
        }
        /// <summary>
        /// Hungarian_Language was selected.
        /// </summary>
        private void Language__Hungarian_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","Language__Hungarian_Click","");
            this.ConfigurationService_obj.UhfManagerSettings.Culture = CultureInfo.GetCultureInfo("hu-HU");
            this.LoadLanguage();
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "Language__Hungarian_Click", "");
        }

        /// <summary>
        /// Italian_Language was selected.
        /// </summary>
        private void Language__Italian_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","Language__Italian_Click","");
            this.ConfigurationService_obj.UhfManagerSettings.Culture = CultureInfo.GetCultureInfo("it-IT");
            this.LoadLanguage();
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "Language__Italian_Click", "");
        }
        /// <summary>
        /// Spanish_Language was selected.
        /// </summary>
        private void Language__Spanish_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","Language__Spanish_Click","");
            this.ConfigurationService_obj.UhfManagerSettings.Culture = CultureInfo.GetCultureInfo("es-ES");
            
            this.LoadLanguage();
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "Language__Spanish_Click", "");
        }

        /// <summary>
        /// Login and logout for BIS_U_61xx_007 devices only. Afterwards it asks the device for its
        /// current user name and reports success when that name equals Program.CurrentUserName.
        /// </summary>
        private void menuLogin_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "menuLogin_Click", "");
            //  Ha van bejelentkezve, akkor logout-t csinál
            if (!Program.IsConnected)
            {
                // With no connection, or with any other protocol, the menu does nothing. For other
                // protocols the connection handler also keeps this menu disabled.
                return;
            }
            if (Program.Curr_ProtocolType != ENum_ProtocolType.BIS_U_61xx_007)
            {
                return;
            }
            string infostring = "";
            string tmp_str="";
            string tmpstr = "";



            //  Ha meg nem volt bejelentkezve, és elért a jelszóablakig, akkor login!
            if (Program.CurrentLoginLevel == LoginLevelEnum.user && !IsLoggedIn)
            {
                // On OK the menu switches to the logged-in state. On cancel nothing changes, but
                // control still falls through to the user-name check below, which then reports the
                // comparison.
                if (PasswordWindowFactory_obj.Create().ShowDialog() == DialogResult.OK)
                {
                    this.SetLogin_Menu();
                }
            }
            else
            {
                try
                {
                    // Taken when already logged in or when the login level is not user.
                    // SetLogout_Menu resets CurrentUserName to the default name, so the check
                    // below expects the device to have returned to the default user.
                    Program.Controller.Logout_BIS_U61xx();
                    SetLogout_Menu();
                }
                catch (Exception e0)
                {
                    tmpstr = "\n{" + e0.Message + "}";
                    infostring = "Logout has been failed!" + tmpstr;
                    EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(infostring, StatusMessageTypeEnum.Failure));
                    Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "SetLogout", "", e0.Message);
                    // A failed logout returns at once, so the name comparison below is skipped and
                    // the menu keeps its logged-in state.
                    return;
                }
            }
            try
            {
                // If the device query throws, tmp_str stays empty. The comparison then fails and
                // the error text collected in tmpstr is appended to the failure message.
                tmp_str = Program.Controller.Get_UserName_BIS_U61xx();
                
            }
            catch(Exception e1)
            {
                tmpstr = "\t\t{" + e1.Message + "}";
                Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "menuLogin_Click", "", e1.Message);
            }
            if (tmp_str != Program.CurrentUserName)
            {
                infostring = Resources.messChangeUserLevelFail;
                infostring += "\n   " + Resources.messChangeUserLevelWished + ": " + Program.CurrentUserName;
                infostring += "\n   " + Resources.messChangeUserLevelReal + ":   " + tmp_str;
                if (!string.IsNullOrEmpty(tmpstr))
                {
                    infostring += tmpstr;
                }

                Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "menuLogin_Click", "", infostring);
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish((new StatusChangeEventArgs(infostring, StatusMessageTypeEnum.Failure)));

            }
            else
            {
                infostring = Resources.messChangeUserLevelSucc;
                infostring += "\n   " + Resources.messChangeUserLevelCurr + ": " + Program.CurrentUserName;
                Program.TraceMessDateTime(TraceEventType.Verbose, "MainWindow", "menuLogin_Click", "", infostring);

                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish((new StatusChangeEventArgs(infostring, StatusMessageTypeEnum.Success)));
            }

            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","menuLogin_Click","");
        }

        /// <summary>
        /// Warning message box were selected.
        /// </summary>
        private void OnWarningMessagesClick(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","OnWarningMessagesClick","");
            
            
            // Modal dialog; the using block disposes it once it closes.
            using (var confirmationSettings = this.ConfirmationSettingsWindowFactory_obj.Create())
            {
                confirmationSettings.ShowDialog();
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "OnWarningMessagesClick", "");
        }
        /// <summary>
        /// Port_Interface was selected.
        /// </summary>
        private void portToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","portToolStripMenuItem_Click","");
            try
            {
                // After the port dialog closes, the standby checkmarks are redrawn from the stored
                // standby mode. Any exception is only traced.
                using (var portDevice = this.PortWindowFactory_obj.Create())
                {
                    portDevice.ShowDialog();
                    SetStandbyMenuCheckmarks();                                       
                }
            }
            catch (Exception e0)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "portToolStripMenuItem_Click", "", e0.Message);
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "portToolStripMenuItem_Click", "");
        }
        /// <summary>
        /// Standby_ON was selected.
        /// </summary>
        private void Standby__On_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "Standby__On_Click", "");
            if (Program.Controller != null)
            {
                bool tmp_is_ok = true;
                // Returns without a message of its own. CheckHead has already published a "select
                // head" failure when a BIS_V_007 or UHF_IOL device has no head chosen.
                if (!CheckHead())
                {
                    return;
                }
                try
                {
                    // StandBy returns the mode the device ended up in. Storing that value, not the
                    // requested one, keeps the settings and the checkmarks in line with the
                    // device.
                    ConfigurationService_obj.UhfManagerSettings.StandByMode = Program.Controller.StandBy(StandByModeEnum.On);
                }
                catch (Exception e0)
                {
                    string infostring = Resources.StandbyOnFailed + "\n{" + e0.Message + "}";
                    EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(infostring, StatusMessageTypeEnum.Failure));
                    Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "Standby__On_Click", "", e0.Message);
                    tmp_is_ok = false;
                }
                // Success is reported only when the returned mode equals the request. If the
                // device reports another mode, no message appears, but the checkmarks still follow
                // what it reported.
                if (tmp_is_ok && ConfigurationService_obj.UhfManagerSettings.StandByMode == StandByModeEnum.On)
                {
                    EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Resources.StandbyOnSucceeded, StatusMessageTypeEnum.Success));
                    // The Ready LED blinks for the On and Dynamic modes and stays steadily lit for
                    // Off.
                    this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(new LedChangeEventArgs(LedTypeEnum.Ready, LedColorEnum.Green, LedStatusEnum.Blinking));
                }
                SetStandbyMenuCheckmarks();
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "Standby__On_Click", "");

        }
        /// <summary>
        /// Standby_OFF was selected.
        /// </summary>
        private void Standby__Off_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "Standby__Off_Click", "");
            if (Program.Controller != null)
            {
                bool tmp_is_ok = true;
                if (!CheckHead())
                {
                    return;
                }
                try
                {
                    // Same flow as Standby__On_Click. Here success turns the Ready LED steadily
                    // on.
                    ConfigurationService_obj.UhfManagerSettings.StandByMode = Program.Controller.StandBy(StandByModeEnum.Off);
                }
                catch (Exception e0)
                {
                    string infostring = Resources.StandbyOffFailed + "\n{" + e0.Message + "}";
                    EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(infostring, StatusMessageTypeEnum.Failure));
                    Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "Standby__Off_Click", "", e0.Message);
                    tmp_is_ok = false;
                }
                if (tmp_is_ok && ConfigurationService_obj.UhfManagerSettings.StandByMode == StandByModeEnum.Off)
                {
                    EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Resources.StandbyOffSucceeded, StatusMessageTypeEnum.Success));
                    this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(new LedChangeEventArgs(LedTypeEnum.Ready, LedColorEnum.Green, LedStatusEnum.On));
                }
                SetStandbyMenuCheckmarks();
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "Standby__Off_Click", "");
        }
        /// <summary>
        /// Standby_Dynamic was selected.
        /// </summary>
        private void Standby__Dynamic_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "Standby__Dynamic_Click", "");
            if (Program.Controller != null)
            {
                bool tmp_is_ok = true;
                if (!CheckHead())
                {
                    return;
                }
                try
                {
                    // Same flow again. Like On, Dynamic success sets the Ready LED blinking.
                    ConfigurationService_obj.UhfManagerSettings.StandByMode = Program.Controller.StandBy(StandByModeEnum.Dynamic);
                }
                catch (Exception e0)
                {
                    string infostring = Resources.StandbyDynamicFailed + "\n{" + e0.Message + "}";
                    EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(infostring, StatusMessageTypeEnum.Failure));
                    Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "Standby__Dynamic_Click", "", e0.Message);
                    tmp_is_ok = false;
                }
                if (tmp_is_ok && ConfigurationService_obj.UhfManagerSettings.StandByMode == StandByModeEnum.Dynamic)
                {
                    EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Resources.StandbyDynamicSucceeded, StatusMessageTypeEnum.Success));
                    this.EventAggregator_obj.GetEvent<LedChangeEvent>().Publish(new LedChangeEventArgs(LedTypeEnum.Ready, LedColorEnum.Green, LedStatusEnum.Blinking));
                }
                SetStandbyMenuCheckmarks();
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "Standby__Dynamic_Click", "");

        }
        /// <summary>
        /// Reset was selected.
        /// </summary>
        private void UHFSystem__Reset_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "UHFSystem__Reset_Click", "");
            // OnReset receives this through its subscription. The true argument asks it to
            // reconnect after the device has rebooted.
            EventAggregator_obj.GetEvent<ResetEvent>().Publish(true);
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "UHFSystem__Reset_Click", "");
        }
        /// <summary>
        /// Connect/Disconnct menu. or toolstrip button was clicked.
        /// </summary>
        private void Main_ConnectDisconnect_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "Main_ConnectDisconnect_Click", "");
            // Stays disabled until OnConnectionStateChanged re-enables it, so a second click
            // cannot start another connect while one is pending.
            DeviceSettings__Connect.Enabled = false;
            bool isConnected = Program.IsConnected;
            if (isConnected)
            {
                // Disconnect runs on the UI thread.
                ControllerFactory_obj.Disconnect();
            }
            else
            {
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Resources.mess_start_connect, StatusMessageTypeEnum.Success));

                //  Connect has been started in a thread, because without that
                //  user connot able to connect
                //
                new Thread(() =>
                {
                    // Connect runs on its own thread so the UI thread stays free, including for
                    // the ConnectionStateChangedEvent handler. A failure shows a message box from
                    // this thread that names the interface type. The assignment to isConnected
                    // here is read only inside this lambda.
                    isConnected = ControllerFactory_obj.Connect();
                    if (!isConnected)
                    {
                        var msgBox = new InfoMsgBox(string.Format(Resources.infoTxtAutoConnectError, ConfigurationService_obj.InterfaceSettings.Type));
                        msgBox.ShowDialog();
                    }
                }).Start();
            }
            // Runs right away, before the background connect finishes, so it shows the stored
            // standby mode, not one read from the device.
            SetStandbyMenuCheckmarks();
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "Main_ConnectDisconnect_Click", "");
        }
        /// <summary>
        /// Maintenance_UserLevel was selected.
        /// </summary>
        private void UserLevel__Maintenance_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "UserLevel__Maintenance_Click", "");
            // The password prompt is used only for these protocols. BIS_U_61xx_007 uses the login
            // menu instead, and its user-level menu is disabled while connected. With no
            // connection the protocol is undefined, so there is no prompt and the role stays as it
            // is.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007 ||
                Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL ||
                Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                CheckPasswordMaintenance();
            }

            // Runs even when the password was refused, so the menus always match the current role.
            SetMenuVisibility();


            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "UserLevel__Maintenance_Click", "");
        }
        /// <summary>
        /// Normal_UserLevel was selected.
        /// </summary>
        private void UserLevel__Normal_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "UserLevel__Normal_Click", "");

            // Dropping back to Normal needs no password. If the role is already Normal, only the
            // visibility refresh runs.
            if (ConfigurationService_obj.CurrentRole == UserLevels.Maintenance)
            {
                ConfigurationService_obj.CurrentRole = UserLevels.Normal;
                this.UncheckMenuItems(this.Settings__SwitchUserLevel.DropDownItems);
                this.UserLevel__Normal.Checked = true;
            }
            SetMenuVisibility();
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "UserLevel__Normal_Click", "");

        }
        /// <summary>
        /// DeviceToolStripMenuItem_Click was selected.
        /// </summary>
        private void DeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "DeviceToolStripMenuItem_Click", "");
            // Finds the clicked item by reference in DeviceMenuList. A sender that is not in the
            // list leaves index at -1 and is ignored.
            int index = -1;
            ToolStripMenuItem tm = sender as ToolStripMenuItem;
            for (int i = 0; i < DeviceMenuList.Count; i++)
            {
                if (tm == DeviceMenuList[i].MenuItem)
                {
                    index = i;
                    break;
                }
            }
            if (index > -1)
            {
                SetmenuItem(index);
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "DeviceToolStripMenuItem_Click", "");
        }
        /// <summary>
        /// Options_Interface was selected.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","optionsToolStripMenuItem_Click","");
            // Options are blocked until a head is chosen on multi-head devices.
            if (!CheckHead())
            {
                return;
            }
            try
            {
                using (var optionsDialog = this.OptionsWindowFactory_obj.Create())
                {
                    optionsDialog.ShowDialog();
                }
            }
            catch (Exception e0)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "optionsToolStripMenuItem_Click", "", e0.Message);
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "optionsToolStripMenuItem_Click", "");
        }


        /// <summary>
        /// Advanced options was selected.
        /// </summary>
        private void advancedOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "advancedOptionsToolStripMenuItem_Click", "");
            // The dialog needs device version information, so nothing opens before OnLoad or a
            // connection has supplied it.
            if (ConfigurationService_obj.UhfVersionInfo == null)
            {
                return;
            }
            if (!CheckHead())
            {
                return;
            }
            // Maintenance users may open it, and BIS_U_61xx_007 devices always may. On those devices,
            // access is instead controlled by the menu item's Enabled state, which follows the
            // login.
            if (ConfigurationService_obj.CurrentRole == UserLevels.Maintenance ||
                Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                try
                {
                    using (var advancedOptionsDialog = this.AdvancedOptionsWindowFactory_obj.Create())
                    {
                        advancedOptionsDialog.ShowDialog();
                    }
                }
                catch (Exception e0)
                {
                    Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "advancedOptionsToolStripMenuItem_Click", "", e0.Message);
                }
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "advancedOptionsToolStripMenuItem_Click", "");
        }


        /// <summary>
        /// UHFSystem__SystemSetup was selected.
        /// </summary>
        private void UHFSystem__SystemSetup_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","UHFSystem__SystemSetup_Click","");
            if (ConfigurationService_obj.UhfVersionInfo == null)
            {
                return;
            }
            if (!CheckHead())
            {
                return;
            }
            // If writing mode is off, a password setup dialog is shown first. Writing mode is then
            // queried again, and the setup dialog opens only if it is now on.
            if (!Program.Controller.SYS_Get_Writing_Mode())
            {
                var passFrm = new PasswordSetupWnd();
                passFrm.ShowDialog();
            }
            if (Program.Controller.SYS_Get_Writing_Mode())
            {
                using (var systemSetupDialog = this.SystemSetupWindowFactory_obj.Create())
                {
                    systemSetupDialog.ShowDialog();
                }
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "UHFSystem__SystemSetup_Click", "");
        }

        
        /// <summary>
        /// Info was clicked.
        /// </summary>
        private void Help__Info_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "Help__Info_Click", "");
            // The shortcut set in SetShortcuts, Ctrl+I, also reaches this handler.
            AboutWindowFactory_obj.Create().ShowDialog();
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "Help__Info_Click", "");
        }
        /// <summary>
        /// View help clicked event handler.
        /// </summary>
        private void OnViewHelpClicked(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "OnViewHelpClicked", "");
            // Opens the compiled help file next to the application at a fixed topic page.
            Help.ShowHelp(this, "UHFManager.chm", "/html/12cbe98b-eff7-497d-b801-6464cd18c5ec.htm");

            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "OnViewHelpClicked", "");
        }
        /// <summary>
        /// Error_History was clicked.
        /// </summary>
        private void OnErrorHistoryClicked(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","OnErrorHistoryClicked","");
            StatusChangeEventArgs tmpargs;
            try
            {
                // The error record holds three byte arrays. BitConverter.ToString writes each one
                // as hex pairs joined by hyphens, so the bytes 0x01 and 0xA0 appear as "01-A0" in
                // the message.
                ErrorInfo tmp_info = Program.Controller.ReadErrorHistory();
                tmpargs = new StatusChangeEventArgs(string.Format(Resources.ErrorHistory, BitConverter.ToString(tmp_info.ElnovexErrorCode), BitConverter.ToString(tmp_info.RfErrorCode), BitConverter.ToString(tmp_info.TagErrorCode)), StatusMessageTypeEnum.Success); 

            }
            catch(Exception e0)
            {
                string infostring = Resources.ErrorHistoryFailed + "\n{" +
                                                e0.Message +
                                                 "}";
                Program.TraceMessDateTime(TraceEventType.Warning,"MainWindow","OnErrorHistoryClicked","",e0.Message);
                tmpargs = new StatusChangeEventArgs(infostring, StatusMessageTypeEnum.Failure);
            }
            // Exactly one status message is published, either the formatted history or the failure
            // text.
            EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(tmpargs);
            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","OnErrorHistoryClicked","");
        }

        /// <summary>
        /// Exit was selected.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","exitToolStripMenuItem_Click","");
            // Close raises FormClosing, which disconnects the device and saves the read/write
            // defaults.
            this.Close();
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "exitToolStripMenuItem_Click", "");
        }

        /// <summary>
        /// Company link was was clicked.
        /// </summary>
        private void lnkCompany_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","lnkCompany_LinkClicked","");
            // The link data is rebuilt on each click to cover the whole label text. The site is
            // then opened with Process.Start, and any failure to start it is only traced.
            this.lnkCompany.Links.Clear();
            this.lnkCompany.Links.Add(0, lnkCompany.Text.Length, "www.elnovex.com");
            try
            {
                Process.Start("www.elnovex.com");
            }
            catch (Exception e0)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "lnkCompany_LinkClicked", "", e0.Message);
            }
            
            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","lnkCompany_LinkClicked","");
        }

        /// <summary>
        /// BIS_V_Head was selected.
        /// </summary>
        private void pbBIS_V_Head_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","pbBIS_V_Head_Click","");
            // Selects one of the four heads by clicking its picture. Only heads of type BIS_U can
            // be selected. A valid selection sends the head to the controller and reloads the
            // head-specific read/write settings.
            var tmppicbox = sender as PictureBox;

            try
            {
                int tmp_index = -1;
                // Maps the picture name to a 0-based head index. Any other sender leaves -1 and
                // returns at once.
                switch (tmppicbox.Name)
                {
                    case "pbBIS_V_Head01":
                        tmp_index = 0;
                        break;
                    case "pbBIS_V_Head02":
                        tmp_index = 1;
                        break;
                    case "pbBIS_V_Head03":
                        tmp_index = 2;
                        break;
                    case "pbBIS_V_Head04":
                        tmp_index = 3;
                        break;
                    default:
                        break;
                }

                if (tmp_index < 0)
                {
                    return;
                }
                // Current_UHF_HeadIndex is 1-based for a selected head. Only heads of type
                // BIS_U are selectable; clicking any other head returns early.
                Program.Current_UHF_HeadIndex=-1;

                // BIS_V_Head_List is read at the same 0-based position as the picture. For a head
                // of another type the method returns with the index still -1, so CheckHead keeps
                // reporting that no head is chosen.
                if (ConfigurationService_obj.UhfVersionInfo.BIS_V_Head_List[tmp_index].HeadType_e == ENum_BIS_System.BIS_U)
                {
                    Program.Current_UHF_HeadIndex = tmp_index + 1;
                }
                else
                {
                    return;
                }

                if (Program.Current_UHF_HeadIndex < 0)
                {
                    EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Resources.MainWindow_SelectHead, StatusMessageTypeEnum.Failure));
                    return;
                }

                // An empty success message clears any earlier "select head" failure from the
                // status line.
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs("", StatusMessageTypeEnum.Success));

                int index = Program.Current_UHF_HeadIndex -1;

                if (index > -1 && ConfigurationService_obj.UhfVersionInfo.BIS_V_Head_List[index].HeadType_e == ENum_BIS_System.BIS_U)
                {
                    // LoadImages_BIS_V first resets all four pictures to their type images. The
                    // clicked one is then given the OK image, so exactly one head looks selected.
                    LoadImages_BIS_V();
                    tmppicbox.Image = Resources.BIS_V_Stecker_OK;

                    string tmpstring;

                    // The label holds the module type, a newline and the localized country name
                    // for this head. GetCountry returns an empty string for an unknown country ID.
                    tmpstring = ConfigurationService_obj.UhfVersionInfo.UhfModuleType;
                    tmpstring += "\n";
                    string tmpstring_countryId = ConfigurationService_obj.UhfVersionInfo.BIS_V_Head_List[index].HeadCountryID;
                    tmpstring += GetCountry(tmpstring_countryId);
                    lblUHFModuleType.Text = tmpstring;                      

                    // Takes a first snapshot of the device info only while no standard has been
                    // chosen yet.
                    lock (Lock_CurrUhfVersionInfo)
                    {
                        if (CurrUhfVersionInfo.ComStandard == ENum_ComStandards.UNDEFINED)
                        {
                            CurrUhfVersionInfo = (UhfVersionInfo)ConfigurationService_obj.UhfVersionInfo.Clone();
                        }
                    }
                    // false marks a call made outside the connection handler. The standard
                    // dialog's button is disabled only if the device is not connected.
                    check_is_ComStandard_proper(false);
                    Refresh_Standards();
                    SynchronizationContext syncCtx = SynchronizationContext.Current;

                    // Send runs each delegate on the captured context and waits for it. The head
                    // is set before the EPC type and TID length are read, so the read/write
                    // settings describe the newly selected head.
                    syncCtx.Send(st =>
                    {
                        Program.Controller.Set_Current_UHF_Head(Program.Current_UHF_HeadIndex);
                    }, null);

                    syncCtx.Send(st =>
                    {
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType = Program.Controller.Current_EPC_type;
                    }, null);

                    syncCtx.Send(st =>
                    {
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.TidLength = Program.Controller.Current_TID_Length;
                    }, null);
                }
            }
            catch (Exception e0)
            {
                // Any failure, such as missing version info or a short head list, ends here and is
                // shown as a status failure.
                string infostring = "Head selection has failed!\n{" + e0.Message + "}";
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(infostring, StatusMessageTypeEnum.Failure));
            }
            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","pbBIS_V_Head_Click","");
        }

        /// <summary>
        /// CheckedChanged fires for the button being unchecked and for the one being checked, so
        /// only the checked one acts. The mapping is rbAntAll to 0 and rbAnt1 to rbAnt4 to 1
        /// through 4. SetAnt_UHF6127 then sends that index to the device.
        /// </summary>
        private void rbAnt_CheckedChanged(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "rbAnt_CheckedChanged", "");
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked == true)
            {
                // ANT4 CheckedChanged
                if (rb == rbAnt4)
                {
                    Program.Current_UHF_HeadIndex = 4;
                }
                // ANT3 CheckedChanged
                else if (rb == rbAnt3)
                {
                    Program.Current_UHF_HeadIndex = 3;
                }
                // ANT2 CheckedChanged
                else if (rb == rbAnt2)
                {
                    Program.Current_UHF_HeadIndex = 2;
                }
                // ANT1 CheckedChanged
                else if (rb == rbAnt1)
                {
                    Program.Current_UHF_HeadIndex = 1;
                }
                else if (rb == rbAntAll)
                {
                    Program.Current_UHF_HeadIndex = 0;
                }
                this.SetAnt_UHF6127();
                
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "rbAnt_CheckedChanged", "");
        }


        /// <summary>
        /// Connection state link was clicked.
        /// </summary>
        private void linklblConnectionState_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "OnPowerSettingsChanged", "");
            try
            {
                // Opens the address built by display_connect_message. If it is still empty, or
                // cannot be started, the exception is only traced.
                Process.Start(URL_str);
            }
            catch (Exception e0)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "UHFControl", "numWidth_ValueChanged", "", e0.Message);
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "OnPowerSettingsChanged", "");
        }


        /// <summary>
        /// Load event.
        /// </summary>
        private void MainWindow_Load(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","MainWindow_Load","");

            // Runs inside base.OnLoad, which raises Load, so the header images are set before the
            // rest of OnLoad.
            pbMainHeader1.Image = Resources.UHFMainHeader_01;
            pbMainHeader3.Image = Resources.UHFMainHeader_03;
            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","MainWindow_Load","");

        }
        /// <summary>
        /// Resize event
        /// </summary>
        private void MainWindow_Resize(object sender, EventArgs e)
        {
            // Every resize, including the initial layout, repositions the header pictures.
            RefreshPics();
        }

        /// <summary>
        /// OnClosed override.
        /// </summary>
        private void MainWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "MainWindow_FormClosed", "");
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "MainWindow_FormClosed", "");
        }
        /// <summary>
        /// OnClosing override.
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "MainWindow_FormClosing", "");
            // The device is disconnected and a fixed 200 ms pause runs on the UI thread before the
            // read/write view saves its defaults. The null check covers a view that was never set.
            this.ControllerFactory_obj.Disconnect();
            Thread.Sleep(200);
            this.ReadWriteView_obj?.SaveDefaults();
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "MainWindow_FormClosing", "");
        }

        /// <summary>
        /// OnLoad override.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","OnLoad","");
            base.OnLoad(e);

            // The version string is appended to the localized title once per load.
            Text += " " + Utility.Version.GetVersionString();

            // Applies the stored culture before anything is shown.
            this.LoadLanguage();
            // Without a connection there is no device info, so a placeholder is created. It takes
            // its standard from the application settings, and its module type text matches no
            // device menu item. Later handlers that read UhfVersionInfo fields then find an object
            // instead of null.
            if (ConfigurationService_obj.UhfVersionInfo == null)
            {
                
                ConfigurationService_obj.UhfVersionInfo = new UhfVersionInfo();
                ConfigurationService_obj.UhfVersionInfo.ComStandard = Settings.Default.DefaultComStandard;
                ConfigurationService_obj.UhfVersionInfo.UhfModuleType = "Default_device";
            }
            
                pbConnector_1.BackColor = System.Drawing.Color.Transparent;
                // Windows Forms paints a transparent control with its parent's background.
                // Reparenting these pictures onto the shadow picture lets their transparent areas
                // show it. Their locations become relative to the new parent.
                pbConnector_1.Parent = pbModuleShaddow;

                pbConnector_2.BackColor = System.Drawing.Color.Transparent;
                pbConnector_2.Parent = pbModuleShaddow;

                pbConnector_3.BackColor = System.Drawing.Color.Transparent;
                pbConnector_3.Parent = pbModuleShaddow;

                pbConnector_4.BackColor = System.Drawing.Color.Transparent;
                pbConnector_4.Parent = pbModuleShaddow;

                pbUHFModuleTop.BackColor = System.Drawing.Color.Transparent;
                pbUHFModuleTop.Parent = pbModuleShaddow;

                pbUHFModuleBottom.BackColor = System.Drawing.Color.Transparent;
                pbUHFModuleBottom.Parent = pbModuleShaddow;

                pbUHFModuleBottom_BIG.BackColor = System.Drawing.Color.Transparent;
                pbUHFModuleBottom_BIG.Parent = pbModuleShaddow;

                pbModuleShaddow.Image = Resources.UHF_Module_Left_Shadow;

                pbUHFModuleTop.Image = Resources.UHF_module_top;

                pbConnector_1.Image = Resources.UHFConnector_Inactive;
                pbConnector_2.Image = Resources.UHFConnector_Inactive;
                pbConnector_3.Image = Resources.UHFConnector_Inactive;
                pbConnector_4.Image = Resources.UHFConnector_Inactive;

                pbBIS_V_Head01.BackColor = System.Drawing.Color.Transparent;
                pbBIS_V_Head02.BackColor = System.Drawing.Color.Transparent;
                pbBIS_V_Head03.BackColor = System.Drawing.Color.Transparent;
                pbBIS_V_Head04.BackColor = System.Drawing.Color.Transparent;
                // The head pictures move onto the module-bottom picture. The locations below are
                // the same rest positions that the MouseLeave handlers restore.
                pbBIS_V_Head01.Parent       = this.pbUHFModuleBottom;
                pbBIS_V_Head02.Parent       = this.pbUHFModuleBottom;
                pbBIS_V_Head03.Parent       = this.pbUHFModuleBottom;
                pbBIS_V_Head04.Parent       = this.pbUHFModuleBottom;
                pbBIS_V_Head01.Location     = new System.Drawing.Point(19, 143);
                pbBIS_V_Head02.Location     = new System.Drawing.Point(92, 143);
                pbBIS_V_Head03.Location     = new System.Drawing.Point(19, 207);
                pbBIS_V_Head04.Location     = new System.Drawing.Point(92, 207);
            


            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","OnLoad","");

        }


        /// <summary>
        /// Reset_Event was published.
        /// </summary>
        private void OnReset(bool mustReconnect)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","OnReset","");
            // Covers the window with a "please wait" mask. The finally block below always removes
            // it.
            this.Mask(Resources.PleaseWait, Resources.DeviceIsBootingUp);
            // Captured on the subscriber thread so the worker can unmask on that thread later. The
            // pool thread has no UI context of its own.
            SynchronizationContext uiCtx = SynchronizationContext.Current;


            ThreadPool.QueueUserWorkItem
            (
                state =>
                {
                    // Wait after disconnect so the device can boot. UHF waits 28 s, BIS V 2 s, and
                    // BIS_U_61xx_007 50 s; any other protocol waits 0.
                    int WakeUp_Timeout_value = 0;
                    try
                    {
                        if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
                        {
                            WakeUp_Timeout_value = WakeUp_Timeout_UHF;
                        }
                        else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
                        {
                            WakeUp_Timeout_value = WakeUp_Timeout_BIS_V;
                        }
                        else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                        {
                            WakeUp_Timeout_value = WakeUp_Timeout_BIS_U_6127;
                        }

                        // With no controller there is nothing to reset. The finally block still
                        // removes the mask.
                        if (Program.Controller == null)
                        {
                            return;
                        }

                        // Reset, a 1000 ms pause, disconnect, then the protocol's wake-up wait.
                        // For BIS_V_007 that totals about 3 s before the optional reconnect.
                        Program.Controller.Reset();
                        Thread.Sleep(1000);
                        ControllerFactory_obj.Disconnect();
                        Thread.Sleep(WakeUp_Timeout_value);
                        if (mustReconnect)
                        {
                            ControllerFactory_obj.Connect();
                            SetStandbyMenuCheckmarks();
                        }
                    }
                    catch (Exception e0)
                    {
                        // Any failure forces a disconnect, waits 1000 ms and reports the reset
                        // failure on the status line.
                        ControllerFactory_obj.Disconnect();
                        Thread.Sleep(1000);
                        Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "OnReset", "", e0.Message);
                        string infostring = Resources.StandbyResetFailed + "\n{" + e0.Message + "}";
                        EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(infostring, StatusMessageTypeEnum.Failure));
                    }
                    finally
                    {
                        // Send blocks the pool thread until UnMask has run on the UI thread.
                        uiCtx.Send(st => this.UnMask(), null);
                    }
                }
            );
            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","OnReset","");
        }


        /// <summary>
        /// Rebuilds the whole window for a new connection state: menus, device pictures, module
        /// label, LEDs, login menu and the connection text. It then sends the selected antenna to a
        /// BIS_U_61xx_007 device.
        /// </summary>
        private void OnConnectionStateChanged(bool isConnected)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","OnConnectionStateChanged","");
            // The connect item comes back after each attempt. Reset starts disabled and is enabled
            // only by the protocol branches below.
            DeviceSettings__Connect.Enabled = true;
            UHFSystem__StandBy.Enabled = isConnected;
            UHFSystem__Reset.Enabled = false;
            UHFSystem__AdvancedOptions.Enabled = isConnected;
            UHFSystem__SystemSetup.Enabled = isConnected;
            Help__ErrorHistory.Enabled = isConnected;
            var ledChange = EventAggregator_obj.GetEvent<LedChangeEvent>();
            var statusChange = EventAggregator_obj.GetEvent<StatusChangeEvent>();
            // The labels are cleared before the early return, so they are blank if no device info
            // exists.
            lblFirmwareVersion.Text = "";
            lblUHFModuleType.Text = "BIS U...";

            // With no device info the method returns before Program.IsConnected or any picture is
            // updated.
            if (ConfigurationService_obj.UhfVersionInfo == null)
            {
                return;
            }
            try
            {
                Program.IsConnected = isConnected;
                if (isConnected)
                {                    
                    // The protocol family comes from the device info and drives every branch
                    // below. Other handlers read the same shared value.
                    Program.Curr_ProtocolType = ConfigurationService_obj.UhfVersionInfo.Curr_ProtocolType;
                    if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
                    {
                        UHFSystem__Reset.Enabled = true;
                        LoadImages_UHF();
                        UHFSystem__SystemSetup.Visible = false;
                    }
                    else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
                    {
                        UHFSystem__Reset.Enabled = true;
                        LoadImages_BIS_V();
                        if (ConfigurationService_obj.CurrentRole == UserLevels.Maintenance)
                        {
                            UHFSystem__SystemSetup.Visible = true;
                        }
                    }
                    else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                    {
                        UHFSystem__Reset.Enabled = true;
                        LoadImages_BIS_U61xx();
                        UHFSystem__SystemSetup.Visible = true;
                    }
                    else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
                    {
                        UHFSystem__Reset.Enabled = false;
                        loadImages_BIS_IOL();
                        UHFSystem__SystemSetup.Visible = false;
                    }
                    // Picks the module-bottom picture by interface. tabPage1, the IO settings tab,
                    // is added for TCPIP_6027, RS232_6020 and EIP_6026 and removed for
                    // PROFINET_6028. TCPIP_6127 uses the large picture and leaves the tab as it
                    // is.
                    if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy || Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                    {
                        if(ConfigurationService_obj.UhfVersionInfo.CommInterface_IF == InterfaceEnum.TCPIP_6027)
                        {
                            this.MainTabControl.Controls.Add(this.tabPage1);
                            
                            pbUHFModuleBottom.Image = Elnovex.Uhf.UhfManager.Properties.Resources.UHF_module_bottom_TCPIP;
                        }
                        else if (ConfigurationService_obj.UhfVersionInfo.CommInterface_IF == InterfaceEnum.TCPIP_6127)
                        {
                            pbUHFModuleBottom_BIG.Image = Elnovex.Uhf.UhfManager.Properties.Resources.UHF_6127_module_bottom;
                        }
                        else if (ConfigurationService_obj.UhfVersionInfo.CommInterface_IF == InterfaceEnum.RS232_6020)
                        {
                            this.MainTabControl.Controls.Add(this.tabPage1);
                            pbUHFModuleBottom.Image = Elnovex.Uhf.UhfManager.Properties.Resources.UHF_module_bottom_RS232;
                        }
                        else if (ConfigurationService_obj.UhfVersionInfo.CommInterface_IF == InterfaceEnum.PROFINET_6028)
                        {

                            this.MainTabControl.Controls.Remove(this.tabPage1);
                            pbUHFModuleBottom.Image = Elnovex.Uhf.UhfManager.Properties.Resources.UHF_module_bottom_Profinet;
                        }
                        else if (ConfigurationService_obj.UhfVersionInfo.CommInterface_IF == InterfaceEnum.EIP_6026)
                        {
                            this.MainTabControl.Controls.Add(this.tabPage1);

                            pbUHFModuleBottom.Image = Elnovex.Uhf.UhfManager.Properties.Resources.UHF_module_bottom_6026;
                        }
                        UHFSystem__Options.Visible = true;
                    }
                    else if(Program.Curr_ProtocolType==ENum_ProtocolType.BIS_V_007)
                    {
                        this.MainTabControl.Controls.Remove(this.tabPage1);
                        pbUHFModuleBottom.Image = Elnovex.Uhf.UhfManager.Properties.Resources.BIS_V_module_bottom;
                        UHFSystem__Options.Visible = true;
                        chklb_IOL_Devlist.Visible=false;
                    }
                    else if(Program.Curr_ProtocolType==ENum_ProtocolType.UHF_IOL)
                    {
                        pbUHFModuleBottom.Image = Properties.Resources.IOL_pic4;
                        
                        // Each IO-Link device is listed as "(i)  name" with i counted from 0. That
                        // is the same 0-based index the ItemCheck handler stores as the head
                        // index.
                        chklb_IOL_Devlist.Items.Clear();

                        int device_number = ConfigurationService_obj.UhfVersionInfo.BIS_V_Head_List.Count;
                        string tmp_stdnum = "";
                        for (int i = 0; i < device_number; i++)
                        {
                            tmp_stdnum ="(" + i.ToString() + ")  ";
                            tmp_stdnum += ConfigurationService_obj.UhfVersionInfo.BIS_V_Head_List[i].ProductName;
                            chklb_IOL_Devlist.Items.Add(tmp_stdnum);
                        }
                        chklb_IOL_Devlist.SelectionMode=SelectionMode.One;
                    }

                    string tmpstring;

                    tmpstring = ConfigurationService_obj.UhfVersionInfo.UhfModuleType;
                    tmpstring+= "\n";
                    tmpstring+= GetCountry(ConfigurationService_obj.UhfVersionInfo.CountryID);
                    lblUHFModuleType.Text = tmpstring;  

                    // First connection only: the device info is snapshotted, and the protocol is
                    // taken from that snapshot.
                    lock (Lock_CurrUhfVersionInfo)
                    {
                        if (CurrUhfVersionInfo.ComStandard == ENum_ComStandards.UNDEFINED)
                        {
                            CurrUhfVersionInfo = (UhfVersionInfo)ConfigurationService_obj.UhfVersionInfo.Clone();
                            Program.Curr_ProtocolType = CurrUhfVersionInfo.Curr_ProtocolType;
                        }
                    }
                    
                    this.ReadWriteView_obj.RefreshUI();
                    // true marks the call from the connection handler. If the standards differ,
                    // the dialog's button is disabled. A Cancel answer while connected
                    // disconnects, and OK keeps the device's standard.
                    check_is_ComStandard_proper(true);
                    Refresh_Standards();
                    lblFirmwareVersion.Text = ConfigurationService_obj.UhfVersionInfo.InterfaceSW_Vernum;

                    DeviceSettings__Connect.Text = Resources.mainMenuSettingsDisconnect;
                    pbConnectionState.BackColor = System.Drawing.Color.ForestGreen;
                    // A pending warning from the connect step is shown once in place of the online
                    // message and then cleared.
                    if (Program.Warning_str != "")
                    {
                        statusChange.Publish(new StatusChangeEventArgs(Program.Warning_str, StatusMessageTypeEnum.Failure));
                        Program.Warning_str="";
                    }
                    else
                    {
                        statusChange.Publish(new StatusChangeEventArgs(Resources.UhfSystemOnline, StatusMessageTypeEnum.Success));
                    }
                    // Interface-specific LED pattern. TCPIP_6127 also sets the tag, user, antenna
                    // and LED0/LED1 indicators.
                    if (ConfigurationService_obj.UhfVersionInfo.CommInterface_IF == InterfaceEnum.TCPIP_6027)
                    {
                        ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.TcpIpReady, LedColorEnum.Green, LedStatusEnum.On));
                        ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.TcpIpConnected, LedColorEnum.Green, LedStatusEnum.Blinking));
                    }

                    if (ConfigurationService_obj.UhfVersionInfo.CommInterface_IF == InterfaceEnum.TCPIP_6127)
                    {
                        ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.TcpIpReady, LedColorEnum.Green, LedStatusEnum.On));
                        ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.TcpIpConnected, LedColorEnum.Yellow, LedStatusEnum.Blinking));
                        ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.On, 200));
                        ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.TagPresent, LedColorEnum.Yellow, LedStatusEnum.On, 200));
                        ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.User, LedColorEnum.Yellow, LedStatusEnum.On, 200));
                        ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.Ant1, LedColorEnum.Yellow, LedStatusEnum.On, 200));
                        ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.Ant2, LedColorEnum.Yellow, LedStatusEnum.On, 200));
                        ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.Ant3, LedColorEnum.Yellow, LedStatusEnum.On, 200));
                        ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.Ant4, LedColorEnum.Yellow, LedStatusEnum.On, 200));
                        ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.LED0, LedColorEnum.Yellow, LedStatusEnum.On, 200));
                        ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.LED1, LedColorEnum.Yellow, LedStatusEnum.On, 200));
                    }

                    ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.Ready, LedColorEnum.Green, LedStatusEnum.On));
                    SetStandbyMenuCheckmarks();
                    SetMenuVisibility();


                    // Only BIS_U_61xx_007 uses the login menu, and its user-level menu is locked.
                    // If the device reports a user other than the default, that user is adopted
                    // and the menu shows the logged-in state.
                    if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                    {
                        menuLogin.Enabled = true;
                        Settings__SwitchUserLevel.Enabled = false;
                        
                        if (ConfigurationService_obj.UhfVersionInfo.CurrentLoginUser != Controller.DEFAULT_USER_NAME_STR)
                        {
                            Program.CurrentUserName = ConfigurationService_obj.UhfVersionInfo.CurrentLoginUser;
                            Program.CurrentLoginLevel = ConfigurationService_obj.UhfVersionInfo.CurrentLoginLevel;
                            SetLogin_Menu();
                        }
                    }
                    else
                    {
                        // Other protocols use the password-based user levels instead, so login is
                        // disabled and its label reset.
                        menuLogin.Text = "Login";
                        menuLogin.Enabled = false;
                        Settings__SwitchUserLevel.Enabled = true;
                    }
                }
                else
                {
                    // After a disconnect the shared state returns to its start values: protocol
                    // undefined, no pictures, role Normal via SetLogout_Menu, and no head selected
                    // (-1).
                    Program.Curr_ProtocolType = ENum_ProtocolType.undefined;
                    UnLoadImages();
                    this.MainTabControl.Controls.Remove(this.tabPage1);
                    DeviceSettings__Connect.Text = Resources.mainMenuSettingsConnect;
                    pbConnectionState.BackColor = System.Drawing.Color.Red;
                    statusChange.Publish(new StatusChangeEventArgs(Resources.UhfSystemOffline, StatusMessageTypeEnum.Failure));
                    ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.TcpIpReady, LedColorEnum.Green, LedStatusEnum.Off));
                    ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.TcpIpConnected, LedColorEnum.Green, LedStatusEnum.Off));
                    ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.Ready, LedColorEnum.Green, LedStatusEnum.Off));
                    SetLogout_Menu();
                    menuLogin.Enabled = false;
                    Settings__SwitchUserLevel.Enabled = true;
                    this.UserLevel__Normal.Checked = true;
                    this.UserLevel__Maintenance.Checked = false;
                    Program.Current_UHF_HeadIndex=-1;
                }
                // Called on connect and on disconnect, so the connection label always matches
                // isConnected.
                display_connect_message(isConnected);

                // Sends the selected antenna to a BIS_U_61xx_007 device. This reads the
                // Curr_ProtocolType set above, so after a disconnect it is undefined and nothing
                // is sent.
                if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                {
                    // The array order makes FindIndex return 0 for rbAntAll and 1 to 4 for rbAnt1
                    // to rbAnt4, the same values rbAnt_CheckedChanged assigns. It returns -1 if no
                    // button is checked.
                    Program.Current_UHF_HeadIndex = Array.FindIndex(new[] { rbAntAll, rbAnt1, rbAnt2, rbAnt3, rbAnt4 }, rb => rb.Checked);
                    SetAnt_UHF6127();
                }
            }
            catch (Exception e0)
            {
                // Any exception in the rebuild is only traced, so a partly updated window can
                // remain.
                Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "OnConnectionStateChanged", "", e0.Message);
            }
            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","OnConnectionStateChanged","");
        }

        private void OnPowerSettingsChanged(byte tmp_byte)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "OnPowerSettingsChanged", "");
            // The byte is an antenna bit mask. Bit 0 drives the Ant1 LED up to bit 3 for Ant4.
            this.CheckAntLeds_UHF61xx(tmp_byte);
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "OnPowerSettingsChanged", "");
        }
        /// <summary>
        /// TagSelectedForReading_event was published.
        /// </summary>
        private void OnTagSelectedForReading(TagSelectedForReadingEventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","OnTagSelectedForReading","");
            // Switches to the read/write tab whenever a tag is chosen for reading elsewhere.
            this.MainTabControl.SelectedTab = this.tabReadWrite;
            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","OnTagSelectedForReading","");
        }

        private void LoadImages_UHF()
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","LoadImages_UHF","");
            // Shows the standard module picture, its LED row, and all four connectors with their
            // labels.
            this.pbUHFModuleBottom.Visible = true;
            this.ledRowControl.Visible = true;
            this.pbUHFModuleTop.Visible = true;
            this.pbConnector_1.Visible = true;
            this.pbConnector_2.Visible = true;
            this.pbConnector_3.Visible = true;
            this.pbConnector_4.Visible = true;
            this.labelAnt1.Visible = true;
            this.labelAnt2.Visible = true;
            this.labelAnt3.Visible = true;
            this.labelAnt4.Visible = true;
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "LoadImages_UHF", "");

        }

        private void UnLoadImages()
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","UnLoadImages","");
            // Standby is re-enabled here. The BIS V and BIS_U_61xx_007 loaders disable it again for
            // their devices.
            this.UHFSystem__StandBy.Enabled = true;
            // Hides every device-specific element of all families, clears the head labels and
            // empties the IO-Link list. Each Load* method then shows only what its family needs.
            this.pbUHFModuleBottom_BIG.Visible = false;
            this.pbUHFModuleBottom.Visible = false;
            this.ledRow_UHF_61xx_Control.Visible = false;
            this.ledRowControl.Visible = false;
            this.pbUHFModuleTop.Visible = false;
            this.pbConnector_1.Visible = false;
            this.pbConnector_2.Visible = false;
            this.pbConnector_3.Visible = false;
            this.pbConnector_4.Visible = false;
            this.rbAnt1.Visible = false;
            this.rbAnt2.Visible = false;
            this.rbAnt3.Visible = false;
            this.rbAnt4.Visible = false;
            this.rbAntAll.Visible = false;
            this.labelAnt1.Visible = false;
            this.labelAnt2.Visible = false;
            this.labelAnt3.Visible = false;
            this.labelAnt4.Visible = false;
            // Clearing the head labels removes the previous device's head types after a
            // disconnect.
            foreach (Label l in BIS_V_LabelList)
            {
                l.Text = "";
            }

            foreach (PictureBox p in BIS_V_PicBoxList)
            {
                p.Hide();
            }
            this.chklb_IOL_Devlist.Visible=false;
            this.chklb_IOL_Devlist.Items.Clear();
            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","UnLoadImages","");

        }

        private void LoadImages_BIS_V()
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","LoadImages_BIS_V","");
            // Needs four entries in BIS_V_Head_List. A shorter list throws here, and callers that
            // catch exceptions catch it.
            this.pbUHFModuleBottom.Visible = true;
            this.UHFSystem__StandBy.Enabled = false;
            for (int i = 0; i < 4; i++)
            {
                BIS_V_LabelList[i].Text = ConfigurationService_obj.UhfVersionInfo.BIS_V_Head_List[i].HeadType;
                // The picture shows the head type: none has no image, BIS_U has the connector
                // image, and any other type has a separate image. pbBIS_V_Head_Click accepts only
                // BIS_U heads.
                if (ConfigurationService_obj.UhfVersionInfo.BIS_V_Head_List[i].HeadType_e == ENum_BIS_System.none)
                {
                    BIS_V_PicBoxList[i].Image = null;
                }
                else if (ConfigurationService_obj.UhfVersionInfo.BIS_V_Head_List[i].HeadType_e == ENum_BIS_System.BIS_U)
                {
                    BIS_V_PicBoxList[i].Image = Resources.BIS_V_Stecker;
                }
                else
                {
                    BIS_V_PicBoxList[i].Image = Resources.BIS_V_Stecker_UA;
                }
            }
            foreach (PictureBox p in BIS_V_PicBoxList)
            {
                p.Show();
            }
            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","LoadImages_BIS_V","");

        }

        private void LoadImages_BIS_U61xx()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "LoadImages_BIS_U61xx", "");
            // Hides the four head pictures and shows the large module picture, the 61xx LED row
            // and the antenna radio buttons instead. Standby stays disabled for this family.
            foreach (PictureBox p in BIS_V_PicBoxList)
            {
                p.Hide();
            }
            this.pbUHFModuleBottom_BIG.Visible = true;
            this.ledRow_UHF_61xx_Control.Visible = true;
            this.rbAnt1.Visible = true;
            this.rbAnt2.Visible = true;
            this.rbAnt3.Visible = true;
            this.rbAnt4.Visible = true;
            this.rbAntAll.Visible = true;
            this.UHFSystem__StandBy.Enabled = false;

            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "LoadImages_BIS_U61xx", "");
        }   //ENDOF LoadImages_BIS_U61xx()

        private void loadImages_BIS_IOL()
        {
            // Shows the module picture and the device list. OnConnectionStateChanged fills the
            // list.
            pbUHFModuleBottom.Visible = true;
            chklb_IOL_Devlist.Visible=true;
        }

        /// <summary>
        /// Anchors the right header picture to the right edge and widens the middle picture, never
        /// below the design-time layout. For example, with design widths of 1000, 300 and 200 and a
        /// window 1200 wide, the right picture goes to x 1000 and the middle width is 700 + 700/3 =
        /// 933. At 900 wide the 1000 design width is used, giving x 800 and 500 + 166 = 666.
        /// </summary>
        private void RefreshPics()
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","RefreshPics","");
            System.Drawing.Point tmppoint = pbMainHeader3.Location;
            int actual_width = base.Width;
            int tmpwidth_fadeline_2 = 0;
            if (actual_width > WIDTH_MainWindow)
            {
                pbMainHeader3.Location = new System.Drawing.Point(actual_width - WIDTH_pbMainHeader3, tmppoint.Y);
                tmpwidth_fadeline_2 = actual_width - WIDTH_pbMainHeader1 - WIDTH_pbMainHeader3;
                tmpwidth_fadeline_2 = tmpwidth_fadeline_2 + (tmpwidth_fadeline_2 / 3);
            }
            else
            {
                pbMainHeader3.Location = new System.Drawing.Point(WIDTH_MainWindow - WIDTH_pbMainHeader3, tmppoint.Y);
                tmpwidth_fadeline_2 = WIDTH_MainWindow - WIDTH_pbMainHeader1 - WIDTH_pbMainHeader3;
                tmpwidth_fadeline_2 = tmpwidth_fadeline_2 + (tmpwidth_fadeline_2 / 3);
            }

            pbMainHeader2.Width = tmpwidth_fadeline_2;
            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","RefreshPics","");
        }
        /// <summary>
        /// Applies the selected language to the window and its views.
        /// </summary>
        private void LoadLanguage()
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","LoadLanguage","");
            // Both the formatting culture and the UI culture are set on the UI thread, so resource
            // lookups from now on use the new language.
            Thread.CurrentThread.CurrentCulture = this.ConfigurationService_obj.UhfManagerSettings.Culture;
            Thread.CurrentThread.CurrentUICulture = this.ConfigurationService_obj.UhfManagerSettings.Culture;
            Localization.ApplyCulture(this);
            Localization.ApplyCulture(this.ScanControl_obj);
            Localization.ApplyCulture(this.ReadWriteView_obj);
            Localization.ApplyCulture(this.IoSettingsView_obj);
            this.SetLanguageMenu();

            this.EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs("Ready", StatusMessageTypeEnum.Success));
            RefreshPics();
            // The login menu text depends on the login state, so it is rewritten after
            // localization.
            if (IsLoggedIn)
            {
                SetLogin_Menu();
            }
            else
            {
                SetLogout_Menu();
            }
            // Passes the culture to the driver side through a static field on Controller.
            Controller.CurrentCult = this.ConfigurationService_obj.UhfManagerSettings.Culture;
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "LoadLanguage", "");
        }
        /// <summary>
        /// Set the language menu items to checked/unchecked
        /// </summary>
        private void SetLanguageMenu()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "SetLanguageMenu", "");
            this.UncheckMenuItems(this.Settings__Language.DropDownItems);
            // CultureInfo equality here compares references. GetCultureInfo returns a cached
            // instance per name, so a culture stored by the language handlers matches. Any other
            // culture leaves every language item unchecked.
            if (this.ConfigurationService_obj.UhfManagerSettings.Culture == CultureInfo.GetCultureInfo("it-IT"))
            {
                this.Language__Italian.Checked = true;
            }
            else if (this.ConfigurationService_obj.UhfManagerSettings.Culture == CultureInfo.GetCultureInfo("hu-HU"))
            {
                this.Language__Hungarian.Checked = true;
            }
            else if (this.ConfigurationService_obj.UhfManagerSettings.Culture == CultureInfo.GetCultureInfo("en-GB"))
            {
                this.Language__English.Checked = true;
            }
            else if (this.ConfigurationService_obj.UhfManagerSettings.Culture == CultureInfo.GetCultureInfo("de-DE"))
            {
                this.Language__German.Checked = true;
            }
            else if (this.ConfigurationService_obj.UhfManagerSettings.Culture == CultureInfo.GetCultureInfo("es-ES"))
            {
                this.Language__Spanish.Checked = true;
            }
            else if (this.ConfigurationService_obj.UhfManagerSettings.Culture == CultureInfo.GetCultureInfo("fr-FR"))
            {
                this.Language__French.Checked = true;
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "SetLanguageMenu", "");
        }

        /// <summary>
        /// getCountry, depends on CountryID from infoblock,
        /// which defines the Manufacturer country of Head
        /// </summary> 
        private string GetCountry(string CountryID)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "getCountry", "");
            string tmpstr = "";
            // Maps a country ID to its localized name. An unknown ID, or a null one, falls to
            // default and yields an empty string.
            switch (CountryID)
            {
                case "RES_Europe":
                    {
                        tmpstr = Resources.RES_Europe;
                        break;
                    }
                case "RES_USA_Mexico":
                    {
                        tmpstr = Resources.RES_USA_Mexico;
                        break;
                    }
                case "RES_China":
                    {
                        tmpstr = Resources.RES_China;
                        break;
                    }
                case "RES_Brasilia":
                    {
                        tmpstr = Resources.RES_Brasilia;
                        break;
                    }
                case "RES_Rep_Korea":
                    {
                        tmpstr = Resources.RES_Rep_Korea;
                        break;
                    }
                case "RES_Japan":
                    {
                        tmpstr = Resources.RES_Japan;
                        break;
                    }
                case "RES_Thailand":
                    {
                        tmpstr = Resources.RES_Thailand;
                        break;
                    }
                case "RES_Australia":
                    {
                        tmpstr = Resources.RES_Australia;
                        break;
                    }
                default:
                    {
                        tmpstr = "";
                        break;
                    }
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "getCountry", "");
            return tmpstr;
        }



        /// <summary>
        /// Implementation of <see cref="IRuntimeLocalizableControl"/>
        /// </summary>
        public void LocalizeDynamicStrings()
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","LocalizeDynamicStrings","");
            // Each menu item is reloaded from the resources under its own Name as the key, so
            // renaming a control also changes its resource key.
            var resources = new System.ComponentModel.ComponentResourceManager(this.GetType());
            resources.ApplyResources(this.mnuExit, this.mnuExit.Name);
            resources.ApplyResources(this.menuSettings, this.menuSettings.Name);
            resources.ApplyResources(this.DeviceSettings__Connect, this.DeviceSettings__Connect.Name);
            resources.ApplyResources(this.Settings__Language, this.Settings__Language.Name);
            resources.ApplyResources(this.Settings__SwitchUserLevel, this.Settings__SwitchUserLevel.Name);
            resources.ApplyResources(this.menuUHFSystem, this.menuUHFSystem.Name);
            resources.ApplyResources(this.UHFSystem__AdvancedOptions, this.UHFSystem__AdvancedOptions.Name);
            resources.ApplyResources(this.ApplicationSettings__Interface, this.ApplicationSettings__Interface.Name);
            resources.ApplyResources(this.UHFSystem__Options, this.UHFSystem__Options.Name);
            resources.ApplyResources(this.UHFSystem__Reset, this.UHFSystem__Reset.Name);
            resources.ApplyResources(this.UHFSystem__StandBy, this.UHFSystem__StandBy.Name);
            resources.ApplyResources(this.menuHelp, this.menuHelp.Name);
            resources.ApplyResources(this.Help__Info, this.Help__Info.Name);
            resources.ApplyResources(this.Help__View, this.Help__View.Name);
            resources.ApplyResources(this.Help__ErrorHistory, this.Help__ErrorHistory.Name);

            // The module label and firmware version are rebuilt in the new language only when
            // device info exists.
            if (ConfigurationService_obj.UhfVersionInfo != null)
            {
                string tmpstring;

                tmpstring = ConfigurationService_obj.UhfVersionInfo.UhfModuleType;
                tmpstring += "\n";
                tmpstring += GetCountry(ConfigurationService_obj.UhfVersionInfo.CountryID);
                lblUHFModuleType.Text = tmpstring;
                
                lblFirmwareVersion.Text = ConfigurationService_obj.UhfVersionInfo.InterfaceSW_Vernum;

            }
            // The connect item's label follows whether a controller exists, not
            // Program.IsConnected.
            if (Program.Controller == null)
            {
                
                DeviceSettings__Connect.Text = Resources.mainMenuSettingsConnect;
            }
            else
            {
                
                DeviceSettings__Connect.Text = Resources.mainMenuSettingsDisconnect;
            }

            this.display_connect_message(Program.IsConnected);


            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","LocalizeDynamicStrings","");

        }

        /// <summary>
        /// Depends on CommStandard variable. Checks the current Standard menu item.
        /// </summary>
        private bool Refresh_Standards()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "Refresh_Standards", "");
            bool tmp_bool = false;
            string tmpstring = "";
            bool mod_based = false;

            // For UHF_Legacy and BIS_U_61xx_007, a module type containing a newline is cut at the
            // newline and matched exactly against item texts. Without a newline, every item whose
            // text occurs inside the module type is checked.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy || Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                int index = ConfigurationService_obj.UhfVersionInfo.UhfModuleType.IndexOf("\n");
                tmpstring = ConfigurationService_obj.UhfVersionInfo.UhfModuleType;
                if (index > -1)
                {
                    mod_based = true;
                    tmpstring = tmpstring.Substring(0, index);
                }
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // UHF_IOL and BIS_V_007 are matched exactly against the fixed device names.
                mod_based = true;
                tmpstring = BIS_UHF_IOL_DEVNAME;
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                mod_based = true;
                tmpstring = BIS_V_DEVNAME;
            }
            // For any other protocol tmpstring stays empty, and an empty string contains no
            // non-empty item text, so every item ends up unchecked.
            foreach (DeviceItem actual in DeviceMenuList)
            {
                if (mod_based && actual.MenuItem.Text == tmpstring)
                {
                    actual.MenuItem.Checked = true;
                }
                else if (!mod_based && tmpstring.IndexOf(actual.MenuItem.Text) > -1)
                {
                    actual.MenuItem.Checked = true;
                }
                else
                {
                    actual.MenuItem.Checked = false;
                }
            }

            // Top-level group items are checked when their text occurs in tmpstring. For example,
            // a leaf name such as the one at UhfModuleTypes index 5 checks the first group, since
            // the group text is a prefix of it.
            for (int i = 0; i < this.comStandardToolStripMenuItem.DropDownItems.Count; i++)
            {
                ToolStripMenuItem tm = (ToolStripMenuItem)this.comStandardToolStripMenuItem.DropDownItems[i];

                if (tmpstring.IndexOf(tm.Text) > -1)
                {
                    tm.Checked = true;
                }
                else
                {
                    tm.Checked = false;
                }
            }

            // Passes the configured standard to AntennaPortPowerPercentage through a static
            // property.
            AntennaPortPowerPercentage.ComStandard = ConfigurationService_obj.UhfVersionInfo.ComStandard;

            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "Refresh_Standards", "");
            return tmp_bool;
        }


        /// <summary>
        /// Opens a Standard selection window.
        /// </summary>
        private void check_is_ComStandard_proper(bool isOnConnectionState)
        {
            // Reconciles the configured standard with the working copy. When they differ, a
            // standard dialog may ask the user, and modifyConfig decides which way the values are
            // copied at the end. BIS_V_007 devices skip the check.
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "check_is_ComStandard_proper", "");
            DialogResult res = DialogResult.Yes;

            if (ConfigurationService_obj.UhfVersionInfo == null)
            {
                return;
            }
            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                return;
            }
            bool modifyConfig = false;
            lock (Lock_CurrUhfVersionInfo)
            {
                if (ConfigurationService_obj.UhfVersionInfo.ComStandard != CurrUhfVersionInfo.ComStandard)
                {
                    NormenWnd nw = NormenWindowFactory_obj.Create();
                    // The dialog's button is disabled when there is no connection or when called
                    // from the connection handler.
                    if (!Program.IsConnected || isOnConnectionState)
                    {
                        nw.DisableButton();
                    }
                    // If the working copy has no standard yet, no dialog is shown and res stays
                    // Yes. That path disconnects and copies the working copy, still UNDEFINED,
                    // into the configuration.
                    if (CurrUhfVersionInfo.ComStandard != ENum_ComStandards.UNDEFINED)
                    {
                        res = nw.ShowDialog(this);
                    }
                    if (res == DialogResult.Yes)
                    {
                        this.ControllerFactory_obj.Disconnect();
                        modifyConfig = true;
                    }
                    else if (res == DialogResult.OK)
                    {
                        // OK while connecting keeps the device's standard, so the working copy is
                        // overwritten. Otherwise the user's choice goes into the configuration.
                        if (isOnConnectionState && Program.IsConnected)
                        {
                            modifyConfig = false;
                        }
                        else
                        {
                            modifyConfig = true;
                        }
                    }
                    else if (res == DialogResult.Cancel)
                    {
                        // Cancel while connecting rejects the device's standard: the device is
                        // disconnected and the working copy wins. Any other answer keeps the
                        // configuration.
                        if (isOnConnectionState && Program.IsConnected)
                        {
                            this.ControllerFactory_obj.Disconnect();
                            modifyConfig = true;
                        }
                        else
                        {
                            modifyConfig = false;
                        }
                    }
                }
                else
                {
                    // With equal standards, the direction still depends on the connection.
                    // Connected means the device's module type is copied into the working copy.
                    // Disconnected means the working copy's type goes into the configuration.
                    if (Program.IsConnected)
                    {
                        modifyConfig = false;
                    }
                    else
                    {
                        modifyConfig = true;
                    }
                }
            }// ENDOF lock (Lock_CurrUhfVersionInfo)
            // modifyConfig true makes the working copy authoritative. False makes the
            // configuration authoritative. Either way both end with the same standard and module
            // type.
            if (modifyConfig)
            {
                ConfigurationService_obj.UhfVersionInfo.ComStandard = CurrUhfVersionInfo.ComStandard;
                ConfigurationService_obj.UhfVersionInfo.UhfModuleType = CurrUhfVersionInfo.UhfModuleType;
            }
            else
            {
                CurrUhfVersionInfo.ComStandard = ConfigurationService_obj.UhfVersionInfo.ComStandard;
                CurrUhfVersionInfo.UhfModuleType = ConfigurationService_obj.UhfVersionInfo.UhfModuleType;
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "check_is_ComStandard_proper", "");
        }

        private void display_connect_message(bool is_connected)
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","display_connect_message","");
            // Resets to the plain label first. Only TCP/IP to BIS_U_61xx_007 and UDP switch to the
            // clickable link.
            lblConnectionState.Visible=true;
            linklblConnectionState.Visible=false;
            // Starts with the plain label. Only TCP/IP to a BIS_U_61xx_007 device and UDP switch to
            // the clickable link.
            linklblConnectionState.IsAccessible=false;
            string tmp_sep="\n";
            string tmpstring="";
            if (is_connected)
            {
                if (ConfigurationService_obj.InterfaceSettings.Type == InterfaceTypeEnum.TcpIp)
                {
                    // TCP/IP shows "Connected", the IP address and the port, and sets the link to
                    // an HTTP address at that IP.
                    tmpstring=Resources.Connected + tmp_sep + ConfigurationService_obj.InterfaceSettings.TcpIpSettings.IPAddress.ToString();
                    tmpstring+=":"+Program.ConnectIPPort_I.ToString();
                    URL_str = "http://" + ConfigurationService_obj.InterfaceSettings.TcpIpSettings.IPAddress.ToString()+ "/";
                    if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                    {
                        lblConnectionState.Visible=false;
                        linklblConnectionState.Visible=true;
                        linklblConnectionState.IsAccessible=true;
                    }

                }
                else if (ConfigurationService_obj.InterfaceSettings.Type == InterfaceTypeEnum.UdpIp)
                {
                    // UDP lists the sender and listener endpoints on two lines. The link points at
                    // the sender IP.
                    tmpstring="UDP sender: "+ ConfigurationService_obj.InterfaceSettings.UdpIpSettings.SenderIpdAddress.ToString();
                    tmpstring+=":"+ ConfigurationService_obj.InterfaceSettings.UdpIpSettings.SenderPortNumber.ToString();
                    tmpstring+="\n";
                    tmpstring+="UDP listener: "+ ConfigurationService_obj.InterfaceSettings.UdpIpSettings.ListenerIpdAddress.ToString();
                    tmpstring+=":"+ ConfigurationService_obj.InterfaceSettings.UdpIpSettings.ListenerPortNumber.ToString();
                    URL_str = "http://" + ConfigurationService_obj.InterfaceSettings.UdpIpSettings.SenderIpdAddress.ToString();
                    lblConnectionState.Visible=false;
                    linklblConnectionState.Visible=true;
                    linklblConnectionState.IsAccessible=true;

                }
                else if (ConfigurationService_obj.InterfaceSettings.Type == InterfaceTypeEnum.Rs232)
                {
                    // RS232 shows "Connected" and the port name. It sets no link address.
                    tmpstring = Resources.Connected + tmp_sep + ConfigurationService_obj.InterfaceSettings.Rs232Settings.Port.ToString();
                }
                // Both labels get the same text so switching their visibility needs no further
                // update.
                lblConnectionState.Text=tmpstring;
                linklblConnectionState.Text=tmpstring;
            }
            else
            {
                // On disconnect only the plain label gets text. The link label was hidden above
                // and keeps its old text.
                lblConnectionState.Text = Resources.Disconnected;
            }

            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","display_connect_message","");
        }



        private void SetShortcuts()
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","SetShortcuts","");
            this.mnuExit.ShortcutKeys = Keys.F4 | ( ( System.Windows.Forms.Keys )( Keys.Alt ) );
            this.Help__Info.ShortcutKeys = Keys.I | ( ( System.Windows.Forms.Keys )( Keys.Control ) );
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "SetShortcuts", "");

        }
        /// <summary>
        /// Utility function to uncheck all menu items.
        /// </summary>
        private void UncheckMenuItems(ToolStripItemCollection Items)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "UncheckMenuItems", "");
            // Every item must be a ToolStripMenuItem, because a separator in the collection would
            // fail the cast. The language and user-level submenus hold menu items only.
            for (int i = 0; i < Items.Count; i++)
            {
                ((ToolStripMenuItem) Items[i]).Checked = false;
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "UncheckMenuItems", "");
        }


        /// <summary>
        /// Set on Uhf_type changed device.
        /// </summary>
        private void SetmenuItem(int index)
        {
            // Checks only the clicked device item and unchecks the rest. Choosing a different
            // module type writes its type and standard into the working copy, then runs the
            // standard check and menu refresh. Choosing the current type just re-checks its item.
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","SetmenuItem","");
            bool tmp_bool = false;
            lock (Lock_CurrUhfVersionInfo)
            {
                for (int i = 0; i < DeviceMenuList.Count; i++)
                {
                    if (i == index)
                    {
                        if (DeviceMenuList[i].MenuItem.Text != CurrUhfVersionInfo.UhfModuleType)
                        {
                            CurrUhfVersionInfo.ComStandard = DeviceMenuList[i].CommStandard;
                            CurrUhfVersionInfo.UhfModuleType = DeviceMenuList[i].MenuItem.Text;
                            tmp_bool = true;
                        }
                        else
                        {
                            DeviceMenuList[i].MenuItem.Checked = true;
                        }
                    }
                    else
                    {
                        DeviceMenuList[i].MenuItem.Checked = false;
                    }
                }
                if (tmp_bool)
                {
                    // Still under the lock, so these run with the working copy just changed.
                    // Refresh_Standards then checks items from the configuration's module type,
                    // which the standard check may have updated.
                    check_is_ComStandard_proper(false);
                    Refresh_Standards();
                }
            }
            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","SetmenuItem","");
        }



        /// <summary>
        /// BuildMenuItems loads the modules arrays.
        /// </summary>
        private void BuildMenuItems()
        {

            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","BuildMenuItems","");
            ToolStripMenuItem[] tmp = new ToolStripMenuItem[MainWindow.UhfModuleTypes.Length];
            string tmp_string;
            for (int i = 0; i < tmp.Length; i++)
            {
                tmp[i] = new ToolStripMenuItem();
                tmp[i].Name = "DeviceToolStripMenuItem" + i.ToString("00");
                tmp[i].Tag = MainWindow.UhfModuleTypes[i].Substring(MainWindow.UhfModuleTypes[i].Length - 3, 2);
                tmp[i].Text = MainWindow.UhfModuleTypes[i];
                tmp[i].Click += new System.EventHandler(this.DeviceToolStripMenuItem_Click);
                DeviceMenuList.Add(new DeviceItem(tmp[i], CommStandardtype[i]));
            }
            comStandardToolStripMenuItem.DropDownItems.AddRange(tmp);
            tmp_string = "";
            for (int i = 0; i < comStandardToolStripMenuItem.DropDownItems.Count; i++)
            {
                ToolStripMenuItem tm = (ToolStripMenuItem)comStandardToolStripMenuItem.DropDownItems[i];
                if (i != 0 && tmp_string != tm.Tag.ToString())
                {
                    comStandardToolStripMenuItem.DropDownItems.Insert(i, new ToolStripSeparator());
                }
                tmp_string=tm.Tag.ToString();
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "BuildMenuItems", "");
        }


        /// <summary>
        /// BuildMenuItems_Ext loads the modules arrays hierarchically.
        /// </summary>
        private void BuildMenuItems_Ext()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "BuildMenuItems_Ext", "");
            // Builds the two-level device menu: one top-level item per Uhf_Main_ModuleTypes entry,
            // each holding the UhfModuleTypes entries that contain its text.
            ToolStripMenuItem[] tmp_Main_ModuleType = new ToolStripMenuItem[Uhf_Main_ModuleTypes.Length];
            for (int i = 0; i < tmp_Main_ModuleType.Length; i++)
            {
                tmp_Main_ModuleType[i] = new ToolStripMenuItem();
                tmp_Main_ModuleType[i].Name = "Device_MainToolStripMenuItem" + i.ToString("00");
                tmp_Main_ModuleType[i].Tag = Uhf_Main_ModuleTypes[i];
                tmp_Main_ModuleType[i].Text = Uhf_Main_ModuleTypes[i];
            }
            // The designer adds no items to this submenu, so the first Uhf_Main_ModuleTypes.Length
            // items are exactly the groups just added. The loop below reads them by position.
            comStandardToolStripMenuItem.DropDownItems.AddRange(tmp_Main_ModuleType);

            for (int i = 0; i < Uhf_Main_ModuleTypes.Length; i++)
            {
                ToolStripItem tmp_item = comStandardToolStripMenuItem.DropDownItems[i];
                ToolStripMenuItem tmp_ToolStripMenuItem=new ToolStripMenuItem();
                for (int j = 0; j < UhfModuleTypes.Length; j++)
                {
                    // Substring matching places each leaf under every group whose text it
                    // contains. The entry at UhfModuleTypes index 4 goes only under the fifth
                    // group, and index 24 only under the sixth.
                    if(UhfModuleTypes[j].IndexOf(tmp_item.Text)>-1)
                    {
                        tmp_ToolStripMenuItem = new ToolStripMenuItem();
                        tmp_ToolStripMenuItem.Name = "Device_SubToolStripMenuItem" + j.ToString("00");
                        tmp_ToolStripMenuItem.Tag = UhfModuleTypes[j];
                        tmp_ToolStripMenuItem.Text = UhfModuleTypes[j];
                        tmp_ToolStripMenuItem.Click += new System.EventHandler(this.DeviceToolStripMenuItem_Click);
                        DeviceMenuList.Add(new DeviceItem(tmp_ToolStripMenuItem, CommStandardtype[j]));
                        ((ToolStripMenuItem)tmp_item).DropDownItems.Add(tmp_ToolStripMenuItem);
                    }
                }

            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "BuildMenuItems_Ext", "");
        }



        /// <summary>
        /// Utility function to set the state of  standby menu items.
        /// </summary>
        private void SetStandbyMenuCheckmarks()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "SetStandbyMenuCheckmarks", "");
            // Exactly one standby item is checked when the stored mode is one of the three. The
            // scan view gets a flag for whether standby is Off.
            this.Standby__Dynamic.Checked = ConfigurationService_obj.UhfManagerSettings.StandByMode == StandByModeEnum.Dynamic;
            this.Standby__On.Checked = ConfigurationService_obj.UhfManagerSettings.StandByMode == StandByModeEnum.On;
            this.Standby__Off.Checked = ConfigurationService_obj.UhfManagerSettings.StandByMode == StandByModeEnum.Off;
            this.ScanControl_obj.isStandbyOff = (ConfigurationService_obj.UhfManagerSettings.StandByMode == StandByModeEnum.Off);

            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "SetStandbyMenuCheckmarks", "");
        }

        /// <summary>
        /// Change the user level to "maintenance". 
        /// </summary>
        /// <returns></returns>
        private bool CheckPasswordMaintenance()
        {
            // Returns true and switches the role to Maintenance only when the password dialog ends
            // with OK. Otherwise role and checkmarks stay unchanged.
            bool ret_bool = false;
            if (this.PasswordWindowFactory_obj.Create().ShowDialog() == DialogResult.OK)
            {
                ConfigurationService_obj.CurrentRole = UserLevels.Maintenance;
                this.UncheckMenuItems(this.Settings__SwitchUserLevel.DropDownItems);
                this.UserLevel__Maintenance.Checked = true;
                ret_bool = true;
            }

            return ret_bool;
        }

        /// <summary>
        /// Utility function to show or hide the menu items in 
        /// relation to their user level.
        /// </summary>
        private void SetMenuVisibility()
        {
            // Shows or hides the maintenance items by protocol. For UHF_Legacy, BIS_V_007 and
            // UHF_IOL the Maintenance role decides. For BIS_U_61xx_007 the login state decides. An
            // undefined protocol leaves the items as they are.
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","SetMenuVisibility","");
            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                UHFSystem__AdvancedOptions.Visible = (ConfigurationService_obj.CurrentRole == UserLevels.Maintenance);
                UHFSystem__SystemSetup.Visible = false;
                Help__ErrorHistory.Visible = (ConfigurationService_obj.CurrentRole == UserLevels.Maintenance);
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                UHFSystem__AdvancedOptions.Visible = (ConfigurationService_obj.CurrentRole == UserLevels.Maintenance);
                UHFSystem__SystemSetup.Visible = (ConfigurationService_obj.CurrentRole == UserLevels.Maintenance);
                Help__ErrorHistory.Visible = false;
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // On BIS_U_61xx_007 the items are always visible but usable only while logged in.
                UHFSystem__AdvancedOptions.Visible = true;
                UHFSystem__SystemSetup.Visible = true;
                UHFSystem__AdvancedOptions.Enabled = IsLoggedIn;
                UHFSystem__SystemSetup.Enabled = IsLoggedIn;
                Help__ErrorHistory.Visible = false;
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                UHFSystem__AdvancedOptions.Visible = (ConfigurationService_obj.CurrentRole == UserLevels.Maintenance);
                UHFSystem__SystemSetup.Visible = (ConfigurationService_obj.CurrentRole == UserLevels.Maintenance);
                Help__ErrorHistory.Visible = false;
            }

            Program.TraceMessDateTime(TraceEventType.Stop,"MainWindow","SetMenuVisibility","");
        }

        /// <summary>
        /// Sets the menu to the logged-in state.
        /// </summary>
        private void SetLogin_Menu()
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","SetLogin","");
               

            // Logging in also sets the role to Maintenance and checks the matching user-level
            // item. The login menu then shows "Logout:" followed by the user name.
            ConfigurationService_obj.CurrentRole = UserLevels.Maintenance;
            this.UncheckMenuItems(this.Settings__SwitchUserLevel.DropDownItems);
            this.UserLevel__Maintenance.Checked = true;
            UHFSystem__AdvancedOptions.Visible = true;

            string tmp_str ="Logout: {" + Program.CurrentUserName + "}";
            Program.TraceMessDateTime(TraceEventType.Verbose, "MainWindow", "SetLogin", "", tmp_str);
            menuLogin.Text = tmp_str;
            IsLoggedIn = true;
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "SetLogin", "");
        }

        /// <summary>
        /// Sets the menu to the logged-out state.
        /// </summary>
        private void SetLogout_Menu()
        {
            Program.TraceMessDateTime(TraceEventType.Start,"MainWindow","SetLogout","");

            // Resets the shared login level and user name to their defaults and the role to
            // Normal, then refreshes the menus through IsLoggedIn.
            Program.CurrentLoginLevel = LoginLevelEnum.user;
            Program.CurrentUserName = Controller.DEFAULT_USER_NAME_STR;
            menuLogin.Text = "Login";
            ConfigurationService_obj.CurrentRole = UserLevels.Normal;
            IsLoggedIn = false;
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "SetLogout", "");
        }

        private bool CheckHead()
        {
            // Multi-head families need a head: BIS_V_007 and UHF_IOL fail with a status message
            // while Current_UHF_HeadIndex is below 0. Every other case passes and clears the
            // status line.
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "CheckHead", "");
            bool ret_bool = true;
            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007 && Program.Current_UHF_HeadIndex < 0)
            {

                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Resources.MainWindow_SelectHead, StatusMessageTypeEnum.Failure));
                ret_bool = false;
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL && Program.Current_UHF_HeadIndex < 0)
            {
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Resources.MainWindow_SelectHead, StatusMessageTypeEnum.Failure));
                ret_bool = false;
            }
            else
            {
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs("", StatusMessageTypeEnum.Success));
                ret_bool = true;
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "CheckHead", "");
            return ret_bool;
        }
        /// <summary>
        /// Utility function to set the leds for the ANT1..ANT4.
        /// </summary>
        private void CheckAntLeds_UHF61xx(byte tmp_byte)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "CheckAntLeds_UHF61xx", "");
            var ledChange = EventAggregator_obj.GetEvent<LedChangeEvent>();
                // Each of the low four bits drives one antenna LED. For example, 0x05 turns Ant1
                // and Ant3 on and Ant2 and Ant4 off. Higher bits are ignored.
                if ((tmp_byte & 0x01) > 0)
                {
                    ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.Ant1, LedColorEnum.Yellow, LedStatusEnum.On));
                }
                else
                {
                    ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.Ant1, LedColorEnum.Yellow, LedStatusEnum.Off));
                }
                if ((tmp_byte & 0x02) > 0)
                {
                    ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.Ant2, LedColorEnum.Yellow, LedStatusEnum.On));
                }
                else
                {
                    ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.Ant2, LedColorEnum.Yellow, LedStatusEnum.Off));
                }
                if ((tmp_byte & 0x04) > 0)
                {
                    ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.Ant3, LedColorEnum.Yellow, LedStatusEnum.On));
                }
                else
                {
                    ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.Ant3, LedColorEnum.Yellow, LedStatusEnum.Off));
                }
                if ((tmp_byte & 0x08) > 0)
                {
                    ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.Ant4, LedColorEnum.Yellow, LedStatusEnum.On));
                }
                else
                {
                    ledChange.Publish(new LedChangeEventArgs(LedTypeEnum.Ant4, LedColorEnum.Yellow, LedStatusEnum.Off));
                }

            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "CheckAntLeds_UHF61xx", "");
        }

        /// <summary>
        /// Utility function to check the state of the antenna leds.
        /// </summary>
        private void CheckAntState_UHF61xx()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "CheckAntState_UHF61xx", "");
            var ledChange = EventAggregator_obj.GetEvent<LedChangeEvent>();
            // Reads the active-antenna mask from the device through the current context, then
            // reuses the mask-to-LED mapping.
            SynchronizationContext syncCtx = SynchronizationContext.Current;
            byte tmp_byte=0;
            syncCtx.Send(st =>
            {
                tmp_byte = Program.Controller.Read_ActiveAntenna();
            }, null);

            this.CheckAntLeds_UHF61xx(tmp_byte);

            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "CheckAntState_UHF61xx", "");
        }

        /// <summary>
        /// Utility function to set actual antenna.
        /// </summary>
        private void SetAnt_UHF6127()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "SetAnt_UHF6127", "");
            string tmpstr = "";
            string tmpstr_2 = "";
            // Without a controller the call is only traced, and no status message is shown.
            if (Program.Controller == null)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "SetAnt_UHF6127", "", "Controller is not instantiated!");
                return;
            }
            try
            {
                SynchronizationContext syncCtx = SynchronizationContext.Current;
                // Sends the head index, where 0 means all antennas and 1 to 4 one antenna. It then
                // reloads the EPC type and TID length for that head into the read/write settings.
                syncCtx.Send(st =>
                {
                    Program.Controller.Set_Current_UHF_Head(Program.Current_UHF_HeadIndex);
                }, null);
                tmpstr_2 = "Set Head: " + Program.Current_UHF_HeadIndex.ToString() + " has been succeed!";
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(tmpstr_2, StatusMessageTypeEnum.Success));
                Program.TraceMessDateTime(TraceEventType.Verbose, "MainWindow", "SetAnt_UHF6127", "", tmpstr_2);

                syncCtx.Send(st =>
                {
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType = Program.Controller.Current_EPC_type;
                }, null);

                syncCtx.Send(st =>
                {
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.TidLength = Program.Controller.Current_TID_Length;
                }, null);


            }
            catch (Exception e0)
            {
                tmpstr = "\n{" + e0.Message + "}";
                tmpstr_2 = "Set Head: " + Program.Current_UHF_HeadIndex.ToString() + " has been failed!" + tmpstr;
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(tmpstr_2, StatusMessageTypeEnum.Failure));
                Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "SetAnt_UHF6127", "", e0.Message);
            } // end of set Current UHF head e0

            // Runs even if setting the head failed, so the antenna LEDs always show what the
            // device reports.
            try
            {
                this.CheckAntState_UHF61xx();
                tmpstr_2 = "Current Head: " + Program.Current_UHF_HeadIndex.ToString();
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(tmpstr_2, StatusMessageTypeEnum.Success));
                Program.TraceMessDateTime(TraceEventType.Verbose, "MainWindow", "SetAnt_UHF6127", "", tmpstr_2);
            }   // end of check head error e0
            catch (Exception e0)
            {
                tmpstr = "\n{" + e0.Message + "}";
                tmpstr_2 = "CheckAnt UHF6127: " + Program.Current_UHF_HeadIndex.ToString() + " has been failed!" + tmpstr;
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(tmpstr_2, StatusMessageTypeEnum.Failure));
                Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "SetAnt_UHF6127", "", e0.Message);
            }


            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "SetAnt_UHF6127", "");

        }

        private void tabReadWrite_Enter(object sender, EventArgs e)
        {
            // Entering the read/write tab publishes a scan-completed event with an undefined
            // direction and no scan data.
            EventAggregator_obj.GetEvent<ScanCompletedEvent>().Publish(new ScanCompletedEventArgs(Elnovex.Uhf.Driver.Parameters.Normal.DirectionEnum.Undefined, null, null, true));
        }

        private void chklb_IOL_Devlist_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "MainWindow", "chklb_IOL_Devlist_ItemCheck", "");
            SynchronizationContext syncCtx = SynchronizationContext.Current;
            // ItemCheck fires before the state changes, and only newly checked items act.
            // Unchecking an item leaves LastChecked_Index and the head index as they were.
            if (e.NewValue == CheckState.Checked)
            {
                if (LastChecked_Index > -1 && LastChecked_Index < chklb_IOL_Devlist.Items.Count)
                {
                    // Unchecking the previous item raises ItemCheck again with Unchecked, which
                    // the test above ignores. That makes the list behave as a single choice.
                    chklb_IOL_Devlist.SetItemCheckState(LastChecked_Index, CheckState.Unchecked);
                }
                LastChecked_Index = e.Index;
                // IO-Link heads use the 0-based list index directly, unlike the 1-based BIS V head
                // pictures.
                Program.Current_UHF_HeadIndex = LastChecked_Index;

                try
                {
                    if (Program.Controller != null)
                    {
                        if(ConfigurationService_obj.UhfVersionInfo!=null)
                        {
                            lblUHFModuleType.Text="";
                            lblFirmwareVersion.Text="";
                        }
                        syncCtx.Send(st =>
                        {
                            Program.Controller.Set_Current_UHF_Head(Program.Current_UHF_HeadIndex);
                        }, null);
                        // The chosen index is also stored in the UDP settings, and the working
                        // standard is taken from that head's reported standard.
                        ConfigurationService_obj.InterfaceSettings.UdpIpSettings.HeadIndex=LastChecked_Index;
                        CurrUhfVersionInfo.ComStandard = ConfigurationService_obj.UhfVersionInfo.BIS_V_Head_List[LastChecked_Index].ComStandard_en;
                        string tmpstring;
                        string tmpcountrystring;
                        tmpstring = ConfigurationService_obj.UhfVersionInfo.BIS_V_Head_List[LastChecked_Index].HeadType;
                        tmpstring += "\n";
                        tmpcountrystring = ConfigurationService_obj.UhfVersionInfo.BIS_V_Head_List[LastChecked_Index].HeadCountryID;
                        tmpstring+= GetCountry(tmpcountrystring);
                        syncCtx.Send(st =>
                        {
                            lblUHFModuleType.Text = tmpstring;                      
                        }, null);

                        // The firmware label shows "V" followed by the head's firmware string. The
                        // label updates go through Send on the captured context.
                        tmpstring ="V" + ConfigurationService_obj.UhfVersionInfo.BIS_V_Head_List[LastChecked_Index].HeadFW;
                        syncCtx.Send(st =>
                        {
                            lblFirmwareVersion.Text = tmpstring;
                        }, null);
                        lock (Lock_CurrUhfVersionInfo)
                        {
                            if (CurrUhfVersionInfo.ComStandard == ENum_ComStandards.UNDEFINED)
                            {
                                CurrUhfVersionInfo = (UhfVersionInfo)ConfigurationService_obj.UhfVersionInfo.Clone();
                            }
                        }
                        Refresh_Standards();
                    }
                }
                catch (Exception e0)
                {
                    Program.TraceMessDateTime(TraceEventType.Warning, "MainWindow", "chklb_IOL_Devlist_ItemCheck", "", e0.Message);
                }
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "MainWindow", "chklb_IOL_Devlist_ItemCheck", "");
        }

        #endregion

        #region  M A R K :   C L E A N - U P   M E T H O D S  #
        /// <summary>
        ///     Clean up any resources beeing used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which can be null, before the base form
            // cleans up.
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// A device model menu item with its communication standard.
        /// </summary>
        private class DeviceItem
        {
            /// <summary>
            /// Pairs a device menu item with the radio standard that SetmenuItem copies into the
            /// working copy when the item is chosen.
            /// </summary>
            public ToolStripMenuItem MenuItem { get; set; }

            public ENum_ComStandards CommStandard { get; set; }

            public DeviceItem(ToolStripMenuItem menuitem, ENum_ComStandards commstandard)
            {
                MenuItem = menuitem;
                CommStandard = commstandard;
            }
        }

    }
}
