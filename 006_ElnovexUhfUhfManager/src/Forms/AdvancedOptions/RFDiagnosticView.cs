/*
 * Shows a radio-frequency diagnostic panel where the user picks an antenna, carrier state,
 * modulation and a frequency, then starts a measurement and reads back Rx/Tx power, VSWR and noise
 * values. InitializeComponent builds the controls and attaches their events. OnLoad then tags each
 * radio button with the value it stands for and binds the controls to the presentation model
 * passed to the constructor. Radio changes reach the model through the CheckedChanged handlers,
 * which read those tags. The slider and frequency text box write back through their bindings,
 * while the result labels only display model values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
	public class RFDiagnosticView : UserControl
	{
		private IContainer components;
		private TextBox tbActualFrequency;
		private ElnovexButton btnMeasurement;
		private Label lblFrequencyUpperLimit;
		private Label lblFrequencyLowerLimiter;
		private RadioButton rbSetFrequencyAnt3;
		private RadioButton rbSetFrequencyAnt2;
		private RadioButton rbSetFrequencyAnt1;
		private RadioButton rbSetFrequencyAnt0;
		private Label label13;
		private TrackBar trkBarSetFrequency;
		private Label lblETSIRefNoise;
		private Label lblNoise;
		private PictureBox pbAdvanced_SepLine_1;
		private Label lblRFDiagnostic;
		private Label lblVSWR;
		private Label lblTxPower;
		private Label lblRxPower;
		private ErrorProvider errorProvider1;
		private Panel pnlModulation;
		private RadioButton rdModulationOff;
		private RadioButton rdModulationRandom;
		private GroupBox grpResults;
		private Label lblModulation;
		private Panel pnlCarrier;
		private RadioButton rdCarrierOff;
		private RadioButton rdCarrierOn;
		private Panel pnlAntennaNumber;
		private Label lblCarrier;
		private Label lblFrequency;
		private Label lblNoiseValue;
		private Label lblETSIRefNoiseValue;
		private Label lblVswrValue;
		private Label lblTxPowerValue;
		private Label lblRxPowerValue;
		private HelpProvider helpProvider1;

		public RFDiagnosticView(RFDiagnosticPresentationModel presentationModel)
		{
			PresentationModel = presentationModel;
			InitializeComponent();
		}

		public RFDiagnosticPresentationModel PresentationModel { get; private set; }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			errorProvider1.DataSource = PresentationModel;
			// Antenna tags are 1-based, so rbSetFrequencyAnt2 carries 3 and OnAntennaNumberChanged
			// passes 3 to SelectAntenna. All tags are set before the bindings, so any
			// CheckedChanged raised while binding finds a Tag to unbox.
			rbSetFrequencyAnt0.Tag = 1;
			rbSetFrequencyAnt1.Tag = 2;
			rbSetFrequencyAnt2.Tag = 3;
			rbSetFrequencyAnt3.Tag = 4;
			rdCarrierOff.Tag = false;
			rdCarrierOn.Tag = true;
			rdModulationOff.Tag = TestModulationTypeEnum.Off;
			rdModulationRandom.Tag = TestModulationTypeEnum.Random;
			// Update mode Never keeps these bindings one-way, from model to control. A user's
			// click reaches the model only through the CheckedChanged handlers.
			DataBinding.AddBinding(rbSetFrequencyAnt0, () => rbSetFrequencyAnt0.Checked, PresentationModel, () => PresentationModel.IsAntenna1Selected, DataSourceUpdateMode.Never);
			DataBinding.AddBinding(rbSetFrequencyAnt1, () => rbSetFrequencyAnt1.Checked, PresentationModel, () => PresentationModel.IsAntenna2Selected, DataSourceUpdateMode.Never);
			DataBinding.AddBinding(rbSetFrequencyAnt2, () => rbSetFrequencyAnt2.Checked, PresentationModel, () => PresentationModel.IsAntenna3Selected, DataSourceUpdateMode.Never);
			DataBinding.AddBinding(rbSetFrequencyAnt3, () => rbSetFrequencyAnt3.Checked, PresentationModel, () => PresentationModel.IsAntenna4Selected, DataSourceUpdateMode.Never);
			DataBinding.AddBinding(rdCarrierOff, () => rdCarrierOff.Checked, PresentationModel, () => PresentationModel.IsCarrierOff, DataSourceUpdateMode.Never);
			DataBinding.AddBinding(rdCarrierOn, () => rdCarrierOn.Checked, PresentationModel, () => PresentationModel.IsCarrierOn, DataSourceUpdateMode.Never);
			DataBinding.AddBinding(rdModulationOff, () => rdModulationOff.Checked, PresentationModel, () => PresentationModel.IsNoModulationSelected, DataSourceUpdateMode.Never);
			DataBinding.AddBinding(rdModulationRandom, () => rdModulationRandom.Checked, PresentationModel, () => PresentationModel.IsRandomModulationSelected, DataSourceUpdateMode.Never);
			// Random modulation can be picked only while the model reports the carrier as on.
			DataBinding.AddBinding(rdModulationRandom, () => rdModulationRandom.Enabled, PresentationModel, () => PresentationModel.IsCarrierOn, DataSourceUpdateMode.Never);
			// These two bind with OnPropertyChanged, so moving the slider or editing the text
			// writes back to the model as the value changes. The slider's range, set in
			// InitializeComponent, is 865000 to 928000.
			DataBinding.AddBinding(trkBarSetFrequency, () => trkBarSetFrequency.Value, PresentationModel, () => PresentationModel.FrequencyInKHz, DataSourceUpdateMode.OnPropertyChanged);
			DataBinding.AddBinding(tbActualFrequency, () => tbActualFrequency.Text, PresentationModel, () => PresentationModel.FrequencyInMHz, DataSourceUpdateMode.OnPropertyChanged);
			DataBinding.AddBinding(lblRxPowerValue, () => lblRxPowerValue.Text, PresentationModel, () => PresentationModel.RxPower, DataSourceUpdateMode.Never);
			DataBinding.AddBinding(lblTxPowerValue, () => lblTxPowerValue.Text, PresentationModel, () => PresentationModel.TxPower, DataSourceUpdateMode.Never);
			DataBinding.AddBinding(lblVswrValue, () => lblVswrValue.Text, PresentationModel, () => PresentationModel.Vswr, DataSourceUpdateMode.Never);
			DataBinding.AddBinding(lblETSIRefNoiseValue, () => lblETSIRefNoiseValue.Text, PresentationModel, () => PresentationModel.EtsiReferenceNoise, DataSourceUpdateMode.Never);
			DataBinding.AddBinding(lblNoiseValue, () => lblNoiseValue.Text, PresentationModel, () => PresentationModel.Noise, DataSourceUpdateMode.Never);
		}

		private void OnAntennaNumberChanged(object sender, EventArgs e)
		{
			var radioButton = sender as RadioButton;
			// CheckedChanged fires both for the button losing the check and for the one gaining
			// it. Only the newly checked button calls the model, so each switch causes one
			// SelectAntenna call.
			if(radioButton.Checked)
			{
				var antennaNumber = (int) radioButton.Tag;
				PresentationModel.SelectAntenna(antennaNumber);
			}
		}

		private void OnCarrierChanged(object sender, EventArgs e)
		{
			var radioButton = sender as RadioButton;
			if(radioButton.Checked)
			{
				// The cast needs the bool Tag that OnLoad sets. The same checked-only guard as the
				// antenna handler applies.
				var onOff = (bool) radioButton.Tag;
				PresentationModel.SelectCarrier(onOff);
			}
		}

		private void OnModulationChanged(object sender, EventArgs e)
		{
			var radioButton = sender as RadioButton;
			if(radioButton.Checked)
			{
				// The Tag holds a TestModulationTypeEnum value set in OnLoad.
				var modulationType = (TestModulationTypeEnum) radioButton.Tag;
				PresentationModel.SelectModulation(modulationType);
			}
		}

		private void OnMeasurementClicked(object sender, EventArgs e)
		{
			// The view uses no return value here. The result labels show whatever the model
			// exposes through the bindings set in OnLoad.
			PresentationModel.Measure();
		}

		protected override void Dispose(bool disposing)
		{
			// errorProvider1 was created with components, so disposing the container also disposes
			// it.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Reads six resource entries keyed by the control name plus a suffix, such as
		/// "btnMeasurement.HelpString". The casts on the GetObject results need the HelpNavigator,
		/// IconAlignment and IconPadding entries to exist for each name passed, or the unboxing
		/// throws.
		/// </summary>
		private void ApplyProviderResources(ComponentResourceManager resources, Control control, string name)
		{
			errorProvider1.SetError(control, resources.GetString(name + ".Error"));
			helpProvider1.SetHelpKeyword(control, resources.GetString(name + ".HelpKeyword"));
			helpProvider1.SetHelpNavigator(control, (HelpNavigator) resources.GetObject(name + ".HelpNavigator"));
			helpProvider1.SetHelpString(control, resources.GetString(name + ".HelpString"));
			errorProvider1.SetIconAlignment(control, (ErrorIconAlignment) resources.GetObject(name + ".IconAlignment"));
			errorProvider1.SetIconPadding(control, (int) resources.GetObject(name + ".IconPadding"));
		}

		/// <summary>
		/// Nests the radio buttons in three separate panels so each group is checked independently.
		/// rbSetFrequencyAnt0 is checked before its CheckedChanged handler is attached, so that
		/// default makes no model call while the Tags are still unset.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(RFDiagnosticView));
			tbActualFrequency = new TextBox();
			btnMeasurement = new ElnovexButton();
			lblFrequencyUpperLimit = new Label();
			lblFrequencyLowerLimiter = new Label();
			rbSetFrequencyAnt3 = new RadioButton();
			rbSetFrequencyAnt2 = new RadioButton();
			rbSetFrequencyAnt1 = new RadioButton();
			rbSetFrequencyAnt0 = new RadioButton();
			label13 = new Label();
			trkBarSetFrequency = new TrackBar();
			lblETSIRefNoise = new Label();
			lblNoise = new Label();
			pbAdvanced_SepLine_1 = new PictureBox();
			lblRFDiagnostic = new Label();
			lblVSWR = new Label();
			lblTxPower = new Label();
			lblRxPower = new Label();
			errorProvider1 = new ErrorProvider(components);
			lblFrequency = new Label();
			lblCarrier = new Label();
			pnlAntennaNumber = new Panel();
			rdCarrierOff = new RadioButton();
			rdCarrierOn = new RadioButton();
			pnlCarrier = new Panel();
			lblModulation = new Label();
			rdModulationOff = new RadioButton();
			rdModulationRandom = new RadioButton();
			grpResults = new GroupBox();
			lblNoiseValue = new Label();
			lblETSIRefNoiseValue = new Label();
			lblVswrValue = new Label();
			lblTxPowerValue = new Label();
			lblRxPowerValue = new Label();
			pnlModulation = new Panel();
			helpProvider1 = new HelpProvider();
			((ISupportInitialize) trkBarSetFrequency).BeginInit();
			((ISupportInitialize) pbAdvanced_SepLine_1).BeginInit();
			((ISupportInitialize) errorProvider1).BeginInit();
			pnlAntennaNumber.SuspendLayout();
			pnlCarrier.SuspendLayout();
			grpResults.SuspendLayout();
			pnlModulation.SuspendLayout();
			SuspendLayout();
			// tbActualFrequency
			resources.ApplyResources(tbActualFrequency, "tbActualFrequency");
			tbActualFrequency.BackColor = Color.White;
			tbActualFrequency.BorderStyle = BorderStyle.FixedSingle;
			tbActualFrequency.ForeColor = Color.Black;
			ApplyProviderResources(resources, tbActualFrequency, "tbActualFrequency");
			tbActualFrequency.Name = "tbActualFrequency";
			// btnMeasurement
			resources.ApplyResources(btnMeasurement, "btnMeasurement");
			btnMeasurement.BackColor = Color.White;
			btnMeasurement.BaseColor = Color.White;
			btnMeasurement.ButtonColor = Color.DarkGray;
			btnMeasurement.CornerRadius = 4;
			btnMeasurement.DialogResult = DialogResult.None;
			btnMeasurement.ForeColor = Color.Black;
			btnMeasurement.GlowColor = Color.LightGreen;
			ApplyProviderResources(resources, btnMeasurement, "btnMeasurement");
			btnMeasurement.IsGlow = true;
			btnMeasurement.Name = "btnMeasurement";
			btnMeasurement.Click += OnMeasurementClicked;
			// lblFrequencyUpperLimit
			resources.ApplyResources(lblFrequencyUpperLimit, "lblFrequencyUpperLimit");
			ApplyProviderResources(resources, lblFrequencyUpperLimit, "lblFrequencyUpperLimit");
			lblFrequencyUpperLimit.Name = "lblFrequencyUpperLimit";
			// lblFrequencyLowerLimiter
			resources.ApplyResources(lblFrequencyLowerLimiter, "lblFrequencyLowerLimiter");
			ApplyProviderResources(resources, lblFrequencyLowerLimiter, "lblFrequencyLowerLimiter");
			lblFrequencyLowerLimiter.Name = "lblFrequencyLowerLimiter";
			// rbSetFrequencyAnt3
			resources.ApplyResources(rbSetFrequencyAnt3, "rbSetFrequencyAnt3");
			ApplyProviderResources(resources, rbSetFrequencyAnt3, "rbSetFrequencyAnt3");
			rbSetFrequencyAnt3.Name = "rbSetFrequencyAnt3";
			rbSetFrequencyAnt3.UseVisualStyleBackColor = true;
			rbSetFrequencyAnt3.CheckedChanged += OnAntennaNumberChanged;
			// rbSetFrequencyAnt2
			resources.ApplyResources(rbSetFrequencyAnt2, "rbSetFrequencyAnt2");
			ApplyProviderResources(resources, rbSetFrequencyAnt2, "rbSetFrequencyAnt2");
			rbSetFrequencyAnt2.Name = "rbSetFrequencyAnt2";
			rbSetFrequencyAnt2.UseVisualStyleBackColor = true;
			rbSetFrequencyAnt2.CheckedChanged += OnAntennaNumberChanged;
			// rbSetFrequencyAnt1
			resources.ApplyResources(rbSetFrequencyAnt1, "rbSetFrequencyAnt1");
			ApplyProviderResources(resources, rbSetFrequencyAnt1, "rbSetFrequencyAnt1");
			rbSetFrequencyAnt1.Name = "rbSetFrequencyAnt1";
			rbSetFrequencyAnt1.UseVisualStyleBackColor = true;
			rbSetFrequencyAnt1.CheckedChanged += OnAntennaNumberChanged;
			// rbSetFrequencyAnt0
			resources.ApplyResources(rbSetFrequencyAnt0, "rbSetFrequencyAnt0");
			rbSetFrequencyAnt0.Checked = true;
			ApplyProviderResources(resources, rbSetFrequencyAnt0, "rbSetFrequencyAnt0");
			rbSetFrequencyAnt0.Name = "rbSetFrequencyAnt0";
			rbSetFrequencyAnt0.TabStop = true;
			rbSetFrequencyAnt0.UseVisualStyleBackColor = true;
			rbSetFrequencyAnt0.CheckedChanged += OnAntennaNumberChanged;
			// label13
			resources.ApplyResources(label13, "label13");
			ApplyProviderResources(resources, label13, "label13");
			label13.Name = "label13";
			// trkBarSetFrequency
			resources.ApplyResources(trkBarSetFrequency, "trkBarSetFrequency");
			trkBarSetFrequency.Cursor = Cursors.Hand;
			ApplyProviderResources(resources, trkBarSetFrequency, "trkBarSetFrequency");
			trkBarSetFrequency.LargeChange = 100;
			trkBarSetFrequency.Maximum = 928000;
			trkBarSetFrequency.Minimum = 865000;
			trkBarSetFrequency.Name = "trkBarSetFrequency";
			trkBarSetFrequency.TickFrequency = 1000;
			trkBarSetFrequency.TickStyle = TickStyle.TopLeft;
			trkBarSetFrequency.Value = 865000;
			// lblETSIRefNoise
			resources.ApplyResources(lblETSIRefNoise, "lblETSIRefNoise");
			ApplyProviderResources(resources, lblETSIRefNoise, "lblETSIRefNoise");
			lblETSIRefNoise.Name = "lblETSIRefNoise";
			// lblNoise
			resources.ApplyResources(lblNoise, "lblNoise");
			ApplyProviderResources(resources, lblNoise, "lblNoise");
			lblNoise.Name = "lblNoise";
			// pbAdvanced_SepLine_1
			resources.ApplyResources(pbAdvanced_SepLine_1, "pbAdvanced_SepLine_1");
			ApplyProviderResources(resources, pbAdvanced_SepLine_1, "pbAdvanced_SepLine_1");
			pbAdvanced_SepLine_1.Image = Resources.Separator_Line;
			pbAdvanced_SepLine_1.InitialImage = Resources.Separator_Line;
			pbAdvanced_SepLine_1.Name = "pbAdvanced_SepLine_1";
			pbAdvanced_SepLine_1.TabStop = false;
			// lblRFDiagnostic
			resources.ApplyResources(lblRFDiagnostic, "lblRFDiagnostic");
			ApplyProviderResources(resources, lblRFDiagnostic, "lblRFDiagnostic");
			lblRFDiagnostic.Name = "lblRFDiagnostic";
			// lblVSWR
			resources.ApplyResources(lblVSWR, "lblVSWR");
			ApplyProviderResources(resources, lblVSWR, "lblVSWR");
			lblVSWR.Name = "lblVSWR";
			// lblTxPower
			resources.ApplyResources(lblTxPower, "lblTxPower");
			ApplyProviderResources(resources, lblTxPower, "lblTxPower");
			lblTxPower.Name = "lblTxPower";
			// lblRxPower
			resources.ApplyResources(lblRxPower, "lblRxPower");
			ApplyProviderResources(resources, lblRxPower, "lblRxPower");
			lblRxPower.Name = "lblRxPower";
			// errorProvider1
			errorProvider1.ContainerControl = this;
			resources.ApplyResources(errorProvider1, "errorProvider1");
			// lblFrequency
			resources.ApplyResources(lblFrequency, "lblFrequency");
			ApplyProviderResources(resources, lblFrequency, "lblFrequency");
			lblFrequency.Name = "lblFrequency";
			// lblCarrier
			resources.ApplyResources(lblCarrier, "lblCarrier");
			ApplyProviderResources(resources, lblCarrier, "lblCarrier");
			lblCarrier.Name = "lblCarrier";
			// pnlAntennaNumber
			resources.ApplyResources(pnlAntennaNumber, "pnlAntennaNumber");
			pnlAntennaNumber.Controls.Add(rbSetFrequencyAnt0);
			pnlAntennaNumber.Controls.Add(rbSetFrequencyAnt1);
			pnlAntennaNumber.Controls.Add(rbSetFrequencyAnt3);
			pnlAntennaNumber.Controls.Add(rbSetFrequencyAnt2);
			ApplyProviderResources(resources, pnlAntennaNumber, "pnlAntennaNumber");
			pnlAntennaNumber.Name = "pnlAntennaNumber";
			// rdCarrierOff
			resources.ApplyResources(rdCarrierOff, "rdCarrierOff");
			ApplyProviderResources(resources, rdCarrierOff, "rdCarrierOff");
			rdCarrierOff.Name = "rdCarrierOff";
			rdCarrierOff.TabStop = true;
			rdCarrierOff.UseVisualStyleBackColor = true;
			rdCarrierOff.CheckedChanged += OnCarrierChanged;
			// rdCarrierOn
			resources.ApplyResources(rdCarrierOn, "rdCarrierOn");
			ApplyProviderResources(resources, rdCarrierOn, "rdCarrierOn");
			rdCarrierOn.Name = "rdCarrierOn";
			rdCarrierOn.TabStop = true;
			rdCarrierOn.UseVisualStyleBackColor = true;
			rdCarrierOn.CheckedChanged += OnCarrierChanged;
			// pnlCarrier
			resources.ApplyResources(pnlCarrier, "pnlCarrier");
			pnlCarrier.Controls.Add(rdCarrierOff);
			pnlCarrier.Controls.Add(rdCarrierOn);
			ApplyProviderResources(resources, pnlCarrier, "pnlCarrier");
			pnlCarrier.Name = "pnlCarrier";
			// lblModulation
			resources.ApplyResources(lblModulation, "lblModulation");
			ApplyProviderResources(resources, lblModulation, "lblModulation");
			lblModulation.Name = "lblModulation";
			// rdModulationOff
			resources.ApplyResources(rdModulationOff, "rdModulationOff");
			ApplyProviderResources(resources, rdModulationOff, "rdModulationOff");
			rdModulationOff.Name = "rdModulationOff";
			rdModulationOff.TabStop = true;
			rdModulationOff.UseVisualStyleBackColor = true;
			rdModulationOff.CheckedChanged += OnModulationChanged;
			// rdModulationRandom
			resources.ApplyResources(rdModulationRandom, "rdModulationRandom");
			ApplyProviderResources(resources, rdModulationRandom, "rdModulationRandom");
			rdModulationRandom.Name = "rdModulationRandom";
			rdModulationRandom.TabStop = true;
			rdModulationRandom.UseVisualStyleBackColor = true;
			rdModulationRandom.CheckedChanged += OnModulationChanged;
			// grpResults
			resources.ApplyResources(grpResults, "grpResults");
			grpResults.Controls.Add(lblNoiseValue);
			grpResults.Controls.Add(lblETSIRefNoiseValue);
			grpResults.Controls.Add(lblVswrValue);
			grpResults.Controls.Add(lblTxPowerValue);
			grpResults.Controls.Add(lblRxPowerValue);
			grpResults.Controls.Add(lblRxPower);
			grpResults.Controls.Add(lblTxPower);
			grpResults.Controls.Add(lblVSWR);
			grpResults.Controls.Add(lblETSIRefNoise);
			grpResults.Controls.Add(lblNoise);
			ApplyProviderResources(resources, grpResults, "grpResults");
			grpResults.Name = "grpResults";
			grpResults.TabStop = false;
			// lblNoiseValue
			resources.ApplyResources(lblNoiseValue, "lblNoiseValue");
			ApplyProviderResources(resources, lblNoiseValue, "lblNoiseValue");
			lblNoiseValue.Name = "lblNoiseValue";
			// lblETSIRefNoiseValue
			resources.ApplyResources(lblETSIRefNoiseValue, "lblETSIRefNoiseValue");
			ApplyProviderResources(resources, lblETSIRefNoiseValue, "lblETSIRefNoiseValue");
			lblETSIRefNoiseValue.Name = "lblETSIRefNoiseValue";
			// lblVswrValue
			resources.ApplyResources(lblVswrValue, "lblVswrValue");
			ApplyProviderResources(resources, lblVswrValue, "lblVswrValue");
			lblVswrValue.Name = "lblVswrValue";
			// lblTxPowerValue
			resources.ApplyResources(lblTxPowerValue, "lblTxPowerValue");
			ApplyProviderResources(resources, lblTxPowerValue, "lblTxPowerValue");
			lblTxPowerValue.Name = "lblTxPowerValue";
			// lblRxPowerValue
			resources.ApplyResources(lblRxPowerValue, "lblRxPowerValue");
			ApplyProviderResources(resources, lblRxPowerValue, "lblRxPowerValue");
			lblRxPowerValue.Name = "lblRxPowerValue";
			// pnlModulation
			resources.ApplyResources(pnlModulation, "pnlModulation");
			pnlModulation.Controls.Add(rdModulationOff);
			pnlModulation.Controls.Add(rdModulationRandom);
			ApplyProviderResources(resources, pnlModulation, "pnlModulation");
			pnlModulation.Name = "pnlModulation";
			// helpProvider1
			resources.ApplyResources(helpProvider1, "helpProvider1");
			// RFDiagnosticView
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Inherit;
			Controls.Add(pnlModulation);
			Controls.Add(grpResults);
			Controls.Add(lblModulation);
			Controls.Add(pnlCarrier);
			Controls.Add(pnlAntennaNumber);
			Controls.Add(lblCarrier);
			Controls.Add(lblFrequency);
			Controls.Add(tbActualFrequency);
			Controls.Add(btnMeasurement);
			Controls.Add(lblFrequencyUpperLimit);
			Controls.Add(lblFrequencyLowerLimiter);
			Controls.Add(label13);
			Controls.Add(trkBarSetFrequency);
			Controls.Add(pbAdvanced_SepLine_1);
			Controls.Add(lblRFDiagnostic);
			ApplyProviderResources(resources, this, "$this");
			Name = "RFDiagnosticView";
			helpProvider1.SetShowHelp(this, (bool) resources.GetObject("$this.ShowHelp"));
			((ISupportInitialize) trkBarSetFrequency).EndInit();
			((ISupportInitialize) pbAdvanced_SepLine_1).EndInit();
			((ISupportInitialize) errorProvider1).EndInit();
			pnlAntennaNumber.ResumeLayout(false);
			pnlAntennaNumber.PerformLayout();
			pnlCarrier.ResumeLayout(false);
			pnlCarrier.PerformLayout();
			grpResults.ResumeLayout(false);
			pnlModulation.ResumeLayout(false);
			pnlModulation.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
