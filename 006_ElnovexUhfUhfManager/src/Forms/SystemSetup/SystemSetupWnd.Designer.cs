namespace Elnovex.Uhf.UhfManager.Forms.SystemSetup
    {
    partial class SystemSetupWnd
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSetupWnd));
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panelStripSystem = new System.Windows.Forms.Panel();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.labelSysSetup_Title = new System.Windows.Forms.Label();
            this.elnovexTabControl_System = new Elnovex.Uhf.UhfManager.Controls.ElnovexTabControlX();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnSendToReader = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
            this.btnRetrieveFromReader = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
            this.btnClose = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
            this.panelStripSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            this.elnovexTabControl_System.SuspendLayout();
            this.SuspendLayout();
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.Color.DarkGray;
            this.label9.Name = "label9";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // panelStripSystem
            // 
            this.panelStripSystem.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.panelStripSystem, "panelStripSystem");
            this.panelStripSystem.Controls.Add(this.label9);
            this.panelStripSystem.Controls.Add(this.label5);
            this.panelStripSystem.Controls.Add(this.pictureBox11);
            this.panelStripSystem.Controls.Add(this.labelSysSetup_Title);
            this.panelStripSystem.Name = "panelStripSystem";
            // 
            // pictureBox11
            // 
            resources.ApplyResources(this.pictureBox11, "pictureBox11");
            this.pictureBox11.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.BIS_black_032;
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.TabStop = false;
            // 
            // labelSysSetup_Title
            // 
            resources.ApplyResources(this.labelSysSetup_Title, "labelSysSetup_Title");
            this.labelSysSetup_Title.BackColor = System.Drawing.Color.Transparent;
            this.labelSysSetup_Title.ForeColor = System.Drawing.Color.Gray;
            this.labelSysSetup_Title.Name = "labelSysSetup_Title";
            // 
            // elnovexTabControl_System
            // 
            this.elnovexTabControl_System.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.elnovexTabControl_System, "elnovexTabControl_System");
            this.elnovexTabControl_System.myBackColor = System.Drawing.SystemColors.Control;
            this.elnovexTabControl_System.Name = "elnovexTabControl_System";
            this.elnovexTabControl_System.SelectedIndex = 0;
            this.elnovexTabControl_System.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnSendToReader
            // 
            this.btnSendToReader.BackColor = System.Drawing.Color.White;
            this.btnSendToReader.BaseColor = System.Drawing.Color.White;
            this.btnSendToReader.ButtonColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.btnSendToReader, "btnSendToReader");
            this.btnSendToReader.CornerRadius = 4;
            this.btnSendToReader.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSendToReader.ForeColor = System.Drawing.Color.Black;
            this.btnSendToReader.GlowColor = System.Drawing.Color.LightGreen;
            this.btnSendToReader.IsGlow = true;
            this.btnSendToReader.Name = "btnSendToReader";
            this.btnSendToReader.Click += new System.EventHandler(this.btnSendToReader_Click);
            // 
            // btnRetrieveFromReader
            // 
            this.btnRetrieveFromReader.BackColor = System.Drawing.Color.White;
            this.btnRetrieveFromReader.BaseColor = System.Drawing.Color.White;
            this.btnRetrieveFromReader.ButtonColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.btnRetrieveFromReader, "btnRetrieveFromReader");
            this.btnRetrieveFromReader.CornerRadius = 4;
            this.btnRetrieveFromReader.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRetrieveFromReader.ForeColor = System.Drawing.Color.Black;
            this.btnRetrieveFromReader.GlowColor = System.Drawing.Color.LightGreen;
            this.btnRetrieveFromReader.IsGlow = true;
            this.btnRetrieveFromReader.Name = "btnRetrieveFromReader";
            this.btnRetrieveFromReader.Click += new System.EventHandler(this.btnRetrieveFromReader_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.BaseColor = System.Drawing.Color.White;
            this.btnClose.ButtonColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.CornerRadius = 4;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.GlowColor = System.Drawing.Color.LightGreen;
            this.btnClose.IsGlow = true;
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // SystemSetupWnd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRetrieveFromReader);
            this.Controls.Add(this.btnSendToReader);
            this.Controls.Add(this.elnovexTabControl_System);
            this.Controls.Add(this.panelStripSystem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemSetupWnd";
            this.SizeChanged += new System.EventHandler(this.SystemSetupWnd_SizeChanged);
            this.panelStripSystem.ResumeLayout(false);
            this.panelStripSystem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            this.elnovexTabControl_System.ResumeLayout(false);
            this.ResumeLayout(false);
            }

        #endregion

        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panelStripSystem;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.Label labelSysSetup_Title;
        private Elnovex.Uhf.UhfManager.Controls.ElnovexTabControlX elnovexTabControl_System;
        private System.Windows.Forms.TabPage tabPage1;
        private Elnovex.Uhf.UhfManager.Controls.ElnovexButton btnSendToReader;
        private Elnovex.Uhf.UhfManager.Controls.ElnovexButton btnRetrieveFromReader;
        private Elnovex.Uhf.UhfManager.Controls.ElnovexButton btnClose;
        }
    }
