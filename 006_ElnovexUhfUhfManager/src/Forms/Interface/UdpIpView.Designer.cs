using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Configuration;
using Elnovex.Uhf.UhfManager.Utility;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.Interface
{
	class UdpIpView : UserControl
	{
		private System.ComponentModel.IContainer components = null;
        private Panel pnlUDPIPConnect;
        private Label lblIPAddress_sender;
        private Label lblCommunicationUDPIP;
        private PictureBox pbOptions_SepLine_1;
        private ElnovexButton btnConnectUDPIP;
        private Panel pnlUDPIP;
        private IPv4AddressEditor ipeConnectUDPAddress_sender;
        private HelpProvider helpProvider_UDP;
        private PictureBox pbConnect;
        private Timer tmrConnectUDP;
        private Label lblPortNum_sender;
        private TextBox txtbPortNum_sender;
        private TextBox txtbPortNum_listener;
        private IPv4AddressEditor ipeConnectUDPAddress_listener;
        private Label lblIPAddress_listener;
        private Label lblPortNum_listener;

        public UdpIpView(UdpIpPresentationModel presentationModel)
		{            
            Program.TraceMessDateTime(TraceEventType.Start, "UdpIpView", "UdpIpView", "");
            
            PresentationModel = presentationModel;
            PresentationModel.HexEditorValueChanged += new EventHandler(OnHexEditorValueChanged);

			InitializeComponent();

            DataBinding.AddBinding(btnConnectUDPIP, () => btnConnectUDPIP.Enabled, presentationModel, () => presentationModel.IsConnectEnabledUdpIp);
            DataBinding.AddBinding(btnConnectUDPIP, () => btnConnectUDPIP.ButtonText, presentationModel, () => presentationModel.ConnectButtonText);
            DataBinding.AddBinding(ipeConnectUDPAddress_sender, () => ipeConnectUDPAddress_sender.Text, presentationModel, () => presentationModel.SenderIPAddress_str);
            DataBinding.AddBinding(txtbPortNum_sender, () => txtbPortNum_sender.Text, presentationModel, () => presentationModel.SenderIPPort_str);
            DataBinding.AddBinding(txtbPortNum_listener, () => txtbPortNum_listener.Text, presentationModel, () => presentationModel.ListenerIPPort_str);
            DataBinding.AddBinding(pbConnect, () => pbConnect.BackColor, presentationModel, () => presentationModel.ConnectionStatusColor);

            Program.TraceMessDateTime(TraceEventType.Stop, "UdpIpView", "UdpIpView", "");
        }
        
        public UdpIpPresentationModel PresentationModel { get; private set; }

        private void OnSelectedXPortDeviceChanged(object sender, System.EventArgs e)
        {            
        }

        private void FormatSelectedNetworkInterfaceToBool(object sender, ConvertEventArgs e)
        {
            e.Value = (e.Value != null);
        }

        private void tmrConnect_Tick(object sender, EventArgs e)
        {
            if (PresentationModel.IsConnectPending == false)
            {
                this.tmrConnectUDP.Stop();
                Program.TraceMessDateTime(TraceEventType.Stop, "UdpIpView", "tmrConnect_Tick", "stop");
            }
            else
            {
                if (pbConnect.BackColor == System.Drawing.Color.Gold)
                    pbConnect.BackColor = System.Drawing.Color.Maroon;
                else
                    pbConnect.BackColor = System.Drawing.Color.Gold;
            }
        }
                
        private void OnHexEditorValueChanged(object sender, System.EventArgs e)
        {
        }

        private void OnAssignMacAddressChanged(object sender, System.EventArgs e)
        {
        }

        private void OnConnectClicked(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "UdpIpView", "OnConnectClicked", "");

            try
            {
                if (PresentationModel.IsConnectedUdpIp == false)
                {
                    pbConnect.Visible = true;
                }
                else
                {
                    pbConnect.Visible = false;
                }

                PresentationModel.Connect();
                tmrConnectUDP.Start();
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "UdpIpView", "OnConnectClicked", "", ex.Message);
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "UdpIpView", "OnConnectClicked", "");
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdpIpView));
            this.pnlUDPIPConnect = new System.Windows.Forms.Panel();
            this.txtbPortNum_listener = new System.Windows.Forms.TextBox();
            this.ipeConnectUDPAddress_listener = new Elnovex.Uhf.UhfManager.Controls.IPv4AddressEditor();
            this.lblIPAddress_listener = new System.Windows.Forms.Label();
            this.lblPortNum_sender = new System.Windows.Forms.Label();
            this.txtbPortNum_sender = new System.Windows.Forms.TextBox();
            this.pbConnect = new System.Windows.Forms.PictureBox();
            this.ipeConnectUDPAddress_sender = new Elnovex.Uhf.UhfManager.Controls.IPv4AddressEditor();
            this.lblIPAddress_sender = new System.Windows.Forms.Label();
            this.lblCommunicationUDPIP = new System.Windows.Forms.Label();
            this.pbOptions_SepLine_1 = new System.Windows.Forms.PictureBox();
            this.btnConnectUDPIP = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
            this.pnlUDPIP = new System.Windows.Forms.Panel();
            this.helpProvider_UDP = new System.Windows.Forms.HelpProvider();
            this.tmrConnectUDP = new System.Windows.Forms.Timer(this.components);
            this.lblPortNum_listener = new System.Windows.Forms.Label();
            this.pnlUDPIPConnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions_SepLine_1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUDPIPConnect
            // 
            this.pnlUDPIPConnect.Controls.Add(this.lblPortNum_listener);
            this.pnlUDPIPConnect.Controls.Add(this.txtbPortNum_listener);
            this.pnlUDPIPConnect.Controls.Add(this.ipeConnectUDPAddress_listener);
            this.pnlUDPIPConnect.Controls.Add(this.lblIPAddress_listener);
            this.pnlUDPIPConnect.Controls.Add(this.lblPortNum_sender);
            this.pnlUDPIPConnect.Controls.Add(this.txtbPortNum_sender);
            this.pnlUDPIPConnect.Controls.Add(this.pbConnect);
            this.pnlUDPIPConnect.Controls.Add(this.ipeConnectUDPAddress_sender);
            this.pnlUDPIPConnect.Controls.Add(this.lblIPAddress_sender);
            this.pnlUDPIPConnect.Controls.Add(this.lblCommunicationUDPIP);
            this.pnlUDPIPConnect.Controls.Add(this.pbOptions_SepLine_1);
            this.pnlUDPIPConnect.Controls.Add(this.btnConnectUDPIP);
            resources.ApplyResources(this.pnlUDPIPConnect, "pnlUDPIPConnect");
            this.pnlUDPIPConnect.Name = "pnlUDPIPConnect";
            this.helpProvider_UDP.SetShowHelp(this.pnlUDPIPConnect, ((bool)(resources.GetObject("pnlUDPIPConnect.ShowHelp"))));
            // 
            // txtbPortNum_listener
            // 
            resources.ApplyResources(this.txtbPortNum_listener, "txtbPortNum_listener");
            this.txtbPortNum_listener.Name = "txtbPortNum_listener";
            this.helpProvider_UDP.SetShowHelp(this.txtbPortNum_listener, ((bool)(resources.GetObject("txtbPortNum_listener.ShowHelp"))));
            // 
            // ipeConnectUDPAddress_listener
            // 
            resources.ApplyResources(this.ipeConnectUDPAddress_listener, "ipeConnectUDPAddress_listener");
            this.ipeConnectUDPAddress_listener.Name = "ipeConnectUDPAddress_listener";
            this.helpProvider_UDP.SetShowHelp(this.ipeConnectUDPAddress_listener, ((bool)(resources.GetObject("ipeConnectUDPAddress_listener.ShowHelp"))));
            // 
            // lblIPAddress_listener
            // 
            resources.ApplyResources(this.lblIPAddress_listener, "lblIPAddress_listener");
            this.lblIPAddress_listener.Name = "lblIPAddress_listener";
            this.helpProvider_UDP.SetShowHelp(this.lblIPAddress_listener, ((bool)(resources.GetObject("lblIPAddress_listener.ShowHelp"))));
            // 
            // lblPortNum_sender
            // 
            resources.ApplyResources(this.lblPortNum_sender, "lblPortNum_sender");
            this.lblPortNum_sender.Name = "lblPortNum_sender";
            this.helpProvider_UDP.SetShowHelp(this.lblPortNum_sender, ((bool)(resources.GetObject("lblPortNum_sender.ShowHelp"))));
            // 
            // txtbPortNum_sender
            // 
            resources.ApplyResources(this.txtbPortNum_sender, "txtbPortNum_sender");
            this.txtbPortNum_sender.Name = "txtbPortNum_sender";
            this.helpProvider_UDP.SetShowHelp(this.txtbPortNum_sender, ((bool)(resources.GetObject("txtbPortNum_sender.ShowHelp"))));
            // 
            // pbConnect
            // 
            resources.ApplyResources(this.pbConnect, "pbConnect");
            this.pbConnect.BackColor = System.Drawing.Color.Maroon;
            this.pbConnect.Name = "pbConnect";
            this.helpProvider_UDP.SetShowHelp(this.pbConnect, ((bool)(resources.GetObject("pbConnect.ShowHelp"))));
            this.pbConnect.TabStop = false;
            // 
            // ipeConnectUDPAddress_sender
            // 
            resources.ApplyResources(this.ipeConnectUDPAddress_sender, "ipeConnectUDPAddress_sender");
            this.ipeConnectUDPAddress_sender.Name = "ipeConnectUDPAddress_sender";
            this.helpProvider_UDP.SetShowHelp(this.ipeConnectUDPAddress_sender, ((bool)(resources.GetObject("ipeConnectUDPAddress_sender.ShowHelp"))));
            // 
            // lblIPAddress_sender
            // 
            resources.ApplyResources(this.lblIPAddress_sender, "lblIPAddress_sender");
            this.lblIPAddress_sender.Name = "lblIPAddress_sender";
            this.helpProvider_UDP.SetShowHelp(this.lblIPAddress_sender, ((bool)(resources.GetObject("lblIPAddress_sender.ShowHelp"))));
            // 
            // lblCommunicationUDPIP
            // 
            resources.ApplyResources(this.lblCommunicationUDPIP, "lblCommunicationUDPIP");
            this.lblCommunicationUDPIP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCommunicationUDPIP.Name = "lblCommunicationUDPIP";
            this.helpProvider_UDP.SetShowHelp(this.lblCommunicationUDPIP, ((bool)(resources.GetObject("lblCommunicationUDPIP.ShowHelp"))));
            // 
            // pbOptions_SepLine_1
            // 
            resources.ApplyResources(this.pbOptions_SepLine_1, "pbOptions_SepLine_1");
            this.pbOptions_SepLine_1.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbOptions_SepLine_1.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbOptions_SepLine_1.Name = "pbOptions_SepLine_1";
            this.helpProvider_UDP.SetShowHelp(this.pbOptions_SepLine_1, ((bool)(resources.GetObject("pbOptions_SepLine_1.ShowHelp"))));
            this.pbOptions_SepLine_1.TabStop = false;
            // 
            // btnConnectUDPIP
            // 
            resources.ApplyResources(this.btnConnectUDPIP, "btnConnectUDPIP");
            this.btnConnectUDPIP.BackColor = System.Drawing.Color.White;
            this.btnConnectUDPIP.BaseColor = System.Drawing.Color.White;
            this.btnConnectUDPIP.ButtonColor = System.Drawing.Color.DarkGray;
            this.btnConnectUDPIP.CornerRadius = 4;
            this.btnConnectUDPIP.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnConnectUDPIP.ForeColor = System.Drawing.Color.Black;
            this.btnConnectUDPIP.GlowColor = System.Drawing.Color.LightGreen;
            this.btnConnectUDPIP.IsGlow = true;
            this.btnConnectUDPIP.Name = "btnConnectUDPIP";
            this.helpProvider_UDP.SetShowHelp(this.btnConnectUDPIP, ((bool)(resources.GetObject("btnConnectUDPIP.ShowHelp"))));
            this.btnConnectUDPIP.Click += new System.EventHandler(this.OnConnectClicked);
            // 
            // pnlUDPIP
            // 
            resources.ApplyResources(this.pnlUDPIP, "pnlUDPIP");
            this.pnlUDPIP.Name = "pnlUDPIP";
            this.helpProvider_UDP.SetShowHelp(this.pnlUDPIP, ((bool)(resources.GetObject("pnlUDPIP.ShowHelp"))));
            // 
            // helpProvider_UDP
            // 
            resources.ApplyResources(this.helpProvider_UDP, "helpProvider_UDP");
            // 
            // tmrConnectUDP
            // 
            this.tmrConnectUDP.Interval = 1000;
            this.tmrConnectUDP.Tick += new System.EventHandler(this.tmrConnect_Tick);
            // 
            // lblPortNum_listener
            // 
            resources.ApplyResources(this.lblPortNum_listener, "lblPortNum_listener");
            this.lblPortNum_listener.Name = "lblPortNum_listener";
            this.helpProvider_UDP.SetShowHelp(this.lblPortNum_listener, ((bool)(resources.GetObject("lblPortNum_listener.ShowHelp"))));
            // 
            // UdpIpView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlUDPIP);
            this.Controls.Add(this.pnlUDPIPConnect);
            resources.ApplyResources(this, "$this");
            this.helpProvider_UDP.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider_UDP.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "UdpIpView";
            this.helpProvider_UDP.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.pnlUDPIPConnect.ResumeLayout(false);
            this.pnlUDPIPConnect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOptions_SepLine_1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
