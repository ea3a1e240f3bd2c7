/*
 * A WinForms panel that shows reader system information: temperature, firmware version, CPU and PA
 * modules, license key, up-time and last PC. It also carries an editable system-time picker and an
 * auto-select check box. The constructor stores the presentation model, builds the controls, then
 * gives the model a back-reference to this view. OnLoad binds each control to a model property and
 * shows or hides controls according to Program.Curr_ProtocolType. InitializeComponent creates the
 * controls and takes their layout, text and help settings from the SystemView resources.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Utility;
using Elnovex.Uhf.Driver;
using System.Drawing;
using Be.Windows.Forms;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    public class SystemView : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox tbLicenseKey;
        private System.Windows.Forms.Label blbLicenseKey;
        private System.Windows.Forms.TextBox tbReaderTemperature;
        private System.Windows.Forms.TextBox tbSWVersionReader;
        private System.Windows.Forms.Label lblDegree;
        private System.Windows.Forms.Label lblCpuModule;
        private System.Windows.Forms.Label lblFWVersionReader;
        private System.Windows.Forms.Label lblTemperatureReader;
        private System.Windows.Forms.DateTimePicker dtpSystemTime;
        private System.Windows.Forms.Label lblSysTime;
        private System.Windows.Forms.PictureBox pbAdvanced_SepLine_4;
        private System.Windows.Forms.Label lblSystemTime;
        private System.Windows.Forms.PictureBox pbAdvanced_SepLine_12;
        private System.Windows.Forms.Label lblReaderInformation;
        private System.Windows.Forms.TextBox txtCpuModule;
        private System.Windows.Forms.TextBox txtPAModule;
        private System.Windows.Forms.Label lblPAModule;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.TextBox textBoxUpTime;
        private System.Windows.Forms.Label labelUpTime;
        private System.Windows.Forms.TextBox textBoxLastPC;
        private System.Windows.Forms.Label labelLastPC;
        private System.Windows.Forms.CheckBox cbAutoselect;
        private System.Windows.Forms.Label lblHWVariant;
        private System.Windows.Forms.Label lblHWVersion;

        public SystemView(SystemPresentationModel presentationModel)
        {
            this.PresentationModel = presentationModel;

            InitializeComponent();
            // This runs after InitializeComponent, so the model receives the view only once all
            // its controls exist.
            this.PresentationModel.ViewObj = this;
        }

        /// <summary>
        /// The setter is private, so the model stays fixed for the life of the view.
        /// </summary>
        public SystemPresentationModel PresentationModel { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            // The base call raises Load first, so Load handlers run before the bindings below are
            // added.
            base.OnLoad(e);

            // The system time is written back to the model only when the picker validates, not on
            // every value change.
            this.dtpSystemTime.AddBinding(() => dtpSystemTime.Value, PresentationModel, () => PresentationModel.SystemTime, DataSourceUpdateMode.OnValidation);
            // With Never, these fields only display model values; control edits are not written
            // back.
            this.tbReaderTemperature.AddBinding(() => tbReaderTemperature.Text, PresentationModel, () => PresentationModel.Temperature, DataSourceUpdateMode.Never);
            this.txtCpuModule.AddBinding(() => txtCpuModule.Text, PresentationModel, () => PresentationModel.CpuModule, DataSourceUpdateMode.Never);
            this.txtPAModule.AddBinding(() => txtPAModule.Text, PresentationModel, () => PresentationModel.PAModule, DataSourceUpdateMode.Never);
            this.tbSWVersionReader.AddBinding(() => tbSWVersionReader.Text, PresentationModel, () => PresentationModel.FirmwareVersion, DataSourceUpdateMode.Never);
            this.tbLicenseKey.AddBinding(() => tbLicenseKey.Text, PresentationModel, () => PresentationModel.LicenseKey, DataSourceUpdateMode.Never);
            this.textBoxUpTime.AddBinding(() => textBoxUpTime.Text, PresentationModel, () => PresentationModel.UpTime, DataSourceUpdateMode.Never);
            // Each change to the check box is pushed straight to the model.
            this.cbAutoselect.AddBinding(()=>cbAutoselect.Checked, PresentationModel, ()=>PresentationModel.AutoSelect, DataSourceUpdateMode.OnPropertyChanged);
            this.textBoxLastPC.AddBinding(() => textBoxLastPC.Text, PresentationModel, () => PresentationModel.LastPC, DataSourceUpdateMode.OnPropertyChanged);

            // The protocol is checked once, at load. Protocol types other than the four named
            // below leave every control at the visibility set in the designer resources.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                lblSysTime.Show();
                dtpSystemTime.Show();
                blbLicenseKey.Show();
                tbLicenseKey.Show();
                lblCpuModule.Show();
                lblPAModule.Show();
                txtPAModule.Show();

                labelUpTime.Hide();
                textBoxUpTime.Hide();
                labelLastPC.Hide();
                textBoxLastPC.Hide();
                cbAutoselect.Hide();

                // Both hardware labels are hidden for the legacy protocol.
                lblHWVersion.Hide();
                lblHWVariant.Hide();
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007||  Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007||Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                lblSysTime.Hide();
                dtpSystemTime.Hide();
                blbLicenseKey.Hide();
                tbLicenseKey.Hide();
                lblCpuModule.Hide();
                lblPAModule.Hide();
                txtPAModule.Hide();

                // The hardware variant stays hidden for these protocols, while the hardware
                // version label is shown after the sub-branches.
                lblHWVariant.Hide();
                
                // Up-time is shown for all three of these protocols.
                labelUpTime.Show();
                textBoxUpTime.Show();
                
                // BIS_V_007 shows the last host but not auto-select. BIS_U_61xx_007 shows neither. UHF_IOL shows
                // both.
                if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
                {
                    textBoxLastPC.Show();
                    labelLastPC.Show();
                    cbAutoselect.Hide();
                }
                else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                {
                    textBoxLastPC.Hide();
                    labelLastPC.Hide();
                    cbAutoselect.Hide();
                }
                else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
                {
                    textBoxLastPC.Show();
                    labelLastPC.Show();
                    cbAutoselect.Show();
                }
               
                lblHWVersion.Show();
            }    
        }

        /// <summary>
        /// The components container is disposed only on an explicit Dispose, when disposing is
        /// true, and only if it was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated code. Positions, texts and ShowHelp flags come from the SystemView
        /// resources through ApplyResources and GetObject. The picker's initial value is replaced
        /// by the model's SystemTime once the OnLoad binding is added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemView));
            this.tbLicenseKey = new System.Windows.Forms.TextBox();
            this.blbLicenseKey = new System.Windows.Forms.Label();
            this.tbReaderTemperature = new System.Windows.Forms.TextBox();
            this.tbSWVersionReader = new System.Windows.Forms.TextBox();
            this.lblDegree = new System.Windows.Forms.Label();
            this.lblCpuModule = new System.Windows.Forms.Label();
            this.lblFWVersionReader = new System.Windows.Forms.Label();
            this.lblTemperatureReader = new System.Windows.Forms.Label();
            this.dtpSystemTime = new System.Windows.Forms.DateTimePicker();
            this.lblSysTime = new System.Windows.Forms.Label();
            this.pbAdvanced_SepLine_4 = new System.Windows.Forms.PictureBox();
            this.lblSystemTime = new System.Windows.Forms.Label();
            this.pbAdvanced_SepLine_12 = new System.Windows.Forms.PictureBox();
            this.lblReaderInformation = new System.Windows.Forms.Label();
            this.txtCpuModule = new System.Windows.Forms.TextBox();
            this.txtPAModule = new System.Windows.Forms.TextBox();
            this.lblPAModule = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.textBoxUpTime = new System.Windows.Forms.TextBox();
            this.labelUpTime = new System.Windows.Forms.Label();
            this.textBoxLastPC = new System.Windows.Forms.TextBox();
            this.labelLastPC = new System.Windows.Forms.Label();
            this.lblHWVariant = new System.Windows.Forms.Label();
            this.lblHWVersion = new System.Windows.Forms.Label();
            this.cbAutoselect = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_12)).BeginInit();
            this.SuspendLayout();
            // 
            // tbLicenseKey
            // 
            this.tbLicenseKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbLicenseKey, "tbLicenseKey");
            this.tbLicenseKey.Name = "tbLicenseKey";
            this.tbLicenseKey.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.tbLicenseKey, ((bool)(resources.GetObject("tbLicenseKey.ShowHelp"))));
            // 
            // blbLicenseKey
            // 
            resources.ApplyResources(this.blbLicenseKey, "blbLicenseKey");
            this.blbLicenseKey.Name = "blbLicenseKey";
            this.helpProvider1.SetShowHelp(this.blbLicenseKey, ((bool)(resources.GetObject("blbLicenseKey.ShowHelp"))));
            // 
            // tbReaderTemperature
            // 
            this.tbReaderTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbReaderTemperature, "tbReaderTemperature");
            this.tbReaderTemperature.Name = "tbReaderTemperature";
            this.tbReaderTemperature.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.tbReaderTemperature, ((bool)(resources.GetObject("tbReaderTemperature.ShowHelp"))));
            // 
            // tbSWVersionReader
            // 
            this.tbSWVersionReader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbSWVersionReader, "tbSWVersionReader");
            this.tbSWVersionReader.Name = "tbSWVersionReader";
            this.tbSWVersionReader.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.tbSWVersionReader, ((bool)(resources.GetObject("tbSWVersionReader.ShowHelp"))));
            // 
            // lblDegree
            // 
            resources.ApplyResources(this.lblDegree, "lblDegree");
            this.lblDegree.Name = "lblDegree";
            this.helpProvider1.SetShowHelp(this.lblDegree, ((bool)(resources.GetObject("lblDegree.ShowHelp"))));
            // 
            // lblCpuModule
            // 
            resources.ApplyResources(this.lblCpuModule, "lblCpuModule");
            this.lblCpuModule.Name = "lblCpuModule";
            this.helpProvider1.SetShowHelp(this.lblCpuModule, ((bool)(resources.GetObject("lblCpuModule.ShowHelp"))));
            // 
            // lblFWVersionReader
            // 
            resources.ApplyResources(this.lblFWVersionReader, "lblFWVersionReader");
            this.lblFWVersionReader.Name = "lblFWVersionReader";
            this.helpProvider1.SetShowHelp(this.lblFWVersionReader, ((bool)(resources.GetObject("lblFWVersionReader.ShowHelp"))));
            // 
            // lblTemperatureReader
            // 
            resources.ApplyResources(this.lblTemperatureReader, "lblTemperatureReader");
            this.lblTemperatureReader.Name = "lblTemperatureReader";
            this.helpProvider1.SetShowHelp(this.lblTemperatureReader, ((bool)(resources.GetObject("lblTemperatureReader.ShowHelp"))));
            // 
            // dtpSystemTime
            // 
            resources.ApplyResources(this.dtpSystemTime, "dtpSystemTime");
            this.dtpSystemTime.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpSystemTime.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtpSystemTime.CalendarTitleBackColor = System.Drawing.Color.ForestGreen;
            this.dtpSystemTime.CalendarTitleForeColor = System.Drawing.Color.White;
            this.dtpSystemTime.CalendarTrailingForeColor = System.Drawing.Color.DarkGray;
            this.dtpSystemTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSystemTime.Name = "dtpSystemTime";
            this.helpProvider1.SetShowHelp(this.dtpSystemTime, ((bool)(resources.GetObject("dtpSystemTime.ShowHelp"))));
            this.dtpSystemTime.Value = new System.DateTime(2001, 1, 1, 0, 0, 0, 0);
            // 
            // lblSysTime
            // 
            resources.ApplyResources(this.lblSysTime, "lblSysTime");
            this.lblSysTime.Name = "lblSysTime";
            this.helpProvider1.SetShowHelp(this.lblSysTime, ((bool)(resources.GetObject("lblSysTime.ShowHelp"))));
            // 
            // pbAdvanced_SepLine_4
            // 
            this.pbAdvanced_SepLine_4.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbAdvanced_SepLine_4, "pbAdvanced_SepLine_4");
            this.pbAdvanced_SepLine_4.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_4.Name = "pbAdvanced_SepLine_4";
            this.helpProvider1.SetShowHelp(this.pbAdvanced_SepLine_4, ((bool)(resources.GetObject("pbAdvanced_SepLine_4.ShowHelp"))));
            this.pbAdvanced_SepLine_4.TabStop = false;
            // 
            // lblSystemTime
            // 
            resources.ApplyResources(this.lblSystemTime, "lblSystemTime");
            this.lblSystemTime.Name = "lblSystemTime";
            this.helpProvider1.SetShowHelp(this.lblSystemTime, ((bool)(resources.GetObject("lblSystemTime.ShowHelp"))));
            // 
            // pbAdvanced_SepLine_12
            // 
            this.pbAdvanced_SepLine_12.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbAdvanced_SepLine_12, "pbAdvanced_SepLine_12");
            this.pbAdvanced_SepLine_12.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_12.Name = "pbAdvanced_SepLine_12";
            this.helpProvider1.SetShowHelp(this.pbAdvanced_SepLine_12, ((bool)(resources.GetObject("pbAdvanced_SepLine_12.ShowHelp"))));
            this.pbAdvanced_SepLine_12.TabStop = false;
            // 
            // lblReaderInformation
            // 
            resources.ApplyResources(this.lblReaderInformation, "lblReaderInformation");
            this.lblReaderInformation.Name = "lblReaderInformation";
            this.helpProvider1.SetShowHelp(this.lblReaderInformation, ((bool)(resources.GetObject("lblReaderInformation.ShowHelp"))));
            // 
            // txtCpuModule
            // 
            this.txtCpuModule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCpuModule, "txtCpuModule");
            this.txtCpuModule.Name = "txtCpuModule";
            this.txtCpuModule.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.txtCpuModule, ((bool)(resources.GetObject("txtCpuModule.ShowHelp"))));
            // 
            // txtPAModule
            // 
            this.txtPAModule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtPAModule, "txtPAModule");
            this.txtPAModule.Name = "txtPAModule";
            this.txtPAModule.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.txtPAModule, ((bool)(resources.GetObject("txtPAModule.ShowHelp"))));
            // 
            // lblPAModule
            // 
            resources.ApplyResources(this.lblPAModule, "lblPAModule");
            this.lblPAModule.Name = "lblPAModule";
            this.helpProvider1.SetShowHelp(this.lblPAModule, ((bool)(resources.GetObject("lblPAModule.ShowHelp"))));
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // textBoxUpTime
            // 
            this.textBoxUpTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBoxUpTime, "textBoxUpTime");
            this.textBoxUpTime.Name = "textBoxUpTime";
            this.textBoxUpTime.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.textBoxUpTime, ((bool)(resources.GetObject("textBoxUpTime.ShowHelp"))));
            // 
            // labelUpTime
            // 
            resources.ApplyResources(this.labelUpTime, "labelUpTime");
            this.labelUpTime.Name = "labelUpTime";
            this.helpProvider1.SetShowHelp(this.labelUpTime, ((bool)(resources.GetObject("labelUpTime.ShowHelp"))));
            // 
            // textBoxLastPC
            // 
            this.textBoxLastPC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBoxLastPC, "textBoxLastPC");
            this.textBoxLastPC.Name = "textBoxLastPC";
            this.textBoxLastPC.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.textBoxLastPC, ((bool)(resources.GetObject("textBoxLastPC.ShowHelp"))));
            // 
            // labelLastPC
            // 
            resources.ApplyResources(this.labelLastPC, "labelLastPC");
            this.labelLastPC.Name = "labelLastPC";
            this.helpProvider1.SetShowHelp(this.labelLastPC, ((bool)(resources.GetObject("labelLastPC.ShowHelp"))));
            // 
            // lblHWVariant
            // 
            resources.ApplyResources(this.lblHWVariant, "lblHWVariant");
            this.lblHWVariant.Name = "lblHWVariant";
            this.helpProvider1.SetShowHelp(this.lblHWVariant, ((bool)(resources.GetObject("lblHWVariant.ShowHelp"))));
            // 
            // lblHWVersion
            // 
            resources.ApplyResources(this.lblHWVersion, "lblHWVersion");
            this.lblHWVersion.Name = "lblHWVersion";
            this.helpProvider1.SetShowHelp(this.lblHWVersion, ((bool)(resources.GetObject("lblHWVersion.ShowHelp"))));
            // 
            // cbAutoselect
            // 
            resources.ApplyResources(this.cbAutoselect, "cbAutoselect");
            this.cbAutoselect.Name = "cbAutoselect";
            this.cbAutoselect.UseVisualStyleBackColor = true;
            // 
            // SystemView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblHWVariant);
            this.Controls.Add(this.lblHWVersion);
            this.Controls.Add(this.cbAutoselect);
            this.Controls.Add(this.textBoxLastPC);
            this.Controls.Add(this.labelLastPC);
            this.Controls.Add(this.textBoxUpTime);
            this.Controls.Add(this.labelUpTime);
            this.Controls.Add(this.txtPAModule);
            this.Controls.Add(this.lblPAModule);
            this.Controls.Add(this.txtCpuModule);
            this.Controls.Add(this.tbLicenseKey);
            this.Controls.Add(this.blbLicenseKey);
            this.Controls.Add(this.tbReaderTemperature);
            this.Controls.Add(this.tbSWVersionReader);
            this.Controls.Add(this.lblDegree);
            this.Controls.Add(this.lblCpuModule);
            this.Controls.Add(this.lblFWVersionReader);
            this.Controls.Add(this.lblTemperatureReader);
            this.Controls.Add(this.dtpSystemTime);
            this.Controls.Add(this.lblSysTime);
            this.Controls.Add(this.pbAdvanced_SepLine_4);
            this.Controls.Add(this.lblSystemTime);
            this.Controls.Add(this.pbAdvanced_SepLine_12);
            this.Controls.Add(this.lblReaderInformation);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            resources.ApplyResources(this, "$this");
            this.Name = "SystemView";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_12)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
