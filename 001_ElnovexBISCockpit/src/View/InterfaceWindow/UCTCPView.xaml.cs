using System;
using System.Windows.Controls;
using Elnovex.BISCockpit.ViewModel;
using System.Diagnostics;
using Elnovex.BISCockpit.Helpers;
using System.Windows;
using Elnovex.BIS.Enumerations;

namespace Elnovex.BISCockpit.View.InterfaceWindow
{
    /// <summary>
    ///     Interaction logic for UCTCPView.xaml
    /// </summary>
    public partial class UCTCPView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Built in code rather than in XAML so its address event can be hooked to the view model.
        /// </summary>
        UCIPaddressBox ipaddressbox;
        public UCTCPView()
        {
        TraceMaster.TraceMessDateTime(TraceEventType.Start, typeof(UCTCPView).Name, "UCTCPView", "");
            InitializeComponent();
            ipaddressbox = new UCIPaddressBox();
            //Register TCP_ViewModel | TCPAddressChanged for UCIPaddressBox.TCPAddressChanged
            stackPanelTCP.Children.Add(ipaddressbox);
            // Fills the network interface list once, when the control is built, not on each load;
            // before the data context, as clearing the list drops a bound adapter choice.
            App.TCP_ViewModel.PopulateNetworkInterfaces();
            this.DataContext = App.TCP_ViewModel;
            // Set on the child directly so it shares the TCP view model even if moved elsewhere.
            ipaddressbox.DataContext = App.TCP_ViewModel;
            // The view model holds this box through the event; Dispose removes the handler again.
            ipaddressbox.TCPAddressChanged += App.TCP_ViewModel.OnTCPAddressChanged;
        TraceMaster.TraceMessDateTime(TraceEventType.Stop, typeof(UCTCPView).Name, "UCTCPView", "");
        }
        public void Dispose()
        {
        TraceMaster.TraceMessDateTime(TraceEventType.Start, typeof(UCTCPView).Name, "Dispose", "");
            ipaddressbox.TCPAddressChanged -= App.TCP_ViewModel.OnTCPAddressChanged;
            // Unbinds the adapter choice, or the next window's refill of the list would clear it
            // through this closed window's list.
            System.Windows.Data.BindingOperations.ClearBinding(comboBoxTCPNICs, ComboBox.SelectedItemProperty);
        TraceMaster.TraceMessDateTime(TraceEventType.Stop, typeof(UCTCPView).Name, "Dispose", "");
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        TraceMaster.TraceMessDateTime(TraceEventType.Start, typeof(UCTCPView).Name, "UserControl_Loaded", "");
        TraceMaster.TraceMessDateTime(TraceEventType.Stop, typeof(UCTCPView).Name, "UserControl_Loaded", "");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        TraceMaster.TraceMessDateTime(TraceEventType.Start, typeof(UCTCPView).Name, "UserControl_Unloaded", "");
        TraceMaster.TraceMessDateTime(TraceEventType.Stop, typeof(UCTCPView).Name, "UserControl_Unloaded", "");
        }

        private void ButtonConnect_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, typeof(UCTCPView).Name, "ButtonConnect_Click", "");
            // With no communicator the click does nothing, not even the closing trace.
            if (App.CommunicatorObj == null) 
            { 
            }
            else
            {
                App.IsVerInfo_OK = false; //Clear Version Stat
                // Cleared before every connect or disconnect, so multi-port mode never carries
                // over.
                App.Interface_ViewModel.Current_IsTcpMultiPort = false; //Reset for all
                if (App.CommunicatorObj.IsConnected)
                {
                    App.Interface_ViewModel.Connect_Disconnect();
                }
                else
                {
                    App.Interface_ViewModel.Current_InterfaceType = PortType.TCP_IP;
                    //reset to head 1 as default
                    App.UCViewModel_Head_List[0].IsHeadCheked = true;
                    App.Interface_ViewModel.Connect_Disconnect();
                }
                TraceMaster.TraceMessDateTime(TraceEventType.Stop, typeof(UCTCPView).Name, "ButtonConnect_Click", "");
            }
        }
    }
}
