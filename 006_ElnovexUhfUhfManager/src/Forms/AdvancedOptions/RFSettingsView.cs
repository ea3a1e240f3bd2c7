/*
 * A user control that shows the RF settings in a presentation model and lets the user edit them
 * through WinForms data bindings. The constructor stores the model, and OnLoad then fills the
 * combo boxes, sets up the bindings and shows or hides controls by protocol type. Most controls
 * write their changes straight back to the model. The two channel-switching radio buttons are the
 * exception: their changes go through OnModeChanged to PresentationModel.SetSelectedMode. Choosing
 * the FCC communication standard makes cbComStandard_SelectedIndexChanged fix the modulation type
 * and lock its combo.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.UhfManager.Utility;
using Elnovex.Uhf.Driver;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    public partial class RFSettingsView : UserControl
    {
        #region Constructors

        /// <summary>
        /// Takes the model that every binding in OnLoad reads from and writes to. No null check is
        /// done here, so a null model only fails later, when OnLoad dereferences it.
        /// </summary>
        public RFSettingsView(RFSettingsPresentationModel presentationModel)
        {
            // The model is stored before InitializeComponent so it is already in place if a
            // designer-wired handler, such as cbComStandard_SelectedIndexChanged, reads
            // PresentationModel during initialization.
            PresentationModel = presentationModel;

            InitializeComponent();
        }

        #endregion
                        
        #region Properties

        /// <summary>
        /// Set once in the constructor and never replaced, because the setter is private; all
        /// bindings made in OnLoad point at this one instance.
        /// </summary>
        public RFSettingsPresentationModel PresentationModel { get; private set; }

        #endregion        

        #region Event Handling

        /// <summary>
        /// All data sources and bindings are set up here, not in the constructor, so the model must
        /// be fully populated by the time the control first loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The base Load handling runs first, and then this control's own setup follows.
            base.OnLoad(e);

            // Data sources are assigned before the bindings below, so the SelectedItem and
            // SelectedIndex bindings have items to select from when they first push model values
            // into the combos.
            this.cbProfileList.DataSource = PresentationModel.Profiles;
            // DisplayMember is the Name taken from an expression on SelectedProfile.DisplayName,
            // so here it is the text "DisplayName". Each profile in Profiles is shown by that
            // property, and the string follows the property if it is renamed.
            this.cbProfileList.DisplayMember = ReflectionHelper.PropertyOf<Func<string>>(() => PresentationModel.SelectedProfile.DisplayName).Name;

            this.cbModulationType.DataSource = PresentationModel.ModulationTypes;
            // cbComStandard also gets design-time items from resources, but after this line its
            // list comes from CommunicationStandards. The FCC check in
            // cbComStandard_SelectedIndexChanged matches against the text of these items.
            this.cbComStandard.DataSource = PresentationModel.CommunicationStandards;

            // Each radio button's Tag holds the mode it stands for, which OnModeChanged casts
            // back. The tags are set before the radio-button bindings at the end of this method,
            // so a Checked change raised by those bindings already finds a valid Tag.
            this.rdMode0.Tag = EtsiPortChannelSwitchingModeEnum.Mode0;
            this.rdMode1.Tag = EtsiPortChannelSwitchingModeEnum.Mode1;


            // With OnPropertyChanged, picking a profile updates SelectedProfile at once rather
            // than when the combo loses focus. The two combos below bind by index, not by item, so
            // their indices must line up with the order of ModulationTypes and
            // CommunicationStandards.
            this.cbProfileList.AddBinding(() => this.cbProfileList.SelectedItem, PresentationModel, () => PresentationModel.SelectedProfile, DataSourceUpdateMode.OnPropertyChanged);
            this.cbModulationType.AddBinding(() => this.cbModulationType.SelectedIndex, PresentationModel, () => PresentationModel.SelectedModulationTypeIndex, DataSourceUpdateMode.OnPropertyChanged);
            this.cbComStandard.AddBinding(() => this.cbComStandard.SelectedIndex, PresentationModel, () => PresentationModel.SelectedCommunicationStandardIndex, DataSourceUpdateMode.OnPropertyChanged);

            // The designer limits numCarrierFUT to 0 through 65535 and starts it at 5; the binding
            // replaces that 5 with the model's CarrierFollowUpTime. A model value outside that
            // range cannot be shown by the control.
            this.numCarrierFUT.AddBinding(() => this.numCarrierFUT.Value, PresentationModel, () => PresentationModel.CarrierFollowUpTime, DataSourceUpdateMode.OnPropertyChanged);

            // Entry 0 of EtsiChannelPresentationModels drives the global row of checkboxes. Each
            // checkbox for channel N, from 4 to 13, binds to IsAvailableChannelN on that entry, so
            // the list needs at least five entries in all.
            this.cbGlobalETSIChannel4.AddBinding(() => this.cbGlobalETSIChannel4.Checked, PresentationModel.EtsiChannelPresentationModels[0], () => PresentationModel.EtsiChannelPresentationModels[0].IsAvailableChannel4, DataSourceUpdateMode.OnPropertyChanged);
            this.cbGlobalETSIChannel5.AddBinding(() => this.cbGlobalETSIChannel5.Checked, PresentationModel.EtsiChannelPresentationModels[0], () => PresentationModel.EtsiChannelPresentationModels[0].IsAvailableChannel5, DataSourceUpdateMode.OnPropertyChanged);

            this.cbGlobalETSIChannel6.AddBinding(() => this.cbGlobalETSIChannel6.Checked, PresentationModel.EtsiChannelPresentationModels[0], () => PresentationModel.EtsiChannelPresentationModels[0].IsAvailableChannel6, DataSourceUpdateMode.OnPropertyChanged);

            this.cbGlobalETSIChannel7.AddBinding(() => this.cbGlobalETSIChannel7.Checked, PresentationModel.EtsiChannelPresentationModels[0], () => PresentationModel.EtsiChannelPresentationModels[0].IsAvailableChannel7, DataSourceUpdateMode.OnPropertyChanged);

            this.cbGlobalETSIChannel8.AddBinding(() => this.cbGlobalETSIChannel8.Checked, PresentationModel.EtsiChannelPresentationModels[0], () => PresentationModel.EtsiChannelPresentationModels[0].IsAvailableChannel8, DataSourceUpdateMode.OnPropertyChanged);

            this.cbGlobalETSIChannel9.AddBinding(() => this.cbGlobalETSIChannel9.Checked, PresentationModel.EtsiChannelPresentationModels[0], () => PresentationModel.EtsiChannelPresentationModels[0].IsAvailableChannel9, DataSourceUpdateMode.OnPropertyChanged);

            this.cbGlobalETSIChannel10.AddBinding(() => this.cbGlobalETSIChannel10.Checked, PresentationModel.EtsiChannelPresentationModels[0], () => PresentationModel.EtsiChannelPresentationModels[0].IsAvailableChannel10, DataSourceUpdateMode.OnPropertyChanged);

            this.cbGlobalETSIChannel11.AddBinding(() => this.cbGlobalETSIChannel11.Checked, PresentationModel.EtsiChannelPresentationModels[0], () => PresentationModel.EtsiChannelPresentationModels[0].IsAvailableChannel11, DataSourceUpdateMode.OnPropertyChanged);

            this.cbGlobalETSIChannel12.AddBinding(() => this.cbGlobalETSIChannel12.Checked, PresentationModel.EtsiChannelPresentationModels[0], () => PresentationModel.EtsiChannelPresentationModels[0].IsAvailableChannel12, DataSourceUpdateMode.OnPropertyChanged);

            this.cbGlobalETSIChannel13.AddBinding(() => this.cbGlobalETSIChannel13.Checked, PresentationModel.EtsiChannelPresentationModels[0], () => PresentationModel.EtsiChannelPresentationModels[0].IsAvailableChannel13, DataSourceUpdateMode.OnPropertyChanged);

            // Entries 1 to 4 serve antennas 0 to 3, so the list index is the antenna number plus
            // one. For example, antenna 2's checkboxes bind to entry 3. Each checkbox binds to its
            // own entry object, so changes reach that entry directly.
            this.cbAntenna0ETSIChannel4.AddBinding(() => this.cbAntenna0ETSIChannel4.Checked, PresentationModel.EtsiChannelPresentationModels[1], () => PresentationModel.EtsiChannelPresentationModels[1].IsAvailableChannel4, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna0ETSIChannel5.AddBinding(() => this.cbAntenna0ETSIChannel5.Checked, PresentationModel.EtsiChannelPresentationModels[1], () => PresentationModel.EtsiChannelPresentationModels[1].IsAvailableChannel5, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna0ETSIChannel6.AddBinding(() => this.cbAntenna0ETSIChannel6.Checked, PresentationModel.EtsiChannelPresentationModels[1], () => PresentationModel.EtsiChannelPresentationModels[1].IsAvailableChannel6, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna0ETSIChannel7.AddBinding(() => this.cbAntenna0ETSIChannel7.Checked, PresentationModel.EtsiChannelPresentationModels[1], () => PresentationModel.EtsiChannelPresentationModels[1].IsAvailableChannel7, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna0ETSIChannel8.AddBinding(() => this.cbAntenna0ETSIChannel8.Checked, PresentationModel.EtsiChannelPresentationModels[1], () => PresentationModel.EtsiChannelPresentationModels[1].IsAvailableChannel8, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna0ETSIChannel9.AddBinding(() => this.cbAntenna0ETSIChannel9.Checked, PresentationModel.EtsiChannelPresentationModels[1], () => PresentationModel.EtsiChannelPresentationModels[1].IsAvailableChannel9, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna0ETSIChannel10.AddBinding(() => this.cbAntenna0ETSIChannel10.Checked, PresentationModel.EtsiChannelPresentationModels[1], () => PresentationModel.EtsiChannelPresentationModels[1].IsAvailableChannel10, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna0ETSIChannel11.AddBinding(() => this.cbAntenna0ETSIChannel11.Checked, PresentationModel.EtsiChannelPresentationModels[1], () => PresentationModel.EtsiChannelPresentationModels[1].IsAvailableChannel11, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna0ETSIChannel12.AddBinding(() => this.cbAntenna0ETSIChannel12.Checked, PresentationModel.EtsiChannelPresentationModels[1], () => PresentationModel.EtsiChannelPresentationModels[1].IsAvailableChannel12, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna0ETSIChannel13.AddBinding(() => this.cbAntenna0ETSIChannel13.Checked, PresentationModel.EtsiChannelPresentationModels[1], () => PresentationModel.EtsiChannelPresentationModels[1].IsAvailableChannel13, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna1ETSIChannel4.AddBinding(() => this.cbAntenna1ETSIChannel4.Checked, PresentationModel.EtsiChannelPresentationModels[2], () => PresentationModel.EtsiChannelPresentationModels[2].IsAvailableChannel4, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna1ETSIChannel5.AddBinding(() => this.cbAntenna1ETSIChannel5.Checked, PresentationModel.EtsiChannelPresentationModels[2], () => PresentationModel.EtsiChannelPresentationModels[2].IsAvailableChannel5, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna1ETSIChannel6.AddBinding(() => this.cbAntenna1ETSIChannel6.Checked, PresentationModel.EtsiChannelPresentationModels[2], () => PresentationModel.EtsiChannelPresentationModels[2].IsAvailableChannel6, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna1ETSIChannel7.AddBinding(() => this.cbAntenna1ETSIChannel7.Checked, PresentationModel.EtsiChannelPresentationModels[2], () => PresentationModel.EtsiChannelPresentationModels[2].IsAvailableChannel7, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna1ETSIChannel8.AddBinding(() => this.cbAntenna1ETSIChannel8.Checked, PresentationModel.EtsiChannelPresentationModels[2], () => PresentationModel.EtsiChannelPresentationModels[2].IsAvailableChannel8, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna1ETSIChannel9.AddBinding(() => this.cbAntenna1ETSIChannel9.Checked, PresentationModel.EtsiChannelPresentationModels[2], () => PresentationModel.EtsiChannelPresentationModels[2].IsAvailableChannel9, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna1ETSIChannel10.AddBinding(() => this.cbAntenna1ETSIChannel10.Checked, PresentationModel.EtsiChannelPresentationModels[2], () => PresentationModel.EtsiChannelPresentationModels[2].IsAvailableChannel10, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna1ETSIChannel11.AddBinding(() => this.cbAntenna1ETSIChannel11.Checked, PresentationModel.EtsiChannelPresentationModels[2], () => PresentationModel.EtsiChannelPresentationModels[2].IsAvailableChannel11, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna1ETSIChannel12.AddBinding(() => this.cbAntenna1ETSIChannel12.Checked, PresentationModel.EtsiChannelPresentationModels[2], () => PresentationModel.EtsiChannelPresentationModels[2].IsAvailableChannel12, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna1ETSIChannel13.AddBinding(() => this.cbAntenna1ETSIChannel13.Checked, PresentationModel.EtsiChannelPresentationModels[2], () => PresentationModel.EtsiChannelPresentationModels[2].IsAvailableChannel13, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna2ETSIChannel4.AddBinding(() => this.cbAntenna2ETSIChannel4.Checked, PresentationModel.EtsiChannelPresentationModels[3], () => PresentationModel.EtsiChannelPresentationModels[3].IsAvailableChannel4, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna2ETSIChannel5.AddBinding(() => this.cbAntenna2ETSIChannel5.Checked, PresentationModel.EtsiChannelPresentationModels[3], () => PresentationModel.EtsiChannelPresentationModels[3].IsAvailableChannel5, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna2ETSIChannel6.AddBinding(() => this.cbAntenna2ETSIChannel6.Checked, PresentationModel.EtsiChannelPresentationModels[3], () => PresentationModel.EtsiChannelPresentationModels[3].IsAvailableChannel6, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna2ETSIChannel7.AddBinding(() => this.cbAntenna2ETSIChannel7.Checked, PresentationModel.EtsiChannelPresentationModels[3], () => PresentationModel.EtsiChannelPresentationModels[3].IsAvailableChannel7, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna2ETSIChannel8.AddBinding(() => this.cbAntenna2ETSIChannel8.Checked, PresentationModel.EtsiChannelPresentationModels[3], () => PresentationModel.EtsiChannelPresentationModels[3].IsAvailableChannel8, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna2ETSIChannel9.AddBinding(() => this.cbAntenna2ETSIChannel9.Checked, PresentationModel.EtsiChannelPresentationModels[3], () => PresentationModel.EtsiChannelPresentationModels[3].IsAvailableChannel9, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna2ETSIChannel10.AddBinding(() => this.cbAntenna2ETSIChannel10.Checked, PresentationModel.EtsiChannelPresentationModels[3], () => PresentationModel.EtsiChannelPresentationModels[3].IsAvailableChannel10, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna2ETSIChannel11.AddBinding(() => this.cbAntenna2ETSIChannel11.Checked, PresentationModel.EtsiChannelPresentationModels[3], () => PresentationModel.EtsiChannelPresentationModels[3].IsAvailableChannel11, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna2ETSIChannel12.AddBinding(() => this.cbAntenna2ETSIChannel12.Checked, PresentationModel.EtsiChannelPresentationModels[3], () => PresentationModel.EtsiChannelPresentationModels[3].IsAvailableChannel12, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna2ETSIChannel13.AddBinding(() => this.cbAntenna2ETSIChannel13.Checked, PresentationModel.EtsiChannelPresentationModels[3], () => PresentationModel.EtsiChannelPresentationModels[3].IsAvailableChannel13, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna3ETSIChannel4.AddBinding(() => this.cbAntenna3ETSIChannel4.Checked, PresentationModel.EtsiChannelPresentationModels[4], () => PresentationModel.EtsiChannelPresentationModels[4].IsAvailableChannel4, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna3ETSIChannel5.AddBinding(() => this.cbAntenna3ETSIChannel5.Checked, PresentationModel.EtsiChannelPresentationModels[4], () => PresentationModel.EtsiChannelPresentationModels[4].IsAvailableChannel5, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna3ETSIChannel6.AddBinding(() => this.cbAntenna3ETSIChannel6.Checked, PresentationModel.EtsiChannelPresentationModels[4], () => PresentationModel.EtsiChannelPresentationModels[4].IsAvailableChannel6, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna3ETSIChannel7.AddBinding(() => this.cbAntenna3ETSIChannel7.Checked, PresentationModel.EtsiChannelPresentationModels[4], () => PresentationModel.EtsiChannelPresentationModels[4].IsAvailableChannel7, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna3ETSIChannel8.AddBinding(() => this.cbAntenna3ETSIChannel8.Checked, PresentationModel.EtsiChannelPresentationModels[4], () => PresentationModel.EtsiChannelPresentationModels[4].IsAvailableChannel8, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna3ETSIChannel9.AddBinding(() => this.cbAntenna3ETSIChannel9.Checked, PresentationModel.EtsiChannelPresentationModels[4], () => PresentationModel.EtsiChannelPresentationModels[4].IsAvailableChannel9, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna3ETSIChannel10.AddBinding(() => this.cbAntenna3ETSIChannel10.Checked, PresentationModel.EtsiChannelPresentationModels[4], () => PresentationModel.EtsiChannelPresentationModels[4].IsAvailableChannel10, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna3ETSIChannel11.AddBinding(() => this.cbAntenna3ETSIChannel11.Checked, PresentationModel.EtsiChannelPresentationModels[4], () => PresentationModel.EtsiChannelPresentationModels[4].IsAvailableChannel11, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna3ETSIChannel12.AddBinding(() => this.cbAntenna3ETSIChannel12.Checked, PresentationModel.EtsiChannelPresentationModels[4], () => PresentationModel.EtsiChannelPresentationModels[4].IsAvailableChannel12, DataSourceUpdateMode.OnPropertyChanged);
            this.cbAntenna3ETSIChannel13.AddBinding(() => this.cbAntenna3ETSIChannel13.Checked, PresentationModel.EtsiChannelPresentationModels[4], () => PresentationModel.EtsiChannelPresentationModels[4].IsAvailableChannel13, DataSourceUpdateMode.OnPropertyChanged);

 

            // With DataSourceUpdateMode.Never, model changes still set Checked, but a user click
            // is not written back through the binding. It reaches the model only through
            // OnModeChanged and SetSelectedMode.
            this.rdMode0.AddBinding(() => this.rdMode0.Checked, PresentationModel, () => PresentationModel.IsMode0Selected, DataSourceUpdateMode.Never);
            this.rdMode1.AddBinding(() => this.rdMode1.Checked, PresentationModel, () => PresentationModel.IsMode1Selected, DataSourceUpdateMode.Never);
            // The preamble checkbox is a two-way binding, like the channel checkboxes.
            this.cbPreamble.AddBinding(() => this.cbPreamble.Checked, PresentationModel, () => PresentationModel.DoUsePreamble, DataSourceUpdateMode.OnPropertyChanged);
            // The profile list, modulation combo and preamble checkbox are enabled only while
            // IsEnabled_Expert is true. cbComStandard_SelectedIndexChanged can also set the
            // modulation combo's Enabled directly.
            this.cbProfileList.AddBinding(() => this.cbProfileList.Enabled, PresentationModel, () => PresentationModel.IsEnabled_Expert, DataSourceUpdateMode.OnPropertyChanged);
            this.cbModulationType.AddBinding(() => this.cbModulationType.Enabled, PresentationModel, () => PresentationModel.IsEnabled_Expert, DataSourceUpdateMode.Never);
            this.cbPreamble.AddBinding(() => this.cbPreamble.Enabled, PresentationModel, () => PresentationModel.IsEnabled_Expert, DataSourceUpdateMode.OnPropertyChanged);
            // Protocol type decides which optional controls are shown. UHF_Legacy shows
            // communication standard, carrier follow-up time and the ETSI channel label, and hides
            // panelCover. The other three protocols hide those controls and show panelCover over
            // that area. For any other protocol neither branch runs, so the designer's visibility
            // is kept.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                // In this branch, the separator lines and the communication-standard and carrier
                // follow-up controls are all made visible.
                pbAdvanced_SepLine_2.Show();
                pbAdvanced_SepLine_14.Show();
                lblComStandard.Show();
                cbComStandard.Show();
                lblCarrierFollowUpTime.Show();
                lblCarrierFUT.Show();
                numCarrierFUT.Show();
                label33.Show();
                lblETSIChannel.Show();
                this.panelCover.Hide();
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007 || Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007 || Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // In this branch, the controls shown by the UHF_Legacy case are hidden instead.
                pbAdvanced_SepLine_2.Hide();
                pbAdvanced_SepLine_14.Hide();
                lblComStandard.Hide();
                cbComStandard.Hide();
                lblCarrierFollowUpTime.Hide();
                lblCarrierFUT.Hide();
                numCarrierFUT.Hide();
                label33.Hide();
                lblETSIChannel.Hide();
                // panelCover was added to Controls third, ahead of every control except
                // lblPreamble and cbPreamble. Once shown, it therefore sits in front of the
                // controls added after it, while the two preamble controls stay in front of it.
                this.panelCover.Show();
            }
        }

        /// <summary>
        /// Both radio buttons share this handler. A switch raises CheckedChanged twice, once for
        /// the button being cleared and once for the one being set. For example, clicking rdMode1
        /// while rdMode0 is checked first calls this with rdMode0 unchecked, which is ignored, and
        /// then with rdMode1 checked, which calls SetSelectedMode(Mode1). The model is told only
        /// once per switch.
        /// </summary>
        private void OnModeChanged(object sender, EventArgs e)
        {
            // Only rdMode0 and rdMode1 are wired to this handler, so sender is one of them.
            var rd = sender as RadioButton;

            if (rd.Checked)
            {
                // The Tag is the enum value stored in OnLoad. The cast depends on that Tag having
                // been set.
                var mode = (EtsiPortChannelSwitchingModeEnum)rd.Tag;

                PresentationModel.SetSelectedMode(mode);
            }            
        }

        /// <summary>
        /// FCC forces modulation index 1 and locks the combo, so the user cannot pick another
        /// modulation while FCC is selected; any other standard restores the expert-mode setting. Setting
        /// SelectedIndex here goes through the SelectedIndex binding and so updates
        /// SelectedModulationTypeIndex in the model as well. The match is on the item's text, so it
        /// depends on the displayed string being exactly "FCC".
        /// </summary>
        private void cbComStandard_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbComStandard.SelectedItem.ToString() == "FCC")
            {                
                // Index 1 is the second entry of ModulationTypes, because the combo's items come
                // from that list.
                this.cbModulationType.SelectedIndex = 1;
                this.cbModulationType.Enabled = false;
            }
            else
            {
                // Only the enabled state is restored. The modulation index forced while FCC was
                // selected stays at 1 until the user or the model changes it.
                this.cbModulationType.Enabled = PresentationModel.IsEnabled_Expert;
            }          
        }

        #endregion

    }
}
