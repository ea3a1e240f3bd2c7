namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    partial class InterfaceView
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
            Dispose2(disposing);
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterfaceView));
            this.lblRS232 = new System.Windows.Forms.Label();
            this.pnlRS232 = new System.Windows.Forms.Panel();
            this.gbMessageTerminatorType = new System.Windows.Forms.GroupBox();
            this.rbLFCR = new System.Windows.Forms.RadioButton();
            this.rbCRC16 = new System.Windows.Forms.RadioButton();
            this.gbStopBits = new System.Windows.Forms.GroupBox();
            this.rbStopBits2 = new System.Windows.Forms.RadioButton();
            this.rbStopBits1 = new System.Windows.Forms.RadioButton();
            this.gbDataBits = new System.Windows.Forms.GroupBox();
            this.rbDataBits8 = new System.Windows.Forms.RadioButton();
            this.rbDataBits7 = new System.Windows.Forms.RadioButton();
            this.gbParity = new System.Windows.Forms.GroupBox();
            this.rbParityEven = new System.Windows.Forms.RadioButton();
            this.rbParityNone = new System.Windows.Forms.RadioButton();
            this.rbParityOdd = new System.Windows.Forms.RadioButton();
            this.gbBaudRate = new System.Windows.Forms.GroupBox();
            this.rbBaud115200 = new System.Windows.Forms.RadioButton();
            this.rbBaud57600 = new System.Windows.Forms.RadioButton();
            this.rbBaud38400 = new System.Windows.Forms.RadioButton();
            this.rbBaud19200 = new System.Windows.Forms.RadioButton();
            this.rbBaud9600 = new System.Windows.Forms.RadioButton();
            this.rbBaud4800 = new System.Windows.Forms.RadioButton();
            this.pbOptions_SepLine_3 = new System.Windows.Forms.PictureBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.pnlRS232.SuspendLayout();
            this.gbMessageTerminatorType.SuspendLayout();
            this.gbStopBits.SuspendLayout();
            this.gbDataBits.SuspendLayout();
            this.gbParity.SuspendLayout();
            this.gbBaudRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions_SepLine_3)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRS232
            // 
            resources.ApplyResources(this.lblRS232, "lblRS232");
            this.lblRS232.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRS232.Name = "lblRS232";
            // 
            // pnlRS232
            // 
            this.pnlRS232.Controls.Add(this.gbMessageTerminatorType);
            this.pnlRS232.Controls.Add(this.gbStopBits);
            this.pnlRS232.Controls.Add(this.gbDataBits);
            this.pnlRS232.Controls.Add(this.gbParity);
            this.pnlRS232.Controls.Add(this.gbBaudRate);
            resources.ApplyResources(this.pnlRS232, "pnlRS232");
            this.pnlRS232.Name = "pnlRS232";
            // 
            // gbMessageTerminatorType
            // 
            this.gbMessageTerminatorType.Controls.Add(this.rbLFCR);
            this.gbMessageTerminatorType.Controls.Add(this.rbCRC16);
            resources.ApplyResources(this.gbMessageTerminatorType, "gbMessageTerminatorType");
            this.gbMessageTerminatorType.Name = "gbMessageTerminatorType";
            this.gbMessageTerminatorType.TabStop = false;
            // 
            // rbLFCR
            // 
            resources.ApplyResources(this.rbLFCR, "rbLFCR");
            this.rbLFCR.Name = "rbLFCR";
            this.rbLFCR.UseVisualStyleBackColor = true;
            this.rbLFCR.Click += new System.EventHandler(this.OnMessageTerminatorTypeChanged);
            // 
            // rbCRC16
            // 
            resources.ApplyResources(this.rbCRC16, "rbCRC16");
            this.rbCRC16.Name = "rbCRC16";
            this.rbCRC16.UseVisualStyleBackColor = true;
            this.rbCRC16.Click += new System.EventHandler(this.OnMessageTerminatorTypeChanged);
            // 
            // gbStopBits
            // 
            this.gbStopBits.Controls.Add(this.rbStopBits2);
            this.gbStopBits.Controls.Add(this.rbStopBits1);
            resources.ApplyResources(this.gbStopBits, "gbStopBits");
            this.gbStopBits.Name = "gbStopBits";
            this.gbStopBits.TabStop = false;
            // 
            // rbStopBits2
            // 
            resources.ApplyResources(this.rbStopBits2, "rbStopBits2");
            this.rbStopBits2.Name = "rbStopBits2";
            this.rbStopBits2.UseVisualStyleBackColor = true;
            this.rbStopBits2.CheckedChanged += new System.EventHandler(this.OnStopBitsChanged);
            // 
            // rbStopBits1
            // 
            resources.ApplyResources(this.rbStopBits1, "rbStopBits1");
            this.rbStopBits1.Name = "rbStopBits1";
            this.rbStopBits1.UseVisualStyleBackColor = true;
            this.rbStopBits1.CheckedChanged += new System.EventHandler(this.OnStopBitsChanged);
            // 
            // gbDataBits
            // 
            this.gbDataBits.Controls.Add(this.rbDataBits8);
            this.gbDataBits.Controls.Add(this.rbDataBits7);
            resources.ApplyResources(this.gbDataBits, "gbDataBits");
            this.gbDataBits.Name = "gbDataBits";
            this.gbDataBits.TabStop = false;
            // 
            // rbDataBits8
            // 
            resources.ApplyResources(this.rbDataBits8, "rbDataBits8");
            this.rbDataBits8.Name = "rbDataBits8";
            this.rbDataBits8.UseVisualStyleBackColor = true;
            this.rbDataBits8.CheckedChanged += new System.EventHandler(this.OnDataBitsChanged);
            // 
            // rbDataBits7
            // 
            resources.ApplyResources(this.rbDataBits7, "rbDataBits7");
            this.rbDataBits7.Name = "rbDataBits7";
            this.rbDataBits7.UseVisualStyleBackColor = true;
            this.rbDataBits7.CheckedChanged += new System.EventHandler(this.OnDataBitsChanged);
            // 
            // gbParity
            // 
            this.gbParity.Controls.Add(this.rbParityEven);
            this.gbParity.Controls.Add(this.rbParityNone);
            this.gbParity.Controls.Add(this.rbParityOdd);
            resources.ApplyResources(this.gbParity, "gbParity");
            this.gbParity.Name = "gbParity";
            this.gbParity.TabStop = false;
            // 
            // rbParityEven
            // 
            resources.ApplyResources(this.rbParityEven, "rbParityEven");
            this.rbParityEven.Name = "rbParityEven";
            this.rbParityEven.UseVisualStyleBackColor = true;
            this.rbParityEven.CheckedChanged += new System.EventHandler(this.OnParityChanged);
            // 
            // rbParityNone
            // 
            resources.ApplyResources(this.rbParityNone, "rbParityNone");
            this.rbParityNone.Name = "rbParityNone";
            this.rbParityNone.UseVisualStyleBackColor = true;
            this.rbParityNone.CheckedChanged += new System.EventHandler(this.OnParityChanged);
            // 
            // rbParityOdd
            // 
            resources.ApplyResources(this.rbParityOdd, "rbParityOdd");
            this.rbParityOdd.Name = "rbParityOdd";
            this.rbParityOdd.UseVisualStyleBackColor = true;
            this.rbParityOdd.CheckedChanged += new System.EventHandler(this.OnParityChanged);
            // 
            // gbBaudRate
            // 
            this.gbBaudRate.Controls.Add(this.rbBaud115200);
            this.gbBaudRate.Controls.Add(this.rbBaud57600);
            this.gbBaudRate.Controls.Add(this.rbBaud38400);
            this.gbBaudRate.Controls.Add(this.rbBaud19200);
            this.gbBaudRate.Controls.Add(this.rbBaud9600);
            this.gbBaudRate.Controls.Add(this.rbBaud4800);
            resources.ApplyResources(this.gbBaudRate, "gbBaudRate");
            this.gbBaudRate.Name = "gbBaudRate";
            this.gbBaudRate.TabStop = false;
            // 
            // rbBaud115200
            // 
            resources.ApplyResources(this.rbBaud115200, "rbBaud115200");
            this.rbBaud115200.Name = "rbBaud115200";
            this.rbBaud115200.Tag = "";
            this.rbBaud115200.UseVisualStyleBackColor = true;
            this.rbBaud115200.CheckedChanged += new System.EventHandler(this.OnBaudRateChanged);
            // 
            // rbBaud57600
            // 
            resources.ApplyResources(this.rbBaud57600, "rbBaud57600");
            this.rbBaud57600.Name = "rbBaud57600";
            this.rbBaud57600.Tag = "";
            this.rbBaud57600.UseVisualStyleBackColor = true;
            this.rbBaud57600.CheckedChanged += new System.EventHandler(this.OnBaudRateChanged);
            // 
            // rbBaud38400
            // 
            resources.ApplyResources(this.rbBaud38400, "rbBaud38400");
            this.rbBaud38400.Name = "rbBaud38400";
            this.rbBaud38400.Tag = "";
            this.rbBaud38400.UseVisualStyleBackColor = true;
            this.rbBaud38400.CheckedChanged += new System.EventHandler(this.OnBaudRateChanged);
            // 
            // rbBaud19200
            // 
            resources.ApplyResources(this.rbBaud19200, "rbBaud19200");
            this.rbBaud19200.Name = "rbBaud19200";
            this.rbBaud19200.Tag = "";
            this.rbBaud19200.UseVisualStyleBackColor = true;
            this.rbBaud19200.CheckedChanged += new System.EventHandler(this.OnBaudRateChanged);
            // 
            // rbBaud9600
            // 
            resources.ApplyResources(this.rbBaud9600, "rbBaud9600");
            this.rbBaud9600.Name = "rbBaud9600";
            this.rbBaud9600.Tag = "";
            this.rbBaud9600.UseVisualStyleBackColor = true;
            this.rbBaud9600.CheckedChanged += new System.EventHandler(this.OnBaudRateChanged);
            // 
            // rbBaud4800
            // 
            resources.ApplyResources(this.rbBaud4800, "rbBaud4800");
            this.rbBaud4800.Name = "rbBaud4800";
            this.rbBaud4800.Tag = "";
            this.rbBaud4800.UseVisualStyleBackColor = true;
            this.rbBaud4800.CheckedChanged += new System.EventHandler(this.OnBaudRateChanged);
            // 
            // pbOptions_SepLine_3
            // 
            this.pbOptions_SepLine_3.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbOptions_SepLine_3, "pbOptions_SepLine_3");
            this.pbOptions_SepLine_3.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbOptions_SepLine_3.Name = "pbOptions_SepLine_3";
            this.pbOptions_SepLine_3.TabStop = false;
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // InterfaceView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblRS232);
            this.Controls.Add(this.pnlRS232);
            this.Controls.Add(this.pbOptions_SepLine_3);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "InterfaceView";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.pnlRS232.ResumeLayout(false);
            this.gbMessageTerminatorType.ResumeLayout(false);
            this.gbMessageTerminatorType.PerformLayout();
            this.gbStopBits.ResumeLayout(false);
            this.gbStopBits.PerformLayout();
            this.gbDataBits.ResumeLayout(false);
            this.gbDataBits.PerformLayout();
            this.gbParity.ResumeLayout(false);
            this.gbParity.PerformLayout();
            this.gbBaudRate.ResumeLayout(false);
            this.gbBaudRate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions_SepLine_3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblRS232;
        private System.Windows.Forms.Panel pnlRS232;
        private System.Windows.Forms.GroupBox gbStopBits;
        private System.Windows.Forms.RadioButton rbStopBits2;
        private System.Windows.Forms.RadioButton rbStopBits1;
        private System.Windows.Forms.GroupBox gbDataBits;
        private System.Windows.Forms.RadioButton rbDataBits8;
        private System.Windows.Forms.RadioButton rbDataBits7;
        private System.Windows.Forms.GroupBox gbParity;
        private System.Windows.Forms.RadioButton rbParityEven;
        private System.Windows.Forms.RadioButton rbParityNone;
        private System.Windows.Forms.RadioButton rbParityOdd;
        private System.Windows.Forms.GroupBox gbBaudRate;
        private System.Windows.Forms.RadioButton rbBaud115200;
        private System.Windows.Forms.RadioButton rbBaud57600;
        private System.Windows.Forms.RadioButton rbBaud38400;
        private System.Windows.Forms.RadioButton rbBaud19200;
        private System.Windows.Forms.RadioButton rbBaud9600;
        private System.Windows.Forms.RadioButton rbBaud4800;
        private System.Windows.Forms.PictureBox pbOptions_SepLine_3;
        private System.Windows.Forms.GroupBox gbMessageTerminatorType;
        private System.Windows.Forms.RadioButton rbLFCR;
        private System.Windows.Forms.RadioButton rbCRC16;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
