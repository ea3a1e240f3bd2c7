/*
 * Window that hosts seven advanced views as tabs and moves the parameter sets of five of them to
 * and from the reader. Loading and saving are delegated to dialogs created by the two factories.
 * Each dialog gets the same ParameterSets_obj array and is shown again for as long as it returns
 * Retry. Without a controller, nothing is loaded on opening and Send and Retrieve are disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Forms.DataTransfer;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    /// <summary>
    /// The advanced options window: one tab per advanced view; on opening and on "Retrieve" the
    /// parameter sets of the views are read from the reader, "Send" writes them to it.
    /// </summary>
    public class AdvancedOptionsWnd : Form
    {
        private readonly Factory<LoadOptionsView> LoadOptionsViewFactory_obj;
        private readonly Factory<SaveOptionsView> SaveOptionsViewFactory_obj;
        private readonly ParameterSet[] ParameterSets_obj;

        public AdvancedOptionsWnd(RFSettingsView rfSettingsView, AntennaSettingsView antennaSettingsView,
            AirInterfaceView airInterfaceView, ParameterView parameterView, SystemView systemView,
            RFDiagnosticView rfDiagnosticView, FirmwareUpdateView firmwareUpdateView,
            Factory<LoadOptionsView> loadOptionsViewFactory, Factory<SaveOptionsView> saveOptionsViewFactory)
        {
            LoadOptionsViewFactory_obj = loadOptionsViewFactory;
            SaveOptionsViewFactory_obj = saveOptionsViewFactory;
            // Only the presentation models of five views are read and written. The RF diagnostic
            // and firmware update views are tabs but are left out of this array.
            ParameterSets_obj = new ParameterSet[]
            {
                rfSettingsView.PresentationModel, antennaSettingsView.PresentationModel,
                airInterfaceView.PresentationModel, parameterView.PresentationModel, systemView.PresentationModel
            };

            Text = Resources.advOptWndTitleTxt;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(820, 640);

            var tabControl = new ElnovexTabControlX { Dock = DockStyle.Fill };
            tabControl.AddTab(Resources.advOptTabRFSettingsTxt, rfSettingsView);
            tabControl.AddTab(Resources.advOptTabAntennasTxt, antennaSettingsView);
            tabControl.AddTab(Resources.advOptTabAirInterfaceTxt, airInterfaceView);
            tabControl.AddTab(Resources.advOptTabParameterTxt, parameterView);
            tabControl.AddTab(Resources.advOptTabSystemTxt, systemView);
            tabControl.AddTab(Resources.advOptTabRFDiagnosticTxt, rfDiagnosticView);
            tabControl.AddTab(Resources.FirmwareUpdate, firmwareUpdateView);

            var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 36, Width = ClientSize.Width };
            var btnSend = new ElnovexButton { ButtonText = Resources.Send, Size = new Size(90, 23), Location = new Point(12, 6) };
            var btnRetrieve = new ElnovexButton { ButtonText = Resources.Retrieve, Size = new Size(90, 23), Location = new Point(108, 6) };
            // The Close button's DialogResult closes the window. The right anchor keeps the button
            // at the right edge when the window is resized.
            var btnClose = new ElnovexButton { ButtonText = Resources.Close, DialogResult = DialogResult.OK, Size = new Size(90, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            // Places the button 12 pixels from the right edge: 820 − 90 − 12 = 718.
            btnClose.Location = new Point(ClientSize.Width - btnClose.Width - 12, 6);
            btnSend.Click += (s, e) => WriteParameters();
            btnRetrieve.Click += (s, e) => LoadParameters();
            // Send and Retrieve are only usable while Program.Controller is set, and this is
            // checked once, when the window is built.
            btnSend.Enabled = btnRetrieve.Enabled = Program.Controller != null;
            buttonPanel.Controls.Add(btnSend);
            buttonPanel.Controls.Add(btnRetrieve);
            buttonPanel.Controls.Add(btnClose);

            Controls.Add(tabControl);
            Controls.Add(buttonPanel);
            CancelButton = btnClose;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // When a controller exists, the parameters are loaded as the window opens. If that
            // load does not end with OK, the window closes again at once. Without a controller,
            // the window opens with no load.
            if (Program.Controller != null && !LoadParameters())
                Close();
        }

        /// <summary>
        /// Returns true only when the load dialog's final result is OK. Retry shows the same dialog
        /// again, and any other result counts as failure.
        /// </summary>
        private bool LoadParameters()
        {
            DialogResult r;
            using (LoadOptionsView view = LoadOptionsViewFactory_obj.Create())
            {
                view.SetParameterSets(ParameterSets_obj);
                do
                    r = view.ShowDialog();
                while (r == DialogResult.Retry);
            }
            return r == DialogResult.OK;
        }

        /// <summary>
        /// Any result other than Retry ends the loop, and that result is not passed on.
        /// </summary>
        private void WriteParameters()
        {
            using (SaveOptionsView view = SaveOptionsViewFactory_obj.Create())
            {
                view.SetParameterSets(ParameterSets_obj);
                while (view.ShowDialog() == DialogResult.Retry)
                    ;
            }
        }
    }
}
