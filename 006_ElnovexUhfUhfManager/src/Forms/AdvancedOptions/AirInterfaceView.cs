/*
 * Shows and edits the air-interface inventory settings of an AirInterfacePresentationModel, which
 * the constructor receives and keeps for the control's lifetime. The designer code builds the
 * controls. When the control loads, the combo boxes get their item lists from the model, and each
 * editable control is bound to a model property; several controls also have their Enabled state
 * bound to IsEnabled_Expert. The current protocol type, read from Program, then decides which
 * group is visible: the legacy tag-list and error-count settings, or the block read/write
 * settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Utility;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    public partial class AirInterfaceView : UserControl
    {

        public AirInterfaceView(AirInterfacePresentationModel presentationModel)
        {
            PresentationModel = presentationModel;
            // A null model makes the constructor throw here, before any controls are created.
            PresentationModel.PropertyChanged += presentationModel.OnPropertyChanged;
           
            InitializeComponent();
        }

        /// <summary>
        /// Set only by the constructor, and OnLoad reads it for every list and binding.
        /// </summary>
        public AirInterfacePresentationModel PresentationModel { get; private set; }

       
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The error provider uses the model as its data source, so errors the model reports
            // for bound properties can appear beside the matching controls.
            errorProvider1.DataSource = PresentationModel;
          
            // No DisplayMember is set for the Q list, so each item is shown by its ToString text.
            cbInitialQ.DataSource = PresentationModel.InitialQs;

            // DisplayMember is set before DataSource, so the items show their DisplayName as soon
            // as the list is filled. The name comes from an expression rather than a string
            // literal.
            cbSel.DisplayMember = ReflectionHelper.PropertyOf( () => PresentationModel.SelectedSel.DisplayName).Name ;
            cbSel.DataSource = PresentationModel.Sels ;
            
            cbSession.DisplayMember = ReflectionHelper.PropertyOf(() => PresentationModel.SelectedSession.DisplayName).Name;
            cbSession.DataSource = PresentationModel.Sessions;
            
            cbTarget.DisplayMember = ReflectionHelper.PropertyOf(() => PresentationModel.SelectedTarget.DisplayName).Name;
            cbTarget.DataSource = PresentationModel.Targets;

            // Each binding uses OnPropertyChanged, so the model is written whenever the control
            // value changes, for example on each keystroke in a text box, rather than only when
            // focus leaves the control.
            DataBinding.AddBinding(cbInitialQ, () => cbInitialQ.SelectedItem, PresentationModel, () => PresentationModel.SelectedInitialQ, DataSourceUpdateMode.OnPropertyChanged, null);
            DataBinding.AddBinding(cbSel, () => cbSel.SelectedItem, PresentationModel, () => PresentationModel.SelectedSel, DataSourceUpdateMode.OnPropertyChanged, null);
            DataBinding.AddBinding(cbSession, () => cbSession.SelectedItem, PresentationModel, () => PresentationModel.SelectedSession, DataSourceUpdateMode.OnPropertyChanged, null);
            DataBinding.AddBinding(cbTarget, () => cbTarget.SelectedItem, PresentationModel, () => PresentationModel.SelectedTarget, DataSourceUpdateMode.OnPropertyChanged, null);
            DataBinding.AddBinding(tbObservedThreshold, () => tbObservedThreshold.Text, PresentationModel, () => PresentationModel.ObservedThreshold, DataSourceUpdateMode.OnPropertyChanged, null);
            DataBinding.AddBinding(tbObservedTimeout, () => tbObservedTimeout.Text, PresentationModel, () => PresentationModel.ObservedTimeout, DataSourceUpdateMode.OnPropertyChanged, null);
            // The designer makes this text box read-only, so this binding in effect only displays
            // the model's value.
            DataBinding.AddBinding(tbGlimpsedTimeout, () => tbGlimpsedTimeout.Text, PresentationModel, () => PresentationModel.GlimpsedTimeout, DataSourceUpdateMode.OnPropertyChanged, null);
            DataBinding.AddBinding(tbMaxAirCommErrors, () => tbMaxAirCommErrors.Text, PresentationModel, () => PresentationModel.MaxAirCommErrors, DataSourceUpdateMode.OnPropertyChanged, null);

            DataBinding.AddBinding(cbUseBlock, () => cbUseBlock.Checked, PresentationModel, () => PresentationModel.DoUseBlockWrite, DataSourceUpdateMode.OnPropertyChanged, null);
            DataBinding.AddBinding(txtbReadBlock, () => txtbReadBlock.Text, PresentationModel, () => PresentationModel.MaxBlockRead, DataSourceUpdateMode.OnPropertyChanged, null);
            DataBinding.AddBinding(txtbWriteBlock, () => txtbWriteBlock.Text, PresentationModel, () => PresentationModel.MaxBlockWrite, DataSourceUpdateMode.OnPropertyChanged, null);
           
            // Only Initial Q, Session and the three block controls follow IsEnabled_Expert. Sel,
            // Target and the timeout and threshold boxes keep their designer Enabled state.
            DataBinding.AddBinding(cbInitialQ, () => cbInitialQ.Enabled, PresentationModel, () => PresentationModel.IsEnabled_Expert, DataSourceUpdateMode.OnPropertyChanged, null);
            DataBinding.AddBinding(cbSession, () => cbSession.Enabled, PresentationModel, () => PresentationModel.IsEnabled_Expert, DataSourceUpdateMode.OnPropertyChanged, null);

            DataBinding.AddBinding(cbUseBlock, () => cbUseBlock.Enabled, PresentationModel, () => PresentationModel.IsEnabled_Expert, DataSourceUpdateMode.OnPropertyChanged, null);
            DataBinding.AddBinding(txtbReadBlock, () => txtbReadBlock.Enabled, PresentationModel, () => PresentationModel.IsEnabled_Expert, DataSourceUpdateMode.OnPropertyChanged, null);
            DataBinding.AddBinding(txtbWriteBlock, () => txtbWriteBlock.Enabled, PresentationModel, () => PresentationModel.IsEnabled_Expert, DataSourceUpdateMode.OnPropertyChanged, null);
          
            // Any protocol type not named in either branch leaves every control with the
            // visibility set by the designer resources.
            if (Program.Curr_ProtocolType == Driver.ENum_ProtocolType.UHF_Legacy)
            {
                pbAdvanced_SepLine_10.Show();
                lblSel.Show();
                cbSel.Show();
                lblTarget.Show();
                cbTarget.Show();
                lblMaxAirCommErrors.Show();
                tbMaxAirCommErrors.Show();
                lblObservedList.Show();
                lblObservedThreshold.Show();
                tbObservedThreshold.Show();
                lblObservedTimeout.Show();
                tbObservedTimeout.Show();
                lblGlimpsedTimeout.Show();
                tbGlimpsedTimeout.Show();

                // The block read and write settings are not shown for UHF_Legacy, even though they
                // are still bound and can be enabled.
                labelMax1.Hide();
                labelMax2.Hide();
                txtbReadBlock.Hide();
                txtbWriteBlock.Hide();
                lblReadBlock.Hide();
                lblWriteBlock.Hide();
                cbUseBlock.Hide();
                lblUseBlock.Hide();

            }
            else if (Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_V_007 || Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_U_61xx_007||Program.Curr_ProtocolType== Driver.ENum_ProtocolType.UHF_IOL)
            {
                // This group of protocol types gets the reverse of the legacy layout: the tag-list
                // and error-count settings are hidden and the block settings are shown.
                pbAdvanced_SepLine_10.Hide();
                lblSel.Hide();
                cbSel.Hide();
                lblTarget.Hide();
                cbTarget.Hide();
                lblMaxAirCommErrors.Hide();
                tbMaxAirCommErrors.Hide();
                lblObservedList.Hide();
                lblObservedThreshold.Hide();
                tbObservedThreshold.Hide();
                lblObservedTimeout.Hide();
                tbObservedTimeout.Hide();
                lblGlimpsedTimeout.Hide();
                tbGlimpsedTimeout.Hide();

                labelMax1.Show();
                labelMax2.Show();
                txtbReadBlock.Show();
                txtbWriteBlock.Show();
                lblReadBlock.Show();
                lblWriteBlock.Show();
                cbUseBlock.Show();
                lblUseBlock.Show();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container holds errorProvider1, which was created with it, so that
            // provider is disposed here. helpProvider1 was not added to this container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
