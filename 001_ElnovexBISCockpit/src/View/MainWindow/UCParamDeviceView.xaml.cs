/*
 * Builds the device and network parameter page by placing the application's shared IP address,
 * subnet mask and gateway boxes into this control's panels. Each button or radio handler forwards
 * to the shared App.UCViewModel_ParamDevice between a Start and a Stop trace. The view keeps no
 * state of its own, so reading and writing parameters happens entirely in that view model.
 */
using System.Windows;
using System.Windows.Controls;

namespace Elnovex.BISCockpit.View.MainWindow
{
    /// <summary>
    /// Interaktionslogik für UCParamDeviceView.xaml
    /// </summary>
    public partial class UCParamDeviceView : UserControl
    {
        /// <summary>
        /// The three IP boxes are single instances owned by App and are inserted here in code. A
        /// WPF element can have only one parent, so adding a box that still sits in another panel
        /// throws. This view can therefore be built only while those boxes are unparented.
        /// </summary>
        public UCParamDeviceView()
        {
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamDeviceView", "UCParamIoLinkView", "");

            InitializeComponent();
            // Must come after InitializeComponent, which creates the stack panels used here;
            // before that call they are null.
            this.stackPanelAdddress.Children.Add(App.UCView_ParamIpAddressBox);
            this.stackPanelSubnetmask.Children.Add(App.UCView_ParamIpNetmaskBox);
            this.stackPanelGateway.Children.Add(App.UCView_ParamIpGatewayBox);

            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamDeviceView", "UCParamIoLinkView", "");
        }

        private void buttonDevice_GetParam_Click(object sender, RoutedEventArgs e)
        {
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamDeviceView", "buttonDevice_GetParam_Click", "");

            // The handler ignores any result and updates no controls itself; whatever is read must
            // reach the screen through the view model.
            App.UCViewModel_ParamDevice.GetDeviceParameter();

            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamDeviceView", "buttonDevice_GetParam_Click", "");
        }

        private void buttonDevice_SetParam_Click(object sender, RoutedEventArgs e)
        {
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamDeviceView", "buttonDevice_SetParam_Click", "");

            App.UCViewModel_ParamDevice.SetDeviceParameter();

            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamDeviceView", "buttonDevice_SetParam_Click", "");
        }

        private void rbPortModeMulti_Clicked(object sender, RoutedEventArgs e)
        {
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamDeviceView", "rbPortModeMulti_Clicked", "");

            // Multi mode is passed to the view model as code 1, and rbPortModeSingle_Clicked
            // passes 0 for single mode.
            App.UCViewModel_ParamDevice.SocketPortMode_Changed(1);
 
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamDeviceView", "rbPortModeMulti_Clicked", "");
        }

        private void rbPortModeSingle_Clicked(object sender, RoutedEventArgs e)
        {
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamDeviceView", "rbPortModeSingle_Clicked", "");

            App.UCViewModel_ParamDevice.SocketPortMode_Changed(0);

            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamDeviceView", "rbPortModeSingle_Clicked", "");
        }

        private void buttonNetwork_GetParam_Click(object sender, RoutedEventArgs e)
        {
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamDeviceView", "buttonNetwork_GetParam_Click", "");
            // Network parameters are read by a separate view-model call from GetDeviceParameter,
            // so the device and network buttons act independently.
            App.UCViewModel_ParamDevice.GetNetParameter();
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamDeviceView", "buttonNetwork_GetParam_Click", "");
        }

        private void buttonNetwork_SetParam_Click(object sender, RoutedEventArgs e)
        {
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamDeviceView", "buttonNetwork_SetParam_Click", "");
            // No validation of the address, mask or gateway boxes happens in this handler before
            // the call.
            App.UCViewModel_ParamDevice.SetNetParameter();
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamDeviceView", "buttonNetwork_SetParam_Click", "");
        }

    }
}
