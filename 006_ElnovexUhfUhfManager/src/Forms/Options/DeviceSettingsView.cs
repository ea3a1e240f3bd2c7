/*
 * Lays out a device-settings panel and ties its controls to a DeviceSettingsPresentationModel
 * supplied at construction. On load, each control's value, checked state or enabled state is bound
 * to a model property. The ETSI channel boxes and the auto-scan, follow-up and reads controls are
 * then shown, hidden or given new ranges according to Program.Curr_ProtocolType and the reader's
 * communication standard. The model lives as long as the control and is disposed with it through
 * Dispose2, which the designer's Dispose calls before the base disposal.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Configuration;
using Elnovex.Uhf.UhfManager.Utility;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public partial class DeviceSettingsView : UserControl
    {
        /// <summary>
        /// The model is stored before InitializeComponent so it already exists when OnLoad binds to
        /// it. No binding happens in the constructor.
        /// </summary>
        public DeviceSettingsView(DeviceSettingsPresentationModel presentationModel)
        {
            PresentationModel_obj = presentationModel;
            InitializeComponent();
        }
        
        /// <summary>
        /// The setter is private: the constructor sets the model and Dispose2 sets it back to null,
        /// so any read after disposal returns null.
        /// </summary>
        public DeviceSettingsPresentationModel PresentationModel_obj
        {
            get;
            private set;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Calling the base first raises the Load event. Only after that are the bindings
            // attached and the layout adjusted, in that order.
            base.OnLoad(e);

            // Follow-up time has only a value binding and no enabled flag. Its designer range is 0
            // to 65535, and the protocol branches below decide whether it is shown.
            DataBinding.AddBinding(numFollowUpTime, () => numFollowUpTime.Value,
                PresentationModel_obj, () => PresentationModel_obj.FollowUpTime, DataSourceUpdateMode.OnPropertyChanged);

            // Auto-scan time can be edited only while IsEnabled_Admin is true. The resolution box
            // and the tag count each follow their own enable flags instead.
            DataBinding.AddBinding(numAutoScanTime, () => numAutoScanTime.Enabled,
                PresentationModel_obj, () => PresentationModel_obj.IsEnabled_Admin, DataSourceUpdateMode.OnPropertyChanged);
            DataBinding.AddBinding(numAutoScanTime, () => numAutoScanTime.Value,
                PresentationModel_obj, () => PresentationModel_obj.AutoScanTime_sec, DataSourceUpdateMode.OnPropertyChanged);

            DataBinding.AddBinding(numAutoScanResolution, () => numAutoScanResolution.Enabled,
                PresentationModel_obj, () => PresentationModel_obj.IsEnabled_AutoScanTimeResolution, DataSourceUpdateMode.OnPropertyChanged);
            DataBinding.AddBinding(numAutoScanResolution, () => numAutoScanResolution.Value,
                PresentationModel_obj, () => PresentationModel_obj.AutoScanResolution, DataSourceUpdateMode.OnPropertyChanged);

            DataBinding.AddBinding(numNumberOfTags, () => numNumberOfTags.Enabled,
                PresentationModel_obj, () => PresentationModel_obj.IsEnabled_NumOfTags, DataSourceUpdateMode.OnPropertyChanged);
            // The designer limits the tag count to 1 through 65535, with a starting value of 1, so
            // this box cannot show or enter a count of zero.
            DataBinding.AddBinding(numNumberOfTags, () => numNumberOfTags.Value,
                PresentationModel_obj, () => PresentationModel_obj.ExpectedTagCount, DataSourceUpdateMode.OnPropertyChanged);

            // All four channel boxes, the environment slider and the reads box share
            // IsEnabled_Expert, so one model change enables or disables them together.
            DataBinding.AddBinding(cbChannel4, () => cbChannel4.Enabled,
                PresentationModel_obj, () => PresentationModel_obj.IsEnabled_Expert, DataSourceUpdateMode.OnPropertyChanged);
            DataBinding.AddBinding(cbChannel7, () => cbChannel7.Enabled,
                PresentationModel_obj, () => PresentationModel_obj.IsEnabled_Expert, DataSourceUpdateMode.OnPropertyChanged);
            DataBinding.AddBinding(cbChannel10, () => cbChannel10.Enabled,
                PresentationModel_obj, () => PresentationModel_obj.IsEnabled_Expert, DataSourceUpdateMode.OnPropertyChanged);
            DataBinding.AddBinding(cbChannel13, () => cbChannel13.Enabled,
                PresentationModel_obj, () => PresentationModel_obj.IsEnabled_Expert, DataSourceUpdateMode.OnPropertyChanged);
            // Each channel box's checked state follows its own IsAvailableChannelN property,
            // separate from the shared enable flag above.
            DataBinding.AddBinding(cbChannel4, () => cbChannel4.Checked,
                PresentationModel_obj, () => PresentationModel_obj.IsAvailableChannel4, DataSourceUpdateMode.OnPropertyChanged);
            DataBinding.AddBinding(cbChannel7, () => cbChannel7.Checked,
                PresentationModel_obj, () => PresentationModel_obj.IsAvailableChannel7, DataSourceUpdateMode.OnPropertyChanged);
            DataBinding.AddBinding(cbChannel10, () => cbChannel10.Checked,
                PresentationModel_obj, () => PresentationModel_obj.IsAvailableChannel10, DataSourceUpdateMode.OnPropertyChanged);
            DataBinding.AddBinding(cbChannel13, () => cbChannel13.Checked,
                PresentationModel_obj, () => PresentationModel_obj.IsAvailableChannel13, DataSourceUpdateMode.OnPropertyChanged);

            // The auto-setup checkbox is bound on every protocol, although only the BIS_V_007
            // branch below makes it visible.
            DataBinding.AddBinding(cbActivateASetup, () => cbActivateASetup.Checked,
                PresentationModel_obj, () => PresentationModel_obj.IsAutoSetupActive, DataSourceUpdateMode.OnPropertyChanged);

            //Add databinding for environment slider values and enable flags
            DataBinding.AddBinding(tbEnv, () => tbEnv.Enabled,
                PresentationModel_obj, () => PresentationModel_obj.IsEnabled_Expert, DataSourceUpdateMode.OnPropertyChanged);
            DataBinding.AddBinding(tbreads, () => tbreads.Enabled,
                PresentationModel_obj, () => PresentationModel_obj.IsEnabled_Expert, DataSourceUpdateMode.OnPropertyChanged);

            DataBinding.AddBinding(tbEnv, () => tbEnv.Value,
                PresentationModel_obj, () => PresentationModel_obj.DevEnv_SlidePos, DataSourceUpdateMode.OnPropertyChanged);
            // The reads box is bound to a string property, while the slider is bound to a numeric
            // position.
            DataBinding.AddBinding(tbreads, () => tbreads.Text,
                PresentationModel_obj, () => PresentationModel_obj.DevEnvReads_str, DataSourceUpdateMode.OnPropertyChanged);

            //Hide the ETSI channel selection for non-ETSI devices
            if (Program.Curr_ProtocolType != Elnovex.Uhf.Driver.ENum_ProtocolType.BIS_V_007 &&
                PresentationModel_obj.ConfigurationService_obj.UhfVersionInfo != null &&
                PresentationModel_obj.ConfigurationService_obj.UhfVersionInfo.ComStandard !=
                ENum_ComStandards.ETSI)
            {
                // The channel options are hidden only when the reader is not BIS_V_007, version
                // info is present, and the standard is not ETSI. If UhfVersionInfo is null,
                // the channel boxes stay visible.
                lblEtsiChannels.Hide();
                cbChannel4.Hide();
                cbChannel7.Hide();
                cbChannel10.Hide();
                cbChannel13.Hide();
            }

            //GUI Layout depending on current Profile
            if (Program.Curr_ProtocolType == Elnovex.Uhf.Driver.ENum_ProtocolType.UHF_Legacy)
            {
                // UHF_Legacy readers show the reads text without letting the user edit it. The other
                // three protocols make it editable.
                tbreads.ReadOnly = true;

                // On legacy readers, follow-up time takes the place of the auto-scan and
                // auto-setup controls. The hidden auto-scan box keeps the designer range of 0 to
                // 2550.
                cbActivateASetup.Hide();
                lblAutoScan.Hide();
                numAutoScanTime.Hide();
                lblAutoScanResolution.Hide();
                numAutoScanResolution.Hide();

                lblFollowUpTime.Show();
                numFollowUpTime.Show();
            }
            else if (Program.Curr_ProtocolType == Elnovex.Uhf.Driver.ENum_ProtocolType.BIS_V_007)
            {
                // BIS_V_007 is the only branch that shows the auto-setup checkbox.
                tbreads.ReadOnly = false;

                lblFollowUpTime.Hide();
                numFollowUpTime.Hide();
                cbActivateASetup.Show();
                lblAutoScan.Show();
                numAutoScanTime.DecimalPlaces = 1;
                // The flags word sets a decimal scale of 1, so 0x4fb (1275) becomes a maximum of
                // 127.5, and the 5 on the next line becomes steps of 0.5, shown with one decimal
                // place.
                numAutoScanTime.Maximum = new decimal(new int[] { 0x4fb, 0, 0, 0x10000 });
                numAutoScanTime.Increment = new decimal(new int[] { 5, 0, 0, 0x10000 });
                numAutoScanTime.Show();
                lblAutoScanResolution.Show();
                numAutoScanResolution.Show();
            }
            else if (Program.Curr_ProtocolType == Elnovex.Uhf.Driver.ENum_ProtocolType.BIS_U_61xx_007)
            {
                tbreads.ReadOnly = false;

                // This protocol hides the follow-up, auto-setup and resolution controls and keeps
                // only the auto-scan time.
                lblFollowUpTime.Hide();
                numFollowUpTime.Hide();
                cbActivateASetup.Hide();
                lblAutoScanResolution.Hide();
                numAutoScanResolution.Hide();

                lblAutoScan.Show();
                numAutoScanTime.DecimalPlaces = 2;
                // A scale of 2 turns 0xff (255) into a maximum of 2.55, and the next line turns 1
                // into steps of 0.01, shown with two decimal places.
                numAutoScanTime.Maximum = new decimal(new int[] { 0xff, 0, 0, 0x20000 });
                numAutoScanTime.Increment = new decimal(new int[] { 1, 0, 0, 0x20000 });
                numAutoScanTime.Show();
            }
            else if (Program.Curr_ProtocolType == Elnovex.Uhf.Driver.ENum_ProtocolType.UHF_IOL)
            {
                // Like BIS_V_007, this protocol makes the reads box editable and hides follow-up
                // time.
                tbreads.ReadOnly = false;

                lblFollowUpTime.Hide();
                numFollowUpTime.Hide();
                cbActivateASetup.Hide();

                // Unlike BIS_U_61xx_007, UHF_IOL leaves the auto-scan resolution controls visible, and they keep
                // the same 0.1-step range as BIS_V_007.
                lblAutoScan.Show();
                numAutoScanTime.DecimalPlaces = 1;
                numAutoScanTime.Maximum = new decimal(new int[] { 0x4fb, 0, 0, 0x10000 });
                numAutoScanTime.Increment = new decimal(new int[] { 5, 0, 0, 0x10000 });
                numAutoScanTime.Show();
                lblAutoScanResolution.Show();
                numAutoScanResolution.Show();
            }

            // These two settings apply for every protocol, including one that matches none of the
            // branches above; such a protocol keeps the designer's visibility and ranges. The
            // slider tops out at 10 with a tick at every step. They are set after the value
            // binding is made.
            tbEnv.Maximum = 10;
            tbEnv.TickFrequency = 1;

            // The TTipEnvironment text becomes the hover tip for the environment label through
            // ttWarning_Environment.
            ttWarning_Environment.SetToolTip(lblEnvironment, TTipEnvironment);
        }

        /// <summary>
        /// Called from the designer's Dispose whether disposing is true or false, after the
        /// components container has been released. It disposes the presentation model and then
        /// drops the reference to it.
        /// </summary>
        private void Dispose2(Boolean disposing)
        {
            PresentationModel_obj.Dispose();
            PresentationModel_obj = null;
        }
    }
}
