/*
 * Code-behind for a view that reads and writes IO-Link data, showing input and output bytes in two
 * WinForms hex boxes. The constructor binds the view to the shared application-level view model
 * and configures both hex boxes. Button clicks are routed by control name to the view model's read
 * or write call. Two public refresh handlers re-attach each box to the view model's current byte
 * provider. They run on the control's dispatcher. Once loaded, each box's host is sized to fit its
 * surrounding container.
 */
#region

using System;
using System.Windows.Controls;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.ViewModel;

#endregion

// ReSharper disable CheckNamespace

namespace Elnovex.BISCockpit.View.MainWindow
// ReSharper restore CheckNamespace
{
    /// <summary>
    ///     Interaktionslogik für UC02_IOLink_RW_View.xaml
    /// </summary>
    public partial class UC02_IOLink_RW_View : UserControl
    {
        #region C'tor

        /// <summary>
        /// Pixels taken off the container's height when sizing each hex box host in
        /// UserControl_Loaded.
        /// </summary>
        private const int HEIGHT_OFFSET_IOL = 20;

        public UC02_IOLink_RW_View()
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UC02_IOLink_RW_View", "UC02_IOLink_RW_View", "");
            InitializeComponent();

            // Shares the App-wide view model instance: button_Click casts DataContext back to it,
            // while the refresh handlers read App.IOL_RW_vm_obj directly.
            DataContext = App.IOL_RW_vm_obj;

            //// HexBox Input
            HexBox_IOL_IN.AllowDrop = true;
            HexBox_IOL_IN.ColumnInfoVisible = true;
            HexBox_IOL_IN.InfoForeColor = System.Drawing.Color.Gray;
            HexBox_IOL_IN.HexCasing = Be.Windows.Forms.HexCasing.Upper;
            HexBox_IOL_IN.LineInfoVisible = true;
            HexBox_IOL_IN.Name = "HexBox_IOL_IN";
            HexBox_IOL_IN.ShadowSelectionColor = System.Drawing.Color.FromArgb((int)(((byte)(100))), (int)(((byte)(60))), (int)(((byte)(188))), (int)(((byte)(255))));
            HexBox_IOL_IN.StringViewVisible = true;
            HexBox_IOL_IN.UseFixedBytesPerLine = true;
            HexBox_IOL_IN.VScrollBarVisible = true;
            // Only the input box is made read-only; the output box is configured the same way
            // otherwise and is not set read-only here.
            HexBox_IOL_IN.ReadOnly = true;

            //// HexBox Output
            HexBox_IOL_OUT.AllowDrop = true;
            HexBox_IOL_OUT.ColumnInfoVisible = true;
            HexBox_IOL_OUT.InfoForeColor = System.Drawing.Color.Gray;
            HexBox_IOL_OUT.HexCasing = Be.Windows.Forms.HexCasing.Upper;
            HexBox_IOL_OUT.LineInfoVisible = true;
            HexBox_IOL_OUT.Name = "HexBox_IOL_OUT";
            HexBox_IOL_OUT.ShadowSelectionColor = System.Drawing.Color.FromArgb((int)(((byte)(100))), (int)(((byte)(60))), (int)(((byte)(188))), (int)(((byte)(255))));
            HexBox_IOL_OUT.StringViewVisible = true;
            HexBox_IOL_OUT.UseFixedBytesPerLine = true;
            HexBox_IOL_OUT.VScrollBarVisible = true;

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UC02_IOLink_RW_View", "UC02_IOLink_RW_View", "");
        }
        #endregion

        #region Events

        /// <summary>
        /// Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UC02_IOLink_RW_View", "button_Click", "");

            // A non-Button sender, or a DataContext of another type, returns before the Stop trace
            // is written.
            var btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            var viewModel = DataContext as UC02_IOL_RW_ViewModel;
            if (viewModel == null)
            {
                return;
            }
            try
            {
                // Dispatch is by the button's Name as declared in the XAML; any other name falls
                // through and does nothing.
                switch (btn.Name)
                {
                    case "btn_SYNC_READ":
                        {
                            viewModel.ReadIoLink();
                            break;
                        }
                    case "btn_SYNC_WRITE":
                        {
                            viewModel.WriteIoLink();
                            break;
                        }
                }
            }
            catch (Exception exc)
            {
                // Exceptions from the view model are traced as a warning with their message and
                // swallowed, so the Stop trace below is still written.
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "UC02_IOLink_RW_View", "button_Click", "", exc.Message);
            }
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UC02_IOLink_RW_View", "button_Click", "");
        }

        /// <summary>
        /// User Control Loaded 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UC02_IOLink_RW_View", "UserControl_Loaded", "");
            // ActualHeight is zero until layout has run, so a host is only resized once its
            // container has a measured height; e.g. 300.7 truncates to 300, giving a host height
            // of 280.
            if ((int)(this.HexBoxMess_IOL_IN.ActualHeight) > 0)
            {
                this.WinFormHost_IOL_IN.Height = ((int)(this.HexBoxMess_IOL_IN.ActualHeight) - HEIGHT_OFFSET_IOL);
            }
            if ((int)(this.HexBoxMess_IOL_OUT.ActualHeight) > 0)
            {
                this.WinFormHost_IOL_OUT.Height = ((int)(this.HexBoxMess_IOL_OUT.ActualHeight) - HEIGHT_OFFSET_IOL);
            }
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UC02_IOLink_RW_View", "UserControl_Loaded", "");
        }

        /// <summary>
        /// On Hexbox refreshed, read
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void On_HexBox_IN_Refreshed(object sender, Elnovex.BISCockpit.DataAccess.RefreshHexBoxEventArgs e)
        {
            // Invoke runs the update synchronously on the control's UI thread, so the handler can
            // be raised from any thread; the caller waits until the box is reassigned and redrawn.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                // Re-assigning ByteProvider picks up whatever provider object the view model holds
                // now, then Refresh redraws the box from it.
                HexBox_IOL_IN.ByteProvider = App.IOL_RW_vm_obj.IOL_IN_dba;
                HexBox_IOL_IN.Refresh();
            }));
        }

        /// <summary>
        /// On Hexbox refreshed, write
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void On_HexBox_OUT_Refreshed(object sender, Elnovex.BISCockpit.DataAccess.RefreshHexBoxEventArgs e)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                // Same pattern as the input box, using the view model's output provider.
                HexBox_IOL_OUT.ByteProvider = App.IOL_RW_vm_obj.IOL_OUT_dba;
                HexBox_IOL_OUT.Refresh();
            }));
        }

        #endregion

    }
}
