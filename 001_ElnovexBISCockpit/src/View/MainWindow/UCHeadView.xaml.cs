/*
 * Header user control that writes start and stop trace messages around its construction and
 * disposal, and keeps its checkboxes from being cleared by a click.
 */
using System.Windows;
using System.Windows.Controls;
using Elnovex.BISCockpit.Helpers;

namespace Elnovex.BISCockpit.View.MainWindow
{
    /// <summary>
    /// Interaction logic for UCHeadView.xaml
    /// </summary>
    public partial class UCHeadView : UserControl
    {
        public UCHeadView()
        {
            // The Start and Stop traces bracket InitializeComponent, so the pair covers loading
            // the XAML layout.
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCHeadView", "UCHeadView", "");

            InitializeComponent();

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCHeadView", "UCHeadView", "");


        }



        public void Dispose()
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCHeadView", "Dispose", "");



            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCHeadView", "Dispose", "");
        }

        private void checkBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox cb = (sender as CheckBox);
            // A sender that is not a CheckBox gives null and is ignored; a click that unchecks the
            // box is reverted, so it stays checked.
            if ((cb != null) && (cb.IsChecked==false))
            {
                cb.IsChecked = true;
            }
        }

    }
}
