/*
 * A one-row WinForms control that edits the settings of one antenna: enable flag, antenna and
 * cable type, gain, loss, port and antenna power, a current power value, and two warning icons.
 * Setting PresentationModel subscribes to the model's PropertyChanged. OnLoad then binds each
 * control to a model property, so the model must be assigned before the control loads. Model
 * notifications update the warning icons and their tooltips, and the Auto and Set buttons call
 * model methods. CheckLoginLevel sets whether the enable checkbox is usable, and other code must
 * call it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;
using Elnovex.Uhf.UhfManager.Controls;

using System.Diagnostics;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Communication;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public class AntennaView : UserControl
    {
        #region Fields

        /// <summary>
        /// Backing field for PresentationModel; it stays null when the parameterless designer
        /// constructor is used alone.
        /// </summary>
        private AntennaPresentationModel presentationModel;
        /// <summary>
        /// Container that owns the ToolTip created in InitializeComponent, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        /// <summary>
        ///   Constructor for visual designer.
        /// </summary>
        public AntennaView()
        {
            // Creates every child control; the bindings made later in OnLoad refer to these fields
            // and need them to exist.
            InitializeComponent();

        }

        /// <summary>
        /// Constructor used for class creation.
        /// </summary>
        public AntennaView(AntennaPresentationModel presentationModel)
            : this()
        {
            // Assigns through the property rather than the field so the PropertyChanged handler is
            // attached.
            PresentationModel = presentationModel;
        }

        public AntennaPresentationModel PresentationModel
        {
            get { return presentationModel; }
            // Only a non-null model gets the handler; assigning null clears the model, and OnLoad
            // then makes no bindings.
            set
            {
                presentationModel = value;
                if (value!=null)
                {
                    presentationModel.PropertyChanged += OnPropertyChanged;
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Bindings are built here, at load, not in the constructor, so a model set any time before
        /// the control is shown is picked up; without a model the designer defaults stay in place.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "AntennaView", "OnLoad", "");
            base.OnLoad(e);

            if (PresentationModel != null)
            {

                // The display member name is taken from the TypeName property expression, so each
                // combo entry shows its item's TypeName.
                cmbAntennaType.DisplayMember = ReflectionHelper.PropertyOf(() => PresentationModel.AntennaTypes[0].TypeName).Name;
                cmbAntennaType.DataSource = PresentationModel.AntennaTypes;
                // A separate BindingContext gives this combo its own position tracking, so its
                // selection does not move with other controls bound to the same list through the
                // form's context.
                cmbAntennaType.BindingContext = new BindingContext();

                cmbCableType.DisplayMember = ReflectionHelper.PropertyOf(() => PresentationModel.CableTypes[0].TypeName).Name;
                cmbCableType.DataSource = PresentationModel.CableTypes;
                cmbCableType.BindingContext = new BindingContext();
                
                // The checkbox tracks the model's IsEnabled flag; it uses AddBinding's default
                // update mode.
                DataBinding.AddBinding(chkIsEnabled, () => chkIsEnabled.Checked, PresentationModel, () => PresentationModel.IsEnabled);

                // Bindings with DataSourceUpdateMode.Never only carry model state to the control;
                // the antenna type combo is usable only when IsEnabled_Admin is true.
                DataBinding.AddBinding(cmbAntennaType, () => cmbAntennaType.Enabled, presentationModel, () => presentationModel.IsEnabled_Admin,  DataSourceUpdateMode.Never);

                DataBinding.AddBinding(numGain, () => numGain.Enabled, presentationModel, () => presentationModel.IsGainEditable, DataSourceUpdateMode.Never);
                // OnPropertyChanged pushes each change of the spinner into Gain as it happens,
                // rather than waiting for validation.
                DataBinding.AddBinding(numGain, () => numGain.Value, PresentationModel, () => PresentationModel.Gain, DataSourceUpdateMode.OnPropertyChanged);

                // Port power, default antenna power, write add-on and the Auto button are enabled
                // by the expert-level flag.
                DataBinding.AddBinding(numPortPower, () => numPortPower.Enabled, presentationModel, () => presentationModel.IsEnabled_Expert, DataSourceUpdateMode.Never);
                DataBinding.AddBinding(numDefAntPower, () => numDefAntPower.Enabled, presentationModel, () => presentationModel.IsEnabled_Expert, DataSourceUpdateMode.Never);
                DataBinding.AddBinding(numWriteAdd, () => numWriteAdd.Enabled, presentationModel, () => presentationModel.IsEnabled_Expert, DataSourceUpdateMode.Never);
                DataBinding.AddBinding(btnAuto, () => btnAuto.Enabled, presentationModel, () => presentationModel.IsEnabled_Expert, DataSourceUpdateMode.Never);

                // The current power field and Set button follow the general IsEnabled flag, unlike
                // the admin and expert fields above.
                DataBinding.AddBinding(numCurr, () => numCurr.Enabled, presentationModel, () => presentationModel.IsEnabled, DataSourceUpdateMode.Never);
                DataBinding.AddBinding(btnSet, () => btnSet.Enabled, presentationModel, () => presentationModel.IsEnabled, DataSourceUpdateMode.Never);

                DataBinding.AddBinding(cmbCableType, () => cmbCableType.Enabled, presentationModel, () => presentationModel.IsEnabled_Admin, DataSourceUpdateMode.Never);

                DataBinding.AddBinding(lblNumber, () => lblNumber.Text, PresentationModel, () => PresentationModel.AntNumber, DataSourceUpdateMode.Never);

                // The selection binding is added after DataSource is set, so SelectedItem can be
                // matched against the loaded list.
                DataBinding.AddBinding(cmbAntennaType, () => cmbAntennaType.SelectedItem, PresentationModel, () => PresentationModel.AntennaType, DataSourceUpdateMode.OnPropertyChanged);
                DataBinding.AddBinding(numPortPower, () => numPortPower.Value, PresentationModel, () => PresentationModel.Def_PortPower, DataSourceUpdateMode.OnPropertyChanged);
                DataBinding.AddBinding(numWriteAdd, () => numWriteAdd.Value, PresentationModel, () => PresentationModel.PortPower_WriteAddOn, DataSourceUpdateMode.OnPropertyChanged);
                DataBinding.AddBinding(numCurr, () => numCurr.Value, PresentationModel, () => PresentationModel.Curr_AntPower, DataSourceUpdateMode.OnPropertyChanged);
                DataBinding.AddBinding(numDefAntPower, () => numDefAntPower.Value, PresentationModel, () => PresentationModel.Def_AntPower, DataSourceUpdateMode.OnPropertyChanged);
                DataBinding.AddBinding(cmbCableType, () => cmbCableType.SelectedItem, PresentationModel, () => PresentationModel.CableType, DataSourceUpdateMode.OnPropertyChanged);

                DataBinding.AddBinding(numLoss, () => numLoss.Enabled, presentationModel, () => presentationModel.IsLossEditable, DataSourceUpdateMode.Never);
                // No update mode is passed here, so AddBinding's default governs when Loss is
                // written.
                DataBinding.AddBinding(numLoss, () => numLoss.Value, PresentationModel, () => PresentationModel.Loss);

                // Auto, Set, write add-on and current power are shown only when IsBIS_U_61xx is
                // true; otherwise they are hidden, not just disabled.
                DataBinding.AddBinding(btnAuto, () => btnAuto.Visible, presentationModel, () => presentationModel.IsBIS_U_61xx, DataSourceUpdateMode.Never);
                DataBinding.AddBinding(btnSet, () => btnSet.Visible, presentationModel, () => presentationModel.IsBIS_U_61xx, DataSourceUpdateMode.Never);
                DataBinding.AddBinding(numWriteAdd, () => numWriteAdd.Visible, presentationModel, () => presentationModel.IsBIS_U_61xx, DataSourceUpdateMode.Never);
                DataBinding.AddBinding(numCurr, () => numCurr.Visible, presentationModel, () => presentationModel.IsBIS_U_61xx, DataSourceUpdateMode.Never);

               
                // Range limits come from the model and replace the designer defaults.
                // NumericUpDown clamps Value into a new range, so a gain of 12.00 becomes 10.00
                // once Maximum drops to 10.
                DataBinding.AddBinding(numGain, () => numGain.Maximum, PresentationModel, () => PresentationModel.GainMAX_dBi, DataSourceUpdateMode.Never);
                DataBinding.AddBinding(numGain, () => numGain.Minimum, PresentationModel, () => PresentationModel.GainMIN_dBi, DataSourceUpdateMode.Never);
                DataBinding.AddBinding(numLoss, () => numLoss.Maximum, PresentationModel, () => PresentationModel.LossMAX_dBi, DataSourceUpdateMode.Never);
                DataBinding.AddBinding(numLoss, () => numLoss.Minimum, PresentationModel, () => PresentationModel.LossMIN_dBi, DataSourceUpdateMode.Never);
            }
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "AntennaView", "OnLoad", "");
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The changed property's name is compared with names taken from property expressions. Only
        /// the two message types and the two message texts are handled; any other notification is
        /// ignored.
        /// </summary>
        private void OnPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ReflectionHelper.PropertyOf(() => PresentationModel.AntennaPowerMessageType).Name)
            {
                // None hides the icon, and Information or Warning picks the matching 16x16 image
                // and shows it; any other enum value leaves the icon as it was.
                switch (PresentationModel.AntennaPowerMessageType)
                {
                    case MessageTypeEnum.None:
                        imgAntennaPowerWarning.Visible = false;
                        break;
                    case MessageTypeEnum.Information:
                        imgAntennaPowerWarning.Image = Resources.information16x16;
                        imgAntennaPowerWarning.Visible = true;
                        break;
                    case MessageTypeEnum.Warning:
                        imgAntennaPowerWarning.Image = Resources.warning16x16;
                        imgAntennaPowerWarning.Visible = true;
                        break;
                }
            }
            else if (e.PropertyName == ReflectionHelper.PropertyOf(() => PresentationModel.PortPowerMessageType).Name)
            {
                // Same mapping as above, applied to the icon beside the port power field.
                switch (PresentationModel.PortPowerMessageType)
                {
                    case MessageTypeEnum.None:
                        imgPortPowerWarning.Visible = false;
                        break;
                    case MessageTypeEnum.Information:
                        imgPortPowerWarning.Image = Resources.information16x16;
                        imgPortPowerWarning.Visible = true;
                        break;
                    case MessageTypeEnum.Warning:
                        imgPortPowerWarning.Image = Resources.warning16x16;
                        imgPortPowerWarning.Visible = true;
                        break;
                }
            }
            else if (e.PropertyName == ReflectionHelper.PropertyOf(() => PresentationModel.AntennaPowerMessage).Name)
            {
                // The tooltip text is set apart from the icon's visibility, because the message
                // and its type arrive as separate notifications.
                ttWarning.SetToolTip(imgAntennaPowerWarning, PresentationModel.AntennaPowerMessage);
            }
            else if (e.PropertyName == ReflectionHelper.PropertyOf(() => PresentationModel.PortPowerMessage).Name)
            {
                ttWarning.SetToolTip(imgPortPowerWarning, PresentationModel.PortPowerMessage);
            }

        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs the model's automatic setup between start and stop trace entries; the button is
        /// visible only for IsBIS_U_61xx and enabled at expert level.
        /// </summary>
        private void btnAuto_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "AntennaView", "btnAuto_Click", "");
            PresentationModel.Set_Autosetup();
            Program.TraceMessDateTime(TraceEventType.Stop, "AntennaView", "btnAuto_Click", "");

        }
        /// <summary>
        /// Asks the model to read the current value, between start and stop trace entries.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "AntennaView", "btnSet_Click", "");
            PresentationModel.Set_ReadCurrent();
            Program.TraceMessDateTime(TraceEventType.Stop, "AntennaView", "btnSet_Click", "");
        }

        #endregion

        /// <summary>
        /// Only the BIS_U_61xx_007 protocol limits the enable checkbox to admin logins; every other
        /// protocol leaves it usable. This checkbox Enabled state is not bound to the model.
        /// </summary>
        public void CheckLoginLevel()
        {

            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                if (Program.CurrentLoginLevel == LoginLevelEnum.admin)
                {
                    this.chkIsEnabled.Enabled = true;
                }
                else
                {
                    this.chkIsEnabled.Enabled = false;
                }
            }
            else
            {
                this.chkIsEnabled.Enabled = true;
            }

        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so the null check only matters if
            // disposal happens without it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblNumber = new System.Windows.Forms.Label();
            this.chkIsEnabled = new System.Windows.Forms.CheckBox();
            this.cmbAntennaType = new Elnovex.Uhf.UhfManager.Controls.BindingComboBox();
            this.numGain = new System.Windows.Forms.NumericUpDown();
            this.numPortPower = new System.Windows.Forms.NumericUpDown();
            this.numLoss = new System.Windows.Forms.NumericUpDown();
            this.cmbCableType = new Elnovex.Uhf.UhfManager.Controls.BindingComboBox();
            this.imgPortPowerWarning = new System.Windows.Forms.PictureBox();
            this.imgAntennaPowerWarning = new System.Windows.Forms.PictureBox();
            this.ttWarning = new System.Windows.Forms.ToolTip(this.components);
            this.btnAuto = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
            this.numCurr = new System.Windows.Forms.NumericUpDown();
            this.numWriteAdd = new System.Windows.Forms.NumericUpDown();
            this.btnSet = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
            this.numDefAntPower = new System.Windows.Forms.NumericUpDown();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPortPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLoss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPortPowerWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAntennaPowerWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCurr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDefAntPower)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 14;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            tableLayoutPanel1.Controls.Add(this.numDefAntPower, 7, 0);
            tableLayoutPanel1.Controls.Add(this.numCurr, 12, 0);
            tableLayoutPanel1.Controls.Add(this.numWriteAdd, 11, 0);
            tableLayoutPanel1.Controls.Add(this.numLoss, 10, 0);
            tableLayoutPanel1.Controls.Add(this.cmbCableType, 9, 0);
            tableLayoutPanel1.Controls.Add(this.lblNumber, 0, 0);
            tableLayoutPanel1.Controls.Add(this.chkIsEnabled, 1, 0);
            tableLayoutPanel1.Controls.Add(this.cmbAntennaType, 2, 0);
            tableLayoutPanel1.Controls.Add(this.numGain, 3, 0);
            tableLayoutPanel1.Controls.Add(this.numPortPower, 4, 0);
            tableLayoutPanel1.Controls.Add(this.imgPortPowerWarning, 5, 0);
            tableLayoutPanel1.Controls.Add(this.imgAntennaPowerWarning, 8, 0);
            tableLayoutPanel1.Controls.Add(this.btnAuto, 6, 0);
            tableLayoutPanel1.Controls.Add(this.btnSet, 13, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(772, 27);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNumber.Location = new System.Drawing.Point(3, 0);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(9, 27);
            this.lblNumber.TabIndex = 0;
            this.lblNumber.Text = "1";
            this.lblNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkIsEnabled
            // 
            this.chkIsEnabled.AutoSize = true;
            this.chkIsEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkIsEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkIsEnabled.Location = new System.Drawing.Point(18, 3);
            this.chkIsEnabled.Name = "chkIsEnabled";
            this.chkIsEnabled.Size = new System.Drawing.Size(14, 21);
            this.chkIsEnabled.TabIndex = 1;
            this.chkIsEnabled.UseVisualStyleBackColor = true;
            // 
            // cmbAntennaType
            // 
            this.cmbAntennaType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbAntennaType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAntennaType.Enabled = false;
            this.cmbAntennaType.FormattingEnabled = true;
            this.cmbAntennaType.Location = new System.Drawing.Point(38, 3);
            this.cmbAntennaType.Name = "cmbAntennaType";
            this.cmbAntennaType.Size = new System.Drawing.Size(94, 21);
            this.cmbAntennaType.TabIndex = 2;
            // 
            // numGain
            // 
            this.numGain.DecimalPlaces = 2;
            this.numGain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numGain.Enabled = false;
            this.numGain.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numGain.Location = new System.Drawing.Point(138, 3);
            this.numGain.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numGain.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numGain.Name = "numGain";
            this.numGain.Size = new System.Drawing.Size(49, 20);
            this.numGain.TabIndex = 3;
            // 
            // numPortPower
            // 
            this.numPortPower.DecimalPlaces = 2;
            this.numPortPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numPortPower.Enabled = false;
            this.numPortPower.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numPortPower.Location = new System.Drawing.Point(193, 3);
            this.numPortPower.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numPortPower.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numPortPower.Name = "numPortPower";
            this.numPortPower.Size = new System.Drawing.Size(59, 20);
            this.numPortPower.TabIndex = 4;
            // 
            // numLoss
            // 
            this.numLoss.DecimalPlaces = 2;
            this.numLoss.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numLoss.Enabled = false;
            this.numLoss.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numLoss.Location = new System.Drawing.Point(528, 3);
            this.numLoss.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numLoss.Name = "numLoss";
            this.numLoss.Size = new System.Drawing.Size(49, 20);
            this.numLoss.TabIndex = 7;
            // 
            // cmbCableType
            // 
            this.cmbCableType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbCableType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCableType.Enabled = false;
            this.cmbCableType.FormattingEnabled = true;
            this.cmbCableType.Location = new System.Drawing.Point(413, 3);
            this.cmbCableType.Name = "cmbCableType";
            this.cmbCableType.Size = new System.Drawing.Size(109, 21);
            this.cmbCableType.TabIndex = 6;
            // 
            // imgPortPowerWarning
            // 
            this.imgPortPowerWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgPortPowerWarning.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.warning16x16;
            this.imgPortPowerWarning.Location = new System.Drawing.Point(256, 5);
            this.imgPortPowerWarning.Margin = new System.Windows.Forms.Padding(1, 5, 1, 6);
            this.imgPortPowerWarning.Name = "imgPortPowerWarning";
            this.imgPortPowerWarning.Size = new System.Drawing.Size(18, 16);
            this.imgPortPowerWarning.TabIndex = 9;
            this.imgPortPowerWarning.TabStop = false;
            this.imgPortPowerWarning.Visible = false;
            // 
            // imgAntennaPowerWarning
            // 
            this.imgAntennaPowerWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgAntennaPowerWarning.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.warning16x16;
            this.imgAntennaPowerWarning.Location = new System.Drawing.Point(391, 5);
            this.imgAntennaPowerWarning.Margin = new System.Windows.Forms.Padding(1, 5, 1, 6);
            this.imgAntennaPowerWarning.Name = "imgAntennaPowerWarning";
            this.imgAntennaPowerWarning.Size = new System.Drawing.Size(18, 16);
            this.imgAntennaPowerWarning.TabIndex = 10;
            this.imgAntennaPowerWarning.TabStop = false;
            this.imgAntennaPowerWarning.Visible = false;
            // 
            // btnAuto
            // 
            this.btnAuto.BackColor = System.Drawing.Color.White;
            this.btnAuto.BaseColor = System.Drawing.Color.White;
            this.btnAuto.ButtonColor = System.Drawing.Color.DarkGray;
            this.btnAuto.ButtonText = "Auto";
            this.btnAuto.CornerRadius = 2;
            this.btnAuto.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAuto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAuto.Font = new System.Drawing.Font("Arial", 9F);
            this.btnAuto.ForeColor = System.Drawing.Color.Black;
            this.btnAuto.GlowColor = System.Drawing.Color.LightGreen;
            this.btnAuto.IsGlow = true;
            this.btnAuto.Location = new System.Drawing.Point(276, 3);
            this.btnAuto.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.btnAuto.Name = "btnAuto";
            this.btnAuto.Size = new System.Drawing.Size(48, 21);
            this.btnAuto.TabIndex = 11;
            this.btnAuto.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAuto.TextPosition = 3;
            this.btnAuto.Click += new System.EventHandler(this.btnAuto_Click);
            // 
            // numCurr
            // 
            this.numCurr.DecimalPlaces = 2;
            this.numCurr.Dock = System.Windows.Forms.DockStyle.Right;
            this.numCurr.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numCurr.Location = new System.Drawing.Point(662, 3);
            this.numCurr.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numCurr.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numCurr.Name = "numCurr";
            this.numCurr.Size = new System.Drawing.Size(60, 20);
            this.numCurr.TabIndex = 13;
            // 
            // numWriteAdd
            // 
            this.numWriteAdd.DecimalPlaces = 2;
            this.numWriteAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numWriteAdd.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numWriteAdd.Location = new System.Drawing.Point(583, 3);
            this.numWriteAdd.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numWriteAdd.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numWriteAdd.Name = "numWriteAdd";
            this.numWriteAdd.Size = new System.Drawing.Size(59, 20);
            this.numWriteAdd.TabIndex = 12;
            // 
            // btnSet
            // 
            this.btnSet.BackColor = System.Drawing.Color.White;
            this.btnSet.BaseColor = System.Drawing.Color.White;
            this.btnSet.ButtonColor = System.Drawing.Color.DarkGray;
            this.btnSet.ButtonText = "Set";
            this.btnSet.CornerRadius = 4;
            this.btnSet.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSet.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSet.Font = new System.Drawing.Font("Arial", 9F);
            this.btnSet.ForeColor = System.Drawing.Color.Black;
            this.btnSet.GlowColor = System.Drawing.Color.LightGreen;
            this.btnSet.IsGlow = true;
            this.btnSet.Location = new System.Drawing.Point(725, 2);
            this.btnSet.Margin = new System.Windows.Forms.Padding(0, 2, 3, 5);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(40, 20);
            this.btnSet.TabIndex = 14;
            this.btnSet.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSet.TextPosition = 3;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // numDefAntPower
            // 
            this.numDefAntPower.DecimalPlaces = 2;
            this.numDefAntPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numDefAntPower.Enabled = false;
            this.numDefAntPower.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numDefAntPower.Location = new System.Drawing.Point(328, 3);
            this.numDefAntPower.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numDefAntPower.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numDefAntPower.Name = "numDefAntPower";
            this.numDefAntPower.Size = new System.Drawing.Size(59, 20);
            this.numDefAntPower.TabIndex = 15;
            // 
            // AntennaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AntennaView";
            this.Size = new System.Drawing.Size(772, 27);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPortPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPortPowerWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgAntennaPowerWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCurr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDefAntPower)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Single-row, 14-column table that lays out all controls left to right at fixed widths.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblNumber;
        private System.Windows.Forms.CheckBox chkIsEnabled;
        private BindingComboBox cmbAntennaType;
        private System.Windows.Forms.NumericUpDown numGain;
        private System.Windows.Forms.NumericUpDown numPortPower;
        private System.Windows.Forms.NumericUpDown numLoss;
        private BindingComboBox cmbCableType;
        /// <summary>
        /// Warning icon beside port power; it starts hidden and only OnPropertyChanged shows it.
        /// </summary>
        private System.Windows.Forms.PictureBox imgPortPowerWarning;
        /// <summary>
        /// Warning icon beside default antenna power; it starts hidden and only OnPropertyChanged
        /// shows it.
        /// </summary>
        private System.Windows.Forms.PictureBox imgAntennaPowerWarning;
        /// <summary>
        /// One tooltip serves both warning icons, each with its own text.
        /// </summary>
        private System.Windows.Forms.ToolTip ttWarning;
        private ElnovexButton btnAuto;
        /// <summary>
        /// Current power field, bound to Curr_AntPower; unlike the other spinners it is docked
        /// right.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numCurr;
        private System.Windows.Forms.NumericUpDown numWriteAdd;
        private ElnovexButton btnSet;
        private System.Windows.Forms.NumericUpDown numDefAntPower;

        #endregion

        #endregion
    }
}
