/*
 * Places the shared App.IOL_RW_view_obj view inside this control's Grid_IOLink. The constructor
 * and load handler each write Start and Stop trace entries around their bodies.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Elnovex.BISCockpit.ViewModel;
using Elnovex.BISCockpit;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BIS.Enumerations;
using System.Diagnostics;

namespace Elnovex.BISCockpit.View.MainWindow
{
    /// <summary>
    /// Interaction logic for Uc01_CmdsView.xaml
    /// </summary>
    public partial class UC01_CmdsView : System.Windows.Controls.UserControl
    {
        public UC01_CmdsView()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UC01_CmdsView", "UC01_CmdsView", "");
            InitializeComponent();
            // App.IOL_RW_view_obj is one shared instance, and a WPF element can have only one
            // parent. It must not already sit in another panel when this control is built, or Add
            // throws.
            Grid_IOLink.Children.Add(Elnovex.BISCockpit.App.IOL_RW_view_obj);
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UC01_CmdsView", "UC01_CmdsView", "");
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UC01_CmdsView", "UserControl_Loaded", "");

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UC01_CmdsView", "UserControl_Loaded", "");
        }

        private void UserControl_KeyUp(object sender, KeyEventArgs e)
        {
        }

        #region Language Handling
        public void OnLanguageChanged(object sender, EventArgs e)
        {
        }
        #endregion       
    }
}
