/*
 * Shows and edits a reader's transmit power through a TransmitPowerPresentationModel. The
 * constructor gives four AntennaView rows their own entries of the model's Antennas list. OnLoad
 * binds the controls to model properties, loads each antenna's enabled flag and power ratio into
 * the UHFControl diagram, rewrites the power label's bracketed text for the radio standard, and
 * then picks a layout by protocol. Later antenna edits reach the diagram through the ListChanged
 * handler. The read and set buttons open load and save dialogs built by injected factories, and
 * disposing the view also disposes the model.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Forms.DataTransfer;
using Elnovex.Uhf.UhfManager.Utility;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    /// <summary>
    /// Settings page for transmit power. It shows either four antenna rows with a reader diagram,
    /// or a default/write/current power panel for the BIS_V_007 and UHF_IOL protocols. The
    /// choice is made once, in OnLoad.
    /// </summary>
    public class TransmitPowerView : UserControl
    {
        /// <summary>
        /// Builds a new LoadOptionsView on each read click; the using block disposes it when the
        /// dialog loop ends.
        /// </summary>
        private readonly Factory<LoadOptionsView> LoadOptionsViewFactory_obj;

        /// <summary>
        /// Builds a new SaveOptionsView on each set click, disposed the same way.
        /// </summary>
        private readonly Factory<SaveOptionsView> SaveOptionsViewFactory_obj;

        /// <summary>
        /// Set once TransmitPowerView_Load has run CheckLoginLevel on the four rows, so later Load
        /// events skip it; Dispose2 resets it.
        /// </summary>
        private bool IsChecked = false;

        /// <summary>
        /// Rows for antennas 0 to 3 in order; the constructor gives each the matching Antennas
        /// entry.
        /// </summary>
        private AntennaView antennaView1;

        private AntennaView antennaView2;

        private AntennaView antennaView3;

        private AntennaView antennaView4;

        private IContainer components = null;

        /// <summary>
        /// Reader diagram whose AntennaEnable and SetMagnetFieldLength take a zero-based antenna
        /// index, 0 to 3 here.
        /// </summary>
        private SyriLin.Controls.UHFControl RFIDSystem;

        private BindingComboBox cmbMeasurementUnit;

        /// <summary>
        /// The three numerics are two-way bound to default, write-increase and current power; their
        /// limits come from the model.
        /// </summary>
        private NumericUpDown num_cnfAntRdPwrDef;

        private NumericUpDown num_cnfAntWrAtt;

        private NumericUpDown num_cnfAntRdPwr;

        private Label lbl_cnfAntRdPwr;

        private Label lbl_cnfAntRdPwrDef;

        private Label lbl_cnfAntWrAtt;

        private Label lblAntennaPower;

        private Label lblAntennaType;

        private Label lblApplicationSample;

        private Label lblCableType;

        private Label lblCurrent;

        private Label lblEnabled;

        private Label lblGain;

        private Label lblLoss;

        private Label lblMeasurementUnit;

        private Label lblPortPower;

        private Label lblWriteAddOn;

        private ElnovexButton buttonAutoSetup;

        private ElnovexButton buttonPwrRead;

        private ElnovexButton buttonPwrSet;

        private HelpProvider helpProvider1;

        /// <summary>
        /// Holds the read and set buttons, the current-power field with its caption, and the sample
        /// label.
        /// </summary>
        private Panel panel1;

        /// <summary>
        /// Assigned in the constructor and set to null by Dispose2.
        /// </summary>
        public TransmitPowerPresentationModel PresentationModel { get; private set; }

        /// <summary>
        /// InitializeComponent must run before the rows are wired, because it creates them with
        /// null models. Antennas needs at least four entries, or the indexing throws. ViewObj gives
        /// the model a reference back to this view.
        /// </summary>
        public TransmitPowerView(TransmitPowerPresentationModel presentationModel, Factory<LoadOptionsView> loadOptionsViewFactory, Factory<SaveOptionsView> saveOptionsViewFactory)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "TransmitPowerView", "TransmitPowerView", "" });
            PresentationModel = presentationModel;
            LoadOptionsViewFactory_obj = loadOptionsViewFactory;
            SaveOptionsViewFactory_obj = saveOptionsViewFactory;
            InitializeComponent();
            PresentationModel.ViewObj = this;
            antennaView1.PresentationModel = PresentationModel.Antennas[0];
            antennaView2.PresentationModel = PresentationModel.Antennas[1];
            antennaView3.PresentationModel = PresentationModel.Antennas[2];
            antennaView4.PresentationModel = PresentationModel.Antennas[3];
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "TransmitPowerView", "TransmitPowerView", "" });
        }

        protected override void OnLoad(EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "TransmitPowerView", "OnLoad", "" });
            base.OnLoad(e);
            // From here on, a property change on any antenna model updates the diagram through
            // OnAntennasChanged.
            PresentationModel.Antennas.ListChanged += OnAntennasChanged;
            // Enabled follows IsEnabled one way, because Never writes nothing back. The value
            // bindings below use OnPropertyChanged, so user edits reach the model at once.
            DataBinding.AddBinding(this, () => Enabled, PresentationModel, () => PresentationModel.IsEnabled, DataSourceUpdateMode.Never);
            DataBinding.AddBinding(cmbMeasurementUnit, () => cmbMeasurementUnit.DataSource, PresentationModel, () => PresentationModel.PowerMeasurementUnitList, DataSourceUpdateMode.Never);
            DataBinding.AddBinding(cmbMeasurementUnit, () => cmbMeasurementUnit.SelectedItem, PresentationModel, () => PresentationModel.MeasUnit_SelItem_en, DataSourceUpdateMode.OnPropertyChanged);
            DataBinding.AddBinding(num_cnfAntRdPwrDef, () => num_cnfAntRdPwrDef.Value, PresentationModel, () => PresentationModel.TX_Power_Default, DataSourceUpdateMode.OnPropertyChanged);
            // Minimum and Maximum come one way from the model and replace the designer's -10000 to
            // 10000 range.
            DataBinding.AddBinding(num_cnfAntRdPwrDef, () => num_cnfAntRdPwrDef.Minimum, PresentationModel, () => PresentationModel.TX_Power_Default_MIN, DataSourceUpdateMode.Never);
            DataBinding.AddBinding(num_cnfAntRdPwrDef, () => num_cnfAntRdPwrDef.Maximum, PresentationModel, () => PresentationModel.TX_Power_Default_MAX, DataSourceUpdateMode.Never);
            DataBinding.AddBinding(num_cnfAntWrAtt, () => num_cnfAntWrAtt.Value, PresentationModel, () => PresentationModel.TX_Power_Increase, DataSourceUpdateMode.OnPropertyChanged);
            DataBinding.AddBinding(num_cnfAntWrAtt, () => num_cnfAntWrAtt.Minimum, PresentationModel, () => PresentationModel.TX_Power_Increase_MIN, DataSourceUpdateMode.Never);
            DataBinding.AddBinding(num_cnfAntWrAtt, () => num_cnfAntWrAtt.Maximum, PresentationModel, () => PresentationModel.TX_Power_Increase_MAX, DataSourceUpdateMode.Never);
            DataBinding.AddBinding(num_cnfAntRdPwr, () => num_cnfAntRdPwr.Value, PresentationModel, () => PresentationModel.TX_Power_Current, DataSourceUpdateMode.OnPropertyChanged);
            DataBinding.AddBinding(num_cnfAntRdPwr, () => num_cnfAntRdPwr.Minimum, PresentationModel, () => PresentationModel.TX_Power_Current_MIN, DataSourceUpdateMode.Never);
            DataBinding.AddBinding(num_cnfAntRdPwr, () => num_cnfAntRdPwr.Maximum, PresentationModel, () => PresentationModel.TX_Power_Current_MAX, DataSourceUpdateMode.Never);
            // Both labels track IsBIS_U_61xx, and the protocol branch below also shows or hides
            // them directly.
            DataBinding.AddBinding(lblWriteAddOn, () => lblWriteAddOn.Visible, PresentationModel, () => PresentationModel.IsBIS_U_61xx, DataSourceUpdateMode.Never);
            DataBinding.AddBinding(lblCurrent, () => lblCurrent.Visible, PresentationModel, () => PresentationModel.IsBIS_U_61xx, DataSourceUpdateMode.Never);
            // Sets the diagram's starting state, because ListChanged reports only later changes.
            InitializeUnboundControls();
            string text = lblAntennaPower.Text;
            string text2 = "";
            int num = -1;
            int num2 = -1;
            // Finds the first "(" and the first ")" after it; num2 stays -1 if either is missing.
            // For "Antenna power (X)", num is 14 and num2 is 16.
            num = text.IndexOf("(");
            if (num > -1)
            {
                num2 = text.IndexOf(")", num + 1);
            }
            // Without version info or a bracket pair, the method stops here: the label keeps its
            // text, neither layout's Show/Hide runs, SetLanguage is not called and no Stop trace
            // is written.
            if (PresentationModel.ConfigurationService_obj.UhfVersionInfo == null || num2 < 0)
            {
                return;
            }
            // ERP is used for ETSI, EIRP for FCC. Any other
            // standard leaves text2 empty, and the label is then blanked.
            if (PresentationModel.ConfigurationService_obj.UhfVersionInfo.ComStandard == ENum_ComStandards.ETSI)
            {
                // Keeps the text through "(" and from ")" onward, so "Antenna power (X)" becomes
                // "Antenna power (ERP)".
                text2 = text.Substring(0, num + 1) + "ERP" + text.Substring(num2, text.Length - num2);
            }
            if (PresentationModel.ConfigurationService_obj.UhfVersionInfo.ComStandard == ENum_ComStandards.FCC)
            {
                text2 = text.Substring(0, num + 1) + "EIRP" + text.Substring(num2, text.Length - num2);
            }
            lblAntennaPower.Text = text2;
            // Each control is shown or hidden explicitly, so that only one of the two layouts is
            // visible.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007 || Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                antennaView1.Hide();
                antennaView2.Hide();
                antennaView3.Hide();
                antennaView4.Hide();
                lblEnabled.Hide();
                lblAntennaType.Hide();
                lblGain.Hide();
                lblPortPower.Hide();
                lblAntennaPower.Hide();
                lblCableType.Hide();
                lblLoss.Hide();
                lblWriteAddOn.Hide();
                lblCurrent.Hide();
                RFIDSystem.Hide();
                lblApplicationSample.Hide();
                num_cnfAntRdPwrDef.Show();
                num_cnfAntWrAtt.Show();
                num_cnfAntRdPwr.Show();
                buttonPwrSet.Show();
                buttonPwrRead.Show();
                // The IO-Link head gets read and set but no auto-setup. Only BIS V shows the
                // auto-setup button.
                if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
                {
                    buttonAutoSetup.Hide();
                }
                else
                {
                    buttonAutoSetup.Show();
                }
                panel1.Show();
                lbl_cnfAntRdPwrDef.Show();
                lbl_cnfAntWrAtt.Show();
                lbl_cnfAntRdPwr.Show();
            }
            else
            {
                antennaView1.Show();
                antennaView2.Show();
                antennaView3.Show();
                antennaView4.Show();
                lblEnabled.Show();
                lblAntennaType.Show();
                lblGain.Show();
                lblPortPower.Show();
                lblAntennaPower.Show();
                lblCableType.Show();
                lblLoss.Show();
                lblWriteAddOn.Show();
                lblCurrent.Show();
                RFIDSystem.Show();
                lblApplicationSample.Show();
                num_cnfAntRdPwrDef.Hide();
                num_cnfAntWrAtt.Hide();
                num_cnfAntRdPwr.Hide();
                buttonPwrSet.Hide();
                buttonPwrRead.Hide();
                buttonAutoSetup.Hide();
                panel1.Hide();
                lbl_cnfAntRdPwrDef.Hide();
                lbl_cnfAntWrAtt.Hide();
                lbl_cnfAntRdPwr.Hide();
            }
            // Passes the UI culture name, such as "de-DE", to the model. This runs only when the
            // early return above was not taken.
            PresentationModel.SetLanguage(CultureInfo.CurrentUICulture.ToString());
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "TransmitPowerView", "OnLoad", "" });
        }

        private void InitializeUnboundControls()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "TransmitPowerView", "InitializeUnboundControls", "" });
            // Fixed at four, one pass per antenna row and diagram index.
            for (int i = 0; i < 4; i++)
            {
                RFIDSystem.AntennaEnable(i, PresentationModel.Antennas[i].IsEnabled);
                SetMagnetFieldLength(i, PresentationModel.Antennas[i].Def_AntPower_InDBm, PresentationModel.Antennas[i].AntennaType.MaxAntennaPower);
            }
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "TransmitPowerView", "InitializeUnboundControls", "" });
        }

        private void OnAntennasChanged(object sender, ListChangedEventArgs e)
        {
            try
            {
                // Only property changes on an existing item matter; adds, removes and resets are
                // ignored. Any exception, such as from a null PropertyDescriptor, is logged as a
                // warning and not rethrown.
                if (e.ListChangedType == ListChangedType.ItemChanged)
                {
                    AntennaPresentationModel model = PresentationModel.Antennas[e.NewIndex];
                    // Compares names taken from property expressions, so renaming IsEnabled or
                    // Def_AntPower_InDBm keeps these checks matching.
                    if (e.PropertyDescriptor.Name == ReflectionHelper.PropertyOf(() => model.IsEnabled).Name)
                    {
                        RFIDSystem.AntennaEnable(e.NewIndex, model.IsEnabled);
                    }
                    if (e.PropertyDescriptor.Name == ReflectionHelper.PropertyOf(() => model.Def_AntPower_InDBm).Name)
                    {
                        SetMagnetFieldLength(e.NewIndex, model.Def_AntPower_InDBm, model.AntennaType.MaxAntennaPower);
                    }
                }
            }
            catch (Exception value)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "TransmitPowerView", "OnAntennasChanged", "", value.Message });
            }
        }

        /// <summary>
        /// Scales port power to a percentage of the antenna type's maximum. For example, 20 over 30
        /// gives 66.67, which Convert.ToInt32 rounds to 67. A zero maximum leaves the diagram
        /// unchanged rather than passing an infinite ratio to Convert.ToInt32, which would throw.
        /// Results outside 0 to 100 are passed on as they are.
        /// </summary>
        private void SetMagnetFieldLength(int antennaNumber, double portPower, double MaxAntennaPower)
        {
            if (MaxAntennaPower != 0.0)
            {
                double num = portPower / MaxAntennaPower * 100.0;
                RFIDSystem.SetMagnetFieldLength(antennaNumber, Convert.ToInt32(num));
            }
        }

        /// <summary>
        /// Runs on every Dispose call, whatever the value of disposing. It disposes the model,
        /// drops the reference and clears IsChecked.
        /// </summary>
        private void Dispose2(bool disposing)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "TransmitPowerView", "Dispose2", "" });
            PresentationModel.Dispose();
            PresentationModel = null;
            IsChecked = false;
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "TransmitPowerView", "Dispose2", "" });
        }

        /// <summary>
        /// For BIS_V_007 and UHF_IOL, Set_Current_TXPower runs first, and the model becomes the
        /// dialog's only parameter set. For other protocols, the dialog opens without any set being
        /// passed. The dialog reopens for as long as it closes with Retry.
        /// </summary>
        private void buttonPwrSet_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "TransmitPowerView", "buttonPwrSet_Click", "" });
            using (SaveOptionsView saveOptionsView = SaveOptionsViewFactory_obj.Create())
            {
                if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007 || Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
                {
                    PresentationModel.Set_Current_TXPower();
                    saveOptionsView.SetParameterSets(new ParameterSet[1] { PresentationModel });
                }
                while (saveOptionsView.ShowDialog() == DialogResult.Retry)
                {
                }
            }
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "TransmitPowerView", "buttonPwrSet_Click", "" });
        }

        /// <summary>
        /// Mirrors the set handler but opens the load dialog, again calling Set_Current_TXPower
        /// first for BIS_V_007 and UHF_IOL and looping while the dialog returns Retry.
        /// </summary>
        private void buttonPwrRead_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "TransmitPowerView", "buttonPwrRead_Click", "" });
            using (LoadOptionsView loadOptionsView = LoadOptionsViewFactory_obj.Create())
            {
                if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007 || Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
                {
                    PresentationModel.Set_Current_TXPower();
                    loadOptionsView.SetParameterSets(new ParameterSet[1] { PresentationModel });
                }
                while (loadOptionsView.ShowDialog() == DialogResult.Retry)
                {
                }
            }
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "TransmitPowerView", "buttonPwrRead_Click", "" });
        }

        /// <summary>
        /// Hands autosetup to the model; OnLoad shows this button only under BIS_V_007.
        /// </summary>
        private void buttonAutoSetup_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "TransmitPowerView", "buttonAutoSetup_Click", "" });
            PresentationModel.StartAutosetup_Proc();
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "TransmitPowerView", "buttonAutoSetup_Click", "" });
        }

        /// <summary>
        /// Wired to Load in InitializeComponent; IsChecked limits the login-level check to once per
        /// view until disposal.
        /// </summary>
        private void TransmitPowerView_Load(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "TransmitPowerView", "TransmitPowerView_Load", "" });
            if (!IsChecked)
            {
                antennaView1.CheckLoginLevel();
                antennaView2.CheckLoginLevel();
                antennaView3.CheckLoginLevel();
                antennaView4.CheckLoginLevel();
                IsChecked = true;
            }
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "TransmitPowerView", "TransmitPowerView_Load", "" });
        }

        /// <summary>
        /// Disposes the designer components only when disposing is true, then releases the model
        /// through Dispose2, then lets the base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            Dispose2(disposing);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most text, position and help settings come from the resources. The three numerics get
        /// two decimals, a step of 0.25 and a range of -10000 to 10000, which the OnLoad bindings
        /// then replace with the model's limits. The antenna rows start with null models, which the
        /// constructor fills in after this returns.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransmitPowerView));
            this.RFIDSystem = new SyriLin.Controls.UHFControl();
            this.lblMeasurementUnit = new System.Windows.Forms.Label();
            this.cmbMeasurementUnit = new Elnovex.Uhf.UhfManager.Controls.BindingComboBox();
            this.lblEnabled = new System.Windows.Forms.Label();
            this.lblAntennaType = new System.Windows.Forms.Label();
            this.lblGain = new System.Windows.Forms.Label();
            this.lblPortPower = new System.Windows.Forms.Label();
            this.lblAntennaPower = new System.Windows.Forms.Label();
            this.lblCableType = new System.Windows.Forms.Label();
            this.lblLoss = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.num_cnfAntRdPwrDef = new System.Windows.Forms.NumericUpDown();
            this.num_cnfAntWrAtt = new System.Windows.Forms.NumericUpDown();
            this.lbl_cnfAntRdPwrDef = new System.Windows.Forms.Label();
            this.lbl_cnfAntWrAtt = new System.Windows.Forms.Label();
            this.lblApplicationSample = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonPwrRead = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
            this.buttonPwrSet = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
            this.lbl_cnfAntRdPwr = new System.Windows.Forms.Label();
            this.num_cnfAntRdPwr = new System.Windows.Forms.NumericUpDown();
            this.buttonAutoSetup = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
            this.lblWriteAddOn = new System.Windows.Forms.Label();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.antennaView4 = new AntennaView();
            this.antennaView3 = new AntennaView();
            this.antennaView2 = new AntennaView();
            this.antennaView1 = new AntennaView();
            ((System.ComponentModel.ISupportInitialize)(this.num_cnfAntRdPwrDef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_cnfAntWrAtt)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_cnfAntRdPwr)).BeginInit();
            this.SuspendLayout();
            // 
            // RFIDSystem
            // 
            this.RFIDSystem.Application = SyriLin.Controls.Enumerations.Layout.Gate;
            this.RFIDSystem.BackColor = System.Drawing.Color.White;
            this.RFIDSystem.CableColor = System.Drawing.Color.FromArgb(64, 64, 64);
            resources.ApplyResources(this.RFIDSystem, "RFIDSystem");
            this.RFIDSystem.Name = "RFIDSystem";
            this.helpProvider1.SetShowHelp(this.RFIDSystem, ((bool)(resources.GetObject("RFIDSystem.ShowHelp"))));
            // 
            // lblMeasurementUnit
            // 
            resources.ApplyResources(this.lblMeasurementUnit, "lblMeasurementUnit");
            this.lblMeasurementUnit.Name = "lblMeasurementUnit";
            this.helpProvider1.SetShowHelp(this.lblMeasurementUnit, ((bool)(resources.GetObject("lblMeasurementUnit.ShowHelp"))));
            // 
            // cmbMeasurementUnit
            // 
            resources.ApplyResources(this.cmbMeasurementUnit, "cmbMeasurementUnit");
            this.cmbMeasurementUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMeasurementUnit.FormattingEnabled = true;
            this.cmbMeasurementUnit.Name = "cmbMeasurementUnit";
            this.helpProvider1.SetShowHelp(this.cmbMeasurementUnit, ((bool)(resources.GetObject("cmbMeasurementUnit.ShowHelp"))));
            // 
            // lblEnabled
            // 
            resources.ApplyResources(this.lblEnabled, "lblEnabled");
            this.lblEnabled.Name = "lblEnabled";
            this.helpProvider1.SetShowHelp(this.lblEnabled, ((bool)(resources.GetObject("lblEnabled.ShowHelp"))));
            // 
            // lblAntennaType
            // 
            resources.ApplyResources(this.lblAntennaType, "lblAntennaType");
            this.lblAntennaType.Name = "lblAntennaType";
            this.helpProvider1.SetShowHelp(this.lblAntennaType, ((bool)(resources.GetObject("lblAntennaType.ShowHelp"))));
            // 
            // lblGain
            // 
            resources.ApplyResources(this.lblGain, "lblGain");
            this.lblGain.Name = "lblGain";
            this.helpProvider1.SetShowHelp(this.lblGain, ((bool)(resources.GetObject("lblGain.ShowHelp"))));
            // 
            // lblPortPower
            // 
            resources.ApplyResources(this.lblPortPower, "lblPortPower");
            this.lblPortPower.Name = "lblPortPower";
            this.helpProvider1.SetShowHelp(this.lblPortPower, ((bool)(resources.GetObject("lblPortPower.ShowHelp"))));
            // 
            // lblAntennaPower
            // 
            resources.ApplyResources(this.lblAntennaPower, "lblAntennaPower");
            this.lblAntennaPower.Name = "lblAntennaPower";
            this.helpProvider1.SetShowHelp(this.lblAntennaPower, ((bool)(resources.GetObject("lblAntennaPower.ShowHelp"))));
            // 
            // lblCableType
            // 
            resources.ApplyResources(this.lblCableType, "lblCableType");
            this.lblCableType.Name = "lblCableType";
            this.helpProvider1.SetShowHelp(this.lblCableType, ((bool)(resources.GetObject("lblCableType.ShowHelp"))));
            // 
            // lblLoss
            // 
            resources.ApplyResources(this.lblLoss, "lblLoss");
            this.lblLoss.Name = "lblLoss";
            this.helpProvider1.SetShowHelp(this.lblLoss, ((bool)(resources.GetObject("lblLoss.ShowHelp"))));
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // num_cnfAntRdPwrDef
            // 
            this.num_cnfAntRdPwrDef.DecimalPlaces = 2;
            this.num_cnfAntRdPwrDef.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            resources.ApplyResources(this.num_cnfAntRdPwrDef, "num_cnfAntRdPwrDef");
            this.num_cnfAntRdPwrDef.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.num_cnfAntRdPwrDef.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.num_cnfAntRdPwrDef.Name = "num_cnfAntRdPwrDef";
            this.helpProvider1.SetShowHelp(this.num_cnfAntRdPwrDef, ((bool)(resources.GetObject("num_cnfAntRdPwrDef.ShowHelp"))));
            // 
            // num_cnfAntWrAtt
            // 
            this.num_cnfAntWrAtt.DecimalPlaces = 2;
            this.num_cnfAntWrAtt.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            resources.ApplyResources(this.num_cnfAntWrAtt, "num_cnfAntWrAtt");
            this.num_cnfAntWrAtt.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.num_cnfAntWrAtt.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.num_cnfAntWrAtt.Name = "num_cnfAntWrAtt";
            this.helpProvider1.SetShowHelp(this.num_cnfAntWrAtt, ((bool)(resources.GetObject("num_cnfAntWrAtt.ShowHelp"))));
            // 
            // lbl_cnfAntRdPwrDef
            // 
            resources.ApplyResources(this.lbl_cnfAntRdPwrDef, "lbl_cnfAntRdPwrDef");
            this.lbl_cnfAntRdPwrDef.Name = "lbl_cnfAntRdPwrDef";
            this.helpProvider1.SetShowHelp(this.lbl_cnfAntRdPwrDef, ((bool)(resources.GetObject("lbl_cnfAntRdPwrDef.ShowHelp"))));
            // 
            // lbl_cnfAntWrAtt
            // 
            resources.ApplyResources(this.lbl_cnfAntWrAtt, "lbl_cnfAntWrAtt");
            this.lbl_cnfAntWrAtt.Name = "lbl_cnfAntWrAtt";
            this.helpProvider1.SetShowHelp(this.lbl_cnfAntWrAtt, ((bool)(resources.GetObject("lbl_cnfAntWrAtt.ShowHelp"))));
            // 
            // lblApplicationSample
            // 
            this.lblApplicationSample.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblApplicationSample, "lblApplicationSample");
            this.lblApplicationSample.Name = "lblApplicationSample";
            this.helpProvider1.SetShowHelp(this.lblApplicationSample, ((bool)(resources.GetObject("lblApplicationSample.ShowHelp"))));
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.buttonPwrRead);
            this.panel1.Controls.Add(this.buttonPwrSet);
            this.panel1.Controls.Add(this.lbl_cnfAntRdPwr);
            this.panel1.Controls.Add(this.num_cnfAntRdPwr);
            this.panel1.Controls.Add(this.lblApplicationSample);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider1.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            // 
            // buttonPwrRead
            // 
            this.buttonPwrRead.BackColor = System.Drawing.Color.White;
            this.buttonPwrRead.BaseColor = System.Drawing.Color.White;
            this.buttonPwrRead.ButtonColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonPwrRead, "buttonPwrRead");
            this.buttonPwrRead.CornerRadius = 4;
            this.buttonPwrRead.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonPwrRead.ForeColor = System.Drawing.Color.Black;
            this.buttonPwrRead.GlowColor = System.Drawing.Color.LightGreen;
            this.buttonPwrRead.IsGlow = true;
            this.buttonPwrRead.Name = "buttonPwrRead";
            this.helpProvider1.SetShowHelp(this.buttonPwrRead, ((bool)(resources.GetObject("buttonPwrRead.ShowHelp"))));
            this.buttonPwrRead.Click += new System.EventHandler(this.buttonPwrRead_Click);
            // 
            // buttonPwrSet
            // 
            this.buttonPwrSet.BackColor = System.Drawing.Color.White;
            this.buttonPwrSet.BaseColor = System.Drawing.Color.White;
            this.buttonPwrSet.ButtonColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonPwrSet, "buttonPwrSet");
            this.buttonPwrSet.CornerRadius = 4;
            this.buttonPwrSet.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonPwrSet.ForeColor = System.Drawing.Color.Black;
            this.buttonPwrSet.GlowColor = System.Drawing.Color.LightGreen;
            this.buttonPwrSet.IsGlow = true;
            this.buttonPwrSet.Name = "buttonPwrSet";
            this.helpProvider1.SetShowHelp(this.buttonPwrSet, ((bool)(resources.GetObject("buttonPwrSet.ShowHelp"))));
            this.buttonPwrSet.Click += new System.EventHandler(this.buttonPwrSet_Click);
            // 
            // lbl_cnfAntRdPwr
            // 
            resources.ApplyResources(this.lbl_cnfAntRdPwr, "lbl_cnfAntRdPwr");
            this.lbl_cnfAntRdPwr.Name = "lbl_cnfAntRdPwr";
            this.helpProvider1.SetShowHelp(this.lbl_cnfAntRdPwr, ((bool)(resources.GetObject("lbl_cnfAntRdPwr.ShowHelp"))));
            // 
            // num_cnfAntRdPwr
            // 
            this.num_cnfAntRdPwr.DecimalPlaces = 2;
            this.num_cnfAntRdPwr.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            resources.ApplyResources(this.num_cnfAntRdPwr, "num_cnfAntRdPwr");
            this.num_cnfAntRdPwr.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.num_cnfAntRdPwr.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.num_cnfAntRdPwr.Name = "num_cnfAntRdPwr";
            this.helpProvider1.SetShowHelp(this.num_cnfAntRdPwr, ((bool)(resources.GetObject("num_cnfAntRdPwr.ShowHelp"))));
            // 
            // buttonAutoSetup
            // 
            this.buttonAutoSetup.BackColor = System.Drawing.Color.White;
            this.buttonAutoSetup.BaseColor = System.Drawing.Color.White;
            this.buttonAutoSetup.ButtonColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonAutoSetup, "buttonAutoSetup");
            this.buttonAutoSetup.CornerRadius = 4;
            this.buttonAutoSetup.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonAutoSetup.ForeColor = System.Drawing.Color.Black;
            this.buttonAutoSetup.GlowColor = System.Drawing.Color.LightGreen;
            this.buttonAutoSetup.IsGlow = true;
            this.buttonAutoSetup.Name = "buttonAutoSetup";
            this.helpProvider1.SetShowHelp(this.buttonAutoSetup, ((bool)(resources.GetObject("buttonAutoSetup.ShowHelp"))));
            this.buttonAutoSetup.Click += new System.EventHandler(this.buttonAutoSetup_Click);
            // 
            // lblWriteAddOn
            // 
            resources.ApplyResources(this.lblWriteAddOn, "lblWriteAddOn");
            this.lblWriteAddOn.Name = "lblWriteAddOn";
            this.helpProvider1.SetShowHelp(this.lblWriteAddOn, ((bool)(resources.GetObject("lblWriteAddOn.ShowHelp"))));
            // 
            // lblCurrent
            // 
            resources.ApplyResources(this.lblCurrent, "lblCurrent");
            this.lblCurrent.Name = "lblCurrent";
            this.helpProvider1.SetShowHelp(this.lblCurrent, ((bool)(resources.GetObject("lblCurrent.ShowHelp"))));
            // 
            // antennaView4
            // 
            resources.ApplyResources(this.antennaView4, "antennaView4");
            this.antennaView4.Name = "antennaView4";
            this.antennaView4.PresentationModel = null;
            this.helpProvider1.SetShowHelp(this.antennaView4, ((bool)(resources.GetObject("antennaView4.ShowHelp"))));
            // 
            // antennaView3
            // 
            resources.ApplyResources(this.antennaView3, "antennaView3");
            this.antennaView3.Name = "antennaView3";
            this.antennaView3.PresentationModel = null;
            this.helpProvider1.SetShowHelp(this.antennaView3, ((bool)(resources.GetObject("antennaView3.ShowHelp"))));
            // 
            // antennaView2
            // 
            resources.ApplyResources(this.antennaView2, "antennaView2");
            this.antennaView2.Name = "antennaView2";
            this.antennaView2.PresentationModel = null;
            this.helpProvider1.SetShowHelp(this.antennaView2, ((bool)(resources.GetObject("antennaView2.ShowHelp"))));
            // 
            // antennaView1
            // 
            resources.ApplyResources(this.antennaView1, "antennaView1");
            this.antennaView1.Name = "antennaView1";
            this.antennaView1.PresentationModel = null;
            this.helpProvider1.SetShowHelp(this.antennaView1, ((bool)(resources.GetObject("antennaView1.ShowHelp"))));
            // 
            // TransmitPowerView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblCurrent);
            this.Controls.Add(this.lblWriteAddOn);
            this.Controls.Add(this.buttonAutoSetup);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbl_cnfAntWrAtt);
            this.Controls.Add(this.lbl_cnfAntRdPwrDef);
            this.Controls.Add(this.num_cnfAntRdPwrDef);
            this.Controls.Add(this.num_cnfAntWrAtt);
            this.Controls.Add(this.lblLoss);
            this.Controls.Add(this.lblCableType);
            this.Controls.Add(this.lblAntennaPower);
            this.Controls.Add(this.lblPortPower);
            this.Controls.Add(this.lblGain);
            this.Controls.Add(this.lblAntennaType);
            this.Controls.Add(this.lblEnabled);
            this.Controls.Add(this.antennaView4);
            this.Controls.Add(this.antennaView3);
            this.Controls.Add(this.antennaView2);
            this.Controls.Add(this.antennaView1);
            this.Controls.Add(this.cmbMeasurementUnit);
            this.Controls.Add(this.lblMeasurementUnit);
            this.Controls.Add(this.RFIDSystem);
            resources.ApplyResources(this, "$this");
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "TransmitPowerView";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.TransmitPowerView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.num_cnfAntRdPwrDef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_cnfAntWrAtt)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_cnfAntRdPwr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
