/*
 * Connects a TCP/IP settings panel to a TcpIpPresentationModel. The constructor binds the
 * interface combo box, the device grid, the address editors, the port box and the DHCP check box
 * to model properties, and binds button states, button text and status colors back from the model.
 * The search, assign and connect buttons each call the model and then start a 1000 ms timer. On
 * each tick the matching status picture box switches between gold and maroon while the model's
 * pending flag is true, and the timer stops once the flag is false. Choosing a grid row passes the
 * bound device to the model and rebuilds the MAC hex box from the model's MacAddress.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Be.Windows.Forms;
using Elnovex.Uhf.UhfManager.Controls;
using SyriLin;
using System.Diagnostics;

namespace Elnovex.Uhf.UhfManager.Forms.Interface
{
    internal partial class TcpIpView : UserControl
    {
        /// <summary>
        /// PresentationModel is assigned first because InitializeMacAddressByteProvider reads its
        /// MacAddress further down.
        /// </summary>
        public TcpIpView(TcpIpPresentationModel presentationModel)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "TcpIpView", "TcpIpView", "");

            this.PresentationModel = presentationModel;
            PresentationModel.HexEditorValueChanged += OnHexEditorValueChanged;

            InitializeComponent();

            // Runs after InitializeComponent, since the hex box field only exists once the
            // designer code has created it; the count 6 matches the BytesPerLine value set in the
            // designer.
            hxbAssignMacAddress.SetConstraints(6, 6);
            InitializeMacAddressByteProvider();

            // DisplayMember is set before DataSource so each interface shows its Name as soon as
            // the list is filled.
            cmbNetworkInterface.DisplayMember = "Name";
            cmbNetworkInterface.DataSource = presentationModel.NetworkInterfaces;

            // With generation off, only the four designer columns appear, filled through their
            // DataPropertyName values MacAddress, IPAddress, NetworkMask and DefaultGateway.
            dgListXPORTDevices.AutoGenerateColumns = false;
            dgListXPORTDevices.DataSource = presentationModel.XPortDevices;

            Utility.DataBinding.AddBinding(btnConnectTCPIP, () => btnConnectTCPIP.Enabled, presentationModel, () => presentationModel.IsConnectEnabledTcpIp, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(btnConnectTCPIP, () => btnConnectTCPIP.ButtonText, presentationModel, () => presentationModel.ConnectButtonText, DataSourceUpdateMode.OnPropertyChanged);

            Utility.DataBinding.AddBinding(cmbNetworkInterface, () => cmbNetworkInterface.SelectedItem, presentationModel, () => presentationModel.SelectedNetworkInterface, DataSourceUpdateMode.OnPropertyChanged);
            // The search button is enabled whenever an interface is selected:
            // FormatSelectedNetworkInterfaceToBool turns the bound object into a bool, and Never
            // keeps the button from writing back into the model.
            Utility.DataBinding.AddBinding(btnSearchDevices, () => btnSearchDevices.Enabled, presentationModel, () => presentationModel.SelectedNetworkInterface, DataSourceUpdateMode.Never, false, FormatSelectedNetworkInterfaceToBool);

            Utility.DataBinding.AddBinding(ipeAssignIPAddress, () => ipeAssignIPAddress.Text, presentationModel, () => presentationModel.NewIPAddress, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(ipeNetworkMask, () => ipeNetworkMask.Text, presentationModel, () => presentationModel.NetworkMask, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(ipeDefaultGateway, () => ipeDefaultGateway.Text, presentationModel, () => presentationModel.DefaultGateway, DataSourceUpdateMode.OnPropertyChanged);
            // Never makes this a one-way binding, so only the model decides whether the assign
            // button is enabled.
            Utility.DataBinding.AddBinding(btnAssignIPAddress, () => btnAssignIPAddress.Enabled, presentationModel, () => presentationModel.AssignIP_Enabled, DataSourceUpdateMode.Never);

            Utility.DataBinding.AddBinding(ipeConnectIPAddress, () => ipeConnectIPAddress.Text, presentationModel, () => presentationModel.ConnectIPAddress, DataSourceUpdateMode.OnPropertyChanged);

            Utility.DataBinding.AddBinding(txtbPortNum, () => txtbPortNum.Text, presentationModel, () => presentationModel.ConnectIPPort, DataSourceUpdateMode.OnPropertyChanged);

            Utility.DataBinding.AddBinding(chkDHCP, () => chkDHCP.Checked, presentationModel, () => presentationModel.IsDHCP, DataSourceUpdateMode.OnPropertyChanged);
            // The check box's checked state and its enabled state come from separate model
            // properties.
            Utility.DataBinding.AddBinding(chkDHCP, () => chkDHCP.Enabled, presentationModel, () => presentationModel.IsDHCP_Enabled, DataSourceUpdateMode.OnPropertyChanged);
            // These three colors are bound to the model, but the timer handlers below also write
            // BackColor directly while an operation is pending.
            Utility.DataBinding.AddBinding(pbScanDevicesStatus, () => pbScanDevicesStatus.BackColor, presentationModel, () => presentationModel.DevicesStatusColor, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(pbAssignIPAddress, () => pbAssignIPAddress.BackColor, presentationModel, () => presentationModel.AssignIPAddressColor, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(pbConnect, () => pbConnect.BackColor, presentationModel, () => presentationModel.ConnectionStatusColor, DataSourceUpdateMode.OnPropertyChanged);

            Program.TraceMessDateTime(TraceEventType.Stop, "TcpIpView", "TcpIpView", "");
        }

        public TcpIpPresentationModel PresentationModel { get; private set; }

        /// <summary>
        /// Builds a new DynamicByteProvider over the model's MacAddress each time it runs. It is
        /// called from the constructor and again on every grid selection, so the hex box follows
        /// the model's current bytes.
        /// </summary>
        private void InitializeMacAddressByteProvider()
        {
            var bp = new DynamicByteProvider(PresentationModel.MacAddress);
            bp.Changed += OnAssignMacAddressChanged;
            hxbAssignMacAddress.ByteProvider = bp;
        }

        /// <summary>
        /// Runs when the grid selection changes; any exception is logged as a warning and not
        /// passed on.
        /// </summary>
        private void OnSelectedXPortDeviceChanged(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "TcpIpView", "OnSelectedXPortDeviceChanged", "");

            try
            {
                // CurrentRow is null when the grid is empty, and in that case the model's
                // selection is left unchanged.
                if (dgListXPORTDevices.CurrentRow != null)
                {
                    // Hides the assign status box so an earlier assign result is not shown against
                    // the newly chosen device.
                    pbAssignIPAddress.Visible = false;

                    // The as cast yields null if the row is bound to any other type, and that null
                    // is then given to the model.
                    var selectedDevice = dgListXPORTDevices.CurrentRow.DataBoundItem as XPortDevicePresentationModel;
                    PresentationModel.SelectedXPortDevice = selectedDevice;
                    InitializeMacAddressByteProvider();
                }
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "TcpIpView", "OnSelectedXPortDeviceChanged", "", ex.Message);
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "TcpIpView", "OnSelectedXPortDeviceChanged", "");
        }

        /// <summary>
        /// Any selected interface becomes true and no selection becomes false, which drives the
        /// search button's Enabled property.
        /// </summary>
        private void FormatSelectedNetworkInterfaceToBool(object sender, ConvertEventArgs e)
        {
            e.Value = e.Value != null;
        }

        /// <summary>
        /// With a 1000 ms interval the status box goes Maroon → Gold → Maroon, one change per
        /// second, while a search is pending. When IsSearchPending turns false the timer stops and
        /// the last color stays until the binding sets another.
        /// </summary>
        private void OnSearchDevicesTimerTick(object sender, EventArgs e)
        {
            if (!PresentationModel.IsSearchPending)
            {
                tmrSearchDevices.Stop();
                Program.TraceMessDateTime(TraceEventType.Stop, "TcpIpView", "OnSearchDevicesTimerTick", "stop");
            }
            else
            {
                if (pbScanDevicesStatus.BackColor == Color.Gold)
                {
                    pbScanDevicesStatus.BackColor = Color.Maroon;
                }
                else
                {
                    pbScanDevicesStatus.BackColor = Color.Gold;
                }
            }
        }

        /// <summary>
        /// Uses the same blink-and-stop pattern as the search timer, driven by IsAssignPending and
        /// pbAssignIPAddress.
        /// </summary>
        private void OnAssignIPAddressTimerTick(object sender, EventArgs e)
        {
            if (!PresentationModel.IsAssignPending)
            {
                tmrAssignIPAddress.Stop();
                Program.TraceMessDateTime(TraceEventType.Stop, "TcpIpView", "OnAssignIPAddressTimerTick", "stop");
            }
            else
            {
                if (pbAssignIPAddress.BackColor == Color.Gold)
                {
                    pbAssignIPAddress.BackColor = Color.Maroon;
                }
                else
                {
                    pbAssignIPAddress.BackColor = Color.Gold;
                }
            }
        }

        /// <summary>
        /// Uses the same blink-and-stop pattern, driven by IsConnectPending and pbConnect.
        /// </summary>
        private void tmrConnect_Tick(object sender, EventArgs e)
        {
            if (!PresentationModel.IsConnectPending)
            {
                tmrConnect.Stop();
                Program.TraceMessDateTime(TraceEventType.Stop, "TcpIpView", "tmrConnect_Tick", "stop");
            }
            else
            {
                if (pbConnect.BackColor == Color.Gold)
                {
                    pbConnect.BackColor = Color.Maroon;
                }
                else
                {
                    pbConnect.BackColor = Color.Gold;
                }
            }
        }

        /// <summary>
        /// Repaints the hex box when the model signals a change, so it shows the current bytes of
        /// its provider.
        /// </summary>
        private void OnHexEditorValueChanged(object sender, EventArgs e)
        {
            hxbAssignMacAddress.Invalidate();
        }

        private void OnAssignMacAddressChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// The status box is shown before the search starts. If SearchDevices throws, the timer is
        /// never started and only a warning is logged.
        /// </summary>
        private void OnSearchDevicesClicked(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "TcpIpView", "OnSearchDevicesClicked", "");

            try
            {
                pbScanDevicesStatus.Visible = true;

                PresentationModel.SearchDevices();
                tmrSearchDevices.Start();
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "TcpIpView", "OnSearchDevicesClicked", "", ex.Message);
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "TcpIpView", "OnSearchDevicesClicked", "");
        }

        private void OnAssignIPAddressClicked(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "TcpIpView", "OnAssignIPAddressClicked", "");
            try
            {
                // Only the assign indicator is shown, so the two status boxes in this panel are
                // never visible together after a click.
                pbAssignIPAddress.Visible = true;
                pbScanDevicesStatus.Visible = false;

                PresentationModel.AssignIPAddress();

                tmrAssignIPAddress.Start();
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "TcpIpView", "OnAssignIPAddressClicked", "", ex.Message);
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "TcpIpView", "OnAssignIPAddressClicked", "");
        }

        private void OnConnectClicked(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "TcpIpView", "OnConnectClicked", "");
            try
            {
                // The indicator is shown only when the model is not yet connected. The timer
                // starts either way and stops on its first tick if IsConnectPending is false.
                if (PresentationModel.IsConnectedTcpIp)
                {
                    pbConnect.Visible = false;
                }
                else
                {
                    pbConnect.Visible = true;
                }

                PresentationModel.Connect();

                tmrConnect.Start();
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "TcpIpView", "OnConnectClicked", "", ex.Message);
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "TcpIpView", "OnConnectClicked", "");
        }
    }
}
