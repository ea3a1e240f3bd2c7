/*
 * Hosts the injected system-settings view in the form's single tab page and lets the user load its
 * parameter set into it or write it back, each through a modal options dialog. The constructor
 * stores the dependencies, builds the designer layout, puts the view into the tab page and sizes
 * the tab control; FitTabControl runs again on every size change. On load, the send and retrieve
 * buttons are enabled only when Program.Controller is set, and then a load dialog runs at once.
 * The load and save dialogs both receive the view's PresentationModel as their one parameter set.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Utility;
using Elnovex.Uhf.UhfManager.Forms.DataTransfer;
using Elnovex.Uhf.UhfManager.Domain;
using Microsoft.Practices.Unity;
using Elnovex.Uhf.UhfManager.Controls;
using SyriLin;

//------------------------------------------------------------------------------
namespace Elnovex.Uhf.UhfManager.Forms.SystemSetup
    {
    /// <summary>
    /// Dialog to edit the main system settings
    /// </summary>
    public partial class SystemSetupWnd : Form
        {
        private readonly IConfigurationService ConfigurationService_obj;
        private readonly IEventAggregator EventAggregator_obj;
        private readonly Factory<LoadOptionsView> LoadOptionsViewFactory_obj;
        private readonly Factory<SaveOptionsView> SaveOptionsViewFactory_obj;
        private readonly IControllerFactory ControllerFactory_obj;

        /// <summary>
        /// Set once by InitializeInjectedComponents; LoadParameters and WriteParameters read its
        /// PresentationModel, so they need the constructor to have finished.
        /// </summary>
        private UCSysParams SystemSettingsView_obj;

        //----------------------------------------------------------------------
        private int StripHeight_i;
        /// <summary>
        /// Gap in pixels left of the tab control, counted twice in its width by FitTabControl.
        /// </summary>
        private int LeftMargin_i  = 5;
        private int TopMargin_i = 5;

        //----------------------------------------------------------------------
        public SystemSetupWnd(IConfigurationService configurationService, IEventAggregator eventAggregator, 
            IControllerFactory controllerFactory, UCSysParams systemSettingsView, 
            Factory<LoadOptionsView> loadOptionsViewFactory, Factory<SaveOptionsView> saveOptionsViewFactory)
            {
            ConfigurationService_obj = configurationService;
            EventAggregator_obj = eventAggregator;
            LoadOptionsViewFactory_obj = loadOptionsViewFactory;
            SaveOptionsViewFactory_obj = saveOptionsViewFactory;
            ControllerFactory_obj = controllerFactory;
            InitializeComponent();

            // Read only after InitializeComponent, because the panel exists and gets its size from
            // the resources only there.
            StripHeight_i = panelStripSystem.Height;

            InitializeInjectedComponents(systemSettingsView);
            
            elnovexTabControl_System.Left = LeftMargin_i;
            // Places the tab control just below the title strip, for example at 45 when the strip
            // is 40 high.
            elnovexTabControl_System.Top = StripHeight_i + TopMargin_i;
            FitTabControl();
            }

        //----------------------------------------------------------------------
        private void InitializeInjectedComponents(UCSysParams systemSettingsView)
            {
            // ResourceManager to get language texts
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSetupWnd));

            // The view fills the tab page and takes its texts from this form's resources under the
            // key "systemSettingsView".
            SystemSettingsView_obj = systemSettingsView;
            systemSettingsView.Dock = DockStyle.Fill;
            resources.ApplyResources(systemSettingsView, "systemSettingsView"); // get texts from resource
            SystemSettingsView_obj.Name = "systemSettingsView";
            tabPage1.Controls.Add(systemSettingsView);
            }

        //----------------------------------------------------------------------
        private void SystemSetupWnd_SizeChanged(object sender, EventArgs e)
            {
            FitTabControl();
            }

        //----------------------------------------------------------------------
        private void FitTabControl()
            {
            // Example: a form 600 wide gives 600 - 10 - 18 = 572; a form 500 high with a 40 pixel
            // strip gives 500 - 40 - 10 - 95 = 355.
            elnovexTabControl_System.Width  = Width - 2 * LeftMargin_i - 18;
            elnovexTabControl_System.Height = Height - StripHeight_i - 2 * TopMargin_i - 95;
            }

        //----------------------------------------------------------------------
        private bool LoadParameters()
            {
            DialogResult r;
            // The dialog is disposed when the block ends, whatever it returned.
            using (LoadOptionsView view = LoadOptionsViewFactory_obj.Create())
                {
                view.SetParameterSets(new ParameterSet[] { SystemSettingsView_obj.PresentationModel });

                // A Retry result reopens the same dialog; any other result ends the loop.
                do
                    r = view.ShowDialog();
                while (r == DialogResult.Retry);
                }

            // True only for OK, so Cancel or any other non-Retry result counts as failure.
            return r == DialogResult.OK;
            }

        //----------------------------------------------------------------------
        private void WriteParameters()
            {
            Program.TraceMessDateTime(TraceEventType.Start, "SystemSetupWnd", "WriteParameters", "");

            using (SaveOptionsView view = SaveOptionsViewFactory_obj.Create())
                {
                view.SetParameterSets(new ParameterSet[] { SystemSettingsView_obj.PresentationModel });

                // Reopens the save dialog while it returns Retry; the final result is not passed
                // on.
                while (view.ShowDialog() == DialogResult.Retry)
                    ;
                }

            Program.TraceMessDateTime(TraceEventType.Stop, "SystemSetupWnd", "WriteParameters", "");
            }

        //----------------------------------------------------------------------
        private void CheckConnectivity()
            {
            Program.TraceMessDateTime(TraceEventType.Start, "SystemSetupWnd", "CheckConnectivity", "");

            // Both reader buttons follow this one check, made once on load and not again later.
            bool bBIS = (Program.Controller != null);
            btnSendToReader.Enabled = bBIS;
            btnRetrieveFromReader.Enabled = bBIS;

            Program.TraceMessDateTime(TraceEventType.Stop, "SystemSetupWnd", "CheckConnectivity", "");
            }

        //----------------------------------------------------------------------
        protected override void OnLoad(EventArgs e)
            {
            Program.TraceMessDateTime(TraceEventType.Start, "SystemSetupWnd", "OnLoad", "");
            base.OnLoad(e);

            CheckConnectivity();

            // Without a controller the form stays open with the reader buttons disabled and no
            // load attempted.
            if (Program.Controller != null)
                {
                // If the first load does not end in OK, the form closes right away.
                if (!LoadParameters())
                    Close();
                }
            
            Program.TraceMessDateTime(TraceEventType.Stop, "SystemSetupWnd", "OnLoad", "");
            }
 
        //----------------------------------------------------------------------
        private void btnSendToReader_Click(object sender, EventArgs e)
            {
            Program.TraceMessDateTime(TraceEventType.Start, "SystemSetupWnd", "btnSendToReader_Click", "");

            WriteParameters();

            Program.TraceMessDateTime(TraceEventType.Stop, "SystemSetupWnd", "btnSendToReader_Click", "");
            }

        //----------------------------------------------------------------------
        private void btnRetrieveFromReader_Click(object sender, EventArgs e)
            {
            Program.TraceMessDateTime(TraceEventType.Start, "SystemSetupWnd", "btnRetrieveFromReader_Click", "");

            // Unlike OnLoad, a failed or cancelled load here leaves the form open.
            LoadParameters();

            Program.TraceMessDateTime(TraceEventType.Stop, "SystemSetupWnd", "btnRetrieveFromReader_Click", "");
            }

        //----------------------------------------------------------------------
        private void btnClose_Click(object sender, EventArgs e)
            {
            Program.TraceMessDateTime(TraceEventType.Start, "SystemSetupWnd", "btnClose_Click", "");

            Close();

            Program.TraceMessDateTime(TraceEventType.Stop, "SystemSetupWnd", "btnClose_Click", "");
            }
        }
    }
