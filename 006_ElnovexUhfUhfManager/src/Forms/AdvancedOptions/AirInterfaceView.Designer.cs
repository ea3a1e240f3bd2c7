namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    partial class AirInterfaceView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pbAdvanced_SepLine_11;
        private System.Windows.Forms.Label lblTagErrorHandling;
        private System.Windows.Forms.PictureBox pbAdvanced_SepLine_10;
        private System.Windows.Forms.Label lblObservedList;
        private System.Windows.Forms.TextBox tbGlimpsedTimeout;
        private System.Windows.Forms.Label lblGlimpsedTimeout;
        private System.Windows.Forms.TextBox tbObservedTimeout;
        private System.Windows.Forms.TextBox tbObservedThreshold;
        private System.Windows.Forms.TextBox tbMaxAirCommErrors;
        private Elnovex.Uhf.UhfManager.Controls.BindingComboBox cbSel;
        private Elnovex.Uhf.UhfManager.Controls.BindingComboBox cbSession;
        private Elnovex.Uhf.UhfManager.Controls.BindingComboBox cbTarget;
        private Elnovex.Uhf.UhfManager.Controls.BindingComboBox cbInitialQ;
        private System.Windows.Forms.Label lblObservedThreshold;
        private System.Windows.Forms.Label lblObservedTimeout;
        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.Label lblMaxAirCommErrors;
        private System.Windows.Forms.Label lblSel;
        private System.Windows.Forms.Label lblSession;
        private System.Windows.Forms.Label lblInitialQ;
        private System.Windows.Forms.PictureBox pbAdvanced_SepLine_9;
        private System.Windows.Forms.Label lblInventory;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.TextBox txtbReadBlock;
        private System.Windows.Forms.Label labelMax1;
        private System.Windows.Forms.TextBox txtbWriteBlock;
        private System.Windows.Forms.Label labelMax2;
        private System.Windows.Forms.Label lblUseBlock;
        private System.Windows.Forms.CheckBox cbUseBlock;
        private System.Windows.Forms.Label lblWriteBlock;
        private System.Windows.Forms.Label lblReadBlock;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AirInterfaceView));
            this.pbAdvanced_SepLine_11 = new System.Windows.Forms.PictureBox();
            this.lblTagErrorHandling = new System.Windows.Forms.Label();
            this.pbAdvanced_SepLine_10 = new System.Windows.Forms.PictureBox();
            this.lblObservedList = new System.Windows.Forms.Label();
            this.tbGlimpsedTimeout = new System.Windows.Forms.TextBox();
            this.lblGlimpsedTimeout = new System.Windows.Forms.Label();
            this.tbObservedTimeout = new System.Windows.Forms.TextBox();
            this.tbObservedThreshold = new System.Windows.Forms.TextBox();
            this.tbMaxAirCommErrors = new System.Windows.Forms.TextBox();
            this.lblObservedThreshold = new System.Windows.Forms.Label();
            this.lblObservedTimeout = new System.Windows.Forms.Label();
            this.lblTarget = new System.Windows.Forms.Label();
            this.lblMaxAirCommErrors = new System.Windows.Forms.Label();
            this.lblSel = new System.Windows.Forms.Label();
            this.lblSession = new System.Windows.Forms.Label();
            this.lblInitialQ = new System.Windows.Forms.Label();
            this.pbAdvanced_SepLine_9 = new System.Windows.Forms.PictureBox();
            this.lblInventory = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtbReadBlock = new System.Windows.Forms.TextBox();
            this.labelMax1 = new System.Windows.Forms.Label();
            this.lblUseBlock = new System.Windows.Forms.Label();
            this.cbUseBlock = new System.Windows.Forms.CheckBox();
            this.txtbWriteBlock = new System.Windows.Forms.TextBox();
            this.labelMax2 = new System.Windows.Forms.Label();
            this.lblReadBlock = new System.Windows.Forms.Label();
            this.lblWriteBlock = new System.Windows.Forms.Label();
            this.cbSel = new Elnovex.Uhf.UhfManager.Controls.BindingComboBox();
            this.cbSession = new Elnovex.Uhf.UhfManager.Controls.BindingComboBox();
            this.cbTarget = new Elnovex.Uhf.UhfManager.Controls.BindingComboBox();
            this.cbInitialQ = new Elnovex.Uhf.UhfManager.Controls.BindingComboBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // pbAdvanced_SepLine_11
            // 
            this.pbAdvanced_SepLine_11.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbAdvanced_SepLine_11, "pbAdvanced_SepLine_11");
            this.pbAdvanced_SepLine_11.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_11.Name = "pbAdvanced_SepLine_11";
            this.helpProvider1.SetShowHelp(this.pbAdvanced_SepLine_11, ((bool)(resources.GetObject("pbAdvanced_SepLine_11.ShowHelp"))));
            this.pbAdvanced_SepLine_11.TabStop = false;
            // 
            // lblTagErrorHandling
            // 
            resources.ApplyResources(this.lblTagErrorHandling, "lblTagErrorHandling");
            this.lblTagErrorHandling.Name = "lblTagErrorHandling";
            this.helpProvider1.SetShowHelp(this.lblTagErrorHandling, ((bool)(resources.GetObject("lblTagErrorHandling.ShowHelp"))));
            // 
            // pbAdvanced_SepLine_10
            // 
            this.pbAdvanced_SepLine_10.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbAdvanced_SepLine_10, "pbAdvanced_SepLine_10");
            this.pbAdvanced_SepLine_10.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_10.Name = "pbAdvanced_SepLine_10";
            this.helpProvider1.SetShowHelp(this.pbAdvanced_SepLine_10, ((bool)(resources.GetObject("pbAdvanced_SepLine_10.ShowHelp"))));
            this.pbAdvanced_SepLine_10.TabStop = false;
            // 
            // lblObservedList
            // 
            resources.ApplyResources(this.lblObservedList, "lblObservedList");
            this.lblObservedList.Name = "lblObservedList";
            this.helpProvider1.SetShowHelp(this.lblObservedList, ((bool)(resources.GetObject("lblObservedList.ShowHelp"))));
            // 
            // tbGlimpsedTimeout
            // 
            this.tbGlimpsedTimeout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbGlimpsedTimeout, "tbGlimpsedTimeout");
            this.tbGlimpsedTimeout.Name = "tbGlimpsedTimeout";
            this.tbGlimpsedTimeout.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.tbGlimpsedTimeout, ((bool)(resources.GetObject("tbGlimpsedTimeout.ShowHelp"))));
            // 
            // lblGlimpsedTimeout
            // 
            resources.ApplyResources(this.lblGlimpsedTimeout, "lblGlimpsedTimeout");
            this.lblGlimpsedTimeout.Name = "lblGlimpsedTimeout";
            this.helpProvider1.SetShowHelp(this.lblGlimpsedTimeout, ((bool)(resources.GetObject("lblGlimpsedTimeout.ShowHelp"))));
            // 
            // tbObservedTimeout
            // 
            this.tbObservedTimeout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbObservedTimeout, "tbObservedTimeout");
            this.tbObservedTimeout.Name = "tbObservedTimeout";
            this.helpProvider1.SetShowHelp(this.tbObservedTimeout, ((bool)(resources.GetObject("tbObservedTimeout.ShowHelp"))));
            // 
            // tbObservedThreshold
            // 
            this.tbObservedThreshold.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbObservedThreshold, "tbObservedThreshold");
            this.tbObservedThreshold.Name = "tbObservedThreshold";
            this.helpProvider1.SetShowHelp(this.tbObservedThreshold, ((bool)(resources.GetObject("tbObservedThreshold.ShowHelp"))));
            // 
            // tbMaxAirCommErrors
            // 
            this.tbMaxAirCommErrors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbMaxAirCommErrors, "tbMaxAirCommErrors");
            this.tbMaxAirCommErrors.Name = "tbMaxAirCommErrors";
            this.helpProvider1.SetShowHelp(this.tbMaxAirCommErrors, ((bool)(resources.GetObject("tbMaxAirCommErrors.ShowHelp"))));
            // 
            // lblObservedThreshold
            // 
            resources.ApplyResources(this.lblObservedThreshold, "lblObservedThreshold");
            this.lblObservedThreshold.Name = "lblObservedThreshold";
            this.helpProvider1.SetShowHelp(this.lblObservedThreshold, ((bool)(resources.GetObject("lblObservedThreshold.ShowHelp"))));
            // 
            // lblObservedTimeout
            // 
            resources.ApplyResources(this.lblObservedTimeout, "lblObservedTimeout");
            this.lblObservedTimeout.Name = "lblObservedTimeout";
            this.helpProvider1.SetShowHelp(this.lblObservedTimeout, ((bool)(resources.GetObject("lblObservedTimeout.ShowHelp"))));
            // 
            // lblTarget
            // 
            resources.ApplyResources(this.lblTarget, "lblTarget");
            this.lblTarget.Name = "lblTarget";
            this.helpProvider1.SetShowHelp(this.lblTarget, ((bool)(resources.GetObject("lblTarget.ShowHelp"))));
            // 
            // lblMaxAirCommErrors
            // 
            resources.ApplyResources(this.lblMaxAirCommErrors, "lblMaxAirCommErrors");
            this.lblMaxAirCommErrors.Name = "lblMaxAirCommErrors";
            this.helpProvider1.SetShowHelp(this.lblMaxAirCommErrors, ((bool)(resources.GetObject("lblMaxAirCommErrors.ShowHelp"))));
            // 
            // lblSel
            // 
            resources.ApplyResources(this.lblSel, "lblSel");
            this.lblSel.Name = "lblSel";
            this.helpProvider1.SetShowHelp(this.lblSel, ((bool)(resources.GetObject("lblSel.ShowHelp"))));
            // 
            // lblSession
            // 
            resources.ApplyResources(this.lblSession, "lblSession");
            this.lblSession.Name = "lblSession";
            this.helpProvider1.SetShowHelp(this.lblSession, ((bool)(resources.GetObject("lblSession.ShowHelp"))));
            // 
            // lblInitialQ
            // 
            resources.ApplyResources(this.lblInitialQ, "lblInitialQ");
            this.lblInitialQ.Name = "lblInitialQ";
            this.helpProvider1.SetShowHelp(this.lblInitialQ, ((bool)(resources.GetObject("lblInitialQ.ShowHelp"))));
            // 
            // pbAdvanced_SepLine_9
            // 
            this.pbAdvanced_SepLine_9.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbAdvanced_SepLine_9, "pbAdvanced_SepLine_9");
            this.pbAdvanced_SepLine_9.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_9.Name = "pbAdvanced_SepLine_9";
            this.helpProvider1.SetShowHelp(this.pbAdvanced_SepLine_9, ((bool)(resources.GetObject("pbAdvanced_SepLine_9.ShowHelp"))));
            this.pbAdvanced_SepLine_9.TabStop = false;
            // 
            // lblInventory
            // 
            resources.ApplyResources(this.lblInventory, "lblInventory");
            this.lblInventory.Name = "lblInventory";
            this.helpProvider1.SetShowHelp(this.lblInventory, ((bool)(resources.GetObject("lblInventory.ShowHelp"))));
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // txtbReadBlock
            // 
            this.txtbReadBlock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtbReadBlock, "txtbReadBlock");
            this.txtbReadBlock.Name = "txtbReadBlock";
            this.helpProvider1.SetShowHelp(this.txtbReadBlock, ((bool)(resources.GetObject("txtbReadBlock.ShowHelp"))));
            // 
            // labelMax1
            // 
            resources.ApplyResources(this.labelMax1, "labelMax1");
            this.labelMax1.Name = "labelMax1";
            this.helpProvider1.SetShowHelp(this.labelMax1, ((bool)(resources.GetObject("labelMax1.ShowHelp"))));
            // 
            // lblUseBlock
            // 
            resources.ApplyResources(this.lblUseBlock, "lblUseBlock");
            this.lblUseBlock.Name = "lblUseBlock";
            this.helpProvider1.SetShowHelp(this.lblUseBlock, ((bool)(resources.GetObject("lblUseBlock.ShowHelp"))));
            // 
            // cbUseBlock
            // 
            resources.ApplyResources(this.cbUseBlock, "cbUseBlock");
            this.cbUseBlock.Name = "cbUseBlock";
            this.helpProvider1.SetShowHelp(this.cbUseBlock, ((bool)(resources.GetObject("cbUseBlock.ShowHelp"))));
            this.cbUseBlock.UseVisualStyleBackColor = true;
            // 
            // txtbWriteBlock
            // 
            this.txtbWriteBlock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtbWriteBlock, "txtbWriteBlock");
            this.txtbWriteBlock.Name = "txtbWriteBlock";
            this.helpProvider1.SetShowHelp(this.txtbWriteBlock, ((bool)(resources.GetObject("txtbWriteBlock.ShowHelp"))));
            // 
            // labelMax2
            // 
            resources.ApplyResources(this.labelMax2, "labelMax2");
            this.labelMax2.Name = "labelMax2";
            this.helpProvider1.SetShowHelp(this.labelMax2, ((bool)(resources.GetObject("labelMax2.ShowHelp"))));
            // 
            // lblReadBlock
            // 
            resources.ApplyResources(this.lblReadBlock, "lblReadBlock");
            this.lblReadBlock.Name = "lblReadBlock";
            this.helpProvider1.SetShowHelp(this.lblReadBlock, ((bool)(resources.GetObject("lblReadBlock.ShowHelp"))));
            // 
            // lblWriteBlock
            // 
            resources.ApplyResources(this.lblWriteBlock, "lblWriteBlock");
            this.lblWriteBlock.Name = "lblWriteBlock";
            this.helpProvider1.SetShowHelp(this.lblWriteBlock, ((bool)(resources.GetObject("lblWriteBlock.ShowHelp"))));
            // 
            // cbSel
            // 
            this.cbSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbSel, "cbSel");
            this.cbSel.FormattingEnabled = true;
            this.cbSel.Name = "cbSel";
            this.helpProvider1.SetShowHelp(this.cbSel, ((bool)(resources.GetObject("cbSel.ShowHelp"))));
            // 
            // cbSession
            // 
            this.cbSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbSession, "cbSession");
            this.cbSession.FormattingEnabled = true;
            this.cbSession.Name = "cbSession";
            this.helpProvider1.SetShowHelp(this.cbSession, ((bool)(resources.GetObject("cbSession.ShowHelp"))));
            // 
            // cbTarget
            // 
            this.cbTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbTarget, "cbTarget");
            this.cbTarget.FormattingEnabled = true;
            this.cbTarget.Name = "cbTarget";
            this.helpProvider1.SetShowHelp(this.cbTarget, ((bool)(resources.GetObject("cbTarget.ShowHelp"))));
            // 
            // cbInitialQ
            // 
            this.cbInitialQ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbInitialQ, "cbInitialQ");
            this.cbInitialQ.FormattingEnabled = true;
            this.cbInitialQ.Name = "cbInitialQ";
            this.helpProvider1.SetShowHelp(this.cbInitialQ, ((bool)(resources.GetObject("cbInitialQ.ShowHelp"))));
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // AirInterfaceView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblWriteBlock);
            this.Controls.Add(this.lblReadBlock);
            this.Controls.Add(this.txtbWriteBlock);
            this.Controls.Add(this.labelMax2);
            this.Controls.Add(this.lblUseBlock);
            this.Controls.Add(this.cbUseBlock);
            this.Controls.Add(this.txtbReadBlock);
            this.Controls.Add(this.labelMax1);
            this.Controls.Add(this.pbAdvanced_SepLine_11);
            this.Controls.Add(this.lblTagErrorHandling);
            this.Controls.Add(this.pbAdvanced_SepLine_10);
            this.Controls.Add(this.lblObservedList);
            this.Controls.Add(this.tbGlimpsedTimeout);
            this.Controls.Add(this.lblGlimpsedTimeout);
            this.Controls.Add(this.tbObservedTimeout);
            this.Controls.Add(this.tbObservedThreshold);
            this.Controls.Add(this.tbMaxAirCommErrors);
            this.Controls.Add(this.cbSel);
            this.Controls.Add(this.cbSession);
            this.Controls.Add(this.cbTarget);
            this.Controls.Add(this.cbInitialQ);
            this.Controls.Add(this.lblObservedThreshold);
            this.Controls.Add(this.lblObservedTimeout);
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.lblMaxAirCommErrors);
            this.Controls.Add(this.lblSel);
            this.Controls.Add(this.lblSession);
            this.Controls.Add(this.lblInitialQ);
            this.Controls.Add(this.pbAdvanced_SepLine_9);
            this.Controls.Add(this.lblInventory);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            resources.ApplyResources(this, "$this");
            this.Name = "AirInterfaceView";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
