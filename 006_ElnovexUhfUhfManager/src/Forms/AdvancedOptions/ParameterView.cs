/*
 * A user control that lets the user pick a parameter, view its ID, edit and send its value, and
 * choose the active and default parameter sets and the parameter priority, all through a
 * ParameterPresentationModel passed in by the caller. OnLoad tags the priority radio buttons,
 * fills the combo box and binds each control to a model property; the Set and Read buttons and the
 * priority buttons then call into the model directly.
 */
using System;
using System.Windows.Forms;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    public partial class ParameterView : UserControl
    {
        public ParameterView(ParameterPresentationModel presentationModel)
        {
            PresentationModel = presentationModel;
            InitializeComponent();
        }

        public ParameterPresentationModel PresentationModel { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // OnParameterPriorityChanged casts Tag back to this enum, so each radio button must
            // carry its value before it becomes checked.
            this.rdStandardPriority.Tag = AdvancedParameterSetTypeEnum.Normal;
            this.rdAdvancedPriority.Tag = AdvancedParameterSetTypeEnum.Advanced;
            
            // The display member name is taken from the ParameterName property through an
            // expression, so the items in ParameterList.Parameters must expose a property with
            // that name.
            this.cbParameter.DisplayMember = ReflectionHelper.PropertyOf(() => PresentationModel.SelectedParameter.ParameterName).Name;
            this.cbParameter.DataSource = ParameterList.Parameters;

            // OnValidation writes the numeric values to the model only when the control validates,
            // usually on leaving it. Never makes the priority, ID and Set-enabled bindings one-way
            // from the model. OnPropertyChanged pushes the combo selection and the value text on
            // every change.
            DataBinding.AddBinding(this.numActiveParamset, () => this.numActiveParamset.Value, PresentationModel, () => PresentationModel.ActiveParamset, DataSourceUpdateMode.OnValidation);
            DataBinding.AddBinding(this.numDefaultParamset, () => this.numDefaultParamset.Value, PresentationModel, () => PresentationModel.DefaultParamset, DataSourceUpdateMode.OnValidation);
            DataBinding.AddBinding(this.rdStandardPriority, () => this.rdStandardPriority.Checked, PresentationModel, () => PresentationModel.IsStandardPrioritySelected, DataSourceUpdateMode.Never);
            DataBinding.AddBinding(this.rdAdvancedPriority, () => this.rdAdvancedPriority.Checked, PresentationModel, () => PresentationModel.IsAdvancedPrioritySelected, DataSourceUpdateMode.Never);
            DataBinding.AddBinding(this.cbParameter, () => this.cbParameter.SelectedItem, PresentationModel, () => PresentationModel.SelectedParameter, DataSourceUpdateMode.OnPropertyChanged);
            DataBinding.AddBinding(this.tbParameterID, () => this.tbParameterID.Text, PresentationModel, () => PresentationModel.ParameterId, DataSourceUpdateMode.Never);
            DataBinding.AddBinding(this.tbParameterValue, () => this.tbParameterValue.Text, PresentationModel, () => PresentationModel.ParameterValue, DataSourceUpdateMode.OnPropertyChanged);
            DataBinding.AddBinding(this.btnSet, () => this.btnSet.Enabled, PresentationModel, () => PresentationModel.IsParameterValueValid, DataSourceUpdateMode.Never);
        }

        private void OnSetClicked(object sender, EventArgs e)
        {
            PresentationModel.SetParameter();
        }

        private void OnReadClicked(object sender, EventArgs e)
        {
            PresentationModel.ReadParameter();
        }

        /// <summary>
        /// Both radio buttons share this handler, and CheckedChanged fires for the button being
        /// cleared as well as the one being checked, so the Checked test makes a switch produce a
        /// single SetPriority call.
        /// </summary>
        private void OnParameterPriorityChanged(object sender, EventArgs e)
        {
            var radioButton = (RadioButton)sender;
            if (radioButton.Checked)
            {
                var priority = (AdvancedParameterSetTypeEnum)radioButton.Tag;
                PresentationModel.SetPriority(priority);
            }
        }
    }
}
