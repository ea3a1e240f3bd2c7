/*
 * Shows the read/write option settings of a ReadWritePresentationModel, and chooses which controls
 * are visible and editable from the active protocol type and, for one protocol, the login level.
 * The constructor builds two control groups once InitializeComponent has created the controls.
 * OnLoad fills the combo lists, binds each control to a model property, and then applies the
 * per-protocol layout. The filtering radio buttons only receive values from the model; user
 * choices reach it through OnFilteringChanged, which calls SetFiltering. Disposing the control
 * also disposes the model and clears the PresentationModel reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Utility;
using Elnovex.Uhf.Driver.Parameters.Normal;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public class ReadWriteView : UserControl
    {
        /// <summary>
        /// Controls that are shown only for the BIS_U_61xx_007 protocol; OnLoad hides them for the
        /// other protocol types.
        /// </summary>
        private Control[] CtrlObjects_BIS_U_61xx_only;
        /// <summary>
        /// Controls that are shown only for UHF_Legacy; OnLoad hides them for the other protocol
        /// types.
        /// </summary>
        private Control[] CtrlObjects_UHF_only;

        private IContainer components;
        private Label lblLengthEPC;
        private Label lblLengthUserData;
        private Label lblStartAddress;
        private BindingComboBox cbEPCFormat;
        private NumericUpDown numLengthUserData;
        private Label lblUserData;
        private PictureBox pbOptions_SepLine_5;
        private NumericUpDown numStartAddress;
        private HelpProvider helpProvider1;
        private Label lblTidLength;
        private Label lblFiltering;
        private PictureBox pictureBox1;
        private RadioButton rdFilteringOff;
        private RadioButton rdFilteringOn;
        private BindingComboBox cbTidLength;
        private Label lbAsyncFiltering;
        private NumericUpDown numDefNumOfReadsIn;
        private Label lbDefNumOfReadsIn;
        private NumericUpDown numDefNumOfReadsOut;
        private Label lbDefNumOfReadsOut;
        private NumericUpDown numericDefWaitTime;
        private Label lbDefWaitTime;
        private Label lbFormattedTagData;
        private PictureBox pictureBox2;
        private NumericUpDown numericAsyncScanTime;
        private Label lbAsyncScanTime;
        private Label lbAsyncScanTimeUnit;
        private TextBox tbDefTagDataFormat;
        private Label lbDefTagDataFormat;
        private TextBox tbPrefix;
        private Label lbPrefix;
        private TextBox tbSuffix;
        private Label lbSuffix;
        private BindingComboBox cbTidLength_words;
        private Label lblTidLength_words;
        private PictureBox pBox_TID_warn;

        /// <summary>
        /// The model is stored before InitializeComponent, and both control arrays are built after
        /// it. Built any earlier, the arrays would hold null entries, because the control fields
        /// are assigned inside InitializeComponent.
        /// </summary>
        public ReadWriteView(ReadWritePresentationModel presentationModel)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new[] { "ReadWriteView", "ReadWriteView", "" });

            PresentationModel = presentationModel;

            InitializeComponent();

            if (CtrlObjects_BIS_U_61xx_only == null)
            {
                CtrlObjects_BIS_U_61xx_only = new Control[]
                {
                    lbAsyncFiltering, lbDefNumOfReadsIn, numDefNumOfReadsIn, lbDefNumOfReadsOut, numDefNumOfReadsOut, lbDefWaitTime, numericDefWaitTime, lbAsyncScanTime, numericAsyncScanTime, lbAsyncScanTimeUnit, 
                    lbFormattedTagData, pictureBox2, lbDefTagDataFormat, tbDefTagDataFormat, lbPrefix, tbPrefix, lbSuffix, tbSuffix
                };
            }

            CtrlObjects_UHF_only = new Control[]
            {
                lblStartAddress, numStartAddress, lblLengthUserData, numLengthUserData, 
                lblFiltering, rdFilteringOn, rdFilteringOff
            };

            Program.TraceMessDateTime(TraceEventType.Stop, new[] { "ReadWriteView", "ReadWriteView", "" });
        }

        /// <summary>
        /// Releases the designer components only when disposing is true, then always calls
        /// Dispose2, whatever the flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Dispose additional objects
            Dispose2(disposing);

            base.Dispose(disposing);
        }

        #region Private

        /// <summary>
        /// Disposes the presentation model and sets the property to null, so code that reads
        /// PresentationModel after disposal gets null.
        /// </summary>
        private void Dispose2(bool disposing)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new[] { "ReadWriteView", "Dispose2", "" });

            PresentationModel.Dispose();
            PresentationModel = null;

            Program.TraceMessDateTime(TraceEventType.Stop, new[] { "ReadWriteView", "Dispose2", "" });
        }

        #endregion


        #region Properties

        /// <summary>
        /// Set by the constructor and cleared by Dispose2; OnLoad and OnFilteringChanged both
        /// depend on it being non-null.
        /// </summary>
        public ReadWritePresentationModel PresentationModel { get; private set; }

        #endregion
        #region Methods

        #region Overrides

        /// <summary>
        /// base.OnLoad runs first, then the combo sources, then the bindings, then the visibility
        /// rules, in that order.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new[] { "ReadWriteView", "OnLoad", "" });

            base.OnLoad(e);

            // The list sources are set before the SelectedItem bindings below, so each bound value
            // has a matching item to select.
            cbTidLength.DataSource = PresentationModel.TidLengths;
            cbTidLength_words.DataSource = PresentationModel.TidLengths_words;
            // The two items the designer adds from resources are replaced once DataSource is set
            // here.
            cbEPCFormat.DataSource = PresentationModel.EpcTypes;
            // Both radio buttons share OnFilteringChanged, which casts Tag to bool, so each Tag
            // must hold a bool before a CheckedChanged event fires.
            rdFilteringOn.Tag = true;
            rdFilteringOff.Tag = false;

            // Binds the Text of the start address rather than its Value, so the string entered is
            // converted to the model's decimal as typed.
            numStartAddress.AddBinding<string, decimal>(() => numStartAddress.Text, PresentationModel,
                () => PresentationModel.StartAddress, DataSourceUpdateMode.OnPropertyChanged);
            numLengthUserData.AddBinding<decimal, decimal>(() => numLengthUserData.Value, PresentationModel,
                () => PresentationModel.UserDataLength, DataSourceUpdateMode.OnPropertyChanged);
            cbTidLength.AddBinding<object, int>(() => cbTidLength.SelectedItem, PresentationModel,
                () => PresentationModel.SelectedTidLength, DataSourceUpdateMode.OnPropertyChanged);
            cbTidLength_words.AddBinding<object, int>(() => cbTidLength_words.SelectedItem, PresentationModel,
                () => PresentationModel.SelectedTidLength_words, DataSourceUpdateMode.OnPropertyChanged);
            cbEPCFormat.AddBinding<object, EpcTypeEnum>(() => cbEPCFormat.SelectedItem, PresentationModel,
                () => PresentationModel.SelectedEpcType, DataSourceUpdateMode.OnPropertyChanged);
            // With DataSourceUpdateMode.Never, the model only drives the Checked state of the
            // radio buttons. Changes made by the user go through OnFilteringChanged instead.
            rdFilteringOff.AddBinding<bool, bool>(() => rdFilteringOff.Checked, PresentationModel,
                () => PresentationModel.IsFilteringOff, DataSourceUpdateMode.Never);
            rdFilteringOn.AddBinding<bool, bool>(() => rdFilteringOn.Checked, PresentationModel,
                () => PresentationModel.IsFilteringOn, DataSourceUpdateMode.Never);

            numDefNumOfReadsIn.AddBinding<decimal, decimal>(() => numDefNumOfReadsIn.Value, PresentationModel,
                () => PresentationModel.DefNumOfReads_BIS_U61xx, DataSourceUpdateMode.OnPropertyChanged);
            numDefNumOfReadsOut.AddBinding<decimal, decimal>(() => numDefNumOfReadsOut.Value, PresentationModel,
                () => PresentationModel.DefNumOfNoReads_BIS_U61xx, DataSourceUpdateMode.OnPropertyChanged);
            numericDefWaitTime.AddBinding<decimal, decimal>(() => numericDefWaitTime.Value, PresentationModel,
                () => PresentationModel.DefWaitTime_BIS_U61xx, DataSourceUpdateMode.OnPropertyChanged);
            numericAsyncScanTime.AddBinding<decimal, decimal>(() => numericAsyncScanTime.Value, PresentationModel,
                () => PresentationModel.AsyncScanTime_BIS_U61xx, DataSourceUpdateMode.OnPropertyChanged);

            tbDefTagDataFormat.AddBinding<string, string>(() => tbDefTagDataFormat.Text, PresentationModel, () => PresentationModel.DefTagDataFormat_BIS_U61xx, DataSourceUpdateMode.OnPropertyChanged);
            tbPrefix.AddBinding<string, string>(() => tbPrefix.Text, PresentationModel, () => PresentationModel.DefPrefix_BIS_U61xx, DataSourceUpdateMode.OnPropertyChanged);
            tbSuffix.AddBinding<string, string>(() => tbSuffix.Text, PresentationModel, () => PresentationModel.DefSuffix_BIS_U61xx, DataSourceUpdateMode.OnPropertyChanged);

            // The TID warning icon's visibility follows IsEpcWarn_Visible on the model.
            pBox_TID_warn.AddBinding<bool, bool>(() => pBox_TID_warn.Visible, PresentationModel,
                () => PresentationModel.IsEpcWarn_Visible, DataSourceUpdateMode.OnPropertyChanged);


            // Four protocol types are handled here. For any other value, every control keeps the
            // visibility and enabled state set by the designer.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                // hide objects
                foreach (Control ctrl in CtrlObjects_BIS_U_61xx_only)
                {
                    ctrl.Hide();
                }

                // show objects
                foreach (Control ctrl in CtrlObjects_UHF_only)
                {
                    ctrl.Show();
                }

                lblLengthEPC.Show();
                cbEPCFormat.Show();
                cbEPCFormat.Enabled = true;

                pictureBox1.Show();
                // For EIP_6026 and PROFINET_6028 both filtering options are disabled. For other
                // interfaces only rdFilteringOn is enabled, and rdFilteringOff keeps its designer
                // state.
                if (PresentationModel.CommInterface_IF == InterfaceEnum.EIP_6026)
                {
                    rdFilteringOn.Enabled = false;
                    rdFilteringOff.Enabled = false;
                }
                else if (PresentationModel.CommInterface_IF == InterfaceEnum.PROFINET_6028)
                {
                    rdFilteringOn.Enabled = false;
                    rdFilteringOff.Enabled = false;
                }
                else
                {
                    rdFilteringOn.Enabled = true;
                }

                cbTidLength.Enabled = true;
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                // BIS_V_007 hides both control groups and the separator, so only the EPC format
                // and TID length controls stay in use.
                pictureBox1.Hide();

                // hide objects
                foreach (Control ctrl in CtrlObjects_BIS_U_61xx_only)
                {
                    ctrl.Hide();
                }

                // hide objects
                foreach (Control ctrl in CtrlObjects_UHF_only)
                {
                    ctrl.Hide();
                }

                lblLengthEPC.Show();
                cbEPCFormat.Show();
                cbEPCFormat.Enabled = true;

                cbTidLength.Enabled = true;
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // For BIS_U_61xx_007 the EPC format stays visible but is read-only.
                lblLengthEPC.Show();
                cbEPCFormat.Show();
                cbEPCFormat.Enabled = false;

                // hide objects
                foreach (Control ctrl in CtrlObjects_UHF_only)
                {
                    ctrl.Hide();
                }

                // show objects
                foreach (Control ctrl in CtrlObjects_BIS_U_61xx_only)
                {
                    ctrl.Show();
                }

                pictureBox1.Show();

                // Expert users can edit the TID length, the read and no-read counts and the wait
                // time, but not the scan time or the tag data formatting. Admin users can edit all
                // of these. Every other login level gets them read-only.
                if (Program.CurrentLoginLevel == LoginLevelEnum.expert)
                {
                    cbTidLength.Enabled = true;
                    numDefNumOfReadsIn.Enabled = true;
                    numDefNumOfReadsOut.Enabled = true;
                    numericDefWaitTime.Enabled = true;
                    numericAsyncScanTime.Enabled = false;
                    tbDefTagDataFormat.Enabled = false;
                    tbPrefix.Enabled = false;
                    tbSuffix.Enabled = false;
                }
                else if (Program.CurrentLoginLevel == LoginLevelEnum.admin)
                {
                    cbTidLength.Enabled = true;
                    numDefNumOfReadsIn.Enabled = true;
                    numDefNumOfReadsOut.Enabled = true;
                    numericDefWaitTime.Enabled = true;
                    numericAsyncScanTime.Enabled = true;
                    tbDefTagDataFormat.Enabled = true;
                    tbPrefix.Enabled = true;
                    tbSuffix.Enabled = true;
                }
                else
                {
                    cbTidLength.Enabled = false;
                    numDefNumOfReadsIn.Enabled = false;
                    numDefNumOfReadsOut.Enabled = false;
                    numericDefWaitTime.Enabled = false;
                    numericAsyncScanTime.Enabled = false;
                    tbDefTagDataFormat.Enabled = false;
                    tbPrefix.Enabled = false;
                    tbSuffix.Enabled = false;
                }
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // UHF_IOL uses the same layout as BIS_V_007.
                pictureBox1.Hide();

                // hide objects
                foreach (Control ctrl in CtrlObjects_BIS_U_61xx_only)
                {
                    ctrl.Hide();
                }

                // hide objects
                foreach (Control ctrl in CtrlObjects_UHF_only)
                {
                    ctrl.Hide();
                }

                lblLengthEPC.Show();
                cbEPCFormat.Show();
                cbEPCFormat.Enabled = true;

                cbTidLength.Enabled = true;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, new[] { "ReadWriteView", "OnLoad", "" });
        }

        #endregion

        #region Events

        /// <summary>
        /// Switching the selection raises CheckedChanged on both radio buttons, and only the newly
        /// checked one is forwarded. For example, moving from Off to On calls SetFiltering(true)
        /// once; the event from rdFilteringOff arrives with Checked false and is ignored.
        /// </summary>
        private void OnFilteringChanged(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new[] { "ReadWriteView", "OnFilteringChanged", "" });

            // The cast assumes the handler is attached only to RadioButton controls, as
            // InitializeComponent does.
            var rb = (RadioButton)sender;
            if (rb.Checked)
            {
                var value = (bool)rb.Tag;
                PresentationModel.SetFiltering(value);
            }

            Program.TraceMessDateTime(TraceEventType.Stop, new[] { "ReadWriteView", "OnFilteringChanged", "" });
        }

        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates the child controls and applies their text, layout and help settings from the
        /// resource manager. Every NumericUpDown and PictureBox is wrapped in BeginInit/EndInit,
        /// and layout stays suspended until all controls are added. The numeric ranges set here are
        /// user data length 1 to 16, start address up to 2048, read and no-read counts 1 to 255,
        /// wait time up to 1000, and async scan time up to 2550 in steps of 10.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReadWriteView));
            this.lblLengthEPC = new Label();
            this.lblLengthUserData = new Label();
            this.lblStartAddress = new Label();
            this.numLengthUserData = new NumericUpDown();
            this.lblUserData = new Label();
            this.pbOptions_SepLine_5 = new PictureBox();
            this.numStartAddress = new NumericUpDown();
            this.helpProvider1 = new HelpProvider();
            this.lblTidLength = new Label();
            this.lblFiltering = new Label();
            this.pictureBox1 = new PictureBox();
            this.rdFilteringOn = new RadioButton();
            this.rdFilteringOff = new RadioButton();
            this.lbAsyncFiltering = new Label();
            this.numDefNumOfReadsIn = new NumericUpDown();
            this.lbDefNumOfReadsIn = new Label();
            this.numDefNumOfReadsOut = new NumericUpDown();
            this.lbDefNumOfReadsOut = new Label();
            this.numericDefWaitTime = new NumericUpDown();
            this.lbDefWaitTime = new Label();
            this.lbFormattedTagData = new Label();
            this.pictureBox2 = new PictureBox();
            this.numericAsyncScanTime = new NumericUpDown();
            this.lbAsyncScanTime = new Label();
            this.lbAsyncScanTimeUnit = new Label();
            this.tbDefTagDataFormat = new TextBox();
            this.lbDefTagDataFormat = new Label();
            this.tbPrefix = new TextBox();
            this.lbPrefix = new Label();
            this.tbSuffix = new TextBox();
            this.lbSuffix = new Label();
            this.lblTidLength_words = new Label();
            this.pBox_TID_warn = new PictureBox();
            this.cbTidLength_words = new BindingComboBox();
            this.cbTidLength = new BindingComboBox();
            this.cbEPCFormat = new BindingComboBox();
            ((ISupportInitialize)(this.numLengthUserData)).BeginInit();
            ((ISupportInitialize)(this.pbOptions_SepLine_5)).BeginInit();
            ((ISupportInitialize)(this.numStartAddress)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.numDefNumOfReadsIn)).BeginInit();
            ((ISupportInitialize)(this.numDefNumOfReadsOut)).BeginInit();
            ((ISupportInitialize)(this.numericDefWaitTime)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.numericAsyncScanTime)).BeginInit();
            ((ISupportInitialize)(this.pBox_TID_warn)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLengthEPC
            // 
            resources.ApplyResources(this.lblLengthEPC, "lblLengthEPC");
            this.lblLengthEPC.Name = "lblLengthEPC";
            this.helpProvider1.SetShowHelp(this.lblLengthEPC, ((bool)(resources.GetObject("lblLengthEPC.ShowHelp"))));
            // 
            // lblLengthUserData
            // 
            resources.ApplyResources(this.lblLengthUserData, "lblLengthUserData");
            this.lblLengthUserData.Name = "lblLengthUserData";
            this.helpProvider1.SetShowHelp(this.lblLengthUserData, ((bool)(resources.GetObject("lblLengthUserData.ShowHelp"))));
            // 
            // lblStartAddress
            // 
            resources.ApplyResources(this.lblStartAddress, "lblStartAddress");
            this.lblStartAddress.Name = "lblStartAddress";
            this.helpProvider1.SetShowHelp(this.lblStartAddress, ((bool)(resources.GetObject("lblStartAddress.ShowHelp"))));
            // 
            // numLengthUserData
            // 
            this.numLengthUserData.BackColor = Color.White;
            this.numLengthUserData.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.numLengthUserData, "numLengthUserData");
            this.numLengthUserData.ForeColor = Color.Black;
            this.numLengthUserData.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
            this.numLengthUserData.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numLengthUserData.Name = "numLengthUserData";
            this.helpProvider1.SetShowHelp(this.numLengthUserData, ((bool)(resources.GetObject("numLengthUserData.ShowHelp"))));
            this.numLengthUserData.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblUserData
            // 
            resources.ApplyResources(this.lblUserData, "lblUserData");
            this.lblUserData.Cursor = Cursors.Hand;
            this.lblUserData.Name = "lblUserData";
            this.helpProvider1.SetShowHelp(this.lblUserData, ((bool)(resources.GetObject("lblUserData.ShowHelp"))));
            // 
            // pbOptions_SepLine_5
            // 
            this.pbOptions_SepLine_5.Image = Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbOptions_SepLine_5, "pbOptions_SepLine_5");
            this.pbOptions_SepLine_5.InitialImage = Properties.Resources.Separator_Line;
            this.pbOptions_SepLine_5.Name = "pbOptions_SepLine_5";
            this.helpProvider1.SetShowHelp(this.pbOptions_SepLine_5, ((bool)(resources.GetObject("pbOptions_SepLine_5.ShowHelp"))));
            this.pbOptions_SepLine_5.TabStop = false;
            // 
            // numStartAddress
            // 
            this.numStartAddress.BackColor = Color.White;
            this.numStartAddress.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.numStartAddress, "numStartAddress");
            this.numStartAddress.ForeColor = Color.Black;
            this.numStartAddress.Maximum = new decimal(new int[] { 2048, 0, 0, 0 });
            this.numStartAddress.Name = "numStartAddress";
            this.helpProvider1.SetShowHelp(this.numStartAddress, ((bool)(resources.GetObject("numStartAddress.ShowHelp"))));
            this.numStartAddress.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // lblTidLength
            // 
            resources.ApplyResources(this.lblTidLength, "lblTidLength");
            this.lblTidLength.Name = "lblTidLength";
            this.helpProvider1.SetShowHelp(this.lblTidLength, ((bool)(resources.GetObject("lblTidLength.ShowHelp"))));
            // 
            // lblFiltering
            // 
            resources.ApplyResources(this.lblFiltering, "lblFiltering");
            this.lblFiltering.Cursor = Cursors.Hand;
            this.lblFiltering.Name = "lblFiltering";
            this.helpProvider1.SetShowHelp(this.lblFiltering, ((bool)(resources.GetObject("lblFiltering.ShowHelp"))));
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.InitialImage = Properties.Resources.Separator_Line;
            this.pictureBox1.Name = "pictureBox1";
            this.helpProvider1.SetShowHelp(this.pictureBox1, ((bool)(resources.GetObject("pictureBox1.ShowHelp"))));
            this.pictureBox1.TabStop = false;
            // 
            // rdFilteringOn
            // 
            resources.ApplyResources(this.rdFilteringOn, "rdFilteringOn");
            this.rdFilteringOn.Name = "rdFilteringOn";
            this.helpProvider1.SetShowHelp(this.rdFilteringOn, ((bool)(resources.GetObject("rdFilteringOn.ShowHelp"))));
            this.rdFilteringOn.TabStop = true;
            this.rdFilteringOn.UseVisualStyleBackColor = true;
            this.rdFilteringOn.CheckedChanged += new EventHandler(this.OnFilteringChanged);
            // 
            // rdFilteringOff
            // 
            resources.ApplyResources(this.rdFilteringOff, "rdFilteringOff");
            this.rdFilteringOff.Name = "rdFilteringOff";
            this.helpProvider1.SetShowHelp(this.rdFilteringOff, ((bool)(resources.GetObject("rdFilteringOff.ShowHelp"))));
            this.rdFilteringOff.TabStop = true;
            this.rdFilteringOff.UseVisualStyleBackColor = true;
            this.rdFilteringOff.CheckedChanged += new EventHandler(this.OnFilteringChanged);
            // 
            // lbAsyncFiltering
            // 
            resources.ApplyResources(this.lbAsyncFiltering, "lbAsyncFiltering");
            this.lbAsyncFiltering.Cursor = Cursors.Hand;
            this.lbAsyncFiltering.Name = "lbAsyncFiltering";
            this.helpProvider1.SetShowHelp(this.lbAsyncFiltering, ((bool)(resources.GetObject("lbAsyncFiltering.ShowHelp"))));
            // 
            // numDefNumOfReadsIn
            // 
            resources.ApplyResources(this.numDefNumOfReadsIn, "numDefNumOfReadsIn");
            this.numDefNumOfReadsIn.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numDefNumOfReadsIn.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDefNumOfReadsIn.Name = "numDefNumOfReadsIn";
            this.helpProvider1.SetShowHelp(this.numDefNumOfReadsIn, ((bool)(resources.GetObject("numDefNumOfReadsIn.ShowHelp"))));
            this.numDefNumOfReadsIn.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lbDefNumOfReadsIn
            // 
            resources.ApplyResources(this.lbDefNumOfReadsIn, "lbDefNumOfReadsIn");
            this.lbDefNumOfReadsIn.Name = "lbDefNumOfReadsIn";
            this.helpProvider1.SetShowHelp(this.lbDefNumOfReadsIn, ((bool)(resources.GetObject("lbDefNumOfReadsIn.ShowHelp"))));
            // 
            // numDefNumOfReadsOut
            // 
            resources.ApplyResources(this.numDefNumOfReadsOut, "numDefNumOfReadsOut");
            this.numDefNumOfReadsOut.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numDefNumOfReadsOut.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDefNumOfReadsOut.Name = "numDefNumOfReadsOut";
            this.helpProvider1.SetShowHelp(this.numDefNumOfReadsOut, ((bool)(resources.GetObject("numDefNumOfReadsOut.ShowHelp"))));
            this.numDefNumOfReadsOut.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lbDefNumOfReadsOut
            // 
            resources.ApplyResources(this.lbDefNumOfReadsOut, "lbDefNumOfReadsOut");
            this.lbDefNumOfReadsOut.Name = "lbDefNumOfReadsOut";
            this.helpProvider1.SetShowHelp(this.lbDefNumOfReadsOut, ((bool)(resources.GetObject("lbDefNumOfReadsOut.ShowHelp"))));
            // 
            // numericDefWaitTime
            // 
            resources.ApplyResources(this.numericDefWaitTime, "numericDefWaitTime");
            this.numericDefWaitTime.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericDefWaitTime.Name = "numericDefWaitTime";
            this.helpProvider1.SetShowHelp(this.numericDefWaitTime, ((bool)(resources.GetObject("numericDefWaitTime.ShowHelp"))));
            // 
            // lbDefWaitTime
            // 
            resources.ApplyResources(this.lbDefWaitTime, "lbDefWaitTime");
            this.lbDefWaitTime.Name = "lbDefWaitTime";
            this.helpProvider1.SetShowHelp(this.lbDefWaitTime, ((bool)(resources.GetObject("lbDefWaitTime.ShowHelp"))));
            // 
            // lbFormattedTagData
            // 
            resources.ApplyResources(this.lbFormattedTagData, "lbFormattedTagData");
            this.lbFormattedTagData.Cursor = Cursors.Hand;
            this.lbFormattedTagData.Name = "lbFormattedTagData";
            this.helpProvider1.SetShowHelp(this.lbFormattedTagData, ((bool)(resources.GetObject("lbFormattedTagData.ShowHelp"))));
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.InitialImage = Properties.Resources.Separator_Line;
            this.pictureBox2.Name = "pictureBox2";
            this.helpProvider1.SetShowHelp(this.pictureBox2, ((bool)(resources.GetObject("pictureBox2.ShowHelp"))));
            this.pictureBox2.TabStop = false;
            // 
            // numericAsyncScanTime
            // 
            this.numericAsyncScanTime.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            resources.ApplyResources(this.numericAsyncScanTime, "numericAsyncScanTime");
            this.numericAsyncScanTime.Maximum = new decimal(new int[] { 2550, 0, 0, 0 });
            this.numericAsyncScanTime.Name = "numericAsyncScanTime";
            this.helpProvider1.SetShowHelp(this.numericAsyncScanTime, ((bool)(resources.GetObject("numericAsyncScanTime.ShowHelp"))));
            this.numericAsyncScanTime.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // lbAsyncScanTime
            // 
            resources.ApplyResources(this.lbAsyncScanTime, "lbAsyncScanTime");
            this.lbAsyncScanTime.Name = "lbAsyncScanTime";
            this.helpProvider1.SetShowHelp(this.lbAsyncScanTime, ((bool)(resources.GetObject("lbAsyncScanTime.ShowHelp"))));
            // 
            // lbAsyncScanTimeUnit
            // 
            resources.ApplyResources(this.lbAsyncScanTimeUnit, "lbAsyncScanTimeUnit");
            this.lbAsyncScanTimeUnit.Name = "lbAsyncScanTimeUnit";
            this.helpProvider1.SetShowHelp(this.lbAsyncScanTimeUnit, ((bool)(resources.GetObject("lbAsyncScanTimeUnit.ShowHelp"))));
            // 
            // tbDefTagDataFormat
            // 
            resources.ApplyResources(this.tbDefTagDataFormat, "tbDefTagDataFormat");
            this.tbDefTagDataFormat.Name = "tbDefTagDataFormat";
            this.helpProvider1.SetShowHelp(this.tbDefTagDataFormat, ((bool)(resources.GetObject("tbDefTagDataFormat.ShowHelp"))));
            // 
            // lbDefTagDataFormat
            // 
            resources.ApplyResources(this.lbDefTagDataFormat, "lbDefTagDataFormat");
            this.lbDefTagDataFormat.Name = "lbDefTagDataFormat";
            this.helpProvider1.SetShowHelp(this.lbDefTagDataFormat, ((bool)(resources.GetObject("lbDefTagDataFormat.ShowHelp"))));
            // 
            // tbPrefix
            // 
            resources.ApplyResources(this.tbPrefix, "tbPrefix");
            this.tbPrefix.Name = "tbPrefix";
            this.helpProvider1.SetShowHelp(this.tbPrefix, ((bool)(resources.GetObject("tbPrefix.ShowHelp"))));
            // 
            // lbPrefix
            // 
            resources.ApplyResources(this.lbPrefix, "lbPrefix");
            this.lbPrefix.Name = "lbPrefix";
            this.helpProvider1.SetShowHelp(this.lbPrefix, ((bool)(resources.GetObject("lbPrefix.ShowHelp"))));
            // 
            // tbSuffix
            // 
            resources.ApplyResources(this.tbSuffix, "tbSuffix");
            this.tbSuffix.Name = "tbSuffix";
            this.helpProvider1.SetShowHelp(this.tbSuffix, ((bool)(resources.GetObject("tbSuffix.ShowHelp"))));
            // 
            // lbSuffix
            // 
            resources.ApplyResources(this.lbSuffix, "lbSuffix");
            this.lbSuffix.Name = "lbSuffix";
            this.helpProvider1.SetShowHelp(this.lbSuffix, ((bool)(resources.GetObject("lbSuffix.ShowHelp"))));
            // 
            // lblTidLength_words
            // 
            resources.ApplyResources(this.lblTidLength_words, "lblTidLength_words");
            this.lblTidLength_words.Name = "lblTidLength_words";
            this.helpProvider1.SetShowHelp(this.lblTidLength_words, ((bool)(resources.GetObject("lblTidLength_words.ShowHelp"))));
            // 
            // pBox_TID_warn
            // 
            this.pBox_TID_warn.Image = Properties.Resources.warning16x16;
            resources.ApplyResources(this.pBox_TID_warn, "pBox_TID_warn");
            this.pBox_TID_warn.Name = "pBox_TID_warn";
            this.helpProvider1.SetShowHelp(this.pBox_TID_warn, ((bool)(resources.GetObject("pBox_TID_warn.ShowHelp"))));
            this.pBox_TID_warn.TabStop = false;
            // 
            // cbTidLength_words
            // 
            this.cbTidLength_words.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTidLength_words.FormattingEnabled = true;
            resources.ApplyResources(this.cbTidLength_words, "cbTidLength_words");
            this.cbTidLength_words.Name = "cbTidLength_words";
            this.helpProvider1.SetShowHelp(this.cbTidLength_words, ((bool)(resources.GetObject("cbTidLength_words.ShowHelp"))));
            // 
            // cbTidLength
            // 
            this.cbTidLength.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTidLength.FormattingEnabled = true;
            resources.ApplyResources(this.cbTidLength, "cbTidLength");
            this.cbTidLength.Name = "cbTidLength";
            this.helpProvider1.SetShowHelp(this.cbTidLength, ((bool)(resources.GetObject("cbTidLength.ShowHelp"))));
            // 
            // cbEPCFormat
            // 
            this.cbEPCFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbEPCFormat.FormattingEnabled = true;
            this.cbEPCFormat.Items.AddRange(new object[] {
                resources.GetString("cbEPCFormat.Items"),
                resources.GetString("cbEPCFormat.Items1")});
            resources.ApplyResources(this.cbEPCFormat, "cbEPCFormat");
            this.cbEPCFormat.Name = "cbEPCFormat";
            this.helpProvider1.SetShowHelp(this.cbEPCFormat, ((bool)(resources.GetObject("cbEPCFormat.ShowHelp"))));
            // 
            // ReadWriteView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pBox_TID_warn);
            this.Controls.Add(this.cbTidLength_words);
            this.Controls.Add(this.lblTidLength_words);
            this.Controls.Add(this.tbSuffix);
            this.Controls.Add(this.lbSuffix);
            this.Controls.Add(this.tbPrefix);
            this.Controls.Add(this.lbPrefix);
            this.Controls.Add(this.tbDefTagDataFormat);
            this.Controls.Add(this.lbDefTagDataFormat);
            this.Controls.Add(this.lbAsyncScanTimeUnit);
            this.Controls.Add(this.numericAsyncScanTime);
            this.Controls.Add(this.lbAsyncScanTime);
            this.Controls.Add(this.lbFormattedTagData);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.numericDefWaitTime);
            this.Controls.Add(this.lbDefWaitTime);
            this.Controls.Add(this.numDefNumOfReadsOut);
            this.Controls.Add(this.lbDefNumOfReadsOut);
            this.Controls.Add(this.numDefNumOfReadsIn);
            this.Controls.Add(this.lbDefNumOfReadsIn);
            this.Controls.Add(this.lbAsyncFiltering);
            this.Controls.Add(this.cbTidLength);
            this.Controls.Add(this.rdFilteringOn);
            this.Controls.Add(this.rdFilteringOff);
            this.Controls.Add(this.lblFiltering);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblTidLength);
            this.Controls.Add(this.numStartAddress);
            this.Controls.Add(this.lblLengthEPC);
            this.Controls.Add(this.lblLengthUserData);
            this.Controls.Add(this.lblStartAddress);
            this.Controls.Add(this.cbEPCFormat);
            this.Controls.Add(this.numLengthUserData);
            this.Controls.Add(this.lblUserData);
            this.Controls.Add(this.pbOptions_SepLine_5);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "ReadWriteView";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((ISupportInitialize)(this.numLengthUserData)).EndInit();
            ((ISupportInitialize)(this.pbOptions_SepLine_5)).EndInit();
            ((ISupportInitialize)(this.numStartAddress)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.numDefNumOfReadsIn)).EndInit();
            ((ISupportInitialize)(this.numDefNumOfReadsOut)).EndInit();
            ((ISupportInitialize)(this.numericDefWaitTime)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.numericAsyncScanTime)).EndInit();
            ((ISupportInitialize)(this.pBox_TID_warn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
