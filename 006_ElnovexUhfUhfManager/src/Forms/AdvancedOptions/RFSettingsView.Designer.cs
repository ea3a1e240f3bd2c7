namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    partial class RFSettingsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RFSettingsView));
            this.lblChannelAntenna0 = new System.Windows.Forms.Label();
            this.lblChannelAntenn1 = new System.Windows.Forms.Label();
            this.lblChannelAntenn2 = new System.Windows.Forms.Label();
            this.lblChannelAntenn3 = new System.Windows.Forms.Label();
            this.cbAntenna3ETSIChannel7 = new System.Windows.Forms.CheckBox();
            this.cbAntenna3ETSIChannel13 = new System.Windows.Forms.CheckBox();
            this.cbAntenna3ETSIChannel10 = new System.Windows.Forms.CheckBox();
            this.cbAntenna3ETSIChannel4 = new System.Windows.Forms.CheckBox();
            this.cbAntenna2ETSIChannel7 = new System.Windows.Forms.CheckBox();
            this.cbAntenna2ETSIChannel13 = new System.Windows.Forms.CheckBox();
            this.cbAntenna2ETSIChannel10 = new System.Windows.Forms.CheckBox();
            this.cbAntenna2ETSIChannel4 = new System.Windows.Forms.CheckBox();
            this.cbAntenna1ETSIChannel7 = new System.Windows.Forms.CheckBox();
            this.cbAntenna1ETSIChannel13 = new System.Windows.Forms.CheckBox();
            this.cbAntenna1ETSIChannel10 = new System.Windows.Forms.CheckBox();
            this.cbAntenna1ETSIChannel4 = new System.Windows.Forms.CheckBox();
            this.lblChannel7 = new System.Windows.Forms.Label();
            this.lblChannel10 = new System.Windows.Forms.Label();
            this.lblChannel13 = new System.Windows.Forms.Label();
            this.lblChannel4 = new System.Windows.Forms.Label();
            this.cbAntenna0ETSIChannel7 = new System.Windows.Forms.CheckBox();
            this.cbAntenna0ETSIChannel13 = new System.Windows.Forms.CheckBox();
            this.cbAntenna0ETSIChannel10 = new System.Windows.Forms.CheckBox();
            this.cbAntenna0ETSIChannel4 = new System.Windows.Forms.CheckBox();
            this.pbAdvanced_SepLine_14 = new System.Windows.Forms.PictureBox();
            this.lblETSIChannel = new System.Windows.Forms.Label();
            this.lblChannelNumber = new System.Windows.Forms.Label();
            this.cbComStandard = new System.Windows.Forms.ComboBox();
            this.lblComStandard = new System.Windows.Forms.Label();
            this.cbModulationType = new System.Windows.Forms.ComboBox();
            this.lblModulationType = new System.Windows.Forms.Label();
            this.lblProfileList = new System.Windows.Forms.Label();
            this.pbAdvanced_SepLine_3 = new System.Windows.Forms.PictureBox();
            this.lblProfileSettings = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lblCarrierFUT = new System.Windows.Forms.Label();
            this.numCarrierFUT = new System.Windows.Forms.NumericUpDown();
            this.pbAdvanced_SepLine_2 = new System.Windows.Forms.PictureBox();
            this.lblCarrierFollowUpTime = new System.Windows.Forms.Label();
            this.cbAntenna3ETSIChannel5 = new System.Windows.Forms.CheckBox();
            this.cbAntenna2ETSIChannel5 = new System.Windows.Forms.CheckBox();
            this.cbAntenna1ETSIChannel5 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbAntenna0ETSIChannel5 = new System.Windows.Forms.CheckBox();
            this.cbAntenna3ETSIChannel6 = new System.Windows.Forms.CheckBox();
            this.cbAntenna2ETSIChannel6 = new System.Windows.Forms.CheckBox();
            this.cbAntenna1ETSIChannel6 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbAntenna0ETSIChannel6 = new System.Windows.Forms.CheckBox();
            this.cbAntenna3ETSIChannel8 = new System.Windows.Forms.CheckBox();
            this.cbAntenna2ETSIChannel8 = new System.Windows.Forms.CheckBox();
            this.cbAntenna1ETSIChannel8 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbAntenna0ETSIChannel8 = new System.Windows.Forms.CheckBox();
            this.cbAntenna3ETSIChannel9 = new System.Windows.Forms.CheckBox();
            this.cbAntenna2ETSIChannel9 = new System.Windows.Forms.CheckBox();
            this.cbAntenna1ETSIChannel9 = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbAntenna0ETSIChannel9 = new System.Windows.Forms.CheckBox();
            this.cbAntenna3ETSIChannel11 = new System.Windows.Forms.CheckBox();
            this.cbAntenna2ETSIChannel11 = new System.Windows.Forms.CheckBox();
            this.cbAntenna1ETSIChannel11 = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbAntenna0ETSIChannel11 = new System.Windows.Forms.CheckBox();
            this.cbAntenna3ETSIChannel12 = new System.Windows.Forms.CheckBox();
            this.cbAntenna2ETSIChannel12 = new System.Windows.Forms.CheckBox();
            this.cbAntenna1ETSIChannel12 = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbAntenna0ETSIChannel12 = new System.Windows.Forms.CheckBox();
            this.cbGlobalETSIChannel12 = new System.Windows.Forms.CheckBox();
            this.cbGlobalETSIChannel11 = new System.Windows.Forms.CheckBox();
            this.cbGlobalETSIChannel9 = new System.Windows.Forms.CheckBox();
            this.cbGlobalETSIChannel8 = new System.Windows.Forms.CheckBox();
            this.cbGlobalETSIChannel6 = new System.Windows.Forms.CheckBox();
            this.cbGlobalETSIChannel5 = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbGlobalETSIChannel7 = new System.Windows.Forms.CheckBox();
            this.cbGlobalETSIChannel13 = new System.Windows.Forms.CheckBox();
            this.cbGlobalETSIChannel10 = new System.Windows.Forms.CheckBox();
            this.cbGlobalETSIChannel4 = new System.Windows.Forms.CheckBox();
            this.lblChannelSwitchingMode = new System.Windows.Forms.Label();
            this.rdMode0 = new System.Windows.Forms.RadioButton();
            this.rdMode1 = new System.Windows.Forms.RadioButton();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.cbProfileList = new Elnovex.Uhf.UhfManager.Controls.BindingComboBox();
            this.panelCover = new System.Windows.Forms.Panel();
            this.cbPreamble = new System.Windows.Forms.CheckBox();
            this.lblPreamble = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCarrierFUT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblChannelAntenna0
            // 
            resources.ApplyResources(this.lblChannelAntenna0, "lblChannelAntenna0");
            this.lblChannelAntenna0.Name = "lblChannelAntenna0";
            this.helpProvider1.SetShowHelp(this.lblChannelAntenna0, ((bool)(resources.GetObject("lblChannelAntenna0.ShowHelp"))));
            // 
            // lblChannelAntenn1
            // 
            resources.ApplyResources(this.lblChannelAntenn1, "lblChannelAntenn1");
            this.lblChannelAntenn1.Name = "lblChannelAntenn1";
            this.helpProvider1.SetShowHelp(this.lblChannelAntenn1, ((bool)(resources.GetObject("lblChannelAntenn1.ShowHelp"))));
            // 
            // lblChannelAntenn2
            // 
            resources.ApplyResources(this.lblChannelAntenn2, "lblChannelAntenn2");
            this.lblChannelAntenn2.Name = "lblChannelAntenn2";
            this.helpProvider1.SetShowHelp(this.lblChannelAntenn2, ((bool)(resources.GetObject("lblChannelAntenn2.ShowHelp"))));
            // 
            // lblChannelAntenn3
            // 
            resources.ApplyResources(this.lblChannelAntenn3, "lblChannelAntenn3");
            this.lblChannelAntenn3.Name = "lblChannelAntenn3";
            this.helpProvider1.SetShowHelp(this.lblChannelAntenn3, ((bool)(resources.GetObject("lblChannelAntenn3.ShowHelp"))));
            // 
            // cbAntenna3ETSIChannel7
            // 
            resources.ApplyResources(this.cbAntenna3ETSIChannel7, "cbAntenna3ETSIChannel7");
            this.cbAntenna3ETSIChannel7.Name = "cbAntenna3ETSIChannel7";
            this.helpProvider1.SetShowHelp(this.cbAntenna3ETSIChannel7, ((bool)(resources.GetObject("cbAntenna3ETSIChannel7.ShowHelp"))));
            this.cbAntenna3ETSIChannel7.UseVisualStyleBackColor = true;
            // 
            // cbAntenna3ETSIChannel13
            // 
            resources.ApplyResources(this.cbAntenna3ETSIChannel13, "cbAntenna3ETSIChannel13");
            this.cbAntenna3ETSIChannel13.Name = "cbAntenna3ETSIChannel13";
            this.helpProvider1.SetShowHelp(this.cbAntenna3ETSIChannel13, ((bool)(resources.GetObject("cbAntenna3ETSIChannel13.ShowHelp"))));
            this.cbAntenna3ETSIChannel13.UseVisualStyleBackColor = true;
            // 
            // cbAntenna3ETSIChannel10
            // 
            resources.ApplyResources(this.cbAntenna3ETSIChannel10, "cbAntenna3ETSIChannel10");
            this.cbAntenna3ETSIChannel10.Name = "cbAntenna3ETSIChannel10";
            this.helpProvider1.SetShowHelp(this.cbAntenna3ETSIChannel10, ((bool)(resources.GetObject("cbAntenna3ETSIChannel10.ShowHelp"))));
            this.cbAntenna3ETSIChannel10.UseVisualStyleBackColor = true;
            // 
            // cbAntenna3ETSIChannel4
            // 
            resources.ApplyResources(this.cbAntenna3ETSIChannel4, "cbAntenna3ETSIChannel4");
            this.cbAntenna3ETSIChannel4.Name = "cbAntenna3ETSIChannel4";
            this.helpProvider1.SetShowHelp(this.cbAntenna3ETSIChannel4, ((bool)(resources.GetObject("cbAntenna3ETSIChannel4.ShowHelp"))));
            this.cbAntenna3ETSIChannel4.UseVisualStyleBackColor = true;
            // 
            // cbAntenna2ETSIChannel7
            // 
            resources.ApplyResources(this.cbAntenna2ETSIChannel7, "cbAntenna2ETSIChannel7");
            this.cbAntenna2ETSIChannel7.Name = "cbAntenna2ETSIChannel7";
            this.helpProvider1.SetShowHelp(this.cbAntenna2ETSIChannel7, ((bool)(resources.GetObject("cbAntenna2ETSIChannel7.ShowHelp"))));
            this.cbAntenna2ETSIChannel7.UseVisualStyleBackColor = true;
            // 
            // cbAntenna2ETSIChannel13
            // 
            resources.ApplyResources(this.cbAntenna2ETSIChannel13, "cbAntenna2ETSIChannel13");
            this.cbAntenna2ETSIChannel13.Name = "cbAntenna2ETSIChannel13";
            this.helpProvider1.SetShowHelp(this.cbAntenna2ETSIChannel13, ((bool)(resources.GetObject("cbAntenna2ETSIChannel13.ShowHelp"))));
            this.cbAntenna2ETSIChannel13.UseVisualStyleBackColor = true;
            // 
            // cbAntenna2ETSIChannel10
            // 
            resources.ApplyResources(this.cbAntenna2ETSIChannel10, "cbAntenna2ETSIChannel10");
            this.cbAntenna2ETSIChannel10.Name = "cbAntenna2ETSIChannel10";
            this.helpProvider1.SetShowHelp(this.cbAntenna2ETSIChannel10, ((bool)(resources.GetObject("cbAntenna2ETSIChannel10.ShowHelp"))));
            this.cbAntenna2ETSIChannel10.UseVisualStyleBackColor = true;
            // 
            // cbAntenna2ETSIChannel4
            // 
            resources.ApplyResources(this.cbAntenna2ETSIChannel4, "cbAntenna2ETSIChannel4");
            this.cbAntenna2ETSIChannel4.Name = "cbAntenna2ETSIChannel4";
            this.helpProvider1.SetShowHelp(this.cbAntenna2ETSIChannel4, ((bool)(resources.GetObject("cbAntenna2ETSIChannel4.ShowHelp"))));
            this.cbAntenna2ETSIChannel4.UseVisualStyleBackColor = true;
            // 
            // cbAntenna1ETSIChannel7
            // 
            resources.ApplyResources(this.cbAntenna1ETSIChannel7, "cbAntenna1ETSIChannel7");
            this.cbAntenna1ETSIChannel7.Name = "cbAntenna1ETSIChannel7";
            this.helpProvider1.SetShowHelp(this.cbAntenna1ETSIChannel7, ((bool)(resources.GetObject("cbAntenna1ETSIChannel7.ShowHelp"))));
            this.cbAntenna1ETSIChannel7.UseVisualStyleBackColor = true;
            // 
            // cbAntenna1ETSIChannel13
            // 
            resources.ApplyResources(this.cbAntenna1ETSIChannel13, "cbAntenna1ETSIChannel13");
            this.cbAntenna1ETSIChannel13.Name = "cbAntenna1ETSIChannel13";
            this.helpProvider1.SetShowHelp(this.cbAntenna1ETSIChannel13, ((bool)(resources.GetObject("cbAntenna1ETSIChannel13.ShowHelp"))));
            this.cbAntenna1ETSIChannel13.UseVisualStyleBackColor = true;
            // 
            // cbAntenna1ETSIChannel10
            // 
            resources.ApplyResources(this.cbAntenna1ETSIChannel10, "cbAntenna1ETSIChannel10");
            this.cbAntenna1ETSIChannel10.Name = "cbAntenna1ETSIChannel10";
            this.helpProvider1.SetShowHelp(this.cbAntenna1ETSIChannel10, ((bool)(resources.GetObject("cbAntenna1ETSIChannel10.ShowHelp"))));
            this.cbAntenna1ETSIChannel10.UseVisualStyleBackColor = true;
            // 
            // cbAntenna1ETSIChannel4
            // 
            resources.ApplyResources(this.cbAntenna1ETSIChannel4, "cbAntenna1ETSIChannel4");
            this.cbAntenna1ETSIChannel4.Name = "cbAntenna1ETSIChannel4";
            this.helpProvider1.SetShowHelp(this.cbAntenna1ETSIChannel4, ((bool)(resources.GetObject("cbAntenna1ETSIChannel4.ShowHelp"))));
            this.cbAntenna1ETSIChannel4.UseVisualStyleBackColor = true;
            // 
            // lblChannel7
            // 
            resources.ApplyResources(this.lblChannel7, "lblChannel7");
            this.lblChannel7.Name = "lblChannel7";
            this.helpProvider1.SetShowHelp(this.lblChannel7, ((bool)(resources.GetObject("lblChannel7.ShowHelp"))));
            // 
            // lblChannel10
            // 
            resources.ApplyResources(this.lblChannel10, "lblChannel10");
            this.lblChannel10.Name = "lblChannel10";
            this.helpProvider1.SetShowHelp(this.lblChannel10, ((bool)(resources.GetObject("lblChannel10.ShowHelp"))));
            // 
            // lblChannel13
            // 
            resources.ApplyResources(this.lblChannel13, "lblChannel13");
            this.lblChannel13.Name = "lblChannel13";
            this.helpProvider1.SetShowHelp(this.lblChannel13, ((bool)(resources.GetObject("lblChannel13.ShowHelp"))));
            // 
            // lblChannel4
            // 
            resources.ApplyResources(this.lblChannel4, "lblChannel4");
            this.lblChannel4.Name = "lblChannel4";
            this.helpProvider1.SetShowHelp(this.lblChannel4, ((bool)(resources.GetObject("lblChannel4.ShowHelp"))));
            // 
            // cbAntenna0ETSIChannel7
            // 
            resources.ApplyResources(this.cbAntenna0ETSIChannel7, "cbAntenna0ETSIChannel7");
            this.cbAntenna0ETSIChannel7.Name = "cbAntenna0ETSIChannel7";
            this.helpProvider1.SetShowHelp(this.cbAntenna0ETSIChannel7, ((bool)(resources.GetObject("cbAntenna0ETSIChannel7.ShowHelp"))));
            this.cbAntenna0ETSIChannel7.UseVisualStyleBackColor = true;
            // 
            // cbAntenna0ETSIChannel13
            // 
            resources.ApplyResources(this.cbAntenna0ETSIChannel13, "cbAntenna0ETSIChannel13");
            this.cbAntenna0ETSIChannel13.Name = "cbAntenna0ETSIChannel13";
            this.helpProvider1.SetShowHelp(this.cbAntenna0ETSIChannel13, ((bool)(resources.GetObject("cbAntenna0ETSIChannel13.ShowHelp"))));
            this.cbAntenna0ETSIChannel13.UseVisualStyleBackColor = true;
            // 
            // cbAntenna0ETSIChannel10
            // 
            resources.ApplyResources(this.cbAntenna0ETSIChannel10, "cbAntenna0ETSIChannel10");
            this.cbAntenna0ETSIChannel10.Name = "cbAntenna0ETSIChannel10";
            this.helpProvider1.SetShowHelp(this.cbAntenna0ETSIChannel10, ((bool)(resources.GetObject("cbAntenna0ETSIChannel10.ShowHelp"))));
            this.cbAntenna0ETSIChannel10.UseVisualStyleBackColor = true;
            // 
            // cbAntenna0ETSIChannel4
            // 
            resources.ApplyResources(this.cbAntenna0ETSIChannel4, "cbAntenna0ETSIChannel4");
            this.cbAntenna0ETSIChannel4.Name = "cbAntenna0ETSIChannel4";
            this.helpProvider1.SetShowHelp(this.cbAntenna0ETSIChannel4, ((bool)(resources.GetObject("cbAntenna0ETSIChannel4.ShowHelp"))));
            this.cbAntenna0ETSIChannel4.UseVisualStyleBackColor = true;
            // 
            // pbAdvanced_SepLine_14
            // 
            this.pbAdvanced_SepLine_14.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbAdvanced_SepLine_14, "pbAdvanced_SepLine_14");
            this.pbAdvanced_SepLine_14.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_14.Name = "pbAdvanced_SepLine_14";
            this.helpProvider1.SetShowHelp(this.pbAdvanced_SepLine_14, ((bool)(resources.GetObject("pbAdvanced_SepLine_14.ShowHelp"))));
            this.pbAdvanced_SepLine_14.TabStop = false;
            // 
            // lblETSIChannel
            // 
            resources.ApplyResources(this.lblETSIChannel, "lblETSIChannel");
            this.lblETSIChannel.Name = "lblETSIChannel";
            this.helpProvider1.SetShowHelp(this.lblETSIChannel, ((bool)(resources.GetObject("lblETSIChannel.ShowHelp"))));
            // 
            // lblChannelNumber
            // 
            resources.ApplyResources(this.lblChannelNumber, "lblChannelNumber");
            this.lblChannelNumber.Name = "lblChannelNumber";
            this.helpProvider1.SetShowHelp(this.lblChannelNumber, ((bool)(resources.GetObject("lblChannelNumber.ShowHelp"))));
            // 
            // cbComStandard
            // 
            this.cbComStandard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbComStandard.FormattingEnabled = true;
            this.cbComStandard.Items.AddRange(new object[] {
            resources.GetString("cbComStandard.Items"),
            resources.GetString("cbComStandard.Items1"),
            resources.GetString("cbComStandard.Items2"),
            resources.GetString("cbComStandard.Items3"),
            resources.GetString("cbComStandard.Items4")});
            resources.ApplyResources(this.cbComStandard, "cbComStandard");
            this.cbComStandard.Name = "cbComStandard";
            this.helpProvider1.SetShowHelp(this.cbComStandard, ((bool)(resources.GetObject("cbComStandard.ShowHelp"))));
            this.cbComStandard.SelectedIndexChanged += new System.EventHandler(this.cbComStandard_SelectedIndexChanged);
            // 
            // lblComStandard
            // 
            resources.ApplyResources(this.lblComStandard, "lblComStandard");
            this.lblComStandard.Name = "lblComStandard";
            this.helpProvider1.SetShowHelp(this.lblComStandard, ((bool)(resources.GetObject("lblComStandard.ShowHelp"))));
            // 
            // cbModulationType
            // 
            this.cbModulationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModulationType.FormattingEnabled = true;
            resources.ApplyResources(this.cbModulationType, "cbModulationType");
            this.cbModulationType.Name = "cbModulationType";
            this.helpProvider1.SetShowHelp(this.cbModulationType, ((bool)(resources.GetObject("cbModulationType.ShowHelp"))));
            // 
            // lblModulationType
            // 
            resources.ApplyResources(this.lblModulationType, "lblModulationType");
            this.lblModulationType.Name = "lblModulationType";
            this.helpProvider1.SetShowHelp(this.lblModulationType, ((bool)(resources.GetObject("lblModulationType.ShowHelp"))));
            // 
            // lblProfileList
            // 
            resources.ApplyResources(this.lblProfileList, "lblProfileList");
            this.lblProfileList.Name = "lblProfileList";
            this.helpProvider1.SetShowHelp(this.lblProfileList, ((bool)(resources.GetObject("lblProfileList.ShowHelp"))));
            //
            // lblPreamble
            //
            resources.ApplyResources(this.lblPreamble, "lblPreamble");
            this.lblProfileList.Name = "lblPreamble";
            this.helpProvider1.SetShowHelp(this.lblPreamble, ((bool)(resources.GetObject("lblPreamble.ShowHelp"))));
            // 
            // pbAdvanced_SepLine_3
            // 
            this.pbAdvanced_SepLine_3.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbAdvanced_SepLine_3, "pbAdvanced_SepLine_3");
            this.pbAdvanced_SepLine_3.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_3.Name = "pbAdvanced_SepLine_3";
            this.helpProvider1.SetShowHelp(this.pbAdvanced_SepLine_3, ((bool)(resources.GetObject("pbAdvanced_SepLine_3.ShowHelp"))));
            this.pbAdvanced_SepLine_3.TabStop = false;
            // 
            // lblProfileSettings
            // 
            resources.ApplyResources(this.lblProfileSettings, "lblProfileSettings");
            this.lblProfileSettings.Name = "lblProfileSettings";
            this.helpProvider1.SetShowHelp(this.lblProfileSettings, ((bool)(resources.GetObject("lblProfileSettings.ShowHelp"))));
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            this.helpProvider1.SetShowHelp(this.label33, ((bool)(resources.GetObject("label33.ShowHelp"))));
            // 
            // lblCarrierFUT
            // 
            resources.ApplyResources(this.lblCarrierFUT, "lblCarrierFUT");
            this.lblCarrierFUT.Name = "lblCarrierFUT";
            this.helpProvider1.SetShowHelp(this.lblCarrierFUT, ((bool)(resources.GetObject("lblCarrierFUT.ShowHelp"))));
            // 
            // numCarrierFUT
            // 
            this.numCarrierFUT.BackColor = System.Drawing.Color.White;
            this.numCarrierFUT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numCarrierFUT.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.numCarrierFUT, "numCarrierFUT");
            this.numCarrierFUT.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numCarrierFUT.Name = "numCarrierFUT";
            this.helpProvider1.SetShowHelp(this.numCarrierFUT, ((bool)(resources.GetObject("numCarrierFUT.ShowHelp"))));
            this.numCarrierFUT.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // pbAdvanced_SepLine_2
            // 
            this.pbAdvanced_SepLine_2.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbAdvanced_SepLine_2, "pbAdvanced_SepLine_2");
            this.pbAdvanced_SepLine_2.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_2.Name = "pbAdvanced_SepLine_2";
            this.helpProvider1.SetShowHelp(this.pbAdvanced_SepLine_2, ((bool)(resources.GetObject("pbAdvanced_SepLine_2.ShowHelp"))));
            this.pbAdvanced_SepLine_2.TabStop = false;
            // 
            // lblCarrierFollowUpTime
            // 
            resources.ApplyResources(this.lblCarrierFollowUpTime, "lblCarrierFollowUpTime");
            this.lblCarrierFollowUpTime.Name = "lblCarrierFollowUpTime";
            this.helpProvider1.SetShowHelp(this.lblCarrierFollowUpTime, ((bool)(resources.GetObject("lblCarrierFollowUpTime.ShowHelp"))));
            // 
            // cbAntenna3ETSIChannel5
            // 
            resources.ApplyResources(this.cbAntenna3ETSIChannel5, "cbAntenna3ETSIChannel5");
            this.cbAntenna3ETSIChannel5.Name = "cbAntenna3ETSIChannel5";
            this.helpProvider1.SetShowHelp(this.cbAntenna3ETSIChannel5, ((bool)(resources.GetObject("cbAntenna3ETSIChannel5.ShowHelp"))));
            this.cbAntenna3ETSIChannel5.UseVisualStyleBackColor = true;
            // 
            // cbAntenna2ETSIChannel5
            // 
            resources.ApplyResources(this.cbAntenna2ETSIChannel5, "cbAntenna2ETSIChannel5");
            this.cbAntenna2ETSIChannel5.Name = "cbAntenna2ETSIChannel5";
            this.helpProvider1.SetShowHelp(this.cbAntenna2ETSIChannel5, ((bool)(resources.GetObject("cbAntenna2ETSIChannel5.ShowHelp"))));
            this.cbAntenna2ETSIChannel5.UseVisualStyleBackColor = true;
            // 
            // cbAntenna1ETSIChannel5
            // 
            resources.ApplyResources(this.cbAntenna1ETSIChannel5, "cbAntenna1ETSIChannel5");
            this.cbAntenna1ETSIChannel5.Name = "cbAntenna1ETSIChannel5";
            this.helpProvider1.SetShowHelp(this.cbAntenna1ETSIChannel5, ((bool)(resources.GetObject("cbAntenna1ETSIChannel5.ShowHelp"))));
            this.cbAntenna1ETSIChannel5.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // cbAntenna0ETSIChannel5
            // 
            resources.ApplyResources(this.cbAntenna0ETSIChannel5, "cbAntenna0ETSIChannel5");
            this.cbAntenna0ETSIChannel5.Name = "cbAntenna0ETSIChannel5";
            this.helpProvider1.SetShowHelp(this.cbAntenna0ETSIChannel5, ((bool)(resources.GetObject("cbAntenna0ETSIChannel5.ShowHelp"))));
            this.cbAntenna0ETSIChannel5.UseVisualStyleBackColor = true;
            // 
            // cbAntenna3ETSIChannel6
            // 
            resources.ApplyResources(this.cbAntenna3ETSIChannel6, "cbAntenna3ETSIChannel6");
            this.cbAntenna3ETSIChannel6.Name = "cbAntenna3ETSIChannel6";
            this.helpProvider1.SetShowHelp(this.cbAntenna3ETSIChannel6, ((bool)(resources.GetObject("cbAntenna3ETSIChannel6.ShowHelp"))));
            this.cbAntenna3ETSIChannel6.UseVisualStyleBackColor = true;
            // 
            // cbAntenna2ETSIChannel6
            // 
            resources.ApplyResources(this.cbAntenna2ETSIChannel6, "cbAntenna2ETSIChannel6");
            this.cbAntenna2ETSIChannel6.Name = "cbAntenna2ETSIChannel6";
            this.helpProvider1.SetShowHelp(this.cbAntenna2ETSIChannel6, ((bool)(resources.GetObject("cbAntenna2ETSIChannel6.ShowHelp"))));
            this.cbAntenna2ETSIChannel6.UseVisualStyleBackColor = true;
            // 
            // cbAntenna1ETSIChannel6
            // 
            resources.ApplyResources(this.cbAntenna1ETSIChannel6, "cbAntenna1ETSIChannel6");
            this.cbAntenna1ETSIChannel6.Name = "cbAntenna1ETSIChannel6";
            this.helpProvider1.SetShowHelp(this.cbAntenna1ETSIChannel6, ((bool)(resources.GetObject("cbAntenna1ETSIChannel6.ShowHelp"))));
            this.cbAntenna1ETSIChannel6.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider1.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // cbAntenna0ETSIChannel6
            // 
            resources.ApplyResources(this.cbAntenna0ETSIChannel6, "cbAntenna0ETSIChannel6");
            this.cbAntenna0ETSIChannel6.Name = "cbAntenna0ETSIChannel6";
            this.helpProvider1.SetShowHelp(this.cbAntenna0ETSIChannel6, ((bool)(resources.GetObject("cbAntenna0ETSIChannel6.ShowHelp"))));
            this.cbAntenna0ETSIChannel6.UseVisualStyleBackColor = true;
            // 
            // cbAntenna3ETSIChannel8
            // 
            resources.ApplyResources(this.cbAntenna3ETSIChannel8, "cbAntenna3ETSIChannel8");
            this.cbAntenna3ETSIChannel8.Name = "cbAntenna3ETSIChannel8";
            this.helpProvider1.SetShowHelp(this.cbAntenna3ETSIChannel8, ((bool)(resources.GetObject("cbAntenna3ETSIChannel8.ShowHelp"))));
            this.cbAntenna3ETSIChannel8.UseVisualStyleBackColor = true;
            // 
            // cbAntenna2ETSIChannel8
            // 
            resources.ApplyResources(this.cbAntenna2ETSIChannel8, "cbAntenna2ETSIChannel8");
            this.cbAntenna2ETSIChannel8.Name = "cbAntenna2ETSIChannel8";
            this.helpProvider1.SetShowHelp(this.cbAntenna2ETSIChannel8, ((bool)(resources.GetObject("cbAntenna2ETSIChannel8.ShowHelp"))));
            this.cbAntenna2ETSIChannel8.UseVisualStyleBackColor = true;
            // 
            // cbAntenna1ETSIChannel8
            // 
            resources.ApplyResources(this.cbAntenna1ETSIChannel8, "cbAntenna1ETSIChannel8");
            this.cbAntenna1ETSIChannel8.Name = "cbAntenna1ETSIChannel8";
            this.helpProvider1.SetShowHelp(this.cbAntenna1ETSIChannel8, ((bool)(resources.GetObject("cbAntenna1ETSIChannel8.ShowHelp"))));
            this.cbAntenna1ETSIChannel8.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider1.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // cbAntenna0ETSIChannel8
            // 
            resources.ApplyResources(this.cbAntenna0ETSIChannel8, "cbAntenna0ETSIChannel8");
            this.cbAntenna0ETSIChannel8.Name = "cbAntenna0ETSIChannel8";
            this.helpProvider1.SetShowHelp(this.cbAntenna0ETSIChannel8, ((bool)(resources.GetObject("cbAntenna0ETSIChannel8.ShowHelp"))));
            this.cbAntenna0ETSIChannel8.UseVisualStyleBackColor = true;
            // 
            // cbAntenna3ETSIChannel9
            // 
            resources.ApplyResources(this.cbAntenna3ETSIChannel9, "cbAntenna3ETSIChannel9");
            this.cbAntenna3ETSIChannel9.Name = "cbAntenna3ETSIChannel9";
            this.helpProvider1.SetShowHelp(this.cbAntenna3ETSIChannel9, ((bool)(resources.GetObject("cbAntenna3ETSIChannel9.ShowHelp"))));
            this.cbAntenna3ETSIChannel9.UseVisualStyleBackColor = true;
            // 
            // cbAntenna2ETSIChannel9
            // 
            resources.ApplyResources(this.cbAntenna2ETSIChannel9, "cbAntenna2ETSIChannel9");
            this.cbAntenna2ETSIChannel9.Name = "cbAntenna2ETSIChannel9";
            this.helpProvider1.SetShowHelp(this.cbAntenna2ETSIChannel9, ((bool)(resources.GetObject("cbAntenna2ETSIChannel9.ShowHelp"))));
            this.cbAntenna2ETSIChannel9.UseVisualStyleBackColor = true;
            // 
            // cbAntenna1ETSIChannel9
            // 
            resources.ApplyResources(this.cbAntenna1ETSIChannel9, "cbAntenna1ETSIChannel9");
            this.cbAntenna1ETSIChannel9.Name = "cbAntenna1ETSIChannel9";
            this.helpProvider1.SetShowHelp(this.cbAntenna1ETSIChannel9, ((bool)(resources.GetObject("cbAntenna1ETSIChannel9.ShowHelp"))));
            this.cbAntenna1ETSIChannel9.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider1.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // cbAntenna0ETSIChannel9
            // 
            resources.ApplyResources(this.cbAntenna0ETSIChannel9, "cbAntenna0ETSIChannel9");
            this.cbAntenna0ETSIChannel9.Name = "cbAntenna0ETSIChannel9";
            this.helpProvider1.SetShowHelp(this.cbAntenna0ETSIChannel9, ((bool)(resources.GetObject("cbAntenna0ETSIChannel9.ShowHelp"))));
            this.cbAntenna0ETSIChannel9.UseVisualStyleBackColor = true;
            // 
            // cbAntenna3ETSIChannel11
            // 
            resources.ApplyResources(this.cbAntenna3ETSIChannel11, "cbAntenna3ETSIChannel11");
            this.cbAntenna3ETSIChannel11.Name = "cbAntenna3ETSIChannel11";
            this.helpProvider1.SetShowHelp(this.cbAntenna3ETSIChannel11, ((bool)(resources.GetObject("cbAntenna3ETSIChannel11.ShowHelp"))));
            this.cbAntenna3ETSIChannel11.UseVisualStyleBackColor = true;
            // 
            // cbAntenna2ETSIChannel11
            // 
            resources.ApplyResources(this.cbAntenna2ETSIChannel11, "cbAntenna2ETSIChannel11");
            this.cbAntenna2ETSIChannel11.Name = "cbAntenna2ETSIChannel11";
            this.helpProvider1.SetShowHelp(this.cbAntenna2ETSIChannel11, ((bool)(resources.GetObject("cbAntenna2ETSIChannel11.ShowHelp"))));
            this.cbAntenna2ETSIChannel11.UseVisualStyleBackColor = true;
            // 
            // cbAntenna1ETSIChannel11
            // 
            resources.ApplyResources(this.cbAntenna1ETSIChannel11, "cbAntenna1ETSIChannel11");
            this.cbAntenna1ETSIChannel11.Name = "cbAntenna1ETSIChannel11";
            this.helpProvider1.SetShowHelp(this.cbAntenna1ETSIChannel11, ((bool)(resources.GetObject("cbAntenna1ETSIChannel11.ShowHelp"))));
            this.cbAntenna1ETSIChannel11.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider1.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // cbAntenna0ETSIChannel11
            // 
            resources.ApplyResources(this.cbAntenna0ETSIChannel11, "cbAntenna0ETSIChannel11");
            this.cbAntenna0ETSIChannel11.Name = "cbAntenna0ETSIChannel11";
            this.helpProvider1.SetShowHelp(this.cbAntenna0ETSIChannel11, ((bool)(resources.GetObject("cbAntenna0ETSIChannel11.ShowHelp"))));
            this.cbAntenna0ETSIChannel11.UseVisualStyleBackColor = true;
            // 
            // cbAntenna3ETSIChannel12
            // 
            resources.ApplyResources(this.cbAntenna3ETSIChannel12, "cbAntenna3ETSIChannel12");
            this.cbAntenna3ETSIChannel12.Name = "cbAntenna3ETSIChannel12";
            this.helpProvider1.SetShowHelp(this.cbAntenna3ETSIChannel12, ((bool)(resources.GetObject("cbAntenna3ETSIChannel12.ShowHelp"))));
            this.cbAntenna3ETSIChannel12.UseVisualStyleBackColor = true;
            // 
            // cbAntenna2ETSIChannel12
            // 
            resources.ApplyResources(this.cbAntenna2ETSIChannel12, "cbAntenna2ETSIChannel12");
            this.cbAntenna2ETSIChannel12.Name = "cbAntenna2ETSIChannel12";
            this.helpProvider1.SetShowHelp(this.cbAntenna2ETSIChannel12, ((bool)(resources.GetObject("cbAntenna2ETSIChannel12.ShowHelp"))));
            this.cbAntenna2ETSIChannel12.UseVisualStyleBackColor = true;
            // 
            // cbAntenna1ETSIChannel12
            // 
            resources.ApplyResources(this.cbAntenna1ETSIChannel12, "cbAntenna1ETSIChannel12");
            this.cbAntenna1ETSIChannel12.Name = "cbAntenna1ETSIChannel12";
            this.helpProvider1.SetShowHelp(this.cbAntenna1ETSIChannel12, ((bool)(resources.GetObject("cbAntenna1ETSIChannel12.ShowHelp"))));
            this.cbAntenna1ETSIChannel12.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider1.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // cbAntenna0ETSIChannel12
            // 
            resources.ApplyResources(this.cbAntenna0ETSIChannel12, "cbAntenna0ETSIChannel12");
            this.cbAntenna0ETSIChannel12.Name = "cbAntenna0ETSIChannel12";
            this.helpProvider1.SetShowHelp(this.cbAntenna0ETSIChannel12, ((bool)(resources.GetObject("cbAntenna0ETSIChannel12.ShowHelp"))));
            this.cbAntenna0ETSIChannel12.UseVisualStyleBackColor = true;
            // 
            // cbGlobalETSIChannel12
            // 
            resources.ApplyResources(this.cbGlobalETSIChannel12, "cbGlobalETSIChannel12");
            this.cbGlobalETSIChannel12.Name = "cbGlobalETSIChannel12";
            this.helpProvider1.SetShowHelp(this.cbGlobalETSIChannel12, ((bool)(resources.GetObject("cbGlobalETSIChannel12.ShowHelp"))));
            this.cbGlobalETSIChannel12.UseVisualStyleBackColor = true;
            // 
            // cbGlobalETSIChannel11
            // 
            resources.ApplyResources(this.cbGlobalETSIChannel11, "cbGlobalETSIChannel11");
            this.cbGlobalETSIChannel11.Name = "cbGlobalETSIChannel11";
            this.helpProvider1.SetShowHelp(this.cbGlobalETSIChannel11, ((bool)(resources.GetObject("cbGlobalETSIChannel11.ShowHelp"))));
            this.cbGlobalETSIChannel11.UseVisualStyleBackColor = true;
            // 
            // cbGlobalETSIChannel9
            // 
            resources.ApplyResources(this.cbGlobalETSIChannel9, "cbGlobalETSIChannel9");
            this.cbGlobalETSIChannel9.Name = "cbGlobalETSIChannel9";
            this.helpProvider1.SetShowHelp(this.cbGlobalETSIChannel9, ((bool)(resources.GetObject("cbGlobalETSIChannel9.ShowHelp"))));
            this.cbGlobalETSIChannel9.UseVisualStyleBackColor = true;
            // 
            // cbGlobalETSIChannel8
            // 
            resources.ApplyResources(this.cbGlobalETSIChannel8, "cbGlobalETSIChannel8");
            this.cbGlobalETSIChannel8.Name = "cbGlobalETSIChannel8";
            this.helpProvider1.SetShowHelp(this.cbGlobalETSIChannel8, ((bool)(resources.GetObject("cbGlobalETSIChannel8.ShowHelp"))));
            this.cbGlobalETSIChannel8.UseVisualStyleBackColor = true;
            // 
            // cbGlobalETSIChannel6
            // 
            resources.ApplyResources(this.cbGlobalETSIChannel6, "cbGlobalETSIChannel6");
            this.cbGlobalETSIChannel6.Name = "cbGlobalETSIChannel6";
            this.helpProvider1.SetShowHelp(this.cbGlobalETSIChannel6, ((bool)(resources.GetObject("cbGlobalETSIChannel6.ShowHelp"))));
            this.cbGlobalETSIChannel6.UseVisualStyleBackColor = true;
            // 
            // cbGlobalETSIChannel5
            // 
            resources.ApplyResources(this.cbGlobalETSIChannel5, "cbGlobalETSIChannel5");
            this.cbGlobalETSIChannel5.Name = "cbGlobalETSIChannel5";
            this.helpProvider1.SetShowHelp(this.cbGlobalETSIChannel5, ((bool)(resources.GetObject("cbGlobalETSIChannel5.ShowHelp"))));
            this.cbGlobalETSIChannel5.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider1.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // cbGlobalETSIChannel7
            // 
            resources.ApplyResources(this.cbGlobalETSIChannel7, "cbGlobalETSIChannel7");
            this.cbGlobalETSIChannel7.Name = "cbGlobalETSIChannel7";
            this.helpProvider1.SetShowHelp(this.cbGlobalETSIChannel7, ((bool)(resources.GetObject("cbGlobalETSIChannel7.ShowHelp"))));
            this.cbGlobalETSIChannel7.UseVisualStyleBackColor = true;
            // 
            // cbGlobalETSIChannel13
            // 
            resources.ApplyResources(this.cbGlobalETSIChannel13, "cbGlobalETSIChannel13");
            this.cbGlobalETSIChannel13.Name = "cbGlobalETSIChannel13";
            this.helpProvider1.SetShowHelp(this.cbGlobalETSIChannel13, ((bool)(resources.GetObject("cbGlobalETSIChannel13.ShowHelp"))));
            this.cbGlobalETSIChannel13.UseVisualStyleBackColor = true;
            // 
            // cbGlobalETSIChannel10
            // 
            resources.ApplyResources(this.cbGlobalETSIChannel10, "cbGlobalETSIChannel10");
            this.cbGlobalETSIChannel10.Name = "cbGlobalETSIChannel10";
            this.helpProvider1.SetShowHelp(this.cbGlobalETSIChannel10, ((bool)(resources.GetObject("cbGlobalETSIChannel10.ShowHelp"))));
            this.cbGlobalETSIChannel10.UseVisualStyleBackColor = true;
            // 
            // cbGlobalETSIChannel4
            // 
            resources.ApplyResources(this.cbGlobalETSIChannel4, "cbGlobalETSIChannel4");
            this.cbGlobalETSIChannel4.Name = "cbGlobalETSIChannel4";
            this.helpProvider1.SetShowHelp(this.cbGlobalETSIChannel4, ((bool)(resources.GetObject("cbGlobalETSIChannel4.ShowHelp"))));
            this.cbGlobalETSIChannel4.UseVisualStyleBackColor = true;
            // 
            // lblChannelSwitchingMode
            // 
            resources.ApplyResources(this.lblChannelSwitchingMode, "lblChannelSwitchingMode");
            this.lblChannelSwitchingMode.Name = "lblChannelSwitchingMode";
            this.helpProvider1.SetShowHelp(this.lblChannelSwitchingMode, ((bool)(resources.GetObject("lblChannelSwitchingMode.ShowHelp"))));
            // 
            // rdMode0
            // 
            resources.ApplyResources(this.rdMode0, "rdMode0");
            this.rdMode0.Name = "rdMode0";
            this.helpProvider1.SetShowHelp(this.rdMode0, ((bool)(resources.GetObject("rdMode0.ShowHelp"))));
            this.rdMode0.TabStop = true;
            this.rdMode0.UseVisualStyleBackColor = true;
            this.rdMode0.CheckedChanged += new System.EventHandler(this.OnModeChanged);
            // 
            // rdMode1
            // 
            resources.ApplyResources(this.rdMode1, "rdMode1");
            this.rdMode1.Name = "rdMode1";
            this.helpProvider1.SetShowHelp(this.rdMode1, ((bool)(resources.GetObject("rdMode1.ShowHelp"))));
            this.rdMode1.TabStop = true;
            this.rdMode1.UseVisualStyleBackColor = true;
            this.rdMode1.CheckedChanged += new System.EventHandler(this.OnModeChanged);
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // cbProfileList
            // 
            this.cbProfileList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProfileList.FormattingEnabled = true;
            resources.ApplyResources(this.cbProfileList, "cbProfileList");
            this.cbProfileList.Name = "cbProfileList";
            this.helpProvider1.SetShowHelp(this.cbProfileList, ((bool)(resources.GetObject("cbProfileList.ShowHelp"))));
            // 
            // panelCover
            // 
            resources.ApplyResources(this.panelCover, "panelCover");
            this.panelCover.Name = "panelCover";
            //
            // cbPreamble
            //
            resources.ApplyResources(this.cbPreamble, "cbPreamble");
            this.cbPreamble.Name = "cbPreamble";
            this.helpProvider1.SetShowHelp(this.cbPreamble, ((bool)(resources.GetObject("cbPreamble.ShowHelp"))));
            this.cbPreamble.UseVisualStyleBackColor = true;
            // 
            // lblPreamble
            // 
            resources.ApplyResources(this.lblPreamble, "lblPreamble");
            this.lblPreamble.Name = "lblPreamble";
            this.helpProvider1.SetShowHelp(this.lblPreamble, ((bool)(resources.GetObject("lblPreamble.ShowHelp"))));
            // 
            // RFSettingsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblPreamble);
            this.Controls.Add(this.cbPreamble);
            this.Controls.Add(this.panelCover);
            this.Controls.Add(this.rdMode1);
            this.Controls.Add(this.rdMode0);
            this.Controls.Add(this.lblChannelSwitchingMode);
            this.Controls.Add(this.cbGlobalETSIChannel12);
            this.Controls.Add(this.cbGlobalETSIChannel11);
            this.Controls.Add(this.cbGlobalETSIChannel9);
            this.Controls.Add(this.cbGlobalETSIChannel8);
            this.Controls.Add(this.cbGlobalETSIChannel6);
            this.Controls.Add(this.cbGlobalETSIChannel5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cbGlobalETSIChannel7);
            this.Controls.Add(this.cbGlobalETSIChannel13);
            this.Controls.Add(this.cbGlobalETSIChannel10);
            this.Controls.Add(this.cbGlobalETSIChannel4);
            this.Controls.Add(this.cbAntenna3ETSIChannel12);
            this.Controls.Add(this.cbAntenna2ETSIChannel12);
            this.Controls.Add(this.cbAntenna1ETSIChannel12);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbAntenna0ETSIChannel12);
            this.Controls.Add(this.cbAntenna3ETSIChannel11);
            this.Controls.Add(this.cbAntenna2ETSIChannel11);
            this.Controls.Add(this.cbAntenna1ETSIChannel11);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbAntenna0ETSIChannel11);
            this.Controls.Add(this.cbAntenna3ETSIChannel9);
            this.Controls.Add(this.cbAntenna2ETSIChannel9);
            this.Controls.Add(this.cbAntenna1ETSIChannel9);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbAntenna0ETSIChannel9);
            this.Controls.Add(this.cbAntenna3ETSIChannel8);
            this.Controls.Add(this.cbAntenna2ETSIChannel8);
            this.Controls.Add(this.cbAntenna1ETSIChannel8);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbAntenna0ETSIChannel8);
            this.Controls.Add(this.cbAntenna3ETSIChannel6);
            this.Controls.Add(this.cbAntenna2ETSIChannel6);
            this.Controls.Add(this.cbAntenna1ETSIChannel6);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbAntenna0ETSIChannel6);
            this.Controls.Add(this.cbAntenna3ETSIChannel5);
            this.Controls.Add(this.cbAntenna2ETSIChannel5);
            this.Controls.Add(this.cbAntenna1ETSIChannel5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbAntenna0ETSIChannel5);
            this.Controls.Add(this.lblChannelAntenna0);
            this.Controls.Add(this.lblChannelAntenn1);
            this.Controls.Add(this.lblChannelAntenn2);
            this.Controls.Add(this.lblChannelAntenn3);
            this.Controls.Add(this.cbAntenna3ETSIChannel7);
            this.Controls.Add(this.cbAntenna3ETSIChannel13);
            this.Controls.Add(this.cbAntenna3ETSIChannel10);
            this.Controls.Add(this.cbAntenna3ETSIChannel4);
            this.Controls.Add(this.cbAntenna2ETSIChannel7);
            this.Controls.Add(this.cbAntenna2ETSIChannel13);
            this.Controls.Add(this.cbAntenna2ETSIChannel10);
            this.Controls.Add(this.cbAntenna2ETSIChannel4);
            this.Controls.Add(this.cbAntenna1ETSIChannel7);
            this.Controls.Add(this.cbAntenna1ETSIChannel13);
            this.Controls.Add(this.cbAntenna1ETSIChannel10);
            this.Controls.Add(this.cbAntenna1ETSIChannel4);
            this.Controls.Add(this.lblChannel7);
            this.Controls.Add(this.lblChannel10);
            this.Controls.Add(this.lblChannel13);
            this.Controls.Add(this.lblChannel4);
            this.Controls.Add(this.cbAntenna0ETSIChannel7);
            this.Controls.Add(this.cbAntenna0ETSIChannel13);
            this.Controls.Add(this.cbAntenna0ETSIChannel10);
            this.Controls.Add(this.cbAntenna0ETSIChannel4);
            this.Controls.Add(this.pbAdvanced_SepLine_14);
            this.Controls.Add(this.lblETSIChannel);
            this.Controls.Add(this.lblChannelNumber);
            this.Controls.Add(this.cbComStandard);
            this.Controls.Add(this.lblComStandard);
            this.Controls.Add(this.cbModulationType);
            this.Controls.Add(this.lblModulationType);
            this.Controls.Add(this.cbProfileList);
            this.Controls.Add(this.lblProfileList);
            this.Controls.Add(this.pbAdvanced_SepLine_3);
            this.Controls.Add(this.lblProfileSettings);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.lblCarrierFUT);
            this.Controls.Add(this.numCarrierFUT);
            this.Controls.Add(this.pbAdvanced_SepLine_2);
            this.Controls.Add(this.lblCarrierFollowUpTime);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "RFSettingsView";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCarrierFUT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblChannelAntenna0;
        private System.Windows.Forms.Label lblChannelAntenn1;
        private System.Windows.Forms.Label lblChannelAntenn2;
        private System.Windows.Forms.Label lblChannelAntenn3;
        private System.Windows.Forms.CheckBox cbAntenna3ETSIChannel7;
        private System.Windows.Forms.CheckBox cbAntenna3ETSIChannel13;
        private System.Windows.Forms.CheckBox cbAntenna3ETSIChannel10;
        private System.Windows.Forms.CheckBox cbAntenna3ETSIChannel4;
        private System.Windows.Forms.CheckBox cbAntenna2ETSIChannel7;
        private System.Windows.Forms.CheckBox cbAntenna2ETSIChannel13;
        private System.Windows.Forms.CheckBox cbAntenna2ETSIChannel10;
        private System.Windows.Forms.CheckBox cbAntenna2ETSIChannel4;
        private System.Windows.Forms.CheckBox cbAntenna1ETSIChannel7;
        private System.Windows.Forms.CheckBox cbAntenna1ETSIChannel13;
        private System.Windows.Forms.CheckBox cbAntenna1ETSIChannel10;
        private System.Windows.Forms.CheckBox cbAntenna1ETSIChannel4;
        private System.Windows.Forms.Label lblChannel7;
        private System.Windows.Forms.Label lblChannel10;
        private System.Windows.Forms.Label lblChannel13;
        private System.Windows.Forms.Label lblChannel4;
        private System.Windows.Forms.CheckBox cbAntenna0ETSIChannel7;
        private System.Windows.Forms.CheckBox cbAntenna0ETSIChannel13;
        private System.Windows.Forms.CheckBox cbAntenna0ETSIChannel10;
        private System.Windows.Forms.CheckBox cbAntenna0ETSIChannel4;
        private System.Windows.Forms.PictureBox pbAdvanced_SepLine_14;
        private System.Windows.Forms.Label lblETSIChannel;
        private System.Windows.Forms.Label lblChannelNumber;
        private System.Windows.Forms.ComboBox cbComStandard;
        private System.Windows.Forms.Label lblComStandard;
        private System.Windows.Forms.ComboBox cbModulationType;
        private System.Windows.Forms.Label lblModulationType;
        private Controls.BindingComboBox cbProfileList;
        private System.Windows.Forms.Label lblProfileList;
        private System.Windows.Forms.PictureBox pbAdvanced_SepLine_3;
        private System.Windows.Forms.Label lblProfileSettings;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblCarrierFUT;
        private System.Windows.Forms.NumericUpDown numCarrierFUT;
        private System.Windows.Forms.PictureBox pbAdvanced_SepLine_2;
        private System.Windows.Forms.Label lblCarrierFollowUpTime;
        private System.Windows.Forms.CheckBox cbAntenna3ETSIChannel5;
        private System.Windows.Forms.CheckBox cbAntenna2ETSIChannel5;
        private System.Windows.Forms.CheckBox cbAntenna1ETSIChannel5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbAntenna0ETSIChannel5;
        private System.Windows.Forms.CheckBox cbAntenna3ETSIChannel6;
        private System.Windows.Forms.CheckBox cbAntenna2ETSIChannel6;
        private System.Windows.Forms.CheckBox cbAntenna1ETSIChannel6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbAntenna0ETSIChannel6;
        private System.Windows.Forms.CheckBox cbAntenna3ETSIChannel8;
        private System.Windows.Forms.CheckBox cbAntenna2ETSIChannel8;
        private System.Windows.Forms.CheckBox cbAntenna1ETSIChannel8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbAntenna0ETSIChannel8;
        private System.Windows.Forms.CheckBox cbAntenna3ETSIChannel9;
        private System.Windows.Forms.CheckBox cbAntenna2ETSIChannel9;
        private System.Windows.Forms.CheckBox cbAntenna1ETSIChannel9;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cbAntenna0ETSIChannel9;
        private System.Windows.Forms.CheckBox cbAntenna3ETSIChannel11;
        private System.Windows.Forms.CheckBox cbAntenna2ETSIChannel11;
        private System.Windows.Forms.CheckBox cbAntenna1ETSIChannel11;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbAntenna0ETSIChannel11;
        private System.Windows.Forms.CheckBox cbAntenna3ETSIChannel12;
        private System.Windows.Forms.CheckBox cbAntenna2ETSIChannel12;
        private System.Windows.Forms.CheckBox cbAntenna1ETSIChannel12;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbAntenna0ETSIChannel12;
        private System.Windows.Forms.CheckBox cbGlobalETSIChannel12;
        private System.Windows.Forms.CheckBox cbGlobalETSIChannel11;
        private System.Windows.Forms.CheckBox cbGlobalETSIChannel9;
        private System.Windows.Forms.CheckBox cbGlobalETSIChannel8;
        private System.Windows.Forms.CheckBox cbGlobalETSIChannel6;
        private System.Windows.Forms.CheckBox cbGlobalETSIChannel5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox cbGlobalETSIChannel7;
        private System.Windows.Forms.CheckBox cbGlobalETSIChannel13;
        private System.Windows.Forms.CheckBox cbGlobalETSIChannel10;
        private System.Windows.Forms.CheckBox cbGlobalETSIChannel4;
        private System.Windows.Forms.Label lblChannelSwitchingMode;
        private System.Windows.Forms.RadioButton rdMode0;
        private System.Windows.Forms.RadioButton rdMode1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Panel panelCover;
        private System.Windows.Forms.CheckBox cbPreamble;
        private System.Windows.Forms.Label lblPreamble;

    }
}
