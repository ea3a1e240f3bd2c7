/*
 * Shows the serial port settings of a device, lets the user pick a COM port, connect, and start a
 * baud rate search, with every displayed value coming from the presentation model passed into the
 * constructor. The constructor binds control properties to model properties through
 * DataBinding.AddBinding. Some bindings pass a ConvertEventArgs handler that turns an enum or bool
 * into display text, a color or a negated visibility. The two button clicks forward to the model's
 * Connect and BaudSearch, so the view itself keeps no connection state.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using SyriLin;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;

namespace Elnovex.Uhf.UhfManager.Forms.Interface
{
    public partial class Rs232View : UserControl
    {
        public Rs232View(Rs232PresentationModel presentationModel)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Rs232View", "Rs232View", "");
            PresentationModel = presentationModel;

            InitializeComponent();

            //
            // combo-box
            //
            cbCOMPorts.DataSource = presentationModel.Port_List_obj;

            DataBinding.AddBinding(btnConnectRS232, () => btnConnectRS232.Enabled, presentationModel, () => presentationModel.IsConnectRS232ButtonEnabled);
            DataBinding.AddBinding(btnConnectRS232, () => btnConnectRS232.ButtonText, presentationModel, () => presentationModel.ConnectButtonText);
            DataBinding.AddBinding(btnBaudSearch, () => btnBaudSearch.Enabled, presentationModel, () => presentationModel.IsSearchButtonEnabled);
            DataBinding.AddBinding(cbCOMPorts, () => cbCOMPorts.SelectedItem, presentationModel, () => presentationModel.SelectedPort);
            
            DataBinding.AddBinding(lblBaudrateValue, () => lblBaudrateValue.Text, presentationModel, () => presentationModel.BaudRate);
            DataBinding.AddBinding(lblDatabitsValue, () => lblDatabitsValue.Text, presentationModel, () => presentationModel.DataBits);
            // Stop bits go through StopBitsConverter, so StopBits.OnePointFive is shown as "1.5"
            // rather than the enum name.
            DataBinding.AddBinding(lblStopbitsValue, () => lblStopbitsValue.Text, presentationModel, () => presentationModel.StopBits, DataSourceUpdateMode.OnPropertyChanged, null, StopBitsConverter);
            DataBinding.AddBinding(lblParityValue, () => lblParityValue.Text, presentationModel, () => presentationModel.Parity, DataSourceUpdateMode.Never, null, ParityConverter);

            // The status box color follows Rs232SettingsCorrectness: Unknown gives Gold, Correct
            // gives ForestGreen and Incorrect gives Maroon.
            DataBinding.AddBinding(pbStatusRS232, () => pbStatusRS232.BackColor, PresentationModel, () => PresentationModel.Rs232SettingsCorrectness, DataSourceUpdateMode.OnPropertyChanged, null, EnumToColorConverter);
            // Visibility is the negation of IsSearching, while the marquee bar below takes
            // IsSearching directly. During a search only the bar shows; otherwise only the status
            // box shows.
            DataBinding.AddBinding(pbStatusRS232, () => pbStatusRS232.Visible, PresentationModel, () => PresentationModel.IsSearching, DataSourceUpdateMode.Never, null, OnFormatBoolAsNegatedValue);
            DataBinding.AddBinding(marqueeProgressBar1, () => marqueeProgressBar1.Visible, PresentationModel, () => PresentationModel.IsSearching, DataSourceUpdateMode.OnPropertyChanged);

            // Both indicators start hidden at construction whatever IsSearching holds; after that
            // only the two bindings above change their visibility.
            pbStatusRS232.Visible = false;
            marqueeProgressBar1.Visible = false;

            Program.TraceMessDateTime(TraceEventType.Stop, "Rs232View", "Rs232View", "");
          }

        public Rs232PresentationModel PresentationModel { get; private set; }

        /// <summary>
        /// Format handler that inverts a boolean. e.Value must be a bool, or the cast throws.
        /// </summary>
        private void OnFormatBoolAsNegatedValue(object sender, ConvertEventArgs e)
        {
            bool oldValue = (bool)e.Value;
            e.Value = !oldValue;
        }

        /// <summary>
        /// Maps a StopBits value to its numeric text. Any value outside the four listed cases is
        /// traced as a warning, and then InvalidOperationException is thrown out of the formatting
        /// step.
        /// </summary>
        private void StopBitsConverter(object sender, ConvertEventArgs e)
        {
            switch ((StopBits)e.Value)
            {
                case StopBits.None:
                    e.Value = "0";
                    break;
                case StopBits.One:
                    e.Value = "1";
                    break;
                case StopBits.OnePointFive:
                    e.Value = "1.5";
                    break;
                case StopBits.Two:
                    e.Value = "2";
                    break;
                default:
                    Program.TraceMessDateTime(TraceEventType.Warning, "Rs232View", "StopBitsConverter", "", "throw - InvalidOperationException()");
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Maps Parity to localized resource strings. Only Even, None and Odd are handled, so Mark
        /// or Space reaches the default case, is traced and throws.
        /// </summary>
        private void ParityConverter(object sender, ConvertEventArgs e)
        {
            switch ((Parity)e.Value)
            {
                case Parity.Even:
                    e.Value = Resources.Even;
                    break;
                case Parity.None:
                    e.Value = Resources.None;
                    break;
                case Parity.Odd:
                    e.Value = Resources.Odd;
                    break;
                default:
                    Program.TraceMessDateTime(TraceEventType.Warning, "Rs232View", "ParityConverter", "", "throw - InvalidOperationException()");
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Turns the correctness enum into the status box color. A value other than the three
        /// listed ones is traced and throws.
        /// </summary>
        private void EnumToColorConverter(object sender, ConvertEventArgs e)
        {
            switch ((Rs232SettingsCorrectnessEnum)e.Value)
            {
                case Rs232SettingsCorrectnessEnum.Unknown:
                    e.Value = Color.Gold;
                    break;
                case Rs232SettingsCorrectnessEnum.Correct:
                    e.Value = Color.ForestGreen;
                    break;
                case Rs232SettingsCorrectnessEnum.Incorrect:
                    e.Value = Color.Maroon;
                    break;
                default:
                    Program.TraceMessDateTime(TraceEventType.Warning, "Rs232View", "EnumToColorConverter", "", "throw - InvalidOperationException()");
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Any exception from Connect is caught and only traced as a warning with its message. A
        /// failed connect therefore shows nothing extra here, and the visible outcome depends on
        /// the bound model properties.
        /// </summary>
        private void OnConnectClicked(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Rs232View", "OnConnectClicked", "");
            try
            {
                PresentationModel.Connect();
            }
            catch (Exception Ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Rs232View", "OnConnectClicked", "", Ex.Message);
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "Rs232View", "OnConnectClicked", "");
        }

        /// <summary>
        /// Unlike OnConnectClicked, nothing is caught here. An exception from BaudSearch leaves
        /// this click handler before the Stop trace is written.
        /// </summary>
        private void OnSearchClicked(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Rs232View", "OnSearchClicked", "");
            PresentationModel.BaudSearch();
            Program.TraceMessDateTime(TraceEventType.Stop, "Rs232View", "OnSearchClicked", "");
        }
     }
}
