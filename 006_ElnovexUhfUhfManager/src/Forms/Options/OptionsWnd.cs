/*
 * Hosts the options dialog for a reader. It receives per-area settings views through its
 * constructor, docks each into a tab page, and removes or fills the extra pages according to
 * Program.Curr_ProtocolType. When a controller is present, OnLoad reads the settings from the
 * reader through a LoadOptionsView and keeps a cloned snapshot of the configuration's Parameters.
 * OnFormClosing compares the live Parameters against that snapshot and publishes a ResetEvent when
 * they differ, asking for confirmation first when InterfaceSettings no longer equals the
 * snapshot's. The buttons send the views' presentation models to the reader, retrieve them again,
 * load defaults, or save and open XML files, mostly by publishing events on the shared event
 * aggregator.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Forms.DataTransfer;
    using Domain;
    using Services;
    using Utility;
    using Configuration;
    using Events;
    using UhfManager.Properties;
    using Elnovex.Uhf.Driver;
    using Elnovex.Uhf.UhfManager.Controls;
    using SyriLin;
    using System.Diagnostics;

    /// <summary>
    /// This view is used to define the settings for peforming operations like, in
    /// versus, in range, operate, read tag identifier, etc.
    /// </summary>
    public partial class OptionsWnd : Form
    {
        #region Fields

        /// <summary>
        /// Holds the application settings. Its UhfManagerSettings.Parameters is both the source of
        /// the snapshot taken in OnLoad and the live value compared against that snapshot on
        /// closing.
        /// </summary>
        private readonly IConfigurationService ConfigurationService_obj;
        /// <summary>
        /// Shared aggregator used to publish settings, defaults, validation and reset events to
        /// whatever has subscribed to them.
        /// </summary>
        private readonly IEventAggregator EventAggregator_obj;
        /// <summary>
        /// Creates a fresh LoadOptionsView for each retrieval. Each instance is disposed when its
        /// retry loop ends.
        /// </summary>
        private readonly Factory<LoadOptionsView> LoadOptionsViewFactory_obj;
        /// <summary>
        /// Creates a fresh SaveOptionsView for each send to the reader. Each instance is disposed
        /// when its retry loop ends.
        /// </summary>
        private readonly Factory<SaveOptionsView> SaveOptionsViewFactory_obj;
        private readonly IControllerFactory ControllerFactory_obj;
        /// <summary>
        /// These are the injected views. InitializeInjectedComponents docks each one into a tab
        /// page, and the load and save dialogs transfer their presentation models.
        /// </summary>
        private DeviceSettingsView DeviceSettingsView_obj;
        private TransmitPowerView TransmitPowerView_obj;
        private ReadWriteView ReadWriteView_obj;
        private InterfaceView InterfaceView_obj;
        private DevParamView DevparamView_obj;
        private FilterView FilterView_obj;
        /// <summary>
        /// Snapshot of Parameters, cloned after a successful load in OnLoad. It stays null when no
        /// controller was present or when the first load did not end with OK, and every closing
        /// comparison treats null as "nothing changed".
        /// </summary>
        private Parameters ParametersBackup_obj;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionsWnd" /> class.
        /// </summary>
        /// <param name="configurationService" >Object to store the configuration data of the application.</param>
        /// <param name="eventAggregator" >Object to store the event data of the application.</param>
        /// <param name="controllerFactory" >The controller factory.</param>
        /// <param name="transmitPowerView" >The transmit power settings view.</param>
        /// <param name="deviceSettingsView" >The device settings view.</param>
        /// <param name="readWriteView" >The read write settings view.</param>
        /// <param name="interfaceView" >The interface settings view.</param>
        /// <param name="devparamView" >The device parameter view.</param>
        /// <param name="filterView" >The filter view.</param>
        /// <param name="loadOptionsViewFactory" >The load view factory.</param>
        /// <param name="saveOptionsViewFactory" >The save view factory.</param>
        public OptionsWnd(
            IConfigurationService configurationService,
            IEventAggregator eventAggregator,
            IControllerFactory controllerFactory,
            TransmitPowerView transmitPowerView,
            DeviceSettingsView deviceSettingsView,
            ReadWriteView readWriteView,
            InterfaceView interfaceView,
            DevParamView devparamView,
            FilterView filterView,
            Factory<LoadOptionsView> loadOptionsViewFactory,
            Factory<SaveOptionsView> saveOptionsViewFactory)
        {
            // Store constructor data
            ConfigurationService_obj = configurationService;
            EventAggregator_obj = eventAggregator;
            LoadOptionsViewFactory_obj = loadOptionsViewFactory;
            SaveOptionsViewFactory_obj = saveOptionsViewFactory;
            ControllerFactory_obj = controllerFactory;

            // Initialize components
            InitializeComponent();
            // Must run after InitializeComponent, because it adds the views to the tab pages and
            // the tab control that are created there.
            this.InitializeInjectedComponents(transmitPowerView, deviceSettingsView,  readWriteView, interfaceView ,devparamView ,filterView);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Wires the injected views into the designer-created tab pages. Each view fills its page,
        /// takes localized properties from the form's resources under its own key, and gets a
        /// control name. Views for pages 1 to 3 are placed for every protocol. The interface,
        /// filter and device-parameter views are placed only for the protocols that use them. For
        /// the four handled protocols, pages left without a view are removed from the tab control.
        /// </summary>
        private void InitializeInjectedComponents(TransmitPowerView transmitPowerView,
            DeviceSettingsView deviceSettingsView, ReadWriteView readWriteView, InterfaceView interfaceView ,
            DevParamView devparamView , FilterView filterView)
        {
            // A separate resource manager for the same form type, so each view reads the keys
            // stored with the form's own resources.
            ComponentResourceManager resources_l = new ComponentResourceManager(typeof(OptionsWnd));

            this.TransmitPowerView_obj = transmitPowerView;
            this.TransmitPowerView_obj.Dock = DockStyle.Fill;
            resources_l.ApplyResources(this.TransmitPowerView_obj, "transmitPowerView");
            this.TransmitPowerView_obj.Name = "transmitPowerView";
            // tabPage1 holds transmit power, which is the page btnSendToReader_Click selects when
            // validation fails.
            this.tabPage1.Controls.Add(this.TransmitPowerView_obj);

            this.DeviceSettingsView_obj = deviceSettingsView;
            this.DeviceSettingsView_obj.Dock = DockStyle.Fill;
            resources_l.ApplyResources(this.DeviceSettingsView_obj, "deviceSettingsView");
            this.DeviceSettingsView_obj.Name = "deviceSettingsView";
            // tabPage2 holds device settings. The designer adds it first to the tab control and
            // SelectedIndex is 0, so it is the page shown on opening.
            this.tabPage2.Controls.Add(this.DeviceSettingsView_obj);

            this.ReadWriteView_obj = readWriteView;
            this.ReadWriteView_obj.Dock = DockStyle.Fill;
            resources_l.ApplyResources(this.ReadWriteView_obj, "readWriteView");
            this.ReadWriteView_obj.Name = "readWriteView";
            this.tabPage3.Controls.Add(this.ReadWriteView_obj);

            this.InterfaceView_obj = interfaceView;
            this.InterfaceView_obj.Dock = DockStyle.Fill;
            resources_l.ApplyResources(this.InterfaceView_obj, "interfaceView");
            // The interface view is prepared here but is added to a page only in the UHF_Legacy
            // branch below.
            this.InterfaceView_obj.Name = "interfaceView";

            this.DevparamView_obj = devparamView;
            this.DevparamView_obj.Dock = DockStyle.Fill;
            resources_l.ApplyResources(this.DevparamView_obj, "devparamView");
            this.DevparamView_obj.Name = "DevparamView_obj";

            this.FilterView_obj = filterView;
            this.FilterView_obj.Dock = DockStyle.Fill;
            resources_l.ApplyResources(this.FilterView_obj, "filterView");
            // The filter view and the device-parameter view are prepared the same way but are
            // placed on pages only in the BIS_U_61xx_007 branch.
            this.FilterView_obj.Name = "FilterView_obj";

            // The pages kept here must match the views passed to SetParameterSets in
            // btnSendToReader_Click and LoadParameters. UHF_Legacy also sends interface settings, and
            // BIS_U_61xx_007 sends filter and device-parameter settings.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                // UHF_Legacy: page 4 shows the interface settings, and the filter and
                // device-parameter pages are dropped.
                this.tabPage4.Controls.Add(this.InterfaceView_obj);
                MainTabControl.TabPages.Remove(this.tabPage5);
                MainTabControl.TabPages.Remove(this.tabPage6);
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                // BIS_V_007 keeps only the first three pages.
                MainTabControl.TabPages.Remove(this.tabPage4);              
                MainTabControl.TabPages.Remove(this.tabPage5);
                MainTabControl.TabPages.Remove(this.tabPage6);
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // BIS_U_61xx_007 has no interface page. It shows the filter view on page 5 and
                // device parameters on page 6.
                MainTabControl.TabPages.Remove(this.tabPage4);
                this.tabPage5.Controls.Add(this.FilterView_obj);
                this.tabPage6.Controls.Add(this.DevparamView_obj);               
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // UHF_IOL, like BIS_V_007, keeps only the first three pages. Any other protocol
                // value leaves pages 4 to 6 in place, without views.
                MainTabControl.TabPages.Remove(this.tabPage4);
                MainTabControl.TabPages.Remove(this.tabPage5);
                MainTabControl.TabPages.Remove(this.tabPage6);
            }
        }

        /// <summary>
        /// Checks the connectivity.
        /// </summary>
        private void CheckConnectivity()
        {
            // Start and stop trace markers bracket the method, tagged with the form and method
            // names.
            Program.TraceMessDateTime(TraceEventType.Start, new string[] {"OptionsWnd", "CheckConnectivity", "" });

            // A non-null Program.Controller is taken as a connected reader. Both reader transfer
            // buttons follow it, while the file, default and close buttons are not touched.
            Boolean isConnected_l = (Program.Controller != null);

            btnSendToReader.Enabled = isConnected_l;
            btnRetrieveFromReader.Enabled = isConnected_l;

            Program.TraceMessDateTime(TraceEventType.Stop, new string[] {"OptionsWnd", "CheckConnectivity", "" });
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {            
            Program.TraceMessDateTime(TraceEventType.Start, new string[] {"OptionsWnd", "OnLoad", "" });

            // The base call raises Load for subscribers before connectivity and position are set
            // here.
            base.OnLoad(e);

            this.CheckConnectivity();

            // Moves the dialog 50 pixels up from where it was placed. For example, a location of
            // (200, 300) becomes (200, 250).
            Point p1 = this.Location;
            Point p2 = new Point(p1.X, p1.Y - 50);

            this.Location = p2;

            // Without a controller nothing is read and no snapshot is taken, so
            // ParametersBackup_obj stays null and closing publishes no reset.
            if (Program.Controller != null)
            { 
                // Reads the settings from the reader into the views. Only a final OK from the load
                // dialog counts as success.
                if (LoadParameters())
                {
                    // The snapshot is a clone taken after the load. Later changes to the live
                    // Parameters do not reach it, and so they can be detected on closing.
                    this.ParametersBackup_obj = (Parameters)ConfigurationService_obj.UhfManagerSettings.Parameters.Clone();
                }
                else
                {
                    // A load that does not end with OK closes the dialog at once. No snapshot
                    // exists then, so no ResetEvent can follow.
                    this.Close();
                }
            }
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "OptionsWnd", "OnLoad", "" });
        }

        /// <summary>
        /// Reports whether any UHF_Legacy setting edited since load differs from the snapshot taken in
        /// OnLoad. Returns false when there is no snapshot. It stops at the first difference, so
        /// the order of checks only affects speed, not the result.
        /// </summary>
        private Boolean IsDiffParams_BIS_UHF()
        {
            bool bDiff = false;

            // Without a snapshot, for example when the dialog opened without a controller, nothing
            // is compared.
            if (null == ParametersBackup_obj)
                return false;

            // Device settings come first. Each || stops evaluating once a comparison is true, and
            // any difference returns before the power settings are read.
            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.FollowUpTime != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.FollowUpTime);
            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.NumberOfTags != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.NumberOfTags);
            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.DeviceEnvironment != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.DeviceEnvironment);
            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.IsEtsiChannel4Available != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel4Available);
            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.IsEtsiChannel7Available != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel7Available);
            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.IsEtsiChannel10Available != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel10Available);
            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.IsEtsiChannel13Available != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel13Available);

            
            if (bDiff)
                return true;           
            
            // TransmitPowerSettings
            for (int index = 0; index < this.ParametersBackup_obj.TransmitPowerSettings.Count; index++)
            {
                // The live TransmitPowerSettings are indexed at the same positions as the
                // snapshot, so the live list must hold at least as many entries. For each antenna
                // five values are checked in turn, and the first difference returns true.
                if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.TransmitPowerSettings[index].Def_AntPower != this.ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].Def_AntPower);
                if (bDiff)
                    return true;
                if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.TransmitPowerSettings[index].AntennaGain != this.ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].AntennaGain);
                if (bDiff)
                    return true;
                if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.TransmitPowerSettings[index].CableLoss != this.ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].CableLoss);
                if (bDiff)
                    return true;
                if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.TransmitPowerSettings[index].SelectedAntennaType != this.ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].SelectedAntennaType);
                if (bDiff)
                    return true;
                if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.TransmitPowerSettings[index].SelectedCableType != this.ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].SelectedCableType);
                if (bDiff)
                    return true;
            }
           
            // ReadWriteSettings
            if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.ReadWriteSettings.EpcType != this.ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType);
            if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.ReadWriteSettings.UserDataLength != this.ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.UserDataLength);
            if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.ReadWriteSettings.UserDataStartAddress != this.ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.UserDataStartAddress);
            if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.ReadWriteSettings.TidLength != this.ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.TidLength);
            if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.ReadWriteSettings.IsFilteringOn != this.ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.IsFilteringOn);
            // Read/write settings: if any of the five compared values differs, the method returns
            // before the interface settings are examined.
            if (bDiff)
                return true;

            // InterfaceSettings
            if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.InterfaceSettings.BaudRate != this.ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.BaudRate);
            // Interface settings are part of the UHF_Legacy comparison, so a change to the serial
            // settings or the terminator alone is enough for OnFormClosing to consider a reset.
            if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.InterfaceSettings.DataBits != this.ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.DataBits);
            if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.InterfaceSettings.StopBits != this.ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.StopBits);
            if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.InterfaceSettings.Parity != this.ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.Parity);
            if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.InterfaceSettings.MessageTerminatorType != this.ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.MessageTerminatorType);
            
            // Reached only when every earlier group matched, so this is the interface comparison's
            // result alone.
            return bDiff;
        }

        /// <summary>
        /// Same contract as IsDiffParams_BIS_UHF, for BIS_V_007. It also compares IsAutoSetupActive and
        /// the two scalar BIS_V_007 power values instead of per-antenna entries. Interface settings are
        /// not part of this comparison.
        /// </summary>
        private Boolean IsDiffParams_BIS_V()
        {
            bool bDiff = false;

            if (null == ParametersBackup_obj)
                return false;

            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.FollowUpTime != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.FollowUpTime);
            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.NumberOfTags != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.NumberOfTags);
            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.DeviceEnvironment != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.DeviceEnvironment);
            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.IsEtsiChannel4Available != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel4Available);
            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.IsEtsiChannel7Available != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel7Available);
            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.IsEtsiChannel10Available != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel10Available);
            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.IsEtsiChannel13Available != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsEtsiChannel13Available);
            // IsAutoSetupActive is compared only for BIS_V_007.
            bDiff = bDiff || (this.ParametersBackup_obj.DeviceSettings.IsAutoSetupActive != this.ConfigurationService_obj.UhfManagerSettings.Parameters.DeviceSettings.IsAutoSetupActive);

            if (bDiff)
                return true;

            // TransmitPowerSettings
            if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.TransmitPowerSettings.BIS_V_PWR_cnfAntRdPwrDef != this.ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings.BIS_V_PWR_cnfAntRdPwrDef);          
            // Only these two scalar power values are compared for this protocol. No per-antenna
            // list is read.
            if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.TransmitPowerSettings.BIS_V_PWR_cnfAntWrAtt != this.ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings.BIS_V_PWR_cnfAntWrAtt);
           
            if (bDiff)
                return true;

            // ReadWriteSettings
            if (!bDiff) bDiff = bDiff || (this.ParametersBackup_obj.ReadWriteSettings.EpcType != this.ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType);
            // Among the read/write settings, only EpcType and TidLength are compared here.
            if (!bDiff) bDiff = bDiff || (ParametersBackup_obj.ReadWriteSettings.TidLength != this.ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.TidLength);

            if (bDiff)
                return true;

            // Reached only when nothing differed, so the value returned here is always false.
            return bDiff;
        }

        /// <summary>
        /// Always false, so closing a BIS_U_61xx_007 dialog never publishes a ResetEvent.
        /// </summary>
        private Boolean IsDiffParams_BIS_U61xx()
        {
            return false;
        }

        /// <summary>
        /// Raises the closing event.
        /// </summary>
        /// <param name="e">the closing arguments.</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "OptionsWnd", "OnFormClosing", "" });

            // The base call raises FormClosing for subscribers before the comparison below.
            base.OnFormClosing(e);

            // Without a controller there is no snapshot to compare and no reader to reset, so
            // closing proceeds with nothing published.
            if(null == Program.Controller)
                return;
            try
            {
                bool bDiff_l = false;

                if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
                {
                    bDiff_l = this.IsDiffParams_BIS_UHF();
                }
                else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
                {
                    bDiff_l = this.IsDiffParams_BIS_V();
                }
                else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                {
                    // For BIS_U_61xx_007 the controller is pointed at
                    // Program.Current_UHF_HeadIndex before closing. No settings comparison
                    // follows, because IsDiffParams_BIS_U61xx is constant false.
                    Program.Controller.Set_Current_UHF_Head(Program.Current_UHF_HeadIndex);

                    bDiff_l = this.IsDiffParams_BIS_U61xx();
                }
                else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
                {
                    // UHF_IOL never leads to a reset.
                    bDiff_l = false;
                }

                // Check if the com settings have been changed and throw warning!
                if (this.ParametersBackup_obj != null)
                {
                    // When settings changed, InterfaceSettings equality picks one of two paths. A
                    // changed interface warns the user and then publishes ResetEvent with false.
                    // An unchanged interface publishes ResetEvent with true without asking.
                    if (bDiff_l)
                    {
                        if (!this.ParametersBackup_obj.InterfaceSettings.Equals(this.ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings))
                        {
                            using (MessageWnd infoView_l = new MessageWnd())
                            {
                                infoView_l.Title = UhfManager.Properties.Resources.DeviceWillDisconnectTitle;
                                infoView_l.MainInstruction = UhfManager.Properties.Resources.DeviceWillDisconnectMainInstruction;
                                infoView_l.SecondaryInstruction = UhfManager.Properties.Resources.DeviceWillDisconnectSecondaryInstruction;
                                infoView_l.Symbol = MessageBoxIcon.Warning;
                                infoView_l.Buttons = MessageBoxButtons.OKCancel;
                                // Cancel keeps the dialog open by setting e.Cancel and skips
                                // publishing. The user can go on editing, and the next close
                                // repeats the whole comparison.
                                if (infoView_l.ShowDialog() == DialogResult.Cancel)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            // Release the port.
                            EventAggregator_obj.GetEvent<ResetEvent>().Publish(false);
                        }
                        else
                        {
                            // Reset device
                            EventAggregator_obj.GetEvent<ResetEvent>().Publish(true);
                        }
                    }
                }
            }
            catch (Exception err_l)
            {
                // An exception from the head selection, the comparisons, the warning dialog or a
                // subscriber is only traced as a warning. Closing then goes on unless e.Cancel was
                // already set.
                Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "OptionsWnd", "OnFormClosing", "", err_l.Message });
            }
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "OptionsWnd", "OnFormClosing", "" });
        }

        /// <summary>
        /// Called when [load defaults clicked].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnLoadDefaults_Click(object sender, EventArgs e)
        {
            // Check options for valid values
            this.EventAggregator_obj.GetEvent<CheckComStandardEvent>().Publish(true);

            // Load default settings
            this.EventAggregator_obj.GetEvent<LoadDefaultSettingsEvent>().Publish(true);
        }

        /// <summary>
        /// Called when [send to reader clicked].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnSendToReader_Click(object sender, EventArgs e)
        {
            // Only the transmit power model is validated before sending. On failure its tab is
            // selected so its entries are visible, and no save dialog opens.
            if (!this.TransmitPowerView_obj.PresentationModel.Validate())
            {
                this.MainTabControl.SelectTab(this.tabPage1);
                return;
            }

            // A new SaveOptionsView per click, disposed by the using block after the retry loop.
            using (SaveOptionsView saveOptionsView_l = this.SaveOptionsViewFactory_obj.Create())
            {
                if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
                {
                    // Each branch passes the models of the views that InitializeInjectedComponents
                    // placed on pages for that protocol. The UHF_Legacy set adds the interface
                    // model.
                    saveOptionsView_l.SetParameterSets(this.DeviceSettingsView_obj.PresentationModel_obj,
                        this.TransmitPowerView_obj.PresentationModel,
                        this.ReadWriteView_obj.PresentationModel,
                        this.InterfaceView_obj.PresentationModel);
                }
                else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
                {
                    saveOptionsView_l.SetParameterSets(this.DeviceSettingsView_obj.PresentationModel_obj,
                        this.TransmitPowerView_obj.PresentationModel,
                        this.ReadWriteView_obj.PresentationModel);                    
                }
                else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                {
                    // BIS_U_61xx_007 also sends the device-parameter and filter models. The device
                    // settings and filter views expose PresentationModel_obj, while the others
                    // expose PresentationModel.
                    saveOptionsView_l.SetParameterSets(this.DeviceSettingsView_obj.PresentationModel_obj,
                        this.TransmitPowerView_obj.PresentationModel, 
                        this.ReadWriteView_obj.PresentationModel,
                        this.DevparamView_obj.PresentationModel,
                        this.FilterView_obj.PresentationModel_obj);
                }
                else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
                {
                    // UHF_IOL sends the same three models as BIS_V_007.
                    saveOptionsView_l.SetParameterSets(this.DeviceSettingsView_obj.PresentationModel_obj,
                        this.TransmitPowerView_obj.PresentationModel,
                        this.ReadWriteView_obj.PresentationModel);
                }

                // Save parameter sets to reader
                while (saveOptionsView_l.ShowDialog() == DialogResult.Retry);
            }
        }

        /// <summary>
        /// Called when [retrieve from reader clicked].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnRetrieveFromReader_Click(object sender, EventArgs e)
        {
            // The success result is ignored here. Unlike in OnLoad, a retrieval that is not OK
            // leaves the dialog open and the snapshot unchanged.
            LoadParameters();
        }

        /// <summary>
        /// Loads the parameters.
        /// </summary>
        private Boolean LoadParameters()
        {
            // Holds the result of the last ShowDialog call. The loop below reopens the dialog each
            // time it returns Retry, so only the first non-Retry result reaches the return.
            DialogResult res_l = DialogResult.None;
            // A fresh LoadOptionsView per call, disposed after the retry loop.
            using (LoadOptionsView loadOptionsView_l = this.LoadOptionsViewFactory_obj.Create())
            {
                if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
                {
                    // Uses the same protocol split as btnSendToReader_Click, so reading and
                    // writing cover the same set of models.
                    loadOptionsView_l.SetParameterSets(this.DeviceSettingsView_obj.PresentationModel_obj,
                        this.TransmitPowerView_obj.PresentationModel,
                        this.ReadWriteView_obj.PresentationModel,
                        this.InterfaceView_obj.PresentationModel);
                }
                else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
                {
                    loadOptionsView_l.SetParameterSets(this.DeviceSettingsView_obj.PresentationModel_obj,
                        this.TransmitPowerView_obj.PresentationModel,
                        this.ReadWriteView_obj.PresentationModel);
                }
                else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                {
                    loadOptionsView_l.SetParameterSets(this.DeviceSettingsView_obj.PresentationModel_obj,
                        this.TransmitPowerView_obj.PresentationModel,
                        this.ReadWriteView_obj.PresentationModel,
                        this.DevparamView_obj.PresentationModel,
                        this.FilterView_obj.PresentationModel_obj);
                }
                else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
                {
                    loadOptionsView_l.SetParameterSets(this.DeviceSettingsView_obj.PresentationModel_obj,
                        this.TransmitPowerView_obj.PresentationModel,
                        this.ReadWriteView_obj.PresentationModel);
                }
                                
                while ((res_l = loadOptionsView_l.ShowDialog()) == DialogResult.Retry) ;
            }
            // True only for OK. Cancel or any other final result counts as failure, which makes
            // OnLoad close the form.
            return res_l == DialogResult.OK;
        }

        /// <summary>
        /// Called when [save as clicked].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            // An empty Parameters object is published with SaveSettingsEvent before the file
            // dialog opens. The same instance is then written to the file, so its content is
            // whatever the event's subscribers put into it.
            Parameters parameters_l = new Parameters();
            this.EventAggregator_obj.GetEvent<SaveSettingsEvent>().Publish(parameters_l);

            using (SaveFileDialog saveFileDialog_l = new SaveFileDialog())
            {
                saveFileDialog_l.Filter = "XML file (*.xml)|*.xml";
                // Suggests Settings.xml as the name. A cancelled dialog writes nothing, although
                // the event has already been published by then.
                saveFileDialog_l.FileName = "Settings.xml";
                saveFileDialog_l.AddExtension = true;
                if (saveFileDialog_l.ShowDialog() == DialogResult.OK)
                {
                    parameters_l.SaveToFile(saveFileDialog_l.FileName);
                }
            }
        }

        /// <summary>
        /// Called when [open clicked].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog_l = new OpenFileDialog();

            openFileDialog_l.Filter = "XML files (*.xml)|*.xml";
            openFileDialog_l.FileName = "Settings.xml";
            if (openFileDialog_l.ShowDialog() == DialogResult.OK)
            {
                Parameters parameters_l = new Parameters();
                // Load reads the chosen XML file into the new object. Any exception it raises is
                // not caught in this method.
                parameters_l.Load(openFileDialog_l.FileName);

                // Settings are handed to subscribers first and checked afterwards.
                // btnLoadDefaults_Click uses the reverse order and checks before loading defaults.
                this.EventAggregator_obj.GetEvent<LoadSettingsEvent>().Publish(parameters_l);

                // Check options for valid values
                this.EventAggregator_obj.GetEvent<CheckComStandardEvent>().Publish(true);
            }
        }

        /// <summary>
        /// Called when [close clicked].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnCloseClicked(object sender, EventArgs e)
        {
            // Close goes through OnFormClosing, so the change check and any warning or reset also
            // run on this path.
            this.Close();
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            // base.Dispose runs whether or not disposing is true.
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsWnd));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.pictureBox11 = new System.Windows.Forms.PictureBox();
			this.label10 = new System.Windows.Forms.Label();
			this.btnClose = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
			this.MainTabControl = new Elnovex.Uhf.UhfManager.Controls.ElnovexTabControlX();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.btnSaveAs = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
			this.btnOpen = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
			this.btnLoadDefaults = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
			this.btnRetrieveFromReader = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
			this.btnSendToReader = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
			this.MainTabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.pictureBox11);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Name = "panel1";
			this.helpProvider1.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.ForeColor = System.Drawing.Color.DarkGray;
			this.label9.Name = "label9";
			this.helpProvider1.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Name = "label5";
			this.helpProvider1.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
			// 
			// pictureBox11
			// 
			resources.ApplyResources(this.pictureBox11, "pictureBox11");
			this.pictureBox11.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.BIS_black_032;
			this.pictureBox11.Name = "pictureBox11";
			this.helpProvider1.SetShowHelp(this.pictureBox11, ((bool)(resources.GetObject("pictureBox11.ShowHelp"))));
			this.pictureBox11.TabStop = false;
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.ForeColor = System.Drawing.Color.Gray;
			this.label10.Name = "label10";
			this.helpProvider1.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.White;
			this.btnClose.BaseColor = System.Drawing.Color.White;
			this.btnClose.ButtonColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.CornerRadius = 4;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnClose.ForeColor = System.Drawing.Color.Black;
			this.btnClose.GlowColor = System.Drawing.Color.LightGreen;
			this.btnClose.IsGlow = true;
			this.btnClose.Name = "btnClose";
			this.helpProvider1.SetShowHelp(this.btnClose, ((bool)(resources.GetObject("btnClose.ShowHelp"))));
			this.btnClose.Click += new System.EventHandler(this.OnCloseClicked);
			// 
			// MainTabControl
			// 
			this.MainTabControl.Controls.Add(this.tabPage2);
			this.MainTabControl.Controls.Add(this.tabPage1);
			this.MainTabControl.Controls.Add(this.tabPage3);
			this.MainTabControl.Controls.Add(this.tabPage4);
			this.MainTabControl.Controls.Add(this.tabPage5);
			this.MainTabControl.Controls.Add(this.tabPage6);
			resources.ApplyResources(this.MainTabControl, "MainTabControl");
			this.MainTabControl.myBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
			this.MainTabControl.Name = "MainTabControl";
			this.MainTabControl.SelectedIndex = 0;
			this.helpProvider1.SetShowHelp(this.MainTabControl, ((bool)(resources.GetObject("MainTabControl.ShowHelp"))));
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.helpProvider1.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.helpProvider1.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.helpProvider1.SetShowHelp(this.tabPage3, ((bool)(resources.GetObject("tabPage3.ShowHelp"))));
			// 
			// tabPage4
			// 
			this.tabPage4.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.tabPage4, "tabPage4");
			this.tabPage4.Name = "tabPage4";
			this.helpProvider1.SetShowHelp(this.tabPage4, ((bool)(resources.GetObject("tabPage4.ShowHelp"))));
			// 
			// tabPage5
			// 
			resources.ApplyResources(this.tabPage5, "tabPage5");
			this.tabPage5.Name = "tabPage5";
			this.helpProvider1.SetShowHelp(this.tabPage5, ((bool)(resources.GetObject("tabPage5.ShowHelp"))));
			// 
			// tabPage6
			// 
			resources.ApplyResources(this.tabPage6, "tabPage6");
			this.tabPage6.Name = "tabPage6";
			this.helpProvider1.SetShowHelp(this.tabPage6, ((bool)(resources.GetObject("tabPage6.ShowHelp"))));
			// 
			// btnSaveAs
			// 
			this.btnSaveAs.BackColor = System.Drawing.Color.White;
			this.btnSaveAs.BaseColor = System.Drawing.Color.White;
			this.btnSaveAs.ButtonColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.btnSaveAs, "btnSaveAs");
			this.btnSaveAs.CornerRadius = 4;
			this.btnSaveAs.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSaveAs.ForeColor = System.Drawing.Color.Black;
			this.btnSaveAs.GlowColor = System.Drawing.Color.LightGreen;
			this.btnSaveAs.IsGlow = true;
			this.btnSaveAs.Name = "btnSaveAs";
			this.helpProvider1.SetShowHelp(this.btnSaveAs, ((bool)(resources.GetObject("btnSaveAs.ShowHelp"))));
			this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
			// 
			// btnOpen
			// 
			this.btnOpen.BackColor = System.Drawing.Color.White;
			this.btnOpen.BaseColor = System.Drawing.Color.White;
			this.btnOpen.ButtonColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.btnOpen, "btnOpen");
			this.btnOpen.CornerRadius = 4;
			this.btnOpen.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOpen.ForeColor = System.Drawing.Color.Black;
			this.btnOpen.GlowColor = System.Drawing.Color.LightGreen;
			this.btnOpen.IsGlow = true;
			this.btnOpen.Name = "btnOpen";
			this.helpProvider1.SetShowHelp(this.btnOpen, ((bool)(resources.GetObject("btnOpen.ShowHelp"))));
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnLoadDefaults
			// 
			this.btnLoadDefaults.BackColor = System.Drawing.Color.White;
			this.btnLoadDefaults.BaseColor = System.Drawing.Color.White;
			this.btnLoadDefaults.ButtonColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.btnLoadDefaults, "btnLoadDefaults");
			this.btnLoadDefaults.CornerRadius = 4;
			this.btnLoadDefaults.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnLoadDefaults.ForeColor = System.Drawing.Color.Black;
			this.btnLoadDefaults.GlowColor = System.Drawing.Color.LightGreen;
			this.btnLoadDefaults.IsGlow = true;
			this.btnLoadDefaults.Name = "btnLoadDefaults";
			this.helpProvider1.SetShowHelp(this.btnLoadDefaults, ((bool)(resources.GetObject("btnLoadDefaults.ShowHelp"))));
			this.btnLoadDefaults.Click += new System.EventHandler(this.btnLoadDefaults_Click);
			// 
			// btnRetrieveFromReader
			// 
			this.btnRetrieveFromReader.BackColor = System.Drawing.Color.White;
			this.btnRetrieveFromReader.BaseColor = System.Drawing.Color.White;
			this.btnRetrieveFromReader.ButtonColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.btnRetrieveFromReader, "btnRetrieveFromReader");
			this.btnRetrieveFromReader.CornerRadius = 4;
			this.btnRetrieveFromReader.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnRetrieveFromReader.ForeColor = System.Drawing.Color.Black;
			this.btnRetrieveFromReader.GlowColor = System.Drawing.Color.LightGreen;
			this.btnRetrieveFromReader.IsGlow = true;
			this.btnRetrieveFromReader.Name = "btnRetrieveFromReader";
			this.helpProvider1.SetShowHelp(this.btnRetrieveFromReader, ((bool)(resources.GetObject("btnRetrieveFromReader.ShowHelp"))));
			this.btnRetrieveFromReader.Click += new System.EventHandler(this.btnRetrieveFromReader_Click);
			// 
			// btnSendToReader
			// 
			this.btnSendToReader.BackColor = System.Drawing.Color.White;
			this.btnSendToReader.BaseColor = System.Drawing.Color.White;
			this.btnSendToReader.ButtonColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.btnSendToReader, "btnSendToReader");
			this.btnSendToReader.CornerRadius = 4;
			this.btnSendToReader.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSendToReader.ForeColor = System.Drawing.Color.Black;
			this.btnSendToReader.GlowColor = System.Drawing.Color.LightGreen;
			this.btnSendToReader.IsGlow = true;
			this.btnSendToReader.Name = "btnSendToReader";
			this.helpProvider1.SetShowHelp(this.btnSendToReader, ((bool)(resources.GetObject("btnSendToReader.ShowHelp"))));
			this.btnSendToReader.Click += new System.EventHandler(this.btnSendToReader_Click);
			// 
			// helpProvider1
			// 
			resources.ApplyResources(this.helpProvider1, "helpProvider1");
			// 
			// OptionsWnd
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnRetrieveFromReader);
			this.Controls.Add(this.btnSendToReader);
			this.Controls.Add(this.btnLoadDefaults);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.btnSaveAs);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.MainTabControl);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.Name = "OptionsWnd";
			this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
			this.MainTabControl.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

        #region Fields
        private System.ComponentModel.IContainer components;
        private Elnovex.Uhf.UhfManager.Controls.ElnovexButton btnClose;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Tab control whose pages InitializeInjectedComponents prunes according to the protocol.
        /// </summary>
        private Elnovex.Uhf.UhfManager.Controls.ElnovexTabControlX MainTabControl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox11;
        private ElnovexButton btnSaveAs;
        private ElnovexButton btnOpen;
        private ElnovexButton btnLoadDefaults;
        /// <summary>
        /// Both reader transfer buttons are enabled only while Program.Controller is set, as
        /// decided in CheckConnectivity.
        /// </summary>
        private ElnovexButton btnRetrieveFromReader;
        private ElnovexButton btnSendToReader;

        #endregion

        /// <summary>
        /// For every protocol, tabPage1 hosts transmit power, tabPage2 device settings and tabPage3
        /// read/write settings.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        /// <summary>
        /// tabPage4 is kept only for UHF_Legacy, where it holds the interface view.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.HelpProvider helpProvider1;
        /// <summary>
        /// tabPage5 and tabPage6 are kept only for BIS_U_61xx_007, where they hold the filter view
        /// and the device-parameter view.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;

        #endregion
    }
}
