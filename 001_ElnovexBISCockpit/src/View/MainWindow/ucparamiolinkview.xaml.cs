/*
 * Code-behind for an IO-Link parameter panel that holds no parameter state of its own. The get and
 * set buttons forward straight to methods on the shared App.UCViewModel_ParamIoLink. Two
 * preview-input handlers filter typed text so that decimal and hexadecimal text boxes accept only
 * matching characters. The safe-state group box is hidden once at construction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using Elnovex.BISCockpit.ViewModel;
using Elnovex.BISCockpit;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BIS.Enumerations;
using System.Diagnostics;

namespace Elnovex.BISCockpit.View.MainWindow
{
    /// <summary>
    /// Interaction logic for UCParamIoLinkView.xaml
    /// </summary>
    public partial class UCParamIoLinkView : System.Windows.Controls.UserControl
    {
        public UCParamIoLinkView()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCParamIoLinkView", "UCParamIoLinkView", "");
            InitializeComponent();

            // Hidden rather than Collapsed, so the group box keeps its layout space while it is
            // invisible.
            groupBoxSafeState.Visibility = System.Windows.Visibility.Hidden;



            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCParamIoLinkView", "UCParamIoLinkView", "");
        }


        #region UCParamIOLinkView
        /// <summary>
        /// Get IO-Link parameter from device and put it in the IOL control boxes
        /// </summary>
        private void buttonIOLink_GetParam_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCParamIoLinkView", "buttonIOLink_GetParam_Click", "");
            // The view model is reached through App, not through DataContext, so this handler
            // works whatever the control is bound to.
            Elnovex.BISCockpit.App.UCViewModel_ParamIoLink.GetIoLinkParameter();
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCParamIoLinkView", "buttonIOLink_GetParam_Click", "");
        }

        /// <summary>
        /// Set IO-Link parameter on device which comes from the IOL control boxes
        /// </summary>
        private void buttonIOLink_SetParam_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCParamIoLinkView", "buttonIOLink_SetParam_Click", "");
            Elnovex.BISCockpit.App.UCViewModel_ParamIoLink.SetIoLinkParameter();
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCParamIoLinkView", "buttonIOLink_SetParam_Click", "");
        }


        private void TextBox_PreviewDecInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                // IsMatch looks for a digit anywhere in the composed text. Setting Handled when
                // none is found stops the text from reaching the box: '7' passes and 'x' is
                // dropped.
                e.Handled = !Regex.IsMatch(e.Text, "[0-9]");
            }catch{
                // On any exception the input is rejected, so a failing check never lets the text
                // through.
                e.Handled = true;
            }
        }

        private void TextBox_PreviewHexInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                // Same filter for hexadecimal: 'b' and 'F' pass and 'g' is dropped. Letter case is
                // left as typed.
                e.Handled = !Regex.IsMatch(e.Text, "[0-9a-fA-F]");
            }
            catch
            {
                e.Handled = true;
            }
        }


        #endregion       

    }//UCParamIoLinkView

}
