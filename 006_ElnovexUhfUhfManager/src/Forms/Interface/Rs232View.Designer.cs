namespace Elnovex.Uhf.UhfManager.Forms.Interface
{
    partial class Rs232View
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Rs232View));
            this.pnlDeviceSettings = new System.Windows.Forms.Panel();
            this.pnlRS232Connect = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.pbOptions_SepLine_5 = new System.Windows.Forms.PictureBox();
            this.btnConnectRS232 = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
            this.lblRS232Information = new System.Windows.Forms.Label();
            this.pbOptions_SepLine_1 = new System.Windows.Forms.PictureBox();
            this.pnlRS232 = new System.Windows.Forms.Panel();
            this.marqueeProgressBar1 = new Elnovex.Uhf.UhfManager.Controls.MarqueeProgressBar();
            this.pbStatusRS232 = new System.Windows.Forms.PictureBox();
            this.btnBaudSearch = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
            this.lblParityValue = new System.Windows.Forms.Label();
            this.lblStopbitsValue = new System.Windows.Forms.Label();
            this.lblDatabitsValue = new System.Windows.Forms.Label();
            this.lblBaudrateValue = new System.Windows.Forms.Label();
            this.lblParity = new System.Windows.Forms.Label();
            this.lblStopbits = new System.Windows.Forms.Label();
            this.lblDatabits = new System.Windows.Forms.Label();
            this.lblBaudrate = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.cbCOMPorts = new System.Windows.Forms.ComboBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.pnlDeviceSettings.SuspendLayout();
            this.pnlRS232Connect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions_SepLine_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions_SepLine_1)).BeginInit();
            this.pnlRS232.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusRS232)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDeviceSettings
            // 
            this.pnlDeviceSettings.Controls.Add(this.pnlRS232Connect);
            this.pnlDeviceSettings.Controls.Add(this.lblRS232Information);
            this.pnlDeviceSettings.Controls.Add(this.pbOptions_SepLine_1);
            this.pnlDeviceSettings.Controls.Add(this.pnlRS232);
            resources.ApplyResources(this.pnlDeviceSettings, "pnlDeviceSettings");
            this.pnlDeviceSettings.Name = "pnlDeviceSettings";
            // 
            // pnlRS232Connect
            // 
            this.pnlRS232Connect.Controls.Add(this.label8);
            this.pnlRS232Connect.Controls.Add(this.pbOptions_SepLine_5);
            this.pnlRS232Connect.Controls.Add(this.btnConnectRS232);
            resources.ApplyResources(this.pnlRS232Connect, "pnlRS232Connect");
            this.pnlRS232Connect.Name = "pnlRS232Connect";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label8.Name = "label8";
            // 
            // pbOptions_SepLine_5
            // 
            this.pbOptions_SepLine_5.Image = Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbOptions_SepLine_5, "pbOptions_SepLine_5");
            this.pbOptions_SepLine_5.InitialImage = Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbOptions_SepLine_5.Name = "pbOptions_SepLine_5";
            this.pbOptions_SepLine_5.TabStop = false;
            // 
            // btnConnectRS232
            // 
            this.btnConnectRS232.BackColor = System.Drawing.Color.White;
            this.btnConnectRS232.BaseColor = System.Drawing.Color.White;
            this.btnConnectRS232.ButtonColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.btnConnectRS232, "btnConnectRS232");
            this.btnConnectRS232.CornerRadius = 4;
            this.btnConnectRS232.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnConnectRS232.ForeColor = System.Drawing.Color.Black;
            this.btnConnectRS232.GlowColor = System.Drawing.Color.LightGreen;
            this.btnConnectRS232.IsGlow = true;
            this.btnConnectRS232.Name = "btnConnectRS232";
            this.btnConnectRS232.Click += new System.EventHandler(this.OnConnectClicked);
            // 
            // lblRS232Information
            // 
            resources.ApplyResources(this.lblRS232Information, "lblRS232Information");
            this.lblRS232Information.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRS232Information.Name = "lblRS232Information";
            // 
            // pbOptions_SepLine_1
            // 
            this.pbOptions_SepLine_1.Image = Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbOptions_SepLine_1, "pbOptions_SepLine_1");
            this.pbOptions_SepLine_1.InitialImage = Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbOptions_SepLine_1.Name = "pbOptions_SepLine_1";
            this.pbOptions_SepLine_1.TabStop = false;
            // 
            // pnlRS232
            // 
            this.pnlRS232.Controls.Add(this.marqueeProgressBar1);
            this.pnlRS232.Controls.Add(this.pbStatusRS232);
            this.pnlRS232.Controls.Add(this.btnBaudSearch);
            this.pnlRS232.Controls.Add(this.lblParityValue);
            this.pnlRS232.Controls.Add(this.lblStopbitsValue);
            this.pnlRS232.Controls.Add(this.lblDatabitsValue);
            this.pnlRS232.Controls.Add(this.lblBaudrateValue);
            this.pnlRS232.Controls.Add(this.lblParity);
            this.pnlRS232.Controls.Add(this.lblStopbits);
            this.pnlRS232.Controls.Add(this.lblDatabits);
            this.pnlRS232.Controls.Add(this.lblBaudrate);
            this.pnlRS232.Controls.Add(this.lblPort);
            this.pnlRS232.Controls.Add(this.cbCOMPorts);
            resources.ApplyResources(this.pnlRS232, "pnlRS232");
            this.pnlRS232.Name = "pnlRS232";
            // 
            // marqueeProgressBar1
            // 
            resources.ApplyResources(this.marqueeProgressBar1, "marqueeProgressBar1");
            this.marqueeProgressBar1.Name = "marqueeProgressBar1";
            // 
            // pbStatusRS232
            // 
            this.pbStatusRS232.BackColor = System.Drawing.Color.Maroon;
            resources.ApplyResources(this.pbStatusRS232, "pbStatusRS232");
            this.pbStatusRS232.Name = "pbStatusRS232";
            this.pbStatusRS232.TabStop = false;
            // 
            // btnBaudSearch
            // 
            this.btnBaudSearch.BackColor = System.Drawing.Color.White;
            this.btnBaudSearch.BaseColor = System.Drawing.Color.White;
            this.btnBaudSearch.ButtonColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.btnBaudSearch, "btnBaudSearch");
            this.btnBaudSearch.CornerRadius = 4;
            this.btnBaudSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBaudSearch.ForeColor = System.Drawing.Color.Black;
            this.btnBaudSearch.GlowColor = System.Drawing.Color.LightGreen;
            this.btnBaudSearch.IsGlow = true;
            this.btnBaudSearch.Name = "btnBaudSearch";
            this.btnBaudSearch.Click += new System.EventHandler(this.OnSearchClicked);
            // 
            // lblParityValue
            // 
            resources.ApplyResources(this.lblParityValue, "lblParityValue");
            this.lblParityValue.Name = "lblParityValue";
            // 
            // lblStopbitsValue
            // 
            resources.ApplyResources(this.lblStopbitsValue, "lblStopbitsValue");
            this.lblStopbitsValue.Name = "lblStopbitsValue";
            // 
            // lblDatabitsValue
            // 
            resources.ApplyResources(this.lblDatabitsValue, "lblDatabitsValue");
            this.lblDatabitsValue.Name = "lblDatabitsValue";
            // 
            // lblBaudrateValue
            // 
            resources.ApplyResources(this.lblBaudrateValue, "lblBaudrateValue");
            this.lblBaudrateValue.Name = "lblBaudrateValue";
            // 
            // lblParity
            // 
            resources.ApplyResources(this.lblParity, "lblParity");
            this.lblParity.Name = "lblParity";
            // 
            // lblStopbits
            // 
            resources.ApplyResources(this.lblStopbits, "lblStopbits");
            this.lblStopbits.Name = "lblStopbits";
            // 
            // lblDatabits
            // 
            resources.ApplyResources(this.lblDatabits, "lblDatabits");
            this.lblDatabits.Name = "lblDatabits";
            // 
            // lblBaudrate
            // 
            resources.ApplyResources(this.lblBaudrate, "lblBaudrate");
            this.lblBaudrate.Name = "lblBaudrate";
            // 
            // lblPort
            // 
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Name = "lblPort";
            // 
            // cbCOMPorts
            // 
            this.cbCOMPorts.BackColor = System.Drawing.Color.White;
            this.cbCOMPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbCOMPorts, "cbCOMPorts");
            this.cbCOMPorts.ForeColor = System.Drawing.Color.Black;
            this.cbCOMPorts.FormattingEnabled = true;
            this.cbCOMPorts.Name = "cbCOMPorts";
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // Rs232View
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDeviceSettings);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "Rs232View";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.pnlDeviceSettings.ResumeLayout(false);
            this.pnlDeviceSettings.PerformLayout();
            this.pnlRS232Connect.ResumeLayout(false);
            this.pnlRS232Connect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions_SepLine_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions_SepLine_1)).EndInit();
            this.pnlRS232.ResumeLayout(false);
            this.pnlRS232.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusRS232)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlDeviceSettings;
        private System.Windows.Forms.Panel pnlRS232Connect;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pbOptions_SepLine_5;
        private Elnovex.Uhf.UhfManager.Controls.ElnovexButton btnConnectRS232;
        private System.Windows.Forms.Label lblRS232Information;
        private System.Windows.Forms.PictureBox pbOptions_SepLine_1;
        private System.Windows.Forms.Panel pnlRS232;
        private System.Windows.Forms.PictureBox pbStatusRS232;
        private Elnovex.Uhf.UhfManager.Controls.ElnovexButton btnBaudSearch;
        private System.Windows.Forms.Label lblParityValue;
        private System.Windows.Forms.Label lblStopbitsValue;
        private System.Windows.Forms.Label lblDatabitsValue;
        private System.Windows.Forms.Label lblBaudrateValue;
        private System.Windows.Forms.Label lblParity;
        private System.Windows.Forms.Label lblStopbits;
        private System.Windows.Forms.Label lblDatabits;
        private System.Windows.Forms.Label lblBaudrate;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ComboBox cbCOMPorts;
        private Elnovex.Uhf.UhfManager.Controls.MarqueeProgressBar marqueeProgressBar1;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
