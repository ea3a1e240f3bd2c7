/*
 * WPF user control whose text boxes take IP address octets. Each key release sends the sender text
 * box through TextValidation, limited to 0–255 and three characters, writes the validated string
 * back, and raises TCPAddressChanged. Exceptions are logged as warnings and not rethrown.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.Globalization;
using Elnovex.BISCockpit.Helpers;

using System.Windows.Interop;
using System.Windows.Ink;


namespace Elnovex.BISCockpit.View.InterfaceWindow
{
    /// <summary>
    /// Interaktionslogik für UCIPaddressBox.xaml
    /// </summary>

    public partial class UCIPaddressBox : UserControl
    {
        public event EventHandler<EventArgs> TCPAddressChanged;

        public UCIPaddressBox()
        {
            this.InitializeComponent();

        }

        private void textBoxIP_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            ValidateIP_textbox(sender as TextBox);
        }

        private void ValidateIP_textbox(TextBox textbox)
        {
            try
            {
                String temp = textbox.Text;
                // Empty or null text is validated as "0".
                if ((temp == null) || (temp == "")) temp = "0";
                TextValidation validation = new TextValidation();

                validation.Addnum = 0;
                validation.Max = 255;
                validation.MaxLength = 3;
                ValidationResult result1 = validation.Validate(temp, System.Globalization.CultureInfo.InvariantCulture);

                // The text box takes the validated string.
                temp = validation.ValidatedString;
                textbox.Text = temp;

                // The text box is passed as sender, so subscribers can tell which octet changed.
                TCPAddressChanged(textbox, new EventArgs());

            }
            catch (System.Exception)
            {
                String Temp = "Wrong string: " + textbox.ToString();
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCTCPView", "ValidateIP_textbox", "", Temp);
            }

        }

    }

}
