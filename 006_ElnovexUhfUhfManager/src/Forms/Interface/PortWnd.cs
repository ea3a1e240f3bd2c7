/*
 * Builds the connection settings window from three supplied views, one per tab, and opens it on
 * the tab matching the interface type held in the configuration service; a bottom panel carries a
 * Close button that also answers Escape.
 */
using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Infrastructure;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Services;

namespace Elnovex.Uhf.UhfManager.Forms.Interface
{
    /// <summary>
    /// The port/interface window: the RS232, TCP/IP and UDP/IP connection views on one tab each,
    /// opened on the tab of the interface type in the settings.
    /// </summary>
    internal class PortWnd : Form
    {
        public PortWnd(Rs232View rs232View, TcpIpView tcpIpView, UdpIpView udpIpView, IConfigurationService configurationService)
        {
            Text = Resources.portWndTitleTxt;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(640, 520);

            var tabControl = new ElnovexTabControlX { Dock = DockStyle.Fill };
            tabControl.AddTab("RS232", rs232View);
            tabControl.AddTab("TCP/IP", tcpIpView);
            tabControl.AddTab("UDP/IP", udpIpView);
            // Indices follow the AddTab order above, so reordering the tabs means changing these
            // numbers; any type not listed, RS232 included, opens the first tab.
            switch (configurationService.InterfaceSettings.Type)
            {
                case InterfaceTypeEnum.TcpIp: tabControl.SelectedIndex = 1; break;
                case InterfaceTypeEnum.UdpIp: tabControl.SelectedIndex = 2; break;
                default: tabControl.SelectedIndex = 0; break;
            }

            var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 36, Width = ClientSize.Width };
            var btnClose = new ElnovexButton { ButtonText = Resources.Close, DialogResult = DialogResult.OK, Size = new Size(90, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            // Right-aligned with a 12 px margin: 640 − 90 − 12 = 538; 6 px down roughly centers
            // the 23 px button in the 36 px panel.
            btnClose.Location = new Point(ClientSize.Width - btnClose.Width - 12, 6);
            buttonPanel.Controls.Add(btnClose);

            // WinForms docks controls in reverse order of addition, so the bottom panel takes its
            // strip first and the tab control fills only the space above it.
            Controls.Add(tabControl);
            Controls.Add(buttonPanel);
            CancelButton = btnClose;
        }
    }
}
