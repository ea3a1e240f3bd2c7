namespace Elnovex.Uhf.UhfManager.Forms.Interface
{
    partial class TcpIpView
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TcpIpView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTCPIPConnect = new System.Windows.Forms.Panel();
            this.lblPortNum = new System.Windows.Forms.Label();
            this.txtbPortNum = new System.Windows.Forms.TextBox();
            this.pbConnect = new System.Windows.Forms.PictureBox();
            this.ipeConnectIPAddress = new Elnovex.Uhf.UhfManager.Controls.IPv4AddressEditor();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.lblCommunicationTCPIP = new System.Windows.Forms.Label();
            this.pbOptions_SepLine_4 = new System.Windows.Forms.PictureBox();
            this.btnConnectTCPIP = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblNetworkInformation = new System.Windows.Forms.Label();
            this.pbOptions_SepLine_2 = new System.Windows.Forms.PictureBox();
            this.pnlTCPIP = new System.Windows.Forms.Panel();
            this.chkDHCP = new System.Windows.Forms.CheckBox();
            this.lblDefaultGateway = new System.Windows.Forms.Label();
            this.ipeDefaultGateway = new Elnovex.Uhf.UhfManager.Controls.IPv4AddressEditor();
            this.ipeNetworkMask = new Elnovex.Uhf.UhfManager.Controls.IPv4AddressEditor();
            this.lblNetworkMask = new System.Windows.Forms.Label();
            this.cmbNetworkInterface = new Elnovex.Uhf.UhfManager.Controls.BindingComboBox();
            this.lblNetworkInterface = new System.Windows.Forms.Label();
            this.ipeAssignIPAddress = new Elnovex.Uhf.UhfManager.Controls.IPv4AddressEditor();
            this.hxbAssignMacAddress = new Elnovex.Uhf.UhfManager.Controls.LengthConstrainedHexBox();
            this.pbAssignIPAddress = new System.Windows.Forms.PictureBox();
            this.btnAssignIPAddress = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
            this.lblAssignNewIPAddress = new System.Windows.Forms.Label();
            this.pbOptions_SepLine_3 = new System.Windows.Forms.PictureBox();
            this.pbScanDevicesStatus = new System.Windows.Forms.PictureBox();
            this.lblMACAddress = new System.Windows.Forms.Label();
            this.lblNewIPAddress = new System.Windows.Forms.Label();
            this.btnSearchDevices = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
            this.dgListXPORTDevices = new System.Windows.Forms.DataGridView();
            this.colMacAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnNetworkMask = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnDefaultGateway = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tmrSearchDevices = new System.Windows.Forms.Timer(this.components);
            this.tmrAssignIPAddress = new System.Windows.Forms.Timer(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tmrConnect = new System.Windows.Forms.Timer(this.components);
            this.pnlTCPIPConnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions_SepLine_4)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions_SepLine_2)).BeginInit();
            this.pnlTCPIP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAssignIPAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions_SepLine_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbScanDevicesStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgListXPORTDevices)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTCPIPConnect
            // 
            resources.ApplyResources(this.pnlTCPIPConnect, "pnlTCPIPConnect");
            this.pnlTCPIPConnect.Controls.Add(this.lblPortNum);
            this.pnlTCPIPConnect.Controls.Add(this.txtbPortNum);
            this.pnlTCPIPConnect.Controls.Add(this.pbConnect);
            this.pnlTCPIPConnect.Controls.Add(this.ipeConnectIPAddress);
            this.pnlTCPIPConnect.Controls.Add(this.lblIPAddress);
            this.pnlTCPIPConnect.Controls.Add(this.lblCommunicationTCPIP);
            this.pnlTCPIPConnect.Controls.Add(this.pbOptions_SepLine_4);
            this.pnlTCPIPConnect.Controls.Add(this.btnConnectTCPIP);
            this.helpProvider1.SetHelpKeyword(this.pnlTCPIPConnect, resources.GetString("pnlTCPIPConnect.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pnlTCPIPConnect, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pnlTCPIPConnect.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.pnlTCPIPConnect, resources.GetString("pnlTCPIPConnect.HelpString"));
            this.pnlTCPIPConnect.Name = "pnlTCPIPConnect";
            this.helpProvider1.SetShowHelp(this.pnlTCPIPConnect, ((bool)(resources.GetObject("pnlTCPIPConnect.ShowHelp"))));
            // 
            // lblPortNum
            // 
            resources.ApplyResources(this.lblPortNum, "lblPortNum");
            this.helpProvider1.SetHelpKeyword(this.lblPortNum, resources.GetString("lblPortNum.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblPortNum, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblPortNum.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblPortNum, resources.GetString("lblPortNum.HelpString"));
            this.lblPortNum.Name = "lblPortNum";
            this.helpProvider1.SetShowHelp(this.lblPortNum, ((bool)(resources.GetObject("lblPortNum.ShowHelp"))));
            // 
            // txtbPortNum
            // 
            resources.ApplyResources(this.txtbPortNum, "txtbPortNum");
            this.helpProvider1.SetHelpKeyword(this.txtbPortNum, resources.GetString("txtbPortNum.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.txtbPortNum, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtbPortNum.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.txtbPortNum, resources.GetString("txtbPortNum.HelpString"));
            this.txtbPortNum.Name = "txtbPortNum";
            this.helpProvider1.SetShowHelp(this.txtbPortNum, ((bool)(resources.GetObject("txtbPortNum.ShowHelp"))));
            // 
            // pbConnect
            // 
            resources.ApplyResources(this.pbConnect, "pbConnect");
            this.pbConnect.BackColor = System.Drawing.Color.Maroon;
            this.helpProvider1.SetHelpKeyword(this.pbConnect, resources.GetString("pbConnect.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pbConnect, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pbConnect.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.pbConnect, resources.GetString("pbConnect.HelpString"));
            this.pbConnect.Name = "pbConnect";
            this.helpProvider1.SetShowHelp(this.pbConnect, ((bool)(resources.GetObject("pbConnect.ShowHelp"))));
            this.pbConnect.TabStop = false;
            // 
            // ipeConnectIPAddress
            // 
            resources.ApplyResources(this.ipeConnectIPAddress, "ipeConnectIPAddress");
            this.helpProvider1.SetHelpKeyword(this.ipeConnectIPAddress, resources.GetString("ipeConnectIPAddress.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.ipeConnectIPAddress, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ipeConnectIPAddress.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.ipeConnectIPAddress, resources.GetString("ipeConnectIPAddress.HelpString"));
            this.ipeConnectIPAddress.Name = "ipeConnectIPAddress";
            this.helpProvider1.SetShowHelp(this.ipeConnectIPAddress, ((bool)(resources.GetObject("ipeConnectIPAddress.ShowHelp"))));
            // 
            // lblIPAddress
            // 
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.helpProvider1.SetHelpKeyword(this.lblIPAddress, resources.GetString("lblIPAddress.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblIPAddress, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblIPAddress.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblIPAddress, resources.GetString("lblIPAddress.HelpString"));
            this.lblIPAddress.Name = "lblIPAddress";
            this.helpProvider1.SetShowHelp(this.lblIPAddress, ((bool)(resources.GetObject("lblIPAddress.ShowHelp"))));
            // 
            // lblCommunicationTCPIP
            // 
            resources.ApplyResources(this.lblCommunicationTCPIP, "lblCommunicationTCPIP");
            this.lblCommunicationTCPIP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpProvider1.SetHelpKeyword(this.lblCommunicationTCPIP, resources.GetString("lblCommunicationTCPIP.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblCommunicationTCPIP, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblCommunicationTCPIP.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblCommunicationTCPIP, resources.GetString("lblCommunicationTCPIP.HelpString"));
            this.lblCommunicationTCPIP.Name = "lblCommunicationTCPIP";
            this.helpProvider1.SetShowHelp(this.lblCommunicationTCPIP, ((bool)(resources.GetObject("lblCommunicationTCPIP.ShowHelp"))));
            // 
            // pbOptions_SepLine_4
            // 
            resources.ApplyResources(this.pbOptions_SepLine_4, "pbOptions_SepLine_4");
            this.helpProvider1.SetHelpKeyword(this.pbOptions_SepLine_4, resources.GetString("pbOptions_SepLine_4.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pbOptions_SepLine_4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pbOptions_SepLine_4.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.pbOptions_SepLine_4, resources.GetString("pbOptions_SepLine_4.HelpString"));
            this.pbOptions_SepLine_4.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbOptions_SepLine_4.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbOptions_SepLine_4.Name = "pbOptions_SepLine_4";
            this.helpProvider1.SetShowHelp(this.pbOptions_SepLine_4, ((bool)(resources.GetObject("pbOptions_SepLine_4.ShowHelp"))));
            this.pbOptions_SepLine_4.TabStop = false;
            // 
            // btnConnectTCPIP
            // 
            resources.ApplyResources(this.btnConnectTCPIP, "btnConnectTCPIP");
            this.btnConnectTCPIP.BackColor = System.Drawing.Color.White;
            this.btnConnectTCPIP.BaseColor = System.Drawing.Color.White;
            this.btnConnectTCPIP.ButtonColor = System.Drawing.Color.DarkGray;
            this.btnConnectTCPIP.CornerRadius = 4;
            this.btnConnectTCPIP.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnConnectTCPIP.ForeColor = System.Drawing.Color.Black;
            this.btnConnectTCPIP.GlowColor = System.Drawing.Color.LightGreen;
            this.helpProvider1.SetHelpKeyword(this.btnConnectTCPIP, resources.GetString("btnConnectTCPIP.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btnConnectTCPIP, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnConnectTCPIP.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.btnConnectTCPIP, resources.GetString("btnConnectTCPIP.HelpString"));
            this.btnConnectTCPIP.IsGlow = true;
            this.btnConnectTCPIP.Name = "btnConnectTCPIP";
            this.helpProvider1.SetShowHelp(this.btnConnectTCPIP, ((bool)(resources.GetObject("btnConnectTCPIP.ShowHelp"))));
            this.btnConnectTCPIP.Click += new System.EventHandler(this.OnConnectClicked);
            // 
            // pnlTop
            // 
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Controls.Add(this.lblNetworkInformation);
            this.pnlTop.Controls.Add(this.pbOptions_SepLine_2);
            this.helpProvider1.SetHelpKeyword(this.pnlTop, resources.GetString("pnlTop.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pnlTop, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pnlTop.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.pnlTop, resources.GetString("pnlTop.HelpString"));
            this.pnlTop.Name = "pnlTop";
            this.helpProvider1.SetShowHelp(this.pnlTop, ((bool)(resources.GetObject("pnlTop.ShowHelp"))));
            // 
            // lblNetworkInformation
            // 
            resources.ApplyResources(this.lblNetworkInformation, "lblNetworkInformation");
            this.lblNetworkInformation.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.helpProvider1.SetHelpKeyword(this.lblNetworkInformation, resources.GetString("lblNetworkInformation.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblNetworkInformation, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblNetworkInformation.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblNetworkInformation, resources.GetString("lblNetworkInformation.HelpString"));
            this.lblNetworkInformation.Name = "lblNetworkInformation";
            this.helpProvider1.SetShowHelp(this.lblNetworkInformation, ((bool)(resources.GetObject("lblNetworkInformation.ShowHelp"))));
            // 
            // pbOptions_SepLine_2
            // 
            resources.ApplyResources(this.pbOptions_SepLine_2, "pbOptions_SepLine_2");
            this.helpProvider1.SetHelpKeyword(this.pbOptions_SepLine_2, resources.GetString("pbOptions_SepLine_2.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pbOptions_SepLine_2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pbOptions_SepLine_2.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.pbOptions_SepLine_2, resources.GetString("pbOptions_SepLine_2.HelpString"));
            this.pbOptions_SepLine_2.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbOptions_SepLine_2.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbOptions_SepLine_2.Name = "pbOptions_SepLine_2";
            this.helpProvider1.SetShowHelp(this.pbOptions_SepLine_2, ((bool)(resources.GetObject("pbOptions_SepLine_2.ShowHelp"))));
            this.pbOptions_SepLine_2.TabStop = false;
            // 
            // pnlTCPIP
            // 
            resources.ApplyResources(this.pnlTCPIP, "pnlTCPIP");
            this.pnlTCPIP.Controls.Add(this.chkDHCP);
            this.pnlTCPIP.Controls.Add(this.lblDefaultGateway);
            this.pnlTCPIP.Controls.Add(this.ipeDefaultGateway);
            this.pnlTCPIP.Controls.Add(this.ipeNetworkMask);
            this.pnlTCPIP.Controls.Add(this.lblNetworkMask);
            this.pnlTCPIP.Controls.Add(this.cmbNetworkInterface);
            this.pnlTCPIP.Controls.Add(this.lblNetworkInterface);
            this.pnlTCPIP.Controls.Add(this.ipeAssignIPAddress);
            this.pnlTCPIP.Controls.Add(this.hxbAssignMacAddress);
            this.pnlTCPIP.Controls.Add(this.pbAssignIPAddress);
            this.pnlTCPIP.Controls.Add(this.btnAssignIPAddress);
            this.pnlTCPIP.Controls.Add(this.lblAssignNewIPAddress);
            this.pnlTCPIP.Controls.Add(this.pbOptions_SepLine_3);
            this.pnlTCPIP.Controls.Add(this.pbScanDevicesStatus);
            this.pnlTCPIP.Controls.Add(this.lblMACAddress);
            this.pnlTCPIP.Controls.Add(this.lblNewIPAddress);
            this.pnlTCPIP.Controls.Add(this.btnSearchDevices);
            this.pnlTCPIP.Controls.Add(this.dgListXPORTDevices);
            this.helpProvider1.SetHelpKeyword(this.pnlTCPIP, resources.GetString("pnlTCPIP.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pnlTCPIP, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pnlTCPIP.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.pnlTCPIP, resources.GetString("pnlTCPIP.HelpString"));
            this.pnlTCPIP.Name = "pnlTCPIP";
            this.helpProvider1.SetShowHelp(this.pnlTCPIP, ((bool)(resources.GetObject("pnlTCPIP.ShowHelp"))));
            // 
            // chkDHCP
            // 
            resources.ApplyResources(this.chkDHCP, "chkDHCP");
            this.helpProvider1.SetHelpKeyword(this.chkDHCP, resources.GetString("chkDHCP.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.chkDHCP, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkDHCP.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.chkDHCP, resources.GetString("chkDHCP.HelpString"));
            this.chkDHCP.Name = "chkDHCP";
            this.helpProvider1.SetShowHelp(this.chkDHCP, ((bool)(resources.GetObject("chkDHCP.ShowHelp"))));
            this.chkDHCP.UseVisualStyleBackColor = true;
            // 
            // lblDefaultGateway
            // 
            resources.ApplyResources(this.lblDefaultGateway, "lblDefaultGateway");
            this.helpProvider1.SetHelpKeyword(this.lblDefaultGateway, resources.GetString("lblDefaultGateway.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblDefaultGateway, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblDefaultGateway.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblDefaultGateway, resources.GetString("lblDefaultGateway.HelpString"));
            this.lblDefaultGateway.Name = "lblDefaultGateway";
            this.helpProvider1.SetShowHelp(this.lblDefaultGateway, ((bool)(resources.GetObject("lblDefaultGateway.ShowHelp"))));
            // 
            // ipeDefaultGateway
            // 
            resources.ApplyResources(this.ipeDefaultGateway, "ipeDefaultGateway");
            this.helpProvider1.SetHelpKeyword(this.ipeDefaultGateway, resources.GetString("ipeDefaultGateway.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.ipeDefaultGateway, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ipeDefaultGateway.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.ipeDefaultGateway, resources.GetString("ipeDefaultGateway.HelpString"));
            this.ipeDefaultGateway.Name = "ipeDefaultGateway";
            this.helpProvider1.SetShowHelp(this.ipeDefaultGateway, ((bool)(resources.GetObject("ipeDefaultGateway.ShowHelp"))));
            // 
            // ipeNetworkMask
            // 
            resources.ApplyResources(this.ipeNetworkMask, "ipeNetworkMask");
            this.helpProvider1.SetHelpKeyword(this.ipeNetworkMask, resources.GetString("ipeNetworkMask.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.ipeNetworkMask, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ipeNetworkMask.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.ipeNetworkMask, resources.GetString("ipeNetworkMask.HelpString"));
            this.ipeNetworkMask.Name = "ipeNetworkMask";
            this.helpProvider1.SetShowHelp(this.ipeNetworkMask, ((bool)(resources.GetObject("ipeNetworkMask.ShowHelp"))));
            // 
            // lblNetworkMask
            // 
            resources.ApplyResources(this.lblNetworkMask, "lblNetworkMask");
            this.helpProvider1.SetHelpKeyword(this.lblNetworkMask, resources.GetString("lblNetworkMask.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblNetworkMask, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblNetworkMask.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblNetworkMask, resources.GetString("lblNetworkMask.HelpString"));
            this.lblNetworkMask.Name = "lblNetworkMask";
            this.helpProvider1.SetShowHelp(this.lblNetworkMask, ((bool)(resources.GetObject("lblNetworkMask.ShowHelp"))));
            // 
            // cmbNetworkInterface
            // 
            resources.ApplyResources(this.cmbNetworkInterface, "cmbNetworkInterface");
            this.cmbNetworkInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNetworkInterface.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.cmbNetworkInterface, resources.GetString("cmbNetworkInterface.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.cmbNetworkInterface, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cmbNetworkInterface.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.cmbNetworkInterface, resources.GetString("cmbNetworkInterface.HelpString"));
            this.cmbNetworkInterface.Name = "cmbNetworkInterface";
            this.helpProvider1.SetShowHelp(this.cmbNetworkInterface, ((bool)(resources.GetObject("cmbNetworkInterface.ShowHelp"))));
            // 
            // lblNetworkInterface
            // 
            resources.ApplyResources(this.lblNetworkInterface, "lblNetworkInterface");
            this.helpProvider1.SetHelpKeyword(this.lblNetworkInterface, resources.GetString("lblNetworkInterface.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblNetworkInterface, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblNetworkInterface.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblNetworkInterface, resources.GetString("lblNetworkInterface.HelpString"));
            this.lblNetworkInterface.Name = "lblNetworkInterface";
            this.helpProvider1.SetShowHelp(this.lblNetworkInterface, ((bool)(resources.GetObject("lblNetworkInterface.ShowHelp"))));
            // 
            // ipeAssignIPAddress
            // 
            resources.ApplyResources(this.ipeAssignIPAddress, "ipeAssignIPAddress");
            this.helpProvider1.SetHelpKeyword(this.ipeAssignIPAddress, resources.GetString("ipeAssignIPAddress.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.ipeAssignIPAddress, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ipeAssignIPAddress.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.ipeAssignIPAddress, resources.GetString("ipeAssignIPAddress.HelpString"));
            this.ipeAssignIPAddress.Name = "ipeAssignIPAddress";
            this.helpProvider1.SetShowHelp(this.ipeAssignIPAddress, ((bool)(resources.GetObject("ipeAssignIPAddress.ShowHelp"))));
            // 
            // hxbAssignMacAddress
            // 
            resources.ApplyResources(this.hxbAssignMacAddress, "hxbAssignMacAddress");
            this.hxbAssignMacAddress.BuiltInContextMenu.CopyMenuItemText = resources.GetString("hxbAssignMacAddress.BuiltInContextMenu.CopyMenuItemText");
            this.hxbAssignMacAddress.BuiltInContextMenu.CutMenuItemText = resources.GetString("hxbAssignMacAddress.BuiltInContextMenu.CutMenuItemText");
            this.hxbAssignMacAddress.BuiltInContextMenu.PasteMenuItemText = resources.GetString("hxbAssignMacAddress.BuiltInContextMenu.PasteMenuItemText");
            this.hxbAssignMacAddress.BuiltInContextMenu.SelectAllMenuItemText = resources.GetString("hxbAssignMacAddress.BuiltInContextMenu.SelectAllMenuItemText");
            this.hxbAssignMacAddress.BytesPerLine = 6;
            this.helpProvider1.SetHelpKeyword(this.hxbAssignMacAddress, resources.GetString("hxbAssignMacAddress.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.hxbAssignMacAddress, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("hxbAssignMacAddress.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.hxbAssignMacAddress, resources.GetString("hxbAssignMacAddress.HelpString"));
            this.hxbAssignMacAddress.LineInfoForeColor = System.Drawing.Color.Empty;
            this.hxbAssignMacAddress.Name = "hxbAssignMacAddress";
            this.hxbAssignMacAddress.ShadowSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))));
            this.helpProvider1.SetShowHelp(this.hxbAssignMacAddress, ((bool)(resources.GetObject("hxbAssignMacAddress.ShowHelp"))));
            this.hxbAssignMacAddress.StartAddress = ((long)(0));
            this.hxbAssignMacAddress.UseFixedBytesPerLine = true;
            // 
            // pbAssignIPAddress
            // 
            resources.ApplyResources(this.pbAssignIPAddress, "pbAssignIPAddress");
            this.pbAssignIPAddress.BackColor = System.Drawing.Color.Maroon;
            this.helpProvider1.SetHelpKeyword(this.pbAssignIPAddress, resources.GetString("pbAssignIPAddress.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pbAssignIPAddress, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pbAssignIPAddress.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.pbAssignIPAddress, resources.GetString("pbAssignIPAddress.HelpString"));
            this.pbAssignIPAddress.Name = "pbAssignIPAddress";
            this.helpProvider1.SetShowHelp(this.pbAssignIPAddress, ((bool)(resources.GetObject("pbAssignIPAddress.ShowHelp"))));
            this.pbAssignIPAddress.TabStop = false;
            // 
            // btnAssignIPAddress
            // 
            resources.ApplyResources(this.btnAssignIPAddress, "btnAssignIPAddress");
            this.btnAssignIPAddress.BackColor = System.Drawing.Color.White;
            this.btnAssignIPAddress.BaseColor = System.Drawing.Color.White;
            this.btnAssignIPAddress.ButtonColor = System.Drawing.Color.DarkGray;
            this.btnAssignIPAddress.CornerRadius = 4;
            this.btnAssignIPAddress.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAssignIPAddress.ForeColor = System.Drawing.Color.Black;
            this.btnAssignIPAddress.GlowColor = System.Drawing.Color.LightGreen;
            this.helpProvider1.SetHelpKeyword(this.btnAssignIPAddress, resources.GetString("btnAssignIPAddress.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btnAssignIPAddress, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnAssignIPAddress.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.btnAssignIPAddress, resources.GetString("btnAssignIPAddress.HelpString"));
            this.btnAssignIPAddress.IsGlow = true;
            this.btnAssignIPAddress.Name = "btnAssignIPAddress";
            this.helpProvider1.SetShowHelp(this.btnAssignIPAddress, ((bool)(resources.GetObject("btnAssignIPAddress.ShowHelp"))));
            this.btnAssignIPAddress.Click += new System.EventHandler(this.OnAssignIPAddressClicked);
            // 
            // lblAssignNewIPAddress
            // 
            resources.ApplyResources(this.lblAssignNewIPAddress, "lblAssignNewIPAddress");
            this.lblAssignNewIPAddress.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.helpProvider1.SetHelpKeyword(this.lblAssignNewIPAddress, resources.GetString("lblAssignNewIPAddress.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblAssignNewIPAddress, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblAssignNewIPAddress.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblAssignNewIPAddress, resources.GetString("lblAssignNewIPAddress.HelpString"));
            this.lblAssignNewIPAddress.Name = "lblAssignNewIPAddress";
            this.helpProvider1.SetShowHelp(this.lblAssignNewIPAddress, ((bool)(resources.GetObject("lblAssignNewIPAddress.ShowHelp"))));
            // 
            // pbOptions_SepLine_3
            // 
            resources.ApplyResources(this.pbOptions_SepLine_3, "pbOptions_SepLine_3");
            this.helpProvider1.SetHelpKeyword(this.pbOptions_SepLine_3, resources.GetString("pbOptions_SepLine_3.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pbOptions_SepLine_3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pbOptions_SepLine_3.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.pbOptions_SepLine_3, resources.GetString("pbOptions_SepLine_3.HelpString"));
            this.pbOptions_SepLine_3.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbOptions_SepLine_3.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbOptions_SepLine_3.Name = "pbOptions_SepLine_3";
            this.helpProvider1.SetShowHelp(this.pbOptions_SepLine_3, ((bool)(resources.GetObject("pbOptions_SepLine_3.ShowHelp"))));
            this.pbOptions_SepLine_3.TabStop = false;
            // 
            // pbScanDevicesStatus
            // 
            resources.ApplyResources(this.pbScanDevicesStatus, "pbScanDevicesStatus");
            this.pbScanDevicesStatus.BackColor = System.Drawing.Color.Maroon;
            this.helpProvider1.SetHelpKeyword(this.pbScanDevicesStatus, resources.GetString("pbScanDevicesStatus.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.pbScanDevicesStatus, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pbScanDevicesStatus.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.pbScanDevicesStatus, resources.GetString("pbScanDevicesStatus.HelpString"));
            this.pbScanDevicesStatus.Name = "pbScanDevicesStatus";
            this.helpProvider1.SetShowHelp(this.pbScanDevicesStatus, ((bool)(resources.GetObject("pbScanDevicesStatus.ShowHelp"))));
            this.pbScanDevicesStatus.TabStop = false;
            // 
            // lblMACAddress
            // 
            resources.ApplyResources(this.lblMACAddress, "lblMACAddress");
            this.helpProvider1.SetHelpKeyword(this.lblMACAddress, resources.GetString("lblMACAddress.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblMACAddress, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblMACAddress.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblMACAddress, resources.GetString("lblMACAddress.HelpString"));
            this.lblMACAddress.Name = "lblMACAddress";
            this.helpProvider1.SetShowHelp(this.lblMACAddress, ((bool)(resources.GetObject("lblMACAddress.ShowHelp"))));
            // 
            // lblNewIPAddress
            // 
            resources.ApplyResources(this.lblNewIPAddress, "lblNewIPAddress");
            this.helpProvider1.SetHelpKeyword(this.lblNewIPAddress, resources.GetString("lblNewIPAddress.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblNewIPAddress, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblNewIPAddress.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblNewIPAddress, resources.GetString("lblNewIPAddress.HelpString"));
            this.lblNewIPAddress.Name = "lblNewIPAddress";
            this.helpProvider1.SetShowHelp(this.lblNewIPAddress, ((bool)(resources.GetObject("lblNewIPAddress.ShowHelp"))));
            // 
            // btnSearchDevices
            // 
            resources.ApplyResources(this.btnSearchDevices, "btnSearchDevices");
            this.btnSearchDevices.BackColor = System.Drawing.Color.White;
            this.btnSearchDevices.BaseColor = System.Drawing.Color.White;
            this.btnSearchDevices.ButtonColor = System.Drawing.Color.DarkGray;
            this.btnSearchDevices.CornerRadius = 4;
            this.btnSearchDevices.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearchDevices.ForeColor = System.Drawing.Color.Black;
            this.btnSearchDevices.GlowColor = System.Drawing.Color.LightGreen;
            this.helpProvider1.SetHelpKeyword(this.btnSearchDevices, resources.GetString("btnSearchDevices.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btnSearchDevices, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnSearchDevices.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.btnSearchDevices, resources.GetString("btnSearchDevices.HelpString"));
            this.btnSearchDevices.IsGlow = true;
            this.btnSearchDevices.Name = "btnSearchDevices";
            this.helpProvider1.SetShowHelp(this.btnSearchDevices, ((bool)(resources.GetObject("btnSearchDevices.ShowHelp"))));
            this.btnSearchDevices.Click += new System.EventHandler(this.OnSearchDevicesClicked);
            // 
            // dgListXPORTDevices
            // 
            resources.ApplyResources(this.dgListXPORTDevices, "dgListXPORTDevices");
            this.dgListXPORTDevices.AllowUserToAddRows = false;
            this.dgListXPORTDevices.AllowUserToDeleteRows = false;
            this.dgListXPORTDevices.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgListXPORTDevices.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SkyBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgListXPORTDevices.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgListXPORTDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgListXPORTDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMacAddress,
            this.colIPAddress,
            this.clmnNetworkMask,
            this.clmnDefaultGateway});
            this.dgListXPORTDevices.GridColor = System.Drawing.Color.Silver;
            this.helpProvider1.SetHelpKeyword(this.dgListXPORTDevices, resources.GetString("dgListXPORTDevices.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.dgListXPORTDevices, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dgListXPORTDevices.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.dgListXPORTDevices, resources.GetString("dgListXPORTDevices.HelpString"));
            this.dgListXPORTDevices.MultiSelect = false;
            this.dgListXPORTDevices.Name = "dgListXPORTDevices";
            this.dgListXPORTDevices.ReadOnly = true;
            this.dgListXPORTDevices.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SeaGreen;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgListXPORTDevices.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.LightGreen;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dgListXPORTDevices.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgListXPORTDevices.RowTemplate.Height = 19;
            this.dgListXPORTDevices.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgListXPORTDevices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.helpProvider1.SetShowHelp(this.dgListXPORTDevices, ((bool)(resources.GetObject("dgListXPORTDevices.ShowHelp"))));
            this.dgListXPORTDevices.SelectionChanged += new System.EventHandler(this.OnSelectedXPortDeviceChanged);
            // 
            // colMacAddress
            // 
            this.colMacAddress.DataPropertyName = "MacAddress";
            this.colMacAddress.FillWeight = 113.6205F;
            resources.ApplyResources(this.colMacAddress, "colMacAddress");
            this.colMacAddress.Name = "colMacAddress";
            this.colMacAddress.ReadOnly = true;
            // 
            // colIPAddress
            // 
            this.colIPAddress.DataPropertyName = "IPAddress";
            this.colIPAddress.FillWeight = 109.137F;
            resources.ApplyResources(this.colIPAddress, "colIPAddress");
            this.colIPAddress.Name = "colIPAddress";
            this.colIPAddress.ReadOnly = true;
            // 
            // clmnNetworkMask
            // 
            this.clmnNetworkMask.DataPropertyName = "NetworkMask";
            resources.ApplyResources(this.clmnNetworkMask, "clmnNetworkMask");
            this.clmnNetworkMask.Name = "clmnNetworkMask";
            this.clmnNetworkMask.ReadOnly = true;
            // 
            // clmnDefaultGateway
            // 
            this.clmnDefaultGateway.DataPropertyName = "DefaultGateway";
            resources.ApplyResources(this.clmnDefaultGateway, "clmnDefaultGateway");
            this.clmnDefaultGateway.Name = "clmnDefaultGateway";
            this.clmnDefaultGateway.ReadOnly = true;
            // 
            // tmrSearchDevices
            // 
            this.tmrSearchDevices.Interval = 1000;
            this.tmrSearchDevices.Tick += new System.EventHandler(this.OnSearchDevicesTimerTick);
            // 
            // tmrAssignIPAddress
            // 
            this.tmrAssignIPAddress.Interval = 1000;
            this.tmrAssignIPAddress.Tick += new System.EventHandler(this.OnAssignIPAddressTimerTick);
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // tmrConnect
            // 
            this.tmrConnect.Interval = 1000;
            this.tmrConnect.Tick += new System.EventHandler(this.tmrConnect_Tick);
            // 
            // TcpIpView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlTCPIP);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlTCPIPConnect);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "TcpIpView";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.pnlTCPIPConnect.ResumeLayout(false);
            this.pnlTCPIPConnect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions_SepLine_4)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions_SepLine_2)).EndInit();
            this.pnlTCPIP.ResumeLayout(false);
            this.pnlTCPIP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAssignIPAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions_SepLine_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbScanDevicesStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgListXPORTDevices)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTCPIPConnect;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Label lblCommunicationTCPIP;
        private System.Windows.Forms.PictureBox pbOptions_SepLine_4;
        private Elnovex.Uhf.UhfManager.Controls.ElnovexButton btnConnectTCPIP;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblNetworkInformation;
        private System.Windows.Forms.PictureBox pbOptions_SepLine_2;
        private System.Windows.Forms.Panel pnlTCPIP;
        private System.Windows.Forms.PictureBox pbAssignIPAddress;
        private Elnovex.Uhf.UhfManager.Controls.ElnovexButton btnAssignIPAddress;
        private System.Windows.Forms.Label lblAssignNewIPAddress;
        private System.Windows.Forms.PictureBox pbOptions_SepLine_3;
        private System.Windows.Forms.PictureBox pbScanDevicesStatus;
        private System.Windows.Forms.Label lblMACAddress;
        private System.Windows.Forms.Label lblNewIPAddress;
        private Elnovex.Uhf.UhfManager.Controls.ElnovexButton btnSearchDevices;
        private System.Windows.Forms.DataGridView dgListXPORTDevices;
        private System.Windows.Forms.Timer tmrSearchDevices;
        private Elnovex.Uhf.UhfManager.Controls.LengthConstrainedHexBox hxbAssignMacAddress;
        private Elnovex.Uhf.UhfManager.Controls.IPv4AddressEditor ipeConnectIPAddress;
        private Elnovex.Uhf.UhfManager.Controls.IPv4AddressEditor ipeAssignIPAddress;
        private System.Windows.Forms.Timer tmrAssignIPAddress;
        private Elnovex.Uhf.UhfManager.Controls.BindingComboBox cmbNetworkInterface;
        private System.Windows.Forms.Label lblNetworkInterface;
        private System.Windows.Forms.Label lblDefaultGateway;
        private Elnovex.Uhf.UhfManager.Controls.IPv4AddressEditor ipeDefaultGateway;
        private Elnovex.Uhf.UhfManager.Controls.IPv4AddressEditor ipeNetworkMask;
        private System.Windows.Forms.Label lblNetworkMask;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMacAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIPAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnNetworkMask;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnDefaultGateway;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.PictureBox pbConnect;
        private System.Windows.Forms.Timer tmrConnect;
        private System.Windows.Forms.Label lblPortNum;
        private System.Windows.Forms.TextBox txtbPortNum;
        private System.Windows.Forms.CheckBox chkDHCP;
    }
}
