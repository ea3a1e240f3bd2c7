/*
 * Code-behind for a lock view: it binds to the shared application-level view model and routes
 * button clicks by control name to it. Errors are traced rather than rethrown.
 */
using System;
using System.Windows.Controls;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.ViewModel;

namespace Elnovex.BISCockpit.View.MainWindow
{
    /// <summary>
    ///     Interaktionslogik für UC02_LockC_View.xaml
    /// </summary>
    public partial class UC02_LockC_View : UserControl
    {
        #region C'tor

        public UC02_LockC_View()
        {
            InitializeComponent();
            // button_Click relies on this being a UC02_LockC_ViewModel; otherwise clicks return
            // without action.
            DataContext = App.LockC_vm_obj;
        }

        #endregion

        #region Events

        /// <summary>
        ///     Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UC02_LockC_View", "button_Click", "");

            var btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            var viewModel = DataContext as UC02_LockC_ViewModel;
            if (viewModel == null)
            {
                return;
            }
            try
            {
                // Only the button named buttonSetLock triggers an action; any other name is
                // ignored.
                switch (btn.Name)
                {
                    case "buttonSetLock":
                        {
                            viewModel.SetLock();
                            break;
                        }
                }
            }
            catch (Exception exc)
            {
                // A failing SetLock is logged as a warning and swallowed, so the Stop trace still
                // follows.
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "UC02_LockC_View", "button_Click", "", exc.Message);
            }
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UC02_LockC_View", "button_Click", "");
        }

        #endregion

    }
}
