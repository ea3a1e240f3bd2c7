using Elnovex.Uhf.UhfManager.Controls;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    partial class ParameterView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterView));
            this.btnSet = new ElnovexButton();
            this.btnRead = new ElnovexButton();
            this.lblID = new System.Windows.Forms.Label();
            this.tbParameterID = new System.Windows.Forms.TextBox();
            this.lblParameterByID = new System.Windows.Forms.Label();
            this.pbAdvanced_SepLine_13 = new System.Windows.Forms.PictureBox();
            this.lblValue = new System.Windows.Forms.Label();
            this.tbParameterValue = new System.Windows.Forms.TextBox();
            this.LblParameter = new System.Windows.Forms.Label();
            this.cbParameter = new BindingComboBox();
            this.lblParamset = new System.Windows.Forms.Label();
            this.lblActiveParamset = new System.Windows.Forms.Label();
            this.numDefaultParamset = new System.Windows.Forms.NumericUpDown();
            this.numActiveParamset = new System.Windows.Forms.NumericUpDown();
            this.lblDefaultParamset = new System.Windows.Forms.Label();
            this.pbAdvanced_SepLine_5 = new System.Windows.Forms.PictureBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.rdAdvancedPriority = new System.Windows.Forms.RadioButton();
            this.lblParameterPriority = new System.Windows.Forms.Label();
            this.rdStandardPriority = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDefaultParamset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numActiveParamset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_5)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSet
            // 
            resources.ApplyResources(this.btnSet, "btnSet");
            this.btnSet.BackColor = System.Drawing.Color.White;
            this.btnSet.BaseColor = System.Drawing.Color.White;
            this.btnSet.ButtonColor = System.Drawing.Color.DarkGray;
            this.btnSet.CornerRadius = 4;
            this.btnSet.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSet.ForeColor = System.Drawing.Color.Black;
            this.btnSet.GlowColor = System.Drawing.Color.LightGreen;
            this.helpProvider1.SetHelpKeyword(this.btnSet, resources.GetString("btnSet.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btnSet, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnSet.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.btnSet, resources.GetString("btnSet.HelpString"));
            this.btnSet.IsGlow = true;
            this.btnSet.Name = "btnSet";
            this.btnSet.Click += new System.EventHandler(this.OnSetClicked);
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.BackColor = System.Drawing.Color.White;
            this.btnRead.BaseColor = System.Drawing.Color.White;
            this.btnRead.ButtonColor = System.Drawing.Color.DarkGray;
            this.btnRead.CornerRadius = 4;
            this.btnRead.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRead.ForeColor = System.Drawing.Color.Black;
            this.btnRead.GlowColor = System.Drawing.Color.LightGreen;
            this.helpProvider1.SetHelpKeyword(this.btnRead, resources.GetString("btnRead.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btnRead, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnRead.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.btnRead, resources.GetString("btnRead.HelpString"));
            this.btnRead.IsGlow = true;
            this.btnRead.Name = "btnRead";
            this.btnRead.Click += new System.EventHandler(this.OnReadClicked);
            // 
            // lblID
            // 
            resources.ApplyResources(this.lblID, "lblID");
            this.helpProvider1.SetHelpKeyword(this.lblID, resources.GetString("lblID.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblID, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblID.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblID, resources.GetString("lblID.HelpString"));
            this.lblID.Name = "lblID";
            // 
            // tbParameterID
            // 
            resources.ApplyResources(this.tbParameterID, "tbParameterID");
            this.tbParameterID.BackColor = System.Drawing.Color.White;
            this.tbParameterID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.helpProvider1.SetHelpKeyword(this.tbParameterID, resources.GetString("tbParameterID.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.tbParameterID, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbParameterID.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.tbParameterID, resources.GetString("tbParameterID.HelpString"));
            this.tbParameterID.Name = "tbParameterID";
            this.tbParameterID.ReadOnly = true;
            // 
            // lblParameterByID
            // 
            resources.ApplyResources(this.lblParameterByID, "lblParameterByID");
            this.helpProvider1.SetHelpKeyword(this.lblParameterByID, resources.GetString("lblParameterByID.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblParameterByID, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblParameterByID.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblParameterByID, resources.GetString("lblParameterByID.HelpString"));
            this.lblParameterByID.Name = "lblParameterByID";
            // 
            // pbAdvanced_SepLine_13
            // 
            resources.ApplyResources(this.pbAdvanced_SepLine_13, "pbAdvanced_SepLine_13");
            this.helpProvider1.SetHelpKeyword(this.pbAdvanced_SepLine_13, resources.GetString("pbAdvanced_SepLine_13.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pbAdvanced_SepLine_13, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pbAdvanced_SepLine_13.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.pbAdvanced_SepLine_13, resources.GetString("pbAdvanced_SepLine_13.HelpString"));
            this.pbAdvanced_SepLine_13.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_13.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_13.Name = "pbAdvanced_SepLine_13";
            this.pbAdvanced_SepLine_13.TabStop = false;
            // 
            // lblValue
            // 
            resources.ApplyResources(this.lblValue, "lblValue");
            this.helpProvider1.SetHelpKeyword(this.lblValue, resources.GetString("lblValue.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblValue, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblValue.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblValue, resources.GetString("lblValue.HelpString"));
            this.lblValue.Name = "lblValue";
            // 
            // tbParameterValue
            // 
            resources.ApplyResources(this.tbParameterValue, "tbParameterValue");
            this.tbParameterValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.helpProvider1.SetHelpKeyword(this.tbParameterValue, resources.GetString("tbParameterValue.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.tbParameterValue, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbParameterValue.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.tbParameterValue, resources.GetString("tbParameterValue.HelpString"));
            this.tbParameterValue.Name = "tbParameterValue";
            // 
            // LblParameter
            // 
            resources.ApplyResources(this.LblParameter, "LblParameter");
            this.helpProvider1.SetHelpKeyword(this.LblParameter, resources.GetString("LblParameter.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.LblParameter, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("LblParameter.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.LblParameter, resources.GetString("LblParameter.HelpString"));
            this.LblParameter.Name = "LblParameter";
            // 
            // cbParameter
            // 
            resources.ApplyResources(this.cbParameter, "cbParameter");
            this.cbParameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameter.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.cbParameter, resources.GetString("cbParameter.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.cbParameter, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbParameter.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.cbParameter, resources.GetString("cbParameter.HelpString"));
            this.cbParameter.Name = "cbParameter";
            // 
            // lblParamset
            // 
            resources.ApplyResources(this.lblParamset, "lblParamset");
            this.helpProvider1.SetHelpKeyword(this.lblParamset, resources.GetString("lblParamset.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblParamset, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblParamset.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblParamset, resources.GetString("lblParamset.HelpString"));
            this.lblParamset.Name = "lblParamset";
            // 
            // lblActiveParamset
            // 
            resources.ApplyResources(this.lblActiveParamset, "lblActiveParamset");
            this.helpProvider1.SetHelpKeyword(this.lblActiveParamset, resources.GetString("lblActiveParamset.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblActiveParamset, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblActiveParamset.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblActiveParamset, resources.GetString("lblActiveParamset.HelpString"));
            this.lblActiveParamset.Name = "lblActiveParamset";
            // 
            // numDefaultParamset
            // 
            resources.ApplyResources(this.numDefaultParamset, "numDefaultParamset");
            this.numDefaultParamset.BackColor = System.Drawing.Color.White;
            this.numDefaultParamset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.helpProvider1.SetHelpKeyword(this.numDefaultParamset, resources.GetString("numDefaultParamset.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.numDefaultParamset, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("numDefaultParamset.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.numDefaultParamset, resources.GetString("numDefaultParamset.HelpString"));
            this.numDefaultParamset.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numDefaultParamset.Name = "numDefaultParamset";
            // 
            // numActiveParamset
            // 
            resources.ApplyResources(this.numActiveParamset, "numActiveParamset");
            this.numActiveParamset.BackColor = System.Drawing.Color.White;
            this.numActiveParamset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.helpProvider1.SetHelpKeyword(this.numActiveParamset, resources.GetString("numActiveParamset.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.numActiveParamset, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("numActiveParamset.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.numActiveParamset, resources.GetString("numActiveParamset.HelpString"));
            this.numActiveParamset.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numActiveParamset.Name = "numActiveParamset";
            // 
            // lblDefaultParamset
            // 
            resources.ApplyResources(this.lblDefaultParamset, "lblDefaultParamset");
            this.helpProvider1.SetHelpKeyword(this.lblDefaultParamset, resources.GetString("lblDefaultParamset.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblDefaultParamset, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblDefaultParamset.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblDefaultParamset, resources.GetString("lblDefaultParamset.HelpString"));
            this.lblDefaultParamset.Name = "lblDefaultParamset";
            // 
            // pbAdvanced_SepLine_5
            // 
            resources.ApplyResources(this.pbAdvanced_SepLine_5, "pbAdvanced_SepLine_5");
            this.helpProvider1.SetHelpKeyword(this.pbAdvanced_SepLine_5, resources.GetString("pbAdvanced_SepLine_5.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pbAdvanced_SepLine_5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pbAdvanced_SepLine_5.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.pbAdvanced_SepLine_5, resources.GetString("pbAdvanced_SepLine_5.HelpString"));
            this.pbAdvanced_SepLine_5.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_5.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbAdvanced_SepLine_5.Name = "pbAdvanced_SepLine_5";
            this.pbAdvanced_SepLine_5.TabStop = false;
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // rdAdvancedPriority
            // 
            resources.ApplyResources(this.rdAdvancedPriority, "rdAdvancedPriority");
            this.helpProvider1.SetHelpKeyword(this.rdAdvancedPriority, resources.GetString("rdAdvancedPriority.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.rdAdvancedPriority, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rdAdvancedPriority.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.rdAdvancedPriority, resources.GetString("rdAdvancedPriority.HelpString"));
            this.rdAdvancedPriority.Name = "rdAdvancedPriority";
            this.helpProvider1.SetShowHelp(this.rdAdvancedPriority, ((bool)(resources.GetObject("rdAdvancedPriority.ShowHelp"))));
            this.rdAdvancedPriority.TabStop = true;
            this.rdAdvancedPriority.UseVisualStyleBackColor = true;
            this.rdAdvancedPriority.CheckedChanged += new System.EventHandler(this.OnParameterPriorityChanged);
            // 
            // lblParameterPriority
            // 
            resources.ApplyResources(this.lblParameterPriority, "lblParameterPriority");
            this.helpProvider1.SetHelpKeyword(this.lblParameterPriority, resources.GetString("lblParameterPriority.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblParameterPriority, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblParameterPriority.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblParameterPriority, resources.GetString("lblParameterPriority.HelpString"));
            this.lblParameterPriority.Name = "lblParameterPriority";
            // 
            // rdStandardPriority
            // 
            resources.ApplyResources(this.rdStandardPriority, "rdStandardPriority");
            this.helpProvider1.SetHelpKeyword(this.rdStandardPriority, resources.GetString("rdStandardPriority.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.rdStandardPriority, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rdStandardPriority.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.rdStandardPriority, resources.GetString("rdStandardPriority.HelpString"));
            this.rdStandardPriority.Name = "rdStandardPriority";
            this.rdStandardPriority.TabStop = true;
            this.rdStandardPriority.UseVisualStyleBackColor = true;
            this.rdStandardPriority.CheckedChanged += new System.EventHandler(this.OnParameterPriorityChanged);
            // 
            // ParameterView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.rdAdvancedPriority);
            this.Controls.Add(this.rdStandardPriority);
            this.Controls.Add(this.lblParameterPriority);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.tbParameterID);
            this.Controls.Add(this.lblParameterByID);
            this.Controls.Add(this.pbAdvanced_SepLine_13);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.tbParameterValue);
            this.Controls.Add(this.LblParameter);
            this.Controls.Add(this.cbParameter);
            this.Controls.Add(this.lblParamset);
            this.Controls.Add(this.lblActiveParamset);
            this.Controls.Add(this.numDefaultParamset);
            this.Controls.Add(this.numActiveParamset);
            this.Controls.Add(this.lblDefaultParamset);
            this.Controls.Add(this.pbAdvanced_SepLine_5);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "ParameterView";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDefaultParamset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numActiveParamset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdvanced_SepLine_5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ElnovexButton btnSet;
        private ElnovexButton btnRead;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.TextBox tbParameterID;
        private System.Windows.Forms.Label lblParameterByID;
        private System.Windows.Forms.PictureBox pbAdvanced_SepLine_13;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.TextBox tbParameterValue;
        private System.Windows.Forms.Label LblParameter;
        private BindingComboBox cbParameter;
        private System.Windows.Forms.Label lblParamset;
        private System.Windows.Forms.Label lblActiveParamset;
        private System.Windows.Forms.NumericUpDown numDefaultParamset;
        private System.Windows.Forms.NumericUpDown numActiveParamset;
        private System.Windows.Forms.Label lblDefaultParamset;
        private System.Windows.Forms.PictureBox pbAdvanced_SepLine_5;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Label lblParameterPriority;
        private System.Windows.Forms.RadioButton rdStandardPriority;
        private System.Windows.Forms.RadioButton rdAdvancedPriority;
    }
}
