/*
 * Hosts the interface setup window. Each window builds one RS232 control and one TCP control,
 * places them in the two stack panels, and tears them down again when it closes. The window binds
 * to the shared App.Interface_ViewModel and, once loaded, selects the tab that matches the current
 * port type. F1 is handled from Loaded until Closing and opens a help page through the view
 * model's HelpCommand. The window passed in is re-enabled on unload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Elnovex.BISCockpit.Model.CommunicatorWrappers;
using Elnovex.BISCockpit.ViewModel.Interface;
using System.Diagnostics;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BIS.Enumerations;

namespace Elnovex.BISCockpit.View.InterfaceWindow
{
    /// <summary>
    /// Interaction logic for InterfaceWindow.xaml
    /// </summary>
    public partial class InterfaceWindow : Window
    {
        /// <summary>
        /// Each window gets its own pair of controls, and both are disposed in Window_Closing, so a
        /// closed window's controls must not be reused.
        /// </summary>
        private UCRS232View CurrentRS232 = new UCRS232View();
        private UCTCPView CurrentTCP = new UCTCPView();

        ResourceDictionary rs13_dictionary;
        Window _ParentWindow;

        public InterfaceWindow(Window currmainwindow)
        {
            InitializeComponent();
            _ParentWindow = currmainwindow;

            // The F1 handler casts this DataContext to ViewModel.InterfaceWindowViewModel; if the
            // cast yields null, F1 does nothing.
            this.DataContext = App.Interface_ViewModel;
            rs13_dictionary = new ResourceDictionary();
            rs13_dictionary.Source = new Uri("View/Styles/ShapelyTabItem.xaml", UriKind.RelativeOrAbsolute);
            this.Resources.MergedDictionaries.Add(rs13_dictionary);

            Stackpanel1.Children.Add(CurrentRS232);
            Stackpanel2.Children.Add(CurrentTCP);
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.KeyUp -= InterfaceWindow_KeyUp;
            Stackpanel1.Children.Remove(CurrentRS232);
            Stackpanel2.Children.Remove(CurrentTCP);
            // Dispose detaches each control from the shared App view models it subscribed to,
            // which are not owned by this window.
            CurrentRS232.Dispose();
            CurrentTCP.Dispose();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Any other port type leaves the tab selection that the XAML sets.
            if (App.Interface_ViewModel.Current_InterfaceType == PortType.RS232) tabItemRS232.IsSelected = true;
            if (App.Interface_ViewModel.Current_InterfaceType == PortType.TCP_IP) tabItemTCPIP.IsSelected = true;
            this.KeyUp += InterfaceWindow_KeyUp;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            _ParentWindow.IsEnabled = true;
        }

        private void InterfaceWindow_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if (e.Key == System.Windows.Input.Key.F1)//F1
                {

                    ViewModel.InterfaceWindowViewModel vm = this.DataContext as ViewModel.InterfaceWindowViewModel;

                    if (vm != null)
                    {
                        // This default help page is used when the sender is not a tab item or when
                        // the tab name matches neither case.
                        string helpLink = "html/58e18375-9fa9-4efa-ae59-f8282bab019f.htm";


                        if (sender != null && sender is System.Windows.Controls.TabItem)
                        {
                            string tabName = (sender as System.Windows.Controls.TabItem).Name;

                            switch (tabName)
                            {
                                case "tabItemRS232":
                                    helpLink = "html/70bb9419-1b8f-4d81-a337-8777913443d4.htm";
                                    break;
                                case "tabItemTCPIP":
                                    helpLink = "html/ea02d1ad-fc2f-4e92-ad8e-787298585707.htm";
                                    break;

                            }

                            vm.HelpCommand.Execute(helpLink);

                            // The flag is set only on the tab-item branch, not on the default one.
                            vm.DoSkipHelpEvent = true;
                        }
                        else
                        {

                            vm.HelpCommand.Execute(helpLink);
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is traced as a warning and swallowed, so a failing help call does
                // not escape the key handler.
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, typeof(InterfaceWindow).Name, "InterfaceWindow_KeyUp", "", string.Format("Exception: {0}", ex.Message));
            }
        }
    }
}
