/*
 * A WinForms panel for editing reader antenna settings through a presentation model. The model is
 * injected at construction, and the control layout is built in code. The eight sequence combo
 * boxes get fixed item lists. At load, each control is data-bound to a property on the model or on
 * one of its per-antenna or sequence sub-models. Most edits flow back through those bindings.
 * Radio-button choices of the sync and async antenna mode are the exception: they reach the model
 * only through the two CheckedChanged handlers, which turn each button's Tag into an
 * AntennaModeEnum value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    public class AntennaSettingsView : UserControl
    {
        #region Constructor

        public AntennaSettingsView(AntennaSettingsPresentationModel presentationModel)
        {

            // The model is stored before the controls exist; nothing in InitializeComponent reads
            // it, but OnLoad binds every control against it later.
            PresentationModel = presentationModel;
            InitializeComponent();
            // Must follow InitializeComponent, because the combo boxes it fills are created there;
            // calling it earlier would hit null fields.
            PopulateAntennaNumbers();
        }

        #endregion

        #region Properties

        public AntennaSettingsPresentationModel PresentationModel { get; private set; }

        #endregion

        #region Methods

        private void PopulateAntennaNumbers()
        {
            // Every combo gets the same five items, so item index and antenna number line up:
            // index 0 is the Off entry and indexes 1 to 4 are the integers 1 to 4. Items are
            // cleared first, so a repeat call does not append duplicates.
            Array.ForEach(new[] { cbAntennaMultiplex0, cbAntennaMultiplex1, cbAntennaMultiplex2, cbAntennaMultiplex3, cbAntennaMultiplex4, cbAntennaMultiplex5, cbAntennaMultiplex6, cbAntennaMultiplex7 }, combobox =>
            {
                        combobox.Items.Clear();
                        combobox.Items.Add(Resources.Off);
                        for (int antennaNumber = 1; antennaNumber <= 4; antennaNumber++)
                        {
                            combobox.Items.Add(antennaNumber);
                        }
            });

        }

        protected override void OnLoad(EventArgs e)
        {
            // The base Load event runs before any binding is attached, so Load subscribers see the
            // controls in their designer defaults.
            base.OnLoad(e);

            //bind checkbox for syncronization
            cbAntennaAllTheSame.AddBinding(() => cbAntennaAllTheSame.Checked, PresentationModel, () => PresentationModel.AreAntennasSynchronized);

            //bind checkboxes for 'isActive'
            cbAntenna0.AddBinding(() => cbAntenna0.Checked, PresentationModel.SingleAntennaSettingsPresentationModels[0], () => PresentationModel.SingleAntennaSettingsPresentationModels[0].IsActive);
            // Slot i of SingleAntennaSettingsPresentationModels drives every control whose name
            // ends in i, for i from 0 to 3. The collection must therefore hold at least four
            // entries by the time the view loads.
            cbAntenna1.AddBinding(() => cbAntenna1.Checked, PresentationModel.SingleAntennaSettingsPresentationModels[1], () => PresentationModel.SingleAntennaSettingsPresentationModels[1].IsActive);
            cbAntenna2.AddBinding(() => cbAntenna2.Checked, PresentationModel.SingleAntennaSettingsPresentationModels[2], () => PresentationModel.SingleAntennaSettingsPresentationModels[2].IsActive);
            cbAntenna3.AddBinding(() => cbAntenna3.Checked, PresentationModel.SingleAntennaSettingsPresentationModels[3], () => PresentationModel.SingleAntennaSettingsPresentationModels[3].IsActive);

            //bind panels for enabled/disabled
            pnlAdvOptAntenna0.AddBinding(() => pnlAdvOptAntenna0.Enabled, PresentationModel.SingleAntennaSettingsPresentationModels[0], () => PresentationModel.SingleAntennaSettingsPresentationModels[0].IsActive, DataSourceUpdateMode.Never);
            // Passing DataSourceUpdateMode.Never makes the panel's Enabled state follow IsActive
            // one way. Unticking an antenna's checkbox greys out its power, gain and loss
            // controls, but enabling a panel never writes back to the model.
            pnlAdvOptAntenna1.AddBinding(() => pnlAdvOptAntenna1.Enabled, PresentationModel.SingleAntennaSettingsPresentationModels[1], () => PresentationModel.SingleAntennaSettingsPresentationModels[1].IsActive, DataSourceUpdateMode.Never);
            pnlAdvOptAntenna2.AddBinding(() => pnlAdvOptAntenna2.Enabled, PresentationModel.SingleAntennaSettingsPresentationModels[2], () => PresentationModel.SingleAntennaSettingsPresentationModels[2].IsActive, DataSourceUpdateMode.Never);
            pnlAdvOptAntenna3.AddBinding(() => pnlAdvOptAntenna3.Enabled, PresentationModel.SingleAntennaSettingsPresentationModels[3], () => PresentationModel.SingleAntennaSettingsPresentationModels[3].IsActive, DataSourceUpdateMode.Never);

            //bind trackbars for power
            trkBarAntenna0.AddBinding(() => trkBarAntenna0.Value, PresentationModel.SingleAntennaSettingsPresentationModels[0], () => PresentationModel.SingleAntennaSettingsPresentationModels[0].AntennaPowerInQuarterDBm);
            // The trackbars work in quarter-dBm steps from 68 to 136, so their span is 17 to 34
            // dBm. The designer default of 100 shows 25 dBm until the binding supplies the model
            // value.
            trkBarAntenna1.AddBinding(() => trkBarAntenna1.Value, PresentationModel.SingleAntennaSettingsPresentationModels[1], () => PresentationModel.SingleAntennaSettingsPresentationModels[1].AntennaPowerInQuarterDBm);
            trkBarAntenna2.AddBinding(() => trkBarAntenna2.Value, PresentationModel.SingleAntennaSettingsPresentationModels[2], () => PresentationModel.SingleAntennaSettingsPresentationModels[2].AntennaPowerInQuarterDBm);
            trkBarAntenna3.AddBinding(() => trkBarAntenna3.Value, PresentationModel.SingleAntennaSettingsPresentationModels[3], () => PresentationModel.SingleAntennaSettingsPresentationModels[3].AntennaPowerInQuarterDBm);

            //bind text boxes for power
            tbPowerAntenna0.AddBinding(() => tbPowerAntenna0.Text, PresentationModel.SingleAntennaSettingsPresentationModels[0], () => PresentationModel.SingleAntennaSettingsPresentationModels[0].AntennaPowerInDBm, DataSourceUpdateMode.OnValidation);
            // The text boxes show the same power as the trackbars, in whole dBm rather than
            // quarter dBm. With OnValidation, typed text is pushed to the model only when the box
            // validates, usually on losing focus, not on every keystroke.
            tbPowerAntenna1.AddBinding(() => tbPowerAntenna1.Text, PresentationModel.SingleAntennaSettingsPresentationModels[1], () => PresentationModel.SingleAntennaSettingsPresentationModels[1].AntennaPowerInDBm, DataSourceUpdateMode.OnValidation);
            tbPowerAntenna2.AddBinding(() => tbPowerAntenna2.Text, PresentationModel.SingleAntennaSettingsPresentationModels[2], () => PresentationModel.SingleAntennaSettingsPresentationModels[2].AntennaPowerInDBm, DataSourceUpdateMode.OnValidation);
            tbPowerAntenna3.AddBinding(() => tbPowerAntenna3.Text, PresentationModel.SingleAntennaSettingsPresentationModels[3], () => PresentationModel.SingleAntennaSettingsPresentationModels[3].AntennaPowerInDBm, DataSourceUpdateMode.OnValidation);

            //bind number controls for Gain
            numAntennaGain0.AddBinding(() => numAntennaGain0.Value, PresentationModel.SingleAntennaSettingsPresentationModels[0], () => PresentationModel.SingleAntennaSettingsPresentationModels[0].Gain);
            // Gain accepts -32 to 31.75 in steps of 0.1, with two decimals displayed; these limits
            // come from the NumericUpDown setup in InitializeComponent.
            numAntennaGain1.AddBinding(() => numAntennaGain1.Value, PresentationModel.SingleAntennaSettingsPresentationModels[1], () => PresentationModel.SingleAntennaSettingsPresentationModels[1].Gain);
            numAntennaGain2.AddBinding(() => numAntennaGain2.Value, PresentationModel.SingleAntennaSettingsPresentationModels[2], () => PresentationModel.SingleAntennaSettingsPresentationModels[2].Gain);
            numAntennaGain3.AddBinding(() => numAntennaGain3.Value, PresentationModel.SingleAntennaSettingsPresentationModels[3], () => PresentationModel.SingleAntennaSettingsPresentationModels[3].Gain);

            //bind number controls for Loss
            numCableLoss0.AddBinding(() => numCableLoss0.Value, PresentationModel.SingleAntennaSettingsPresentationModels[0], () => PresentationModel.SingleAntennaSettingsPresentationModels[0].Loss);
            // Cable loss accepts 0 to 63.75 in steps of 0.1 and starts at 0.50 before binding.
            numCableLoss1.AddBinding(() => numCableLoss1.Value, PresentationModel.SingleAntennaSettingsPresentationModels[1], () => PresentationModel.SingleAntennaSettingsPresentationModels[1].Loss);
            numCableLoss2.AddBinding(() => numCableLoss2.Value, PresentationModel.SingleAntennaSettingsPresentationModels[2], () => PresentationModel.SingleAntennaSettingsPresentationModels[2].Loss);
            numCableLoss3.AddBinding(() => numCableLoss3.Value, PresentationModel.SingleAntennaSettingsPresentationModels[3], () => PresentationModel.SingleAntennaSettingsPresentationModels[3].Loss);

            //bind combobox for antennas in splitter mode
            cbAntennaMultiplex0.AddBinding(() => cbAntennaMultiplex0.SelectedIndex, PresentationModel.MSAETs[0], () => PresentationModel.MSAETs[0].SelectedAntennaIndex);
            // SelectedIndex maps straight to SelectedAntennaIndex because of the fixed item order.
            // For example, choosing "3" selects index 3 and stores 3, while choosing Off stores 0.
            // MSAETs needs at least eight entries, one per combo and exposure-time box.
            cbAntennaMultiplex1.AddBinding(() => cbAntennaMultiplex1.SelectedIndex, PresentationModel.MSAETs[1], () => PresentationModel.MSAETs[1].SelectedAntennaIndex);
            cbAntennaMultiplex2.AddBinding(() => cbAntennaMultiplex2.SelectedIndex, PresentationModel.MSAETs[2], () => PresentationModel.MSAETs[2].SelectedAntennaIndex);
            cbAntennaMultiplex3.AddBinding(() => cbAntennaMultiplex3.SelectedIndex, PresentationModel.MSAETs[3], () => PresentationModel.MSAETs[3].SelectedAntennaIndex);
            cbAntennaMultiplex4.AddBinding(() => cbAntennaMultiplex4.SelectedIndex, PresentationModel.MSAETs[4], () => PresentationModel.MSAETs[4].SelectedAntennaIndex);
            cbAntennaMultiplex5.AddBinding(() => cbAntennaMultiplex5.SelectedIndex, PresentationModel.MSAETs[5], () => PresentationModel.MSAETs[5].SelectedAntennaIndex);
            cbAntennaMultiplex6.AddBinding(() => cbAntennaMultiplex6.SelectedIndex, PresentationModel.MSAETs[6], () => PresentationModel.MSAETs[6].SelectedAntennaIndex);
            cbAntennaMultiplex7.AddBinding(() => cbAntennaMultiplex7.SelectedIndex, PresentationModel.MSAETs[7], () => PresentationModel.MSAETs[7].SelectedAntennaIndex);

            //bind textboxes for ExposureTime
            tbExposureTime0.AddBinding(() => tbExposureTime0.Text, PresentationModel.MSAETs[0], () => PresentationModel.MSAETs[0].TimeInMs);
            // Text is bound to TimeInMs, so a typed value reaches the model only if the binding
            // can convert it to the property's type.
            tbExposureTime1.AddBinding(() => tbExposureTime1.Text, PresentationModel.MSAETs[1], () => PresentationModel.MSAETs[1].TimeInMs);
            tbExposureTime2.AddBinding(() => tbExposureTime2.Text, PresentationModel.MSAETs[2], () => PresentationModel.MSAETs[2].TimeInMs);
            tbExposureTime3.AddBinding(() => tbExposureTime3.Text, PresentationModel.MSAETs[3], () => PresentationModel.MSAETs[3].TimeInMs);
            tbExposureTime4.AddBinding(() => tbExposureTime4.Text, PresentationModel.MSAETs[4], () => PresentationModel.MSAETs[4].TimeInMs);
            tbExposureTime5.AddBinding(() => tbExposureTime5.Text, PresentationModel.MSAETs[5], () => PresentationModel.MSAETs[5].TimeInMs);
            tbExposureTime6.AddBinding(() => tbExposureTime6.Text, PresentationModel.MSAETs[6], () => PresentationModel.MSAETs[6].TimeInMs);
            tbExposureTime7.AddBinding(() => tbExposureTime7.Text, PresentationModel.MSAETs[7], () => PresentationModel.MSAETs[7].TimeInMs);


            //bind radiobuttons for syncronous antennamode
            rbAntennaSync1.AddBinding(() => rbAntennaSync1.Checked, PresentationModel, () => PresentationModel.IsSyncAntennaModeSetTo1, DataSourceUpdateMode.Never);
            // These ten radio-button bindings are one-way, model to control. A click by the user
            // reaches the model only through OnSyncAntennaModeChanged or
            // OnAsyncAntennaModeChanged.
            rbAntennaSync2.AddBinding(() => rbAntennaSync2.Checked, PresentationModel, () => PresentationModel.IsSyncAntennaModeSetTo2, DataSourceUpdateMode.Never);
            rbAntennaSync3.AddBinding(() => rbAntennaSync3.Checked, PresentationModel, () => PresentationModel.IsSyncAntennaModeSetTo3, DataSourceUpdateMode.Never);
            rbAntennaSync4.AddBinding(() => rbAntennaSync4.Checked, PresentationModel, () => PresentationModel.IsSyncAntennaModeSetTo4, DataSourceUpdateMode.Never);
            rbAntennaSyncAll.AddBinding(() => rbAntennaSyncAll.Checked, PresentationModel, () => PresentationModel.IsSyncAntennaModeSetToAll, DataSourceUpdateMode.Never);

            //bind radiobuttons for asyncronous antennamode
            rbAntennaAsync1.AddBinding(() => rbAntennaAsync1.Checked, PresentationModel, () => PresentationModel.IsAsyncAntennaModeSetTo1, DataSourceUpdateMode.Never);
            rbAntennaAsync2.AddBinding(() => rbAntennaAsync2.Checked, PresentationModel, () => PresentationModel.IsAsyncAntennaModeSetTo2, DataSourceUpdateMode.Never);
            rbAntennaAsync3.AddBinding(() => rbAntennaAsync3.Checked, PresentationModel, () => PresentationModel.IsAsyncAntennaModeSetTo3, DataSourceUpdateMode.Never);
            rbAntennaAsync4.AddBinding(() => rbAntennaAsync4.Checked, PresentationModel, () => PresentationModel.IsAsyncAntennaModeSetTo4, DataSourceUpdateMode.Never);
            rbAntennaAsyncAll.AddBinding(() => rbAntennaAsyncAll.Checked, PresentationModel, () => PresentationModel.IsAsyncAntennaModeSetToAll, DataSourceUpdateMode.Never);


            //Set labels for Tooltips
            ttWarning_AntennaSettings.SetToolTip(lblPower, TTipPower);
            // TTipPower and TTipGain hold the localized strings loaded at the end of
            // InitializeComponent, so by load time they are no longer the empty placeholders.
            ttWarning_AntennaSettings.SetToolTip(lblGain, TTipGain);
        }

        /// <summary>
        /// InitializeComponent wires this to CheckedChanged on the five sync-mode radio buttons.
        /// Inside one panel, a single click raises the event twice: once on the button being
        /// cleared and once on the button being checked.
        /// </summary>
        private void OnSyncAntennaModeChanged(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            // Ignores the event from the button being cleared, so the model gets exactly one
            // change per click, with the new mode.
            if (!rb.Checked) return;
            // The Tag strings set in InitializeComponent ("All", "Antenna1" to "Antenna4") are
            // parsed by name. Enum.Parse throws ArgumentException if a Tag is changed to something
            // that is not an AntennaModeEnum member name.
            var newAntennaMode = (AntennaModeEnum)Enum.Parse(typeof(AntennaModeEnum), (string)rb.Tag);
            PresentationModel.ChangeSyncModeAntenna(newAntennaMode, true);
        }

        /// <summary>
        /// Same flow as the sync handler, wired to the five async-mode buttons. The newly checked
        /// button's Tag is parsed and passed to ChangeAsyncModeAntenna.
        /// </summary>
        private void OnAsyncAntennaModeChanged(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (!rb.Checked) return;
            var newAntennaMode = (AntennaModeEnum)Enum.Parse(typeof(AntennaModeEnum), (string)rb.Tag);
            PresentationModel.ChangeAsyncModeAntenna(newAntennaMode, true);
        }

        /// <summary>
        /// The components container owns the tooltip, so disposing it here releases the tooltip
        /// along with the child controls that base.Dispose handles.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Creates every control, applies localized text and layout from the form's resource file,
        /// and sets up the sync and async button Tags and CheckedChanged handlers. It sets numeric
        /// limits for the trackbars and NumericUpDown boxes and loads the tooltip strings last.
        /// Layout is suspended and BeginInit is called before configuration; the matching
        /// ResumeLayout and EndInit calls run afterwards, so values such as Minimum, Maximum and
        /// Value are checked together once setup completes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AntennaSettingsView));
            this.lblAntennaModeAll = new System.Windows.Forms.Label();
            this.pnlAntennaModeAsync = new System.Windows.Forms.Panel();
            this.rbAntennaAsyncAll = new System.Windows.Forms.RadioButton();
            this.rbAntennaAsync4 = new System.Windows.Forms.RadioButton();
            this.rbAntennaAsync3 = new System.Windows.Forms.RadioButton();
            this.rbAntennaAsync2 = new System.Windows.Forms.RadioButton();
            this.rbAntennaAsync1 = new System.Windows.Forms.RadioButton();
            this.pnlAntennaModeSync = new System.Windows.Forms.Panel();
            this.rbAntennaSyncAll = new System.Windows.Forms.RadioButton();
            this.rbAntennaSync4 = new System.Windows.Forms.RadioButton();
            this.rbAntennaSync3 = new System.Windows.Forms.RadioButton();
            this.rbAntennaSync2 = new System.Windows.Forms.RadioButton();
            this.rbAntennaSync1 = new System.Windows.Forms.RadioButton();
            this.lblNo2 = new System.Windows.Forms.Label();
            this.lblNo3 = new System.Windows.Forms.Label();
            this.lblNo4 = new System.Windows.Forms.Label();
            this.lblNo1 = new System.Windows.Forms.Label();
            this.lblAntennaModeAsync = new System.Windows.Forms.Label();
            this.lblAntennaModeSync = new System.Windows.Forms.Label();
            this.lblAntennaModeAntNumber = new System.Windows.Forms.Label();
            this.pbAdvanced_SepLine_8 = new System.Windows.Forms.PictureBox();
            this.lblAntennaMode = new System.Windows.Forms.Label();
            this.lblExposureTime = new System.Windows.Forms.Label();
            this.tbExposureTime7 = new System.Windows.Forms.TextBox();
            this.tbExposureTime6 = new System.Windows.Forms.TextBox();
            this.tbExposureTime5 = new System.Windows.Forms.TextBox();
            this.tbExposureTime4 = new System.Windows.Forms.TextBox();
            this.tbExposureTime3 = new System.Windows.Forms.TextBox();
            this.tbExposureTime2 = new System.Windows.Forms.TextBox();
            this.tbExposureTime1 = new System.Windows.Forms.TextBox();
            this.tbExposureTime0 = new System.Windows.Forms.TextBox();
            this.cbAntennaMultiplex6 = new System.Windows.Forms.ComboBox();
            this.cbAntennaMultiplex7 = new System.Windows.Forms.ComboBox();
            this.cbAntennaMultiplex5 = new System.Windows.Forms.ComboBox();
            this.cbAntennaMultiplex0 = new System.Windows.Forms.ComboBox();
            this.lblAntennaNumber = new System.Windows.Forms.Label();
            this.cbAntennaMultiplex1 = new System.Windows.Forms.ComboBox();
            this.cbAntennaMultiplex3 = new System.Windows.Forms.ComboBox();
            this.cbAntennaMultiplex4 = new System.Windows.Forms.ComboBox();
            this.cbAntennaMultiplex2 = new System.Windows.Forms.ComboBox();
            this.pbAdvanced_SepLine_7 = new System.Windows.Forms.PictureBox();
            this.lblMultiplexSequence = new System.Windows.Forms.Label();
            this.pnlPortPower = new System.Windows.Forms.Panel();
            this.cbAntenna3 = new System.Windows.Forms.CheckBox();
            this.cbAntenna0 = new System.Windows.Forms.CheckBox();
            this.pnlAdvOptAntenna3 = new System.Windows.Forms.Panel();
            this.numCableLoss3 = new System.Windows.Forms.NumericUpDown();
            this.trkBarAntenna3 = new System.Windows.Forms.TrackBar();
            this.lblDb3 = new System.Windows.Forms.Label();
            this.tbPowerAntenna3 = new System.Windows.Forms.TextBox();
            this.lblDbm3 = new System.Windows.Forms.Label();
            this.lblDbi3 = new System.Windows.Forms.Label();
            this.numAntennaGain3 = new System.Windows.Forms.NumericUpDown();
            this.cbAntenna2 = new System.Windows.Forms.CheckBox();
            this.lblGain = new System.Windows.Forms.Label();
            this.pnlAdvOptAntenna2 = new System.Windows.Forms.Panel();
            this.trkBarAntenna2 = new System.Windows.Forms.TrackBar();
            this.numCableLoss2 = new System.Windows.Forms.NumericUpDown();
            this.lblDbm2 = new System.Windows.Forms.Label();
            this.tbPowerAntenna2 = new System.Windows.Forms.TextBox();
            this.lblDb2 = new System.Windows.Forms.Label();
            this.lblDbi2 = new System.Windows.Forms.Label();
            this.numAntennaGain2 = new System.Windows.Forms.NumericUpDown();
            this.cbAntenna1 = new System.Windows.Forms.CheckBox();
            this.lbLoss = new System.Windows.Forms.Label();
            this.lblPower = new System.Windows.Forms.Label();
            this.pnlAdvOptAntenna1 = new System.Windows.Forms.Panel();
            this.numCableLoss1 = new System.Windows.Forms.NumericUpDown();
            this.trkBarAntenna1 = new System.Windows.Forms.TrackBar();
            this.lblDbi1 = new System.Windows.Forms.Label();
            this.lblDbm1 = new System.Windows.Forms.Label();
            this.tbPowerAntenna1 = new System.Windows.Forms.TextBox();
            this.numAntennaGain1 = new System.Windows.Forms.NumericUpDown();
            this.lblDb1 = new System.Windows.Forms.Label();
            this.cbAntennaAllTheSame = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblTrkbarDbmLow = new System.Windows.Forms.Label();
            this.pnlAdvOptAntenna0 = new System.Windows.Forms.Panel();
            this.trkBarAntenna0 = new System.Windows.Forms.TrackBar();
            this.lblDbi0 = new System.Windows.Forms.Label();
            this.numAntennaGain0 = new System.Windows.Forms.NumericUpDown();
            this.lblDb0 = new System.Windows.Forms.Label();
            this.numCableLoss0 = new System.Windows.Forms.NumericUpDown();
            this.lblDbm0 = new System.Windows.Forms.Label();
            this.tbPowerAntenna0 = new System.Windows.Forms.TextBox();
            this.pbAdvanced_SepLine_6 = new System.Windows.Forms.PictureBox();
            this.LblPortPower = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.ttWarning_AntennaSettings = new System.Windows.Forms.ToolTip(this.components);
            this.TTipPower = "";
            this.TTipGain = "";
            this.pnlAntennaModeAsync.SuspendLayout();
            this.pnlAntennaModeSync.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_7)).BeginInit();
            this.pnlPortPower.SuspendLayout();
            this.pnlAdvOptAntenna3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCableLoss3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkBarAntenna3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAntennaGain3)).BeginInit();
            this.pnlAdvOptAntenna2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBarAntenna2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCableLoss2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAntennaGain2)).BeginInit();
            this.pnlAdvOptAntenna1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCableLoss1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkBarAntenna1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAntennaGain1)).BeginInit();
            this.pnlAdvOptAntenna0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBarAntenna0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAntennaGain0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCableLoss0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_6)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAntennaModeAll
            // 
            resources.ApplyResources(this.lblAntennaModeAll, "lblAntennaModeAll");
            this.lblAntennaModeAll.Name = "lblAntennaModeAll";
            // 
            // pnlAntennaModeAsync
            // 
            this.pnlAntennaModeAsync.Controls.Add(this.rbAntennaAsyncAll);
            this.pnlAntennaModeAsync.Controls.Add(this.rbAntennaAsync4);
            this.pnlAntennaModeAsync.Controls.Add(this.rbAntennaAsync3);
            this.pnlAntennaModeAsync.Controls.Add(this.rbAntennaAsync2);
            this.pnlAntennaModeAsync.Controls.Add(this.rbAntennaAsync1);
            resources.ApplyResources(this.pnlAntennaModeAsync, "pnlAntennaModeAsync");
            this.pnlAntennaModeAsync.Name = "pnlAntennaModeAsync";
            // 
            // rbAntennaAsyncAll
            // 
            resources.ApplyResources(this.rbAntennaAsyncAll, "rbAntennaAsyncAll");
            this.rbAntennaAsyncAll.Name = "rbAntennaAsyncAll";
            this.rbAntennaAsyncAll.Tag = "All";
            this.rbAntennaAsyncAll.UseVisualStyleBackColor = true;
            this.rbAntennaAsyncAll.CheckedChanged += new System.EventHandler(this.OnAsyncAntennaModeChanged);
            // 
            // rbAntennaAsync4
            // 
            resources.ApplyResources(this.rbAntennaAsync4, "rbAntennaAsync4");
            this.rbAntennaAsync4.Name = "rbAntennaAsync4";
            this.rbAntennaAsync4.Tag = "Antenna4";
            this.rbAntennaAsync4.UseVisualStyleBackColor = true;
            this.rbAntennaAsync4.CheckedChanged += new System.EventHandler(this.OnAsyncAntennaModeChanged);
            // 
            // rbAntennaAsync3
            // 
            resources.ApplyResources(this.rbAntennaAsync3, "rbAntennaAsync3");
            this.rbAntennaAsync3.Name = "rbAntennaAsync3";
            this.rbAntennaAsync3.Tag = "Antenna3";
            this.rbAntennaAsync3.UseVisualStyleBackColor = true;
            this.rbAntennaAsync3.CheckedChanged += new System.EventHandler(this.OnAsyncAntennaModeChanged);
            // 
            // rbAntennaAsync2
            // 
            resources.ApplyResources(this.rbAntennaAsync2, "rbAntennaAsync2");
            this.rbAntennaAsync2.Name = "rbAntennaAsync2";
            this.rbAntennaAsync2.Tag = "Antenna2";
            this.rbAntennaAsync2.UseVisualStyleBackColor = true;
            this.rbAntennaAsync2.CheckedChanged += new System.EventHandler(this.OnAsyncAntennaModeChanged);
            // 
            // rbAntennaAsync1
            // 
            resources.ApplyResources(this.rbAntennaAsync1, "rbAntennaAsync1");
            this.rbAntennaAsync1.Name = "rbAntennaAsync1";
            this.rbAntennaAsync1.Tag = "Antenna1";
            this.rbAntennaAsync1.UseVisualStyleBackColor = true;
            this.rbAntennaAsync1.CheckedChanged += new System.EventHandler(this.OnAsyncAntennaModeChanged);
            // 
            // pnlAntennaModeSync
            // 
            this.pnlAntennaModeSync.Controls.Add(this.rbAntennaSyncAll);
            this.pnlAntennaModeSync.Controls.Add(this.rbAntennaSync4);
            this.pnlAntennaModeSync.Controls.Add(this.rbAntennaSync3);
            this.pnlAntennaModeSync.Controls.Add(this.rbAntennaSync2);
            this.pnlAntennaModeSync.Controls.Add(this.rbAntennaSync1);
            resources.ApplyResources(this.pnlAntennaModeSync, "pnlAntennaModeSync");
            this.pnlAntennaModeSync.Name = "pnlAntennaModeSync";
            // 
            // rbAntennaSyncAll
            // 
            resources.ApplyResources(this.rbAntennaSyncAll, "rbAntennaSyncAll");
            this.rbAntennaSyncAll.Name = "rbAntennaSyncAll";
            this.rbAntennaSyncAll.Tag = "All";
            this.rbAntennaSyncAll.UseVisualStyleBackColor = true;
            this.rbAntennaSyncAll.CheckedChanged += new System.EventHandler(this.OnSyncAntennaModeChanged);
            // 
            // rbAntennaSync4
            // 
            resources.ApplyResources(this.rbAntennaSync4, "rbAntennaSync4");
            this.rbAntennaSync4.Name = "rbAntennaSync4";
            this.rbAntennaSync4.Tag = "Antenna4";
            this.rbAntennaSync4.UseVisualStyleBackColor = true;
            this.rbAntennaSync4.CheckedChanged += new System.EventHandler(this.OnSyncAntennaModeChanged);
            // 
            // rbAntennaSync3
            // 
            resources.ApplyResources(this.rbAntennaSync3, "rbAntennaSync3");
            this.rbAntennaSync3.Name = "rbAntennaSync3";
            this.rbAntennaSync3.Tag = "Antenna3";
            this.rbAntennaSync3.UseVisualStyleBackColor = true;
            this.rbAntennaSync3.CheckedChanged += new System.EventHandler(this.OnSyncAntennaModeChanged);
            // 
            // rbAntennaSync2
            // 
            resources.ApplyResources(this.rbAntennaSync2, "rbAntennaSync2");
            this.rbAntennaSync2.Name = "rbAntennaSync2";
            this.rbAntennaSync2.Tag = "Antenna2";
            this.rbAntennaSync2.UseVisualStyleBackColor = true;
            this.rbAntennaSync2.CheckedChanged += new System.EventHandler(this.OnSyncAntennaModeChanged);
            // 
            // rbAntennaSync1
            // 
            resources.ApplyResources(this.rbAntennaSync1, "rbAntennaSync1");
            this.rbAntennaSync1.Name = "rbAntennaSync1";
            this.rbAntennaSync1.Tag = "Antenna1";
            this.rbAntennaSync1.UseVisualStyleBackColor = true;
            this.rbAntennaSync1.CheckedChanged += new System.EventHandler(this.OnSyncAntennaModeChanged);
            // 
            // lblNo2
            // 
            resources.ApplyResources(this.lblNo2, "lblNo2");
            this.lblNo2.Name = "lblNo2";
            // 
            // lblNo3
            // 
            resources.ApplyResources(this.lblNo3, "lblNo3");
            this.lblNo3.Name = "lblNo3";
            // 
            // lblNo4
            // 
            resources.ApplyResources(this.lblNo4, "lblNo4");
            this.lblNo4.Name = "lblNo4";
            // 
            // lblNo1
            // 
            resources.ApplyResources(this.lblNo1, "lblNo1");
            this.lblNo1.Name = "lblNo1";
            // 
            // lblAntennaModeAsync
            // 
            resources.ApplyResources(this.lblAntennaModeAsync, "lblAntennaModeAsync");
            this.lblAntennaModeAsync.Name = "lblAntennaModeAsync";
            // 
            // lblAntennaModeSync
            // 
            resources.ApplyResources(this.lblAntennaModeSync, "lblAntennaModeSync");
            this.lblAntennaModeSync.Name = "lblAntennaModeSync";
            // 
            // lblAntennaModeAntNumber
            // 
            resources.ApplyResources(this.lblAntennaModeAntNumber, "lblAntennaModeAntNumber");
            this.lblAntennaModeAntNumber.Name = "lblAntennaModeAntNumber";
            // 
            // pbAdvanced_SepLine_8
            // 
            this.pbAdvanced_SepLine_8.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbAdvanced_SepLine_8, "pbAdvanced_SepLine_8");
            this.pbAdvanced_SepLine_8.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_8.Name = "pbAdvanced_SepLine_8";
            this.pbAdvanced_SepLine_8.TabStop = false;
            // 
            // lblAntennaMode
            // 
            resources.ApplyResources(this.lblAntennaMode, "lblAntennaMode");
            this.lblAntennaMode.Name = "lblAntennaMode";
            // 
            // lblExposureTime
            // 
            resources.ApplyResources(this.lblExposureTime, "lblExposureTime");
            this.lblExposureTime.Name = "lblExposureTime";
            // 
            // tbExposureTime7
            // 
            this.tbExposureTime7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbExposureTime7, "tbExposureTime7");
            this.tbExposureTime7.Name = "tbExposureTime7";
            // 
            // tbExposureTime6
            // 
            this.tbExposureTime6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbExposureTime6, "tbExposureTime6");
            this.tbExposureTime6.Name = "tbExposureTime6";
            // 
            // tbExposureTime5
            // 
            this.tbExposureTime5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbExposureTime5, "tbExposureTime5");
            this.tbExposureTime5.Name = "tbExposureTime5";
            // 
            // tbExposureTime4
            // 
            this.tbExposureTime4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbExposureTime4, "tbExposureTime4");
            this.tbExposureTime4.Name = "tbExposureTime4";
            // 
            // tbExposureTime3
            // 
            this.tbExposureTime3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbExposureTime3, "tbExposureTime3");
            this.tbExposureTime3.Name = "tbExposureTime3";
            // 
            // tbExposureTime2
            // 
            this.tbExposureTime2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbExposureTime2, "tbExposureTime2");
            this.tbExposureTime2.Name = "tbExposureTime2";
            // 
            // tbExposureTime1
            // 
            this.tbExposureTime1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbExposureTime1, "tbExposureTime1");
            this.tbExposureTime1.Name = "tbExposureTime1";
            // 
            // tbExposureTime0
            // 
            this.tbExposureTime0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbExposureTime0, "tbExposureTime0");
            this.tbExposureTime0.Name = "tbExposureTime0";
            // 
            // cbAntennaMultiplex6
            // 
            this.cbAntennaMultiplex6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAntennaMultiplex6, "cbAntennaMultiplex6");
            this.cbAntennaMultiplex6.FormattingEnabled = true;
            this.cbAntennaMultiplex6.Name = "cbAntennaMultiplex6";
            // 
            // cbAntennaMultiplex7
            // 
            this.cbAntennaMultiplex7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAntennaMultiplex7, "cbAntennaMultiplex7");
            this.cbAntennaMultiplex7.FormattingEnabled = true;
            this.cbAntennaMultiplex7.Name = "cbAntennaMultiplex7";
            // 
            // cbAntennaMultiplex5
            // 
            this.cbAntennaMultiplex5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAntennaMultiplex5, "cbAntennaMultiplex5");
            this.cbAntennaMultiplex5.FormattingEnabled = true;
            this.cbAntennaMultiplex5.Name = "cbAntennaMultiplex5";
            // 
            // cbAntennaMultiplex0
            // 
            this.cbAntennaMultiplex0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAntennaMultiplex0, "cbAntennaMultiplex0");
            this.cbAntennaMultiplex0.FormattingEnabled = true;
            this.cbAntennaMultiplex0.Name = "cbAntennaMultiplex0";
            // 
            // lblAntennaNumber
            // 
            resources.ApplyResources(this.lblAntennaNumber, "lblAntennaNumber");
            this.lblAntennaNumber.Name = "lblAntennaNumber";
            // 
            // cbAntennaMultiplex1
            // 
            this.cbAntennaMultiplex1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAntennaMultiplex1, "cbAntennaMultiplex1");
            this.cbAntennaMultiplex1.FormattingEnabled = true;
            this.cbAntennaMultiplex1.Name = "cbAntennaMultiplex1";
            // 
            // cbAntennaMultiplex3
            // 
            this.cbAntennaMultiplex3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAntennaMultiplex3, "cbAntennaMultiplex3");
            this.cbAntennaMultiplex3.FormattingEnabled = true;
            this.cbAntennaMultiplex3.Name = "cbAntennaMultiplex3";
            // 
            // cbAntennaMultiplex4
            // 
            this.cbAntennaMultiplex4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAntennaMultiplex4, "cbAntennaMultiplex4");
            this.cbAntennaMultiplex4.FormattingEnabled = true;
            this.cbAntennaMultiplex4.Name = "cbAntennaMultiplex4";
            // 
            // cbAntennaMultiplex2
            // 
            this.cbAntennaMultiplex2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAntennaMultiplex2, "cbAntennaMultiplex2");
            this.cbAntennaMultiplex2.FormattingEnabled = true;
            this.cbAntennaMultiplex2.Name = "cbAntennaMultiplex2";
            // 
            // pbAdvanced_SepLine_7
            // 
            this.pbAdvanced_SepLine_7.Image = Properties.Resources.Separator_Line;
            resources.ApplyResources(pbAdvanced_SepLine_7, "pbAdvanced_SepLine_7");
            this.pbAdvanced_SepLine_7.InitialImage = Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_7.Name = "pbAdvanced_SepLine_7";
            this.pbAdvanced_SepLine_7.TabStop = false;
            // 
            // lblMultiplexSequence
            // 
            resources.ApplyResources(this.lblMultiplexSequence, "lblMultiplexSequence");
            this.lblMultiplexSequence.Name = "lblMultiplexSequence";
            // 
            // pnlPortPower
            // 
            this.pnlPortPower.Controls.Add(this.cbAntenna3);
            this.pnlPortPower.Controls.Add(this.cbAntenna0);
            this.pnlPortPower.Controls.Add(this.pnlAdvOptAntenna3);
            this.pnlPortPower.Controls.Add(this.cbAntenna2);
            this.pnlPortPower.Controls.Add(this.lblGain);
            this.pnlPortPower.Controls.Add(this.pnlAdvOptAntenna2);
            this.pnlPortPower.Controls.Add(this.cbAntenna1);
            this.pnlPortPower.Controls.Add(this.lbLoss);
            this.pnlPortPower.Controls.Add(this.lblPower);
            this.pnlPortPower.Controls.Add(this.pnlAdvOptAntenna1);
            this.pnlPortPower.Controls.Add(this.cbAntennaAllTheSame);
            this.pnlPortPower.Controls.Add(this.label6);
            this.pnlPortPower.Controls.Add(this.lblTrkbarDbmLow);
            this.pnlPortPower.Controls.Add(this.pnlAdvOptAntenna0);
            resources.ApplyResources(this.pnlPortPower, "pnlPortPower");
            this.pnlPortPower.Name = "pnlPortPower";
            // 
            // cbAntenna3
            // 
            resources.ApplyResources(this.cbAntenna3, "cbAntenna3");
            this.cbAntenna3.Checked = true;
            this.cbAntenna3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAntenna3.Name = "cbAntenna3";
            this.cbAntenna3.UseVisualStyleBackColor = true;
            // 
            // cbAntenna0
            // 
            resources.ApplyResources(this.cbAntenna0, "cbAntenna0");
            this.cbAntenna0.Checked = true;
            this.cbAntenna0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAntenna0.Name = "cbAntenna0";
            this.cbAntenna0.UseVisualStyleBackColor = true;
            // 
            // pnlAdvOptAntenna3
            // 
            this.pnlAdvOptAntenna3.Controls.Add(this.numCableLoss3);
            this.pnlAdvOptAntenna3.Controls.Add(this.trkBarAntenna3);
            this.pnlAdvOptAntenna3.Controls.Add(this.lblDb3);
            this.pnlAdvOptAntenna3.Controls.Add(this.tbPowerAntenna3);
            this.pnlAdvOptAntenna3.Controls.Add(this.lblDbm3);
            this.pnlAdvOptAntenna3.Controls.Add(this.lblDbi3);
            this.pnlAdvOptAntenna3.Controls.Add(this.numAntennaGain3);
            resources.ApplyResources(this.pnlAdvOptAntenna3, "pnlAdvOptAntenna3");
            this.pnlAdvOptAntenna3.Name = "pnlAdvOptAntenna3";
            // 
            // numCableLoss3
            // 
            this.numCableLoss3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numCableLoss3.DecimalPlaces = 2;
            resources.ApplyResources(this.numCableLoss3, "numCableLoss3");
            this.numCableLoss3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numCableLoss3.Maximum = new decimal(new int[] {
            6375,
            0,
            0,
            131072});
            this.numCableLoss3.Name = "numCableLoss3";
            this.numCableLoss3.Value = new decimal(new int[] {
            50,
            0,
            0,
            131072});
            // 
            // trkBarAntenna3
            // 
            resources.ApplyResources(this.trkBarAntenna3, "trkBarAntenna3");
            this.trkBarAntenna3.LargeChange = 1;
            this.trkBarAntenna3.Maximum = 136;
            this.trkBarAntenna3.Minimum = 68;
            this.trkBarAntenna3.Name = "trkBarAntenna3";
            this.trkBarAntenna3.SmallChange = 25;
            this.trkBarAntenna3.Value = 100;
            // 
            // lblDb3
            // 
            resources.ApplyResources(this.lblDb3, "lblDb3");
            this.lblDb3.Name = "lblDb3";
            // 
            // tbPowerAntenna3
            // 
            this.tbPowerAntenna3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPowerAntenna3, "tbPowerAntenna3");
            this.tbPowerAntenna3.Name = "tbPowerAntenna3";
            // 
            // lblDbm3
            // 
            resources.ApplyResources(this.lblDbm3, "lblDbm3");
            this.lblDbm3.Name = "lblDbm3";
            // 
            // lblDbi3
            // 
            resources.ApplyResources(this.lblDbi3, "lblDbi3");
            this.lblDbi3.Name = "lblDbi3";
            // 
            // numAntennaGain3
            // 
            this.numAntennaGain3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numAntennaGain3.DecimalPlaces = 2;
            resources.ApplyResources(this.numAntennaGain3, "numAntennaGain3");
            this.numAntennaGain3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numAntennaGain3.Maximum = new decimal(new int[] {
            3175,
            0,
            0,
            131072});
            this.numAntennaGain3.Minimum = new decimal(new int[] {
            32,
            0,
            0,
            -2147483648});
            this.numAntennaGain3.Name = "numAntennaGain3";
            // 
            // cbAntenna2
            // 
            resources.ApplyResources(this.cbAntenna2, "cbAntenna2");
            this.cbAntenna2.Checked = true;
            this.cbAntenna2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAntenna2.Name = "cbAntenna2";
            this.cbAntenna2.UseVisualStyleBackColor = true;
            // 
            // lblGain
            // 
            resources.ApplyResources(this.lblGain, "lblGain");
            this.lblGain.Name = "lblGain";
            // 
            // pnlAdvOptAntenna2
            // 
            this.pnlAdvOptAntenna2.Controls.Add(this.trkBarAntenna2);
            this.pnlAdvOptAntenna2.Controls.Add(this.numCableLoss2);
            this.pnlAdvOptAntenna2.Controls.Add(this.lblDbm2);
            this.pnlAdvOptAntenna2.Controls.Add(this.tbPowerAntenna2);
            this.pnlAdvOptAntenna2.Controls.Add(this.lblDb2);
            this.pnlAdvOptAntenna2.Controls.Add(this.lblDbi2);
            this.pnlAdvOptAntenna2.Controls.Add(this.numAntennaGain2);
            resources.ApplyResources(this.pnlAdvOptAntenna2, "pnlAdvOptAntenna2");
            this.pnlAdvOptAntenna2.Name = "pnlAdvOptAntenna2";
            // 
            // trkBarAntenna2
            // 
            resources.ApplyResources(this.trkBarAntenna2, "trkBarAntenna2");
            this.trkBarAntenna2.LargeChange = 1;
            this.trkBarAntenna2.Maximum = 136;
            this.trkBarAntenna2.Minimum = 68;
            this.trkBarAntenna2.Name = "trkBarAntenna2";
            this.trkBarAntenna2.SmallChange = 25;
            this.trkBarAntenna2.Value = 100;
            // 
            // numCableLoss2
            // 
            this.numCableLoss2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numCableLoss2.DecimalPlaces = 2;
            resources.ApplyResources(this.numCableLoss2, "numCableLoss2");
            this.numCableLoss2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numCableLoss2.Maximum = new decimal(new int[] {
            6375,
            0,
            0,
            131072});
            this.numCableLoss2.Name = "numCableLoss2";
            this.numCableLoss2.Value = new decimal(new int[] {
            50,
            0,
            0,
            131072});
            // 
            // lblDbm2
            // 
            resources.ApplyResources(this.lblDbm2, "lblDbm2");
            this.lblDbm2.Name = "lblDbm2";
            // 
            // tbPowerAntenna2
            // 
            this.tbPowerAntenna2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPowerAntenna2, "tbPowerAntenna2");
            this.tbPowerAntenna2.Name = "tbPowerAntenna2";
            // 
            // lblDb2
            // 
            resources.ApplyResources(this.lblDb2, "lblDb2");
            this.lblDb2.Name = "lblDb2";
            // 
            // lblDbi2
            // 
            resources.ApplyResources(this.lblDbi2, "lblDbi2");
            this.lblDbi2.Name = "lblDbi2";
            // 
            // numAntennaGain2
            // 
            this.numAntennaGain2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numAntennaGain2.DecimalPlaces = 2;
            resources.ApplyResources(this.numAntennaGain2, "numAntennaGain2");
            this.numAntennaGain2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numAntennaGain2.Maximum = new decimal(new int[] {
            3175,
            0,
            0,
            131072});
            this.numAntennaGain2.Minimum = new decimal(new int[] {
            32,
            0,
            0,
            -2147483648});
            this.numAntennaGain2.Name = "numAntennaGain2";
            // 
            // cbAntenna1
            // 
            resources.ApplyResources(this.cbAntenna1, "cbAntenna1");
            this.cbAntenna1.Checked = true;
            this.cbAntenna1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAntenna1.Name = "cbAntenna1";
            this.cbAntenna1.UseVisualStyleBackColor = true;
            // 
            // lbLoss
            // 
            resources.ApplyResources(this.lbLoss, "lbLoss");
            this.lbLoss.Name = "lbLoss";
            // 
            // lblPower
            // 
            resources.ApplyResources(this.lblPower, "lblPower");
            this.lblPower.Name = "lblPower";
            // 
            // pnlAdvOptAntenna1
            // 
            this.pnlAdvOptAntenna1.Controls.Add(this.numCableLoss1);
            this.pnlAdvOptAntenna1.Controls.Add(this.trkBarAntenna1);
            this.pnlAdvOptAntenna1.Controls.Add(this.lblDbi1);
            this.pnlAdvOptAntenna1.Controls.Add(this.lblDbm1);
            this.pnlAdvOptAntenna1.Controls.Add(this.tbPowerAntenna1);
            this.pnlAdvOptAntenna1.Controls.Add(this.numAntennaGain1);
            this.pnlAdvOptAntenna1.Controls.Add(this.lblDb1);
            resources.ApplyResources(this.pnlAdvOptAntenna1, "pnlAdvOptAntenna1");
            this.pnlAdvOptAntenna1.Name = "pnlAdvOptAntenna1";
            // 
            // numCableLoss1
            // 
            this.numCableLoss1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numCableLoss1.DecimalPlaces = 2;
            resources.ApplyResources(this.numCableLoss1, "numCableLoss1");
            this.numCableLoss1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numCableLoss1.Maximum = new decimal(new int[] {
            6375,
            0,
            0,
            131072});
            this.numCableLoss1.Name = "numCableLoss1";
            this.numCableLoss1.Value = new decimal(new int[] {
            50,
            0,
            0,
            131072});
            // 
            // trkBarAntenna1
            // 
            resources.ApplyResources(this.trkBarAntenna1, "trkBarAntenna1");
            this.trkBarAntenna1.LargeChange = 1;
            this.trkBarAntenna1.Maximum = 136;
            this.trkBarAntenna1.Minimum = 68;
            this.trkBarAntenna1.Name = "trkBarAntenna1";
            this.trkBarAntenna1.SmallChange = 25;
            this.trkBarAntenna1.Value = 100;
            // 
            // lblDbi1
            // 
            resources.ApplyResources(this.lblDbi1, "lblDbi1");
            this.lblDbi1.Name = "lblDbi1";
            // 
            // lblDbm1
            // 
            resources.ApplyResources(this.lblDbm1, "lblDbm1");
            this.lblDbm1.Name = "lblDbm1";
            // 
            // tbPowerAntenna1
            // 
            this.tbPowerAntenna1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPowerAntenna1, "tbPowerAntenna1");
            this.tbPowerAntenna1.Name = "tbPowerAntenna1";
            // 
            // numAntennaGain1
            // 
            this.numAntennaGain1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numAntennaGain1.DecimalPlaces = 2;
            resources.ApplyResources(this.numAntennaGain1, "numAntennaGain1");
            this.numAntennaGain1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numAntennaGain1.Maximum = new decimal(new int[] {
            3175,
            0,
            0,
            131072});
            this.numAntennaGain1.Minimum = new decimal(new int[] {
            32,
            0,
            0,
            -2147483648});
            this.numAntennaGain1.Name = "numAntennaGain1";
            // 
            // lblDb1
            // 
            resources.ApplyResources(this.lblDb1, "lblDb1");
            this.lblDb1.Name = "lblDb1";
            // 
            // cbAntennaAllTheSame
            // 
            resources.ApplyResources(this.cbAntennaAllTheSame, "cbAntennaAllTheSame");
            this.cbAntennaAllTheSame.Name = "cbAntennaAllTheSame";
            this.cbAntennaAllTheSame.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lblTrkbarDbmLow
            // 
            resources.ApplyResources(this.lblTrkbarDbmLow, "lblTrkbarDbmLow");
            this.lblTrkbarDbmLow.Name = "lblTrkbarDbmLow";
            // 
            // pnlAdvOptAntenna0
            // 
            this.pnlAdvOptAntenna0.Controls.Add(this.trkBarAntenna0);
            this.pnlAdvOptAntenna0.Controls.Add(this.lblDbi0);
            this.pnlAdvOptAntenna0.Controls.Add(this.numAntennaGain0);
            this.pnlAdvOptAntenna0.Controls.Add(this.lblDb0);
            this.pnlAdvOptAntenna0.Controls.Add(this.numCableLoss0);
            this.pnlAdvOptAntenna0.Controls.Add(this.lblDbm0);
            this.pnlAdvOptAntenna0.Controls.Add(this.tbPowerAntenna0);
            resources.ApplyResources(this.pnlAdvOptAntenna0, "pnlAdvOptAntenna0");
            this.pnlAdvOptAntenna0.Name = "pnlAdvOptAntenna0";
            // 
            // trkBarAntenna0
            // 
            resources.ApplyResources(this.trkBarAntenna0, "trkBarAntenna0");
            this.trkBarAntenna0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trkBarAntenna0.LargeChange = 1;
            this.trkBarAntenna0.Maximum = 136;
            this.trkBarAntenna0.Minimum = 68;
            this.trkBarAntenna0.Name = "trkBarAntenna0";
            this.trkBarAntenna0.Value = 100;
            // 
            // lblDbi0
            // 
            resources.ApplyResources(this.lblDbi0, "lblDbi0");
            this.lblDbi0.Name = "lblDbi0";
            // 
            // numAntennaGain0
            // 
            this.numAntennaGain0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numAntennaGain0.DecimalPlaces = 2;
            resources.ApplyResources(this.numAntennaGain0, "numAntennaGain0");
            this.numAntennaGain0.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numAntennaGain0.Maximum = new decimal(new int[] {
            3175,
            0,
            0,
            131072});
            this.numAntennaGain0.Minimum = new decimal(new int[] {
            32,
            0,
            0,
            -2147483648});
            this.numAntennaGain0.Name = "numAntennaGain0";
            this.numAntennaGain0.Tag = "";
            // 
            // lblDb0
            // 
            resources.ApplyResources(this.lblDb0, "lblDb0");
            this.lblDb0.Name = "lblDb0";
            // 
            // numCableLoss0
            // 
            this.numCableLoss0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numCableLoss0.DecimalPlaces = 2;
            resources.ApplyResources(this.numCableLoss0, "numCableLoss0");
            this.numCableLoss0.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numCableLoss0.Maximum = new decimal(new int[] {
            6375,
            0,
            0,
            131072});
            this.numCableLoss0.Name = "numCableLoss0";
            this.numCableLoss0.Value = new decimal(new int[] {
            50,
            0,
            0,
            131072});
            // 
            // lblDbm0
            // 
            resources.ApplyResources(this.lblDbm0, "lblDbm0");
            this.lblDbm0.Name = "lblDbm0";
            // 
            // tbPowerAntenna0
            // 
            this.tbPowerAntenna0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPowerAntenna0, "tbPowerAntenna0");
            this.tbPowerAntenna0.Name = "tbPowerAntenna0";
            // 
            // pbAdvanced_SepLine_6
            // 
            this.pbAdvanced_SepLine_6.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbAdvanced_SepLine_6, "pbAdvanced_SepLine_6");
            this.pbAdvanced_SepLine_6.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_6.Name = "pbAdvanced_SepLine_6";
            this.pbAdvanced_SepLine_6.TabStop = false;
            // 
            // LblPortPower
            // 
            resources.ApplyResources(this.LblPortPower, "LblPortPower");
            this.LblPortPower.Name = "LblPortPower";
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // AntennaSettingsView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblAntennaModeAll);
            this.Controls.Add(this.pnlAntennaModeAsync);
            this.Controls.Add(this.pnlAntennaModeSync);
            this.Controls.Add(this.lblNo2);
            this.Controls.Add(this.lblNo3);
            this.Controls.Add(this.lblNo4);
            this.Controls.Add(this.lblNo1);
            this.Controls.Add(this.lblAntennaModeAsync);
            this.Controls.Add(this.lblAntennaModeSync);
            this.Controls.Add(this.lblAntennaModeAntNumber);
            this.Controls.Add(this.pbAdvanced_SepLine_8);
            this.Controls.Add(this.lblAntennaMode);
            this.Controls.Add(this.lblExposureTime);
            this.Controls.Add(this.tbExposureTime7);
            this.Controls.Add(this.tbExposureTime6);
            this.Controls.Add(this.tbExposureTime5);
            this.Controls.Add(this.tbExposureTime4);
            this.Controls.Add(this.tbExposureTime3);
            this.Controls.Add(this.tbExposureTime2);
            this.Controls.Add(this.tbExposureTime1);
            this.Controls.Add(this.tbExposureTime0);
            this.Controls.Add(this.cbAntennaMultiplex6);
            this.Controls.Add(this.cbAntennaMultiplex7);
            this.Controls.Add(this.cbAntennaMultiplex5);
            this.Controls.Add(this.cbAntennaMultiplex0);
            this.Controls.Add(this.lblAntennaNumber);
            this.Controls.Add(this.cbAntennaMultiplex1);
            this.Controls.Add(this.cbAntennaMultiplex3);
            this.Controls.Add(this.cbAntennaMultiplex4);
            this.Controls.Add(this.cbAntennaMultiplex2);
            this.Controls.Add(this.pbAdvanced_SepLine_7);
            this.Controls.Add(this.lblMultiplexSequence);
            this.Controls.Add(this.pnlPortPower);
            this.Controls.Add(this.pbAdvanced_SepLine_6);
            this.Controls.Add(this.LblPortPower);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            resources.ApplyResources(this, "$this");
            this.Name = "AntennaSettingsView";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.pnlAntennaModeAsync.ResumeLayout(false);
            this.pnlAntennaModeAsync.PerformLayout();
            this.pnlAntennaModeSync.ResumeLayout(false);
            this.pnlAntennaModeSync.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_7)).EndInit();
            this.pnlPortPower.ResumeLayout(false);
            this.pnlPortPower.PerformLayout();
            this.pnlAdvOptAntenna3.ResumeLayout(false);
            this.pnlAdvOptAntenna3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCableLoss3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkBarAntenna3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAntennaGain3)).EndInit();
            this.pnlAdvOptAntenna2.ResumeLayout(false);
            this.pnlAdvOptAntenna2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBarAntenna2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCableLoss2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAntennaGain2)).EndInit();
            this.pnlAdvOptAntenna1.ResumeLayout(false);
            this.pnlAdvOptAntenna1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCableLoss1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkBarAntenna1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAntennaGain1)).EndInit();
            this.pnlAdvOptAntenna0.ResumeLayout(false);
            this.pnlAdvOptAntenna0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBarAntenna0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAntennaGain0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCableLoss0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

            this.TTipPower = resources.GetString("TTipPower");
            this.TTipGain = resources.GetString("TTipGain");
        }

        /// <summary>
        /// Container created first in InitializeComponent and handed to the tooltip's constructor,
        /// so the tooltip is disposed through Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label lblAntennaModeAll;
        private Panel pnlAntennaModeAsync;
        private RadioButton rbAntennaAsyncAll;
        private RadioButton rbAntennaAsync4;
        private RadioButton rbAntennaAsync3;
        private RadioButton rbAntennaAsync2;
        private RadioButton rbAntennaAsync1;
        private Panel pnlAntennaModeSync;
        private RadioButton rbAntennaSyncAll;
        private RadioButton rbAntennaSync4;
        private RadioButton rbAntennaSync3;
        private RadioButton rbAntennaSync2;
        private RadioButton rbAntennaSync1;
        private Label lblNo2;
        private Label lblNo3;
        private Label lblNo4;
        private Label lblNo1;
        private Label lblAntennaModeAsync;
        private Label lblAntennaModeSync;
        private Label lblAntennaModeAntNumber;
        private PictureBox pbAdvanced_SepLine_8;
        private Label lblAntennaMode;
        private Label lblExposureTime;
        private TextBox tbExposureTime7;
        private TextBox tbExposureTime6;
        private TextBox tbExposureTime5;
        private TextBox tbExposureTime4;
        private TextBox tbExposureTime3;
        private TextBox tbExposureTime2;
        private TextBox tbExposureTime1;
        private TextBox tbExposureTime0;
        private ComboBox cbAntennaMultiplex6;
        private ComboBox cbAntennaMultiplex7;
        private ComboBox cbAntennaMultiplex5;
        private ComboBox cbAntennaMultiplex0;
        private Label lblAntennaNumber;
        private ComboBox cbAntennaMultiplex1;
        private ComboBox cbAntennaMultiplex3;
        private ComboBox cbAntennaMultiplex4;
        private ComboBox cbAntennaMultiplex2;
        private PictureBox pbAdvanced_SepLine_7;
        private Label lblMultiplexSequence;
        private Panel pnlPortPower;
        private CheckBox cbAntenna3;
        private CheckBox cbAntenna0;
        private Panel pnlAdvOptAntenna3;
        /// <summary>
        /// The designer's decimal bit arrays decode with the scale held in the fourth element. 6375
        /// with scale 2 gives a maximum of 63.75, 50 with scale 2 gives the 0.50 default, and 1
        /// with scale 1 gives the 0.1 increment.
        /// </summary>
        private NumericUpDown numCableLoss3;
        /// <summary>
        /// Range 68 to 136 in quarter dBm. LargeChange is 1 and SmallChange is 25 here, so page
        /// keys move a quarter dBm and arrow keys move 6.25 dBm.
        /// </summary>
        private TrackBar trkBarAntenna3;
        private Label lblDb3;
        private TextBox tbPowerAntenna3;
        private Label lblDbm3;
        private Label lblDbi3;
        /// <summary>
        /// Decoded from the designer's decimal arrays: maximum 3175 at scale 2 is 31.75, and
        /// minimum 32 with the sign bit set is -32.
        /// </summary>
        private NumericUpDown numAntennaGain3;
        private CheckBox cbAntenna2;
        private Label lblGain;
        private Panel pnlAdvOptAntenna2;
        private TrackBar trkBarAntenna2;
        private NumericUpDown numCableLoss2;
        private Label lblDbm2;
        private TextBox tbPowerAntenna2;
        private Label lblDb2;
        private Label lblDbi2;
        private NumericUpDown numAntennaGain2;
        private CheckBox cbAntenna1;
        private Label lbLoss;
        private Label lblPower;
        private Panel pnlAdvOptAntenna1;
        private NumericUpDown numCableLoss1;
        private TrackBar trkBarAntenna1;
        private Label lblDbi1;
        private Label lblDbm1;
        private TextBox tbPowerAntenna1;
        private NumericUpDown numAntennaGain1;
        private Label lblDb1;
        /// <summary>
        /// Bound two-way to AreAntennasSynchronized, so ticking it updates the model directly.
        /// </summary>
        private CheckBox cbAntennaAllTheSame;
        private Label label6;
        private Label lblTrkbarDbmLow;
        private Panel pnlAdvOptAntenna0;
        /// <summary>
        /// Same 68 to 136 quarter-dBm range as the other power trackbars. It also shows a hand
        /// cursor and keeps the TrackBar default SmallChange.
        /// </summary>
        private TrackBar trkBarAntenna0;
        private Label lblDbi0;
        private NumericUpDown numAntennaGain0;
        private Label lblDb0;
        private NumericUpDown numCableLoss0;
        private Label lblDbm0;
        private TextBox tbPowerAntenna0;
        private PictureBox pbAdvanced_SepLine_6;
        private Label LblPortPower;
        private HelpProvider helpProvider1;
        /// <summary>
        /// Shows the power and gain hints on lblPower and lblGain. The text is assigned in OnLoad
        /// rather than in InitializeComponent.
        /// </summary>
        private ToolTip ttWarning_AntennaSettings;
        /// <summary>
        /// Set to an empty string early in InitializeComponent and replaced by the localized string
        /// at its end. OnLoad therefore must not run before InitializeComponent completes, and the
        /// constructor guarantees that.
        /// </summary>
        private string TTipPower;
        private string TTipGain;
    }
}
