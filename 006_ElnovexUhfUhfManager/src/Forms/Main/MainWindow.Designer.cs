namespace Elnovex.Uhf.UhfManager.Forms.Main {
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Drawing;

    using Elnovex.Uhf.UhfManager.Controls;
    using Elnovex.Uhf.UhfManager.Properties;
    
    partial class MainWindow {
         System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
         System.Windows.Forms.PictureBox pbMainHeader1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// BIS_U_61xx_control for settings
        /// </summary>
        private System.Windows.Forms.Panel panLeft;
        private System.Windows.Forms.CheckedListBox chklb_IOL_Devlist;
        private System.Windows.Forms.RadioButton rbAntAll;
        private System.Windows.Forms.RadioButton rbAnt4;
        private System.Windows.Forms.RadioButton rbAnt3;
        private System.Windows.Forms.RadioButton rbAnt2;
        private System.Windows.Forms.RadioButton rbAnt1;
        private System.Windows.Forms.Label labelAnt1;
        private System.Windows.Forms.Label labelAnt2;
        private System.Windows.Forms.Label labelAnt3;
        private System.Windows.Forms.Label labelAnt4;
        private System.Windows.Forms.PictureBox pbConnector_4;
        private System.Windows.Forms.PictureBox pbConnector_3;
        private System.Windows.Forms.PictureBox pbConnector_2;
        private System.Windows.Forms.PictureBox pbConnector_1;
        private System.Windows.Forms.PictureBox pbUHFModuleTop;
        private System.Windows.Forms.PictureBox pbModuleShaddow;

        private System.Windows.Forms.GroupBox gbStatus;
        private Elnovex.Uhf.UhfManager.Forms.Status.StatusView statusControl;

        /// <summary>
        /// Main HMI
        /// </summary>
        private System.Windows.Forms.Panel pnlMainRight;

        private System.Windows.Forms.LinkLabel lnkCompany;
        private System.Windows.Forms.TabPage tabScan;
        private Elnovex.Uhf.UhfManager.Controls.ElnovexTabControlX MainTabControl;
        private System.Windows.Forms.MenuStrip MainMenu;
            /// <summary>
            /// login menu
            /// </summary>
            private System.Windows.Forms.ToolStripMenuItem menuLogin;
            /// <summary>
            /// Settings menu
            /// </summary>
            private System.Windows.Forms.ToolStripMenuItem menuSettings;
            private System.Windows.Forms.ToolStripMenuItem Settings__Language;                  
                private System.Windows.Forms.ToolStripMenuItem Language__English;               // EN
                private System.Windows.Forms.ToolStripMenuItem Language__German;                // DE
                private System.Windows.Forms.ToolStripMenuItem Language__French;                // FR
                private System.Windows.Forms.ToolStripMenuItem Language__Italian;               // IT
                private System.Windows.Forms.ToolStripMenuItem Language__Spanish;               // ES
                private System.Windows.Forms.ToolStripMenuItem Language__Hungarian;             // HU
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;                 
            private System.Windows.Forms.ToolStripMenuItem Settings__SwitchUserLevel;                    
                private System.Windows.Forms.ToolStripMenuItem UserLevel__Normal;               // NORMAL
                private System.Windows.Forms.ToolStripMenuItem UserLevel__Maintenance;          // MAINTENANCE
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;


            /// <summary>
            /// UHF system  menu
            /// </summary>
            private System.Windows.Forms.ToolStripMenuItem menuUHFSystem;
                private System.Windows.Forms.ToolStripMenuItem UHFSystem__StandBy;                   // StandBy
                    private System.Windows.Forms.ToolStripMenuItem Standby__On;                  // On
                    private System.Windows.Forms.ToolStripMenuItem Standby__Off;                 // Off
                    private System.Windows.Forms.ToolStripMenuItem Standby__Dynamic;             // Dynamic
                private System.Windows.Forms.ToolStripMenuItem UHFSystem__Reset;                     // Reset
                private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
                private System.Windows.Forms.ToolStripMenuItem UHFSystem__Options;                  // Options
                 private System.Windows.Forms.ToolStripMenuItem UHFSystem__AdvancedOptions;         // Advanced options




            /// <summary>
            /// Help menu
            /// </summary>
            private System.Windows.Forms.ToolStripMenuItem menuHelp;
                private System.Windows.Forms.ToolStripMenuItem Help__Info;                           // Info
            /// <summary>
            /// UHF LED control
            /// </summary>   
            private Elnovex.Uhf.UhfManager.Forms.LedRow.LedRowView ledRowControl;
            private Elnovex.Uhf.UhfManager.Forms.LedRow.LedRow_UHF_61xx_View ledRow_UHF_61xx_Control;
            private System.Windows.Forms.PictureBox pbUHFModuleBottom;

        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.pbMainHeader1 = new System.Windows.Forms.PictureBox();
            this.panLeft = new System.Windows.Forms.Panel();
            this.chklb_IOL_Devlist = new System.Windows.Forms.CheckedListBox();
            this.rbAntAll = new System.Windows.Forms.RadioButton();
            this.rbAnt4 = new System.Windows.Forms.RadioButton();
            this.rbAnt3 = new System.Windows.Forms.RadioButton();
            this.rbAnt2 = new System.Windows.Forms.RadioButton();
            this.rbAnt1 = new System.Windows.Forms.RadioButton();
            this.pbUHFModuleBottom_BIG = new System.Windows.Forms.PictureBox();
            this.panelSysInfo = new System.Windows.Forms.Panel();
           
             
            this.linklblConnectionState = new System.Windows.Forms.LinkLabel();
            this.lblFirmwareVersion = new System.Windows.Forms.Label();
            this.pbConnectionState = new System.Windows.Forms.PictureBox();
            this.lblSystemInfo = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblConnectionState = new System.Windows.Forms.Label();
            this.lblUHFModuleType = new System.Windows.Forms.Label();            
            this.labelBISV_Head01 = new System.Windows.Forms.Label();
            this.labelBISV_Head02 = new System.Windows.Forms.Label();
            this.labelBISV_Head03 = new System.Windows.Forms.Label();
            this.labelBISV_Head04 = new System.Windows.Forms.Label();
            this.labelAnt1 = new System.Windows.Forms.Label();
            this.labelAnt2 = new System.Windows.Forms.Label();
            this.labelAnt3 = new System.Windows.Forms.Label();
            this.labelAnt4 = new System.Windows.Forms.Label();
            this.pbBIS_V_Head01 = new System.Windows.Forms.PictureBox();
            this.pbBIS_V_Head02 = new System.Windows.Forms.PictureBox();
            this.pbBIS_V_Head03 = new System.Windows.Forms.PictureBox();
            this.pbBIS_V_Head04 = new System.Windows.Forms.PictureBox();
            this.pbConnector_4 = new System.Windows.Forms.PictureBox();
            this.pbConnector_3 = new System.Windows.Forms.PictureBox();
            this.pbConnector_2 = new System.Windows.Forms.PictureBox();
            this.pbConnector_1 = new System.Windows.Forms.PictureBox();
            this.pbUHFModuleTop = new System.Windows.Forms.PictureBox();
            this.pbUHFModuleBottom = new System.Windows.Forms.PictureBox();
            this.pbModuleShaddow = new System.Windows.Forms.PictureBox();
            this.gbStatus = new System.Windows.Forms.GroupBox();
            this.pbMainHeader2 = new System.Windows.Forms.PictureBox();
            this.pbMainHeader3 = new System.Windows.Forms.PictureBox();
            this.panelTop = new System.Windows.Forms.Panel();
            this.pnlMainRight = new System.Windows.Forms.Panel();
            this.lnkCompany = new System.Windows.Forms.LinkLabel();
            this.MainTabControl = new Elnovex.Uhf.UhfManager.Controls.ElnovexTabControlX();
            this.tabScan = new System.Windows.Forms.TabPage();
            this.tabReadWrite = new System.Windows.Forms.TabPage();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.menuLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.Settings__Language = new System.Windows.Forms.ToolStripMenuItem();
            this.Language__English = new System.Windows.Forms.ToolStripMenuItem();
            this.Language__German = new System.Windows.Forms.ToolStripMenuItem();
            this.Language__French = new System.Windows.Forms.ToolStripMenuItem();
            this.Language__Italian = new System.Windows.Forms.ToolStripMenuItem();
            this.Language__Spanish = new System.Windows.Forms.ToolStripMenuItem();
            this.Language__Hungarian = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.Settings__SwitchUserLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.UserLevel__Normal = new System.Windows.Forms.ToolStripMenuItem();
            this.UserLevel__Maintenance = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ApplicationSettings__Interface = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWarnings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUHFSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.UHFSystem__StandBy = new System.Windows.Forms.ToolStripMenuItem();
            this.Standby__On = new System.Windows.Forms.ToolStripMenuItem();
            this.Standby__Off = new System.Windows.Forms.ToolStripMenuItem();
            this.Standby__Dynamic = new System.Windows.Forms.ToolStripMenuItem();
            this.UHFSystem__Reset = new System.Windows.Forms.ToolStripMenuItem();
            this.DeviceSettings__Connect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.UHFSystem__Options = new System.Windows.Forms.ToolStripMenuItem();
            this.UHFSystem__AdvancedOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.UHFSystem__SystemSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.comStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.Help__View = new System.Windows.Forms.ToolStripMenuItem();
            this.Help__Info = new System.Windows.Forms.ToolStripMenuItem();
            this.Help__ErrorHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainHeader1)).BeginInit();
            this.panLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUHFModuleBottom_BIG)).BeginInit();
            this.panelSysInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBIS_V_Head01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBIS_V_Head02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBIS_V_Head03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBIS_V_Head04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnector_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnector_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnector_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnector_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUHFModuleTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUHFModuleBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleShaddow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainHeader2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainHeader3)).BeginInit();
            this.panelTop.SuspendLayout();
            this.pnlMainRight.SuspendLayout();
            this.MainTabControl.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // pictureBox_header1
            // 
            resources.ApplyResources(this.pbMainHeader1, "pbMainHeader1");
            this.pbMainHeader1.Name = "pbMainHeader1";
            this.helpProvider1.SetShowHelp(this.pbMainHeader1, ((bool)(resources.GetObject("pbMainHeader1.ShowHelp"))));
            this.pbMainHeader1.TabStop = false;
            // 
            // panLeft
            // 
            resources.ApplyResources(this.panLeft, "panLeft");
            this.panLeft.Controls.Add(this.chklb_IOL_Devlist);
            this.panLeft.Controls.Add(this.rbAntAll);
            this.panLeft.Controls.Add(this.rbAnt4);
            this.panLeft.Controls.Add(this.rbAnt3);
            this.panLeft.Controls.Add(this.rbAnt2);
            this.panLeft.Controls.Add(this.rbAnt1);
            this.panLeft.Controls.Add(this.pbUHFModuleBottom_BIG);
            this.panLeft.Controls.Add(this.panelSysInfo);
            this.panLeft.Controls.Add(this.labelBISV_Head01);
            this.panLeft.Controls.Add(this.labelBISV_Head02);
            this.panLeft.Controls.Add(this.labelBISV_Head03);
            this.panLeft.Controls.Add(this.labelBISV_Head04);
            this.panLeft.Controls.Add(this.labelAnt1);
            this.panLeft.Controls.Add(this.labelAnt2);
            this.panLeft.Controls.Add(this.labelAnt3);
            this.panLeft.Controls.Add(this.labelAnt4);
            this.panLeft.Controls.Add(this.pbBIS_V_Head01);
            this.panLeft.Controls.Add(this.pbBIS_V_Head02);
            this.panLeft.Controls.Add(this.pbBIS_V_Head03);
            this.panLeft.Controls.Add(this.pbBIS_V_Head04);
            this.panLeft.Controls.Add(this.pbConnector_4);
            this.panLeft.Controls.Add(this.pbConnector_3);
            this.panLeft.Controls.Add(this.pbConnector_2);
            this.panLeft.Controls.Add(this.pbConnector_1);
            this.panLeft.Controls.Add(this.pbUHFModuleTop);
            this.panLeft.Controls.Add(this.pbUHFModuleBottom);
            this.panLeft.Controls.Add(this.pbModuleShaddow);
            this.panLeft.Name = "panLeft";
            this.helpProvider1.SetShowHelp(this.panLeft, ((bool)(resources.GetObject("panLeft.ShowHelp"))));
            // 
            // chklb_IOL_Devlist
            // 
            this.chklb_IOL_Devlist.CheckOnClick = true;
            this.chklb_IOL_Devlist.FormattingEnabled = true;
            resources.ApplyResources(this.chklb_IOL_Devlist, "chklb_IOL_Devlist");
            this.chklb_IOL_Devlist.Name = "chklb_IOL_Devlist";
            this.helpProvider1.SetShowHelp(this.chklb_IOL_Devlist, ((bool)(resources.GetObject("chklb_IOL_Devlist.ShowHelp"))));
            this.chklb_IOL_Devlist.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chklb_IOL_Devlist_ItemCheck);
            // 
            // rbAntAll
            // 
            resources.ApplyResources(this.rbAntAll, "rbAntAll");
            this.rbAntAll.Checked = true;
            this.rbAntAll.Name = "rbAntAll";
            this.helpProvider1.SetShowHelp(this.rbAntAll, ((bool)(resources.GetObject("rbAntAll.ShowHelp"))));
            this.rbAntAll.TabStop = true;
            this.rbAntAll.UseVisualStyleBackColor = true;
            this.rbAntAll.CheckedChanged += new System.EventHandler(this.rbAnt_CheckedChanged);
            // 
            // rbAnt4
            // 
            resources.ApplyResources(this.rbAnt4, "rbAnt4");
            this.rbAnt4.BackColor = System.Drawing.Color.White;
            this.rbAnt4.Name = "rbAnt4";
            this.helpProvider1.SetShowHelp(this.rbAnt4, ((bool)(resources.GetObject("rbAnt4.ShowHelp"))));
            this.rbAnt4.UseVisualStyleBackColor = false;
            this.rbAnt4.CheckedChanged += new System.EventHandler(this.rbAnt_CheckedChanged);
            // 
            // rbAnt3
            // 
            resources.ApplyResources(this.rbAnt3, "rbAnt3");
            this.rbAnt3.Name = "rbAnt3";
            this.helpProvider1.SetShowHelp(this.rbAnt3, ((bool)(resources.GetObject("rbAnt3.ShowHelp"))));
            this.rbAnt3.UseVisualStyleBackColor = true;
            this.rbAnt3.CheckedChanged += new System.EventHandler(this.rbAnt_CheckedChanged);
            // 
            // rbAnt2
            // 
            resources.ApplyResources(this.rbAnt2, "rbAnt2");
            this.rbAnt2.Name = "rbAnt2";
            this.helpProvider1.SetShowHelp(this.rbAnt2, ((bool)(resources.GetObject("rbAnt2.ShowHelp"))));
            this.rbAnt2.UseVisualStyleBackColor = true;
            this.rbAnt2.CheckedChanged += new System.EventHandler(this.rbAnt_CheckedChanged);
            // 
            // rbAnt1
            // 
            resources.ApplyResources(this.rbAnt1, "rbAnt1");
            this.rbAnt1.Name = "rbAnt1";
            this.rbAnt1.UseVisualStyleBackColor = true;
            this.rbAnt1.CheckedChanged += new System.EventHandler(this.rbAnt_CheckedChanged);
            // 
            // pbUHFModuleBottom_BIG
            // 
            this.pbUHFModuleBottom_BIG.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbUHFModuleBottom_BIG, "pbUHFModuleBottom_BIG");
            this.pbUHFModuleBottom_BIG.Name = "pbUHFModuleBottom_BIG";
            this.helpProvider1.SetShowHelp(this.pbUHFModuleBottom_BIG, ((bool)(resources.GetObject("pbUHFModuleBottom_BIG.ShowHelp"))));
            this.pbUHFModuleBottom_BIG.TabStop = false;
            // 
            // panelSysInfo
            // 
            resources.ApplyResources(this.panelSysInfo, "panelSysInfo");
            this.panelSysInfo.Controls.Add(this.linklblConnectionState);
            this.panelSysInfo.Controls.Add(this.lblFirmwareVersion);
            this.panelSysInfo.Controls.Add(this.pbConnectionState);
            this.panelSysInfo.Controls.Add(this.lblSystemInfo);
            this.panelSysInfo.Controls.Add(this.label3);
            this.panelSysInfo.Controls.Add(this.lblConnectionState);
            this.panelSysInfo.Controls.Add(this.lblUHFModuleType);
            this.panelSysInfo.Name = "panelSysInfo";
            this.helpProvider1.SetShowHelp(this.panelSysInfo, ((bool)(resources.GetObject("panelSysInfo.ShowHelp"))));
            // 
            // linklblConnectionState
            // 
            resources.ApplyResources(this.linklblConnectionState, "linklblConnectionState");
            this.linklblConnectionState.Name = "linklblConnectionState";
            this.linklblConnectionState.TabStop = true;
            this.linklblConnectionState.LinkClicked+= new LinkLabelLinkClickedEventHandler(this.linklblConnectionState_LinkClicked);
            // 
            // lblFirmwareVersion
            // 
            resources.ApplyResources(this.lblFirmwareVersion, "lblFirmwareVersion");
            this.lblFirmwareVersion.Name = "lblFirmwareVersion";
            this.helpProvider1.SetShowHelp(this.lblFirmwareVersion, ((bool)(resources.GetObject("lblFirmwareVersion.ShowHelp"))));
            // 
            // pbConnectionState
            // 
            this.pbConnectionState.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.pbConnectionState, "pbConnectionState");
            this.pbConnectionState.Name = "pbConnectionState";
            this.helpProvider1.SetShowHelp(this.pbConnectionState, ((bool)(resources.GetObject("pbConnectionState.ShowHelp"))));
            this.pbConnectionState.TabStop = false;
            // 
            // lblSystemInfo
            // 
            resources.ApplyResources(this.lblSystemInfo, "lblSystemInfo");
            this.lblSystemInfo.BackColor = System.Drawing.Color.White;
            this.lblSystemInfo.ForeColor = System.Drawing.Color.Gray;
            this.lblSystemInfo.Name = "lblSystemInfo";
            this.helpProvider1.SetShowHelp(this.lblSystemInfo, ((bool)(resources.GetObject("lblSystemInfo.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider1.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // lblConnectionState
            // 
            this.lblConnectionState.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblConnectionState, "lblConnectionState");
            this.lblConnectionState.Name = "lblConnectionState";
            this.helpProvider1.SetShowHelp(this.lblConnectionState, ((bool)(resources.GetObject("lblConnectionState.ShowHelp"))));
            // 
            // lblUHFModuleType
            // 
            resources.ApplyResources(this.lblUHFModuleType, "lblUHFModuleType");
            this.lblUHFModuleType.ForeColor = System.Drawing.Color.Gray;
            this.lblUHFModuleType.Name = "lblUHFModuleType";
            this.helpProvider1.SetShowHelp(this.lblUHFModuleType, ((bool)(resources.GetObject("lblUHFModuleType.ShowHelp"))));
            // 
            // labelBISV_Head01
            // 
            resources.ApplyResources(this.labelBISV_Head01, "labelBISV_Head01");
            this.labelBISV_Head01.Name = "labelBISV_Head01";
            // 
            // labelBISV_Head02
            // 
            resources.ApplyResources(this.labelBISV_Head02, "labelBISV_Head02");
            this.labelBISV_Head02.Name = "labelBISV_Head02";
            this.helpProvider1.SetShowHelp(this.labelBISV_Head02, ((bool)(resources.GetObject("labelBISV_Head02.ShowHelp"))));
            // 
            // labelBISV_Head03
            // 
            resources.ApplyResources(this.labelBISV_Head03, "labelBISV_Head03");
            this.labelBISV_Head03.Name = "labelBISV_Head03";
            this.helpProvider1.SetShowHelp(this.labelBISV_Head03, ((bool)(resources.GetObject("labelBISV_Head03.ShowHelp"))));
            // 
            // labelBISV_Head04
            // 
            resources.ApplyResources(this.labelBISV_Head04, "labelBISV_Head04");
            this.labelBISV_Head04.Name = "labelBISV_Head04";
            this.helpProvider1.SetShowHelp(this.labelBISV_Head04, ((bool)(resources.GetObject("labelBISV_Head04.ShowHelp"))));
            // 
            // labelAnt1
            // 
            resources.ApplyResources(this.labelAnt1, "labelAnt1");
            this.labelAnt1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(238)))), ((int)(((byte)(241)))));
            this.labelAnt1.ForeColor = System.Drawing.Color.DimGray;
            this.labelAnt1.Name = "labelAnt1";
            this.helpProvider1.SetShowHelp(this.labelAnt1, ((bool)(resources.GetObject("labelAnt1.ShowHelp"))));
            // 
            // labelAnt2
            // 
            resources.ApplyResources(this.labelAnt2, "labelAnt2");
            this.labelAnt2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(238)))), ((int)(((byte)(241)))));
            this.labelAnt2.ForeColor = System.Drawing.Color.DimGray;
            this.labelAnt2.Name = "labelAnt2";
            this.helpProvider1.SetShowHelp(this.labelAnt2, ((bool)(resources.GetObject("labelAnt2.ShowHelp"))));
            // 
            // labelAnt3
            // 
            resources.ApplyResources(this.labelAnt3, "labelAnt3");
            this.labelAnt3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(238)))), ((int)(((byte)(241)))));
            this.labelAnt3.ForeColor = System.Drawing.Color.DimGray;
            this.labelAnt3.Name = "labelAnt3";
            this.helpProvider1.SetShowHelp(this.labelAnt3, ((bool)(resources.GetObject("labelAnt3.ShowHelp"))));
            // 
            // labelAnt4
            // 
            resources.ApplyResources(this.labelAnt4, "labelAnt4");
            this.labelAnt4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(238)))), ((int)(((byte)(241)))));
            this.labelAnt4.ForeColor = System.Drawing.Color.DimGray;
            this.labelAnt4.Name = "labelAnt4";
            this.helpProvider1.SetShowHelp(this.labelAnt4, ((bool)(resources.GetObject("labelAnt4.ShowHelp"))));
            // 
            // pbBIS_V_Head01
            // 
            this.pbBIS_V_Head01.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbBIS_V_Head01, "pbBIS_V_Head01");
            this.pbBIS_V_Head01.Name = "pbBIS_V_Head01";
            this.pbBIS_V_Head01.TabStop = false;
            this.pbBIS_V_Head01.Click += new System.EventHandler(this.pbBIS_V_Head_Click);
			this.pbBIS_V_Head01.MouseEnter += new System.EventHandler(this.pbBIS_V_Head01_MouseEnter);
			this.pbBIS_V_Head01.MouseLeave += new System.EventHandler(this.pbBIS_V_Head01_MouseLeave);
            // 
            // pbBIS_V_Head02
            // 
            this.pbBIS_V_Head02.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbBIS_V_Head02, "pbBIS_V_Head02");
            this.pbBIS_V_Head02.Name = "pbBIS_V_Head02";
            this.helpProvider1.SetShowHelp(this.pbBIS_V_Head02, ((bool)(resources.GetObject("pbBIS_V_Head02.ShowHelp"))));
            this.pbBIS_V_Head02.TabStop = false;
            this.pbBIS_V_Head02.Click += new System.EventHandler(this.pbBIS_V_Head_Click);
			this.pbBIS_V_Head02.MouseEnter += new System.EventHandler(this.pbBIS_V_Head02_MouseEnter);
			this.pbBIS_V_Head02.MouseLeave += new System.EventHandler(this.pbBIS_V_Head02_MouseLeave);
            // 
            // pbBIS_V_Head03
            // 
            this.pbBIS_V_Head03.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbBIS_V_Head03, "pbBIS_V_Head03");
            this.pbBIS_V_Head03.Name = "pbBIS_V_Head03";
            this.helpProvider1.SetShowHelp(this.pbBIS_V_Head03, ((bool)(resources.GetObject("pbBIS_V_Head03.ShowHelp"))));
            this.pbBIS_V_Head03.TabStop = false;
            this.pbBIS_V_Head03.Click += new System.EventHandler(this.pbBIS_V_Head_Click);
			this.pbBIS_V_Head03.MouseEnter += new System.EventHandler(this.pbBIS_V_Head03_MouseEnter);
			this.pbBIS_V_Head03.MouseLeave += new System.EventHandler(this.pbBIS_V_Head03_MouseLeave);
            // 
            // pbBIS_V_Head04
            // 
            this.pbBIS_V_Head04.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbBIS_V_Head04, "pbBIS_V_Head04");
            this.pbBIS_V_Head04.Name = "pbBIS_V_Head04";
            this.helpProvider1.SetShowHelp(this.pbBIS_V_Head04, ((bool)(resources.GetObject("pbBIS_V_Head04.ShowHelp"))));
            this.pbBIS_V_Head04.TabStop = false;
            this.pbBIS_V_Head04.Click += new System.EventHandler(this.pbBIS_V_Head_Click);
			this.pbBIS_V_Head04.MouseEnter += new System.EventHandler(this.pbBIS_V_Head04_MouseEnter);
			this.pbBIS_V_Head04.MouseLeave += new System.EventHandler(this.pbBIS_V_Head04_MouseLeave);
            // 
            // pbConnector_4
            // 
            this.pbConnector_4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbConnector_4, "pbConnector_4");
            this.pbConnector_4.Name = "pbConnector_4";
            this.helpProvider1.SetShowHelp(this.pbConnector_4, ((bool)(resources.GetObject("pbConnector_4.ShowHelp"))));
            this.pbConnector_4.TabStop = false;
            // 
            // pbConnector_3
            // 
            this.pbConnector_3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbConnector_3, "pbConnector_3");
            this.pbConnector_3.Name = "pbConnector_3";
            this.helpProvider1.SetShowHelp(this.pbConnector_3, ((bool)(resources.GetObject("pbConnector_3.ShowHelp"))));
            this.pbConnector_3.TabStop = false;
            // 
            // pbConnector_2
            // 
            this.pbConnector_2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbConnector_2, "pbConnector_2");
            this.pbConnector_2.Name = "pbConnector_2";
            this.helpProvider1.SetShowHelp(this.pbConnector_2, ((bool)(resources.GetObject("pbConnector_2.ShowHelp"))));
            this.pbConnector_2.TabStop = false;
            // 
            // pbConnector_1
            // 
            this.pbConnector_1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbConnector_1, "pbConnector_1");
            this.pbConnector_1.Name = "pbConnector_1";
            this.helpProvider1.SetShowHelp(this.pbConnector_1, ((bool)(resources.GetObject("pbConnector_1.ShowHelp"))));
            this.pbConnector_1.TabStop = false;
            // 
            // pbUHFModuleTop
            // 
            resources.ApplyResources(this.pbUHFModuleTop, "pbUHFModuleTop");
            this.pbUHFModuleTop.Name = "pbUHFModuleTop";
            this.helpProvider1.SetShowHelp(this.pbUHFModuleTop, ((bool)(resources.GetObject("pbUHFModuleTop.ShowHelp"))));
            this.pbUHFModuleTop.TabStop = false;
            // 
            // pbUHFModuleBottom
            // 
            this.pbUHFModuleBottom.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbUHFModuleBottom, "pbUHFModuleBottom");
            this.pbUHFModuleBottom.Name = "pbUHFModuleBottom";
            this.helpProvider1.SetShowHelp(this.pbUHFModuleBottom, ((bool)(resources.GetObject("pbUHFModuleBottom.ShowHelp"))));
            this.pbUHFModuleBottom.TabStop = false;
            // 
            // pbModuleShaddow
            // 
            resources.ApplyResources(this.pbModuleShaddow, "pbModuleShaddow");
            this.pbModuleShaddow.Name = "pbModuleShaddow";
            this.helpProvider1.SetShowHelp(this.pbModuleShaddow, ((bool)(resources.GetObject("pbModuleShaddow.ShowHelp"))));
            this.pbModuleShaddow.TabStop = false;
            // 
            // gbStatus
            // 
            resources.ApplyResources(this.gbStatus, "gbStatus");
            this.gbStatus.Name = "gbStatus";
            this.helpProvider1.SetShowHelp(this.gbStatus, ((bool)(resources.GetObject("gbStatus.ShowHelp"))));
            this.gbStatus.TabStop = false;
            // 
            // pbMainHeader2
            // 
            this.pbMainHeader2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pbMainHeader2, "pbMainHeader2");
            this.pbMainHeader2.Name = "pbMainHeader2";
            this.helpProvider1.SetShowHelp(this.pbMainHeader2, ((bool)(resources.GetObject("pbMainHeader2.ShowHelp"))));
            this.pbMainHeader2.TabStop = false;
            // 
            // pbMainHeader3
            // 
            resources.ApplyResources(this.pbMainHeader3, "pbMainHeader3");
            this.pbMainHeader3.Name = "pbMainHeader3";
            this.helpProvider1.SetShowHelp(this.pbMainHeader3, ((bool)(resources.GetObject("pbMainHeader3.ShowHelp"))));
            this.pbMainHeader3.TabStop = false;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.pbMainHeader3);
            this.panelTop.Controls.Add(this.pbMainHeader1);
            this.panelTop.Controls.Add(this.pbMainHeader2);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // pnlMainRight
            // 
            this.pnlMainRight.BackColor = System.Drawing.Color.White;
            this.pnlMainRight.Controls.Add(this.lnkCompany);
            this.pnlMainRight.Controls.Add(this.MainTabControl);
            this.pnlMainRight.Controls.Add(this.MainMenu);
            resources.ApplyResources(this.pnlMainRight, "pnlMainRight");
            this.pnlMainRight.ForeColor = System.Drawing.Color.Black;
            this.pnlMainRight.Name = "pnlMainRight";
            this.helpProvider1.SetShowHelp(this.pnlMainRight, ((bool)(resources.GetObject("pnlMainRight.ShowHelp"))));
            // 
            // lnkCompany
            // 
            this.lnkCompany.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.lnkCompany, "lnkCompany");
            this.lnkCompany.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkCompany.LinkColor = System.Drawing.Color.DimGray;
            this.lnkCompany.Name = "lnkCompany";
            this.helpProvider1.SetShowHelp(this.lnkCompany, ((bool)(resources.GetObject("lnkCompany.ShowHelp"))));
            this.lnkCompany.TabStop = true;
            this.lnkCompany.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCompany_LinkClicked);
            // 
            // MainTabControl
            // 
            this.MainTabControl.Controls.Add(this.tabScan);
            this.MainTabControl.Controls.Add(this.tabReadWrite);
            resources.ApplyResources(this.MainTabControl, "MainTabControl");
            this.MainTabControl.myBackColor = System.Drawing.Color.White;
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.SelectedIndex = 0;
            this.helpProvider1.SetShowHelp(this.MainTabControl, ((bool)(resources.GetObject("MainTabControl.ShowHelp"))));
            // 
            // tabScan
            // 
            resources.ApplyResources(this.tabScan, "tabScan");
            this.tabScan.BackColor = System.Drawing.Color.White;
            this.tabScan.Name = "tabScan";
            this.helpProvider1.SetShowHelp(this.tabScan, ((bool)(resources.GetObject("tabScan.ShowHelp"))));
            // 
            // tabReadWrite
            // 
            resources.ApplyResources(this.tabReadWrite, "tabReadWrite");
            this.tabReadWrite.BackColor = System.Drawing.Color.White;
            this.tabReadWrite.Name = "tabReadWrite";
            this.helpProvider1.SetShowHelp(this.tabReadWrite, ((bool)(resources.GetObject("tabReadWrite.ShowHelp"))));
            this.tabReadWrite.Enter += new System.EventHandler(this.tabReadWrite_Enter);
            // 
            // MainMenu
            // 
            resources.ApplyResources(this.MainMenu, "MainMenu");
            this.MainMenu.BackColor = System.Drawing.Color.WhiteSmoke;
            this.MainMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLogin,
            this.menuSettings,
            this.menuUHFSystem,
            this.menuHelp,
            this.mnuExit});
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.helpProvider1.SetShowHelp(this.MainMenu, ((bool)(resources.GetObject("MainMenu.ShowHelp"))));
            // 
            // menuLogin
            // 
            resources.ApplyResources(this.menuLogin, "menuLogin");
            this.menuLogin.Name = "menuLogin";
            this.menuLogin.Click += new System.EventHandler(this.menuLogin_Click);
            // 
            // menuSettings
            // 
            this.menuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Settings__Language,
            this.toolStripSeparator4,
            this.Settings__SwitchUserLevel,
            this.toolStripSeparator5,
            this.ApplicationSettings__Interface,
            this.mnuWarnings});
            this.menuSettings.Name = "menuSettings";
            resources.ApplyResources(this.menuSettings, "menuSettings");
            // 
            // Settings__Language
            // 
            this.Settings__Language.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Language__English,
            this.Language__German,
            this.Language__French,
            this.Language__Italian,
            this.Language__Spanish,
            this.Language__Hungarian});
            this.Settings__Language.Name = "Settings__Language";
            resources.ApplyResources(this.Settings__Language, "Settings__Language");
            // 
            // Language__English
            // 
            this.Language__English.Checked = true;
            this.Language__English.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Language__English.Name = "Language__English";
            resources.ApplyResources(this.Language__English, "Language__English");
            this.Language__English.Click += new System.EventHandler(this.Language__English_Click);
            // 
            // Language__German
            // 
            this.Language__German.Name = "Language__German";
            resources.ApplyResources(this.Language__German, "Language__German");
            this.Language__German.Click += new System.EventHandler(this.Language__German_Click);
            // 
            // Language__French
            // 
            resources.ApplyResources(this.Language__French, "Language__French");
            this.Language__French.Name = "Language__French";
            this.Language__French.Click += new System.EventHandler(this.Language__French_Click);
            // 
            // Language__Italian
            // 
            resources.ApplyResources(this.Language__Italian, "Language__Italian");
            this.Language__Italian.Name = "Language__Italian";
            this.Language__Italian.Click += new System.EventHandler(this.Language__Italian_Click);
            // 
            // Language__Spanish
            // 
            resources.ApplyResources(this.Language__Spanish, "Language__Spanish");
            this.Language__Spanish.Name = "Language__Spanish";
            this.Language__Spanish.Click += new System.EventHandler(this.Language__Spanish_Click);
            // 
            // Language__Hungarian
            // 
            resources.ApplyResources(this.Language__Hungarian, "Language__Hungarian");
            this.Language__Hungarian.Name = "Language__Hungarian";
            this.Language__Hungarian.Click += new System.EventHandler(this.Language__Hungarian_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // Settings__SwitchUserLevel
            // 
            this.Settings__SwitchUserLevel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserLevel__Normal,
            this.UserLevel__Maintenance});
            this.Settings__SwitchUserLevel.Name = "Settings__SwitchUserLevel";
            resources.ApplyResources(this.Settings__SwitchUserLevel, "Settings__SwitchUserLevel");
            // 
            // UserLevel__Normal
            // 
            this.UserLevel__Normal.Checked = true;
            this.UserLevel__Normal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.UserLevel__Normal.Name = "UserLevel__Normal";
            resources.ApplyResources(this.UserLevel__Normal, "UserLevel__Normal");
            this.UserLevel__Normal.Click += new System.EventHandler(this.UserLevel__Normal_Click);
            // 
            // UserLevel__Maintenance
            // 
            this.UserLevel__Maintenance.Name = "UserLevel__Maintenance";
            resources.ApplyResources(this.UserLevel__Maintenance, "UserLevel__Maintenance");
            this.UserLevel__Maintenance.Click += new System.EventHandler(this.UserLevel__Maintenance_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // ApplicationSettings__Interface
            // 
            this.ApplicationSettings__Interface.Name = "ApplicationSettings__Interface";
            resources.ApplyResources(this.ApplicationSettings__Interface, "ApplicationSettings__Interface");
            this.ApplicationSettings__Interface.Click += new System.EventHandler(this.portToolStripMenuItem_Click);
            // 
            // mnuWarnings
            // 
            this.mnuWarnings.Name = "mnuWarnings";
            resources.ApplyResources(this.mnuWarnings, "mnuWarnings");
            this.mnuWarnings.Click += new System.EventHandler(this.OnWarningMessagesClick);
            // 
            // menuUHFSystem
            // 
            this.menuUHFSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UHFSystem__StandBy,
            this.UHFSystem__Reset,
            this.DeviceSettings__Connect,
            this.toolStripSeparator3,
            this.UHFSystem__Options,
            this.UHFSystem__AdvancedOptions,
            this.UHFSystem__SystemSetup,
            this.comStandardToolStripMenuItem});
            this.menuUHFSystem.Name = "menuUHFSystem";
            resources.ApplyResources(this.menuUHFSystem, "menuUHFSystem");
            // 
            // UHFSystem__StandBy
            // 
            this.UHFSystem__StandBy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Standby__On,
            this.Standby__Off,
            this.Standby__Dynamic});
            this.UHFSystem__StandBy.Name = "UHFSystem__StandBy";
            resources.ApplyResources(this.UHFSystem__StandBy, "UHFSystem__StandBy");
            // 
            // Standby__On
            // 
            this.Standby__On.Checked = true;
            this.Standby__On.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Standby__On.Name = "Standby__On";
            resources.ApplyResources(this.Standby__On, "Standby__On");
            this.Standby__On.Click += new System.EventHandler(this.Standby__On_Click);
            // 
            // Standby__Off
            // 
            this.Standby__Off.Name = "Standby__Off";
            resources.ApplyResources(this.Standby__Off, "Standby__Off");
            this.Standby__Off.Click += new System.EventHandler(this.Standby__Off_Click);
            // 
            // Standby__Dynamic
            // 
            this.Standby__Dynamic.Name = "Standby__Dynamic";
            resources.ApplyResources(this.Standby__Dynamic, "Standby__Dynamic");
            this.Standby__Dynamic.Click += new System.EventHandler(this.Standby__Dynamic_Click);
            // 
            // UHFSystem__Reset
            // 
            this.UHFSystem__Reset.Name = "UHFSystem__Reset";
            resources.ApplyResources(this.UHFSystem__Reset, "UHFSystem__Reset");
            this.UHFSystem__Reset.Click += new System.EventHandler(this.UHFSystem__Reset_Click);
            // 
            // DeviceSettings__Connect
            // 
            this.DeviceSettings__Connect.Name = "DeviceSettings__Connect";
            resources.ApplyResources(this.DeviceSettings__Connect, "DeviceSettings__Connect");
            this.DeviceSettings__Connect.Click += new System.EventHandler(this.Main_ConnectDisconnect_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // UHFSystem__Options
            // 
            this.UHFSystem__Options.Name = "UHFSystem__Options";
            resources.ApplyResources(this.UHFSystem__Options, "UHFSystem__Options");
            this.UHFSystem__Options.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // UHFSystem__AdvancedOptions
            // 
            this.UHFSystem__AdvancedOptions.Name = "UHFSystem__AdvancedOptions";
            resources.ApplyResources(this.UHFSystem__AdvancedOptions, "UHFSystem__AdvancedOptions");
            this.UHFSystem__AdvancedOptions.Click += new System.EventHandler(this.advancedOptionsToolStripMenuItem_Click);
            // 
            // UHFSystem__SystemSetup
            // 
            this.UHFSystem__SystemSetup.Name = "UHFSystem__SystemSetup";
            resources.ApplyResources(this.UHFSystem__SystemSetup, "UHFSystem__SystemSetup");
            this.UHFSystem__SystemSetup.Click += new System.EventHandler(this.UHFSystem__SystemSetup_Click);
            // 
            // comStandardToolStripMenuItem
            // 
            this.comStandardToolStripMenuItem.Name = "comStandardToolStripMenuItem";
            resources.ApplyResources(this.comStandardToolStripMenuItem, "comStandardToolStripMenuItem");
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Help__View,
            this.Help__Info,
            this.Help__ErrorHistory});
            resources.ApplyResources(this.menuHelp, "menuHelp");
            this.menuHelp.Name = "menuHelp";
            // 
            // Help__View
            // 
            this.Help__View.Name = "Help__View";
            resources.ApplyResources(this.Help__View, "Help__View");
            this.Help__View.Click += new System.EventHandler(this.OnViewHelpClicked);
            // 
            // Help__Info
            // 
            this.Help__Info.Name = "Help__Info";
            resources.ApplyResources(this.Help__Info, "Help__Info");
            this.Help__Info.Click += new System.EventHandler(this.Help__Info_Click);
            // 
            // Help__ErrorHistory
            // 
            this.Help__ErrorHistory.Name = "Help__ErrorHistory";
            resources.ApplyResources(this.Help__ErrorHistory, "Help__ErrorHistory");
            this.Help__ErrorHistory.Click += new System.EventHandler(this.OnErrorHistoryClicked);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            resources.ApplyResources(this.mnuExit, "mnuExit");
            this.mnuExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider1.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // MainWindow
            // 
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlMainRight);
            this.Controls.Add(this.gbStatus);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panelTop);
            this.ForeColor = System.Drawing.Color.Black;
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "MainWindow";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainWindow_FormClosed);
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.Resize += new System.EventHandler(this.MainWindow_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbMainHeader1)).EndInit();
            this.panLeft.ResumeLayout(false);
            this.panLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUHFModuleBottom_BIG)).EndInit();
            this.panelSysInfo.ResumeLayout(false);
            this.panelSysInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBIS_V_Head01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBIS_V_Head02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBIS_V_Head03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBIS_V_Head04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnector_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnector_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnector_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnector_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUHFModuleTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUHFModuleBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleShaddow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainHeader2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainHeader3)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.pnlMainRight.ResumeLayout(false);
            this.pnlMainRight.PerformLayout();
            this.MainTabControl.ResumeLayout(false);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);

        }

        #region Label

            #region labelAnt
            private System.Windows.Forms.Label labelBISV_Head01;
            private System.Windows.Forms.Label labelBISV_Head02;
            private System.Windows.Forms.Label labelBISV_Head03;
            private System.Windows.Forms.Label labelBISV_Head04;
            #endregion


        #endregion


        #region Pbox
            #region Pbox_BIS_V
            private System.Windows.Forms.PictureBox pbBIS_V_Head01;
            private System.Windows.Forms.PictureBox pbBIS_V_Head02;
            private System.Windows.Forms.PictureBox pbBIS_V_Head03;
            private System.Windows.Forms.PictureBox pbBIS_V_Head04;
            #endregion
        #endregion


        ///  COMPONENTS

            private System.Windows.Forms.PictureBox pbMainHeader3;
            private System.Windows.Forms.TabPage tabReadWrite;
            private System.Windows.Forms.ToolStripMenuItem mnuExit;
            private System.Windows.Forms.ToolStripMenuItem ApplicationSettings__Interface;
            private System.Windows.Forms.ToolStripMenuItem DeviceSettings__Connect;
            private System.Windows.Forms.TabPage tabPage1;
            private System.Windows.Forms.ToolStripMenuItem mnuWarnings;
            private System.Windows.Forms.HelpProvider helpProvider1;
            private System.Windows.Forms.ToolStripMenuItem Help__View;
            private System.Windows.Forms.ToolStripMenuItem Help__ErrorHistory;
            private System.Windows.Forms.ToolStripMenuItem comStandardToolStripMenuItem;
            private System.Windows.Forms.PictureBox pbMainHeader2;
            private System.Windows.Forms.Panel panelTop;
            private System.Windows.Forms.ToolStripMenuItem UHFSystem__SystemSetup;
            private System.Windows.Forms.Panel panelSysInfo;
                private System.Windows.Forms.Label lblFirmwareVersion;
                private System.Windows.Forms.PictureBox pbConnectionState;
                private System.Windows.Forms.Label lblSystemInfo;
                private System.Windows.Forms.Label label3;
                private System.Windows.Forms.Label lblConnectionState;
                private System.Windows.Forms.Label lblUHFModuleType;
        private PictureBox pbUHFModuleBottom_BIG;
        private LinkLabel linklblConnectionState;
    }
}
