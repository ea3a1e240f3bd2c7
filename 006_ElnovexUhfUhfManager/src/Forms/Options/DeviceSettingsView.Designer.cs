namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    partial class DeviceSettingsView
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            Dispose2(disposing);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceSettingsView));
            this.cbEnvMotion = new System.Windows.Forms.CheckBox();
            this.cbEnvMetallic = new System.Windows.Forms.CheckBox();
            this.lblEnvironment = new System.Windows.Forms.Label();
            this.lblNumOfTags = new System.Windows.Forms.Label();
            this.lblFollowUpTime = new System.Windows.Forms.Label();
            this.numFollowUpTime = new System.Windows.Forms.NumericUpDown();
            this.numNumberOfTags = new System.Windows.Forms.NumericUpDown();
            this.lblEtsiChannels = new System.Windows.Forms.Label();
            this.cbChannel7 = new System.Windows.Forms.CheckBox();
            this.cbChannel13 = new System.Windows.Forms.CheckBox();
            this.cbChannel10 = new System.Windows.Forms.CheckBox();
            this.cbChannel4 = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.lblEnvironment2 = new System.Windows.Forms.Label();
            this.lblEnvironment3 = new System.Windows.Forms.Label();
            this.numAutoScanTime = new System.Windows.Forms.NumericUpDown();
            this.lblAutoScan = new System.Windows.Forms.Label();
            this.cbActivateASetup = new System.Windows.Forms.CheckBox();
            this.tbreads = new System.Windows.Forms.TextBox();
            this.tbEnv = new System.Windows.Forms.TrackBar();
            this.lblAutoScanResolution = new System.Windows.Forms.Label();
            this.numAutoScanResolution = new System.Windows.Forms.NumericUpDown();
            this.ttWarning_Environment = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numFollowUpTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfTags)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoScanTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEnv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoScanResolution)).BeginInit();
            this.SuspendLayout();
            // 
            // cbEnvMotion
            // 
            resources.ApplyResources(this.cbEnvMotion, "cbEnvMotion");
            this.cbEnvMotion.ForeColor = System.Drawing.Color.Black;
            this.cbEnvMotion.Name = "cbEnvMotion";
            this.helpProvider1.SetShowHelp(this.cbEnvMotion, ((bool)(resources.GetObject("cbEnvMotion.ShowHelp"))));
            this.cbEnvMotion.UseVisualStyleBackColor = true;
            // 
            // cbEnvMetallic
            // 
            resources.ApplyResources(this.cbEnvMetallic, "cbEnvMetallic");
            this.cbEnvMetallic.ForeColor = System.Drawing.Color.Black;
            this.cbEnvMetallic.Name = "cbEnvMetallic";
            this.helpProvider1.SetShowHelp(this.cbEnvMetallic, ((bool)(resources.GetObject("cbEnvMetallic.ShowHelp"))));
            this.cbEnvMetallic.UseVisualStyleBackColor = true;
            // 
            // lblEnvironment
            // 
            resources.ApplyResources(this.lblEnvironment, "lblEnvironment");
            this.lblEnvironment.Name = "lblEnvironment";
            this.helpProvider1.SetShowHelp(this.lblEnvironment, ((bool)(resources.GetObject("lblEnvironment.ShowHelp"))));
            // 
            // lblNumOfTags
            // 
            resources.ApplyResources(this.lblNumOfTags, "lblNumOfTags");
            this.lblNumOfTags.Name = "lblNumOfTags";
            this.helpProvider1.SetShowHelp(this.lblNumOfTags, ((bool)(resources.GetObject("lblNumOfTags.ShowHelp"))));
            // 
            // lblFollowUpTime
            // 
            resources.ApplyResources(this.lblFollowUpTime, "lblFollowUpTime");
            this.lblFollowUpTime.Name = "lblFollowUpTime";
            this.helpProvider1.SetShowHelp(this.lblFollowUpTime, ((bool)(resources.GetObject("lblFollowUpTime.ShowHelp"))));
            // 
            // numFollowUpTime
            // 
            resources.ApplyResources(this.numFollowUpTime, "numFollowUpTime");
            this.numFollowUpTime.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numFollowUpTime.Name = "numFollowUpTime";
            this.helpProvider1.SetShowHelp(this.numFollowUpTime, ((bool)(resources.GetObject("numFollowUpTime.ShowHelp"))));
            // 
            // numNumberOfTags
            // 
            resources.ApplyResources(this.numNumberOfTags, "numNumberOfTags");
            this.numNumberOfTags.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numNumberOfTags.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numNumberOfTags.Name = "numNumberOfTags";
            this.helpProvider1.SetShowHelp(this.numNumberOfTags, ((bool)(resources.GetObject("numNumberOfTags.ShowHelp"))));
            this.numNumberOfTags.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblEtsiChannels
            // 
            resources.ApplyResources(this.lblEtsiChannels, "lblEtsiChannels");
            this.lblEtsiChannels.Name = "lblEtsiChannels";
            this.helpProvider1.SetShowHelp(this.lblEtsiChannels, ((bool)(resources.GetObject("lblEtsiChannels.ShowHelp"))));
            // 
            // cbChannel7
            // 
            resources.ApplyResources(this.cbChannel7, "cbChannel7");
            this.cbChannel7.Name = "cbChannel7";
            this.helpProvider1.SetShowHelp(this.cbChannel7, ((bool)(resources.GetObject("cbChannel7.ShowHelp"))));
            this.cbChannel7.UseVisualStyleBackColor = true;
            // 
            // cbChannel13
            // 
            resources.ApplyResources(this.cbChannel13, "cbChannel13");
            this.cbChannel13.Name = "cbChannel13";
            this.helpProvider1.SetShowHelp(this.cbChannel13, ((bool)(resources.GetObject("cbChannel13.ShowHelp"))));
            this.cbChannel13.UseVisualStyleBackColor = true;
            // 
            // cbChannel10
            // 
            resources.ApplyResources(this.cbChannel10, "cbChannel10");
            this.cbChannel10.Name = "cbChannel10";
            this.helpProvider1.SetShowHelp(this.cbChannel10, ((bool)(resources.GetObject("cbChannel10.ShowHelp"))));
            this.cbChannel10.UseVisualStyleBackColor = true;
            // 
            // cbChannel4
            // 
            resources.ApplyResources(this.cbChannel4, "cbChannel4");
            this.cbChannel4.Name = "cbChannel4";
            this.helpProvider1.SetShowHelp(this.cbChannel4, ((bool)(resources.GetObject("cbChannel4.ShowHelp"))));
            this.cbChannel4.UseVisualStyleBackColor = true;
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // lblEnvironment2
            // 
            resources.ApplyResources(this.lblEnvironment2, "lblEnvironment2");
            this.lblEnvironment2.Name = "lblEnvironment2";
            this.helpProvider1.SetShowHelp(this.lblEnvironment2, ((bool)(resources.GetObject("lblEnvironment2.ShowHelp"))));
            // 
            // lblEnvironment3
            // 
            resources.ApplyResources(this.lblEnvironment3, "lblEnvironment3");
            this.lblEnvironment3.Name = "lblEnvironment3";
            this.helpProvider1.SetShowHelp(this.lblEnvironment3, ((bool)(resources.GetObject("lblEnvironment3.ShowHelp"))));
            // 
            // numAutoScanTime
            // 
            resources.ApplyResources(this.numAutoScanTime, "numAutoScanTime");
            this.numAutoScanTime.Maximum = new decimal(new int[] { 2550, 0, 0, 0 });
            this.numAutoScanTime.Name = "numAutoScanTime";
            this.helpProvider1.SetShowHelp(this.numAutoScanTime, ((bool)(resources.GetObject("numAutoScanTime.ShowHelp"))));
            // 
            // lblAutoScan
            // 
            resources.ApplyResources(this.lblAutoScan, "lblAutoScan");
            this.lblAutoScan.Name = "lblAutoScan";
            this.helpProvider1.SetShowHelp(this.lblAutoScan, ((bool)(resources.GetObject("lblAutoScan.ShowHelp"))));
            // 
            // cbActivateASetup
            // 
            resources.ApplyResources(this.cbActivateASetup, "cbActivateASetup");
            this.cbActivateASetup.Name = "cbActivateASetup";
            this.helpProvider1.SetShowHelp(this.cbActivateASetup, ((bool)(resources.GetObject("cbActivateASetup.ShowHelp"))));
            this.cbActivateASetup.UseVisualStyleBackColor = true;
            // 
            // tbreads
            // 
            resources.ApplyResources(this.tbreads, "tbreads");
            this.tbreads.Name = "tbreads";
            this.helpProvider1.SetShowHelp(this.tbreads, ((bool)(resources.GetObject("tbreads.ShowHelp"))));
            // 
            // tbEnv
            // 
            this.tbEnv.LargeChange = 1;
            resources.ApplyResources(this.tbEnv, "tbEnv");
            this.tbEnv.Name = "tbEnv";
            this.helpProvider1.SetShowHelp(this.tbEnv, ((bool)(resources.GetObject("tbEnv.ShowHelp"))));
            this.tbEnv.Value = 3;
            // 
            // lblAutoScanResolution
            // 
            resources.ApplyResources(this.lblAutoScanResolution, "lblAutoScanResolution");
            this.lblAutoScanResolution.Name = "lblAutoScanResolution";
            this.helpProvider1.SetShowHelp(this.lblAutoScanResolution, ((bool)(resources.GetObject("lblAutoScanResolution.ShowHelp"))));
            // 
            // numAutoScanResolution
            // 
            this.numAutoScanResolution.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            resources.ApplyResources(this.numAutoScanResolution, "numAutoScanResolution");
            this.numAutoScanResolution.Maximum = new decimal(new int[] { 2550, 0, 0, 0 });
            this.numAutoScanResolution.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numAutoScanResolution.Name = "numAutoScanResolution";
            this.helpProvider1.SetShowHelp(this.numAutoScanResolution, ((bool)(resources.GetObject("numAutoScanResolution.ShowHelp"))));
            this.numAutoScanResolution.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // DeviceSettingsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblAutoScanResolution);
            this.Controls.Add(this.numAutoScanResolution);
            this.Controls.Add(this.lblFollowUpTime);
            this.Controls.Add(this.lblAutoScan);
            this.Controls.Add(this.lblEnvironment3);
            this.Controls.Add(this.tbreads);
            this.Controls.Add(this.lblEnvironment2);
            this.Controls.Add(this.tbEnv);
            this.Controls.Add(this.cbChannel7);
            this.Controls.Add(this.cbChannel13);
            this.Controls.Add(this.cbChannel10);
            this.Controls.Add(this.cbActivateASetup);
            this.Controls.Add(this.cbChannel4);
            this.Controls.Add(this.lblEtsiChannels);
            this.Controls.Add(this.numAutoScanTime);
            this.Controls.Add(this.numFollowUpTime);
            this.Controls.Add(this.numNumberOfTags);
            this.Controls.Add(this.cbEnvMotion);
            this.Controls.Add(this.cbEnvMetallic);
            this.Controls.Add(this.lblEnvironment);
            this.Controls.Add(this.lblNumOfTags);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "DeviceSettingsView";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.numFollowUpTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfTags)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoScanTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEnv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoScanResolution)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox cbEnvMotion;
        private System.Windows.Forms.CheckBox cbEnvMetallic;
        private System.Windows.Forms.Label lblEnvironment;
        private System.Windows.Forms.Label lblNumOfTags;
        private System.Windows.Forms.Label lblFollowUpTime;
        private System.Windows.Forms.NumericUpDown numFollowUpTime;
        private System.Windows.Forms.NumericUpDown numNumberOfTags;
        private System.Windows.Forms.Label lblEtsiChannels;
        private System.Windows.Forms.CheckBox cbChannel7;
        private System.Windows.Forms.CheckBox cbChannel13;
        private System.Windows.Forms.CheckBox cbChannel10;
        private System.Windows.Forms.CheckBox cbChannel4;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.TrackBar tbEnv;
        private System.Windows.Forms.Label lblEnvironment2;
        private System.Windows.Forms.TextBox tbreads;
        private System.Windows.Forms.Label lblEnvironment3;
        private System.Windows.Forms.ToolTip ttWarning_Environment;
        private string TTipEnvironment;
        private System.Windows.Forms.NumericUpDown numAutoScanTime;
        private System.Windows.Forms.Label lblAutoScan;
        private System.Windows.Forms.CheckBox cbActivateASetup;
        private System.Windows.Forms.Label lblAutoScanResolution;
        private System.Windows.Forms.NumericUpDown numAutoScanResolution;
    }
}
